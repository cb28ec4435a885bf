// Shop modules (Pusty, Sydemex) loaded as the program loads them, their addresses, and the package and
// orders round trips against the shop server stand-in (stubs/sklep).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    /// <summary>
    /// Checks the Pusty and Sydemex shop modules as the program loads them. Zaladuj sets the shop
    /// type and its settings, either by starting a SerwerSklepu or by writing fixed values, then
    /// calls Program.ZaladujModuly and casts the loaded provider to SklepVirtual. Address tests
    /// compare the URLs each module builds from those settings. The other tests send full and small
    /// product packages and fetch, confirm and report orders against the running server, then
    /// inspect the files it recorded. A started server is kept in a field so Dispose can stop it
    /// before the base class cleanup.
    /// </summary>
    public class SklepTests : TestZProfilem
    {
        /// <summary>
        /// Stays null for tests that load a module without a server, which is why Dispose uses a
        /// null-conditional call.
        /// </summary>
        SerwerSklepu serwer;

        SklepVirtual Zaladuj(string typSklepu, bool zSerwerem)
        {
            // With a server, its constructor writes the type and all shop settings; without one,
            // only the address, FTP server and key are written, which is all the address tests
            // need.
            if (zSerwerem)
                serwer = new SerwerSklepu(typSklepu);
            else
            {
                K.TypSklepu = typSklepu;
                K.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_AdresSklepu", "sklep.example.pl", false);
                K.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_FTPSerwer", "ftp://ftp.example.pl/", false);
                K.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_Klucz", "K1", false);
            }
            // Modules are loaded only after the type is set. The assertion confirms that the
            // provider's Nazwa matches the requested type before the cast, so a wrong module fails
            // here rather than with an invalid cast.
            Program.ZaladujModuly();
            Assert.Equal(typSklepu, Program.ProviderSklepowy.Nazwa);
            return (SklepVirtual)Program.ProviderSklepowy;
        }

        public override void Dispose()
        {
            // The server is stopped before the base cleanup runs.
            serwer?.Dispose();
            base.Dispose();
        }

        [Fact]
        public void AdresyModuluPusty()
        {
            var s = Zaladuj("Pusty", false);
            Assert.Equal("http://sklep.example.pl/xml_in.php?lic=K1", s.AdresWywolaniaMalejPaczki());
            // With no import link set this is false; setting Pusty_LinkDoImportuTowarow below
            // turns it true.
            Assert.False(s.ObslugujeImportTowarow);
            Assert.Equal("ftp://ftp.example.pl/towaryMaly.xml", s.AdresFTPWrzuceniaMalejPaczki());
            Assert.Equal("ftp://ftp.example.pl/towary.xml", s.AdresFTPWrzuceniaDuzejPaczki());
            Assert.Equal("ftp://ftp.example.pl/zdjecia/", s.AdresFTPWrzuceniaPlikow());
            Assert.Equal("ftp://ftp.example.pl/zamowienia.xml", s.AdresFTPPobieraniaZamowien());
            // The licence-check address returns the shop address exactly as stored, with no scheme
            // added.
            Assert.Equal("sklep.example.pl", s.AdresSprawdzanieLicencjiSklepu());

            // Linki są względne wobec adresu sklepu, chyba że podano pełny adres.
            K.DodajUaktualnijUstawienieWBazie("Pusty_LinkDoImportuTowarow", "https://import.example.pl/in.php", false);
            K.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoPlikuZamowien", "out.php", false);
            K.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoPotwierdzeniaZamówień", "/potwierdz.php", false);
            K.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień", "blad.php?ID={0}&klucz={1}&opis={2}", false);
            // With this flag on, the confirmation carries the document number as Dokument,
            // URL-encoded so that "FV/5" becomes "FV%2f5".
            K.WyslijNumerDokumentuNaSklep = true;
            Assert.True(s.ObslugujeImportTowarow);
            Assert.Equal("https://import.example.pl/in.php", s.AdresWywolaniaDuzejPaczki());
            Assert.Equal("http://sklep.example.pl/out.php?lic=K1", s.AdresWywolaniaPobieraniaZamowien());
            Assert.Equal("http://sklep.example.pl/potwierdz.php?ID=5&klucz=K1&Dokument=FV%2f5", s.AdresPotwierdzeniaZamowienia("5", "FV/5"));
            // The description is form-encoded as UTF-8: "ł" becomes %c5%82 and the space becomes
            // +.
            Assert.Equal("http://sklep.example.pl/blad.php?ID=5&klucz=K1&opis=z%c5%82a+cena", s.AdresWysylaniaBledow("5", "zła cena"));
        }

        [Fact]
        public void AdresyModuluSydemex()
        {
            var s = Zaladuj("Sydemex", false);
            // Orders are fetched from the one after the last imported, so "41" produces from=42.
            K.OstatnieZaimportowaneZamowienieString = "41";
            const string modul = "http://sklep.example.pl/modules/cstoresync/";
            Assert.Equal(modul + "sync/xml_in.php?lic=K1", s.AdresWywolaniaMalejPaczki());
            Assert.Equal(modul + "sync/xml_in.php?lic=K1", s.AdresWywolaniaDuzejPaczki());
            Assert.Equal(modul + "sync/xml_out.php?lic=K1&from=42", s.AdresWywolaniaPobieraniaZamowien());
            // This confirmation carries only the ID; the document number passed in does not appear
            // in the URL here.
            Assert.Equal(modul + "sync/order_confirm.php?ID=5", s.AdresPotwierdzeniaZamowienia("5", "FV/5"));
            // The error address sits in the module folder rather than sync/, and its key comes
            // before the ID.
            Assert.Equal(modul + "order_error.php?klucz=K1&ID=5&desc=z%c5%82a+cena", s.AdresWysylaniaBledow("5", "zła cena"));
            // All Sydemex FTP paths lie under the module's sync/import/ folder on the FTP server.
            const string ftp = "ftp://ftp.example.pl/modules/cstoresync/sync/import/";
            Assert.Equal(ftp + "towaryMaly.xml", s.AdresFTPWrzuceniaMalejPaczki());
            Assert.Equal(ftp + "towary.xml", s.AdresFTPWrzuceniaDuzejPaczki());
            Assert.Equal(ftp + "zdjecia/", s.AdresFTPWrzuceniaPlikow());
            Assert.Equal(ftp + "zamowienia.xml", s.AdresFTPPobieraniaZamowien());
            // The small package's translation file is towaryMaly.xml in the profile folder.
            Assert.Equal(K.KatalogWybranegoProfilu + "towaryMaly.xml", s.ITranslacjaMalaPaczka());
            Assert.Equal("sklep.example.pl", s.AdresSprawdzanieLicencjiSklepu());
        }

        /// <summary>
        /// Builds two products; only the first one's net price and stock vary. Gross is net × 1.23,
        /// so 10 gives 12.30 and 20 gives 24.60. The second product is fixed at 20 net, 24.6 gross
        /// and a stock of 3.
        /// </summary>
        static DictionaryExt<int, Towar> Towary(decimal cena, decimal stan)
        {
            var towary = new DictionaryExt<int, Towar>();
            towary.Add(new Towar { ID = 1, Symbol = "A1", NazwaTowaru = "Kubek", NazwaGrupy = "Kuchnia", CenaNetto = cena, CenaBrutto = cena * 1.23m, StawkaVAT = 23, StanDostepnyTowaru = stan });
            towary.Add(new Towar { ID = 2, Symbol = "B2", NazwaTowaru = "Talerz", NazwaGrupy = "Kuchnia", CenaNetto = 20, CenaBrutto = 24.6m, StawkaVAT = 23, StanDostepnyTowaru = 3 });
            return towary;
        }

        [Fact]
        public void PelnaIMalaPaczkaTrafiajaDoMagazynuSklepu()
        {
            // Barcode merging is switched on, but neither product has a barcode, so both must
            // arrive as separate products, hence the count of 2.
            var s = Zaladuj("Sydemex", true);
            var opisy = Directory.CreateDirectory(Path.Combine(KatalogTestu, "opisy")).FullName;
            K.DodajUaktualnijUstawienieWBazie("SciezkaNaDyskuDoKataloguZPlikami", opisy, false);
            // Łączenie po kodzie kreskowym nie łączy towarów bez kodu.
            K.DodajUaktualnijUstawienieWBazie("CzyAktywneLaczenieProduktow", "1", false);
            K.DodajUaktualnijUstawienieWBazie("PoCzymLaczycDane", ((int)LaczenieDanychPoCzym.KodKreskowy).ToString(), false);
            var towary = Towary(10, 5);
            // ZapiszTowary takes the collection by ref, and that same variable is then sent in the
            // full package.
            Helpers.Instancja.ZapiszTowary(ref towary);
            s.ZaimportujDużąPaczkęNaSklepie(s.ITranslacjaDuzaPaczka(), towary);

            var kubek = serwer.Produkty().Single(p => (string)p.Element("indeks") == "A1");
            Assert.Equal(2, serwer.Produkty().Count);
            Assert.Equal("Kubek", (string)kubek.Element("nazwa"));
            Assert.Equal(12.3m, (decimal)kubek.Element("cena_brutto"));
            Assert.Equal(5m, (decimal)kubek.Element("ilosc"));

            // Adres serwera FTP bez końcowego ukośnika też działa.
            K.DodajUaktualnijUstawienieWBazie("SydemexSklep_FTPSerwer", serwer.SerwerFTP.TrimEnd('/'), false);
            // A net price of 20 and stock of 7 must replace the earlier 12.30 and 5 for product
            // A1.
            towary = Towary(20, 7);
            Helpers.Instancja.ZapiszTowaryMaly(towary);
            s.ZaimportujMałąPaczkęNaSklepie(s.ITranslacjaMalaPaczka(), towary);

            kubek = serwer.Produkty().Single(p => (string)p.Element("indeks") == "A1");
            Assert.Equal("Kubek", (string)kubek.Element("nazwa"));
            Assert.Equal(24.6m, (decimal)kubek.Element("cena_brutto"));
            Assert.Equal(7m, (decimal)kubek.Element("ilosc"));

            // Opis z pliku dodanego po pełnej ofercie trafia do następnej (po pełnej ofercie program czyści listę plików).
            File.WriteAllText(Path.Combine(opisy, "A1.txt"), "Kubek z uchem");
            Wspolne.ZdjeciaPliki.Instancja.UsunCacheListyPlikow();
            Helpers.Instancja.ZapiszTowary(ref towary);
            s.ZaimportujDużąPaczkęNaSklepie(s.ITranslacjaDuzaPaczka(), towary);
            Assert.Equal("Kubek z uchem", (string)serwer.Produkty().Single(p => (string)p.Element("indeks") == "A1").Element("opis"));
        }

        [Fact]
        public void SpakowanaPaczkaPustegoSklepuTrafiaDoMagazynuSklepu()
        {
            // Packing is switched on before the small package is sent through the Pusty module.
            var s = Zaladuj("Pusty", true);
            K.DodajUaktualnijUstawienieWBazie("PakowaćPlikiPrzedWysłaniemNaSerwerSklepu", "1", false);
            var towary = Towary(10, 5);
            Helpers.Instancja.ZapiszTowaryMaly(towary);
            s.ZaimportujMałąPaczkęNaSklepie(s.ITranslacjaMalaPaczka(), towary);

            // Prices come back as invariant strings, in the order A1, B2.
            Assert.Equal(new[] { "12.30", "24.60" }, serwer.Produkty().Select(p => (string)p.Element("cena_brutto")));
            // After the import no uploaded file may remain anywhere in the server's FTP folder.
            Assert.False(Directory.EnumerateFiles(Path.Combine(serwer.Katalog, "ftp"), "*", SearchOption.AllDirectories).Any());
        }

        [Fact]
        public void ZlyKluczNieZmieniaSklepuINieDajeZamowien()
        {
            // With a wrong key, the server must not change its product store and must return no
            // orders, so no local zamowienia.xml is created.
            var s = Zaladuj("Sydemex", true);
            K.DodajUaktualnijUstawienieWBazie("SydemexSklep_Klucz", "ZLY", false);
            serwer.DodajZamowienie(SerwerSklepu.Zamowienie("1", "A1"));
            var towary = Towary(10, 5);
            Helpers.Instancja.ZapiszTowaryMaly(towary);
            s.ZaimportujMałąPaczkęNaSklepie(s.ITranslacjaMalaPaczka(), towary);
            s.PobierzZamowienia();

            Assert.Empty(serwer.Produkty());
            Assert.False(File.Exists(K.KatalogWybranegoProfilu + "zamowienia.xml"));

            // Zły katalog FTP (przy dobrym kluczu): paczka nie trafia na serwer i zostaje na dysku,
            // a sklep nie importuje tej, która została na FTP.
            K.DodajUaktualnijUstawienieWBazie("SydemexSklep_Klucz", SerwerSklepu.Klucz, false);
            // The key is correct again, but the FTP base points to a directory the server does not
            // have, so the upload fails.
            K.DodajUaktualnijUstawienieWBazie("SydemexSklep_FTPSerwer", serwer.SerwerFTP + "brak/", false);
            Helpers.Instancja.ZapiszTowaryMaly(towary);
            s.ZaimportujMałąPaczkęNaSklepie(s.ITranslacjaMalaPaczka(), towary);
            // The package file is still on disk at the translation path, showing a failed upload
            // does not delete it.
            Assert.True(File.Exists(s.ITranslacjaMalaPaczka()));
            Assert.Empty(serwer.Produkty());
        }

        [Fact]
        public void ZamowieniaOdOstatniegoSaPobieranePotwierdzaneIZglaszane()
        {
            // Three orders are seeded; with 41 recorded as the last imported, only 42 and 43
            // should be fetched.
            var s = Zaladuj("Sydemex", true);
            foreach (var numer in new[] { "41", "42", "43" })
                serwer.DodajZamowienie(SerwerSklepu.Zamowienie(numer, "A1", "B2"));
            K.OstatnieZaimportowaneZamowienieString = "41";
            K.WyslijNumerDokumentuNaSklep = true;

            s.PobierzZamowienia();
            var plik = K.KatalogWybranegoProfilu + "zamowienia.xml";
            // The raw file is checked as well as the parsed list, so order 41 must not be present
            // at all.
            Assert.DoesNotContain("<numer>41</numer>", File.ReadAllText(plik));
            var zamowienia = Helpers.Instancja.PobierzZamowieniaXML(plik);
            Assert.Equal(new[] { "42", "43" }, zamowienia.Select(z => z.Numer));
            // The products of the first order keep their seeded order, A1 then B2.
            Assert.Equal(new[] { "A1", "B2" }, zamowienia[0].Towary.Select(t => t.Symbol));

            Assert.Equal("OK", Wywolania.WywolajStrone(s.AdresPotwierdzeniaZamowienia("42", "FV/42"), true));
            // The description contains & and spaces; the server recording it intact shows it was
            // encoded, since a raw & would split the query.
            Wywolania.WywolajStrone(s.AdresWysylaniaBledow("43", "Brak towaru B2 & inne"), true);
            Assert.Equal(new[] { ("42", "FV/42") }, serwer.Potwierdzenia());
            Assert.Equal(new[] { ("43", "Brak towaru B2 & inne") }, serwer.Bledy());
        }

        [Fact]
        public void PustySklepPobieraZamowieniaLinkiemAlboZFTP()
        {
            var s = Zaladuj("Pusty", true);
            serwer.DodajZamowienie(SerwerSklepu.Zamowienie("7", "A1"));
            var plik = K.KatalogWybranegoProfilu + "zamowienia.xml";

            s.PobierzZamowienia();
            Assert.Equal("7", Helpers.Instancja.PobierzZamowieniaXML(plik).Single().Numer);
            // A null document number is recorded by the server as an empty document field.
            Wywolania.WywolajStrone(s.AdresPotwierdzeniaZamowienia("7", null), true);
            Wywolania.WywolajStrone(s.AdresWysylaniaBledow("7", "zły NIP"), true);
            Assert.Equal(new[] { ("7", "") }, serwer.Potwierdzenia());
            Assert.Equal(new[] { ("7", "zły NIP") }, serwer.Bledy());

            // Bez linku do pliku zamówień plik jest pobierany z FTP sklepu, także gdy adres serwera nie kończy się ukośnikiem.
            File.Delete(plik);
            // An empty order-file link makes the module fetch from the FTP server instead, here
            // given without its trailing slash.
            K.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoPlikuZamowien", "", false);
            K.DodajUaktualnijUstawienieWBazie("PustySklep_FTPSerwer", serwer.SerwerFTP.TrimEnd('/'), false);
            // The module restores the slash, so this equals the server's own address plus
            // zdjecia/.
            Assert.Equal(serwer.SerwerFTP + "zdjecia/", s.AdresFTPWrzuceniaPlikow());
            // The file is written straight into the server's FTP root, wrapped in a <zamowienia>
            // root element.
            File.WriteAllText(Path.Combine(serwer.Katalog, "ftp", "zamowienia.xml"), "<zamowienia>" + SerwerSklepu.Zamowienie("8", "B2") + "</zamowienia>");
            s.PobierzZamowienia();
            Assert.Equal("8", Helpers.Instancja.PobierzZamowieniaXML(plik).Single().Numer);
        }

        [Fact]
        public void TestUstawienSydemexSprawdzaSerwerFTP()
        {
            // The module has exactly one configuration tab. Pole finds a text box by its
            // SydemexSklep_ name, and Testuj fills every field before running the tab's own test.
            var s = Zaladuj("Sydemex", true);
            var tab = s.PobierzTabyKonfiguracja().Single();
            Evrotec.CustomTextBox Pole(string nazwa) => (Evrotec.CustomTextBox)tab.Controls.Find("SydemexSklep_" + nazwa, true).Single();
            bool Testuj(string ftp, string haslo)
            {
                Pole("AdresSklepu").TextBox = serwer.AdresSklepu;
                Pole("FTPSerwer").TextBox = ftp;
                Pole("FTPLogin").TextBox = SerwerSklepu.Login;
                Pole("FTPHaslo").TextBox = haslo;
                Pole("Klucz").TextBox = SerwerSklepu.Klucz;
                return ((ITabTest)tab).TestujCechyIPola(new Testowanie());
            }

            Assert.True(Testuj(serwer.SerwerFTP, SerwerSklepu.Haslo));
            // A successful test must leave no temporary.file behind in the server's FTP folder.
            Assert.False(File.Exists(Path.Combine(serwer.Katalog, "ftp", "temporary.file")));
            // A wrong password, a missing directory and port 1, where nothing listens, must each
            // make the test fail.
            Assert.False(Testuj(serwer.SerwerFTP, "zle-haslo"));
            Assert.False(Testuj(serwer.SerwerFTP + "brak/", SerwerSklepu.Haslo));
            Assert.False(Testuj("ftp://127.0.0.1:1/", SerwerSklepu.Haslo));
        }
    }
}
