namespace SynchronizatorECommerce2Ksiegowy
{
    partial class Sposób_dostawy
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOpis = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.Aplikacja_DostawaNazwa = new System.Windows.Forms.Label();
            this.labelUsluga = new System.Windows.Forms.Label();
            this.SymbolUslugiDostawy = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelOpis
            // 
            this.labelOpis.Location = new System.Drawing.Point(21, 18);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(382, 42);
            this.labelOpis.TabIndex = 1;
            this.labelOpis.Text = "Forma dostawy dla zamówienia nie jest powiązana z żadnym sposobem dostawy istniej" +
    "ącym w {0}. Wskaż własne powiązanie. Pamiętaj, że wielkość znaków ma znaczenie. ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Nazwa na sklepie:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(174, 128);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Aplikacja_DostawaNazwa
            // 
            this.Aplikacja_DostawaNazwa.AutoSize = true;
            this.Aplikacja_DostawaNazwa.Location = new System.Drawing.Point(171, 79);
            this.Aplikacja_DostawaNazwa.Name = "Aplikacja_DostawaNazwa";
            this.Aplikacja_DostawaNazwa.Size = new System.Drawing.Size(40, 13);
            this.Aplikacja_DostawaNazwa.TabIndex = 6;
            this.Aplikacja_DostawaNazwa.Text = "Nazwa";
            // 
            // labelUsluga
            // 
            this.labelUsluga.AutoSize = true;
            this.labelUsluga.Location = new System.Drawing.Point(21, 98);
            this.labelUsluga.Name = "labelUsluga";
            this.labelUsluga.Size = new System.Drawing.Size(114, 13);
            this.labelUsluga.TabIndex = 8;
            this.labelUsluga.Text = "Usługa w {0} (symbol):";
            // 
            // SymbolUslugiDostawy
            // 
            this.SymbolUslugiDostawy.Location = new System.Drawing.Point(174, 95);
            this.SymbolUslugiDostawy.Name = "SymbolUslugiDostawy";
            this.SymbolUslugiDostawy.Size = new System.Drawing.Size(155, 20);
            this.SymbolUslugiDostawy.TabIndex = 9;
            // 
            // Sposób_dostawy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 163);
            this.Controls.Add(this.SymbolUslugiDostawy);
            this.Controls.Add(this.labelUsluga);
            this.Controls.Add(this.Aplikacja_DostawaNazwa);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Sposób_dostawy";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybierz powiązanie dostawy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Sposób_dostawy_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelOpis;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label Aplikacja_DostawaNazwa;
        private System.Windows.Forms.Label labelUsluga;
        private System.Windows.Forms.TextBox SymbolUslugiDostawy;
    }
}
