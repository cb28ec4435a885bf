namespace SynchronizatorECommerce2Ksiegowy
{
	partial class Form1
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zmieńProfilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.katalogProfiluToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.konfiguracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Aplikacja_CzyWidocznyLog = new System.Windows.Forms.ToolStripMenuItem();
			this.wyjścieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oProgramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wyślijPełneDaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTestoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wyślijNumerDokNaSklepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSerwisoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trybDEMOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.jestDostępnaAktualizacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Aplikacja_ProgressBarSynchro = new System.Windows.Forms.ProgressBar();
			this.PrzyciskSynchronizuj = new Glass.GlassButton();
			this.Aplikacja_StatusZadania = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.WsparcieInfo = new System.Windows.Forms.PictureBox();
			this.TrialInfo = new System.Windows.Forms.PictureBox();
			this.pictureBoxBanner = new System.Windows.Forms.PictureBox();
			this.log = new ScrollingRichTextBox();
			this.statusDuzaPaczka = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusMalaPaczka = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusZamowienia = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.timerWylaczania = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WsparcieInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TrialInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.programToolStripMenuItem,
			this.oProgramieToolStripMenuItem,
			this.wyślijPełneDaneToolStripMenuItem,
			this.menuTestoweToolStripMenuItem,
			this.jestDostępnaAktualizacjaToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(584, 24);
			this.menuStrip1.TabIndex = 7;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// programToolStripMenuItem
			// 
			this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.zmieńProfilToolStripMenuItem,
			this.katalogProfiluToolStripMenuItem,
			this.konfiguracjaToolStripMenuItem,
			this.Aplikacja_CzyWidocznyLog,
			this.wyjścieToolStripMenuItem});
			this.programToolStripMenuItem.Name = "programToolStripMenuItem";
			this.programToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
			this.programToolStripMenuItem.Text = "Program";
			// 
			// zmieńProfilToolStripMenuItem
			// 
			this.zmieńProfilToolStripMenuItem.Name = "zmieńProfilToolStripMenuItem";
			this.zmieńProfilToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.zmieńProfilToolStripMenuItem.Text = "Zmień profil";
			// 
			// katalogProfiluToolStripMenuItem
			// 
			this.katalogProfiluToolStripMenuItem.Name = "katalogProfiluToolStripMenuItem";
			this.katalogProfiluToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.katalogProfiluToolStripMenuItem.Text = "Katalog profilu";
			this.katalogProfiluToolStripMenuItem.Click += new System.EventHandler(this.katalogProfiluToolStripMenuItem_Click);
			// 
			// konfiguracjaToolStripMenuItem
			// 
			this.konfiguracjaToolStripMenuItem.Name = "konfiguracjaToolStripMenuItem";
			this.konfiguracjaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.konfiguracjaToolStripMenuItem.Text = "Konfiguracja";
			this.konfiguracjaToolStripMenuItem.Click += new System.EventHandler(this.konfiguracjaToolStripMenuItem_Click);
			// 
			// Aplikacja_CzyWidocznyLog
			// 
			this.Aplikacja_CzyWidocznyLog.CheckOnClick = true;
			this.Aplikacja_CzyWidocznyLog.Name = "Aplikacja_CzyWidocznyLog";
			this.Aplikacja_CzyWidocznyLog.Size = new System.Drawing.Size(152, 22);
			this.Aplikacja_CzyWidocznyLog.Text = "Log";
			this.Aplikacja_CzyWidocznyLog.CheckStateChanged += new System.EventHandler(this.logToolStripMenuItem_CheckStateChanged);
			// 
			// wyjścieToolStripMenuItem
			// 
			this.wyjścieToolStripMenuItem.Name = "wyjścieToolStripMenuItem";
			this.wyjścieToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.wyjścieToolStripMenuItem.Text = "Wyjście";
			this.wyjścieToolStripMenuItem.Click += new System.EventHandler(this.wyjścieToolStripMenuItem_Click);
			// 
			// oProgramieToolStripMenuItem
			// 
			this.oProgramieToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.oProgramieToolStripMenuItem.Name = "oProgramieToolStripMenuItem";
			this.oProgramieToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
			this.oProgramieToolStripMenuItem.Text = "O programie";
			this.oProgramieToolStripMenuItem.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
			// 
			// wyślijPełneDaneToolStripMenuItem
			// 
			this.wyślijPełneDaneToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.wyślijPełneDaneToolStripMenuItem.Name = "wyślijPełneDaneToolStripMenuItem";
			this.wyślijPełneDaneToolStripMenuItem.Size = new System.Drawing.Size(189, 20);
			this.wyślijPełneDaneToolStripMenuItem.Text = "Wyślij pełną ofertę produktów";
			this.wyślijPełneDaneToolStripMenuItem.Click += new System.EventHandler(this.wyślijPełneDaneToolStripMenuItem_Click);
			// 
			// menuTestoweToolStripMenuItem
			// 
			this.menuTestoweToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.wyślijNumerDokNaSklepToolStripMenuItem,
			this.menuSerwisoweToolStripMenuItem,
			this.trybDEMOToolStripMenuItem});
			this.menuTestoweToolStripMenuItem.Name = "menuTestoweToolStripMenuItem";
			this.menuTestoweToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.menuTestoweToolStripMenuItem.Text = "Debug";
			// 
			// wyślijNumerDokNaSklepToolStripMenuItem
			// 
			this.wyślijNumerDokNaSklepToolStripMenuItem.CheckOnClick = true;
			this.wyślijNumerDokNaSklepToolStripMenuItem.Name = "wyślijNumerDokNaSklepToolStripMenuItem";
			this.wyślijNumerDokNaSklepToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
			this.wyślijNumerDokNaSklepToolStripMenuItem.Text = "Wyślij numer dok. na sklep";
			this.wyślijNumerDokNaSklepToolStripMenuItem.Click += new System.EventHandler(this.wyślijNumerDokNaSklepToolStripMenuItem_Click);
			// 
			// menuSerwisoweToolStripMenuItem
			// 
			this.menuSerwisoweToolStripMenuItem.Name = "menuSerwisoweToolStripMenuItem";
			this.menuSerwisoweToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
			this.menuSerwisoweToolStripMenuItem.Text = "Menu serwisowe";
			this.menuSerwisoweToolStripMenuItem.Click += new System.EventHandler(this.menuSerwisoweToolStripMenuItem_Click);
			// 
			// trybDEMOToolStripMenuItem
			// 
			this.trybDEMOToolStripMenuItem.Name = "trybDEMOToolStripMenuItem";
			this.trybDEMOToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
			this.trybDEMOToolStripMenuItem.Text = "DEMO EVROTEC";
			this.trybDEMOToolStripMenuItem.Click += new System.EventHandler(this.trybDEMOToolStripMenuItem_Click);
			// 
			// jestDostępnaAktualizacjaToolStripMenuItem
			// 
			this.jestDostępnaAktualizacjaToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.jestDostępnaAktualizacjaToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.jestDostępnaAktualizacjaToolStripMenuItem.Name = "jestDostępnaAktualizacjaToolStripMenuItem";
			this.jestDostępnaAktualizacjaToolStripMenuItem.Size = new System.Drawing.Size(166, 20);
			this.jestDostępnaAktualizacjaToolStripMenuItem.Text = "Jest dostępna aktualizacja!";
			this.jestDostępnaAktualizacjaToolStripMenuItem.ToolTipText = "Kliknij aby pobrać aktualizację do najnowszej wersji";
			this.jestDostępnaAktualizacjaToolStripMenuItem.Visible = false;
			this.jestDostępnaAktualizacjaToolStripMenuItem.Click += new System.EventHandler(this.jestDostępnaAktualizacjaToolStripMenuItem_Click);
			// 
			// Aplikacja_ProgressBarSynchro
			// 
			this.Aplikacja_ProgressBarSynchro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.Aplikacja_ProgressBarSynchro.BackColor = System.Drawing.Color.White;
			this.Aplikacja_ProgressBarSynchro.Location = new System.Drawing.Point(3, 228);
			this.Aplikacja_ProgressBarSynchro.Name = "Aplikacja_ProgressBarSynchro";
			this.Aplikacja_ProgressBarSynchro.Size = new System.Drawing.Size(578, 19);
			this.Aplikacja_ProgressBarSynchro.Step = 1;
			this.Aplikacja_ProgressBarSynchro.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.Aplikacja_ProgressBarSynchro.TabIndex = 8;
			// 
			// PrzyciskSynchronizuj
			// 
			this.PrzyciskSynchronizuj.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.PrzyciskSynchronizuj.BackColor = System.Drawing.Color.White;
			this.PrzyciskSynchronizuj.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.PrzyciskSynchronizuj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.PrzyciskSynchronizuj.GlowColor = System.Drawing.Color.Gray;
			this.PrzyciskSynchronizuj.InnerBorderColor = System.Drawing.Color.Silver;
			this.PrzyciskSynchronizuj.Location = new System.Drawing.Point(175, 153);
			this.PrzyciskSynchronizuj.Name = "PrzyciskSynchronizuj";
			this.PrzyciskSynchronizuj.Size = new System.Drawing.Size(244, 34);
			this.PrzyciskSynchronizuj.TabIndex = 9;
			this.PrzyciskSynchronizuj.Text = "Zamówienia / Ceny i stany";
			this.PrzyciskSynchronizuj.Click += new System.EventHandler(this.PrzyciskSynchronizuj_Click);
			// 
			// Aplikacja_StatusZadania
			// 
			this.Aplikacja_StatusZadania.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.Aplikacja_StatusZadania.BackColor = System.Drawing.Color.White;
			this.Aplikacja_StatusZadania.Location = new System.Drawing.Point(3, 200);
			this.Aplikacja_StatusZadania.Name = "Aplikacja_StatusZadania";
			this.Aplikacja_StatusZadania.Size = new System.Drawing.Size(578, 25);
			this.Aplikacja_StatusZadania.TabIndex = 11;
			this.Aplikacja_StatusZadania.Click += new System.EventHandler(this.Aplikacja_StatusZadania_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.Aplikacja_StatusZadania, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.log, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.Aplikacja_ProgressBarSynchro, 0, 2);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 257);
			this.tableLayoutPanel1.TabIndex = 12;
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.WsparcieInfo);
			this.panel1.Controls.Add(this.TrialInfo);
			this.panel1.Controls.Add(this.PrzyciskSynchronizuj);
			this.panel1.Controls.Add(this.pictureBoxBanner);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(578, 194);
			this.panel1.TabIndex = 9;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// WsparcieInfo
			// 
			this.WsparcieInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.WsparcieInfo.Image = global::SynchronizatorECommerce2Ksiegowy.Resources.Grafika.wsparcie;
			this.WsparcieInfo.Location = new System.Drawing.Point(-208, -3);
			this.WsparcieInfo.Name = "WsparcieInfo";
			this.WsparcieInfo.Size = new System.Drawing.Size(1000, 51);
			this.WsparcieInfo.TabIndex = 11;
			this.WsparcieInfo.TabStop = false;
			// 
			// TrialInfo
			// 
			this.TrialInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.TrialInfo.Image = global::SynchronizatorECommerce2Ksiegowy.Resources.Grafika.testowa;
			this.TrialInfo.Location = new System.Drawing.Point(-208, -3);
			this.TrialInfo.Name = "TrialInfo";
			this.TrialInfo.Size = new System.Drawing.Size(1000, 51);
			this.TrialInfo.TabIndex = 11;
			this.TrialInfo.TabStop = false;
			this.TrialInfo.Click += new System.EventHandler(this.TrialInfo_Click);
			// 
			// pictureBoxBanner
			// 
			this.pictureBoxBanner.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pictureBoxBanner.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBanner.Image")));
			this.pictureBoxBanner.Location = new System.Drawing.Point(175, 54);
			this.pictureBoxBanner.Name = "pictureBoxBanner";
			this.pictureBoxBanner.Size = new System.Drawing.Size(244, 79);
			this.pictureBoxBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxBanner.TabIndex = 1;
			this.pictureBoxBanner.TabStop = false;
			this.pictureBoxBanner.Click += new System.EventHandler(this.pictureBoxBanner_Click);
			// 
			// log
			// 
			this.log.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
			this.log.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.log.Dock = System.Windows.Forms.DockStyle.Fill;
			this.log.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.log.Location = new System.Drawing.Point(3, 253);
			this.log.Name = "log";
			this.log.ReadOnly = true;
			this.log.Size = new System.Drawing.Size(578, 1);
			this.log.TabIndex = 3;
			this.log.Text = "";
			this.log.Visible = false;
			// 
			// statusDuzaPaczka
			// 
			this.statusDuzaPaczka.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.statusDuzaPaczka.Name = "statusDuzaPaczka";
			this.statusDuzaPaczka.Size = new System.Drawing.Size(176, 17);
			this.statusDuzaPaczka.Text = "Pełna oferta: 2013-06-01 12:00:00";
			// 
			// statusMalaPaczka
			// 
			this.statusMalaPaczka.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.statusMalaPaczka.Name = "statusMalaPaczka";
			this.statusMalaPaczka.Size = new System.Drawing.Size(174, 17);
			this.statusMalaPaczka.Text = "Mała paczka:2013-06-01 12:00:00";
			// 
			// statusZamowienia
			// 
			this.statusZamowienia.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.statusZamowienia.Name = "statusZamowienia";
			this.statusZamowienia.Size = new System.Drawing.Size(173, 17);
			this.statusZamowienia.Text = "Zamówienia:2013-06-01 12:00:00";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusDuzaPaczka,
			this.statusMalaPaczka,
			this.statusZamowienia});
			this.statusStrip1.Location = new System.Drawing.Point(0, 284);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip1.Size = new System.Drawing.Size(584, 22);
			this.statusStrip1.TabIndex = 12;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// timerWylaczania
			// 
			this.timerWylaczania.Enabled = true;
			this.timerWylaczania.Interval = 900000;
			this.timerWylaczania.Tick += new System.EventHandler(this.timerWylaczania_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(584, 306);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 900);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(552, 39);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MelroLio";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WsparcieInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TrialInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ScrollingRichTextBox log;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem konfiguracjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Aplikacja_CzyWidocznyLog;
		private System.Windows.Forms.ToolStripMenuItem wyjścieToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem oProgramieToolStripMenuItem;
		private System.Windows.Forms.ProgressBar Aplikacja_ProgressBarSynchro;
		private Glass.GlassButton PrzyciskSynchronizuj;
		private System.Windows.Forms.Label Aplikacja_StatusZadania;
		private System.Windows.Forms.ToolStripMenuItem wyślijPełneDaneToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripMenuItem menuTestoweToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBoxBanner;
		private System.Windows.Forms.PictureBox TrialInfo;
		private System.Windows.Forms.PictureBox WsparcieInfo;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusDuzaPaczka;
		private System.Windows.Forms.ToolStripStatusLabel statusMalaPaczka;
		private System.Windows.Forms.ToolStripStatusLabel statusZamowienia;
		private System.Windows.Forms.ToolStripMenuItem zmieńProfilToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuSerwisoweToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem trybDEMOToolStripMenuItem;
		private System.Windows.Forms.Timer timerWylaczania;
		private System.Windows.Forms.ToolStripMenuItem wyślijNumerDokNaSklepToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem katalogProfiluToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem jestDostępnaAktualizacjaToolStripMenuItem;
	}
}
