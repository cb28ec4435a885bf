// WF-Mag module (008), loaded the program's way. No SQL Server runs here: the server setting points at
// this machine, where nothing listens on the SQL Server port. SqlClient retries a refused connection
// until its timeout (15 s by default), so the server setting carries a short one.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class WFMagTests : TestZProfilem
    {
        /// <summary>
        /// The test compares K.SerwerBazyDanychSystemuKsiegowego with this exact string after the
        /// save and reload, so the part after the semicolon has to survive being stored as an
        /// ordinary setting.
        /// </summary>
        const string Serwer = "127.0.0.1;Connect Timeout=1";

        /// <summary>
        /// ModulyKsiegowe is stored with the last argument false and the connection settings with
        /// true. K.Prowajder is set before those calls, and ZaladujModuly runs last, after every
        /// setting is in the profile.
        /// </summary>
        IProviderKsiegowy ZaladujWFMag()
        {
            K.DodajUaktualnijUstawienieWBazie("ModulyKsiegowe", "WFMag", false);
            K.Prowajder = "WFMag";
            K.DodajUaktualnijUstawienieWBazie("BazaSerwer", Serwer, true);
            K.DodajUaktualnijUstawienieWBazie("BazaLogin", "sa", true);
            K.DodajUaktualnijUstawienieWBazie("NazwaPodmiotu", "WFMAG-TEST", true);
            Program.ZaladujModuly();
            // ZaladujModuly refills Program.Providerzy, which the base constructor emptied.
            // Indexing by "WFMag" throws KeyNotFoundException if the module did not load.
            var wfmag = Program.Providerzy["WFMag"];
            // The module keeps its connection in static fields; drop the one of an earlier test.
            wfmag.ZresetujProgram();
            return wfmag;
        }

        /// <summary>
        /// Controls.Find searches the whole subtree. Single throws when no control or more than one
        /// control has the name, so a renamed control fails the test at once rather than passing
        /// silently.
        /// </summary>
        static T Kontrolka<T>(Control okno, string nazwa) where T : Control
        {
            return (T)okno.Controls.Find(nazwa, true).Single();
        }

        [Fact]
        public void ZakladkaWOknieUstawienZapisujeIWczytujeUstawieniaAJejTestKonczySieBrakiemBazy()
        {
            ZaladujWFMag();
            using (var okno = new TabyKonfiguracji())
            {
                Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_Uzytkownik").TextBox = "SKLEP";
                Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_PoczatekKategorii").TextBox = @"Główna\Buty";
                Kontrolka<Evrotec.CustomComboBox>(okno, "WFMag_ObliczanieCenyWg").SelectedItem = "Brutto";
                Kontrolka<CheckBox>(okno, "WFMag_JesliBrakujacyTowarPrzerwijZamowienie").Checked = true;
                Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_NazwaFirmy").TextBox = "Firma";
                Kontrolka<Evrotec.CustomComboBox>(okno, "TypSklepu").SelectedItem = "Pusty";
                // Zapisz stores every field typed above in the profile. The window is disposed
                // before the reload, so the checks below see only what was saved.
                okno.Zapisz();
            }
            // The reload replaces the settings held in memory. K.Prowajder is set again
            // afterwards, before the module getters below are read.
            K.WczytajKonfiguracje();
            K.Prowajder = "WFMag";

            Assert.Equal(Serwer, K.SerwerBazyDanychSystemuKsiegowego);
            Assert.Equal("SKLEP", K.UzytkownikSystemuKsiegowego);
            Assert.Equal("Firma", K.NazwaFirmySystemuKsiegowegoBazyDanych);
            // PoczatekKategoriiDoEksportu is a sequence, so the one path typed into the field
            // comes back as a single-element array.
            Assert.Equal(new[] { @"Główna\Buty" }, K.PoczatekKategoriiDoEksportu);
            Assert.Equal("Brutto", K.ObliczanieCenyWg);
            Assert.True(K.JesliBrakujacyTowarPrzerwijZamowienie);

            // A new window must show the saved values, which proves the tab loads them when it
            // opens and does not rely on the earlier window.
            using (var okno = new TabyKonfiguracji())
            {
                Assert.Equal("SKLEP", Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_Uzytkownik").TextBox);
                Assert.Equal("Brutto", Kontrolka<Evrotec.CustomComboBox>(okno, "WFMag_ObliczanieCenyWg").SelectedItem);
                Assert.True(Kontrolka<CheckBox>(okno, "WFMag_JesliBrakujacyTowarPrzerwijZamowienie").Checked);

                // Find can return controls that are not tabs. OfType keeps the one that implements
                // ITabTest, and Single requires exactly one.
                var zakladka = okno.Controls.Find("TabKonfiguracja1", true).OfType<ITabTest>().Single();
                var testowanie = new Testowanie();
                // The connection test returns false and sets Nieudany. Its log opens with the
                // program's database message and carries the client's SNI error text after it.
                Assert.False(zakladka.TestujCechyIPola(testowanie));
                Assert.True(testowanie.Nieudany);
                Assert.StartsWith("Problem z bazą danych - sprawdź dane połączenia z bazą danych", testowanie.Log);
                Assert.Contains("SNI", testowanie.Log);

                // The test uses the server now on screen, not the connection of the previous test
                // (named pipes, which Mono's SqlClient refuses at once).
                Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_BazaSerwer").TextBox = "np:127.0.0.1";
                // Each attempt gets a new Testowanie, so each log holds only that attempt's
                // messages.
                testowanie = new Testowanie();
                Assert.False(zakladka.TestujCechyIPola(testowanie));
                Assert.Contains("named pipes", testowanie.Log);

                // With the company name cleared, the log ends with the missing-company message.
                // This holds even though the database check earlier in the same run also failed.
                Kontrolka<Evrotec.CustomTextBox>(okno, "WFMag_NazwaFirmy").TextBox = "";
                testowanie = new Testowanie();
                Assert.False(zakladka.TestujCechyIPola(testowanie));
                Assert.EndsWith("Brak firmy", testowanie.Log);
            }
        }

        [Fact]
        public void EksportZamowienieINIPIdaDoBazyWFMagIKoncząSieJejBrakiem()
        {
            var wfmag = ZaladujWFMag();
            // NazwaFirmy is set here because the settings window is not used in this test.
            K.DodajUaktualnijUstawienieWBazie("NazwaFirmy", "Firma", true);
            var towary = new DictionaryExt<int, Towar>();

            // Without NazwaMagazynu, the full export stops with the warehouse message. The type of
            // that exception is not checked, only its text.
            var blad = Assert.ThrowsAny<Exception>(() => wfmag.SaveFullXml(ref towary));
            Assert.StartsWith("Nie wybrano magazynu", blad.Message);

            K.DodajUaktualnijUstawienieWBazie("NazwaMagazynu", "1", true);
            // Once a warehouse is chosen, the short export reaches the database and throws a
            // DbException. It leaves towary empty.
            Assert.ThrowsAny<DbException>(() => wfmag.SaveMiniXML(ref towary));
            Assert.Empty(towary);

            var zamowienie = new ZamowienieGlobal
            {
                Numer = "15",
                Klient = new Klient { ImieNazwisko = "Jan Kowalski", Adres = new Adres { Email = "jan@example.com", Ulica = "Długa 1" } },
                Towary = new List<Towar> { new Towar { Symbol = "T1", Ilosc = 1, CenaNetto = 10, CenaBrutto = 12.3m } }
            };
            Assert.ThrowsAny<DbException>(() => wfmag.ImportZamowienia(zamowienie));
            // The failed import must not leave a document reference on the order.
            Assert.Null(zamowienie.NowyDokument);

            Assert.ThrowsAny<DbException>(() => wfmag.GetNIP());
            // These two calls do not throw when the connection fails. They report an empty
            // dictionary and false instead.
            Assert.Empty(wfmag.FormyDostawy());
            Assert.False(wfmag.CzyDostawaIstnieje("KURIER"));
        }
    }
}
