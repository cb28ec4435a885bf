// nexo module (007) loaded the program's way, over the nexo Sfera stand-in's database file in a temporary nexo folder.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class NexoTests : TestZProfilem
    {
        /// <summary>
        /// Baza has goods (Id 1) and service (Id 2) kinds, status 6, the ZK symbol, a service
        /// template and three products, where TALERZ is in the bin, plus warehouse 1 and company 7.
        /// </summary>
        const string Baza = @"<Sfera>
  <Operator Login='Szef' Haslo='tajne' />
  <RodzajAsortymentu Id='1' Symbol='TO' />
  <RodzajAsortymentu Id='2' Symbol='US' />
  <StatusDokumentu Id='6' Nazwa='Do realizacji' />
  <Konfiguracja Dokument='ZamowienieOdKlienta' Symbol='ZK' />
  <Szablon Nazwa='Usluga' Rodzaj='2' Jednostka='usł.' />
  <Asortyment Id='1' Symbol='KUBEK' Nazwa='Kubek' Rodzaj='1' Jednostka='szt.' />
  <Asortyment Id='2' Symbol='TALERZ' Nazwa='Talerz' Rodzaj='1' Jednostka='szt.' WKoszu='true' />
  <Asortyment Id='3' Symbol='MONTAZ' Nazwa='Montaż' Rodzaj='2' Jednostka='usł.' />
  <Magazyn Id='1' Symbol='MAG' Nazwa='Magazyn główny' />
  <Podmiot Id='7' NIP='5260250274' NazwaSkrocona='Hurt' Firma='Hurt sp. z o.o.' />
</Sfera>";

        /// <summary>
        /// The starting directory is restored in Dispose after a test changes it.
        /// </summary>
        readonly string katalogStartowy = Environment.CurrentDirectory;
        readonly string plikBazy;
        /// <summary>
        /// Importuj reads these into each order's delivery address, so a test can change them
        /// before an import.
        /// </summary>
        string email = "jan@example.com", telefon = "600100200";

        public NexoTests()
        {
            var katalogNexo = Path.Combine(KatalogTestu, "nexo");
            Directory.CreateDirectory(katalogNexo);
            plikBazy = Path.Combine(katalogNexo, "Sklep_Test.xml");
            File.WriteAllText(plikBazy, Baza);
            Ustaw("Katalog", katalogNexo);
            Ustaw("NazwaPodmiotu", "Sklep-Test");
            Ustaw("Uzytkownik", "Szef");
            Ustaw("Haslo", "tajne");
            // The value "1" is the Id of the only warehouse; a later test sets 9, which does not
            // exist.
            Ustaw("NazwaMagazynuZamowienia", "1");
            K.DodajUaktualnijUstawienieWBazie("ModulyKsiegowe", "Nexo", false);
            // Modules are loaded once per test here, so each test calls Nexo directly and changes
            // settings afterwards.
            Program.ZaladujModuly();
        }

        public override void Dispose()
        {
            Environment.CurrentDirectory = katalogStartowy;
            base.Dispose();
        }

        IProviderKsiegowy Nexo => Program.Providerzy["Nexo"];

        void Ustaw(string nazwa, string wartosc) => K.DodajUaktualnijUstawienieWBazie("Nexo_" + nazwa, wartosc, false);

        XElement Plik => XElement.Load(plikBazy);

        IEnumerable<XElement> Elementy(string nazwa) => Plik.Elements(nazwa);

        /// <summary>
        /// Reads the profile's log file, where failed imports write their reasons.
        /// </summary>
        string Dziennik => File.ReadAllText(K.KatalogWybranegoProfilu + "log.txt");

        /// <summary>Zapisuje zamówienie do pliku zamówień sklepu, czyta je jak program i importuje przez moduł.</summary>
        void Importuj(string numer, string klient, params string[] produkty)
        {
            // One file per order number, so one import does not overwrite another.
            var plik = Path.Combine(KatalogTestu, "zamowienia_" + numer + ".xml");
            // Each product string is "indeks:nazwa:ilosc:cena_brutto"; the net price is always 1,
            // so the asserted prices can only come from the gross price.
            File.WriteAllText(plik, $@"<zamowienia><zamowienie><numer>{numer}</numer><kwota_brutto>100</kwota_brutto>
<klient>{klient}<ulica>Polna 1</ulica><kod_pocztowy>00-001</kod_pocztowy><miasto>Warszawa</miasto></klient>
<adres_dostawy><nazwa>Dom</nazwa><ulica>Lesna 2</ulica><kod_pocztowy>30-002</kod_pocztowy><miasto>Krakow</miasto><panstwo>PL</panstwo>
<email>{email}</email><telefon>{telefon}</telefon></adres_dostawy>
<wysylka><nazwa>Kurier</nazwa><brutto>0</brutto></wysylka><uwagi>Prosze szybko</uwagi>
<produkty>{string.Concat(produkty.Select(p => p.Split(':')).Select(p =>
                $"<produkt><indeks>{p[0]}</indeks><nazwa>{p[1]}</nazwa><ilosc>{p[2]}</ilosc><cena_brutto>{p[3]}</cena_brutto><cena_netto>1</cena_netto></produkt>"))}</produkty>
</zamowienie></zamowienia>");
            // Orders are read through Helpers the way the program reads them, and each one is
            // passed to the module.
            foreach (var zamowienie in Helpers.Instancja.PobierzZamowieniaXML(plik))
                Nexo.ImportZamowienia(zamowienie);
        }

        /// <summary>
        /// Each order line is formatted as product Id, quantity, unit and discounted gross price.
        /// </summary>
        static string[] Pozycje(XElement zamowienie) => zamowienie.Elements("Pozycja")
            .Select(p => $"{p.Attribute("Asortyment").Value}:{p.Attribute("Ilosc").Value}:{p.Attribute("Jednostka").Value}:{p.Attribute("CenaBruttoPoRabacie").Value}").ToArray();

        [Fact]
        public void ZamowienieFirmyZnalezionejPoNIPTrafiaDoBazyZCenamiBruttoZamowienia()
        {
            // The NIP with dashes still matches company 7's plain NIP, so no new party is added.
            Importuj("101", "<firma>Hurt</firma><nip>526-025-02-74</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>",
                "KUBEK:Kubek:2:15.99", "MONTAZ:Montaz:1:50");

            Assert.Single(Elementy("Podmiot"));
            var zamowienie = Assert.Single(Elementy("ZamowienieOdKlienta"));
            // The order gets warehouse 1 from the setting, status 6 and the ZK symbol from Baza.
            Assert.Equal(new[] { "7", "7", "1", "6", "ZK" }, new[] { "Podmiot", "Odbiorca", "Magazyn", "Status", "Symbol" }.Select(a => zamowienie.Attribute(a).Value));
            Assert.EndsWith("ID sklep: 101", zamowienie.Attribute("Tytul").Value);
            Assert.Equal("Prosze szybko", zamowienie.Attribute("Uwagi").Value);
            // KUBEK is Id 1 in pieces and MONTAZ is Id 3 in service units, each at the order's
            // gross price.
            Assert.Equal(new[] { "1:2:szt.:15.99", "3:1:usł.:50" }, Pozycje(zamowienie));
        }

        [Fact]
        public void NowaOsobaDostajeKontaktyIAdresyAPotemJestRozpoznawanaPoImieniuNazwiskuIEmailu()
        {
            // A three-word name gives the first word as first name and the last as surname.
            Importuj("102", "<imie_nazwisko>Jan Maria Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15");

            var osoba = Elementy("Podmiot").Last();
            // The new party's Id is 8, one past the highest Id, 7.
            Assert.Equal(new[] { "8", "Jan", "Kowalski" }, new[] { "Id", "Imie", "Nazwisko" }.Select(a => osoba.Attribute(a).Value));
            Assert.Equal(new[] { "E-mail:jan@example.com", "Telefon:600100200" },
                osoba.Elements("Kontakt").Select(k => k.Attribute("Rodzaj").Value + ":" + k.Attribute("Wartosc").Value));
            // The main address has no name; the delivery address is typed "Do wysyłki" and named
            // "Wysyłka", not "Dom" as in the order.
            Assert.Equal(new[] { "Główny::Polna 1:00-001:Warszawa", "Do wysyłki:Wysyłka:Lesna 2:30-002:Krakow" },
                osoba.Elements("Adres").Select(a => string.Join(":", new[] { "Typ", "Nazwa", "Ulica", "KodPocztowy", "Miejscowosc" }.Select(n => (string)a.Attribute(n)))));

            Importuj("103", "<imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15");
            email = "inny@example.com";
            // The same name with a different e-mail is not matched, so order 104 creates party 9.
            Importuj("104", "<imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15");

            Assert.Equal(new[] { "7", "8", "9" }, Elementy("Podmiot").Select(p => p.Attribute("Id").Value));
            // Order 103 had the same name and e-mail as party 8 and was assigned to it.
            Assert.Equal(new[] { "8", "8", "9" }, Elementy("ZamowienieOdKlienta").Select(z => z.Attribute("Podmiot").Value));
        }

        [Fact]
        public void NowaFirmaBezTelefonuZostajeZalozonaZNIPemIEmailem()
        {
            // An empty phone leaves only the e-mail contact.
            telefon = "";
            Importuj("105", "<firma>Nowa SA</firma><nip>1234563218</nip><imie_nazwisko>Anna Nowak</imie_nazwisko>", "KUBEK:Kubek:1:15");

            var firma = Elementy("Podmiot").Last();
            // The company name fills both Firma and NazwaSkrocona.
            Assert.Equal(new[] { "8", "1234563218", "Nowa SA", "Nowa SA" }, new[] { "Id", "NIP", "Firma", "NazwaSkrocona" }.Select(a => firma.Attribute(a).Value));
            Assert.Equal("E-mail:jan@example.com", Assert.Single(firma.Elements("Kontakt").Select(k => k.Attribute("Rodzaj").Value + ":" + k.Attribute("Wartosc").Value)));
            Assert.Equal(2, firma.Elements("Adres").Count());
            Assert.Equal("8", Assert.Single(Elementy("ZamowienieOdKlienta")).Attribute("Podmiot").Value);
        }

        [Fact]
        public void PozycjaONazwieDostawyIdzieJakoUslugaPrzesylkaZakladanaRazZSzablonu()
        {
            Importuj("106", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUR:Kurier:1:12.30");
            Importuj("107", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUR:Kurier:1:9.99");

            // An item named after the shipping method becomes the service "Przesyłka", created
            // once from the template and reused by the second order.
            var usluga = Assert.Single(Elementy("Asortyment"), a => a.Attribute("Symbol").Value == "Przesyłka");
            // Id 4 is one past the three products, with kind 2 and the service unit from the
            // template.
            Assert.Equal(new[] { "4", "Przesyłka", "2", "usł." }, new[] { "Id", "Nazwa", "Rodzaj", "Jednostka" }.Select(a => usluga.Attribute(a).Value));
            Assert.Equal(new[] { "4:1:usł.:12.30", "4:1:usł.:9.99" }, Elementy("ZamowienieOdKlienta").SelectMany(Pozycje));
        }

        [Fact]
        public void ZamowienieBezTowaruLubMagazynuNieTrafiaDoBazyABledneHasloPrzerywaImport()
        {
            // Błąd dochodzi do programu, który wtedy nie potwierdza zamówienia w sklepie.
            Assert.Throws<Exception>(() => Importuj("108", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15", "BRAK:Brak:1:15"));
            // TALERZ is in the bin, so it counts as a missing product.
            Assert.Throws<Exception>(() => Importuj("109", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "TALERZ:Talerz:1:15"));
            // Warehouse 9 does not exist, so this import must fail.
            Ustaw("NazwaMagazynuZamowienia", "9");
            Assert.Throws<Exception>(() => Importuj("110", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15"));

            // None of the three failed orders reaches the database.
            Assert.Empty(Elementy("ZamowienieOdKlienta"));
            Assert.Contains("Brak produktu o symbolu BRAK", Dziennik);
            Assert.Contains("Brak produktu o symbolu TALERZ", Dziennik);
            Assert.Contains("blad magazynu", Dziennik);

            Ustaw("Haslo", "zle");
            // A wrong password throws UnauthorizedAccessException, not the plain Exception of the
            // other failures.
            Assert.Throws<UnauthorizedAccessException>(() => Importuj("111", "<nip>5260250274</nip><imie_nazwisko>Jan Kowalski</imie_nazwisko>", "KUBEK:Kubek:1:15"));
        }

        [Fact]
        public void OdczytyZSerweraSQLKonczaSieBledemPolaczeniaAZakladkaMaTylkoStaleListy()
        {
            // A port on this machine that answers no SQL Server: the connection fails at once.
            var serwer = new TcpListener(IPAddress.Loopback, 0);
            serwer.Start();
            // Every connection is accepted and closed at once; the catch ends the loop when Stop
            // makes AcceptTcpClient throw.
            Task.Run(() => { try { while (true) serwer.AcceptTcpClient().Close(); } catch { } });
            try
            {
                // The server is given in "host,port" form.
                Ustaw("BazaSerwer", "127.0.0.1," + ((IPEndPoint)serwer.LocalEndpoint).Port);
                Ustaw("NazwaMagazynu", "1");
                Ustaw("PoleOpis", "Opis");
                var towary = new DictionaryExt<int, Towar>();

                // Every read from the SQL server must throw a DbException.
                Assert.ThrowsAny<DbException>(() => Nexo.SaveMiniXML(ref towary));
                Assert.ThrowsAny<DbException>(() => Nexo.SaveFullXml(ref towary));
                Assert.ThrowsAny<DbException>(() => Nexo.IDCennikow());
                using (var zakladka = Nexo.PobierzTabyKonfiguracja().Single())
                {
                    // Counts entries in either list type, since some lists are combo boxes and
                    // others are checkbox combo boxes.
                    int Pozycji(string nazwa) => zakladka.Controls.Find(nazwa, true).Single() is Evrotec.CustomComboBox lista ? lista.Count()
                        : ((Evrotec.CustomCheckBoxComboBox)zakladka.Controls.Find(nazwa, true).Single()).Count();
                    // The three lists filled from the database stay empty, while the fixed ones
                    // keep their 3, 2 and 2 entries.
                    Assert.Equal(new[] { 0, 0, 0, 3, 2, 2 }, new[] { "Nexo_NazwaMagazynu", "Nexo_IDCennika", "Nexo_NazwaMagazynuZamowienia",
                        "Nexo_PoleOpis", "Nexo_MagazynSumowanie", "Nexo_StanyTowarowZRezerwacja" }.Select(Pozycji));
                }
                // The failed reads leave the dictionary empty.
                Assert.Empty(towary);
                Assert.Contains("Nie udało się wczytać symboli magazynu z powodu błędu", Dziennik);
            }
            finally
            {
                // The listener is stopped in finally, so the background loop ends even when an
                // assertion fails.
                serwer.Stop();
            }
        }
    }
}
