/*
 * Settings tab for the accounting module. The constructor builds the controls and then fills the
 * selection lists. WczytajDodatkoweUstawienia always seeds the Netto/Brutto list. When a database
 * server is set, it also fills the warehouse, price and product-field lists from the provider
 * registered as "WFMag". A list is filled only while it is empty, so later calls add no
 * duplicates. The test copies the connection fields into the shared configuration and resets the
 * program, then checks the database and then the program, stopping at the first exception. The
 * provider name must be set through NazwaProvidera(string) before testing, because the test uses
 * it as the key into Program.Providerzy.
 */
using System;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace WFMagProvider
{
    /// <summary>
    /// Zakładka ustawień modułu WF-Mag; listy wypełnia moduł z bazy WF-Mag, gdy podano serwer.
    /// </summary>
    public class TabKonfiguracja1 : UserControl, ITabTest
    {
        /// <summary>
        /// Stays null until NazwaProvidera(string) is called, which happens after the constructor
        /// has already run.
        /// </summary>
        private string provider;

        public TabKonfiguracja1()
        {
            InitializeComponent();

            WczytajDodatkoweUstawienia();
        }

        #region Testy
        /// <summary>
        /// ZastosujDane runs outside the try, so its exceptions reach the caller instead of marking
        /// the test failed. The database is checked before the program, and each success is logged
        /// before the next check.
        /// </summary>
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            testowanie.Status = "Sprawdzanie połączenia z bazą danych WF-Mag";
            ZastosujDane();

            try
            {
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeBazaDanych();
                testowanie.Log = "Połączenie z bazą danych... OK";
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeSystemKsiegowy();
                testowanie.Log = "Połączenie z WF-Mag... OK";
            }
            catch (Exception ex)
            {
                testowanie.Log = ex.Message;
                // Returning false after Fail lets the caller stop at the first failing tab.
                testowanie.Fail();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Wpisuje dane połączenia z ekranu do konfiguracji i zamyka poprzednie połączenie, więc test
        /// sprawdza to, co widać na zakładce.
        /// </summary>
        private void ZastosujDane()
        {
            // Prowajder is set before the settings below are written.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();

            Konfiguracja.Instancja.UzytkownikSystemuKsiegowego = WFMag_Uzytkownik.TextBox;
            Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego = WFMag_Haslo.TextBox;
            Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego = WFMag_BazaLogin.TextBox;
            Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego = WFMag_BazaSerwer.TextBox;
            Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych = WFMag_NazwaPodmiotu.TextBox;
            Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego = WFMag_BazaHaslo.TextBox;
            // The company name is stored through the configuration's database setting call, while
            // the other fields go to properties.
            Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie("NazwaFirmy", WFMag_NazwaFirmy.TextBox, true);

            // Resetting after writing the fields makes the next connection use the values just
            // entered; for this module it calls KillWfMag.
            Program.Providerzy[NazwaProvidera()].ZresetujProgram();
        }

        #region Implementacja ITabu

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

        public void PrzeładujFormatke()
        {
        }

        /// <summary>
        /// Safe to call more than once: each list is filled only while it is empty.
        /// </summary>
        public void WczytajDodatkoweUstawienia()
        {
            if (WFMag_ObliczanieCenyWg.Count() == 0)
            {
                WFMag_ObliczanieCenyWg.AddItem(new WpisUstawienia("Netto", "Netto"));
                WFMag_ObliczanieCenyWg.AddItem(new WpisUstawienia("Brutto", "Brutto"));
            }

            // Uses the literal name, not NazwaProvidera(), because at construction the provider
            // field is still null.
            Konfiguracja.Instancja.Prowajder = "WFMag";
            // Without a server, only the Netto/Brutto list is filled; a later call after a server
            // is entered fills the rest.
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego))
                return;

            // Klucze list to identyfikatory (magazyny, ceny) albo wyrażenia SQL pól towaru; je
            // zapisuje konfiguracja, a pokazywane są nazwy.
            if (WFMag_NazwaMagazynu.Count() == 0)
            {
                // Each list has its own try, so a failed query is logged and the other lists still
                // load.
                try
                {
                    foreach (var item in Program.Providerzy["WFMag"].SymboleMagazynow())
                    {
                        WFMag_NazwaMagazynu.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać symboli magazynów z powodu błędu: " + ex.Message, ex, true);
                }
            }

            // Only the main price list is checked, because the promotional list is always filled
            // together with it from the same entries.
            if (WFMag_NazwaCeny.Count() == 0)
            {
                try
                {
                    foreach (var item in Program.Providerzy["WFMag"].NazwyCen())
                    {
                        WFMag_NazwaCeny.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_NazwaCenyPromocyjnej.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazw cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            // Only the symbol list is checked, but all six field lists are filled together from
            // one Pola() result, so they stay in step.
            if (WFMag_PoleSymbolTowaru.Count() == 0)
            {
                try
                {
                    foreach (var item in Program.Providerzy["WFMag"].Pola())
                    {
                        WFMag_NazwaProduktowNaSklep.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_PoleSymbolTowaru.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_PoleOpisWSystemieKsiegowym.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_NazwaProducenta.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_NazwaPolaRodzina.AddItem(new WpisUstawienia(item.Value, item.Key));
                        WFMag_PolaWlasnePodstawowe.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać pól towaru z powodu błędu: " + ex.Message, ex, true);
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Stays null here, so Dispose releases only the controls themselves through base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three groups: connection, read options and write options. SuspendLayout and
        /// ResumeLayout bracket the control additions so layout runs once at the end. The two
        /// password fields mask input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.WFMag_OpcjeZapisuDanych = new System.Windows.Forms.GroupBox();
            this.WFMag_BazaSerwer = new Evrotec.CustomTextBox();
            this.WFMag_BazaLogin = new Evrotec.CustomTextBox();
            this.WFMag_BazaHaslo = new Evrotec.CustomTextBox();
            this.WFMag_NazwaFirmy = new Evrotec.CustomTextBox();
            this.WFMag_NazwaPodmiotu = new Evrotec.CustomTextBox();
            this.WFMag_Uzytkownik = new Evrotec.CustomTextBox();
            this.WFMag_Haslo = new Evrotec.CustomTextBox();
            this.WFMag_NazwaMagazynu = new Evrotec.CustomCheckBoxComboBox();
            this.WFMag_NazwaCeny = new Evrotec.CustomComboBox();
            this.WFMag_NazwaCenyPromocyjnej = new Evrotec.CustomComboBox();
            this.WFMag_PoczatekKategorii = new Evrotec.CustomTextBox();
            this.WFMag_PolaWlasnePodstawowe = new Evrotec.CustomCheckBoxComboBox();
            this.WFMag_NazwaProduktowNaSklep = new Evrotec.CustomComboBox();
            this.WFMag_PoleSymbolTowaru = new Evrotec.CustomComboBox();
            this.WFMag_PoleOpisWSystemieKsiegowym = new Evrotec.CustomComboBox();
            this.WFMag_NazwaProducenta = new Evrotec.CustomComboBox();
            this.WFMag_NazwaPolaRodzina = new Evrotec.CustomComboBox();
            this.WFMag_ObliczanieCenyWg = new Evrotec.CustomComboBox();
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.WFMag_OpcjeZapisuDanych.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.WFMag_BazaSerwer);
            this.groupBox1.Controls.Add(this.WFMag_BazaLogin);
            this.groupBox1.Controls.Add(this.WFMag_BazaHaslo);
            this.groupBox1.Controls.Add(this.WFMag_NazwaFirmy);
            this.groupBox1.Controls.Add(this.WFMag_NazwaPodmiotu);
            this.groupBox1.Controls.Add(this.WFMag_Uzytkownik);
            this.groupBox1.Controls.Add(this.WFMag_Haslo);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(853, 132);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Połączenie";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.WFMag_NazwaMagazynu);
            this.groupBox2.Controls.Add(this.WFMag_NazwaCeny);
            this.groupBox2.Controls.Add(this.WFMag_NazwaCenyPromocyjnej);
            this.groupBox2.Controls.Add(this.WFMag_PoczatekKategorii);
            this.groupBox2.Controls.Add(this.WFMag_PolaWlasnePodstawowe);
            this.groupBox2.Controls.Add(this.WFMag_NazwaProduktowNaSklep);
            this.groupBox2.Controls.Add(this.WFMag_PoleSymbolTowaru);
            this.groupBox2.Controls.Add(this.WFMag_PoleOpisWSystemieKsiegowym);
            this.groupBox2.Controls.Add(this.WFMag_NazwaProducenta);
            this.groupBox2.Controls.Add(this.WFMag_NazwaPolaRodzina);
            this.groupBox2.Location = new System.Drawing.Point(4, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(853, 160);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opcje odczytu danych";
            // 
            // WFMag_OpcjeZapisuDanych
            // 
            this.WFMag_OpcjeZapisuDanych.Controls.Add(this.WFMag_ObliczanieCenyWg);
            this.WFMag_OpcjeZapisuDanych.Controls.Add(this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie);
            this.WFMag_OpcjeZapisuDanych.Location = new System.Drawing.Point(4, 304);
            this.WFMag_OpcjeZapisuDanych.Name = "WFMag_OpcjeZapisuDanych";
            this.WFMag_OpcjeZapisuDanych.Size = new System.Drawing.Size(853, 50);
            this.WFMag_OpcjeZapisuDanych.TabIndex = 2;
            this.WFMag_OpcjeZapisuDanych.TabStop = false;
            this.WFMag_OpcjeZapisuDanych.Text = "Opcje zapisu danych";
            // 
            // WFMag_BazaSerwer
            // 
            this.WFMag_BazaSerwer.AutoScroll = true;
            this.WFMag_BazaSerwer.CustomWidth = 200;
            this.WFMag_BazaSerwer.DefaultValue = "";
            this.WFMag_BazaSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_BazaSerwer.IsDecimal = false;
            this.WFMag_BazaSerwer.IsPath = false;
            this.WFMag_BazaSerwer.IsRequired = true;
            this.WFMag_BazaSerwer.Label = "Serwer bazy danych";
            this.WFMag_BazaSerwer.Location = new System.Drawing.Point(6, 19);
            this.WFMag_BazaSerwer.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_BazaSerwer.Name = "WFMag_BazaSerwer";
            this.WFMag_BazaSerwer.PasswordChar = '\0';
            this.WFMag_BazaSerwer.Size = new System.Drawing.Size(420, 23);
            this.WFMag_BazaSerwer.TabIndex = 1;
            this.WFMag_BazaSerwer.TextBox = "";
            this.WFMag_BazaSerwer.TextLength = 100;
            this.WFMag_BazaSerwer.ToolTip = "Serwer bazy danych - jeśli nie wiesz co wpisać skontaktuj się z osobą administrującą systemem księgowym";
            this.WFMag_BazaSerwer.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_BazaLogin
            // 
            this.WFMag_BazaLogin.AutoScroll = true;
            this.WFMag_BazaLogin.CustomWidth = 200;
            this.WFMag_BazaLogin.DefaultValue = "";
            this.WFMag_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_BazaLogin.IsDecimal = false;
            this.WFMag_BazaLogin.IsPath = false;
            this.WFMag_BazaLogin.IsRequired = false;
            this.WFMag_BazaLogin.Label = "Login";
            this.WFMag_BazaLogin.Location = new System.Drawing.Point(6, 47);
            this.WFMag_BazaLogin.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_BazaLogin.Name = "WFMag_BazaLogin";
            this.WFMag_BazaLogin.PasswordChar = '\0';
            this.WFMag_BazaLogin.Size = new System.Drawing.Size(420, 23);
            this.WFMag_BazaLogin.TabIndex = 2;
            this.WFMag_BazaLogin.TextBox = "";
            this.WFMag_BazaLogin.TextLength = 100;
            this.WFMag_BazaLogin.ToolTip = "Login do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.WFMag_BazaLogin.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_BazaHaslo
            // 
            this.WFMag_BazaHaslo.AutoScroll = true;
            this.WFMag_BazaHaslo.CustomWidth = 200;
            this.WFMag_BazaHaslo.DefaultValue = "";
            this.WFMag_BazaHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_BazaHaslo.IsDecimal = false;
            this.WFMag_BazaHaslo.IsPath = false;
            this.WFMag_BazaHaslo.IsRequired = false;
            this.WFMag_BazaHaslo.Label = "Hasło";
            this.WFMag_BazaHaslo.Location = new System.Drawing.Point(6, 75);
            this.WFMag_BazaHaslo.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_BazaHaslo.Name = "WFMag_BazaHaslo";
            this.WFMag_BazaHaslo.PasswordChar = '*';
            this.WFMag_BazaHaslo.Size = new System.Drawing.Size(420, 23);
            this.WFMag_BazaHaslo.TabIndex = 3;
            this.WFMag_BazaHaslo.TextBox = "";
            this.WFMag_BazaHaslo.TextLength = 100;
            this.WFMag_BazaHaslo.ToolTip = "Hasło do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.WFMag_BazaHaslo.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_NazwaFirmy
            // 
            this.WFMag_NazwaFirmy.AutoScroll = true;
            this.WFMag_NazwaFirmy.CustomWidth = 200;
            this.WFMag_NazwaFirmy.DefaultValue = "";
            this.WFMag_NazwaFirmy.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaFirmy.IsDecimal = false;
            this.WFMag_NazwaFirmy.IsPath = false;
            this.WFMag_NazwaFirmy.IsRequired = true;
            this.WFMag_NazwaFirmy.Label = "Nazwa firmy";
            this.WFMag_NazwaFirmy.Location = new System.Drawing.Point(6, 103);
            this.WFMag_NazwaFirmy.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaFirmy.Name = "WFMag_NazwaFirmy";
            this.WFMag_NazwaFirmy.PasswordChar = '\0';
            this.WFMag_NazwaFirmy.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaFirmy.TabIndex = 4;
            this.WFMag_NazwaFirmy.TextBox = "";
            this.WFMag_NazwaFirmy.TextLength = 100;
            this.WFMag_NazwaFirmy.ToolTip = "Nazwa firmy w WF-Mag, z której pobierane są towary i do której zapisywane są zamówienia";
            this.WFMag_NazwaFirmy.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_NazwaPodmiotu
            // 
            this.WFMag_NazwaPodmiotu.AutoScroll = true;
            this.WFMag_NazwaPodmiotu.CustomWidth = 200;
            this.WFMag_NazwaPodmiotu.DefaultValue = "";
            this.WFMag_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaPodmiotu.IsDecimal = false;
            this.WFMag_NazwaPodmiotu.IsPath = false;
            this.WFMag_NazwaPodmiotu.IsRequired = false;
            this.WFMag_NazwaPodmiotu.Label = "Nazwa bazy danych";
            this.WFMag_NazwaPodmiotu.Location = new System.Drawing.Point(432, 19);
            this.WFMag_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaPodmiotu.Name = "WFMag_NazwaPodmiotu";
            this.WFMag_NazwaPodmiotu.PasswordChar = '\0';
            this.WFMag_NazwaPodmiotu.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaPodmiotu.TabIndex = 5;
            this.WFMag_NazwaPodmiotu.TextBox = "";
            this.WFMag_NazwaPodmiotu.TextLength = 100;
            this.WFMag_NazwaPodmiotu.ToolTip = "Nazwa bazy danych WF-Mag. Znak - zostanie zamieniony na _";
            this.WFMag_NazwaPodmiotu.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_Uzytkownik
            // 
            this.WFMag_Uzytkownik.AutoScroll = true;
            this.WFMag_Uzytkownik.CustomWidth = 200;
            this.WFMag_Uzytkownik.DefaultValue = "";
            this.WFMag_Uzytkownik.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_Uzytkownik.IsDecimal = false;
            this.WFMag_Uzytkownik.IsPath = false;
            this.WFMag_Uzytkownik.IsRequired = false;
            this.WFMag_Uzytkownik.Label = "Użytkownik";
            this.WFMag_Uzytkownik.Location = new System.Drawing.Point(432, 47);
            this.WFMag_Uzytkownik.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_Uzytkownik.Name = "WFMag_Uzytkownik";
            this.WFMag_Uzytkownik.PasswordChar = '\0';
            this.WFMag_Uzytkownik.Size = new System.Drawing.Size(420, 23);
            this.WFMag_Uzytkownik.TabIndex = 6;
            this.WFMag_Uzytkownik.TextBox = "";
            this.WFMag_Uzytkownik.TextLength = 100;
            this.WFMag_Uzytkownik.ToolTip = "Identyfikator użytkownika WF-Mag, który będzie zapisany jako wystawiający zamówienia";
            this.WFMag_Uzytkownik.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_Haslo
            // 
            this.WFMag_Haslo.AutoScroll = true;
            this.WFMag_Haslo.CustomWidth = 200;
            this.WFMag_Haslo.DefaultValue = "";
            this.WFMag_Haslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_Haslo.IsDecimal = false;
            this.WFMag_Haslo.IsPath = false;
            this.WFMag_Haslo.IsRequired = false;
            this.WFMag_Haslo.Label = "Hasło";
            this.WFMag_Haslo.Location = new System.Drawing.Point(432, 75);
            this.WFMag_Haslo.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_Haslo.Name = "WFMag_Haslo";
            this.WFMag_Haslo.PasswordChar = '*';
            this.WFMag_Haslo.Size = new System.Drawing.Size(420, 23);
            this.WFMag_Haslo.TabIndex = 7;
            this.WFMag_Haslo.TextBox = "";
            this.WFMag_Haslo.TextLength = 100;
            this.WFMag_Haslo.ToolTip = "Hasło użytkownika WF-Mag";
            this.WFMag_Haslo.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_NazwaMagazynu
            // 
            this.WFMag_NazwaMagazynu.BlockVisibility = false;
            this.WFMag_NazwaMagazynu.CustomWidth = 250;
            this.WFMag_NazwaMagazynu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaMagazynu.IsRequired = false;
            this.WFMag_NazwaMagazynu.Label = "Magazyn";
            this.WFMag_NazwaMagazynu.Location = new System.Drawing.Point(6, 19);
            this.WFMag_NazwaMagazynu.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaMagazynu.Name = "WFMag_NazwaMagazynu";
            this.WFMag_NazwaMagazynu.SelectedItems = "";
            this.WFMag_NazwaMagazynu.Separator = ';';
            this.WFMag_NazwaMagazynu.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaMagazynu.TabIndex = 8;
            this.WFMag_NazwaMagazynu.ToolTip = "Magazyn, z którego pobierane są towary i do którego zapisywane są zamówienia (liczy się pierwszy zaznaczony)";
            // 
            // WFMag_NazwaCeny
            // 
            this.WFMag_NazwaCeny.AutoScroll = true;
            this.WFMag_NazwaCeny.BlockVisibility = false;
            this.WFMag_NazwaCeny.CustomWidth = 250;
            this.WFMag_NazwaCeny.DefaultValue = "";
            this.WFMag_NazwaCeny.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaCeny.IsRequired = true;
            this.WFMag_NazwaCeny.Label = "Cena główna";
            this.WFMag_NazwaCeny.Location = new System.Drawing.Point(6, 47);
            this.WFMag_NazwaCeny.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaCeny.Name = "WFMag_NazwaCeny";
            this.WFMag_NazwaCeny.SelectedIndex = -1;
            this.WFMag_NazwaCeny.SelectedItem = "";
            this.WFMag_NazwaCeny.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaCeny.TabIndex = 9;
            this.WFMag_NazwaCeny.ToolTip = "Cena, która będzie wysyłana do sklepu";
            // 
            // WFMag_NazwaCenyPromocyjnej
            // 
            this.WFMag_NazwaCenyPromocyjnej.AutoScroll = true;
            this.WFMag_NazwaCenyPromocyjnej.BlockVisibility = false;
            this.WFMag_NazwaCenyPromocyjnej.CustomWidth = 250;
            this.WFMag_NazwaCenyPromocyjnej.DefaultValue = "";
            this.WFMag_NazwaCenyPromocyjnej.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaCenyPromocyjnej.IsRequired = false;
            this.WFMag_NazwaCenyPromocyjnej.Label = "Cena promocyjna";
            this.WFMag_NazwaCenyPromocyjnej.Location = new System.Drawing.Point(6, 75);
            this.WFMag_NazwaCenyPromocyjnej.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaCenyPromocyjnej.Name = "WFMag_NazwaCenyPromocyjnej";
            this.WFMag_NazwaCenyPromocyjnej.SelectedIndex = -1;
            this.WFMag_NazwaCenyPromocyjnej.SelectedItem = "";
            this.WFMag_NazwaCenyPromocyjnej.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaCenyPromocyjnej.TabIndex = 10;
            this.WFMag_NazwaCenyPromocyjnej.ToolTip = "Cena promocyjna wysyłana do sklepu; gdy wybrana, wysyłane są tylko towary z ceną promocyjną";
            // 
            // WFMag_PoczatekKategorii
            // 
            this.WFMag_PoczatekKategorii.AutoScroll = true;
            this.WFMag_PoczatekKategorii.CustomWidth = 200;
            this.WFMag_PoczatekKategorii.DefaultValue = "";
            this.WFMag_PoczatekKategorii.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.WFMag_PoczatekKategorii.IsDecimal = false;
            this.WFMag_PoczatekKategorii.IsPath = false;
            this.WFMag_PoczatekKategorii.IsRequired = false;
            this.WFMag_PoczatekKategorii.Label = "Początek kategorii";
            this.WFMag_PoczatekKategorii.Location = new System.Drawing.Point(6, 103);
            this.WFMag_PoczatekKategorii.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_PoczatekKategorii.Name = "WFMag_PoczatekKategorii";
            this.WFMag_PoczatekKategorii.PasswordChar = '\0';
            this.WFMag_PoczatekKategorii.Size = new System.Drawing.Size(420, 23);
            this.WFMag_PoczatekKategorii.TabIndex = 11;
            this.WFMag_PoczatekKategorii.TextBox = "";
            this.WFMag_PoczatekKategorii.TextLength = 1000;
            this.WFMag_PoczatekKategorii.ToolTip = "Kategoria wielopoziomowa, której towary są wysyłane, np. Główna\\Podkategoria; puste - wszystkie towary";
            this.WFMag_PoczatekKategorii.ZalezneOdInnejKontrolki = false;
            // 
            // WFMag_PolaWlasnePodstawowe
            // 
            this.WFMag_PolaWlasnePodstawowe.BlockVisibility = false;
            this.WFMag_PolaWlasnePodstawowe.CustomWidth = 250;
            this.WFMag_PolaWlasnePodstawowe.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.WFMag_PolaWlasnePodstawowe.IsRequired = false;
            this.WFMag_PolaWlasnePodstawowe.Label = "Pola do eksportu";
            this.WFMag_PolaWlasnePodstawowe.Location = new System.Drawing.Point(6, 131);
            this.WFMag_PolaWlasnePodstawowe.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_PolaWlasnePodstawowe.Name = "WFMag_PolaWlasnePodstawowe";
            this.WFMag_PolaWlasnePodstawowe.SelectedItems = "";
            this.WFMag_PolaWlasnePodstawowe.Separator = ';';
            this.WFMag_PolaWlasnePodstawowe.Size = new System.Drawing.Size(420, 23);
            this.WFMag_PolaWlasnePodstawowe.TabIndex = 12;
            this.WFMag_PolaWlasnePodstawowe.ToolTip = "Pola towaru wysyłane do sklepu jako pola własne";
            // 
            // WFMag_NazwaProduktowNaSklep
            // 
            this.WFMag_NazwaProduktowNaSklep.AutoScroll = true;
            this.WFMag_NazwaProduktowNaSklep.BlockVisibility = false;
            this.WFMag_NazwaProduktowNaSklep.CustomWidth = 250;
            this.WFMag_NazwaProduktowNaSklep.DefaultValue = "";
            this.WFMag_NazwaProduktowNaSklep.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_NazwaProduktowNaSklep.IsRequired = true;
            this.WFMag_NazwaProduktowNaSklep.Label = "Nazwa towarów";
            this.WFMag_NazwaProduktowNaSklep.Location = new System.Drawing.Point(432, 19);
            this.WFMag_NazwaProduktowNaSklep.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaProduktowNaSklep.Name = "WFMag_NazwaProduktowNaSklep";
            this.WFMag_NazwaProduktowNaSklep.SelectedIndex = -1;
            this.WFMag_NazwaProduktowNaSklep.SelectedItem = "";
            this.WFMag_NazwaProduktowNaSklep.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaProduktowNaSklep.TabIndex = 13;
            this.WFMag_NazwaProduktowNaSklep.ToolTip = "Pole, z którego pobierana jest nazwa towaru";
            // 
            // WFMag_PoleSymbolTowaru
            // 
            this.WFMag_PoleSymbolTowaru.AutoScroll = true;
            this.WFMag_PoleSymbolTowaru.BlockVisibility = false;
            this.WFMag_PoleSymbolTowaru.CustomWidth = 250;
            this.WFMag_PoleSymbolTowaru.DefaultValue = "";
            this.WFMag_PoleSymbolTowaru.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_PoleSymbolTowaru.IsRequired = true;
            this.WFMag_PoleSymbolTowaru.Label = "Symbol towaru";
            this.WFMag_PoleSymbolTowaru.Location = new System.Drawing.Point(432, 47);
            this.WFMag_PoleSymbolTowaru.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_PoleSymbolTowaru.Name = "WFMag_PoleSymbolTowaru";
            this.WFMag_PoleSymbolTowaru.SelectedIndex = -1;
            this.WFMag_PoleSymbolTowaru.SelectedItem = "";
            this.WFMag_PoleSymbolTowaru.Size = new System.Drawing.Size(420, 23);
            this.WFMag_PoleSymbolTowaru.TabIndex = 14;
            this.WFMag_PoleSymbolTowaru.ToolTip = "Pole, z którego pobierany jest symbol towaru; po nim wyszukiwane są towary zamówień";
            // 
            // WFMag_PoleOpisWSystemieKsiegowym
            // 
            this.WFMag_PoleOpisWSystemieKsiegowym.AutoScroll = true;
            this.WFMag_PoleOpisWSystemieKsiegowym.BlockVisibility = false;
            this.WFMag_PoleOpisWSystemieKsiegowym.CustomWidth = 250;
            this.WFMag_PoleOpisWSystemieKsiegowym.DefaultValue = "";
            this.WFMag_PoleOpisWSystemieKsiegowym.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.WFMag_PoleOpisWSystemieKsiegowym.IsRequired = false;
            this.WFMag_PoleOpisWSystemieKsiegowym.Label = "Opis towaru";
            this.WFMag_PoleOpisWSystemieKsiegowym.Location = new System.Drawing.Point(432, 75);
            this.WFMag_PoleOpisWSystemieKsiegowym.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_PoleOpisWSystemieKsiegowym.Name = "WFMag_PoleOpisWSystemieKsiegowym";
            this.WFMag_PoleOpisWSystemieKsiegowym.SelectedIndex = -1;
            this.WFMag_PoleOpisWSystemieKsiegowym.SelectedItem = "";
            this.WFMag_PoleOpisWSystemieKsiegowym.Size = new System.Drawing.Size(420, 23);
            this.WFMag_PoleOpisWSystemieKsiegowym.TabIndex = 15;
            this.WFMag_PoleOpisWSystemieKsiegowym.ToolTip = "Pole, z którego pobierany jest opis towaru";
            // 
            // WFMag_NazwaProducenta
            // 
            this.WFMag_NazwaProducenta.AutoScroll = true;
            this.WFMag_NazwaProducenta.BlockVisibility = false;
            this.WFMag_NazwaProducenta.CustomWidth = 250;
            this.WFMag_NazwaProducenta.DefaultValue = "";
            this.WFMag_NazwaProducenta.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.WFMag_NazwaProducenta.IsRequired = false;
            this.WFMag_NazwaProducenta.Label = "Producent";
            this.WFMag_NazwaProducenta.Location = new System.Drawing.Point(432, 103);
            this.WFMag_NazwaProducenta.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaProducenta.Name = "WFMag_NazwaProducenta";
            this.WFMag_NazwaProducenta.SelectedIndex = -1;
            this.WFMag_NazwaProducenta.SelectedItem = "";
            this.WFMag_NazwaProducenta.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaProducenta.TabIndex = 16;
            this.WFMag_NazwaProducenta.ToolTip = "Pole, z którego pobierany jest producent towaru (tylko z ceną promocyjną)";
            // 
            // WFMag_NazwaPolaRodzina
            // 
            this.WFMag_NazwaPolaRodzina.AutoScroll = true;
            this.WFMag_NazwaPolaRodzina.BlockVisibility = false;
            this.WFMag_NazwaPolaRodzina.CustomWidth = 250;
            this.WFMag_NazwaPolaRodzina.DefaultValue = "";
            this.WFMag_NazwaPolaRodzina.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.WFMag_NazwaPolaRodzina.IsRequired = false;
            this.WFMag_NazwaPolaRodzina.Label = "Rodzina";
            this.WFMag_NazwaPolaRodzina.Location = new System.Drawing.Point(432, 131);
            this.WFMag_NazwaPolaRodzina.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_NazwaPolaRodzina.Name = "WFMag_NazwaPolaRodzina";
            this.WFMag_NazwaPolaRodzina.SelectedIndex = -1;
            this.WFMag_NazwaPolaRodzina.SelectedItem = "";
            this.WFMag_NazwaPolaRodzina.Size = new System.Drawing.Size(420, 23);
            this.WFMag_NazwaPolaRodzina.TabIndex = 17;
            this.WFMag_NazwaPolaRodzina.ToolTip = "Pole, z którego pobierana jest rodzina towaru (tylko z ceną promocyjną)";
            // 
            // WFMag_ObliczanieCenyWg
            // 
            this.WFMag_ObliczanieCenyWg.AutoScroll = true;
            this.WFMag_ObliczanieCenyWg.BlockVisibility = false;
            this.WFMag_ObliczanieCenyWg.CustomWidth = 250;
            this.WFMag_ObliczanieCenyWg.DefaultValue = "";
            this.WFMag_ObliczanieCenyWg.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.WFMag_ObliczanieCenyWg.IsRequired = false;
            this.WFMag_ObliczanieCenyWg.Label = "Ceny zamówień";
            this.WFMag_ObliczanieCenyWg.Location = new System.Drawing.Point(6, 19);
            this.WFMag_ObliczanieCenyWg.MinimumSize = new System.Drawing.Size(231, 0);
            this.WFMag_ObliczanieCenyWg.Name = "WFMag_ObliczanieCenyWg";
            this.WFMag_ObliczanieCenyWg.SelectedIndex = -1;
            this.WFMag_ObliczanieCenyWg.SelectedItem = "";
            this.WFMag_ObliczanieCenyWg.Size = new System.Drawing.Size(420, 23);
            this.WFMag_ObliczanieCenyWg.TabIndex = 18;
            this.WFMag_ObliczanieCenyWg.ToolTip = "Netto albo Brutto";
            // 
            // WFMag_JesliBrakujacyTowarPrzerwijZamowienie
            // 
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.AutoSize = true;
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.Location = new System.Drawing.Point(432, 21);
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.Name = "WFMag_JesliBrakujacyTowarPrzerwijZamowienie";
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.Size = new System.Drawing.Size(300, 17);
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.TabIndex = 19;
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.Text = "Przerwij zamówienie, gdy brakuje towaru w WF-Mag";
            this.WFMag_JesliBrakujacyTowarPrzerwijZamowienie.UseVisualStyleBackColor = true;
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.WFMag_OpcjeZapisuDanych);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(863, 360);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.WFMag_OpcjeZapisuDanych.ResumeLayout(false);
            this.WFMag_OpcjeZapisuDanych.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox WFMag_OpcjeZapisuDanych;
        /// <summary>
        /// ZastosujDane copies the text of the six connection boxes and the company name box into
        /// the configuration.
        /// </summary>
        private Evrotec.CustomTextBox WFMag_BazaSerwer;
        private Evrotec.CustomTextBox WFMag_BazaLogin;
        private Evrotec.CustomTextBox WFMag_BazaHaslo;
        private Evrotec.CustomTextBox WFMag_NazwaFirmy;
        private Evrotec.CustomTextBox WFMag_NazwaPodmiotu;
        private Evrotec.CustomTextBox WFMag_Uzytkownik;
        private Evrotec.CustomTextBox WFMag_Haslo;
        /// <summary>
        /// Multi-select combo box whose selected items are joined with ';', as set in
        /// InitializeComponent; PolaWlasnePodstawowe works the same way.
        /// </summary>
        private Evrotec.CustomCheckBoxComboBox WFMag_NazwaMagazynu;
        private Evrotec.CustomComboBox WFMag_NazwaCeny;
        private Evrotec.CustomComboBox WFMag_NazwaCenyPromocyjnej;
        private Evrotec.CustomTextBox WFMag_PoczatekKategorii;
        private Evrotec.CustomCheckBoxComboBox WFMag_PolaWlasnePodstawowe;
        private Evrotec.CustomComboBox WFMag_NazwaProduktowNaSklep;
        private Evrotec.CustomComboBox WFMag_PoleSymbolTowaru;
        private Evrotec.CustomComboBox WFMag_PoleOpisWSystemieKsiegowym;
        private Evrotec.CustomComboBox WFMag_NazwaProducenta;
        private Evrotec.CustomComboBox WFMag_NazwaPolaRodzina;
        private Evrotec.CustomComboBox WFMag_ObliczanieCenyWg;
        private System.Windows.Forms.CheckBox WFMag_JesliBrakujacyTowarPrzerwijZamowienie;

        #endregion
    }
}
