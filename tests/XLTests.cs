// XL module (004), loaded the program's way. No SQL Server runs here: the server setting points at a
// closed port of this machine, so the SQL ends at once in the program's own messages. The XL API calls
// go to the cdn_api stand-in, whose database is the file cdn_api_{Baza}.xml in the program folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class XLTests : TestZProfilem
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own name and therefore
        /// its own XML file.
        /// </summary>
        readonly string _baza = "Test" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// The file lies under K.KatalogProgramu, outside KatalogTestu, so the base Dispose does
        /// not remove it. The Dispose of this class deletes it.
        /// </summary>
        string PlikBazyXL => Path.Combine(K.KatalogProgramu, "cdn_api_" + _baza + ".xml");

        IProviderKsiegowy ZaladujXL()
        {
            K.DodajUaktualnijUstawienieWBazie("ModulyKsiegowe", "XL", false);
            K.Prowajder = "XL";
            // SqlClient reads "host,port", so this names port 1 on this machine. The company name
            // is CDNXL_ plus _baza, while the file name uses _baza alone.
            K.DodajUaktualnijUstawienieWBazie("BazaSerwer", "127.0.0.1,1", true);
            K.DodajUaktualnijUstawienieWBazie("BazaLogin", "sa", true);
            K.DodajUaktualnijUstawienieWBazie("NazwaPodmiotu", "CDNXL_" + _baza, true);
            K.DodajUaktualnijUstawienieWBazie("Uzytkownik", "ADMIN", true);
            K.DodajUaktualnijUstawienieWBazie("FirmaID", "1", true);
            Program.ZaladujModuly();
            return Program.Providerzy["XL"];
        }

        /// <summary>
        /// Walks the controls depth-first, yielding each parent before its children. It does not
        /// enter a UserControl: the UserControl itself is yielded but none of its children. For
        /// example, tab, then panel, then textbox yields the panel and the textbox; tab, then
        /// UserControl, then textbox yields only the UserControl.
        /// </summary>
        static IEnumerable<Control> Kontrolki(Control rodzic)
        {
            foreach (Control k in rodzic.Controls)
            {
                yield return k;
                if (!(k is UserControl))
                    foreach (var dziecko in Kontrolki(k))
                        yield return dziecko;
            }
        }

        /// <summary>Jak okno ustawień: każda kontrolka Evrotec wczytuje wartość spod swojej nazwy.</summary>
        void Wczytaj(Control zakladka)
        {
            foreach (var k in Kontrolki(zakladka))
            {
                // For a missing key, wartosc stays null. Text boxes and multi-choice combos then
                // get "", and a single combo gets null.
                K.UstawieniaGlobalne.TryGetValue(k.Name, out var wartosc);
                if (k is Evrotec.CustomTextBox t) t.TextBox = wartosc ?? "";
                if (k is Evrotec.CustomComboBox c) c.SelectedItem = wartosc;
                if (k is Evrotec.CustomCheckBoxComboBox m) m.SelectedItems = wartosc ?? "";
            }
        }

        /// <summary>Jak okno ustawień: każda kontrolka Evrotec zapisuje wartość pod swoją nazwą.</summary>
        void Zapisz(Control zakladka)
        {
            foreach (var k in Kontrolki(zakladka))
            {
                // Each value is stored under the control's own name with the flag false. The test
                // then reads the values through module getters such as K.SeriaDokumentu, so the
                // names already carry the XL_ prefix the module expects.
                if (k is Evrotec.CustomTextBox t) K.DodajUaktualnijUstawienieWBazie(k.Name, t.TextBox, false);
                if (k is Evrotec.CustomComboBox c) K.DodajUaktualnijUstawienieWBazie(k.Name, c.SelectedItem, false);
                if (k is Evrotec.CustomCheckBoxComboBox m) K.DodajUaktualnijUstawienieWBazie(k.Name, m.SelectedItems, false);
            }
        }

        T Kontrolka<T>(Control zakladka, string nazwa) where T : Control
        {
            // This uses Kontrolki, so unlike Controls.Find in the WFMag tests it cannot reach
            // controls inside a nested UserControl. Single fails on a missing or duplicated name.
            return (T)Kontrolki(zakladka).Single(k => k.Name == nazwa);
        }

        [Fact]
        public void ZakladkaZapisujeUstawieniaPodKluczamiModuluAJejTestKonczySieBrakiemBazy()
        {
            // The module must offer exactly one settings tab. NazwaProvidera is called before
            // Wczytaj, as the settings window does it.
            var zakladka = ZaladujXL().PobierzTabyKonfiguracja().Single();
            var tab = (ITabTest)zakladka;
            tab.NazwaProvidera("XL");
            Wczytaj(zakladka);
            Kontrolka<Evrotec.CustomTextBox>(zakladka, "XL_SeriaDokumentu").TextBox = "SKL";
            Kontrolka<Evrotec.CustomTextBox>(zakladka, "XL_Haslo").TextBox = "tajne";
            Kontrolka<Evrotec.CustomComboBox>(zakladka, "XL_ObliczanieCenyWg").SelectedItem = "Netto";
            Zapisz(zakladka);
            K.WczytajKonfiguracje();
            K.Prowajder = "XL";

            Assert.Equal("127.0.0.1,1", K.SerwerBazyDanychSystemuKsiegowego);
            Assert.Equal("tajne", K.HasloUzytkownikaSystemuKsięgowego);
            Assert.Equal("SKL", K.SeriaDokumentu);
            Assert.Equal("Netto", K.ObliczanieCenyWg);
            // The test never sets this value, yet after the save and reload it must read as "0".
            Assert.Equal("0", K.TlumaczeniaProduktowJezykID);

            // A new tab from the same module is set up in the window's order: name, stored values,
            // extra settings, then a reload of the form. It must show what the first tab saved.
            var ponownie = Program.Providerzy["XL"].PobierzTabyKonfiguracja().Single();
            var test = (ITabTest)ponownie;
            test.NazwaProvidera("XL");
            Wczytaj(ponownie);
            test.WczytajDodatkoweUstawienia();
            test.PrzeładujFormatke();
            Assert.Equal("SKL", Kontrolka<Evrotec.CustomTextBox>(ponownie, "XL_SeriaDokumentu").TextBox);
            Assert.Equal("Netto", Kontrolka<Evrotec.CustomComboBox>(ponownie, "XL_ObliczanieCenyWg").SelectedItem);

            var testowanie = new Testowanie();
            Assert.False(test.TestujCechyIPola(testowanie));
            // Port 1 is closed, so the connection test ends in the program's own message about
            // wrong connection data.
            Assert.StartsWith("Podano błędne dane dla połączenia z bazą danych", testowanie.Log);
        }

        [Fact]
        public void EksportIZamowienieBezSerweraSQLKoncząSieBledem()
        {
            var xl = ZaladujXL();
            var towary = new DictionaryExt<int, Towar>();

            // The full export fails on the missing categories before any products are added. The
            // message is compared exactly, and towary stays empty.
            var blad = Assert.ThrowsAny<Exception>(() => xl.SaveFullXml(ref towary));
            Assert.Equal("Brak pobranych kategorii z XL", blad.Message);
            Assert.Empty(towary);

            var zamowienie = new ZamowienieGlobal
            {
                Klient = new Klient { NIP = "", Adres = new Adres { Email = "jan@example.com" } },
                Towary = new List<Towar> { new Towar { Symbol = "T1", Ilosc = 1, CenaNetto = 10 } }
            };
            // Without a SQL server, the order import throws a DbException and leaves NowyDokument
            // null.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => xl.ImportZamowienia(zamowienie));
            Assert.Null(zamowienie.NowyDokument);
        }

        [Fact]
        public void NowyKontrahentTrafiaDoXLRazAPowtorzonyAkronimZostajeOdrzucony()
        {
            var xl = ZaladujXL();
            // DodajKlienta is looked up by reflection in the module's assembly and invoked as a
            // static method (null target). If the name changes, GetMethod returns null and the
            // test fails on Invoke.
            var dodajKlienta = xl.GetType().Assembly.GetType("XLProvider.XLLib").GetMethod("DodajKlienta");
            var klient = new Klient { NIP = "1234563218", ImieNazwisko = "Jan Kowalski", Adres = new Adres { Email = "jan.k@example.com", Miasto = "Kraków" } };
            xl.ZresetujProgram();

            var id = (int)dodajKlienta.Invoke(null, new object[] { klient });
            // The second call with the same client returns 0. Single on the Kontrahent elements
            // confirms that no second record was written.
            var drugi = (int)dodajKlienta.Invoke(null, new object[] { klient });
            xl.ZresetujProgram();

            Assert.True(id > 0);
            Assert.Equal(0, drugi);
            // The file is read only after the second ZresetujProgram.
            var kontrahent = XElement.Load(PlikBazyXL).Elements("Kontrahent").Single();
            Assert.Equal(id, (int)kontrahent.Attribute("GIDNumer"));
            Assert.Equal("JANKEXAMPLECOM", (string)kontrahent.Attribute("Akronim"));
            Assert.Equal("1234563218", (string)kontrahent.Attribute("NipE"));
            // The client's address has no country, yet the record stores Polska.
            Assert.Equal("Polska", (string)kontrahent.Attribute("Kraj"));
        }

        public override void Dispose()
        {
            // File.Delete does not throw when the file is absent, so this works for tests that
            // never created it. The profile folder is then removed by the base.
            File.Delete(PlikBazyXL);
            base.Dispose();
        }
    }
}
