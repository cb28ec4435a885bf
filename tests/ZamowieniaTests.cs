// Order import of the sync button (Form1.ImportXML_Click): the failed-order list in the profile's
// SQLite file, stopping after an error, the payment and delivery mapping, with a shop and an accounting module
// made in the test (Atrapa); then the whole import with the enova module and the shop server stand-in
// (delivery and payment dialogs, trial cut, confirmations and error reports).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using System.Xml.Linq;
using SynchronizatorECommerce2Ksiegowy.Formatki;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    /// <summary>Profil ze sklepem i modułem księgowym na potrzeby testu; zapisuje, co program z nimi zrobił.</summary>
    public abstract class TestZamowien : TestZProfilem
    {
        /// <summary>
        /// Order IDs the shop proxy was asked to report through AdresWysylaniaBledow, in call
        /// order.
        /// </summary>
        protected readonly List<string> Bledy = new List<string>();
        /// <summary>
        /// Orders passed to the accounting proxy's ImportZamowienia, in call order. Tests read both
        /// their numbers and their parsed amounts.
        /// </summary>
        protected readonly List<ZamowienieGlobal> Zaimportowane = new List<ZamowienieGlobal>();
        protected readonly List<string> SprawdzoneDostawy = new List<string>();
        /// <summary>
        /// katalogRoboczy records the current directory at construction. Dispose restores it, so a
        /// change made during a test does not carry into the next one.
        /// </summary>
        readonly string katalogEnovy, katalogRoboczy = Environment.CurrentDirectory;

        /// <summary>
        /// The static connection and ID list of ObslugaZamowien are cleared, so each test opens the
        /// failed-order file of its own profile. The shop address points at port 9 on this machine.
        /// </summary>
        protected TestZamowien()
        {
            katalogEnovy = Path.Combine(KatalogTestu, "enova");
            ObslugaZamowien.PolaczenieZBazaZamowieniaId = null;
            ObslugaZamowien.ListaIDBrakujacychZamowien = null;
            K.TypSklepu = "Testowy";
            K.AdresSklepu = "http://127.0.0.1:9/";
            K.Prowajder = "Testowy";
            // Only three members of the shop are answered. Every other call returns Domyslna's
            // value, so no real shop is contacted. Property reads arrive as get_ method names.
            Program.ProviderSklepowy = Atrapa<ISklep>.Zrob(m =>
            {
                switch (m.MethodName)
                {
                    case "get_Nazwa": return "Testowy";
                    case "get_ObslugujePobieranieZamowieniaWgID": return true;
                    case "AdresWysylaniaBledow": Bledy.Add((string)m.Args[0]); return "";
                }
                return Atrapa<ISklep>.Domyslna(m);
            });
            // Registered under "Testowy" to match K.Prowajder. FormyDostawy maps "Kurier DPD" to
            // "DOST", the symbol the delivery test expects, and CzyDostawaIstnieje accepts every
            // name while recording it.
            Program.Providerzy["Testowy"] = Atrapa<IProviderKsiegowy>.Zrob(m =>
            {
                switch (m.MethodName)
                {
                    case "get_Nazwa": return "Testowy";
                    case "ImportZamowienia": Zaimportowane.Add((ZamowienieGlobal)m.Args[0]); return null;
                    case "FormyPlatnosci": return new Dictionary<string, string> { { "Przelew", "Przelew" }, { "Gotówka", "Gotówka" } };
                    case "FormyDostawy": return new Dictionary<string, string> { { "Kurier DPD", "DOST" } };
                    case "CzyDostawaIstnieje": SprawdzoneDostawy.Add((string)m.Args[0]); return true;
                }
                return Atrapa<IProviderKsiegowy>.Domyslna(m);
            });
        }

        public override void Dispose()
        {
            // The Enova module is disposed only if a test loaded it.
            if (Program.Providerzy != null && Program.Providerzy.TryGetValue("Enova", out var enova))
                enova.Dispose();
            // Następny test jest jak nowe uruchomienie programu: enova ładuje się od nowa ze swojego katalogu.
            AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "EnovaProvider")?
                .GetType("EnovaProvider.EnovaLoader").GetField("IsLoaded").SetValue(null, false);
            Environment.CurrentDirectory = katalogRoboczy;
            base.Dispose();
        }

        /// <summary>Moduł enova (ładowany przez Program.ZaladujModuly) nad bazą Firma.xml w katalogu testu.</summary>
        protected void UstawEnove()
        {
            // Builds the module folder: an empty file with the name given here, plus a Firma.xml
            // holding a warehouse, a price list, two payment methods and three products. DOST is
            // the product used for delivery lines.
            Directory.CreateDirectory(katalogEnovy);
            File.WriteAllText(Path.Combine(katalogEnovy, "SonetaExplorer32.exe"), "");
            File.WriteAllText(Path.Combine(katalogEnovy, "Firma.xml"), @"<Baza NIP='525-000-12-34'>
  <Operator Nazwa='Administrator' Haslo='tajne' /><Magazyn Nazwa='Sklep' /><DefinicjaCeny Nazwa='Detaliczna' />
  <SposobZaplaty Nazwa='Gotówka' /><SposobZaplaty Nazwa='Przelew' /><DefDokHandlowego Symbol='ZO' Nazwa='Zamówienie odbiorcy' />
  <FeatureDefinition TableName='Towary' Name='Kategoria' />
  <Towar ID='1' Kod='WIE-1' Nazwa='Wiertarka' Stawka='23' Jednostka='szt'><Cena Nazwa='Detaliczna' Netto='100' Brutto='123' /><Stan Magazyn='Sklep' Razem='7' /><Cecha Nazwa='Kategoria'>Narzędzia</Cecha></Towar>
  <Towar ID='2' Kod='MLO-1' Nazwa='Młotek' Stawka='8' Jednostka='szt'><Cena Nazwa='Detaliczna' Netto='20' Brutto='21.60' /><Stan Magazyn='Sklep' Razem='3' /><Cecha Nazwa='Kategoria'>Narzędzia</Cecha></Towar>
  <Towar ID='3' Kod='DOST' Nazwa='Dostawa' Stawka='23' Jednostka='szt'><Cena Nazwa='Detaliczna' Netto='10' Brutto='12.30' /></Towar>
</Baza>");
            // The settings are stored with the flag false. Each key but ModulyKsiegowe carries the
            // Enova_ prefix. The module itself is loaded later, when a test calls
            // Program.ZaladujModuly.
            foreach (var u in new Dictionary<string, string>
            {
                ["ModulyKsiegowe"] = "Enova", ["Enova_Katalog"] = katalogEnovy, ["Enova_BazaSerwer"] = "localhost",
                ["Enova_NazwaPodmiotu"] = "Firma", ["Enova_Uzytkownik"] = "Administrator", ["Enova_Haslo"] = "tajne",
                ["Enova_NazwaMagazynu"] = "Sklep", ["Enova_NazwaCeny"] = "Detaliczna", ["Enova_StanyRodzaj"] = "1",
                ["Enova_NazwaPolaKategorii"] = "Kategoria", ["Enova_TypDokumentuWstawianegoDoSystemu"] = "Zamówienie odbiorcy",
                ["Enova_StatusDokumentu"] = "Bufor",
            })
                K.DodajUaktualnijUstawienieWBazie(u.Key, u.Value, false);
        }

        /// <summary>
        /// Firma.xml is reloaded on each read, so the property returns the documents the module has
        /// written up to that moment.
        /// </summary>
        protected List<XElement> DokumentyEnovy => XElement.Load(Path.Combine(katalogEnovy, "Firma.xml")).Elements("DokumentHandlowy").ToList();

        /// <summary>Zamówienie sklepu z płatną dostawą "Kurier DPD".</summary>
        protected static string ZDostawa(string zamowienie)
        {
            // SetElementValue replaces or creates the child under wysylka. The order must already
            // contain a wysylka element, which Zamowienie and SerwerSklepu.Zamowienie provide.
            var z = XElement.Parse(zamowienie);
            z.Element("wysylka").SetElementValue("nazwa", "Kurier DPD");
            z.Element("wysylka").SetElementValue("brutto", "15.00");
            return z.ToString();
        }

        /// <summary>Zamówienie z jednym towarem T1 w podanej ilości.</summary>
        protected static string Zamowienie(string numer, int ilosc)
        {
            // An ilosc of 0 is how the tests make an order fail. With 1, the order is one T1 line
            // at 10 net and 12 gross, and a total of 12.
            return $"<zamowienie><numer>{numer}</numer><kwota_brutto>12</kwota_brutto><klient><adres>Polna 1</adres><kod_pocztowy>00-001</kod_pocztowy><imie_nazwisko>Jan Nowak</imie_nazwisko></klient>" +
                $"<wysylka><nazwa>Odbiór</nazwa><brutto>0</brutto></wysylka><platnosc_nazwa>Przelew</platnosc_nazwa><produkty><produkt><id>1</id><indeks>T1</indeks><netto>10</netto><brutto>12</brutto><ilosc>{ilosc}</ilosc></produkt></produkty></zamowienie>";
        }

        protected string PlikZamowien(params string[] zamowienia)
        {
            // Each file gets a unique name inside KatalogTestu, so the base Dispose deletes it.
            var plik = Path.Combine(KatalogTestu, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(plik, "<zamowienia>" + string.Concat(zamowienia) + "</zamowienia>");
            return plik;
        }

        protected List<string> NumeryWPliku()
        {
            // Reads the SQLite file at BazaZamowieniaBrakujaceId rather than the list held in
            // memory, keeping only the rows for the module "Testowy". With no ORDER BY, tests
            // compare lists of zero or one number.
            using (var db = new SQLiteConnection("Data Source=" + ObslugaZamowien.BazaZamowieniaBrakujaceId))
            using (var c = new SQLiteCommand("SELECT IDZamowienia FROM Identyfikatory WHERE ModulSklepowy = 'Testowy'", db))
            {
                db.Open();
                using (var r = c.ExecuteReader())
                {
                    var numery = new List<string>();
                    while (r.Read())
                        numery.Add(r.GetString(0));
                    return numery;
                }
            }
        }
    }

    public class ZamowieniaTests : TestZamowien
    {
        [Fact]
        public void BledneZamowienieZostajeWPlikuProfiluAZnikaPoImporcie()
        {
            K.DodajUaktualnijUstawienieWBazie("PobierajWszystkieZamowienia", "1", false);
            using (var okno = new Form1())
            {
                // Trace: orders 1, 2 and 3 have quantities 1, 0 and 1. Order 2 fails, is reported
                // and stored in the file. Orders 1 and 3 are imported, and the last-imported
                // number is 3.
                okno.ImportXML_Click(PlikZamowien(Zamowienie("1", 1), Zamowienie("2", 0), Zamowienie("3", 1)));

                Assert.Equal(new[] { "1", "3" }, Zaimportowane.Select(z => z.Numer));
                Assert.Equal(new[] { "2" }, Bledy);
                Assert.Equal(new[] { "2" }, NumeryWPliku());
                Assert.Equal("3", K.OstatnieZaimportowaneZamowienieString);

                // Clearing the list held in memory makes the next import reload it from the file.
                // Order 2, now valid, is imported and removed from both the file and the list.
                ObslugaZamowien.ListaIDBrakujacychZamowien = null;
                okno.ImportXML_Click(PlikZamowien(Zamowienie("2", 1)));

                Assert.Equal("2", Zaimportowane.Last().Numer);
                Assert.Empty(NumeryWPliku());
                Assert.Empty(ObslugaZamowien.ListaIDBrakujacychZamowien);

                // Kwota z kropką tysięcy i przecinkiem dziesiętnym; potem import w innym profilu zapisuje błąd w jego pliku.
                okno.ImportXML_Click(PlikZamowien(Zamowienie("4", 1).Replace("<kwota_brutto>12<", "<kwota_brutto>1.234,50<")));
                // "1.234,50" uses a dot for thousands and a comma for decimals, and is read as
                // 1234.50.
                Assert.Equal(1234.50m, Zaimportowane.Last().KwotaBrutto);
                // The new profile has its own settings, so the shop type and address are set
                // again. The failure of order 5 goes to this profile's file, which holds only 5.
                Profile.ProfileHelpers.PrzelaczProfil("Drugi", false, false);
                K.TypSklepu = "Testowy";
                K.AdresSklepu = "http://127.0.0.1:9/";
                okno.ImportXML_Click(PlikZamowien(Zamowienie("5", 0)));
                Assert.Equal(new[] { "5" }, NumeryWPliku());
            }
        }

        [Fact]
        public void PoBledzieImportSiePrzerywaTylkoGdyTakUstawiono()
        {
            // With PrzestanImportowacPoBledzie set, the failed order 2 is reported and order 3 is
            // never imported.
            K.DodajUaktualnijUstawienieWBazie("PrzestanImportowacPoBledzie", "1", false);
            using (var okno = new Form1())
                okno.ImportXML_Click(PlikZamowien(Zamowienie("1", 1), Zamowienie("2", 0), Zamowienie("3", 1)));

            Assert.Equal(new[] { "1" }, Zaimportowane.Select(z => z.Numer));
            Assert.Equal(new[] { "2" }, Bledy);
        }

        [Fact]
        public void NowaPlatnoscIDostawaOtwierajaOknoRazAWTrybieAutomatycznymBladBezOkna()
        {
            var zamowienie = new ZamowienieGlobal { Numer = "1", PlatnoscNazwa = "Przelew, online" };
            using (var dialogi = new ObslugaOkien<Sposób_płatności>(d =>
            {
                d.Controls.OfType<ComboBox>().Single().Text = "Gotówka";
                d.Controls.OfType<Button>().Single().PerformClick();
            }))
            {
                // The first call opens the payment dialog, which picks Gotówka. The second call
                // uses the stored pair, so Ile stays 1.
                Assert.Equal("Gotówka", Helpers.Instancja.PobierzPlatnoscDoZamowienia(zamowienie));
                Assert.Equal("Gotówka", Helpers.Instancja.PobierzPlatnoscDoZamowienia(zamowienie));
                Assert.Equal(1, dialogi.Ile);
                // The shop name "Przelew, online" is stored with its comma turned into a space,
                // "Przelew  online", because the setting separates name and value with a comma.
                Assert.Equal("Przelew  online,Gotówka", K.UstawieniaGlobalne["TestowySklep_Platnosci"]);

                // Dostawa wybrana z listy modułu księgowego jest sprawdzana w module i zapisana.
                using (new ObslugaOkien<Sposób_dostawyLista>(d =>
                {
                    var lista = KonfiguracjaTests.Kontrolka<ComboBox>(d, "DostawaList");
                    var ok = KonfiguracjaTests.Kontrolka<Button>(d, "button1");
                    lista.Focus();
                    lista.SelectedItem = "Kurier DPD";
                    ok.Focus();
                    ok.PerformClick();
                }))
                    Assert.Equal("DOST", Helpers.Instancja.SymbolDostawy("Kurier DPD", "Testowy"));
                Assert.Equal(new[] { "Kurier DPD" }, SprawdzoneDostawy);

                // In automatic mode an unknown payment throws instead of opening a dialog, so Ile
                // is still 1. The finally block resets the static flag for later tests.
                Program.AutoTryb = true;
                try
                {
                    Assert.ThrowsAny<Exception>(() => Helpers.Instancja.PobierzPlatnoscDoZamowienia(new ZamowienieGlobal { PlatnoscNazwa = "Karta" }));
                }
                finally { Program.AutoTryb = false; }
                Assert.Equal(1, dialogi.Ile);
            }
        }

        [Fact]
        public void ZamowieniaZeSklepuTrafiajaDoEnovyDobreSaPotwierdzoneABledneZgloszone()
        {
            UstawEnove();
            using (var sklep = new SerwerSklepu())
            {
                // Order 1 lists BRAK-1, which is absent from Firma.xml. Its document keeps WIE-1
                // and MLO-1 and adds a DOST line for the paid delivery. Order 2 fails on its zero
                // quantity, and order 3 succeeds.
                sklep.DodajZamowienie(ZDostawa(SerwerSklepu.Zamowienie("1", "WIE-1", "MLO-1", "BRAK-1")));
                sklep.DodajZamowienie(ZDostawa(SerwerSklepu.Zamowienie("2", "MLO-1").Replace("<ilosc>1</ilosc>", "<ilosc>0</ilosc>")));
                sklep.DodajZamowienie(ZDostawa(SerwerSklepu.Zamowienie("3", "MLO-1")));
                Program.ZaladujModuly();
                using (var okno = new Form1())
                using (var dostawy = new ObslugaOkien<Sposób_dostawy>(d =>
                {
                    KonfiguracjaTests.Kontrolka<TextBox>(d, "SymbolUslugiDostawy").Text = "DOST";
                    KonfiguracjaTests.Kontrolka<Button>(d, "button1").PerformClick();
                }))
                using (var platnosci = new ObslugaOkien<Sposób_płatności>(d =>
                {
                    d.Controls.OfType<ComboBox>().Single().Text = "Przelew";
                    d.Controls.OfType<Button>().Single().PerformClick();
                }))
                {
                    // Both orders ask for the same delivery and payment, yet each dialog opens
                    // once, because the answer given for the first order is stored and reused.
                    okno.ImportXML_Click();

                    Assert.Equal(1, dostawy.Ile);
                    Assert.Equal(1, platnosci.Ile);
                }

                var dokumenty = DokumentyEnovy;
                Assert.Equal(new[] { "WIE-1", "MLO-1", "DOST" }, dokumenty[0].Elements("PozycjaDokHandlowego").Select(p => (string)p.Attribute("Towar")));
                Assert.Equal(new[] { "MLO-1", "DOST" }, dokumenty[1].Elements("PozycjaDokHandlowego").Select(p => (string)p.Attribute("Towar")));
                Assert.All(dokumenty, d => Assert.Equal("Przelew", (string)d.Element("Naleznosc").Attribute("SposobZaplaty")));
                // The document description opens with the trial marker.
                Assert.StartsWith("SYNCHRONIZATOR EVROTEC - WERSJA TESTOWA", (string)dokumenty[0].Attribute("Opis"));
                // Only orders 1 and 3 are confirmed. Order 2 is reported with the quantity message
                // and remains in the failed-order list.
                Assert.Equal(new[] { "1", "3" }, sklep.Potwierdzenia().Select(p => p.ID));
                Assert.Contains("ma nieprawidłową ilość: 0", sklep.Bledy().Single(b => b.ID == "2").Opis);
                Assert.Equal(new[] { "2" }, ObslugaZamowien.ListaIDBrakujacychZamowien);
                // Each stored pair is shop name, then accounting name: "Kurier DPD" maps to DOST
                // and "Przelew" maps to "Przelew".
                Assert.Equal("Kurier DPD,DOST", K.Dostawy);
                Assert.Equal("Przelew,Przelew", K.Platnosci);
            }
        }
    }

    /// <summary>Moduł na potrzeby testu: każde wywołanie odpowiada funkcja testu.</summary>
    internal class Atrapa<T> : RealProxy
    {
        /// <summary>
        /// Receives every intercepted call; its return value becomes the call's result.
        /// </summary>
        readonly Func<IMethodCallMessage, object> odpowiedz;

        /// <summary>
        /// RealProxy accepts only an interface or a MarshalByRefObject type as T; both uses here
        /// pass interfaces.
        /// </summary>
        Atrapa(Func<IMethodCallMessage, object> odpowiedz) : base(typeof(T)) { this.odpowiedz = odpowiedz; }

        /// <summary>
        /// Every call made on the returned object goes to Invoke.
        /// </summary>
        public static T Zrob(Func<IMethodCallMessage, object> odpowiedz) => (T)new Atrapa<T>(odpowiedz).GetTransparentProxy();

        public static object Domyslna(IMethodCallMessage m)
        {
            var typ = ((MethodInfo)m.MethodBase).ReturnType;
            // Value types get their default instance, such as 0 for int or false for bool.
            // Reference types and void get null.
            return typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
        }

        public override IMessage Invoke(IMessage wiadomosc)
        {
            var m = (IMethodCallMessage)wiadomosc;
            try
            {
                // m.Args is passed back as the out arguments, so ref and out parameters keep the
                // values the caller gave.
                return new ReturnMessage(odpowiedz(m), m.Args, m.ArgCount, m.LogicalCallContext, m);
            }
            catch (Exception ex)
            {
                // An exception thrown by odpowiedz is raised again at the caller of the proxy
                // method.
                return new ReturnMessage(ex, m);
            }
        }
    }

    /// <summary>Obsługuje każde okno typu T, które program otworzy, dopóki obiekt żyje; Ile liczy otwarte okna.</summary>
    internal class ObslugaOkien<T> : IDisposable where T : Form
    {
        /// <summary>
        /// This is the Windows Forms timer. Its Tick runs on the UI thread, including inside the
        /// message loop of a modal dialog, so it can act on a window that blocks the test.
        /// </summary>
        readonly Timer zegar = new Timer { Interval = 100 };
        /// <summary>
        /// Add returns false for a window already seen, so each window is acted on once even when
        /// it stays visible across several ticks.
        /// </summary>
        readonly HashSet<T> obsluzone = new HashSet<T>();
        public int Ile => obsluzone.Count;

        public ObslugaOkien(Action<T> akcja)
        {
            zegar.Tick += (s, e) =>
            {
                // ToList takes a copy first, because akcja can close a form and so change
                // OpenForms.
                foreach (var okno in Application.OpenForms.OfType<T>().Where(o => o.Visible && obsluzone.Add(o)).ToList())
                    akcja(okno);
            };
            zegar.Start();
        }

        /// <summary>
        /// Disposing the timer stops it, so windows opened after this are left alone.
        /// </summary>
        public void Dispose() => zegar.Dispose();
    }
}
