// enova module (002) as the program loads it, over the enova SDK stand-in (stubs/Soneta): the database is the file
// Firma.xml in the enova folder, the shop is the shop server stand-in (SerwerSklepu).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Evrotec;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class EnovaTests : TestZProfilem
    {
        /// <summary>
        /// Baza has two warehouses, two price definitions, two payment methods, two document
        /// definitions and four products: SRU-1 is blocked, KLE-1 has no stock and no features, and
        /// WIE-1 has a reservation of 2 in the Sklep warehouse and one attachment.
        /// </summary>
        const string Baza = @"<Baza NIP='525-000-12-34'>
  <Operator Nazwa='Administrator' Haslo='tajne' />
  <Magazyn Nazwa='Firma' /><Magazyn Nazwa='Sklep' />
  <DefinicjaCeny Nazwa='Hurtowa' /><DefinicjaCeny Nazwa='Detaliczna' />
  <SposobZaplaty Nazwa='Gotówka' /><SposobZaplaty Nazwa='Przelew' />
  <DefDokHandlowego Symbol='ZO' Nazwa='Zamówienie odbiorcy' /><DefDokHandlowego Symbol='FV' Nazwa='Faktura sprzedaży' />
  <FeatureDefinition TableName='Towary' Name='Kategoria' /><FeatureDefinition TableName='Towary' Name='Producent' />
  <FeatureDefinition TableName='Kontrahenci' Name='Opiekun' />
  <Towar ID='1' Kod='WIE-1' Nazwa='Wiertarka' EAN='5900000000011' Stawka='23' MasaBrutto='2.5' Jednostka='szt'>
    <Cena Nazwa='Hurtowa' Netto='80' Brutto='98.40' /><Cena Nazwa='Detaliczna' Netto='100' Brutto='123' />
    <Stan Magazyn='Firma' Razem='50' /><Stan Magazyn='Sklep' Razem='7' ZamowieniaOdbiorcy='2' />
    <Cecha Nazwa='Kategoria'>Narzędzia</Cecha><Cecha Nazwa='Producent'>Bosch</Cecha>
    <Attachment ID='1'>iVBORw0KGgo=</Attachment>
  </Towar>
  <Towar ID='2' Kod='MLO-1' Nazwa='Młotek' Stawka='8' Jednostka='szt'>
    <Cena Nazwa='Detaliczna' Netto='20' Brutto='21.60' /><Stan Magazyn='Sklep' Razem='3' />
    <Cecha Nazwa='Kategoria'>Narzędzia</Cecha>
  </Towar>
  <Towar ID='3' Kod='SRU-1' Nazwa='Śruby' Stawka='23' Blokada='true'>
    <Cena Nazwa='Detaliczna' Netto='5' Brutto='6.15' /><Cecha Nazwa='Kategoria'>Drobne</Cecha>
  </Towar>
  <Towar ID='4' Kod='KLE-1' Nazwa='Klej' Stawka='23'><Cena Nazwa='Detaliczna' Netto='9' Brutto='11.07' /></Towar>
  <Kontrahent Kod='ABC' Nazwa='ABC sp. z o.o.' NIP='111-22-23-344' EMAIL='biuro@abc.pl' />
</Baza>";

        /// <summary>
        /// The current directory is captured at construction so Dispose can put it back after a
        /// test changes it.
        /// </summary>
        readonly string katalogEnovy, katalogRoboczy = Environment.CurrentDirectory;

        public EnovaTests()
        {
            katalogEnovy = Path.Combine(KatalogTestu, "enova");
            Directory.CreateDirectory(katalogEnovy);
            // An empty file with this name is enough for the folder check; pointing the folder at
            // a directory without it fails with the "program not found" message.
            File.WriteAllText(Path.Combine(katalogEnovy, "SonetaExplorer32.exe"), "");
            File.WriteAllText(Path.Combine(katalogEnovy, "Firma.xml"), Baza);
            // Defaults for every test: warehouse Sklep, price Detaliczna, stock kind "1", orders
            // saved as buffered customer orders, and new contractors' codes prefixed with "WWW-".
            foreach (var u in new Dictionary<string, string>
            {
                ["ModulyKsiegowe"] = "Enova", ["Enova_Katalog"] = katalogEnovy, ["Enova_BazaSerwer"] = "localhost",
                ["Enova_NazwaPodmiotu"] = "Firma", ["Enova_Uzytkownik"] = "Administrator", ["Enova_Haslo"] = "tajne",
                ["Enova_NazwaMagazynu"] = "Sklep", ["Enova_NazwaCeny"] = "Detaliczna", ["Enova_StanyRodzaj"] = "1",
                ["Enova_NazwaPolaKategorii"] = "Kategoria", ["Enova_NazwaPolaProducent"] = "Producent",
                ["Enova_TypDokumentuWstawianegoDoSystemu"] = "Zamówienie odbiorcy", ["Enova_StatusDokumentu"] = "Bufor",
                ["Enova_PrefixSymboluKontrahenta"] = "WWW-",
            })
                K.DodajUaktualnijUstawienieWBazie(u.Key, u.Value, false);
        }

        /// <summary>
        /// Valid only after Program.ZaladujModuly has registered the provider under the key
        /// "Enova".
        /// </summary>
        IProviderKsiegowy Enova => Program.Providerzy["Enova"];

        /// <summary>
        /// The file is reloaded on each access, so assertions see what the module has written
        /// since.
        /// </summary>
        XElement Dane => XElement.Load(Path.Combine(katalogEnovy, "Firma.xml"));

        public override void Dispose()
        {
            // Only a provider that was actually loaded is disposed and has its loader flag reset.
            if (Program.Providerzy.TryGetValue("Enova", out var enova))
            {
                enova.Dispose();
                // Następny test jest jak nowe uruchomienie programu: enova ładuje się od nowa ze swojego katalogu.
                enova.GetType().Assembly.GetType("EnovaProvider.EnovaLoader").GetField("IsLoaded").SetValue(null, false);
            }
            // Restored after the provider cleanup, so the next test starts from the same
            // directory.
            Environment.CurrentDirectory = katalogRoboczy;
            base.Dispose();
        }

        /// <summary>
        /// Unlike KonfiguracjaTests.Kontrolka, this searches the whole control tree by name; Single
        /// throws when the name is missing or repeated.
        /// </summary>
        static T Kontrolka<T>(Control zakladka, string nazwa) where T : Control => (T)zakladka.Controls.Find(nazwa, true).Single();

        [Fact]
        public void ZakladkaWypelniaListyZBazyATestPrzechodziINieNaBlednymKataloguLubBezWymaganegoPola()
        {
            // Bez zapisanego serwera i bez importu zamówień: rodzaje stanów są, opcje zapisu ukryte.
            K.DodajUaktualnijUstawienieWBazie("Enova_BazaSerwer", "", false);
            // The synchronisation options are set to "2" alone here, and to "1;2" once the second
            // tab is built.
            K.DodajUaktualnijUstawienieWBazie("UstawieniaSynchronizacji", "2", false);
            Program.ZaladujModuly();
            // Single also asserts that the module offers exactly one configuration tab.
            var bezSerwera = Enova.PobierzTabyKonfiguracja().Single();
            Assert.Equal(2, Kontrolka<CustomComboBox>(bezSerwera, "Enova_StanyRodzaj").Count());
            Assert.False(Kontrolka<GroupBox>(bezSerwera, "Enova_OpcjeZapisuDanych").Enabled);
            K.DodajUaktualnijUstawienieWBazie("Enova_BazaSerwer", "localhost", false);
            K.DodajUaktualnijUstawienieWBazie("UstawieniaSynchronizacji", "1;2", false);

            // A new tab is built after the settings are restored, so it sees the server and the
            // order import.
            var zakladka = Enova.PobierzTabyKonfiguracja().Single();
            ((ITabTest)zakladka).NazwaProvidera("Enova");

            var magazyny = Kontrolka<CustomCheckBoxComboBox>(zakladka, "Enova_NazwaMagazynu");
            // The warehouse box takes a semicolon-separated list and gives the same string back.
            magazyny.SelectedItems = "Firma;Sklep";
            Assert.Equal("Firma;Sklep", magazyny.SelectedItems);
            // The two price definitions in Baza give the two entries.
            Assert.Equal(2, Kontrolka<CustomComboBox>(zakladka, "Enova_NazwaCeny").Count());
            Assert.True(Kontrolka<CustomComboBox>(zakladka, "Enova_NazwaCeny").Contains("Detaliczna"));
            Assert.True(Kontrolka<CustomComboBox>(zakladka, "Enova_TypDokumentuWstawianegoDoSystemu").Contains("Zamówienie odbiorcy"));
            Assert.Equal(2, Kontrolka<CustomComboBox>(zakladka, "Enova_TypDokumentuWstawianegoDoSystemu").Count());
            Assert.Equal(2, Kontrolka<CustomComboBox>(zakladka, "Enova_NazwaPolaProducent").Count());
            Assert.True(Kontrolka<CustomComboBox>(zakladka, "Enova_NazwaPolaProducent").Contains("Producent"));
            ((ITabTest)zakladka).WczytajDodatkoweUstawienia();
            Assert.Equal(2, Kontrolka<CustomComboBox>(zakladka, "Enova_StanyRodzaj").Count());

            // Jak użytkownik: pola połączenia i wybory na zakładce.
            foreach (var (nazwa, wartosc) in new[] { ("Enova_Katalog", katalogEnovy), ("Enova_BazaSerwer", "localhost"), ("Enova_NazwaPodmiotu", "Firma"),
                ("Enova_Uzytkownik", "Administrator"), ("Enova_Haslo", "tajne") })
                Kontrolka<CustomTextBox>(zakladka, nazwa).TextBox = wartosc;
            // Combo boxes are set by their stored values, such as "0" for the stock kind.
            foreach (var (nazwa, wartosc) in new[] { ("Enova_NazwaCeny", "Detaliczna"), ("Enova_TypDokumentuWstawianegoDoSystemu", "Zamówienie odbiorcy"),
                ("Enova_StatusDokumentu", "Bufor"), ("Enova_StanyRodzaj", "0"), ("Enova_NazwaProduktowNaSklep", "0") })
                Kontrolka<CustomComboBox>(zakladka, nazwa).SelectedItem = wartosc;
            magazyny.SelectedItems = "Sklep";

            var test = new Testowanie();
            // The check log is passed as the message, so a failure shows which step broke.
            Assert.True(((ITabTest)zakladka).TestujCechyIPola(test), test.Log);
            Assert.EndsWith("Cena główna...OK", test.Log);

            // This folder exists but has no program file in it.
            Kontrolka<CustomTextBox>(zakladka, "Enova_Katalog").TextBox = KatalogTestu;
            test = new Testowanie();
            Assert.False(((ITabTest)zakladka).TestujCechyIPola(test));
            Assert.EndsWith("Nie znaleziono programu Enova w podanym katalogu!", test.Log);

            Kontrolka<CustomTextBox>(zakladka, "Enova_Katalog").TextBox = katalogEnovy;
            // An index of -1 clears the required document status.
            Kontrolka<CustomComboBox>(zakladka, "Enova_StatusDokumentu").SelectedIndex = -1;
            test = new Testowanie();
            Assert.False(((ITabTest)zakladka).TestujCechyIPola(test));
            Assert.Contains("Wymagane pole nie zostało wybrane", test.Log);

            // Here only the saved setting points to a missing folder while the tab still holds the
            // valid one, and the check still ends with the path message, so it reads the stored
            // setting too.
            K.DodajUaktualnijUstawienieWBazie("Enova_Katalog", Path.Combine(KatalogTestu, "brak"), false);
            test = new Testowanie();
            Assert.False(((ITabTest)zakladka).TestujCechyIPola(test));
            Assert.EndsWith("Podaj poprawną ścieżkę do katalogu z programem Enova", test.Log);
        }

        [Fact]
        public void PelnaOfertaZapisujeTowaryZCenaStanemVATKategoriaProducentemIZdjeciem()
        {
            // A shop of type "Pusty" is used, with no orders.
            using (var sklep = new SerwerSklepu("Pusty"))
            {
                // Zdjęcie z katalogu na dysku, które nie jest JPEG-iem, zostaje pominięte.
                var zdjecia = Directory.CreateDirectory(Path.Combine(KatalogTestu, "zdjecia")).FullName;
                // A text file under a .jpg name for MLO-1.
                File.WriteAllText(Path.Combine(zdjecia, "MLO-1.jpg"), "to nie jest zdjęcie");
                K.DodajUaktualnijUstawienieWBazie("SciezkaNaDyskuDoKataloguZeZdjeciami", zdjecia, false);
                // Młotek jako wariant wiertarki z dwiema cechami do eksportu: obie trafiają do Pole1 i Pole2.
                File.WriteAllText(Path.Combine(katalogEnovy, "Firma.xml"), Baza.Replace("<Attachment ID='1'>", "<Wariant Kod='MLO-1' /><Attachment ID='1'>")
                    .Replace("<Stan Magazyn='Sklep' Razem='3' />", "<Stan Magazyn='Sklep' Razem='3' /><Cecha Nazwa='Producent'>Stanley</Cecha>"));
                // The two features are exported in this order, Kategoria into Pole1 and Producent
                // into Pole2.
                K.DodajUaktualnijUstawienieWBazie("Enova_PolaWlasneIRozszerzone", "Kategoria;Producent", false);
                Program.ZaladujModuly();
                var towary = new DictionaryExt<int, Towar>();
                // The dictionary is filled through ref and keyed by product ID, so towary[2] is
                // MLO-1.
                Enova.SaveFullXml(ref towary);
                // Rodzina holds the parent product's code, WIE-1, since MLO-1 was made its
                // variant.
                Assert.Equal(new[] { "WIE-1", "Narzędzia", "Stanley" }, new[] { towary[2].Rodzina, towary[2].Pole1, towary[2].Pole2 });
                Helpers.Instancja.ZapiszTowary(ref towary);

                var produkty = XElement.Load(K.KatalogWybranegoProfilu + "towary.xml").Elements("produkt").ToList();
                // Only two products reach the file: the blocked SRU-1 and KLE-1, which has no
                // stock or features, are not in it.
                Assert.Equal(new[] { "WIE-1", "MLO-1" }, produkty.Select(p => p.Element("indeks").Value));
                var wiertarka = produkty[0];
                // With stock kind "1" the quantity is the Sklep warehouse's 7 minus the 2 reserved
                // for customer orders, giving 5; prices come from Detaliczna and VAT from the
                // product's rate.
                Assert.Equal(new[] { 5m, 100m, 123m, 23m }, new[] { "ilosc", "cena_netto", "cena_brutto", "stawka_vat" }.Select(e => Liczba(wiertarka, e)));
                Assert.Equal("Narzędzia", wiertarka.Element("kategoria").Value);
                Assert.Equal("Bosch", wiertarka.Element("producent").Element("nazwa").Value);
                // The photo name is the product code, "_ID_" and the attachment ID, so attachment
                // 1 of WIE-1 gives WIE-1_ID_1.jpg, and the file is uploaded to the shop's
                // ftp/zdjecia folder.
                Assert.Equal("WIE-1_ID_1.jpg", wiertarka.Element("zdjecia").Element("zdjecie").Value);
                Assert.True(File.Exists(Path.Combine(sklep.Katalog, "ftp", "zdjecia", "WIE-1_ID_1.jpg")));
                // MLO-1 has no reservation, so its quantity is the full 3, at the 8% rate.
                Assert.Equal(new[] { 3m, 8m }, new[] { "ilosc", "stawka_vat" }.Select(e => Liczba(produkty[1], e)));
                // The disk file is not a JPEG, so MLO-1 gets no photo.
                Assert.Empty(produkty[1].Element("zdjecia").Elements());
            }
        }

        [Fact]
        public void MalaPaczkaZapisujeCenyIStanWybranegoMagazynu()
        {
            // Stock kind "0" counts the warehouse total without subtracting reservations.
            K.DodajUaktualnijUstawienieWBazie("Enova_StanyRodzaj", "0", false);
            Program.ZaladujModuly();
            var towary = new DictionaryExt<int, Towar>();
            Enova.SaveMiniXML(ref towary);
            Helpers.Instancja.ZapiszTowaryMaly(towary);

            var produkty = XElement.Load(K.KatalogWybranegoProfilu + "towaryMaly.xml").Elements("produkt").ToList();
            Assert.Equal(new[] { "WIE-1", "MLO-1" }, produkty.Select(p => p.Element("indeks").Value));
            // WIE-1's quantity is therefore the full 7, not the 5 of the full offer.
            Assert.Equal(new[] { 7m, 100m, 123m }, new[] { "ilosc", "cena_netto", "cena_brutto" }.Select(e => Liczba(produkty[0], e)));
        }

        [Fact]
        public void ImportZamowienTworzyKontrahentaGdyGoNieMaIDokumentZPozycjamiANumerWracaDoSklepu()
        {
            using (var sklep = new SerwerSklepu("Pusty"))
            {
                // Payments map to Przelew under the key of the shop type "Pusty".
                K.DodajUaktualnijUstawienieWBazie("PustySklep_Platnosci", "Przelew,Przelew", false);
                // With this flag the confirmations carry the document number, which the
                // confirmation assertion compares.
                K.WyslijNumerDokumentuNaSklep = true;
                sklep.DodajZamowienie(SerwerSklepu.Zamowienie("101", "WIE-1", "MLO-1"));
                // The NIP 1112223344 is ABC's NIP without the dashes, so order 102 goes to the
                // existing contractor.
                sklep.DodajZamowienie(SerwerSklepu.Zamowienie("102", "MLO-1").Replace("<nip></nip>", "<nip>1112223344</nip>"));
                // Osoba prywatna bez <nip>, 2 szt. po 10.00 netto.
                sklep.DodajZamowienie(SerwerSklepu.Zamowienie("103", "WIE-1").Replace("<nip></nip>", "").Replace("<ilosc>1</ilosc>", "<ilosc>2</ilosc>")
                    .Replace("<netto>10.00</netto>", "<netto>20.00</netto>").Replace("<brutto>12.30</brutto>", "<brutto>24.60</brutto>"));
                Program.ZaladujModuly();
                using (var okno = new Form1())
                {
                    // The first import takes the three orders; the second, after order 104 is
                    // added, must skip them.
                    okno.ImportXML_Click();
                    // Druga synchronizacja: zaimportowane zamówienia są pomijane, nowe z nieznanym towarem zgłoszone z własnym błędem.
                    sklep.DodajZamowienie(SerwerSklepu.Zamowienie("104", "BRAK-1").Replace("<nip></nip>", ""));
                    okno.ImportXML_Click();
                }

                var dane = Dane;
                var nowy = dane.Elements("Kontrahent").Last();
                // Only one contractor is added: orders 101 and 103 share the same person, so the
                // second import of that person finds the first one.
                Assert.Equal(2, dane.Elements("Kontrahent").Count());
                // The new code is the "WWW-" prefix, the customer's name and a trailing 1.
                Assert.Equal(new[] { "WWW-Jan Kowalski1", "Jan Kowalski", "jan@example.com", "Warszawa" },
                    new[] { "Kod", "Nazwa", "EMAIL", "Miejscowosc" }.Select(a => (string)nowy.Attribute(a)));

                var dokumenty = dane.Elements("DokumentHandlowy").ToList();
                Assert.Equal(new[] { "WWW-Jan Kowalski1", "ABC", "WWW-Jan Kowalski1" }, dokumenty.Select(d => (string)d.Attribute("Kontrahent")));
                // Every document uses the ZO definition, the Sklep warehouse and the Bufor status
                // from the settings.
                Assert.All(dokumenty, d => Assert.Equal(new[] { "ZO", "Sklep", "Bufor" }, new[] { "Definicja", "Magazyn", "Stan" }.Select(a => (string)d.Attribute(a))));
                Assert.Equal(new[] { "WIE-1", "MLO-1" }, dokumenty[0].Elements("PozycjaDokHandlowego").Select(p => (string)p.Attribute("Towar")));
                // WartoscPLN is the net line value: 10 per item here, and 2 pieces at 10.00 give
                // 20 for order 103.
                Assert.Equal(new[] { 10m, 10m }, dokumenty[0].Elements("PozycjaDokHandlowego").Select(p => (decimal)p.Attribute("WartoscPLN")));
                Assert.Equal(20m, (decimal)dokumenty[2].Element("PozycjaDokHandlowego").Attribute("WartoscPLN"));
                Assert.Equal("Przelew", (string)dokumenty[0].Element("Naleznosc").Attribute("SposobZaplaty"));
                // Each confirmation pairs the shop's order ID with the number of the document
                // created for it.
                Assert.Equal(new[] { ("101", (string)dokumenty[0].Attribute("Numer")), ("102", (string)dokumenty[1].Attribute("Numer")), ("103", (string)dokumenty[2].Attribute("Numer")) },
                    sklep.Potwierdzenia());
                // Three different numbers show that each order got its own document.
                Assert.Equal(3, sklep.Potwierdzenia().Select(p => p.Dokument).Distinct().Count());
                // BRAK-1 is not in Baza, so order 104 is reported with its own error.
                Assert.Contains("Nie można załadować towaru o kodzie: BRAK-1", sklep.Bledy().Single(b => b.ID == "104").Opis);
            }
        }

        [Fact]
        public void NIPFirmyBezKresekIBladPrzyZlymHasle()
        {
            Program.ZaladujModuly();
            // The NIP in Baza is 525-000-12-34; the dashes are removed.
            Assert.Equal("5250001234", Enova.GetNIP());

            // The program is reset before the password is changed; the configuration check then
            // has to fail with a message about the password.
            Enova.ZresetujProgram();
            K.DodajUaktualnijUstawienieWBazie("Enova_Haslo", "zle", false);
            Assert.Contains("hasło", Assert.ThrowsAny<Exception>(() => Enova.TestujKonfiguracjeBazaDanych()).Message);
        }

        /// <summary>
        /// Commas become dots before an invariant parse, so values written with either decimal
        /// separator compare equal.
        /// </summary>
        static decimal Liczba(XElement produkt, string element) => decimal.Parse(produkt.Element(element).Value.Replace(',', '.'), CultureInfo.InvariantCulture);
    }
}
