namespace SydemexSklep
{
	partial class TabKonfiguracja1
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

		#region Kod generowany przez Projektanta składników

		/// <summary> 
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
          this.SydemexSklep_AdresSklepu = new Evrotec.CustomTextBox();
			this.SydemexSklep_FTPHaslo = new Evrotec.CustomTextBox();
			this.SydemexSklep_FTPLogin = new Evrotec.CustomTextBox();
			this.SydemexSklep_FTPSerwer = new Evrotec.CustomTextBox();
			this.SydemexSklep_Klucz = new Evrotec.CustomTextBox();
			this.SuspendLayout();
			// 
			// SydemexSklep_AdresSklepu
			// 
			this.SydemexSklep_AdresSklepu.AutoScroll = true;
			this.SydemexSklep_AdresSklepu.CustomWidth = 180;
			this.SydemexSklep_AdresSklepu.DefaultValue = "";
			this.SydemexSklep_AdresSklepu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
			this.SydemexSklep_AdresSklepu.IsDecimal = false;
			this.SydemexSklep_AdresSklepu.IsPath = false;
			this.SydemexSklep_AdresSklepu.IsRequired = true;
            this.SydemexSklep_AdresSklepu.Label = "Adres sklepu";
            this.SydemexSklep_AdresSklepu.Location = new System.Drawing.Point(6, 32);
			this.SydemexSklep_AdresSklepu.MinimumSize = new System.Drawing.Size(90, 0);
			this.SydemexSklep_AdresSklepu.Name = "SydemexSklep_AdresSklepu";
			this.SydemexSklep_AdresSklepu.PasswordChar = '\0';
			this.SydemexSklep_AdresSklepu.Size = new System.Drawing.Size(290, 23);
			this.SydemexSklep_AdresSklepu.TabIndex = 4;
			this.SydemexSklep_AdresSklepu.TextBox = "";
			this.SydemexSklep_AdresSklepu.TextLength = 100;
			this.SydemexSklep_AdresSklepu.ToolTip = "";
            this.SydemexSklep_AdresSklepu.ZalezneOdInnejKontrolki = true;
			// 
			// SydemexSklep_FTPHaslo
			// 
			this.SydemexSklep_FTPHaslo.AutoScroll = true;
			this.SydemexSklep_FTPHaslo.CustomWidth = 180;
			this.SydemexSklep_FTPHaslo.DefaultValue = "";
			this.SydemexSklep_FTPHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
			this.SydemexSklep_FTPHaslo.IsDecimal = false;
			this.SydemexSklep_FTPHaslo.IsPath = false;
			this.SydemexSklep_FTPHaslo.IsRequired = false;
			this.SydemexSklep_FTPHaslo.Label = "Hasło FTP";
			this.SydemexSklep_FTPHaslo.Location = new System.Drawing.Point(553, 3);
			this.SydemexSklep_FTPHaslo.MinimumSize = new System.Drawing.Size(90, 0);
			this.SydemexSklep_FTPHaslo.Name = "SydemexSklep_FTPHaslo";
			this.SydemexSklep_FTPHaslo.PasswordChar = '*';
			this.SydemexSklep_FTPHaslo.Size = new System.Drawing.Size(251, 23);
			this.SydemexSklep_FTPHaslo.TabIndex = 3;
			this.SydemexSklep_FTPHaslo.TextBox = "";
			this.SydemexSklep_FTPHaslo.TextLength = 100;
			this.SydemexSklep_FTPHaslo.ToolTip = "";
            this.SydemexSklep_FTPHaslo.ZalezneOdInnejKontrolki = true;
			// 
			// SydemexSklep_FTPLogin
			// 
			this.SydemexSklep_FTPLogin.AutoScroll = true;
			this.SydemexSklep_FTPLogin.CustomWidth = 180;
			this.SydemexSklep_FTPLogin.DefaultValue = "";
			this.SydemexSklep_FTPLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
			this.SydemexSklep_FTPLogin.IsDecimal = false;
			this.SydemexSklep_FTPLogin.IsPath = false;
			this.SydemexSklep_FTPLogin.IsRequired = false;
			this.SydemexSklep_FTPLogin.Label = "Login FTP";
			this.SydemexSklep_FTPLogin.Location = new System.Drawing.Point(302, 3);
			this.SydemexSklep_FTPLogin.MinimumSize = new System.Drawing.Size(90, 0);
			this.SydemexSklep_FTPLogin.Name = "SydemexSklep_FTPLogin";
			this.SydemexSklep_FTPLogin.PasswordChar = '\0';
			this.SydemexSklep_FTPLogin.Size = new System.Drawing.Size(245, 23);
			this.SydemexSklep_FTPLogin.TabIndex = 2;
			this.SydemexSklep_FTPLogin.TextBox = "";
			this.SydemexSklep_FTPLogin.TextLength = 100;
			this.SydemexSklep_FTPLogin.ToolTip = "";
            this.SydemexSklep_FTPLogin.ZalezneOdInnejKontrolki = true;
			// 
			// SydemexSklep_FTPSerwer
			// 
			this.SydemexSklep_FTPSerwer.AutoScroll = true;
			this.SydemexSklep_FTPSerwer.CustomWidth = 180;
			this.SydemexSklep_FTPSerwer.DefaultValue = "";
			this.SydemexSklep_FTPSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
			this.SydemexSklep_FTPSerwer.IsDecimal = false;
			this.SydemexSklep_FTPSerwer.IsPath = false;
			this.SydemexSklep_FTPSerwer.IsRequired = true;
			this.SydemexSklep_FTPSerwer.Label = "Adres serwera FTP";
			this.SydemexSklep_FTPSerwer.Location = new System.Drawing.Point(6, 3);
			this.SydemexSklep_FTPSerwer.MinimumSize = new System.Drawing.Size(90, 0);
			this.SydemexSklep_FTPSerwer.Name = "SydemexSklep_FTPSerwer";
			this.SydemexSklep_FTPSerwer.PasswordChar = '\0';
			this.SydemexSklep_FTPSerwer.Size = new System.Drawing.Size(290, 23);
			this.SydemexSklep_FTPSerwer.TabIndex = 1;
			this.SydemexSklep_FTPSerwer.TextBox = "";
			this.SydemexSklep_FTPSerwer.TextLength = 100;
			this.SydemexSklep_FTPSerwer.ToolTip = "";
            this.SydemexSklep_FTPSerwer.ZalezneOdInnejKontrolki = true;
			this.SydemexSklep_FTPSerwer.Load += new System.EventHandler(this.SydemexSklep_FTPSerwer_Load);
			// 
			// SydemexSklep_Klucz
			// 
			this.SydemexSklep_Klucz.AutoScroll = true;
			this.SydemexSklep_Klucz.CustomWidth = 180;
			this.SydemexSklep_Klucz.DefaultValue = "";
			this.SydemexSklep_Klucz.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
			this.SydemexSklep_Klucz.IsDecimal = false;
			this.SydemexSklep_Klucz.IsPath = false;
			this.SydemexSklep_Klucz.IsRequired = false;
			this.SydemexSklep_Klucz.Label = "Klucz sklepu";
            this.SydemexSklep_Klucz.Location = new System.Drawing.Point(302, 32);
			this.SydemexSklep_Klucz.MinimumSize = new System.Drawing.Size(90, 0);
			this.SydemexSklep_Klucz.Name = "SydemexSklep_Klucz";
			this.SydemexSklep_Klucz.PasswordChar = '\0';
			this.SydemexSklep_Klucz.Size = new System.Drawing.Size(253, 23);
			this.SydemexSklep_Klucz.TabIndex = 5;
			this.SydemexSklep_Klucz.TextBox = "";
			this.SydemexSklep_Klucz.TextLength = 100;
			this.SydemexSklep_Klucz.ToolTip = "";
            this.SydemexSklep_Klucz.ZalezneOdInnejKontrolki = true;
			// 
			// TabKonfiguracja1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.SydemexSklep_Klucz);
			this.Controls.Add(this.SydemexSklep_AdresSklepu);
			this.Controls.Add(this.SydemexSklep_FTPHaslo);
			this.Controls.Add(this.SydemexSklep_FTPLogin);
			this.Controls.Add(this.SydemexSklep_FTPSerwer);
			this.Name = "TabKonfiguracja1";
			this.Size = new System.Drawing.Size(812, 68);
			this.ResumeLayout(false);

		}

		#endregion

		private Evrotec.CustomTextBox SydemexSklep_AdresSklepu;
		private Evrotec.CustomTextBox SydemexSklep_FTPHaslo;
		private Evrotec.CustomTextBox SydemexSklep_FTPLogin;
		private Evrotec.CustomTextBox SydemexSklep_FTPSerwer;
		private Evrotec.CustomTextBox SydemexSklep_Klucz;
    }
}
