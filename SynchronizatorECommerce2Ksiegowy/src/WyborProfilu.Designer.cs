namespace SynchronizatorECommerce2Ksiegowy
{
    partial class WyborProfilu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listaProfili = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnZaladuj = new System.Windows.Forms.Button();
            this.btnStworzSkrot = new System.Windows.Forms.Button();
            this.btnNowy = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = SynchronizatorECommerce2Ksiegowy.Resources.Grafika.logoSydemex;
            this.pictureBox1.Location = new System.Drawing.Point(2, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(409, 106);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // listaProfili
            // 
            this.listaProfili.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listaProfili.FormattingEnabled = true;
            this.listaProfili.Location = new System.Drawing.Point(165, 114);
            this.listaProfili.Name = "listaProfili";
            this.listaProfili.Size = new System.Drawing.Size(121, 21);
            this.listaProfili.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(89, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Wybierz profil";
            // 
            // btnZaladuj
            // 
            this.btnZaladuj.Location = new System.Drawing.Point(12, 146);
            this.btnZaladuj.Name = "btnZaladuj";
            this.btnZaladuj.Size = new System.Drawing.Size(75, 23);
            this.btnZaladuj.TabIndex = 4;
            this.btnZaladuj.Text = "Załaduj";
            this.btnZaladuj.UseVisualStyleBackColor = true;
            this.btnZaladuj.Click += new System.EventHandler(this.btnZaladuj_Click);
            // 
            // btnStworzSkrot
            // 
            this.btnStworzSkrot.Location = new System.Drawing.Point(189, 146);
            this.btnStworzSkrot.Name = "btnStworzSkrot";
            this.btnStworzSkrot.Size = new System.Drawing.Size(83, 23);
            this.btnStworzSkrot.TabIndex = 5;
            this.btnStworzSkrot.Text = "Stwórz skrót";
            this.btnStworzSkrot.UseVisualStyleBackColor = true;
            this.btnStworzSkrot.Click += new System.EventHandler(this.btnStworzSkrot_Click);
            // 
            // btnNowy
            // 
            this.btnNowy.Location = new System.Drawing.Point(92, 146);
            this.btnNowy.Name = "btnNowy";
            this.btnNowy.Size = new System.Drawing.Size(91, 23);
            this.btnNowy.TabIndex = 6;
            this.btnNowy.Text = "Stwórz nowy";
            this.btnNowy.UseVisualStyleBackColor = true;
            this.btnNowy.Click += new System.EventHandler(this.btnNowy_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Location = new System.Drawing.Point(278, 146);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(75, 23);
            this.btnUsun.TabIndex = 7;
            this.btnUsun.Text = "Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // WyborProfilu
            // 
            this.AcceptButton = this.btnZaladuj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 178);
            this.Controls.Add(this.btnUsun);
            this.Controls.Add(this.btnNowy);
            this.Controls.Add(this.btnStworzSkrot);
            this.Controls.Add(this.btnZaladuj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listaProfili);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborProfilu";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybór profilu";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox listaProfili;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnZaladuj;
        private System.Windows.Forms.Button btnStworzSkrot;
        private System.Windows.Forms.Button btnNowy;
        private System.Windows.Forms.Button btnUsun;
    }
}
