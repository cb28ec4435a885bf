/*
 * Settings tab with three groups: FTP server, login and password; shop address and key; and the
 * custom links. TestujCechyIPola always reports success and the extra load, save and reload hooks
 * do nothing, so the tab adds no checks or storage of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace PustySklep
{
    public class TabKonfiguracja1 : UserControl, SynchronizatorECommerce2Ksiegowy.ITabTest
    {
        /// <summary>
        /// Provider name kept by the NazwaProvidera pair; it is null until the setter overload is
        /// called.
        /// </summary>
        private string provider;
        private Evrotec.CustomTextBox Pusty_WłasnyLinkDoPlikuZamowien;
        private Evrotec.CustomTextBox Pusty_WłasnyLinkDoPotwierdzeniaZamówień;
        private Evrotec.CustomTextBox Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień;
        private Evrotec.CustomTextBox PustySklep_Klucz;
        private Evrotec.CustomTextBox PustySklep_FTPHaslo;
        private Evrotec.CustomTextBox PustySklep_FTPLogin;
        private Evrotec.CustomTextBox PustySklep_FTPSerwer;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Evrotec.CustomTextBox PustySklep_AdresSklepu;
        private GroupBox groupBox3;
        private Evrotec.CustomTextBox Pusty_LinkDoImportuTowarow;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the guarded block
        /// in Dispose is skipped.
        /// </summary>
        private IContainer components = null;

        public TabKonfiguracja1()
        {
            // The text box and group fields stay null until this call creates them, so nothing may
            // touch them before the constructor finishes.
            InitializeComponent();
        }

        /// <summary>
        /// The testowanie argument is never read, so this tab adds no status or log lines to a test
        /// run.
        /// </summary>
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            return true;
        }

        public void ZapiszDodatkoweUstawienia()
        {

        }

        public void WczytajDodatkoweUstawienia()
        {

        }

        public void PrzeładujFormatke()
        {
            
        }

        public string NazwaProvidera()
        {
            return provider;
        }

        /// <summary>
        /// The getter and setter share one name and differ only by parameter count. A null name is
        /// accepted as is, and each call overwrites the last.
        /// </summary>
        public void NazwaProvidera(string nazwa)
        {
            provider = nazwa;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not components exists, and it disposes the group boxes
            // and text boxes held in Controls when disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the groups and the tab before the controls are placed and resumed
        /// afterwards, so sizes and positions are applied in one pass; only the FTP password masks
        /// its input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.Pusty_WłasnyLinkDoPlikuZamowien = new Evrotec.CustomTextBox();
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień = new Evrotec.CustomTextBox();
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień = new Evrotec.CustomTextBox();
            this.PustySklep_Klucz = new Evrotec.CustomTextBox();
            this.PustySklep_FTPHaslo = new Evrotec.CustomTextBox();
            this.PustySklep_FTPLogin = new Evrotec.CustomTextBox();
            this.PustySklep_FTPSerwer = new Evrotec.CustomTextBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.Pusty_LinkDoImportuTowarow = new Evrotec.CustomTextBox();
            this.PustySklep_AdresSklepu = new Evrotec.CustomTextBox();
            this.groupBox3 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pusty_WłasnyLinkDoPlikuZamowien
            // 
            this.Pusty_WłasnyLinkDoPlikuZamowien.AutoSize = true;
            this.Pusty_WłasnyLinkDoPlikuZamowien.CustomWidth = 600;
            this.Pusty_WłasnyLinkDoPlikuZamowien.DefaultValue = "";
            this.Pusty_WłasnyLinkDoPlikuZamowien.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Pusty_WłasnyLinkDoPlikuZamowien.IsDecimal = false;
            this.Pusty_WłasnyLinkDoPlikuZamowien.IsPath = false;
            this.Pusty_WłasnyLinkDoPlikuZamowien.IsRequired = false;
            this.Pusty_WłasnyLinkDoPlikuZamowien.Label = "Link do pliku zamówień";
            this.Pusty_WłasnyLinkDoPlikuZamowien.Location = new System.Drawing.Point(6, 21);
            this.Pusty_WłasnyLinkDoPlikuZamowien.MinimumSize = new System.Drawing.Size(220, 26);
            this.Pusty_WłasnyLinkDoPlikuZamowien.Name = "Pusty_WłasnyLinkDoPlikuZamowien";
            this.Pusty_WłasnyLinkDoPlikuZamowien.PasswordChar = '\0';
            this.Pusty_WłasnyLinkDoPlikuZamowien.Size = new System.Drawing.Size(826, 26);
            this.Pusty_WłasnyLinkDoPlikuZamowien.TabIndex = 0;
            this.Pusty_WłasnyLinkDoPlikuZamowien.TextBox = "";
            this.Pusty_WłasnyLinkDoPlikuZamowien.TextLength = 100;
            this.Pusty_WłasnyLinkDoPlikuZamowien.ToolTip = "";
            this.Pusty_WłasnyLinkDoPlikuZamowien.ZalezneOdInnejKontrolki = false;
            // 
            // Pusty_WłasnyLinkDoPotwierdzeniaZamówień
            // 
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.AutoSize = true;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.CustomWidth = 600;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.DefaultValue = "";
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.IsDecimal = false;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.IsPath = false;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.IsRequired = false;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.Label = "Link do potwierdzania zamówień";
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.Location = new System.Drawing.Point(6, 53);
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.MinimumSize = new System.Drawing.Size(220, 26);
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.Name = "Pusty_WłasnyLinkDoPotwierdzeniaZamówień";
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.PasswordChar = '\0';
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.Size = new System.Drawing.Size(826, 26);
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.TabIndex = 1;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.TextBox = "";
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.TextLength = 100;
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.ToolTip = "";
            this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień.ZalezneOdInnejKontrolki = false;
            // 
            // Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień
            // 
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.AutoSize = true;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.CustomWidth = 600;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.DefaultValue = "";
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.IsDecimal = false;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.IsPath = false;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.IsRequired = false;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.Label = "Link do zgłaszania błędów zamówień";
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.Location = new System.Drawing.Point(6, 85);
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.MinimumSize = new System.Drawing.Size(220, 26);
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.Name = "Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień";
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.PasswordChar = '\0';
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.Size = new System.Drawing.Size(826, 26);
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.TabIndex = 2;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.TextBox = "";
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.TextLength = 100;
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.ToolTip = "";
            this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień.ZalezneOdInnejKontrolki = false;
            // 
            // PustySklep_Klucz
            // 
            this.PustySklep_Klucz.AutoSize = true;
            this.PustySklep_Klucz.CustomWidth = 600;
            this.PustySklep_Klucz.DefaultValue = "";
            this.PustySklep_Klucz.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.PustySklep_Klucz.IsDecimal = false;
            this.PustySklep_Klucz.IsPath = false;
            this.PustySklep_Klucz.IsRequired = false;
            this.PustySklep_Klucz.Label = "Klucz sklepu";
            this.PustySklep_Klucz.Location = new System.Drawing.Point(6, 48);
            this.PustySklep_Klucz.MinimumSize = new System.Drawing.Size(220, 26);
            this.PustySklep_Klucz.Name = "PustySklep_Klucz";
            this.PustySklep_Klucz.PasswordChar = '\0';
            this.PustySklep_Klucz.Size = new System.Drawing.Size(826, 26);
            this.PustySklep_Klucz.TabIndex = 3;
            this.PustySklep_Klucz.TextBox = "";
            this.PustySklep_Klucz.TextLength = 100;
            this.PustySklep_Klucz.ToolTip = "";
            this.PustySklep_Klucz.ZalezneOdInnejKontrolki = false;
            // 
            // PustySklep_FTPHaslo
            // 
            this.PustySklep_FTPHaslo.AutoScroll = true;
            this.PustySklep_FTPHaslo.CustomWidth = 140;
            this.PustySklep_FTPHaslo.DefaultValue = "";
            this.PustySklep_FTPHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.PustySklep_FTPHaslo.IsDecimal = false;
            this.PustySklep_FTPHaslo.IsPath = false;
            this.PustySklep_FTPHaslo.IsRequired = false;
            this.PustySklep_FTPHaslo.Label = "Hasło";
            this.PustySklep_FTPHaslo.Location = new System.Drawing.Point(636, 19);
            this.PustySklep_FTPHaslo.MinimumSize = new System.Drawing.Size(90, 0);
            this.PustySklep_FTPHaslo.Name = "PustySklep_FTPHaslo";
            this.PustySklep_FTPHaslo.PasswordChar = '*';
            this.PustySklep_FTPHaslo.Size = new System.Drawing.Size(196, 23);
            this.PustySklep_FTPHaslo.TabIndex = 7;
            this.PustySklep_FTPHaslo.TextBox = "";
            this.PustySklep_FTPHaslo.TextLength = 100;
            this.PustySklep_FTPHaslo.ToolTip = "";
            this.PustySklep_FTPHaslo.ZalezneOdInnejKontrolki = true;
            // 
            // PustySklep_FTPLogin
            // 
            this.PustySklep_FTPLogin.AutoScroll = true;
            this.PustySklep_FTPLogin.CustomWidth = 140;
            this.PustySklep_FTPLogin.DefaultValue = "";
            this.PustySklep_FTPLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.PustySklep_FTPLogin.IsDecimal = false;
            this.PustySklep_FTPLogin.IsPath = false;
            this.PustySklep_FTPLogin.IsRequired = false;
            this.PustySklep_FTPLogin.Label = "Login";
            this.PustySklep_FTPLogin.Location = new System.Drawing.Point(416, 19);
            this.PustySklep_FTPLogin.MinimumSize = new System.Drawing.Size(90, 0);
            this.PustySklep_FTPLogin.Name = "PustySklep_FTPLogin";
            this.PustySklep_FTPLogin.PasswordChar = '\0';
            this.PustySklep_FTPLogin.Size = new System.Drawing.Size(214, 23);
            this.PustySklep_FTPLogin.TabIndex = 6;
            this.PustySklep_FTPLogin.TextBox = "";
            this.PustySklep_FTPLogin.TextLength = 100;
            this.PustySklep_FTPLogin.ToolTip = "";
            this.PustySklep_FTPLogin.ZalezneOdInnejKontrolki = true;
            // 
            // PustySklep_FTPSerwer
            // 
            this.PustySklep_FTPSerwer.AutoScroll = true;
            this.PustySklep_FTPSerwer.CustomWidth = 300;
            this.PustySklep_FTPSerwer.DefaultValue = "";
            this.PustySklep_FTPSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.PustySklep_FTPSerwer.IsDecimal = false;
            this.PustySklep_FTPSerwer.IsPath = false;
            this.PustySklep_FTPSerwer.IsRequired = false;
            this.PustySklep_FTPSerwer.Label = "Adres serwera";
            this.PustySklep_FTPSerwer.Location = new System.Drawing.Point(6, 19);
            this.PustySklep_FTPSerwer.MinimumSize = new System.Drawing.Size(90, 0);
            this.PustySklep_FTPSerwer.Name = "PustySklep_FTPSerwer";
            this.PustySklep_FTPSerwer.PasswordChar = '\0';
            this.PustySklep_FTPSerwer.Size = new System.Drawing.Size(411, 23);
            this.PustySklep_FTPSerwer.TabIndex = 5;
            this.PustySklep_FTPSerwer.TextBox = "";
            this.PustySklep_FTPSerwer.TextLength = 100;
            this.PustySklep_FTPSerwer.ToolTip = "";
            this.PustySklep_FTPSerwer.ZalezneOdInnejKontrolki = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PustySklep_FTPSerwer);
            this.groupBox1.Controls.Add(this.PustySklep_FTPLogin);
            this.groupBox1.Controls.Add(this.PustySklep_FTPHaslo);
            this.groupBox1.Location = new System.Drawing.Point(4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(853, 62);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Serwer FTP - jeśli nie zostanie podany, nie można wykonywać eksportu na sklep";
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.Pusty_LinkDoImportuTowarow);
            this.groupBox2.Controls.Add(this.Pusty_WłasnyLinkDoPlikuZamowien);
            this.groupBox2.Controls.Add(this.Pusty_WłasnyLinkDoPotwierdzeniaZamówień);
            this.groupBox2.Controls.Add(this.Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień);
            this.groupBox2.Location = new System.Drawing.Point(4, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(853, 163);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Linki (relatywne - bez adresu sklepu)";
            // 
            // Pusty_LinkDoImportuTowarow
            // 
            this.Pusty_LinkDoImportuTowarow.AutoSize = true;
            this.Pusty_LinkDoImportuTowarow.CustomWidth = 600;
            this.Pusty_LinkDoImportuTowarow.DefaultValue = "";
            this.Pusty_LinkDoImportuTowarow.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Pusty_LinkDoImportuTowarow.IsDecimal = false;
            this.Pusty_LinkDoImportuTowarow.IsPath = false;
            this.Pusty_LinkDoImportuTowarow.IsRequired = false;
            this.Pusty_LinkDoImportuTowarow.Label = "Link do importu towarów";
            this.Pusty_LinkDoImportuTowarow.Location = new System.Drawing.Point(6, 117);
            this.Pusty_LinkDoImportuTowarow.MinimumSize = new System.Drawing.Size(220, 26);
            this.Pusty_LinkDoImportuTowarow.Name = "Pusty_LinkDoImportuTowarow";
            this.Pusty_LinkDoImportuTowarow.PasswordChar = '\0';
            this.Pusty_LinkDoImportuTowarow.Size = new System.Drawing.Size(826, 26);
            this.Pusty_LinkDoImportuTowarow.TabIndex = 3;
            this.Pusty_LinkDoImportuTowarow.TextBox = "";
            this.Pusty_LinkDoImportuTowarow.TextLength = 100;
            this.Pusty_LinkDoImportuTowarow.ToolTip = "";
            this.Pusty_LinkDoImportuTowarow.ZalezneOdInnejKontrolki = false;
            // 
            // PustySklep_AdresSklepu
            // 
            this.PustySklep_AdresSklepu.AutoScroll = true;
            this.PustySklep_AdresSklepu.CustomWidth = 600;
            this.PustySklep_AdresSklepu.DefaultValue = "";
            this.PustySklep_AdresSklepu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.PustySklep_AdresSklepu.IsDecimal = false;
            this.PustySklep_AdresSklepu.IsPath = false;
            this.PustySklep_AdresSklepu.IsRequired = false;
            this.PustySklep_AdresSklepu.Label = "Adres sklepu";
            this.PustySklep_AdresSklepu.Location = new System.Drawing.Point(6, 19);
            this.PustySklep_AdresSklepu.MinimumSize = new System.Drawing.Size(90, 0);
            this.PustySklep_AdresSklepu.Name = "PustySklep_AdresSklepu";
            this.PustySklep_AdresSklepu.PasswordChar = '\0';
            this.PustySklep_AdresSklepu.Size = new System.Drawing.Size(826, 23);
            this.PustySklep_AdresSklepu.TabIndex = 8;
            this.PustySklep_AdresSklepu.TextBox = "";
            this.PustySklep_AdresSklepu.TextLength = 100;
            this.PustySklep_AdresSklepu.ToolTip = "";
            this.PustySklep_AdresSklepu.ZalezneOdInnejKontrolki = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.PustySklep_AdresSklepu);
            this.groupBox3.Controls.Add(this.PustySklep_Klucz);
            this.groupBox3.Location = new System.Drawing.Point(4, 71);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(853, 83);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sklep";
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(862, 354);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
