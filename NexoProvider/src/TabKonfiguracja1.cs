/*
 * Provides the WinForms settings tab for the Nexo connection and its read/write options. The
 * constructor builds the designer controls and then fills the option combos. Warehouses and price
 * lists come from the provider registered as "Nexo" in Program.Providerzy; the other lists are
 * fixed. The provider name lives in a field set through NazwaProvidera(string). Przeladuj and
 * ZastosujDane write that name into the shared configuration before doing anything else.
 * ZastosujDane copies the connection text boxes into that configuration. TestujCechyIPola forwards
 * to the provider's test method and reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InsERT;
using SynchronizatorECommerce2Ksiegowy;

namespace NexoProvider
{
    public class TabKonfiguracja1 : UserControl, ITabTest
    {
        private IDictionary<string, string> dostawySubiekta;
        /// <summary>
        /// Stays null until NazwaProvidera(string) is called. Przeladuj, ZastosujDane and
        /// TestujCechyIPola all read it, so the name should be set before any of them runs.
        /// </summary>
        private string provider;

        /// <summary>
        /// InitializeComponent must run first, because WczytajDodatkoweUstawienia calls Count and
        /// AddItem on controls that it creates.
        /// </summary>
        public TabKonfiguracja1()
        {
             InitializeComponent();

            WczytajDodatkoweUstawienia();
        }

        private void Przeladuj()
        {
            // If the provider name was never set, this writes null into the shared configuration.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();
            
  
            // Hides the missing-connection message and icon and shows both option groups
            // unconditionally. No connection test is made here.
            BrakPolaczenia.Visible = BrakPolaczeniaZnak.Visible = false;
            Nexo_OpcjeOdczytuDanych.Visible = Nexo_OpcjeZapisuDanych.Visible = true;
        }

        #region Testy
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            // For Nexo, the called method only resets Prowajder. This test therefore returns true
            // unless the provider lookup or that call throws.
            Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeSystemKsiegowy();

            testowanie.Log = "Testowanie konfiguracji Nexo";
            return true;
        }

        #endregion

        private void ZastosujDane()
        {
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();

            // Each value is copied from the TextBox string of its custom text box into the
            // configuration singleton.
            Konfiguracja.Instancja.UzytkownikSystemuKsiegowego = Nexo_Uzytkownik.TextBox;
            Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego = Nexo_Haslo.TextBox;
            Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego = Nexo_BazaLogin.TextBox;
            Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego = Nexo_BazaSerwer.TextBox;
            Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych = Nexo_NazwaPodmiotu.TextBox;
            Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego = Nexo_BazaHaslo.TextBox;
        }

        #region Implementacja ITabu

        public void WczytajUstawieniaSztywne()
        {
        }

        public void ZapiszDodatkoweUstawienia()
        {
        }

        public string NazwaProvidera()
        {
            return provider;
        }

        public void NazwaProvidera(string nazwa)
        {
            provider = nazwa;
        }

        /// <summary>
        /// Przeladuj runs before WczytajUstawieniaSztywne. The latter is empty, so only the
        /// visibility and provider reset take effect.
        /// </summary>
        public void PrzeładujFormatke()
        {
            Przeladuj();
            WczytajUstawieniaSztywne();
        }

        public void WczytajDodatkoweUstawienia()
        {
            // With no server name configured, nothing is loaded and every combo stays empty. A
            // later call fills them, because each list is guarded only by its own emptiness.
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego))
                return;


            // The Count()==0 guards mean repeated calls never duplicate entries. The flip side is
            // that a list, once filled, is not refreshed from Nexo.
            if (Nexo_NazwaMagazynu.Count() == 0)
            {
                try
                {
                    // The provider is looked up by the fixed key "Nexo", not by the provider
                    // field, because the field is still null when the constructor runs.
                    foreach (var item in Program.Providerzy["Nexo"].SymboleMagazynow())
                    {
                        Nexo_NazwaMagazynu.AddItem(new WpisUstawienia(item.Key, item.Value));
                    }
                }
                catch (Exception ex)
                {
                    // Each list has its own try, so a failure leaves only this combo empty and the
                    // remaining lists are still attempted.
                    Log.Error("Nie udało się wczytać symboli magazynu z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (Nexo_IDCennika.Count() == 0)
            {
                try
                {
                    // The values are the integers from IDCennikow, stored as they are in each
                    // entry.
                    foreach (var item in Program.Providerzy["Nexo"].IDCennikow())
                    {
                        Nexo_IDCennika.AddItem(new WpisUstawienia(item.Key, item.Value));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać symboli cenników z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (Nexo_NazwaMagazynuZamowienia.Count() == 0)
            {
                try
                {
                    // The warehouse symbols are queried a second time for the order warehouse
                    // combo, as a separate call to the provider.
                    foreach (var item in Program.Providerzy["Nexo"].SymboleMagazynow())
                    {
                        Nexo_NazwaMagazynuZamowienia.AddItem(new WpisUstawienia(item.Key, item.Value));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać symboli magazynu z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (Nexo_PoleOpis.Count() == 0)
            {
                    Nexo_PoleOpis.AddItem(new WpisUstawienia("Opis", "Opis"));
                    Nexo_PoleOpis.AddItem(new WpisUstawienia("Pelna charakterystyka", "PelnaCharakterystyka"));
                    Nexo_PoleOpis.AddItem(new WpisUstawienia("Uwagi", "Uwagi"));
            }
            if (Nexo_MagazynSumowanie.Count() == 0)
            {
                    // These entries carry numeric values 0 and 1. The designer sets this combo's
                    // DefaultValue to "1".
                    Nexo_MagazynSumowanie.AddItem(new WpisUstawienia("Nie", 0));
                    Nexo_MagazynSumowanie.AddItem(new WpisUstawienia("Tak", 1));
            }
            if (Nexo_StanyTowarowZRezerwacja.Count() == 0)
            {
                Nexo_StanyTowarowZRezerwacja.AddItem(new WpisUstawienia("Stany z rezerwacją", "Tak"));
                Nexo_StanyTowarowZRezerwacja.AddItem(new WpisUstawienia("Stany bez rezerwacji", "Nie"));
            }
        }

        #endregion

        private void TabKonfiguracja1_Load(object sender, EventArgs e)
        {

        }

        private void XL_BazaSerwer_Load(object sender, EventArgs e)
        {

        }

        private void XL_NazwaMagazynu_Load(object sender, EventArgs e)
        {

        }

        private void BrakPolaczenia_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }


        private void XL_NazwaCeny_Load(object sender, EventArgs e)
        {

        }

        private void Nexo_MagazynySumowanie_Load(object sender, EventArgs e)
        {
        
        }

        private void customComboBox2_Load(object sender, EventArgs e)
        {
          
        }

        private void Nexo_IloscDostepna_Load(object sender, EventArgs e)
        {
        
        }

        private void Nexo_NazwaMagazynuZamowienia_Load(object sender, EventArgs e)
        {
           
        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        bool jużZaładowano = false;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

#pragma warning disable 1591

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            // InitializeComponent never assigns components, so the field stays null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls that were added to this control.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Subiekt_OpcjePolaczenia = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.sposobyPlatnosciBindingSource1 = new System.Windows.Forms.BindingSource();
            this.sposobyPlatnosciBindingSource = new System.Windows.Forms.BindingSource();
            this.BrakPolaczenia = new System.Windows.Forms.Label();
            this.BrakPolaczeniaZnak = new System.Windows.Forms.PictureBox();
            this.Nexo_OpcjeOdczytuDanych = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Nexo_OpcjeZapisuDanych = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.Nexo_NazwaMagazynuZamowienia = new Evrotec.CustomComboBox();
            this.Nexo_IDCennika = new Evrotec.CustomComboBox();
            this.Nexo_PoleOpis = new Evrotec.CustomComboBox();
            this.Nexo_NazwaMagazynu = new Evrotec.CustomCheckBoxComboBox();
            this.Nexo_StanyTowarowZRezerwacja = new Evrotec.CustomComboBox();
            this.Nexo_MagazynSumowanie = new Evrotec.CustomComboBox();
            this.Nexo_BazaHaslo = new Evrotec.CustomTextBox();
            this.Nexo_Uzytkownik = new Evrotec.CustomTextBox();
            this.Nexo_Haslo = new Evrotec.CustomTextBox();
            this.Nexo_Katalog = new Evrotec.CustomTextBox();
            this.Nexo_BazaLogin = new Evrotec.CustomTextBox();
            this.Nexo_NazwaPodmiotu = new Evrotec.CustomTextBox();
            this.Nexo_BazaSerwer = new Evrotec.CustomTextBox();
            this.groupbox = new Evrotec.CustomComboBox();
            this.CustomComboBox1 = new Evrotec.CustomComboBox();
            this.Subiekt_OpcjePolaczenia.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sposobyPlatnosciBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sposobyPlatnosciBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrakPolaczeniaZnak)).BeginInit();
            this.Nexo_OpcjeOdczytuDanych.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.Nexo_OpcjeZapisuDanych.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Subiekt_OpcjePolaczenia
            // 
            this.Subiekt_OpcjePolaczenia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Subiekt_OpcjePolaczenia.Controls.Add(this.tableLayoutPanel1);
            this.Subiekt_OpcjePolaczenia.Location = new System.Drawing.Point(3, 26);
            this.Subiekt_OpcjePolaczenia.Name = "Subiekt_OpcjePolaczenia";
            this.Subiekt_OpcjePolaczenia.Size = new System.Drawing.Size(899, 114);
            this.Subiekt_OpcjePolaczenia.TabIndex = 0;
            this.Subiekt_OpcjePolaczenia.TabStop = false;
            this.Subiekt_OpcjePolaczenia.Text = "Połączenie";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.84678F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.15322F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 214F));
            this.tableLayoutPanel1.Controls.Add(this.Nexo_BazaHaslo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_Uzytkownik, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_Haslo, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_Katalog, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_BazaLogin, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_NazwaPodmiotu, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.Nexo_BazaSerwer, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(882, 97);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // BrakPolaczenia
            // 
            this.BrakPolaczenia.AutoSize = true;
            this.BrakPolaczenia.ForeColor = System.Drawing.Color.Red;
            this.BrakPolaczenia.Location = new System.Drawing.Point(30, 4);
            this.BrakPolaczenia.Name = "BrakPolaczenia";
            this.BrakPolaczenia.Size = new System.Drawing.Size(538, 13);
            this.BrakPolaczenia.TabIndex = 2;
            this.BrakPolaczenia.Text = "Brak połączenia z systemem ERP. Wpisz dane do połączenia i kliknij Testuj aby spr" +
    "awdzić poprawność danych.";
            this.BrakPolaczenia.Click += new System.EventHandler(this.BrakPolaczenia_Click);
            // 
            // BrakPolaczeniaZnak
            // 
            this.BrakPolaczeniaZnak.Location = new System.Drawing.Point(4, 0);
            this.BrakPolaczeniaZnak.Name = "BrakPolaczeniaZnak";
            this.BrakPolaczeniaZnak.Size = new System.Drawing.Size(20, 20);
            this.BrakPolaczeniaZnak.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BrakPolaczeniaZnak.TabIndex = 3;
            this.BrakPolaczeniaZnak.TabStop = false;
            // 
            // Nexo_OpcjeOdczytuDanych
            // 
            this.Nexo_OpcjeOdczytuDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Nexo_OpcjeOdczytuDanych.Controls.Add(this.tableLayoutPanel2);
            this.Nexo_OpcjeOdczytuDanych.Location = new System.Drawing.Point(4, 146);
            this.Nexo_OpcjeOdczytuDanych.Name = "Nexo_OpcjeOdczytuDanych";
            this.Nexo_OpcjeOdczytuDanych.Size = new System.Drawing.Size(898, 112);
            this.Nexo_OpcjeOdczytuDanych.TabIndex = 4;
            this.Nexo_OpcjeOdczytuDanych.TabStop = false;
            this.Nexo_OpcjeOdczytuDanych.Text = "Opcje odczytu danych";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.Nexo_IDCennika, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.Nexo_PoleOpis, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.Nexo_NazwaMagazynu, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.Nexo_StanyTowarowZRezerwacja, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.Nexo_MagazynSumowanie, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.06383F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.93617F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(892, 96);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel2_Paint);
            // 
            // Nexo_OpcjeZapisuDanych
            // 
            this.Nexo_OpcjeZapisuDanych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Nexo_OpcjeZapisuDanych.Controls.Add(this.tableLayoutPanel3);
            this.Nexo_OpcjeZapisuDanych.Location = new System.Drawing.Point(4, 261);
            this.Nexo_OpcjeZapisuDanych.Name = "Nexo_OpcjeZapisuDanych";
            this.Nexo_OpcjeZapisuDanych.Size = new System.Drawing.Size(892, 146);
            this.Nexo_OpcjeZapisuDanych.TabIndex = 5;
            this.Nexo_OpcjeZapisuDanych.TabStop = false;
            this.Nexo_OpcjeZapisuDanych.Text = "Opcje zapisu danych";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.54693F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.45307F));
            this.tableLayoutPanel3.Controls.Add(this.Nexo_NazwaMagazynuZamowienia, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(886, 127);
            this.tableLayoutPanel3.TabIndex = 0;
            this.tableLayoutPanel3.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // Nexo_NazwaMagazynuZamowienia
            // 
            this.Nexo_NazwaMagazynuZamowienia.AutoScroll = true;
            this.Nexo_NazwaMagazynuZamowienia.BlockVisibility = false;
            this.Nexo_NazwaMagazynuZamowienia.CustomWidth = 250;
            this.Nexo_NazwaMagazynuZamowienia.DefaultValue = null;
            this.Nexo_NazwaMagazynuZamowienia.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_NazwaMagazynuZamowienia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_NazwaMagazynuZamowienia.IsRequired = true;
            this.Nexo_NazwaMagazynuZamowienia.Label = "Magazyn zapisu zamówień";
            this.Nexo_NazwaMagazynuZamowienia.Location = new System.Drawing.Point(3, 33);
            this.Nexo_NazwaMagazynuZamowienia.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_NazwaMagazynuZamowienia.Name = "Nexo_NazwaMagazynuZamowienia";
            this.Nexo_NazwaMagazynuZamowienia.SelectedIndex = -1;
            this.Nexo_NazwaMagazynuZamowienia.SelectedItem = "";
            this.Nexo_NazwaMagazynuZamowienia.Size = new System.Drawing.Size(495, 24);
            this.Nexo_NazwaMagazynuZamowienia.TabIndex = 38;
            this.Nexo_NazwaMagazynuZamowienia.ToolTip = "Poziom ceny który będzie wysyłany do sklepu";
            this.Nexo_NazwaMagazynuZamowienia.Load += new System.EventHandler(this.Nexo_NazwaMagazynuZamowienia_Load);
            // 
            // Nexo_IDCennika
            // 
            this.Nexo_IDCennika.BlockVisibility = false;
            this.Nexo_IDCennika.CustomWidth = 200;
            this.Nexo_IDCennika.DefaultValue = "1";
            this.Nexo_IDCennika.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_IDCennika.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_IDCennika.IsRequired = false;
            this.Nexo_IDCennika.Label = "Wybierz cennik";
            this.Nexo_IDCennika.Location = new System.Drawing.Point(449, 63);
            this.Nexo_IDCennika.MinimumSize = new System.Drawing.Size(220, 26);
            this.Nexo_IDCennika.Name = "Nexo_IDCennika";
            this.Nexo_IDCennika.SelectedIndex = -1;
            this.Nexo_IDCennika.SelectedItem = "";
            this.Nexo_IDCennika.Size = new System.Drawing.Size(440, 30);
            this.Nexo_IDCennika.TabIndex = 19;
            this.Nexo_IDCennika.ToolTip = "";
            this.Nexo_IDCennika.Load += new System.EventHandler(this.customComboBox2_Load);
            // 
            // Nexo_PoleOpis
            // 
            this.Nexo_PoleOpis.AutoScroll = true;
            this.Nexo_PoleOpis.BlockVisibility = false;
            this.Nexo_PoleOpis.CustomWidth = 200;
            this.Nexo_PoleOpis.DefaultValue = null;
            this.Nexo_PoleOpis.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_PoleOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_PoleOpis.IsRequired = true;
            this.Nexo_PoleOpis.Label = "Pole opisu";
            this.Nexo_PoleOpis.Location = new System.Drawing.Point(3, 34);
            this.Nexo_PoleOpis.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_PoleOpis.Name = "Nexo_PoleOpis";
            this.Nexo_PoleOpis.SelectedIndex = -1;
            this.Nexo_PoleOpis.SelectedItem = "";
            this.Nexo_PoleOpis.Size = new System.Drawing.Size(440, 23);
            this.Nexo_PoleOpis.TabIndex = 17;
            this.Nexo_PoleOpis.ToolTip = "Pole z jakiego ma być pobierany opis";
            this.Nexo_PoleOpis.Load += new System.EventHandler(this.XL_NazwaCeny_Load);
            // 
            // Nexo_NazwaMagazynu
            // 
            this.Nexo_NazwaMagazynu.AutoScroll = true;
            this.Nexo_NazwaMagazynu.BlockVisibility = false;
            this.Nexo_NazwaMagazynu.CustomWidth = 200;
            this.Nexo_NazwaMagazynu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_NazwaMagazynu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_NazwaMagazynu.IsRequired = false;
            this.Nexo_NazwaMagazynu.Label = "Symbol / nazwa magazynu";
            this.Nexo_NazwaMagazynu.Location = new System.Drawing.Point(3, 3);
            this.Nexo_NazwaMagazynu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_NazwaMagazynu.Name = "Nexo_NazwaMagazynu";
            this.Nexo_NazwaMagazynu.SelectedItems = "";
            this.Nexo_NazwaMagazynu.Separator = ';';
            this.Nexo_NazwaMagazynu.Size = new System.Drawing.Size(440, 25);
            this.Nexo_NazwaMagazynu.TabIndex = 15;
            this.Nexo_NazwaMagazynu.ToolTip = "Symbol magazynu z którego będą pobierane informacje o dostępności towarów oraz na" +
    " który będą zapisywane dokumenty sprzedaży";
            this.Nexo_NazwaMagazynu.Load += new System.EventHandler(this.XL_NazwaMagazynu_Load);
            // 
            // Nexo_StanyTowarowZRezerwacja
            // 
            this.Nexo_StanyTowarowZRezerwacja.AutoScroll = true;
            this.Nexo_StanyTowarowZRezerwacja.BlockVisibility = false;
            this.Nexo_StanyTowarowZRezerwacja.CustomWidth = 150;
            this.Nexo_StanyTowarowZRezerwacja.DefaultValue = null;
            this.Nexo_StanyTowarowZRezerwacja.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_StanyTowarowZRezerwacja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_StanyTowarowZRezerwacja.IsRequired = false;
            this.Nexo_StanyTowarowZRezerwacja.Label = "Wysyłaj stany bez rezerwacji";
            this.Nexo_StanyTowarowZRezerwacja.Location = new System.Drawing.Point(449, 3);
            this.Nexo_StanyTowarowZRezerwacja.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_StanyTowarowZRezerwacja.Name = "Nexo_StanyTowarowZRezerwacja";
            this.Nexo_StanyTowarowZRezerwacja.SelectedIndex = -1;
            this.Nexo_StanyTowarowZRezerwacja.SelectedItem = "";
            this.Nexo_StanyTowarowZRezerwacja.Size = new System.Drawing.Size(440, 25);
            this.Nexo_StanyTowarowZRezerwacja.TabIndex = 16;
            this.Nexo_StanyTowarowZRezerwacja.ToolTip = "";
            this.Nexo_StanyTowarowZRezerwacja.Load += new System.EventHandler(this.Nexo_IloscDostepna_Load);
            // 
            // Nexo_MagazynSumowanie
            // 
            this.Nexo_MagazynSumowanie.BlockVisibility = false;
            this.Nexo_MagazynSumowanie.CustomWidth = 200;
            this.Nexo_MagazynSumowanie.DefaultValue = "1";
            this.Nexo_MagazynSumowanie.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_MagazynSumowanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_MagazynSumowanie.IsRequired = false;
            this.Nexo_MagazynSumowanie.Label = "Sumowanie ilości dla wszystkich magazynów";
            this.Nexo_MagazynSumowanie.Location = new System.Drawing.Point(3, 63);
            this.Nexo_MagazynSumowanie.MinimumSize = new System.Drawing.Size(220, 26);
            this.Nexo_MagazynSumowanie.Name = "Nexo_MagazynSumowanie";
            this.Nexo_MagazynSumowanie.SelectedIndex = -1;
            this.Nexo_MagazynSumowanie.SelectedItem = "";
            this.Nexo_MagazynSumowanie.Size = new System.Drawing.Size(440, 30);
            this.Nexo_MagazynSumowanie.TabIndex = 18;
            this.Nexo_MagazynSumowanie.ToolTip = "";
            this.Nexo_MagazynSumowanie.Load += new System.EventHandler(this.Nexo_MagazynySumowanie_Load);
            // 
            // Nexo_BazaHaslo
            // 
            this.Nexo_BazaHaslo.AutoScroll = true;
            this.tableLayoutPanel1.SetColumnSpan(this.Nexo_BazaHaslo, 2);
            this.Nexo_BazaHaslo.CustomWidth = 140;
            this.Nexo_BazaHaslo.DefaultValue = "";
            this.Nexo_BazaHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_BazaHaslo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_BazaHaslo.IsDecimal = false;
            this.Nexo_BazaHaslo.IsPath = false;
            this.Nexo_BazaHaslo.IsRequired = false;
            this.Nexo_BazaHaslo.Label = "Hasło";
            this.Nexo_BazaHaslo.Location = new System.Drawing.Point(495, 3);
            this.Nexo_BazaHaslo.MinimumSize = new System.Drawing.Size(90, 0);
            this.Nexo_BazaHaslo.Name = "Nexo_BazaHaslo";
            this.Nexo_BazaHaslo.PasswordChar = '*';
            this.Nexo_BazaHaslo.Size = new System.Drawing.Size(384, 29);
            this.Nexo_BazaHaslo.TabIndex = 3;
            this.Nexo_BazaHaslo.TextBox = "";
            this.Nexo_BazaHaslo.TextLength = 100;
            this.Nexo_BazaHaslo.ToolTip = "Hasło do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Nexo_BazaHaslo.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_Uzytkownik
            // 
            this.Nexo_Uzytkownik.AutoScroll = true;
            this.Nexo_Uzytkownik.CustomWidth = 140;
            this.Nexo_Uzytkownik.DefaultValue = "";
            this.Nexo_Uzytkownik.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_Uzytkownik.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_Uzytkownik.IsDecimal = false;
            this.Nexo_Uzytkownik.IsPath = false;
            this.Nexo_Uzytkownik.IsRequired = false;
            this.Nexo_Uzytkownik.Label = "Użytkownik";
            this.Nexo_Uzytkownik.Location = new System.Drawing.Point(278, 38);
            this.Nexo_Uzytkownik.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_Uzytkownik.Name = "Nexo_Uzytkownik";
            this.Nexo_Uzytkownik.PasswordChar = '\0';
            this.Nexo_Uzytkownik.Size = new System.Drawing.Size(231, 29);
            this.Nexo_Uzytkownik.TabIndex = 5;
            this.Nexo_Uzytkownik.TextBox = "";
            this.Nexo_Uzytkownik.TextLength = 100;
            this.Nexo_Uzytkownik.ToolTip = "Użytkownik systemu księgowego, którego uprawnienia będą użyte do wprowadzania dok" +
    "umentów sprzedaży. \r\nDobrą praktyką jest założenie użytkownika o nazwie np. Skle" +
    "p Internetowy.";
            this.Nexo_Uzytkownik.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_Haslo
            // 
            this.Nexo_Haslo.AutoScroll = true;
            this.tableLayoutPanel1.SetColumnSpan(this.Nexo_Haslo, 2);
            this.Nexo_Haslo.CustomWidth = 140;
            this.Nexo_Haslo.DefaultValue = "";
            this.Nexo_Haslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_Haslo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_Haslo.IsDecimal = false;
            this.Nexo_Haslo.IsPath = false;
            this.Nexo_Haslo.IsRequired = false;
            this.Nexo_Haslo.Label = "Hasło";
            this.Nexo_Haslo.Location = new System.Drawing.Point(495, 38);
            this.Nexo_Haslo.MinimumSize = new System.Drawing.Size(50, 0);
            this.Nexo_Haslo.Name = "Nexo_Haslo";
            this.Nexo_Haslo.PasswordChar = '*';
            this.Nexo_Haslo.Size = new System.Drawing.Size(384, 29);
            this.Nexo_Haslo.TabIndex = 6;
            this.Nexo_Haslo.TextBox = "";
            this.Nexo_Haslo.TextLength = 100;
            this.Nexo_Haslo.ToolTip = "Hasło użytkownika systemu księgowego, którego uprawnienia będą użyte do wprowadza" +
    "nia dokumentów sprzedaży";
            this.Nexo_Haslo.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_Katalog
            // 
            this.Nexo_Katalog.AutoScroll = true;
            this.tableLayoutPanel1.SetColumnSpan(this.Nexo_Katalog, 3);
            this.Nexo_Katalog.CustomWidth = 400;
            this.Nexo_Katalog.DefaultValue = "";
            this.Nexo_Katalog.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_Katalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_Katalog.IsDecimal = false;
            this.Nexo_Katalog.IsPath = true;
            this.Nexo_Katalog.IsRequired = false;
            this.Nexo_Katalog.Label = "Katalog z zainstalowanym systemem księgowym";
            this.Nexo_Katalog.Location = new System.Drawing.Point(3, 73);
            this.Nexo_Katalog.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_Katalog.Name = "Nexo_Katalog";
            this.Nexo_Katalog.PasswordChar = '\0';
            this.Nexo_Katalog.Size = new System.Drawing.Size(661, 21);
            this.Nexo_Katalog.TabIndex = 7;
            this.Nexo_Katalog.TextBox = "";
            this.Nexo_Katalog.TextLength = 100;
            this.Nexo_Katalog.ToolTip = "Katalog z zainstalowanym systemem księgowym (bez ukośnika na końcu).";
            this.Nexo_Katalog.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_BazaLogin
            // 
            this.Nexo_BazaLogin.AutoScroll = true;
            this.Nexo_BazaLogin.CustomWidth = 140;
            this.Nexo_BazaLogin.DefaultValue = "";
            this.Nexo_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_BazaLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_BazaLogin.IsDecimal = false;
            this.Nexo_BazaLogin.IsPath = false;
            this.Nexo_BazaLogin.IsRequired = false;
            this.Nexo_BazaLogin.Label = "Login";
            this.Nexo_BazaLogin.Location = new System.Drawing.Point(278, 3);
            this.Nexo_BazaLogin.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_BazaLogin.Name = "Nexo_BazaLogin";
            this.Nexo_BazaLogin.PasswordChar = '\0';
            this.Nexo_BazaLogin.Size = new System.Drawing.Size(231, 29);
            this.Nexo_BazaLogin.TabIndex = 2;
            this.Nexo_BazaLogin.TextBox = "";
            this.Nexo_BazaLogin.TextLength = 100;
            this.Nexo_BazaLogin.ToolTip = "Login do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Nexo_BazaLogin.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_NazwaPodmiotu
            // 
            this.Nexo_NazwaPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Nexo_NazwaPodmiotu.AutoScroll = true;
            this.Nexo_NazwaPodmiotu.CustomWidth = 180;
            this.Nexo_NazwaPodmiotu.DefaultValue = "";
            this.Nexo_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_NazwaPodmiotu.IsDecimal = false;
            this.Nexo_NazwaPodmiotu.IsPath = false;
            this.Nexo_NazwaPodmiotu.IsRequired = false;
            this.Nexo_NazwaPodmiotu.Label = "Nazwa bazy danych";
            this.Nexo_NazwaPodmiotu.Location = new System.Drawing.Point(3, 38);
            this.Nexo_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_NazwaPodmiotu.Name = "Nexo_NazwaPodmiotu";
            this.Nexo_NazwaPodmiotu.PasswordChar = '\0';
            this.Nexo_NazwaPodmiotu.Size = new System.Drawing.Size(269, 29);
            this.Nexo_NazwaPodmiotu.TabIndex = 4;
            this.Nexo_NazwaPodmiotu.TextBox = "";
            this.Nexo_NazwaPodmiotu.TextLength = 100;
            this.Nexo_NazwaPodmiotu.ToolTip = "Nazwa bazy danych systemu księgowego - pokrywa się z podmiotem. Jeśli podmiot zaw" +
    "iera w nazwie spację, to nazwa bazy danych zamiast spacji powinna zawierać znak " +
    "_";
            this.Nexo_NazwaPodmiotu.ZalezneOdInnejKontrolki = false;
            // 
            // Nexo_BazaSerwer
            // 
            this.Nexo_BazaSerwer.AutoScroll = true;
            this.Nexo_BazaSerwer.CustomWidth = 180;
            this.Nexo_BazaSerwer.DefaultValue = "";
            this.Nexo_BazaSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Nexo_BazaSerwer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Nexo_BazaSerwer.IsDecimal = false;
            this.Nexo_BazaSerwer.IsPath = false;
            this.Nexo_BazaSerwer.IsRequired = true;
            this.Nexo_BazaSerwer.Label = "Serwer bazy danych";
            this.Nexo_BazaSerwer.Location = new System.Drawing.Point(3, 3);
            this.Nexo_BazaSerwer.MinimumSize = new System.Drawing.Size(231, 0);
            this.Nexo_BazaSerwer.Name = "Nexo_BazaSerwer";
            this.Nexo_BazaSerwer.PasswordChar = '\0';
            this.Nexo_BazaSerwer.Size = new System.Drawing.Size(269, 29);
            this.Nexo_BazaSerwer.TabIndex = 1;
            this.Nexo_BazaSerwer.TextBox = "";
            this.Nexo_BazaSerwer.TextLength = 100;
            this.Nexo_BazaSerwer.ToolTip = "Serwer bazy danych - jeśli nie wiesz co wpisać skontaktuj się z osobą administruj" +
    "ącą systemem księgowym";
            this.Nexo_BazaSerwer.ZalezneOdInnejKontrolki = false;
            this.Nexo_BazaSerwer.Load += new System.EventHandler(this.XL_BazaSerwer_Load);
            // 
            // groupbox
            // 
            this.groupbox.AutoScroll = true;
            this.groupbox.BlockVisibility = false;
            this.groupbox.CustomWidth = 90;
            this.groupbox.DefaultValue = null;
            this.groupbox.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.groupbox.IsRequired = false;
            this.groupbox.Label = "Sumowanie ilości dla wszystkich magazynów";
            this.groupbox.Location = new System.Drawing.Point(385, 164);
            this.groupbox.MinimumSize = new System.Drawing.Size(231, 0);
            this.groupbox.Name = "groupbox";
            this.groupbox.SelectedIndex = -1;
            this.groupbox.SelectedItem = "";
            this.groupbox.Size = new System.Drawing.Size(344, 23);
            this.groupbox.TabIndex = 20;
            this.groupbox.ToolTip = "Jeżeli jest zaznaczone na TAK, to stany z wszystkich magazynów ";
            // 
            // CustomComboBox1
            // 
            this.CustomComboBox1.AutoScroll = true;
            this.CustomComboBox1.BlockVisibility = false;
            this.CustomComboBox1.CustomWidth = 150;
            this.CustomComboBox1.DefaultValue = null;
            this.CustomComboBox1.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.CustomComboBox1.IsRequired = false;
            this.CustomComboBox1.Label = "Sumowanie ilości dla wszystkich magazynów";
            this.CustomComboBox1.Location = new System.Drawing.Point(385, 164);
            this.CustomComboBox1.MinimumSize = new System.Drawing.Size(231, 0);
            this.CustomComboBox1.Name = "CustomComboBox1";
            this.CustomComboBox1.SelectedIndex = -1;
            this.CustomComboBox1.SelectedItem = "";
            this.CustomComboBox1.Size = new System.Drawing.Size(344, 23);
            this.CustomComboBox1.TabIndex = 20;
            this.CustomComboBox1.ToolTip = "Jeżeli jest zaznaczone na TAK, to stany z wszystkich magazynów ";
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Nexo_OpcjeZapisuDanych);
            this.Controls.Add(this.Nexo_OpcjeOdczytuDanych);
            this.Controls.Add(this.BrakPolaczeniaZnak);
            this.Controls.Add(this.BrakPolaczenia);
            this.Controls.Add(this.Subiekt_OpcjePolaczenia);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(905, 499);
            this.Load += new System.EventHandler(this.TabKonfiguracja1_Load);
            this.Subiekt_OpcjePolaczenia.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sposobyPlatnosciBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sposobyPlatnosciBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrakPolaczeniaZnak)).EndInit();
            this.Nexo_OpcjeOdczytuDanych.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.Nexo_OpcjeZapisuDanych.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.GroupBox Subiekt_OpcjePolaczenia;
        private Evrotec.CustomTextBox Nexo_Katalog;
        private Evrotec.CustomTextBox Nexo_Haslo;
        private Evrotec.CustomTextBox Nexo_Uzytkownik;
        private Evrotec.CustomTextBox Nexo_BazaHaslo;
        private Evrotec.CustomTextBox Nexo_BazaLogin;
        private Evrotec.CustomTextBox Nexo_NazwaPodmiotu;
        private Evrotec.CustomTextBox Nexo_BazaSerwer;
        private Evrotec.CustomComboBox groupbox;
        private Evrotec.CustomComboBox CustomComboBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.BindingSource sposobyPlatnosciBindingSource;
        private System.Windows.Forms.BindingSource sposobyPlatnosciBindingSource1;
        private System.Windows.Forms.Label BrakPolaczenia;
        private System.Windows.Forms.PictureBox BrakPolaczeniaZnak;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox Nexo_OpcjeOdczytuDanych;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// This is a checkbox combo with a ';' separator, so several warehouses can be chosen. The
        /// other option combos hold a single selection.
        /// </summary>
        private Evrotec.CustomCheckBoxComboBox Nexo_NazwaMagazynu;
        private Evrotec.CustomComboBox Nexo_StanyTowarowZRezerwacja;
        private Evrotec.CustomComboBox Nexo_PoleOpis;
        private System.Windows.Forms.GroupBox Nexo_OpcjeZapisuDanych;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Evrotec.CustomComboBox Nexo_NazwaMagazynuZamowienia;
        private Evrotec.CustomComboBox Nexo_MagazynSumowanie;
        private Evrotec.CustomComboBox Nexo_IDCennika;


#pragma warning restore 1591

        #endregion
    }
}
