namespace Evrotec
{
    partial class CustomTextBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                ToolTipTextBox.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TreśćUstawienia = new System.Windows.Forms.Label();
            this.SelectedItemTextBox = new System.Windows.Forms.TextBox();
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
            // SelectedItemTextBox
            // 
            this.SelectedItemTextBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.SelectedItemTextBox.Location = new System.Drawing.Point(101, 0);
            this.SelectedItemTextBox.Name = "SelectedItemTextBox";
            this.SelectedItemTextBox.Size = new System.Drawing.Size(120, 20);
            this.SelectedItemTextBox.TabIndex = 1;
            // 
            // CustomTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreśćUstawienia);
            this.Controls.Add(this.SelectedItemTextBox);
            this.MinimumSize = new System.Drawing.Size(220, 26);
            this.Name = "CustomTextBox";
            this.Size = new System.Drawing.Size(221, 26);
            this.Load += new System.EventHandler(this.KontrolkaUstawien_Load);
            this.SizeChanged += new System.EventHandler(this.KontrolkaUstawien_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label TreśćUstawienia;
        private System.Windows.Forms.TextBox SelectedItemTextBox;
    }
}
