namespace Evrotec
{
    partial class CustomComboBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                ToolTipTTip.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TreśćUstawienia = new System.Windows.Forms.Label();
            this.SelectedItemCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // TreśćUstawienia
            // 
            this.TreśćUstawienia.AutoSize = true;
            this.TreśćUstawienia.Location = new System.Drawing.Point(3, 3);
            this.TreśćUstawienia.Name = "TreśćUstawienia";
            this.TreśćUstawienia.Size = new System.Drawing.Size(102, 13);
            this.TreśćUstawienia.TabIndex = 0;
            this.TreśćUstawienia.Text = "Jakieś SelectedItem";
            // 
            // SelectedItemCombo
            // 
            this.SelectedItemCombo.DisplayMember = "TrescWartosc";
            this.SelectedItemCombo.Dock = System.Windows.Forms.DockStyle.Right;
            this.SelectedItemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectedItemCombo.Location = new System.Drawing.Point(100, 0);
            this.SelectedItemCombo.Name = "SelectedItemCombo";
            this.SelectedItemCombo.Size = new System.Drawing.Size(121, 21);
            this.SelectedItemCombo.TabIndex = 1;
            this.SelectedItemCombo.ValueMember = "KluczString";
            this.SelectedItemCombo.SelectedIndexChanged += new System.EventHandler(this.SelectedItemCombo_SelectedIndexChanged);
            // 
            // CustomComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectedItemCombo);
            this.Controls.Add(this.TreśćUstawienia);
            this.MinimumSize = new System.Drawing.Size(220, 26);
            this.Name = "CustomComboBox";
            this.Size = new System.Drawing.Size(221, 26);
            this.Load += new System.EventHandler(this.KontrolkaUstawien_Load);
            this.SizeChanged += new System.EventHandler(this.KontrolkaUstawien_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label TreśćUstawienia;
        private System.Windows.Forms.ComboBox SelectedItemCombo;
    }
}
