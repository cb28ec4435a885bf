/*
 * Provides a settings tab that copies connection details from its text boxes into the shared
 * Konfiguracja.Instancja object, then runs a staged check through TestujCechyIPola. The check goes
 * in a fixed order: apply the fields, look at the install folder, close earlier connections, test
 * the database, find SonetaExplorer32.exe, test the accounting system, then check the document
 * type, every custom control, the warehouse choice and the main price. A failing step writes its
 * message to the Testowanie log and returns false at once, so later steps run only after earlier
 * ones pass. The constructor fills the dropdown lists from the "Enova" provider, but only when a
 * database server is already stored. It also shows or hides the document saving options depending
 * on whether synchronization setting 1 is on.
 */
using SynchronizatorECommerce2Ksiegowy;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EnovaProvider
{
    /// <summary>
    /// Implements ITabTest, so the host drives this tab through TestujCechyIPola and the load and
    /// save hooks below.
    /// </summary>
    public class TabKonfiguracja1 : UserControl, ITabTest
    {
        /// <summary>
        /// Set to true only inside Enova_WartoscPolaEliminacji_Load; no other code in this class
        /// reads or resets it.
        /// </summary>
        private bool oknoZaladowane = false;
        /// <summary>
        /// Key for Program.Providerzy lookups; it stays null until the setter overload of
        /// NazwaProvidera is called.
        /// </summary>
        private string provider;

        /// <summary>
        /// A failure to load any list is logged inside WczytajDodatkoweUstawienia rather than
        /// thrown, so the tab is still created when the database cannot be reached.
        /// </summary>
        public TabKonfiguracja1()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it adds items to controls and toggles
            // controls that exist only once that method has run.
            WczytajDodatkoweUstawienia();
        }

        public void PrzeładujFormatke()
        {
        }

        /// <summary>
        /// The test calls this first, so the provider tests read the values currently on screen
        /// rather than whatever the configuration held before.
        /// </summary>
        private void ZastosujDane()
        {
            // If the host never called NazwaProvidera(string), this stores null as the provider
            // name. The install folder is not among the copied fields: the folder check reads it
            // from the configuration, while the executable check reads the Enova_Katalog box.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();
            Konfiguracja.Instancja.UzytkownikSystemuKsiegowego = Enova_Uzytkownik.TextBox;
            Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego = Enova_Haslo.TextBox;
            Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego = Enova_BazaLogin.TextBox;
            Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego = Enova_BazaSerwer.TextBox;
            // The company name is one of the two fields the database-test catch checks for
            // emptiness when choosing its message.
            Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych = Enova_NazwaPodmiotu.TextBox;
            Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego = Enova_BazaHaslo.TextBox;
        }

        /// <summary>
        /// Writes progress text to testowanie.Status and results to testowanie.Log; some failures
        /// also call testowanie.Fail before returning false.
        /// </summary>
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            // The status text changes again before the Enova program stage and the settings stage,
            // so it shows the stage that was running when the test stopped.
            testowanie.Status = "Sprawdzanie połączenia z bazą danych Enovy";
            ZastosujDane();

            //najpierw sprawdzam czy podano katalog z zainstalowana Enova
            try
            {
                // An empty or missing folder throws, so the catch logs it and the test returns false
                // before the working directory is set.
                if (!String.IsNullOrEmpty(Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym) && System.IO.Directory.Exists(Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym))
                    testowanie.Log = "Połączenie z bazą danych... OK";
                else
                    throw new DirectoryNotFoundException();
            }
            catch (Exception)
            {
                testowanie.Log = "Podaj poprawną ścieżkę do katalogu z programem Enova";
                // Returning here leaves the process working directory and any open Enova session
                // unchanged.
                return false;
            }

            // Changes the working directory of the whole process, not just this tab, before the
            // provider tests run.
            System.Environment.CurrentDirectory = Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym;

            //czasem mamy otwarte połączenia z innego testu i trzeba je zamknąć, by nie doszło do konfliktu
            try
            {
                // Any error while closing is swallowed, so this step never stops the test.
                EnovaLib.KillProgram();
            }
            catch
            {
            }

            // The dictionary is keyed by the provider name taken from the tab, unlike
            // WczytajDodatkoweUstawienia, which always uses the fixed key "Enova". For the
            // Provider class this reads the NIP and then calls KillProgram, so a successful test
            // leaves no session open.
            try
            {
                // Throws on bad database settings; the catch below picks its message by whether
                // the password or company name is empty.
                Program.Providerzy[this.NazwaProvidera()].TestujKonfiguracjeBazaDanych();
                testowanie.Log = "Połączenie z bazą danych... OK";
            }
            catch (Exception ex)
            {
                // An empty password or company name gets a short hint; otherwise the message is
                // extended with the inner exception's message and stack trace when there is one.
                if (Enova_BazaHaslo.TextBox == "" || Enova_NazwaPodmiotu.TextBox == "")
                    testowanie.Log = "Musisz podać poprawne dane dla połączenia z bazą danych! Błąd: " + ex.Message;
                else
                {
                    // Example: if Provider wraps an inner error X, the log holds the wrapper
                    // message, which already contains X, followed by X again and X's stack trace
                    // on the next line.
                    string wyjatek = string.Empty;
                    if (ex.InnerException != null)
                    {
                        wyjatek = ex.InnerException.Message + Environment.NewLine + ex.InnerException.StackTrace;
                    }
                    testowanie.Log = string.Format("Podano błędne dane dla połączenia z bazą danych Błąd: {0} {1}", ex.Message, wyjatek);
                }

                // Stops before the executable check, so the Enova program stage never runs on bad
                // database settings.
                return false;
            }

            testowanie.Status = "Połączenie z programem Enova";

            // The path is the Enova_Katalog text with \SonetaExplorer32.exe appended, so the field
            // must hold the folder without a trailing file name.
            if (!File.Exists(Enova_Katalog.TextBox + "\\SonetaExplorer32.exe"))
            {
                testowanie.Log = "Nie znaleziono programu Enova w podanym katalogu!";
                return false;
            }
            else
            {
                // Written as soon as the executable is found, before any connection to the
                // accounting system is tried.
                testowanie.Log = "Połączenie z programem Enova...OK";

                try
                {
                    // For the Provider class this reads the NIP again and then closes the session;
                    // its exception is not wrapped, so the licence check below sees the library's
                    // own text.
                    Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeSystemKsiegowy();
                    testowanie.Log = "Połączenie z Enova...OK";
                }
                catch (Exception ex)
                {
                    // An error whose lowercased message mentions an expired sphere licence only
                    // logs a warning and the test continues; any other error ends it with false.
                    if (ex.Message.ToLower().Contains("licencja sfery wygasła"))
                    {
                        // There is no return here, so the document type, control, warehouse and
                        // price checks still run after the warning.
                        testowanie.Log = "Licencja sfery jest nieaktualna. Program nie będzie mógł zapisywać zamówień";
                    }
                    else
                    {
                        testowanie.Log = "Nie udało się połączyć z systemem księgowym z powodu błędu: " + ex.Message;
                        // Any other error ends the test before the settings checks, so those
                        // settings are never validated against an unreachable system.
                        return false;
                    }
                }

                // The document type is required only when synchronization setting 1 is on, the
                // same flag that shows the save options group.
                if (Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujZamowienia) && Enova_TypDokumentuWstawianegoDoSystemu.SelectedItem == "")
                {
                    testowanie.Fail();
                    testowanie.Log = "Musisz wybrać typ dokumentu zapisywany do systemu!";
                    return false;
                }
                // Also logged when order synchronization is off, because the document type check
                // is skipped then.
                testowanie.Log = "Typ dokumentu...OK";

                // Runs each custom control's own validation across the whole tab, including the
                // controls nested in group boxes.
                if (!TestowanieWszystkichKontrolek(testowanie, Controls))
                    return false;

                testowanie.Log = "Wymagane ustawienia...OK";

                // Set after the controls have been validated, so it covers only the warehouse and
                // main price checks.
                testowanie.Status = "Testowanie wymaganych ustawień";


                // SelectedItems is compared as a string; an empty string means no warehouse is
                // checked.
                if (Enova_NazwaMagazynu.SelectedItems == "")
                {
                    testowanie.Fail();
                    testowanie.Log = "Musisz wybrać jeden z dostępnych magazynów!";
                    return false;
                }
                testowanie.Log = "Wybrane magazyny...OK";

                // This try also catches errors thrown by EnovaLib.GetNazwyCen itself, such as a
                // failed connection, and logs them the same way as a missing price name.
                try
                {
                    // The chosen price name must appear among the values from
                    // EnovaLib.GetNazwyCen; a missing name is thrown and caught below, so it is
                    // logged like any other failure.
                    if (!EnovaLib.GetNazwyCen().Values.Contains(Enova_NazwaCeny.SelectedItem))
                    {
                        // The message of this exception becomes the log entry through the catch
                        // below.
                        throw new Exception("W bazie danych nie znaleziono wybranej ceny głównej. Proszę wybrać inną.");
                    }
                    testowanie.Log = "Cena główna...OK";

                    // Stored in the configuration only after the name is confirmed to exist.
                    Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep = Enova_NazwaCeny.SelectedItem;
                }
                catch (Exception ex)
                {
                    // In this stage the message is logged before Fail is called, the reverse of
                    // the document type and warehouse checks.
                    testowanie.Log = ex.Message;
                    testowanie.Fail();
                    return false;
                }

                // Reached only after every stage has passed. By then the configuration holds the
                // on-screen connection fields and the confirmed price name, and the working
                // directory points at the install folder.
                return true;
            }
        }

        /// <summary>
        /// Walks the control tree depth first. A custom control reports a problem by throwing; the
        /// message goes to the log and false is returned. Plain containers are searched
        /// recursively, and a failing child stops the whole walk.
        /// </summary>
        private bool TestowanieWszystkichKontrolek(Testowanie testowanie, ControlCollection controls)
        {
            // For the tab itself the collection holds the three group boxes in the order they were
            // added: save options, read options, then connection. A problem in the save options
            // group is therefore reported first, and it is checked even while that group is
            // hidden.
            foreach (Control control in controls)
            {
                try
                {
                    // Valitate is the custom controls' own validation method; it reports invalid
                    // input by throwing, which the catch below turns into a log entry.
                    if (control is Evrotec.CustomTextBox)
                        ((Evrotec.CustomTextBox)control).Valitate();
                    else if (control is Evrotec.CustomCheckBoxComboBox)
                        ((Evrotec.CustomCheckBoxComboBox)control).Valitate();
                    else if (control is Evrotec.CustomComboBox)
                        ((Evrotec.CustomComboBox)control).Valitate();
                    else if (control.HasChildren)
                    {
                        // Only controls that are not custom controls are descended into; a custom
                        // control is validated as a whole.
                        if (!TestowanieWszystkichKontrolek(testowanie, control.Controls))
                        {
                            // Each enclosing level calls Fail on the way out. A control one
                            // container deep leads to one Fail call, and a control two containers
                            // deep leads to two.
                            testowanie.Fail();
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged. Fail is not called at this level, so a failing
                    // control placed directly in the walked collection does not call Fail at all.
                    testowanie.Log = ex.Message;
                    return false;
                }
            }

            // An empty collection also returns true.
            return true;
        }

        /// <summary>
        /// Sets only the provider name; the connection fields are copied only by ZastosujDane.
        /// </summary>
        public void ZaładujUstawienia()
        {
            // Connection fields on screen do not reach the configuration here; only a test run
            // copies them.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();
        }

        public void ZapiszDodatkoweUstawienia()
        {

        }

        public void WczytajDodatkoweUstawienia()
        {
            // The lists below load from the provider only when a database server is stored; the stock
            // kinds and the save options below them are set either way.
            bool jestSerwer = !String.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego);

            // Each list is filled only while it is empty, so a second call does not add the loaded
            // items twice. A load error is logged and the remaining lists still load.
            if (jestSerwer && this.Enova_NazwaMagazynu.Count() == 0)
            {
                try
                {
                    // The fixed key "Enova" is used here, whatever name the host later sets
                    // through NazwaProvidera(string).
                    foreach (var item in Program.Providerzy["Enova"].SymboleMagazynow())
                    {
                        // The key serves as both the label and the value of the entry.
                        this.Enova_NazwaMagazynu.AddItem(new WpisUstawienia(item.Key, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać symboli magazynów z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (jestSerwer && this.Enova_NazwaCeny.Count() == 0)
            {
                try
                {
                    // The combo box shows keys, but the test compares the chosen name with the
                    // values of EnovaLib.GetNazwyCen. For the Provider class both come from that
                    // method, so a name passes only if its key also occurs among the values.
                    foreach (var item in Program.Providerzy["Enova"].NazwyCen())
                    {
                        this.Enova_NazwaCeny.AddItem(new WpisUstawienia(item.Key, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazwy cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (jestSerwer && this.Enova_StatusDokumentu.Count() == 0)
            {
                try
                {
                    // For the Provider class this yields "Zatwierdzone" and "Bufor"; the designer
                    // default "Bufor" matches the second key.
                    foreach (var item in Program.Providerzy["Enova"].StatusyDokumentow())
                    {
                        this.Enova_StatusDokumentu.AddItem(new WpisUstawienia(item.Key, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazwy cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (jestSerwer && this.Enova_TypDokumentuWstawianegoDoSystemu.Count() == 0)
            {
                try
                {
                    // The designer default for this list is "Wywołaj skutek magazynowy", which is
                    // only useful if FormyDokumentow returns a key with that text.
                    foreach (var item in Program.Providerzy["Enova"].FormyDokumentow())
                    {
                        this.Enova_TypDokumentuWstawianegoDoSystemu.AddItem(new WpisUstawienia(item.Key, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazwy cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (jestSerwer && this.Enova_NazwaProduktowNaSklep.Count() == 0)
            {
                try
                {
                    // The first key, "Pole nazwa w towarze", is also the designer default of this
                    // list, at index 0, so the attribute picker stays hidden until the user
                    // chooses the other entry.
                    foreach (var item in Program.Providerzy["Enova"].NazwyTowarów())
                    {
                        // Unlike the other lists, this one passes the item's Value, not its Key,
                        // as the second argument.
                        this.Enova_NazwaProduktowNaSklep.AddItem(new WpisUstawienia(item.Key, item.Value));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazwy cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            if (jestSerwer && this.Enova_AtrybutNazwaNaSklep.Count() == 0)
            {
                try
                {
                    // One call to Pola fills five lists with the same keys, but only the count of
                    // Enova_AtrybutNazwaNaSklep decides whether it runs.
                    foreach (var item in Program.Providerzy["Enova"].Pola())
                    {
                        this.Enova_AtrybutNazwaNaSklep.AddItem(new WpisUstawienia(item.Key, item.Key));
                        this.Enova_PolaWlasneIRozszerzone.AddItem(new WpisUstawienia(item.Key, item.Key));
                        this.Enova_NazwaPolaKategorii.AddItem(new WpisUstawienia(item.Key, item.Key));
                        this.Enova_NazwaPolaRodzina.AddItem(new WpisUstawienia(item.Key, item.Key));
                        this.Enova_NazwaPolaProducent.AddItem(new WpisUstawienia(item.Key, item.Key));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się wczytać nazwy cen z powodu błędu: " + ex.Message, ex, true);
                }
            }

            // Two fixed stock kinds with the values 0 and 1; the designer default text is "stan
            // razem".
            if (this.Enova_StanyRodzaj.Count() == 0)
            {
                this.Enova_StanyRodzaj.AddItem(new WpisUstawienia("stan razem", 0));
                this.Enova_StanyRodzaj.AddItem(new WpisUstawienia("stan razem - stan zamówień odbiorcy", 1));
            }

            // Without setting 1 the save options group is hidden and disabled, and the two
            // document combo boxes are disabled as well.
            if (!Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujZamowienia))
            {
                Enova_OpcjeZapisuDanych.Visible = false;
                Enova_OpcjeZapisuDanych.Enabled = false;
                this.Enova_TypDokumentuWstawianegoDoSystemu.Enabled = false;
                this.Enova_StatusDokumentu.Enabled = false;
            }
            else
            {
                // Both branches set Visible and Enabled explicitly, so calling this again after
                // the synchronization setting changes switches the group to the matching state.
                Enova_OpcjeZapisuDanych.Visible = true;
                Enova_OpcjeZapisuDanych.Enabled = true;
                this.Enova_TypDokumentuWstawianegoDoSystemu.Enabled = true;
                this.Enova_StatusDokumentu.Enabled = true;
            }
        }

        private void Enova_PrzeglądajKatalog_Click(object sender, EventArgs e)
        {
            // The dialog result is not read. Only the existence check below decides whether the
            // text box changes.
            folderBrowserDialog1.ShowDialog();
            // Only a path that exists on disk is copied into the folder field.
            if (Directory.Exists(folderBrowserDialog1.SelectedPath))
            {
                Enova_Katalog.TextBox = folderBrowserDialog1.SelectedPath;
            }
        }

        private void Enova_NazwaProduktowNaSklep_SelectedItemChanged(object sender, EventArgs e)
        {
            // Index 1 in the name source list shows the attribute picker; any other index hides
            // it. Which entry sits at index 1 depends on the order NazwyTowarów returns.
            if (sender != null)
                if ((sender as Evrotec.CustomComboBox).SelectedIndex == 1)
                    this.Enova_AtrybutNazwaNaSklep.Visible = true;
                else
                    this.Enova_AtrybutNazwaNaSklep.Visible = false;
        }

        private void Enova_WartoscPolaEliminacji_Load(object sender, EventArgs e)
        {
            oknoZaladowane = true;
        }

        /// <summary>
        /// The getter and setter are overloads of one method name; the getter returns null until
        /// the setter has run.
        /// </summary>
        public string NazwaProvidera()
        {
            return this.provider;
        }

        public void NazwaProvidera(string nazwa)
        {
            this.provider = nazwa;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A folder that is already filled in is never overwritten by this button.
            if (string.IsNullOrEmpty(Enova_Katalog.TextBox))
            {
                // Fills the folder only when it is empty, using whatever Program.SciezkaDoERP
                // returns for SonetaExplorer.exe as it stands.
                Enova_Katalog.TextBox = Program.SciezkaDoERP("SonetaExplorer.exe");
            }
        }

        /// <summary>
        /// These empty handlers are wired to Load events in InitializeComponent, so deleting one
        /// also requires deleting its += line there.
        /// </summary>
        private void Enova_BazaLogin_Load(object sender, EventArgs e)
        {

        }

        private void Enova_NazwaMagazynu_Load(object sender, EventArgs e)
        {

        }

        private void Enova_NazwaProduktowNaSklep_Load(object sender, EventArgs e)
        {

        }

        private void Enova_NazwaPolaKategorii_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent never assigns it, so it stays null and the check in Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base class release the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group boxes: connection, read options and save options.
        /// Enova_OpcjeZapisuDanych is the group that WczytajDodatkoweUstawienia hides or shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.Enova_PrzeglądajKatalog = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Enova_BazaSerwer = new Evrotec.CustomTextBox();
            this.Enova_Katalog = new Evrotec.CustomTextBox();
            this.Enova_Haslo = new Evrotec.CustomTextBox();
            this.Enova_NazwaPodmiotu = new Evrotec.CustomTextBox();
            this.Enova_Uzytkownik = new Evrotec.CustomTextBox();
            this.Enova_BazaLogin = new Evrotec.CustomTextBox();
            this.Enova_BazaHaslo = new Evrotec.CustomTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Enova_NazwaPolaKategorii = new Evrotec.CustomCheckBoxComboBox();
            this.Enova_StanyRodzaj = new Evrotec.CustomComboBox();
            this.Enova_AtrybutNazwaNaSklep = new Evrotec.CustomComboBox();
            this.Enova_StanMinimalny = new Evrotec.CustomTextBox();
            this.Enova_NazwaProduktowNaSklep = new Evrotec.CustomComboBox();
            this.Enova_NazwaPolaProducent = new Evrotec.CustomComboBox();
            this.Enova_NazwaPolaRodzina = new Evrotec.CustomComboBox();
            this.Enova_PolaWlasneIRozszerzone = new Evrotec.CustomCheckBoxComboBox();
            this.Enova_NazwaCeny = new Evrotec.CustomComboBox();
            this.Enova_NazwaMagazynu = new Evrotec.CustomCheckBoxComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.Enova_OpcjeZapisuDanych = new System.Windows.Forms.GroupBox();
            this.Enova_SprawdzajKlientaPoNIPBezKresek = new System.Windows.Forms.CheckBox();
            this.Enova_TypDokumentuWstawianegoDoSystemu = new Evrotec.CustomComboBox();
            this.Enova_StatusDokumentu = new Evrotec.CustomComboBox();
            this.Enova_PrefixSymboluKontrahenta = new Evrotec.CustomTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Enova_OpcjeZapisuDanych.SuspendLayout();
            this.SuspendLayout();
            // 
            // Enova_PrzeglądajKatalog
            // 
            this.Enova_PrzeglądajKatalog.Location = new System.Drawing.Point(681, 78);
            this.Enova_PrzeglądajKatalog.Name = "Enova_PrzeglądajKatalog";
            this.Enova_PrzeglądajKatalog.Size = new System.Drawing.Size(92, 22);
            this.Enova_PrzeglądajKatalog.TabIndex = 15;
            this.Enova_PrzeglądajKatalog.Text = "Przeglądaj";
            this.Enova_PrzeglądajKatalog.UseVisualStyleBackColor = true;
            this.Enova_PrzeglądajKatalog.Click += new System.EventHandler(this.Enova_PrzeglądajKatalog_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.Enova_BazaSerwer);
            this.groupBox1.Controls.Add(this.Enova_PrzeglądajKatalog);
            this.groupBox1.Controls.Add(this.Enova_Katalog);
            this.groupBox1.Controls.Add(this.Enova_Haslo);
            this.groupBox1.Controls.Add(this.Enova_NazwaPodmiotu);
            this.groupBox1.Controls.Add(this.Enova_Uzytkownik);
            this.groupBox1.Controls.Add(this.Enova_BazaLogin);
            this.groupBox1.Controls.Add(this.Enova_BazaHaslo);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(853, 116);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Połączenie";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(779, 77);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(68, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "Znajdź";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Enova_BazaSerwer
            // 
            this.Enova_BazaSerwer.AutoScroll = true;
            this.Enova_BazaSerwer.CustomWidth = 200;
            this.Enova_BazaSerwer.DefaultValue = "";
            this.Enova_BazaSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_BazaSerwer.IsDecimal = false;
            this.Enova_BazaSerwer.IsPath = false;
            this.Enova_BazaSerwer.IsRequired = true;
            this.Enova_BazaSerwer.Label = "Serwer bazy danych";
            this.Enova_BazaSerwer.Location = new System.Drawing.Point(2, 19);
            this.Enova_BazaSerwer.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_BazaSerwer.Name = "Enova_BazaSerwer";
            this.Enova_BazaSerwer.PasswordChar = '\0';
            this.Enova_BazaSerwer.Size = new System.Drawing.Size(322, 23);
            this.Enova_BazaSerwer.TabIndex = 8;
            this.Enova_BazaSerwer.TextBox = "";
            this.Enova_BazaSerwer.TextLength = 100;
            this.Enova_BazaSerwer.ToolTip = "Serwer bazy danych - jeśli nie wiesz co wpisać skontaktuj się z osobą administrującą systemem księgowym";
            this.Enova_BazaSerwer.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_Katalog
            // 
            this.Enova_Katalog.AutoScroll = true;
            this.Enova_Katalog.CustomWidth = 400;
            this.Enova_Katalog.DefaultValue = "";
            this.Enova_Katalog.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_Katalog.IsDecimal = false;
            this.Enova_Katalog.IsPath = true;
            this.Enova_Katalog.IsRequired = false;
            this.Enova_Katalog.Label = "Katalog z zainstalowanym systemem księgowym";
            this.Enova_Katalog.Location = new System.Drawing.Point(1, 78);
            this.Enova_Katalog.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_Katalog.Name = "Enova_Katalog";
            this.Enova_Katalog.PasswordChar = '\0';
            this.Enova_Katalog.Size = new System.Drawing.Size(670, 23);
            this.Enova_Katalog.TabIndex = 14;
            this.Enova_Katalog.TextBox = "";
            this.Enova_Katalog.TextLength = 100;
            this.Enova_Katalog.ToolTip = "Katalog z zainstalowanym systemem księgowym (bez ukośnika na końcu)";
            this.Enova_Katalog.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_Haslo
            // 
            this.Enova_Haslo.AutoScroll = true;
            this.Enova_Haslo.CustomWidth = 140;
            this.Enova_Haslo.DefaultValue = "";
            this.Enova_Haslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_Haslo.IsDecimal = false;
            this.Enova_Haslo.IsPath = false;
            this.Enova_Haslo.IsRequired = false;
            this.Enova_Haslo.Label = "Hasło";
            this.Enova_Haslo.Location = new System.Drawing.Point(590, 48);
            this.Enova_Haslo.MinimumSize = new System.Drawing.Size(50, 0);
            this.Enova_Haslo.Name = "Enova_Haslo";
            this.Enova_Haslo.PasswordChar = '*';
            this.Enova_Haslo.Size = new System.Drawing.Size(250, 23);
            this.Enova_Haslo.TabIndex = 13;
            this.Enova_Haslo.TextBox = "";
            this.Enova_Haslo.TextLength = 100;
            this.Enova_Haslo.ToolTip = "Hasło użytkownika systemu księgowego którego uprawnienia będą użyte do wprowadzania dokumentów sprzedaży ze sklepu.";
            this.Enova_Haslo.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_NazwaPodmiotu
            // 
            this.Enova_NazwaPodmiotu.AutoScroll = true;
            this.Enova_NazwaPodmiotu.CustomWidth = 200;
            this.Enova_NazwaPodmiotu.DefaultValue = "";
            this.Enova_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_NazwaPodmiotu.IsDecimal = false;
            this.Enova_NazwaPodmiotu.IsPath = false;
            this.Enova_NazwaPodmiotu.IsRequired = false;
            this.Enova_NazwaPodmiotu.Label = "Nazwa podmiotu";
            this.Enova_NazwaPodmiotu.Location = new System.Drawing.Point(2, 48);
            this.Enova_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_NazwaPodmiotu.Name = "Enova_NazwaPodmiotu";
            this.Enova_NazwaPodmiotu.PasswordChar = '\0';
            this.Enova_NazwaPodmiotu.Size = new System.Drawing.Size(322, 23);
            this.Enova_NazwaPodmiotu.TabIndex = 11;
            this.Enova_NazwaPodmiotu.TextBox = "";
            this.Enova_NazwaPodmiotu.TextLength = 100;
            this.Enova_NazwaPodmiotu.ToolTip = "Nazwa podmiotu systemu księgowego - pokrywa się z nazwą bazy danych.";
            this.Enova_NazwaPodmiotu.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_Uzytkownik
            // 
            this.Enova_Uzytkownik.AutoScroll = true;
            this.Enova_Uzytkownik.CustomWidth = 140;
            this.Enova_Uzytkownik.DefaultValue = "";
            this.Enova_Uzytkownik.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_Uzytkownik.IsDecimal = false;
            this.Enova_Uzytkownik.IsPath = false;
            this.Enova_Uzytkownik.IsRequired = false;
            this.Enova_Uzytkownik.Label = "Użytkownik";
            this.Enova_Uzytkownik.Location = new System.Drawing.Point(330, 48);
            this.Enova_Uzytkownik.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_Uzytkownik.Name = "Enova_Uzytkownik";
            this.Enova_Uzytkownik.PasswordChar = '\0';
            this.Enova_Uzytkownik.Size = new System.Drawing.Size(231, 23);
            this.Enova_Uzytkownik.TabIndex = 12;
            this.Enova_Uzytkownik.TextBox = "";
            this.Enova_Uzytkownik.TextLength = 100;
            this.Enova_Uzytkownik.ToolTip = "Użytkownik systemu księgowego którego uprawnienia będą użyte do wprowadzania dokumentów sprzedaży ze sklepu. Dobrą praktyką jest założenie użytkownika o nazwie np. Sklep Internetowy.";
            this.Enova_Uzytkownik.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_BazaLogin
            // 
            this.Enova_BazaLogin.AutoScroll = true;
            this.Enova_BazaLogin.CustomWidth = 140;
            this.Enova_BazaLogin.DefaultValue = "";
            this.Enova_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_BazaLogin.IsDecimal = false;
            this.Enova_BazaLogin.IsPath = false;
            this.Enova_BazaLogin.IsRequired = false;
            this.Enova_BazaLogin.Label = "Login";
            this.Enova_BazaLogin.Location = new System.Drawing.Point(330, 19);
            this.Enova_BazaLogin.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_BazaLogin.Name = "Enova_BazaLogin";
            this.Enova_BazaLogin.PasswordChar = '\0';
            this.Enova_BazaLogin.Size = new System.Drawing.Size(231, 23);
            this.Enova_BazaLogin.TabIndex = 9;
            this.Enova_BazaLogin.TextBox = "";
            this.Enova_BazaLogin.TextLength = 100;
            this.Enova_BazaLogin.ToolTip = "Login do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Enova_BazaLogin.ZalezneOdInnejKontrolki = false;
            this.Enova_BazaLogin.Load += new System.EventHandler(this.Enova_BazaLogin_Load);
            // 
            // Enova_BazaHaslo
            // 
            this.Enova_BazaHaslo.AutoScroll = true;
            this.Enova_BazaHaslo.CustomWidth = 140;
            this.Enova_BazaHaslo.DefaultValue = "";
            this.Enova_BazaHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_BazaHaslo.IsDecimal = false;
            this.Enova_BazaHaslo.IsPath = false;
            this.Enova_BazaHaslo.IsRequired = false;
            this.Enova_BazaHaslo.Label = "Hasło";
            this.Enova_BazaHaslo.Location = new System.Drawing.Point(590, 19);
            this.Enova_BazaHaslo.MinimumSize = new System.Drawing.Size(90, 0);
            this.Enova_BazaHaslo.Name = "Enova_BazaHaslo";
            this.Enova_BazaHaslo.PasswordChar = '*';
            this.Enova_BazaHaslo.Size = new System.Drawing.Size(250, 23);
            this.Enova_BazaHaslo.TabIndex = 10;
            this.Enova_BazaHaslo.TextBox = "";
            this.Enova_BazaHaslo.TextLength = 100;
            this.Enova_BazaHaslo.ToolTip = "Hasło do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Enova_BazaHaslo.ZalezneOdInnejKontrolki = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Enova_NazwaPolaKategorii);
            this.groupBox2.Controls.Add(this.Enova_StanyRodzaj);
            this.groupBox2.Controls.Add(this.Enova_AtrybutNazwaNaSklep);
            this.groupBox2.Controls.Add(this.Enova_StanMinimalny);
            this.groupBox2.Controls.Add(this.Enova_NazwaProduktowNaSklep);
            this.groupBox2.Controls.Add(this.Enova_NazwaPolaProducent);
            this.groupBox2.Controls.Add(this.Enova_NazwaPolaRodzina);
            this.groupBox2.Controls.Add(this.Enova_PolaWlasneIRozszerzone);
            this.groupBox2.Controls.Add(this.Enova_NazwaCeny);
            this.groupBox2.Controls.Add(this.Enova_NazwaMagazynu);
            this.groupBox2.Location = new System.Drawing.Point(0, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(857, 171);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opcje odczytu";
            // 
            // Enova_NazwaPolaKategorii
            // 
            this.Enova_NazwaPolaKategorii.BlockVisibility = false;
            this.Enova_NazwaPolaKategorii.CustomWidth = 190;
            this.Enova_NazwaPolaKategorii.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_NazwaPolaKategorii.IsRequired = false;
            this.Enova_NazwaPolaKategorii.Label = "Nazwa Pola Kategorii";
            this.Enova_NazwaPolaKategorii.Location = new System.Drawing.Point(7, 80);
            this.Enova_NazwaPolaKategorii.MinimumSize = new System.Drawing.Size(220, 26);
            this.Enova_NazwaPolaKategorii.Name = "Enova_NazwaPolaKategorii";
            this.Enova_NazwaPolaKategorii.SelectedItems = "";
            this.Enova_NazwaPolaKategorii.Separator = ';';
            this.Enova_NazwaPolaKategorii.Size = new System.Drawing.Size(419, 26);
            this.Enova_NazwaPolaKategorii.TabIndex = 34;
            this.Enova_NazwaPolaKategorii.ToolTip = "Atrybut z którego pobierana jest kategoria towaru";
            this.Enova_NazwaPolaKategorii.Load += new System.EventHandler(this.Enova_NazwaPolaKategorii_Load);
            // 
            // Enova_StanyRodzaj
            // 
            this.Enova_StanyRodzaj.BlockVisibility = false;
            this.Enova_StanyRodzaj.CustomWidth = 200;
            this.Enova_StanyRodzaj.DefaultValue = "stan razem";
            this.Enova_StanyRodzaj.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_StanyRodzaj.IsRequired = true;
            this.Enova_StanyRodzaj.Label = "Rodzaj eksportowanych stanów";
            this.Enova_StanyRodzaj.Location = new System.Drawing.Point(452, 106);
            this.Enova_StanyRodzaj.MinimumSize = new System.Drawing.Size(220, 26);
            this.Enova_StanyRodzaj.Name = "Enova_StanyRodzaj";
            this.Enova_StanyRodzaj.SelectedIndex = -1;
            this.Enova_StanyRodzaj.SelectedItem = "";
            this.Enova_StanyRodzaj.Size = new System.Drawing.Size(398, 26);
            this.Enova_StanyRodzaj.TabIndex = 34;
            this.Enova_StanyRodzaj.ToolTip = "";
            // 
            // Enova_AtrybutNazwaNaSklep
            // 
            this.Enova_AtrybutNazwaNaSklep.AutoScroll = true;
            this.Enova_AtrybutNazwaNaSklep.BlockVisibility = true;
            this.Enova_AtrybutNazwaNaSklep.CustomWidth = 150;
            this.Enova_AtrybutNazwaNaSklep.DefaultValue = null;
            this.Enova_AtrybutNazwaNaSklep.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_AtrybutNazwaNaSklep.IsRequired = false;
            this.Enova_AtrybutNazwaNaSklep.Label = "Atrybut z którego pobierać nazwę towaru";
            this.Enova_AtrybutNazwaNaSklep.Location = new System.Drawing.Point(452, 135);
            this.Enova_AtrybutNazwaNaSklep.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_AtrybutNazwaNaSklep.Name = "Enova_AtrybutNazwaNaSklep";
            this.Enova_AtrybutNazwaNaSklep.SelectedIndex = -1;
            this.Enova_AtrybutNazwaNaSklep.SelectedItem = "";
            this.Enova_AtrybutNazwaNaSklep.Size = new System.Drawing.Size(398, 26);
            this.Enova_AtrybutNazwaNaSklep.TabIndex = 33;
            this.Enova_AtrybutNazwaNaSklep.ToolTip = "Uwaga! Zobacz opcję 'Nazwa towarów na sklep' !!";
            this.Enova_AtrybutNazwaNaSklep.Visible = false;
            // 
            // Enova_StanMinimalny
            // 
            this.Enova_StanMinimalny.CustomWidth = 150;
            this.Enova_StanMinimalny.DefaultValue = "0";
            this.Enova_StanMinimalny.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_StanMinimalny.IsDecimal = false;
            this.Enova_StanMinimalny.IsPath = false;
            this.Enova_StanMinimalny.IsRequired = false;
            this.Enova_StanMinimalny.Label = "Stan minimalny";
            this.Enova_StanMinimalny.Location = new System.Drawing.Point(452, 51);
            this.Enova_StanMinimalny.MinimumSize = new System.Drawing.Size(220, 26);
            this.Enova_StanMinimalny.Name = "Enova_StanMinimalny";
            this.Enova_StanMinimalny.PasswordChar = '\0';
            this.Enova_StanMinimalny.Size = new System.Drawing.Size(398, 26);
            this.Enova_StanMinimalny.TabIndex = 27;
            this.Enova_StanMinimalny.TextBox = "0";
            this.Enova_StanMinimalny.TextLength = 100;
            this.Enova_StanMinimalny.ToolTip = "";
            this.Enova_StanMinimalny.ZalezneOdInnejKontrolki = false;
            // 
            // Enova_NazwaProduktowNaSklep
            // 
            this.Enova_NazwaProduktowNaSklep.AutoScroll = true;
            this.Enova_NazwaProduktowNaSklep.BlockVisibility = false;
            this.Enova_NazwaProduktowNaSklep.CustomWidth = 150;
            this.Enova_NazwaProduktowNaSklep.DefaultValue = "Pole nazwa w towarze";
            this.Enova_NazwaProduktowNaSklep.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_NazwaProduktowNaSklep.IsRequired = true;
            this.Enova_NazwaProduktowNaSklep.Label = "Nazwa towarów";
            this.Enova_NazwaProduktowNaSklep.Location = new System.Drawing.Point(7, 138);
            this.Enova_NazwaProduktowNaSklep.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_NazwaProduktowNaSklep.Name = "Enova_NazwaProduktowNaSklep";
            this.Enova_NazwaProduktowNaSklep.SelectedIndex = -1;
            this.Enova_NazwaProduktowNaSklep.SelectedItem = "";
            this.Enova_NazwaProduktowNaSklep.Size = new System.Drawing.Size(419, 23);
            this.Enova_NazwaProduktowNaSklep.TabIndex = 32;
            this.Enova_NazwaProduktowNaSklep.ToolTip = "Sposób pobierania nazwy towarów na sklep";
            this.Enova_NazwaProduktowNaSklep.SelectedItemChanged += new System.EventHandler(this.Enova_NazwaProduktowNaSklep_SelectedItemChanged);
            this.Enova_NazwaProduktowNaSklep.Load += new System.EventHandler(this.Enova_NazwaProduktowNaSklep_Load);
            // 
            // Enova_NazwaPolaProducent
            // 
            this.Enova_NazwaPolaProducent.AutoScroll = true;
            this.Enova_NazwaPolaProducent.BlockVisibility = false;
            this.Enova_NazwaPolaProducent.CustomWidth = 150;
            this.Enova_NazwaPolaProducent.DefaultValue = "";
            this.Enova_NazwaPolaProducent.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Enova_NazwaPolaProducent.IsRequired = false;
            this.Enova_NazwaPolaProducent.Label = "Pole producenta";
            this.Enova_NazwaPolaProducent.Location = new System.Drawing.Point(452, 80);
            this.Enova_NazwaPolaProducent.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_NazwaPolaProducent.Name = "Enova_NazwaPolaProducent";
            this.Enova_NazwaPolaProducent.SelectedIndex = -1;
            this.Enova_NazwaPolaProducent.SelectedItem = "";
            this.Enova_NazwaPolaProducent.Size = new System.Drawing.Size(398, 23);
            this.Enova_NazwaPolaProducent.TabIndex = 26;
            this.Enova_NazwaPolaProducent.ToolTip = "Atrybut z którego pobierany jest producent towaru";
            // 
            // Enova_NazwaPolaRodzina
            // 
            this.Enova_NazwaPolaRodzina.AutoScroll = true;
            this.Enova_NazwaPolaRodzina.BlockVisibility = false;
            this.Enova_NazwaPolaRodzina.CustomWidth = 150;
            this.Enova_NazwaPolaRodzina.DefaultValue = "";
            this.Enova_NazwaPolaRodzina.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Enova_NazwaPolaRodzina.IsRequired = false;
            this.Enova_NazwaPolaRodzina.Label = "Rodzina";
            this.Enova_NazwaPolaRodzina.Location = new System.Drawing.Point(7, 109);
            this.Enova_NazwaPolaRodzina.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_NazwaPolaRodzina.Name = "Enova_NazwaPolaRodzina";
            this.Enova_NazwaPolaRodzina.SelectedIndex = -1;
            this.Enova_NazwaPolaRodzina.SelectedItem = "";
            this.Enova_NazwaPolaRodzina.Size = new System.Drawing.Size(419, 23);
            this.Enova_NazwaPolaRodzina.TabIndex = 25;
            this.Enova_NazwaPolaRodzina.ToolTip = "Atrybut z którego pobierana jest rodzina towaru";
            // 
            // Enova_PolaWlasneIRozszerzone
            // 
            this.Enova_PolaWlasneIRozszerzone.BlockVisibility = false;
            this.Enova_PolaWlasneIRozszerzone.CustomWidth = 150;
            this.Enova_PolaWlasneIRozszerzone.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_PolaWlasneIRozszerzone.IsRequired = false;
            this.Enova_PolaWlasneIRozszerzone.Label = "Pola do eksportu";
            this.Enova_PolaWlasneIRozszerzone.Location = new System.Drawing.Point(452, 19);
            this.Enova_PolaWlasneIRozszerzone.MinimumSize = new System.Drawing.Size(220, 26);
            this.Enova_PolaWlasneIRozszerzone.Name = "Enova_PolaWlasneIRozszerzone";
            this.Enova_PolaWlasneIRozszerzone.SelectedItems = "";
            this.Enova_PolaWlasneIRozszerzone.Separator = ';';
            this.Enova_PolaWlasneIRozszerzone.Size = new System.Drawing.Size(398, 26);
            this.Enova_PolaWlasneIRozszerzone.TabIndex = 24;
            this.Enova_PolaWlasneIRozszerzone.ToolTip = "";
            // 
            // Enova_NazwaCeny
            // 
            this.Enova_NazwaCeny.AutoScroll = true;
            this.Enova_NazwaCeny.BlockVisibility = false;
            this.Enova_NazwaCeny.CustomWidth = 150;
            this.Enova_NazwaCeny.DefaultValue = null;
            this.Enova_NazwaCeny.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_NazwaCeny.IsRequired = true;
            this.Enova_NazwaCeny.Label = "Cena główna";
            this.Enova_NazwaCeny.Location = new System.Drawing.Point(5, 51);
            this.Enova_NazwaCeny.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_NazwaCeny.Name = "Enova_NazwaCeny";
            this.Enova_NazwaCeny.SelectedIndex = -1;
            this.Enova_NazwaCeny.SelectedItem = "";
            this.Enova_NazwaCeny.Size = new System.Drawing.Size(419, 23);
            this.Enova_NazwaCeny.TabIndex = 11;
            this.Enova_NazwaCeny.ToolTip = "Poziom ceny który będzie wysyłany do sklepu";
            // 
            // Enova_NazwaMagazynu
            // 
            this.Enova_NazwaMagazynu.BlockVisibility = false;
            this.Enova_NazwaMagazynu.CustomWidth = 150;
            this.Enova_NazwaMagazynu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_NazwaMagazynu.IsRequired = false;
            this.Enova_NazwaMagazynu.Label = "Symbole magazynów";
            this.Enova_NazwaMagazynu.Location = new System.Drawing.Point(6, 19);
            this.Enova_NazwaMagazynu.MinimumSize = new System.Drawing.Size(220, 26);
            this.Enova_NazwaMagazynu.Name = "Enova_NazwaMagazynu";
            this.Enova_NazwaMagazynu.SelectedItems = "";
            this.Enova_NazwaMagazynu.Separator = ';';
            this.Enova_NazwaMagazynu.Size = new System.Drawing.Size(419, 26);
            this.Enova_NazwaMagazynu.TabIndex = 0;
            this.Enova_NazwaMagazynu.ToolTip = "";
            this.Enova_NazwaMagazynu.Load += new System.EventHandler(this.Enova_NazwaMagazynu_Load);
            // 
            // Enova_OpcjeZapisuDanych
            // 
            this.Enova_OpcjeZapisuDanych.Controls.Add(this.Enova_SprawdzajKlientaPoNIPBezKresek);
            this.Enova_OpcjeZapisuDanych.Controls.Add(this.Enova_TypDokumentuWstawianegoDoSystemu);
            this.Enova_OpcjeZapisuDanych.Controls.Add(this.Enova_StatusDokumentu);
            this.Enova_OpcjeZapisuDanych.Controls.Add(this.Enova_PrefixSymboluKontrahenta);
            this.Enova_OpcjeZapisuDanych.Location = new System.Drawing.Point(0, 303);
            this.Enova_OpcjeZapisuDanych.Name = "Enova_OpcjeZapisuDanych";
            this.Enova_OpcjeZapisuDanych.Size = new System.Drawing.Size(857, 104);
            this.Enova_OpcjeZapisuDanych.TabIndex = 18;
            this.Enova_OpcjeZapisuDanych.TabStop = false;
            this.Enova_OpcjeZapisuDanych.Text = "Opcje zapisu danych";
            // 
            // Enova_SprawdzajKlientaPoNIPBezKresek
            // 
            this.Enova_SprawdzajKlientaPoNIPBezKresek.AutoSize = true;
            this.Enova_SprawdzajKlientaPoNIPBezKresek.Location = new System.Drawing.Point(432, 47);
            this.Enova_SprawdzajKlientaPoNIPBezKresek.Name = "Enova_SprawdzajKlientaPoNIPBezKresek";
            this.Enova_SprawdzajKlientaPoNIPBezKresek.Size = new System.Drawing.Size(247, 17);
            this.Enova_SprawdzajKlientaPoNIPBezKresek.TabIndex = 33;
            this.Enova_SprawdzajKlientaPoNIPBezKresek.Text = "Sprawdzaj nr NIP tylko po cyfrach (bez kresek)";
            this.Enova_SprawdzajKlientaPoNIPBezKresek.UseVisualStyleBackColor = true;
            // 
            // Enova_TypDokumentuWstawianegoDoSystemu
            // 
            this.Enova_TypDokumentuWstawianegoDoSystemu.AutoScroll = true;
            this.Enova_TypDokumentuWstawianegoDoSystemu.BlockVisibility = false;
            this.Enova_TypDokumentuWstawianegoDoSystemu.CustomWidth = 200;
            this.Enova_TypDokumentuWstawianegoDoSystemu.DefaultValue = "Wywołaj skutek magazynowy";
            this.Enova_TypDokumentuWstawianegoDoSystemu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_TypDokumentuWstawianegoDoSystemu.IsRequired = true;
            this.Enova_TypDokumentuWstawianegoDoSystemu.Label = "Typ dokumentu";
            this.Enova_TypDokumentuWstawianegoDoSystemu.Location = new System.Drawing.Point(432, 19);
            this.Enova_TypDokumentuWstawianegoDoSystemu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_TypDokumentuWstawianegoDoSystemu.Name = "Enova_TypDokumentuWstawianegoDoSystemu";
            this.Enova_TypDokumentuWstawianegoDoSystemu.SelectedIndex = -1;
            this.Enova_TypDokumentuWstawianegoDoSystemu.SelectedItem = "";
            this.Enova_TypDokumentuWstawianegoDoSystemu.Size = new System.Drawing.Size(418, 22);
            this.Enova_TypDokumentuWstawianegoDoSystemu.TabIndex = 32;
            this.Enova_TypDokumentuWstawianegoDoSystemu.ToolTip = "Status dokumentu zapisywanego do systemu księgowego";
            // 
            // Enova_StatusDokumentu
            // 
            this.Enova_StatusDokumentu.AutoScroll = true;
            this.Enova_StatusDokumentu.BlockVisibility = false;
            this.Enova_StatusDokumentu.CustomWidth = 150;
            this.Enova_StatusDokumentu.DefaultValue = "Bufor";
            this.Enova_StatusDokumentu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Enova_StatusDokumentu.IsRequired = true;
            this.Enova_StatusDokumentu.Label = "Status dokumentu";
            this.Enova_StatusDokumentu.Location = new System.Drawing.Point(6, 19);
            this.Enova_StatusDokumentu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_StatusDokumentu.Name = "Enova_StatusDokumentu";
            this.Enova_StatusDokumentu.SelectedIndex = -1;
            this.Enova_StatusDokumentu.SelectedItem = "";
            this.Enova_StatusDokumentu.Size = new System.Drawing.Size(420, 22);
            this.Enova_StatusDokumentu.TabIndex = 26;
            this.Enova_StatusDokumentu.ToolTip = "Status dokumentu zapisywanego do systemu księgowego";
            // 
            // Enova_PrefixSymboluKontrahenta
            // 
            this.Enova_PrefixSymboluKontrahenta.AutoScroll = true;
            this.Enova_PrefixSymboluKontrahenta.CustomWidth = 150;
            this.Enova_PrefixSymboluKontrahenta.DefaultValue = "";
            this.Enova_PrefixSymboluKontrahenta.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Enova_PrefixSymboluKontrahenta.IsDecimal = false;
            this.Enova_PrefixSymboluKontrahenta.IsPath = false;
            this.Enova_PrefixSymboluKontrahenta.IsRequired = false;
            this.Enova_PrefixSymboluKontrahenta.Label = "Prefix symbolu kontrahenta";
            this.Enova_PrefixSymboluKontrahenta.Location = new System.Drawing.Point(6, 47);
            this.Enova_PrefixSymboluKontrahenta.MinimumSize = new System.Drawing.Size(231, 0);
            this.Enova_PrefixSymboluKontrahenta.Name = "Enova_PrefixSymboluKontrahenta";
            this.Enova_PrefixSymboluKontrahenta.PasswordChar = '\0';
            this.Enova_PrefixSymboluKontrahenta.Size = new System.Drawing.Size(420, 22);
            this.Enova_PrefixSymboluKontrahenta.TabIndex = 31;
            this.Enova_PrefixSymboluKontrahenta.TextBox = "";
            this.Enova_PrefixSymboluKontrahenta.TextLength = 10;
            this.Enova_PrefixSymboluKontrahenta.ToolTip = "";
            this.Enova_PrefixSymboluKontrahenta.ZalezneOdInnejKontrolki = false;
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Enova_OpcjeZapisuDanych);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(863, 410);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.Enova_OpcjeZapisuDanych.ResumeLayout(false);
            this.Enova_OpcjeZapisuDanych.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button Enova_PrzeglądajKatalog;
        private Evrotec.CustomTextBox Enova_Haslo;
        private Evrotec.CustomTextBox Enova_Uzytkownik;
        /// <summary>
        /// Checked for emptiness in the database-test catch together with the company name.
        /// </summary>
        private Evrotec.CustomTextBox Enova_BazaHaslo;
        private Evrotec.CustomTextBox Enova_BazaLogin;
        private Evrotec.CustomTextBox Enova_NazwaPodmiotu;
        private Evrotec.CustomTextBox Enova_BazaSerwer;
        /// <summary>
        /// Read by the executable check and filled by the browse and find buttons, but ZastosujDane
        /// does not copy it into the configuration.
        /// </summary>
        private Evrotec.CustomTextBox Enova_Katalog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// A check-box combo whose SelectedItems string must be non-empty for the test to pass.
        /// </summary>
        private Evrotec.CustomCheckBoxComboBox Enova_NazwaMagazynu;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Its selection is written to NazwaCenyDoEksportuNaSklep only when the test finds the name
        /// among the price names.
        /// </summary>
        private Evrotec.CustomComboBox Enova_NazwaCeny;
        /// <summary>
        /// Hidden and disabled by WczytajDodatkoweUstawienia unless order synchronization is on.
        /// </summary>
        private System.Windows.Forms.GroupBox Enova_OpcjeZapisuDanych;
        private Evrotec.CustomComboBox Enova_StatusDokumentu;
        private Evrotec.CustomTextBox Enova_PrefixSymboluKontrahenta;
        /// <summary>
        /// Starts hidden in the designer; it becomes visible only when the product name source is
        /// set to index 1.
        /// </summary>
        private Evrotec.CustomComboBox Enova_AtrybutNazwaNaSklep;
        /// <summary>
        /// Its selected index decides whether the attribute picker below is shown.
        /// </summary>
        private Evrotec.CustomComboBox Enova_NazwaProduktowNaSklep;
        private Evrotec.CustomCheckBoxComboBox Enova_PolaWlasneIRozszerzone;
        private Evrotec.CustomComboBox Enova_NazwaPolaProducent;
        private Evrotec.CustomComboBox Enova_NazwaPolaRodzina;
        private Evrotec.CustomTextBox Enova_StanMinimalny;
        /// <summary>
        /// Must have a selection only when order synchronization is on; it is disabled otherwise.
        /// </summary>
        private Evrotec.CustomComboBox Enova_TypDokumentuWstawianegoDoSystemu;
        private Evrotec.CustomComboBox Enova_StanyRodzaj;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox Enova_SprawdzajKlientaPoNIPBezKresek;
        private Evrotec.CustomCheckBoxComboBox Enova_NazwaPolaKategorii;
    }
}
