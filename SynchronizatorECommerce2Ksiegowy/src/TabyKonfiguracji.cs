/*
 * The settings dialog (Program > Konfiguracja). The general tab chooses the shop module and the
 * accounting modules loaded at the next start, the sync options and the settings no module tab
 * holds; each loaded module adds its own tab with a test button. Every settings control is loaded
 * and saved under its Name, the key of the setting; the controls' Valitate guards saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evrotec;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;

namespace SynchronizatorECommerce2Ksiegowy
{
    public partial class TabyKonfiguracji : Form
    {
        readonly List<ITabTest> tabyModulow = new List<ITabTest>();

        public TabyKonfiguracji()
        {
            InitializeComponent();
            foreach (var sklep in ObslugaModulow.PobierzListeModulowZTypem<ISklep>())
                TypSklepu.AddItem(new WpisUstawienia(sklep.Nazwa, sklep.Nazwa));
            foreach (var modul in ObslugaModulow.PobierzListeModulowZTypem<IProviderKsiegowy>())
                ModulyKsiegowe.AddItem(new WpisUstawienia(modul.Nazwa, modul.Nazwa));
            foreach (var opcja in global::SynchronizatorECommerce2Ksiegowy.UstawieniaSynchronizacji.DostepneOpcje)
                this.UstawieniaSynchronizacji.AddItem(opcja.PobierzWpisUstawienia());
            foreach (var lista in new[] { UzywajKazdegoZnakuJakoSeparatora, EksportowanieZdjecZSystemuKsiegowegoNaSklep, PrzestanImportowacPoBledzie,
                PobierajWszystkieZamowienia, DodajTowaryDoZamowieniaZZerowaCena, CzyMozeDzialacWWieluWatkach,
                PakowaćPlikiPrzedWysłaniemNaSerwerSklepu, UsunDomyslneOpisyZERP, CzyAktywneLaczenieProduktow })
            {
                lista.AddItem(new WpisUstawienia("Nie", 0));
                lista.AddItem(new WpisUstawienia("Tak", 1));
            }
            PoleDoIndexuMalaPaczka.AddItem(new WpisUstawienia("Symbol", "symbol"));
            PoleDoIndexuMalaPaczka.AddItem(new WpisUstawienia("Kod kreskowy", "ean"));
            foreach (LaczenieDanychPoCzym pole in Enum.GetValues(typeof(LaczenieDanychPoCzym)))
                PoCzymLaczycDane.AddItem(new WpisUstawienia(pole.ToString(), (int)pole));
            // Without a stored choice the options switched on by default are shown.
            this.UstawieniaSynchronizacji.SelectedItems = string.Join(";", Konfiguracja.Instancja.UstawieniaSynchronizacji);
            WczytajKontrolki(zakladkaOgolne.Controls);

            if (Program.ProviderSklepowy != null)
                DodajZakladkeModulu(Program.ProviderSklepowy.Nazwa, Program.ProviderSklepowy);
            foreach (var provider in Program.Providerzy)
                DodajZakladkeModulu(provider.Key, provider.Value);
        }

        /// <summary>
        /// A tab with the module's settings tabs and a test button. The module's lists are filled
        /// before the stored values are set, so a stored choice finds its entry.
        /// </summary>
        void DodajZakladkeModulu(string nazwa, IModulSync modul)
        {
            var zakladka = new TabPage(nazwa) { Name = "zakladka" + nazwa };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            var dol = new Panel { Dock = DockStyle.Bottom, Height = 110 };
            var status = new Label { Name = "status" + nazwa, Dock = DockStyle.Top, Height = 20 };
            var log = new TextBox { Name = "log" + nazwa, Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            var testuj = new Button { Name = "testuj" + nazwa, Text = "Testuj", Dock = DockStyle.Left, Width = 90 };
            var taby = new List<ITabTest>();
            foreach (var tab in modul.PobierzTabyKonfiguracja())
            {
                panel.Controls.Add(tab);
                var test = tab as ITabTest;
                if (test != null)
                {
                    test.NazwaProvidera(nazwa);
                    test.PrzeładujFormatke();
                    test.WczytajDodatkoweUstawienia();
                    taby.Add(test);
                }
                WczytajKontrolki(tab.Controls);
            }
            testuj.Click += (s, e) => Testuj(taby, status, log);
            dol.Controls.Add(log);
            dol.Controls.Add(testuj);
            dol.Controls.Add(status);
            zakladka.Controls.Add(panel);
            zakladka.Controls.Add(dol);
            zakladki.TabPages.Add(zakladka);
            tabyModulow.AddRange(taby);
        }

        void Testuj(List<ITabTest> taby, Label status, TextBox log)
        {
            var testowanie = new Testowanie();
            Cursor = Cursors.WaitCursor;
            foreach (var tab in taby)
            {
                try
                {
                    if (!tab.TestujCechyIPola(testowanie))
                        testowanie.Fail();
                }
                catch (Exception ex)
                {
                    testowanie.Log = ex.Message;
                    testowanie.Fail();
                }
                if (testowanie.Nieudany)
                    break;
            }
            Cursor = Cursors.Default;
            status.Text = testowanie.Status + (testowanie.Nieudany ? " - błąd" : " - OK");
            log.Text = testowanie.Log;
        }

        void WczytajKontrolki(Control.ControlCollection kontrolki)
        {
            foreach (Control c in kontrolki)
            {
                string wartosc;
                Konfiguracja.Instancja.UstawieniaGlobalne.TryGetValue(c.Name, out wartosc);
                if (c is CustomTextBox)
                {
                    if (wartosc != null) ((CustomTextBox)c).TextBox = wartosc;
                }
                else if (c is CustomComboBox)
                    // Without a stored value (null) the list takes its DefaultValue.
                    ((CustomComboBox)c).SelectedItem = wartosc;
                else if (c is CustomCheckBoxComboBox)
                {
                    if (wartosc != null) ((CustomCheckBoxComboBox)c).SelectedItems = wartosc;
                }
                else if (c is CheckBox)
                {
                    if (wartosc != null) ((CheckBox)c).Checked = wartosc == true.ToString();
                }
                else if (c.HasChildren)
                    WczytajKontrolki(c.Controls);
            }
        }

        /// <summary>
        /// A list its module has not filled yet (no connection stored): it is neither checked nor
        /// saved, so its stored choice stays.
        /// </summary>
        static bool PustaLista(Control c)
        {
            return (c as CustomComboBox)?.Count() == 0 || (c as CustomCheckBoxComboBox)?.Count() == 0;
        }

        /// <summary>
        /// Checks every settings control the user can change and throws the first control's message.
        /// </summary>
        void SprawdzKontrolki(Control.ControlCollection kontrolki)
        {
            foreach (Control c in kontrolki)
            {
                if (PustaLista(c) || !c.Enabled)
                    continue;
                if (c is CustomTextBox)
                    ((CustomTextBox)c).Valitate();
                else if (c is CustomComboBox)
                    ((CustomComboBox)c).Valitate();
                else if (c is CustomCheckBoxComboBox)
                    ((CustomCheckBoxComboBox)c).Valitate();
                else if (c.HasChildren)
                    SprawdzKontrolki(c.Controls);
            }
        }

        void ZapiszKontrolki(Control.ControlCollection kontrolki)
        {
            foreach (Control c in kontrolki)
            {
                if (PustaLista(c))
                    continue;
                if (c is CustomTextBox)
                    Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie(c.Name, ((CustomTextBox)c).TextBox, false);
                else if (c is CustomComboBox)
                    Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie(c.Name, ((CustomComboBox)c).SelectedItem, false);
                else if (c is CustomCheckBoxComboBox)
                    Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie(c.Name, ((CustomCheckBoxComboBox)c).SelectedItems, false);
                else if (c is CheckBox)
                    Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie(c.Name, ((CheckBox)c).Checked.ToString(), false);
                else if (c.HasChildren)
                    ZapiszKontrolki(c.Controls);
            }
        }

        /// <summary>
        /// Saves every tab; a control that fails its check throws and nothing is saved.
        /// </summary>
        public void Zapisz()
        {
            SprawdzKontrolki(zakladki.Controls);
            ZapiszKontrolki(zakladki.Controls);
            foreach (var tab in tabyModulow)
                tab.ZapiszDodatkoweUstawienia();
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                Zapisz();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Konfiguracja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
