/*
 * Builds the XL module's settings tab: connection fields and lists laid out by the designer, plus
 * code that fills the lists and tests the connection. On construction the lists are filled from
 * XL, but only when a database server is already configured. Each list is filled only while it is
 * empty, so repeated calls add nothing twice. The test copies the connection text fields into the
 * shared Konfiguracja.Instancja and resets the XL connection. It then asks the provider registered
 * under this tab's provider name to check the database and then the accounting program.
 */
using System;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace XLProvider
{
    /// <summary>
    /// Zakładka ustawień modułu XL; listy wypełnia moduł z bazy XL, gdy podano serwer.
    /// </summary>
    public class TabKonfiguracja1 : UserControl, ITabTest
    {
        /// <summary>
        /// Key of this tab's provider in Program.Providerzy; null until NazwaProvidera(string) is
        /// called, which must happen before TestujCechyIPola because the test looks the provider up
        /// by this key.
        /// </summary>
        private string provider;

        public TabKonfiguracja1()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it adds entries to the combo boxes created
            // there; the provider name is not set yet at this point, and the loading uses the
            // fixed key "XL" instead.
            WczytajDodatkoweUstawienia();
        }

        #region Testy
        /// <summary>
        /// Returns true only when both checks pass. A database failure returns false without trying
        /// the accounting program. Log ends with the OK line of the last check passed or with the
        /// message of the failing one.
        /// </summary>
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            testowanie.Status = "Sprawdzanie połączenia z bazą danych XL";
            // Outside the try blocks, so an exception while copying the fields or resetting the
            // connection leaves this method instead of giving false.
            ZastosujDane();

            try
            {
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeBazaDanych();
                testowanie.Log = "Połączenie z bazą danych... OK";
            }
            catch (Exception ex)
            {
                testowanie.Log = string.Format("Podano błędne dane dla połączenia z bazą danych Błąd: {0}", ex.Message);
                return false;
            }

            testowanie.Status = "Połączenie z programem XL";
            try
            {
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeSystemKsiegowy();
                testowanie.Log = "Połączenie z XL...OK";
            }
            catch (Exception ex)
            {
                testowanie.Log = "Nie udało się połączyć z systemem księgowym z powodu błędu: " + ex.Message;
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Test sprawdza dane widoczne na zakładce: połączenie z bazą budowane jest od nowa.
        /// </summary>
        private void ZastosujDane()
        {
            // Only the six connection text fields are copied; the list selections on the tab are
            // not written here.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();

            Konfiguracja.Instancja.UzytkownikSystemuKsiegowego = XL_Uzytkownik.TextBox;
            Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego = XL_Haslo.TextBox;
            Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego = XL_BazaLogin.TextBox;
            Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego = XL_BazaSerwer.TextBox;
            Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych = XL_NazwaPodmiotu.TextBox;
            Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego = XL_BazaHaslo.TextBox;
            XLLib.ResetPolaczeniaZBaza();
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

        public void WczytajDodatkoweUstawienia()
        {
            // Netto and Brutto need no connection, so they are added before the server check and
            // are present even when no server is set.
            if (XL_ObliczanieCenyWg.Count() == 0)
            {
                XL_ObliczanieCenyWg.AddItem(new WpisUstawienia("Netto", "Netto"));
                XL_ObliczanieCenyWg.AddItem(new WpisUstawienia("Brutto", "Brutto"));
            }

            // Set on every call, overwriting any provider stored earlier in
            // Konfiguracja.Instancja.
            Konfiguracja.Instancja.Prowajder = "XL";
            // With no server configured nothing is queried, and the XL lists stay empty until a
            // later call made after the server is set.
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego))
                return;

            // Ustawienia zapisują klucze (identyfikatory XL), bo zapytania i zamówienie biorą numery.
            if (XL_NazwaMagazynu.Count() == 0)
            {
                try
                {
                    // One query fills both warehouse lists, though only XL_NazwaMagazynu is
                    // checked for emptiness. A failure is logged and loading continues with the
                    // price list.
                    foreach (var item in Program.Providerzy["XL"].SymboleMagazynow())
                    {
                        XL_NazwaMagazynu.AddItem(new WpisUstawienia(item.Value, item.Key));
                        XL_NazwaMagazynuZamowienia.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać symboli magazynów z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (XL_NazwaCeny.Count() == 0)
            {
                try
                {
                    foreach (var item in Program.Providerzy["XL"].NazwyCen())
                    {
                        XL_NazwaCeny.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazw cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (XL_Jezyk.Count() == 0)
            {
                // Added before the query with key 0, the same as the designer default "0" of
                // XL_Jezyk, so the list keeps that entry even when loading languages fails.
                XL_Jezyk.AddItem(new WpisUstawienia("Bez tłumaczenia", 0));
                try
                {
                    foreach (var item in XLLib.PobierzJezyki())
                    {
                        XL_Jezyk.AddItem(new WpisUstawienia(item.Value, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać języków z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (XL_FirmaID.Count() == 0)
            {
                // Unlike the three lists above, this query has no try/catch: an exception leaves
                // the method and, when it is called from the constructor, the constructor too.
                foreach (var item in XLLib.PobierzFirmy())
                {
                    XL_FirmaID.AddItem(new WpisUstawienia(item.Value, item.Key));
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.XL_OpcjeZapisuDanych = new System.Windows.Forms.GroupBox();
            this.XL_BazaSerwer = new Evrotec.CustomTextBox();
            this.XL_NazwaPodmiotu = new Evrotec.CustomTextBox();
            this.XL_BazaLogin = new Evrotec.CustomTextBox();
            this.XL_BazaHaslo = new Evrotec.CustomTextBox();
            this.XL_Uzytkownik = new Evrotec.CustomTextBox();
            this.XL_Haslo = new Evrotec.CustomTextBox();
            this.XL_FirmaID = new Evrotec.CustomComboBox();
            this.XL_NazwaMagazynu = new Evrotec.CustomCheckBoxComboBox();
            this.XL_NazwaCeny = new Evrotec.CustomComboBox();
            this.XL_Jezyk = new Evrotec.CustomComboBox();
            this.XL_NazwaMagazynuZamowienia = new Evrotec.CustomComboBox();
            this.XL_ObliczanieCenyWg = new Evrotec.CustomComboBox();
            this.XL_SeriaDokumentu = new Evrotec.CustomTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.XL_OpcjeZapisuDanych.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.XL_BazaSerwer);
            this.groupBox1.Controls.Add(this.XL_NazwaPodmiotu);
            this.groupBox1.Controls.Add(this.XL_BazaLogin);
            this.groupBox1.Controls.Add(this.XL_BazaHaslo);
            this.groupBox1.Controls.Add(this.XL_Uzytkownik);
            this.groupBox1.Controls.Add(this.XL_Haslo);
            this.groupBox1.Controls.Add(this.XL_FirmaID);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(860, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Połączenie";
            // 
            // XL_BazaSerwer
            // 
            this.XL_BazaSerwer.AutoScroll = true;
            this.XL_BazaSerwer.CustomWidth = 200;
            this.XL_BazaSerwer.DefaultValue = "";
            this.XL_BazaSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_BazaSerwer.IsDecimal = false;
            this.XL_BazaSerwer.IsPath = false;
            this.XL_BazaSerwer.IsRequired = true;
            this.XL_BazaSerwer.Label = "Serwer bazy danych";
            this.XL_BazaSerwer.Location = new System.Drawing.Point(6, 19);
            this.XL_BazaSerwer.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_BazaSerwer.Name = "XL_BazaSerwer";
            this.XL_BazaSerwer.PasswordChar = '\0';
            this.XL_BazaSerwer.Size = new System.Drawing.Size(420, 23);
            this.XL_BazaSerwer.TabIndex = 1;
            this.XL_BazaSerwer.TextBox = "";
            this.XL_BazaSerwer.TextLength = 100;
            this.XL_BazaSerwer.ToolTip = "Serwer bazy danych - jeśli nie wiesz co wpisać skontaktuj się z osobą administrującą systemem księgowym";
            this.XL_BazaSerwer.ZalezneOdInnejKontrolki = false;
            // 
            // XL_NazwaPodmiotu
            // 
            this.XL_NazwaPodmiotu.AutoScroll = true;
            this.XL_NazwaPodmiotu.CustomWidth = 200;
            this.XL_NazwaPodmiotu.DefaultValue = "";
            this.XL_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_NazwaPodmiotu.IsDecimal = false;
            this.XL_NazwaPodmiotu.IsPath = false;
            this.XL_NazwaPodmiotu.IsRequired = true;
            this.XL_NazwaPodmiotu.Label = "Nazwa bazy danych";
            this.XL_NazwaPodmiotu.Location = new System.Drawing.Point(432, 19);
            this.XL_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_NazwaPodmiotu.Name = "XL_NazwaPodmiotu";
            this.XL_NazwaPodmiotu.PasswordChar = '\0';
            this.XL_NazwaPodmiotu.Size = new System.Drawing.Size(420, 23);
            this.XL_NazwaPodmiotu.TabIndex = 2;
            this.XL_NazwaPodmiotu.TextBox = "";
            this.XL_NazwaPodmiotu.TextLength = 100;
            this.XL_NazwaPodmiotu.ToolTip = "Nazwa bazy danych firmy w XL, np. CDNXL_FIRMA";
            this.XL_NazwaPodmiotu.ZalezneOdInnejKontrolki = false;
            // 
            // XL_BazaLogin
            // 
            this.XL_BazaLogin.AutoScroll = true;
            this.XL_BazaLogin.CustomWidth = 140;
            this.XL_BazaLogin.DefaultValue = "";
            this.XL_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_BazaLogin.IsDecimal = false;
            this.XL_BazaLogin.IsPath = false;
            this.XL_BazaLogin.IsRequired = false;
            this.XL_BazaLogin.Label = "Login";
            this.XL_BazaLogin.Location = new System.Drawing.Point(6, 48);
            this.XL_BazaLogin.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_BazaLogin.Name = "XL_BazaLogin";
            this.XL_BazaLogin.PasswordChar = '\0';
            this.XL_BazaLogin.Size = new System.Drawing.Size(420, 23);
            this.XL_BazaLogin.TabIndex = 3;
            this.XL_BazaLogin.TextBox = "";
            this.XL_BazaLogin.TextLength = 100;
            this.XL_BazaLogin.ToolTip = "Login do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.XL_BazaLogin.ZalezneOdInnejKontrolki = false;
            // 
            // XL_BazaHaslo
            // 
            this.XL_BazaHaslo.AutoScroll = true;
            this.XL_BazaHaslo.CustomWidth = 140;
            this.XL_BazaHaslo.DefaultValue = "";
            this.XL_BazaHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_BazaHaslo.IsDecimal = false;
            this.XL_BazaHaslo.IsPath = false;
            this.XL_BazaHaslo.IsRequired = false;
            this.XL_BazaHaslo.Label = "Hasło";
            this.XL_BazaHaslo.Location = new System.Drawing.Point(432, 48);
            this.XL_BazaHaslo.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_BazaHaslo.Name = "XL_BazaHaslo";
            this.XL_BazaHaslo.PasswordChar = '*';
            this.XL_BazaHaslo.Size = new System.Drawing.Size(420, 23);
            this.XL_BazaHaslo.TabIndex = 4;
            this.XL_BazaHaslo.TextBox = "";
            this.XL_BazaHaslo.TextLength = 100;
            this.XL_BazaHaslo.ToolTip = "Hasło do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.XL_BazaHaslo.ZalezneOdInnejKontrolki = false;
            // 
            // XL_Uzytkownik
            // 
            this.XL_Uzytkownik.AutoScroll = true;
            this.XL_Uzytkownik.CustomWidth = 140;
            this.XL_Uzytkownik.DefaultValue = "";
            this.XL_Uzytkownik.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_Uzytkownik.IsDecimal = false;
            this.XL_Uzytkownik.IsPath = false;
            this.XL_Uzytkownik.IsRequired = true;
            this.XL_Uzytkownik.Label = "Operator XL";
            this.XL_Uzytkownik.Location = new System.Drawing.Point(6, 77);
            this.XL_Uzytkownik.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_Uzytkownik.Name = "XL_Uzytkownik";
            this.XL_Uzytkownik.PasswordChar = '\0';
            this.XL_Uzytkownik.Size = new System.Drawing.Size(420, 23);
            this.XL_Uzytkownik.TabIndex = 5;
            this.XL_Uzytkownik.TextBox = "";
            this.XL_Uzytkownik.TextLength = 100;
            this.XL_Uzytkownik.ToolTip = "Operator XL, którego uprawnienia będą użyte do wprowadzania zamówień";
            this.XL_Uzytkownik.ZalezneOdInnejKontrolki = false;
            // 
            // XL_Haslo
            // 
            this.XL_Haslo.AutoScroll = true;
            this.XL_Haslo.CustomWidth = 140;
            this.XL_Haslo.DefaultValue = "";
            this.XL_Haslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_Haslo.IsDecimal = false;
            this.XL_Haslo.IsPath = false;
            this.XL_Haslo.IsRequired = false;
            this.XL_Haslo.Label = "Hasło operatora";
            this.XL_Haslo.Location = new System.Drawing.Point(432, 77);
            this.XL_Haslo.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_Haslo.Name = "XL_Haslo";
            this.XL_Haslo.PasswordChar = '*';
            this.XL_Haslo.Size = new System.Drawing.Size(420, 23);
            this.XL_Haslo.TabIndex = 6;
            this.XL_Haslo.TextBox = "";
            this.XL_Haslo.TextLength = 100;
            this.XL_Haslo.ToolTip = "Hasło operatora XL";
            this.XL_Haslo.ZalezneOdInnejKontrolki = false;
            // 
            // XL_FirmaID
            // 
            this.XL_FirmaID.AutoScroll = true;
            this.XL_FirmaID.BlockVisibility = false;
            this.XL_FirmaID.CustomWidth = 200;
            this.XL_FirmaID.DefaultValue = null;
            this.XL_FirmaID.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_FirmaID.IsRequired = true;
            this.XL_FirmaID.Label = "Firma";
            this.XL_FirmaID.Location = new System.Drawing.Point(6, 106);
            this.XL_FirmaID.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_FirmaID.Name = "XL_FirmaID";
            this.XL_FirmaID.SelectedIndex = -1;
            this.XL_FirmaID.SelectedItem = "";
            this.XL_FirmaID.Size = new System.Drawing.Size(420, 23);
            this.XL_FirmaID.TabIndex = 7;
            this.XL_FirmaID.ToolTip = "Firma w XL, do której zapisywane są zamówienia";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.XL_NazwaMagazynu);
            this.groupBox2.Controls.Add(this.XL_NazwaCeny);
            this.groupBox2.Controls.Add(this.XL_Jezyk);
            this.groupBox2.Location = new System.Drawing.Point(4, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(860, 84);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opcje odczytu danych";
            // 
            // XL_NazwaMagazynu
            // 
            this.XL_NazwaMagazynu.BlockVisibility = false;
            this.XL_NazwaMagazynu.CustomWidth = 200;
            this.XL_NazwaMagazynu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_NazwaMagazynu.IsRequired = true;
            this.XL_NazwaMagazynu.Label = "Magazyny";
            this.XL_NazwaMagazynu.Location = new System.Drawing.Point(6, 19);
            this.XL_NazwaMagazynu.MinimumSize = new System.Drawing.Size(220, 26);
            this.XL_NazwaMagazynu.Name = "XL_NazwaMagazynu";
            this.XL_NazwaMagazynu.SelectedItems = "";
            this.XL_NazwaMagazynu.Separator = ';';
            this.XL_NazwaMagazynu.Size = new System.Drawing.Size(420, 26);
            this.XL_NazwaMagazynu.TabIndex = 8;
            this.XL_NazwaMagazynu.ToolTip = "Magazyny, z których sumowane są stany towarów";
            // 
            // XL_NazwaCeny
            // 
            this.XL_NazwaCeny.AutoScroll = true;
            this.XL_NazwaCeny.BlockVisibility = false;
            this.XL_NazwaCeny.CustomWidth = 200;
            this.XL_NazwaCeny.DefaultValue = null;
            this.XL_NazwaCeny.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_NazwaCeny.IsRequired = true;
            this.XL_NazwaCeny.Label = "Cena główna";
            this.XL_NazwaCeny.Location = new System.Drawing.Point(432, 19);
            this.XL_NazwaCeny.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_NazwaCeny.Name = "XL_NazwaCeny";
            this.XL_NazwaCeny.SelectedIndex = -1;
            this.XL_NazwaCeny.SelectedItem = "";
            this.XL_NazwaCeny.Size = new System.Drawing.Size(420, 23);
            this.XL_NazwaCeny.TabIndex = 9;
            this.XL_NazwaCeny.ToolTip = "Poziom ceny który będzie wysyłany do sklepu";
            // 
            // XL_Jezyk
            // 
            this.XL_Jezyk.AutoScroll = true;
            this.XL_Jezyk.BlockVisibility = false;
            this.XL_Jezyk.CustomWidth = 200;
            this.XL_Jezyk.DefaultValue = "0";
            this.XL_Jezyk.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_Jezyk.IsRequired = false;
            this.XL_Jezyk.Label = "Język nazw i opisów";
            this.XL_Jezyk.Location = new System.Drawing.Point(6, 51);
            this.XL_Jezyk.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_Jezyk.Name = "XL_Jezyk";
            this.XL_Jezyk.SelectedIndex = -1;
            this.XL_Jezyk.SelectedItem = "";
            this.XL_Jezyk.Size = new System.Drawing.Size(420, 23);
            this.XL_Jezyk.TabIndex = 10;
            this.XL_Jezyk.ToolTip = "Język tłumaczenia nazw i opisów towarów";
            // 
            // XL_OpcjeZapisuDanych
            // 
            this.XL_OpcjeZapisuDanych.Controls.Add(this.XL_NazwaMagazynuZamowienia);
            this.XL_OpcjeZapisuDanych.Controls.Add(this.XL_ObliczanieCenyWg);
            this.XL_OpcjeZapisuDanych.Controls.Add(this.XL_SeriaDokumentu);
            this.XL_OpcjeZapisuDanych.Location = new System.Drawing.Point(4, 240);
            this.XL_OpcjeZapisuDanych.Name = "XL_OpcjeZapisuDanych";
            this.XL_OpcjeZapisuDanych.Size = new System.Drawing.Size(860, 84);
            this.XL_OpcjeZapisuDanych.TabIndex = 2;
            this.XL_OpcjeZapisuDanych.TabStop = false;
            this.XL_OpcjeZapisuDanych.Text = "Opcje zapisu danych";
            // 
            // XL_NazwaMagazynuZamowienia
            // 
            this.XL_NazwaMagazynuZamowienia.AutoScroll = true;
            this.XL_NazwaMagazynuZamowienia.BlockVisibility = false;
            this.XL_NazwaMagazynuZamowienia.CustomWidth = 200;
            this.XL_NazwaMagazynuZamowienia.DefaultValue = null;
            this.XL_NazwaMagazynuZamowienia.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_NazwaMagazynuZamowienia.IsRequired = true;
            this.XL_NazwaMagazynuZamowienia.Label = "Magazyn zamówień";
            this.XL_NazwaMagazynuZamowienia.Location = new System.Drawing.Point(6, 19);
            this.XL_NazwaMagazynuZamowienia.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_NazwaMagazynuZamowienia.Name = "XL_NazwaMagazynuZamowienia";
            this.XL_NazwaMagazynuZamowienia.SelectedIndex = -1;
            this.XL_NazwaMagazynuZamowienia.SelectedItem = "";
            this.XL_NazwaMagazynuZamowienia.Size = new System.Drawing.Size(420, 23);
            this.XL_NazwaMagazynuZamowienia.TabIndex = 11;
            this.XL_NazwaMagazynuZamowienia.ToolTip = "Magazyn, na który zapisywane są zamówienia";
            // 
            // XL_ObliczanieCenyWg
            // 
            this.XL_ObliczanieCenyWg.AutoScroll = true;
            this.XL_ObliczanieCenyWg.BlockVisibility = false;
            this.XL_ObliczanieCenyWg.CustomWidth = 200;
            this.XL_ObliczanieCenyWg.DefaultValue = "";
            this.XL_ObliczanieCenyWg.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_ObliczanieCenyWg.IsRequired = false;
            this.XL_ObliczanieCenyWg.Label = "Ceny zamówień";
            this.XL_ObliczanieCenyWg.Location = new System.Drawing.Point(432, 19);
            this.XL_ObliczanieCenyWg.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_ObliczanieCenyWg.Name = "XL_ObliczanieCenyWg";
            this.XL_ObliczanieCenyWg.SelectedIndex = -1;
            this.XL_ObliczanieCenyWg.SelectedItem = "";
            this.XL_ObliczanieCenyWg.Size = new System.Drawing.Size(420, 23);
            this.XL_ObliczanieCenyWg.TabIndex = 12;
            this.XL_ObliczanieCenyWg.ToolTip = "Netto albo Brutto";
            // 
            // XL_SeriaDokumentu
            // 
            this.XL_SeriaDokumentu.AutoScroll = true;
            this.XL_SeriaDokumentu.CustomWidth = 140;
            this.XL_SeriaDokumentu.DefaultValue = "";
            this.XL_SeriaDokumentu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.XL_SeriaDokumentu.IsDecimal = false;
            this.XL_SeriaDokumentu.IsPath = false;
            this.XL_SeriaDokumentu.IsRequired = false;
            this.XL_SeriaDokumentu.Label = "Seria dokumentu";
            this.XL_SeriaDokumentu.Location = new System.Drawing.Point(6, 51);
            this.XL_SeriaDokumentu.MinimumSize = new System.Drawing.Size(231, 0);
            this.XL_SeriaDokumentu.Name = "XL_SeriaDokumentu";
            this.XL_SeriaDokumentu.PasswordChar = '\0';
            this.XL_SeriaDokumentu.Size = new System.Drawing.Size(420, 23);
            this.XL_SeriaDokumentu.TabIndex = 13;
            this.XL_SeriaDokumentu.TextBox = "";
            this.XL_SeriaDokumentu.TextLength = 100;
            this.XL_SeriaDokumentu.ToolTip = "Seria zamówień; puste - seria domyślna XL";
            this.XL_SeriaDokumentu.ZalezneOdInnejKontrolki = false;
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.XL_OpcjeZapisuDanych);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(868, 328);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.XL_OpcjeZapisuDanych.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox XL_OpcjeZapisuDanych;
        private Evrotec.CustomTextBox XL_BazaSerwer;
        private Evrotec.CustomTextBox XL_NazwaPodmiotu;
        private Evrotec.CustomTextBox XL_BazaLogin;
        private Evrotec.CustomTextBox XL_BazaHaslo;
        private Evrotec.CustomTextBox XL_Uzytkownik;
        private Evrotec.CustomTextBox XL_Haslo;
        private Evrotec.CustomComboBox XL_FirmaID;
        /// <summary>
        /// Multi-select list with Separator ';' set in InitializeComponent, filled with the same
        /// entries as the single-choice XL_NazwaMagazynuZamowienia.
        /// </summary>
        private Evrotec.CustomCheckBoxComboBox XL_NazwaMagazynu;
        private Evrotec.CustomComboBox XL_NazwaCeny;
        private Evrotec.CustomComboBox XL_Jezyk;
        private Evrotec.CustomComboBox XL_NazwaMagazynuZamowienia;
        private Evrotec.CustomComboBox XL_ObliczanieCenyWg;
        private Evrotec.CustomTextBox XL_SeriaDokumentu;
    }
}
