// Automatic mode (the "/auto" switch: the sync button's jobs with no dialog, then the program closes),
// the idle countdown and the service menu (Debug > Menu serwisowe).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy.GUI;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class AutoTrybTests : TestZamowien
    {
        /// <summary>
        /// Program.AutoTryb is static, so it outlives a test that runs Main with the auto switch;
        /// it is reset here before the base cleanup so later tests do not start in automatic mode.
        /// </summary>
        public override void Dispose()
        {
            Program.AutoTryb = false;
            base.Dispose();
        }

        [Fact]
        public void ProgramZPrzelacznikiemAutoImportujeZamowieniaWysylaCenyIStanyIKonczy()
        {
            UstawEnove();
            using (var sklep = new SerwerSklepu())
            using (var dostawy = new ObslugaOkien<Sposób_dostawy>(d => d.Close()))
            {
                // The payment mapping is saved in the profile database before Main runs, because
                // Main reads the profile's settings itself.
                K.DodajUaktualnijUstawienieWBazie("SydemexSklep_Platnosci", "Przelew,Przelew", false);
                sklep.DodajZamowienie(SerwerSklepu.Zamowienie("1", "WIE-1"));
                // Order "2" is given a delivery by ZDostawa; the assertions below expect it to end
                // in the shop's error list while the delivery dialog handler sees no window at
                // all.
                sklep.DodajZamowienie(ZDostawa(SerwerSklepu.Zamowienie("2", "MLO-1")));

                // Main is private and static, so it is called by reflection with the profile name
                // and the automatic-mode argument; Invoke returns only after the whole run,
                // including closing, is over.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { K.NazwaProfilu, Program.ArgumentTrybuAutomatycznego } });

                // Zero delivery dialogs shows that automatic mode never asked the user anything.
                Assert.Equal(0, dostawy.Ile);
                Assert.Equal(new[] { "1" }, sklep.Potwierdzenia().Select(p => p.ID));
                Assert.Equal("1", (string)DokumentyEnovy.Single().Attribute("NumerObcy"));
                Assert.Equal("2", sklep.Bledy().Single().ID);
                var wiertarka = sklep.Produkty().Single(p => p.Element("indeks").Value == "WIE-1");
                // WIE-1's stock and price come from the sync run; commas are swapped for dots so
                // the check does not depend on the culture's decimal separator.
                Assert.Equal(new[] { "7.00", "123.00" }, new[] { "ilosc", "cena_brutto" }.Select(e => wiertarka.Element(e).Value.Replace(',', '.')));
                // Providerzy being null after Main returns shows the run released its modules
                // before ending.
                Assert.Null(Program.Providerzy);
            }
        }

        [Fact]
        public void OdliczaniePrzerwaneZostawiaProgramAPoCzasieGoZamyka()
        {
            using (var okno = new Form1())
            {
                okno.Show();
                // The timer is a private field of the form, read by reflection.
                var zegar = KonfiguracjaTests.Kontrolka<Timer>(okno, "timerWylaczania");
                // The handler presses the countdown dialog's only button, which interrupts it; the
                // window must stay visible and the timer stay enabled, so the idle countdown can
                // start again later.
                using (new ObslugaOkien<OdliczanieDoZamkniecia>(d => d.Controls.OfType<Button>().Single().PerformClick()))
                    TickZegara(okno);
                Assert.True(okno.Visible);
                Assert.True(zegar.Enabled);
            }

            // Jak w Program.Main: koniec odliczania zamyka okno główne (z jego sprzątaniem) i kończy pętlę programu.
            var program = new System.Threading.Thread(() =>
            {
                using (var okno = new Form1())
                using (new ObslugaOkien<OdliczanieDoZamkniecia>(d => d.PozostaloSekund = 1))
                {
                    // An interval of 1 ms makes the shutdown timer fire almost at once, and the
                    // handler sets PozostaloSekund to 1, so the countdown ends with no real wait.
                    KonfiguracjaTests.Kontrolka<Timer>(okno, "timerWylaczania").Interval = 1;
                    Application.Run(okno);
                }
            }) { IsBackground = true };
            // A WinForms message loop needs a single-threaded apartment, which must be set before
            // Start.
            program.SetApartmentState(System.Threading.ApartmentState.STA);
            program.Start();
            // Join waits at most 30 s; false means Application.Run never returned after the
            // countdown ran out.
            Assert.True(program.Join(30000), "pętla programu nie skończyła się po odliczaniu");
            Assert.Null(Program.Providerzy);
        }

        static void TickZegara(Form1 okno)
        {
            // The tick handler is private; calling it by reflection with a null sender simulates
            // one tick without waiting for the timer.
            typeof(Form1).GetMethod("timerWylaczania_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void MenuSerwisoweUruchamiaZadaniaZWybranegoPliku()
        {
            UstawEnove();
            using (var sklep = new SerwerSklepu())
            {
                K.DodajUaktualnijUstawienieWBazie("SydemexSklep_Platnosci", "Przelew,Przelew", false);
                sklep.DodajZamowienie(SerwerSklepu.Zamowienie("7", "WIE-1"));
                var oferta = Path.Combine(KatalogTestu, "oferta.xml");
                // The offer file holds three products: KUB-1 is complete, while the second has a
                // non-numeric id and no gross price and the third has no net price; only KUB-1 is
                // checked afterwards.
                File.WriteAllText(oferta, "<produkty><produkt><id>9</id><indeks>KUB-1</indeks><nazwa>Kubek</nazwa><kategoria>Kuchnia</kategoria><cena_netto>10</cena_netto><cena_brutto>12</cena_brutto><ilosc>5</ilosc></produkt>" +
                    "<produkt><id>K-2</id><indeks>KUB-2</indeks><cena_netto>10</cena_netto></produkt><produkt><id>10</id><indeks>KUB-3</indeks><cena_brutto>12</cena_brutto></produkt></produkty>");
                // The service menu is built here without Main, so the modules are loaded
                // explicitly before its jobs run.
                Program.ZaladujModuly();
                using (var okno = new Form1())
                using (var menu = new Menu_testowe(okno))
                {
                    okno.Show();
                    menu.Show();
                    var plik = KonfiguracjaTests.Kontrolka<TextBox>(menu, "Plik");
                    plik.Text = oferta;
                    Przycisk(menu, "Wyślij pełną ofertę z pliku").PerformClick();
                    // The same file box is then pointed at an orders file holding order "7",
                    // written before the import button is clicked.
                    plik.Text = Path.Combine(KatalogTestu, "zamowienia.xml");
                    File.WriteAllText(plik.Text, "<zamowienia>" + SerwerSklepu.Zamowienie("7", "WIE-1") + "</zamowienia>");
                    Przycisk(menu, "Importuj zamówienia z pliku").PerformClick();
                    Przycisk(menu, "Wyślij ceny i stany").PerformClick();

                    // Each menu job writes its own line to the main window's log, which is what
                    // the next three assertions look for.
                    var log = KonfiguracjaTests.Kontrolka<Control>(okno, "log").Text;
                    Assert.Contains("Menu serwisowe: wysłanie pełnej oferty z pliku " + oferta, log);
                    Assert.Contains("Menu serwisowe: import zamówień z pliku " + plik.Text, log);
                    Assert.Contains("Menu serwisowe: wysłanie cen i stanów", log);
                }
                // The KUB-1 stock in the shop shows the offer file was sent, while WIE-1's stock
                // and the confirmed order 7 show the other two jobs ran.
                Assert.Equal("5", sklep.Produkty().Single(p => p.Element("indeks").Value == "KUB-1").Element("ilosc").Value);
                Assert.Equal("7", (string)DokumentyEnovy.Single().Attribute("NumerObcy"));
                Assert.Equal("7", sklep.Potwierdzenia().Single().ID);
                Assert.Equal("7.00", sklep.Produkty().Single(p => p.Element("indeks").Value == "WIE-1").Element("ilosc").Value.Replace(',', '.'));
            }
        }

        static Button Przycisk(Form okno, string tekst)
        {
            // Buttons are searched only inside the menu form's first child control; Single throws
            // when no button or more than one has that text.
            return okno.Controls[0].Controls.OfType<Button>().Single(b => b.Text == tekst);
        }
    }
}
