/*
 * Links a web shop with the accounting system through the Sfera API. It imports one shop order as
 * a customer order and exports the product catalogue by querying the accounting database with SQL.
 * GetNexo builds connection data from Konfiguracja, connects and logs in an operator, and returns
 * a handle that the caller must dispose. ImportZamowienia uses one handle per order: it finds or
 * creates the customer, then adds a line for each shop item and saves the order. The SQL methods
 * share one DbConnection that the Connection property opens lazily and caches in a static field.
 * SaveFullXML fills the product dictionary before pobierzZdjecia attaches images to products
 * already present in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;


using InsERT.Moria.Sfera;
using InsERT.Mox.Product;

using InsERT.Moria.ModelDanych;

using InsERT.Moria.Asortymenty;

using InsERT.Moria.CennikiICeny;

using InsERT.Moria.Klienci;

using SynchronizatorECommerce2Ksiegowy;

using Konfiguracja = SynchronizatorECommerce2Ksiegowy.Konfiguracja;

namespace NexoProvider
{
    /// <summary>
    /// Holds static entry points used by the synchronizer, plus private helpers that read stock,
    /// prices, description, VAT, group and mass from an assortment entity through a Sfera handle.
    /// </summary>
    public class nexoLib
    {
        private Uchwyt Sfera { get; set; }

        internal static string GetSerialNumber()
        {
            return "00";
        }

        /// <summary>
        /// Opens a new, logged-in Sfera handle on every call and hands ownership to the caller, who
        /// must dispose it (ImportZamowienia and Connection do so with using). Connection data
        /// comes from the launcher when the process was started with the launcher switch; otherwise
        /// it is built explicitly from the configured server, database name and database
        /// credentials.
        /// </summary>
        private static Uchwyt GetNexo()
        {
            // Sets the process working directory to the configured installation folder before
            // connecting, so relative paths used during this process resolve against that folder.
            Environment.CurrentDirectory = Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym;
            DanePolaczenia dane = null;

            string login = Konfiguracja.Instancja.UzytkownikSystemuKsiegowego;
            string password = Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego;
            string dbLogin = Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego;
            string dbPassword = Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego;
            string dbServer = Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego;
            // Hyphens in the configured entity name are turned into underscores to form the
            // database name, e.g. "Firma-Test" becomes "Firma_Test".
            string dbName = Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych.Replace("-", "_");

            string pName = "/UruchomionePrzezInsLauncher";

            // The comparison ignores case, so "/uruchomioneprzezinslauncher" also counts, but the
            // argument must match the whole switch text exactly.
            if (Environment.GetCommandLineArgs().Any(a => String.Compare(a, pName, true) == 0))
                dane = DanePolaczenia.Odbierz();
            else
                dane = DanePolaczenia.Jawne(dbServer, dbName, false, dbLogin, dbPassword, false);
            
            MenedzerPolaczen mp = new MenedzerPolaczen();

            Log.Debug("Nawiązywanie polaczenia ze sfera", false);

            // Connects as the Subiekt product. Any exception thrown here reaches the caller
            // directly, because no handle exists yet to dispose.
            Uchwyt uchwyt = mp.Polacz(dane, ProductId.Subiekt);

            Log.Debug("Nawiązano połaczenie ze strefą", false);
            
            // If operator login fails, the handle is disposed before the exception is rethrown, so
            // no half-initialised handle is left open.
            try
            {
                uchwyt.ZalogujOperatora(login, password);
            }
            catch
            {
                uchwyt.Dispose();
                throw;
            }

            // Only the operator name goes to the debug log; the password is not written.
            Log.Debug("Login operator: " + login, false);

            Log.Debug("Zalogowano do sfery", false);

            return uchwyt;
        }

        /// <summary>
        /// Resolves or creates the customer (an individual when NIP is empty, a company otherwise),
        /// then builds and saves one customer order from the shop order. Any failure is logged and
        /// rethrown, and the order is saved only at the end, so a failing line leaves no order
        /// behind. Errors thrown while the customer is being resolved are logged twice: once by the
        /// inner catch and again by the outer one.
        /// </summary>
        internal static void ImportZamowienia(ZamowienieGlobal zamowienie)
        {
            using (Uchwyt uchwyt = GetNexo())
            {
                // Service objects obtained from the handle; they are valid only while the handle
                // in the enclosing using block is alive.
                var mag = uchwyt.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>();
                var flaga = uchwyt.PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
                var zam = uchwyt.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>();
                var podmioty = uchwyt.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
                // Default contact kinds and address types supply the Email, Telefon, Glowny and
                // DoWysylki values used when a new customer is created.
                InsERT.Moria.ModelDanych.IRodzajeKontaktuDaneDomyslne rodzajeKontaktuDaneDomyslne = uchwyt.PodajObiektTypu<InsERT.Moria.Klienci.IRodzajeKontaktu>().DaneDomyslne;
                InsERT.Moria.Klienci.ITypyAdresu typyAdresu = uchwyt.PodajObiektTypu<InsERT.Moria.Klienci.ITypyAdresu>();

                try
                {
                    Podmiot podmiot = null;

                    try
                    {
                        // An empty or null tax number sends the customer down the
                        // individual-person path; any other value is matched as a company by NIP.
                        if (string.IsNullOrEmpty(zamowienie.Klient.NIP))
                        {
                            Log.Debug("Klient indywidualny", false);

                            bool CzyJestPodmiot = false;

                            // Splits the full name on spaces and drops empty pieces. Example: "Jan
                            // Maria Kowalski" gives ["Jan","Maria","Kowalski"]. The first piece
                            // becomes the first name and the last piece the surname; middle pieces
                            // are ignored. Fewer than two pieces raises the missing-name exception
                            // below.
                            string[] ImieNazwisko = zamowienie.Klient.ImieNazwisko.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                            if (ImieNazwisko.Length >= 2)
                            {
                                // Both parts are cut to 20 characters before matching and saving,
                                // so a 25-character surname is compared and stored as its first 20
                                // characters.
                                string imie = ImieNazwisko.First().Length > 20 ? ImieNazwisko.First().Substring(0, 20) : ImieNazwisko.First();
                                string nazwisko = ImieNazwisko.Last().Length > 20 ? ImieNazwisko.Last().Substring(0, 20) : ImieNazwisko.Last();

                                // Takes only the first entity whose person has exactly this first
                                // name and surname. Another person with the same name is never
                                // checked, even if that person carries the order's email.
                                Podmiot p = podmioty.Dane.Wszystkie().Where(x => x.Osoba.Imie == imie).Where(x => x.Osoba.Nazwisko == nazwisko).FirstOrDefault();

                                if (p != null)
                                {
                                    //Jest podmiot sprawdzamy czy ma taki sam email
                                    List<InsERT.Moria.ModelDanych.Kontakt> kontakty = p.Kontakty.ToList();
                                    foreach (InsERT.Moria.ModelDanych.Kontakt kontakt in kontakty)
                                    {
                                        // The existing person is reused only when one of its
                                        // contact values equals the delivery email exactly; the
                                        // comparison is ordinal and case-sensitive.
                                        if (kontakt.Wartosc.ToString() == zamowienie.AdresDostawy.Email)
                                        {
                                            CzyJestPodmiot = true;
                                            podmiot = p;
                                        }
                                    }
                                }
                                // No reusable person was found, so a new one is created. Its saved
                                // data becomes the order's customer.
                                if (!CzyJestPodmiot)
                                {
                                    using (InsERT.Moria.Klienci.IPodmiot nowyPodmiot = podmioty.UtworzOsobe())
                                    {
                                        // The new Id is one more than the largest existing entity
                                        // Id, e.g. a maximum of 57 gives 58.
                                        nowyPodmiot.Dane.Id = podmioty.Dane.Wszystkie().Select(x => x.Id).AsQueryable().Max() + 1;
                                        nowyPodmiot.Dane.Osoba.Imie = imie;
                                        nowyPodmiot.Dane.Osoba.Nazwisko = nazwisko;
                                        InsERT.Moria.ModelDanych.Kontakt kontakt = new InsERT.Moria.ModelDanych.Kontakt();
                                        nowyPodmiot.Dane.Kontakty.Add(kontakt);

                                        // The delivery email is stored as the primary contact of
                                        // the email kind.
                                        kontakt.Rodzaj = rodzajeKontaktuDaneDomyslne.Email;
                                        kontakt.Wartosc = zamowienie.AdresDostawy.Email;
                                        kontakt.Podstawowy = true;

                                        // A phone contact is added only when the delivery phone is
                                        // non-empty. It is also flagged primary, within its own
                                        // contact kind.
                                        if (!string.IsNullOrEmpty(zamowienie.AdresDostawy.Telefon))
                                        {
                                            InsERT.Moria.ModelDanych.Kontakt telefon = new InsERT.Moria.ModelDanych.Kontakt();
                                            nowyPodmiot.Dane.Kontakty.Add(telefon);

                                            telefon.Rodzaj = rodzajeKontaktuDaneDomyslne.Telefon;
                                            telefon.Wartosc = zamowienie.AdresDostawy.Telefon;
                                            telefon.Podstawowy = true;
                                        }

                                        // The main address comes from the customer's own address.
                                        // The shipping address, named "Wysyłka", comes from the
                                        // delivery address, so the two can differ.
                                        var adresGlowny = nowyPodmiot.DodajAdres(typyAdresu.DaneDomyslne.Glowny);
                                        adresGlowny.Szczegoly.Ulica = zamowienie.Klient.Adres.Ulica;
                                        adresGlowny.Szczegoly.KodPocztowy = zamowienie.Klient.Adres.KodPocztowy;
                                        adresGlowny.Szczegoly.Miejscowosc = zamowienie.Klient.Adres.Miasto;

                                        var adresWysylki = nowyPodmiot.DodajAdres(typyAdresu.DaneDomyslne.DoWysylki);
                                        adresWysylki.Nazwa = "Wysyłka";
                                        adresWysylki.Szczegoly.Ulica = zamowienie.AdresDostawy.Ulica;
                                        adresWysylki.Szczegoly.KodPocztowy = zamowienie.AdresDostawy.KodPocztowy;
                                        adresWysylki.Szczegoly.Miejscowosc = zamowienie.AdresDostawy.Miasto;

                                        // Zapisz reports failure by returning false rather than
                                        // throwing. Its errors are printed, and the exception then
                                        // aborts the whole import.
                                        if (!nowyPodmiot.Zapisz())
                                        {
                                            nowyPodmiot.WypiszBledy();
                                            throw new Exception("Nie można zapisać danych nowego klienta");
                                        }

                                        // The saved data is read while the new entity is still
                                        // inside its using block; that object is then assigned to
                                        // the order.
                                        podmiot = nowyPodmiot.Dane;
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Brak imienia lub nazwiska klienta");
                            }
                        }
                        else
                        {
                            // Company customers are matched only by an exact NIP string. "123-456"
                            // and "123456" are different keys here, and a mismatch creates a new
                            // company.
                            Log.Debug("Klient firmowy", false);

                            bool CzyJestPodmiot = false;

                            Podmiot p = podmioty.Dane.Wszystkie().Where(x => x.NIP == zamowienie.Klient.NIP).FirstOrDefault();

                            if (p != null)
                            {
                                CzyJestPodmiot = true;
                                podmiot = p;
                            }

                            if (!CzyJestPodmiot)
                            {
                                using (InsERT.Moria.Klienci.IPodmiot nowyPodmiot = podmioty.UtworzFirme())
                                {
                                    nowyPodmiot.Dane.Id = podmioty.Dane.Wszystkie().Select(x => x.Id).AsQueryable().Max() + 1;
                                    // The company name from the order fills both the full and the
                                    // short name.
                                    nowyPodmiot.Dane.Firma.Nazwa = zamowienie.Klient.Firma;
                                    nowyPodmiot.Dane.NazwaSkrocona = zamowienie.Klient.Firma;
                                    nowyPodmiot.Dane.NIP = zamowienie.Klient.NIP;
                                    InsERT.Moria.ModelDanych.Kontakt kontakt = new InsERT.Moria.ModelDanych.Kontakt();
                                    nowyPodmiot.Dane.Kontakty.Add(kontakt);

                                    kontakt.Rodzaj = rodzajeKontaktuDaneDomyslne.Email;
                                    kontakt.Wartosc = zamowienie.AdresDostawy.Email;
                                    kontakt.Podstawowy = true;

                                    if (!string.IsNullOrEmpty(zamowienie.AdresDostawy.Telefon))
                                    {
                                        InsERT.Moria.ModelDanych.Kontakt telefon = new InsERT.Moria.ModelDanych.Kontakt();
                                        nowyPodmiot.Dane.Kontakty.Add(telefon);

                                        telefon.Rodzaj = rodzajeKontaktuDaneDomyslne.Telefon;
                                        telefon.Wartosc = zamowienie.AdresDostawy.Telefon;
                                        telefon.Podstawowy = true;
                                    }

                                    var adresGlowny = nowyPodmiot.DodajAdres(typyAdresu.DaneDomyslne.Glowny);
                                    adresGlowny.Szczegoly.Ulica = zamowienie.Klient.Adres.Ulica;
                                    adresGlowny.Szczegoly.KodPocztowy = zamowienie.Klient.Adres.KodPocztowy;
                                    adresGlowny.Szczegoly.Miejscowosc = zamowienie.Klient.Adres.Miasto;

                                    var adresWysylki = nowyPodmiot.DodajAdres(typyAdresu.DaneDomyslne.DoWysylki);
                                    adresWysylki.Nazwa = "Wysyłka";
                                    adresWysylki.Szczegoly.Ulica = zamowienie.AdresDostawy.Ulica;
                                    adresWysylki.Szczegoly.KodPocztowy = zamowienie.AdresDostawy.KodPocztowy;
                                    adresWysylki.Szczegoly.Miejscowosc = zamowienie.AdresDostawy.Miasto;

                                    if (!nowyPodmiot.Zapisz())
                                    {
                                        nowyPodmiot.WypiszBledy();
                                        throw new Exception("Nie można zapisać danych nowego klienta");
                                    }

                                    podmiot = nowyPodmiot.Dane;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Błąd tworzenia podmiotu", ex, true);
                        throw;
                    }

                    // podmiot holds either an existing or a newly saved entity at this point,
                    // because every other path above throws.
                    if (podmiot != null)
                    {
                        var asortymenty = uchwyt.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                        var jme = uchwyt.PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();
                        var szablony = uchwyt.PodajObiektTypu<InsERT.Moria.Asortymenty.ISzablonyAsortymentu>();
                        InsERT.Moria.ModelDanych.Konfiguracja konfiguracja = uchwyt.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne.ZamowienieOdKlienta;

                        // The warehouse setting is parsed as an integer Id despite its name. A
                        // non-numeric value throws FormatException, which the outer catch logs.
                        var idMagazynu = int.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowegoDlaZamowienia);

                        // Warehouses are matched by Id. An unknown Id stops the import before any
                        // order object is created.
                        var magazyn = mag.Dane.Wszystkie().Where(m => m.Id == idMagazynu).FirstOrDefault();

                        if (magazyn == null)
                        {
                            throw new Exception("blad magazynu");
                        }

                        var zamowieniaOdKlientow = uchwyt.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>();
                        var rodzajeAsortymentu = uchwyt.PodajObiektTypu<InsERT.Moria.Asortymenty.IRodzajeAsortymentu>();
                        // The service kind is looked up by the symbol "US". The dereference two
                        // lines below requires that kind to exist; otherwise the import fails
                        // through the outer catch.
                        var rodzajUsluga = rodzajeAsortymentu.Dane.Wszystkie().Where(a => a.Symbol == "US").FirstOrDefault();

                        var statusyDokumentow = uchwyt.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                        // The document status is looked up by the fixed Id 6. When no such status
                        // exists, null is assigned to the order unchanged.
                        var statusDokumentu = statusyDokumentow.Dane.Wszystkie().Where(a => a.Id == 6).FirstOrDefault();

                        int rodzajUslugaId = rodzajUsluga.Id;

                        // The order is created from the default configuration for customer orders
                        // and disposed when the block ends, whether it was saved or not.
                        using (InsERT.Moria.Dokumenty.Logistyka.IZamowienieOdKlienta zo = zamowieniaOdKlientow.Utworz(konfiguracja))
                        {
                            // The same entity is set as both recipient and buyer.
                            zo.Dane.Odbiorca = podmiot;
                            zo.Dane.Podmiot = podmiot;

                            zo.Dane.Uwagi = Helpers.Instancja.ParserUwagDoZamowienia(zamowienie, false);
                            // The title carries the shop's order number, so the saved order can be
                            // traced back to the shop.
                            zo.Dane.Tytul = "Zamówienie ze sklepu SydeMex ID sklep: " + zamowienie.Numer;
                            zo.Dane.Magazyn = magazyn;
                            zo.Dane.StatusDokumentu = statusDokumentu;

                            // Each shop line becomes one order line. A line whose name equals the
                            // delivery method name is treated as the shipping charge, not as a
                            // product.
                            foreach (Towar pozycja in zamowienie.Towary)
                            {
                                if (pozycja.NazwaTowaru == zamowienie.Dostawa.Nazwa)
                                {
                                    // The shipping service is the first service-kind assortment
                                    // with the symbol "Przesyłka".
                                    var przesylka = asortymenty.Dane.Wszystkie().Where(a => a.Rodzaj.Id == rodzajUslugaId).Where(a => a.Symbol == "Przesyłka").FirstOrDefault();

                                    if (przesylka != null)
                                    {
                                        // A found shipping service that sits in the recycle bin
                                        // stops the import. The message uses the shop line's
                                        // symbol.
                                        if (przesylka == null || przesylka.IsInRecycleBin)
                                        {
                                            throw new Exception("Brak usługi o symbolu " + pozycja.Symbol);
                                        }

                                        // The line uses the first unit of measure listed for the
                                        // service, with the shop's quantity.
                                        var towarJm = przesylka.JednostkiMiar.FirstOrDefault();
                                        var zpoz = zo.Pozycje.Dodaj(przesylka, pozycja.Ilosc, towarJm);
                                        // The shop's gross price is written as the gross price
                                        // after discount, so the shop price overrides the
                                        // price-list price.
                                        zpoz.Cena.BruttoPoRabacie = pozycja.CenaBrutto;
                                    }
                                    else
                                    {
                                        // With no shipping service in the database, one is created
                                        // from the default service template and saved. Later
                                        // orders then find it by symbol.
                                        using (InsERT.Moria.Asortymenty.IAsortyment nowaUsluga = asortymenty.Utworz())
                                        {
                                            nowaUsluga.WypelnijNaPodstawieSzablonu(szablony.DaneDomyslne.Usluga);
                                            nowaUsluga.Dane.Symbol = "Przesyłka";
                                            nowaUsluga.Dane.Rodzaj = rodzajUsluga;
                                            nowaUsluga.Dane.Nazwa = "Przesyłka";

                                            if (nowaUsluga.Zapisz())
                                            {
                                                // Queries again after saving to get the stored
                                                // shipping entity for the order line.
                                                var dodanaPrzesylka = asortymenty.Dane.Wszystkie().Where(a => a.Rodzaj.Id == rodzajUslugaId).Where(a => a.Symbol == "Przesyłka").FirstOrDefault();
                                                var towarJm = dodanaPrzesylka.JednostkiMiar.FirstOrDefault();

                                                var zpoz = zo.Pozycje.Dodaj(dodanaPrzesylka, pozycja.Ilosc, towarJm);
                                                zpoz.Cena.BruttoPoRabacie = pozycja.CenaBrutto;
                                            }
                                            else
                                            {
                                                // A failed save prints the validation errors and
                                                // aborts the import.
                                                nowaUsluga.WypiszBledy();
                                                throw new Exception("Nie udało się dodać usługi Przesyłka");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Ordinary lines are matched by exact assortment symbol. A
                                    // missing product, or one in the recycle bin, aborts the whole
                                    // order because the order is saved only after the loop.
                                    var asortyment = asortymenty.Dane.Wszystkie().Where(a => a.Symbol == pozycja.Symbol).FirstOrDefault();

                                    if (asortyment == null || asortyment.IsInRecycleBin)
                                    {
                                        throw new Exception("Brak produktu o symbolu " + pozycja.Symbol);
                                    }

                                    // The line uses the product's first listed unit of measure.
                                    var towarJm = asortyment.JednostkiMiar.FirstOrDefault();

                                    var zpoz = zo.Pozycje.Dodaj(asortyment, pozycja.Ilosc, towarJm);

                                    zpoz.Cena.BruttoPoRabacie = pozycja.CenaBrutto;
                                }
                            }

                            // Saves the order once, after all lines are added. On failure the
                            // errors are printed and the shop order number goes into the
                            // exception.
                            if (!zo.Zapisz())
                            {
                                zo.WypiszBledy();
                                throw new Exception("Nie udało się zapisać zamówienia o ID " + zamowienie.Numer);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Błąd importu zamówienia", ex, true);
                    throw;
                }
            }
        }

        /// <summary>
        /// Computes available stock for one assortment item. When summing is enabled, it adds up
        /// each warehouse with Id greater than 0; otherwise it uses only the first configured
        /// warehouse symbol. Reserved quantity is subtracted only when StanyTowarowZRezerwacja is
        /// false. Any exception is swallowed, so the result can be a partial sum or 0.
        /// </summary>
        private static decimal WyliczStan(Uchwyt sfera, Asortyment asortyment)
        {
            if (Konfiguracja.Instancja.SumowanieIlosciTowarowZMagazynow)
            {
                decimal iloscZarezerwowana = 0;
                decimal iloscDostepna = 0;
                try
                {
                    var mag = sfera.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>();

                    // Only warehouses with a positive Id take part in the sum.
                    var magazyny = mag.Dane.Wszystkie().Where(m => m.Id > 0).ToList();

                    foreach (Magazyn magazyn in magazyny)
                    {
                        // Reserved quantity is recalculated for each warehouse when reservations
                        // are subtracted. Otherwise it stays 0 and available stock is taken as is.
                        if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                            iloscZarezerwowana = magazyn.StanyMagazynowe.Where(s => s.Asortyment.Id == asortyment.Id).Select(s => s.IloscZarezerwowanaIlosciowo).DefaultIfEmpty(0).FirstOrDefault();

                        // Adds available minus reserved for each warehouse, using only the first
                        // stock row for the item. Example: A has 10 available and 2 reserved, B
                        // has 5 and 1, so the result is (10-2)+(5-1)=12. A warehouse with no row
                        // adds 0.
                        iloscDostepna = iloscDostepna + (magazyn.StanyMagazynowe.Where(s => s.Asortyment.Id == asortyment.Id).Select(s => s.IloscDostepna).DefaultIfEmpty(0).FirstOrDefault()) - iloscZarezerwowana;
                    
                    }
                }
                catch (Exception ex)
                {

                }

                return iloscDostepna;
            }
            else
            {
                decimal iloscZarezerwowana = 0;
                decimal iloscDostepna = 0;
                try
                {
                    // Only the first entry of the configured warehouse list is used, and it is
                    // matched by Symbol.
                    string symbol = Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First();

                    if (symbol == null)
                        throw new InvalidOperationException("Błędny magazyn: " + symbol);

                    var mag = sfera.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>();
                    // With no warehouse of that symbol, magazyn is null and the next access
                    // throws. The catch below swallows it, so the method returns 0.
                    var magazyn = mag.Dane.Wszystkie().Where(m => m.Symbol == symbol).FirstOrDefault();
                    
                    if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                        iloscZarezerwowana = magazyn.StanyMagazynowe.Where(s => s.Asortyment.Id == asortyment.Id).Select(s => s.IloscZarezerwowanaIlosciowo).DefaultIfEmpty(0).FirstOrDefault();

                    // Single-warehouse result: the first stock row's available quantity minus the
                    // reserved quantity, e.g. 7 - 3 = 4, or 0 when the item has no row.
                    iloscDostepna = (magazyn.StanyMagazynowe.Where(s => s.Asortyment.Id == asortyment.Id).Select(s => s.IloscDostepna).DefaultIfEmpty(0).FirstOrDefault()) - iloscZarezerwowana;
                }
                catch (Exception ex)
                {

                }

                return iloscDostepna;
            }
        }

        /// <summary>
        /// Returns the net price from the configured price list. The price-list Id is parsed from
        /// configuration, and a missing price-list entry for the item throws to the caller, since
        /// there is no catch here.
        /// </summary>
        private static decimal WyliczCeneNetto(Uchwyt sfera, Asortyment asortyment)
        {
            var cennik = sfera.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();
            int IDCennika = int.Parse(Konfiguracja.Instancja.IDCennikaSystemuKsiegowego);

            // Price entries are filtered by both assortment Id and price-list Id; the first match
            // is used.
            PozycjaCennika pcen = cennik.Dane.Wszystkie().Where(p => p.Asortyment.Id == asortyment.Id).Where(pe => pe.Cennik.Id == IDCennika).FirstOrDefault();

            decimal CenaNetto = pcen.CenaNetto;
            bool czyjestrabat = false;

            return CenaNetto;
        }

        /// <summary>
        /// Same lookup as WyliczCeneNetto, but it returns the gross price. The same preconditions
        /// apply: a numeric price-list Id and an existing price-list entry.
        /// </summary>
        private static decimal WyliczCeneBrutto(Uchwyt sfera, Asortyment asortyment)
        {
            var cennik = sfera.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();
            int IDCennika = int.Parse(Konfiguracja.Instancja.IDCennikaSystemuKsiegowego);

            PozycjaCennika pcen = cennik.Dane.Wszystkie().Where(p => p.Asortyment.Id == asortyment.Id).Where(pe => pe.Cennik.Id == IDCennika).FirstOrDefault();

            decimal CenaBrutto = pcen.CenaBrutto;
            bool czyjestrabat = false;

            return CenaBrutto;
        }

        /// <summary>
        /// The configured field name picks which text is returned: "Opis", "PelnaCharakterystyka"
        /// or "Uwagi". Any other non-null name returns an empty string, and null throws
        /// InvalidOperationException.
        /// </summary>
        private static string PobierzOpis(Uchwyt sfera, Asortyment asortyment)
        {
            string poleOpis = Konfiguracja.Instancja.NazwaPolaOpis;
            string Opis = "";

            if (poleOpis == null)
                throw new InvalidOperationException("Błędne pole opisu: " + poleOpis);

            if (poleOpis == "Opis")
            {
                // ToString is called on the selected property, so a null value in it raises an
                // exception that reaches the caller.
                Opis = asortyment.Opis.ToString();
            }
            else if (poleOpis == "PelnaCharakterystyka")
            {
                Opis = asortyment.PelnaCharakterystyka.ToString();
            }
            else if (poleOpis == "Uwagi")
            {
                Opis = asortyment.Uwagi.ToString();
            }

            return Opis;
        }

        /// <summary>
        /// Gets the sales VAT rate as a number by stripping the known label text and the percent
        /// sign from the rate's name. Example: "Stawka VAT podstawowa 23%" becomes "23", which
        /// gives 23. Any failure, such as a missing rate or a non-numeric remainder, returns 0.
        /// </summary>
        private static decimal PobierzVat(Uchwyt sfera, Asortyment asortyment)
        {
            decimal Vat = 0;

            try
            {
                string v = asortyment.StawkaVatSprzedaz.Nazwa.ToString();

                // The longer "podstawowa" prefix is removed first so that the shorter "Stawka VAT
                // " replacement does not leave its remainder behind.
                v = v.Replace("Stawka VAT podstawowa ", "").Replace("%", "");
                v = v.Replace("Stawka VAT ", "").Replace("%", "");

                // decimal.Parse uses the current culture's number format.
                Vat = decimal.Parse(v);
            }
            catch
            { }

            return Vat;
        }

        /// <summary>
        /// Returns the assortment's group name. Any exception, such as a missing group, gives an
        /// empty string instead.
        /// </summary>
        private static string PobierzGrupe(Uchwyt sfera, Asortyment asortyment)
        {
            string grupa = "";
            try
            {
                return asortyment.Grupa.Nazwa;
            }
            catch
            {
                return grupa;
            }
        }

        /// <summary>
        /// Converts the sales unit's mass using its unit symbol. Grams are divided by 1000 and
        /// tonnes multiplied by 1000, so values come out in kilograms when the stored unit is g, t
        /// or kg. Example: 2500 with "g" gives 2.5, and 0.3 with "t" gives 300.
        /// </summary>
        private static decimal PobierzMase(Uchwyt sfera, Asortyment asortyment)
        {
            int rm = 1000;
            decimal Masa = 0;

            string mas;

            try
            {
                mas = asortyment.JednostkaSprzedazy.JednostkaMiaryMasy.Symbol;

                if (mas == "g")
                {
                    // The mass is a nullable decimal. A null mass makes .Value throw, and the
                    // catch below turns that into 0.
                    Masa = (asortyment.JednostkaSprzedazy.Masa / rm).Value;
                }
                else if (mas == "t")
                {
                    Masa = (asortyment.JednostkaSprzedazy.Masa * rm).Value;
                }
                else
                {
                    Masa = asortyment.JednostkaSprzedazy.Masa.Value;
                }
            }
            catch
            {
                return Masa;
            }
            return Masa;
        }

        //SQL
        #region SQL

        private static DbConnection _connection;
        /// <summary>
        /// Opens the database connection on first use, through a temporary Sfera handle, and keeps
        /// it in the static _connection field. Every SQL method in this class reuses that single
        /// open connection, and later calls do not connect or log in again.
        /// </summary>
        public static DbConnection Connection
        {
            get
            {
                if (nexoLib._connection == null)
                {
                    using (Uchwyt uchwyt = nexoLib.GetNexo())
                    {
                        InsERT.Mox.DatabaseAccess.IDbConnectionFactory connectionFactory = uchwyt.PodajObiektTypu<InsERT.Mox.DatabaseAccess.IDbConnectionFactory>();
                        // The connection is created with context and transaction support enabled
                        // and opened before it is cached, so callers receive it ready to use.
                        DbConnection conn = connectionFactory.CreateConnection(InsERT.Mox.DatabaseAccess.DbConnectionFlags.ContextEnabled | InsERT.Mox.DatabaseAccess.DbConnectionFlags.TransactionsEnabled);
                        conn.Open();
                        nexoLib._connection = conn;
                    }
                }
                return nexoLib._connection;
            }
        }

        /// <summary>
        /// Maps each warehouse Symbol to its Id as text. Dictionary.Add throws ArgumentException if
        /// two warehouses share a symbol.
        /// </summary>
        public static IDictionary<string, string> GetSymboleMagazynow()
        {
            string SQL = "SELECT Symbol, Id FROM ModelDanychContainer.Magazyny";

            Dictionary<string, string> list = new Dictionary<string, string>(10);

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = SQL;
                using (var res = cmd.ExecuteReader())
                {
                    int k = 1;

                    while (res.Read())
                    {                    
                        list.Add(res[0].ToString(), res[1].ToString());
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps each price-list title to its numeric Id. Assigning through the indexer means
        /// duplicate titles do not throw; the last row read wins.
        /// </summary>
        public static IDictionary<string, int> GetSymboleCennikow()
        {
            string SQL = "SELECT Id, Tytul FROM ModelDanychContainer.Cenniki";

            Dictionary<string, int> list = new Dictionary<string, int>(10);

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = SQL;
                using (var res = cmd.ExecuteReader())
                {
                    int k = 1;

                    while (res.Read())
                    {
                        list[res[1].ToString()] = int.Parse(res[0].ToString());
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Loads the basic product list: shop-visible products that have an entry in the configured
        /// price list, with prices, VAT, group and a stock figure. Each product is added to
        /// listaTowarow under its Id.
        /// </summary>
        public void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            // Placeholders: {0} is the shop-visibility flag, {1} the price-list Id and {2} the
            // stock subquery. Because the WHERE clause tests pc.Cennik_Id, only products with an
            // entry in that price list are returned.
            string SQL1 = @"SELECT
                                 a.Id
                                ,a.Symbol
                                ,a.Nazwa
	                            ,pc.CenaBrutto
	                            ,pc.CenaNetto
	                            ,a.Opis AS opis
	                            ,v.Stawka
	                            ,g.Nazwa AS NazwaGrupa
	                            ,{2} AS StanMag
                                  FROM ModelDanychContainer.Asortymenty a
                                     LEFT JOIN ModelDanychContainer.PozycjeCennika pc ON pc.Asortyment_Id = a.Id
                                     LEFT JOIN ModelDanychContainer.StawkiVat v ON v.Id = a.StawkaVatSprzedaz_Id
                                     LEFT JOIN ModelDanychContainer.GrupyAsortymentu g ON g.Id = a.Grupa_Id
                                 WHERE a.SklepInternetowy = {0} AND pc.Cennik_Id = {1}
                                ";

            int IDCennika = int.Parse(Konfiguracja.Instancja.IDCennikaSystemuKsiegowego);
            // Only the first configured warehouse entry is used, and it must be numeric because it
            // is parsed as an int Id.
            int magazyn = int.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First());

            bool CzyJestOpis = false;

            string stanM = null;

            // Four stock expressions cover all combinations of the two settings. Summing covers
            // every warehouse, otherwise only the configured one is used, and reserved quantity is
            // subtracted when StanyTowarowZRezerwacja is false. Example: summing without
            // reservations gives SUM(IloscDostepna - IloscZarezerwowanaIlosciowo).
            if (Konfiguracja.Instancja.SumowanieIlosciTowarowZMagazynow)
            {
                if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                    stanM = "(SELECT SUM(IloscDostepna - IloscZarezerwowanaIlosciowo) FROM ModelDanychContainer.StanyMagazynowe sm WHERE sm.Asortyment_Id = a.Id)";
                else
                    stanM = "(SELECT SUM(IloscDostepna) FROM ModelDanychContainer.StanyMagazynowe sm WHERE sm.Asortyment_Id = a.Id)";
            }
            else
            {
                if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                    stanM = @"(SELECT (IloscDostepna - IloscZarezerwowanaIlosciowo) 
                                    FROM ModelDanychContainer.StanyMagazynowe sm 
                                    WHERE sm.Asortyment_Id = a.Id 
                                    AND sm.Magazyn_Id = (SELECT Id FROM ModelDanychContainer.Magazyny m WHERE m.Id = '" + magazyn.ToString() + "'))";
                else
                    stanM = @"(SELECT (IloscDostepna) 
                                    FROM ModelDanychContainer.StanyMagazynowe sm 
                                    WHERE sm.Asortyment_Id = a.Id 
                                    AND sm.Magazyn_Id = (SELECT Id FROM ModelDanychContainer.Magazyny m WHERE m.Id = '" + magazyn.ToString() + "'))";
            }

            // Fills the template; the shop-visibility flag is the constant 1.
            string zapytanie = string.Format(SQL1, 1, IDCennika, stanM);

            // The full query text is written to the debug log before it runs.
            Log.Debug(zapytanie, false);

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = zapytanie;
                using (var res = cmd.ExecuteReader())
                {
                    int k = 1;

                    while (res.Read())
                    {
                        Towar t = new Towar();

                        // Columns are read by position: 0 Id, 1 Symbol, 2 Nazwa, 3 gross price, 4
                        // net price, 6 VAT rate, 7 group, 8 stock.
                        t.ID = int.Parse(res[0].ToString());
                        t.Symbol = res[1].ToString();
                        t.NazwaTowaru = res[2].ToString();
                        // Prices are parsed from text with no empty check, so a NULL price here
                        // throws FormatException.
                        t.CenaBrutto = decimal.Parse(res[3].ToString());
                        t.CenaNetto = decimal.Parse(res[4].ToString());

                        // A NULL stock value, for example an item with no stock rows, reads as an
                        // empty string and becomes 0.
                        if (!string.IsNullOrEmpty(res[8].ToString()))
                        {
                            t.StanDostepnyTowaru = decimal.Parse(res[8].ToString());
                        }
                        else
                        {
                            t.StanDostepnyTowaru = 0;
                        }

                        t.NazwaGrupy = res[7].ToString();
                        t.Provider = Konfiguracja.Instancja.Prowajder;
                        // The rate is stored as a fraction and scaled to a percentage, e.g. 0.23
                        // becomes 23.
                        t.StawkaVAT = decimal.Parse(res[6].ToString()) * 100;

                        // The product Id is the dictionary key.
                        listaTowarow.Add(int.Parse(res[0].ToString()), t, true);

                        // Every column value of every row goes to the debug log.
                        for (int i = 0; i < res.FieldCount; i++)
                        {
                            Log.Debug(res[i].ToString(), false);
                        }

                        k++;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the full product list: the basic fields plus mass, description, barcode, unit, and
        /// producer, supplier and two extra attributes. Products without a group are skipped, and
        /// only the first row for each Id is kept. It then calls pobierzZdjecia, which needs the
        /// filled dictionary to match images to products.
        /// </summary>
        internal static void SaveFullXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            // Placeholders: {0} stock subquery, {1} the configured description column, {2} shop
            // flag, {3} price-list Id. The barcode falls back from the barcode table to the
            // package barcode to the comparison attribute of type 2. The TOP(1) condition keeps
            // one unit-of-measure row per product.
            string SQL1 = @"SELECT
                                 a.Id
                                ,a.Symbol
                                ,a.Nazwa
	                            ,pc.CenaBrutto
	                            ,pc.CenaNetto
	                            ,a.Opis AS opis
	                            ,v.Stawka
	                            ,g.Nazwa AS NazwaGrupa
	                            ,{0} AS StanMag
								,ja.Masa AS Masa
                                ,{1} AS Opis
								,ISNULL(kk.Kod,ISNULL(ja.KodKreskowyOpakowania, (SELECT atr.wartosc FROM ModelDanychContainer.AtrybutyPorownywarekInternetowych atr WHERE atr.typ = 2 AND atr.AsortymentId = a.Id))) AS KodKreskowy
								,jm.Symbol
								,(SELECT atr.wartosc FROM ModelDanychContainer.AtrybutyPorownywarekInternetowych atr WHERE atr.typ = 0 AND atr.AsortymentId = a.Id) AS ProducentNazwa
								,(SELECT atr.wartosc FROM ModelDanychContainer.AtrybutyPorownywarekInternetowych atr WHERE atr.typ = 1 AND atr.AsortymentId = a.Id) AS SymbolUDostawcy
								,(SELECT atr.wartosc FROM ModelDanychContainer.AtrybutyPorownywarekInternetowych atr WHERE atr.typ = 3 AND atr.AsortymentId = a.Id) AS Pole1
								,(SELECT atr.wartosc FROM ModelDanychContainer.AtrybutyPorownywarekInternetowych atr WHERE atr.typ = 4 AND atr.AsortymentId = a.Id) AS Pole2
                                  FROM ModelDanychContainer.Asortymenty a
                                     LEFT JOIN ModelDanychContainer.PozycjeCennika pc ON pc.Asortyment_Id = a.Id
                                     LEFT JOIN ModelDanychContainer.StawkiVat v ON v.Id = a.StawkaVatSprzedaz_Id
                                     LEFT JOIN ModelDanychContainer.GrupyAsortymentu g ON g.Id = a.Grupa_Id
									 LEFT JOIN ModelDanychContainer.JednostkiMiarAsortymentow ja ON ja.Asortyment_Id = a.Id 
									 LEFT JOIN ModelDanychContainer.JednostkiMiar jm ON ja.JednostkaMiary_Id = jm.Id
									 LEFT JOIN ModelDanychContainer.KodyKreskowe kk ON ja.Id = kk.JednostkaMiaryAsortymentu_Id
								 WHERE a.SklepInternetowy = {2} 
                                        AND pc.Cennik_Id = {3} 
                                        AND ja.Id = (SELECT TOP(1) Id FROM ModelDanychContainer.JednostkiMiarAsortymentow WHERE Asortyment_Id = a.Id)";

            int IDCennika = int.Parse(Konfiguracja.Instancja.IDCennikaSystemuKsiegowego);

            // The first configured warehouse entry is passed as the @magazyn parameter in
            // single-warehouse mode.
            string magazyn = Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First();

            if (magazyn == null)
                throw new InvalidOperationException("Błędny magazyn: " + magazyn);

            // The description field name is placed into the SQL as a column expression, so it must
            // name a column of the Asortymenty table aliased a.
            string nazwaPoleOpis = Konfiguracja.Instancja.NazwaPolaOpis;

            if (nazwaPoleOpis == null)
                throw new InvalidOperationException("Błędne pole opisu: " + nazwaPoleOpis);

            bool CzyJestOpis = false;

            string stanM = null;

            if (Konfiguracja.Instancja.SumowanieIlosciTowarowZMagazynow)
            {
                if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                    stanM = "(SELECT SUM(IloscDostepna - IloscZarezerwowanaIlosciowo) FROM ModelDanychContainer.StanyMagazynowe sm WHERE sm.Asortyment_Id = a.Id)";
                else
                    stanM = "(SELECT SUM(IloscDostepna) FROM ModelDanychContainer.StanyMagazynowe sm WHERE sm.Asortyment_Id = a.Id)";
            }
            else
            {
                // In single-warehouse mode the stock subquery compares the warehouse Id with the
                // @magazyn parameter added to the command below.
                if (!Konfiguracja.Instancja.StanyTowarowZRezerwacja)
                    stanM = @"(SELECT (IloscDostepna - IloscZarezerwowanaIlosciowo) 
                                    FROM ModelDanychContainer.StanyMagazynowe sm 
                                    WHERE sm.Asortyment_Id = a.Id 
                                    AND sm.Magazyn_Id = (SELECT Id FROM ModelDanychContainer.Magazyny m WHERE m.Id = @magazyn))";
                else
                    stanM = @"(SELECT (IloscDostepna) 
                                    FROM ModelDanychContainer.StanyMagazynowe sm 
                                    WHERE sm.Asortyment_Id = a.Id 
                                    AND sm.Magazyn_Id = (SELECT Id FROM ModelDanychContainer.Magazyny m WHERE m.Id = @magazyn))";
            }

            // The argument order follows the template's placeholders, which differ from
            // SaveMiniXML's.
            string zapytanie = string.Format(SQL1, stanM, nazwaPoleOpis, 1, IDCennika);

            Log.Debug(zapytanie, false);

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = zapytanie;

                // The parameter is always added, even when the summing variant of the query does
                // not reference it.
                DbParameter parametrMagazyn = cmd.CreateParameter();
                parametrMagazyn.ParameterName = "@magazyn";
                parametrMagazyn.Value = magazyn;
                cmd.Parameters.Add(parametrMagazyn);

                using (var res = cmd.ExecuteReader())
                {
                    int k = 1;

                    while (res.Read())
                    {
                        Towar t = new Towar();

                        // Positions 0 to 8 match SaveMiniXML. After them come 9 mass, 10
                        // configured description, 11 barcode, 12 unit symbol, 13 producer, 14
                        // supplier symbol, 15 Pole1 and 16 Pole2. The query has two columns named
                        // Opis (positions 5 and 10), so reading by index avoids the ambiguity.
                        t.ID = int.Parse(res[0].ToString());
                        t.Symbol = res[1].ToString();
                        t.NazwaTowaru = res[2].ToString();
                        // As in SaveMiniXML, a NULL price throws when parsed.
                        t.CenaBrutto = decimal.Parse(res[3].ToString());
                        t.CenaNetto = decimal.Parse(res[4].ToString());

                        if (!string.IsNullOrEmpty(res[8].ToString()))
                        {
                            t.StanDostepnyTowaru = decimal.Parse(res[8].ToString());
                        }
                        else
                        {
                            t.StanDostepnyTowaru = 0;
                        }

                        if (!string.IsNullOrEmpty(res[13].ToString()))
                            t.ProducentNazwa = res[13].ToString();
                        else
                            t.ProducentNazwa = "";

                        if (!string.IsNullOrEmpty(res[14].ToString()))
                            t.SymbolUDostawcy = res[14].ToString();
                        else
                            t.SymbolUDostawcy = "";

                        // Pole1, Pole2, barcode, description and unit are set only when present,
                        // so Towar keeps its own defaults otherwise.
                        if (!string.IsNullOrEmpty(res[15].ToString()))
                            t.Pole1 = res[15].ToString();

                        if (!string.IsNullOrEmpty(res[16].ToString()))
                            t.Pole2 = res[16].ToString();

                        if (!string.IsNullOrEmpty(res[11].ToString()))
                            t.PodstawowyKodKreskowy = res[11].ToString();

                        if (!string.IsNullOrEmpty(res[10].ToString()))
                            t.Opis = res[10].ToString();


                        // A missing mass becomes 0.
                        if (!string.IsNullOrEmpty(res[9].ToString()))
                            t.Masa = decimal.Parse(res[9].ToString());
                        else
                            t.Masa = 0;

                        if (!string.IsNullOrEmpty(res[12].ToString()))
                            t.JednostkaMiary = res[12].ToString();

                        // A product with no group is logged and skipped before it is added to the
                        // list.
                        if (!string.IsNullOrEmpty(res[7].ToString()))
                            t.NazwaGrupy = res[7].ToString();
                        else
                        {
                            Log.Debug("pominięto produkt bez grupy", false);
                            continue;
                        }

                        t.Provider = Konfiguracja.Instancja.Prowajder;
                        // A missing VAT rate becomes 0. A present one is scaled from a fraction to
                        // a percentage, e.g. 0.08 becomes 8.
                        if (!string.IsNullOrEmpty(res[6].ToString()))
                            t.StawkaVAT = decimal.Parse(res[6].ToString()) * 100;
                        else
                            t.StawkaVAT = 0;

                        // Joining barcodes can return several rows for one product. Only the first
                        // row reaching this point is stored; later duplicates are ignored.
                        if (!listaTowarow.ContainsKey(int.Parse(res[0].ToString())))
                            listaTowarow.Add(int.Parse(res[0].ToString()), t, true);

                        for (int i = 0; i < res.FieldCount; i++)
                        {
                            Log.Debug(res[i].ToString(), false);
                        }

                        k++;
                    }
                }
            }

            // Runs after the loop so that images are attached only to products that were just
            // added.
            pobierzZdjecia(ref listaTowarow);
        }

        /// <summary>
        /// Attaches images stored in the database to products already in listaTowarow. For each
        /// image row whose product is present, it builds the file name
        /// "&lt;Symbol&gt;_ID_&lt;element Id&gt;.jpg", e.g. "ABC123_ID_45.jpg". Files not yet on
        /// the shop's list are written to a local folder and uploaded by FTP, and only attached if
        /// both steps succeed. Files already listed are attached without writing or uploading.
        /// </summary>
        internal static void pobierzZdjecia(ref DictionaryExt<int, Towar> listaTowarow)
        {
            // Returns image bytes, the owning assortment Id and the media element Id, skipping
            // rows without data.
            string SQL2 = @"SELECT 
                    zd.Dane, mea.Obiekt_id, mea.Id
                    FROM ModelDanychContainer.MediaDokumentElementy_MediaDokumentElement_Asortyment mea
                    LEFT JOIN ModelDanychContainer.MediaDokumentElementy mde ON mde.Id = mea.Id
                    LEFT JOIN ModelDanychContainer.ZawartosciDokumentow zd ON zd.DokumentDane_Id = mde.MediaDokument_Id
                   WHERE zd.Dane IS NOT NULL
                   ";

            // The file names already known to the shop decide whether an image is written and
            // uploaded again.
            var listaZcache = FTP.PobierzListeZdjecSklepu();

            using (DbCommand cmd = nexoLib.Connection.CreateCommand())
            {
                cmd.CommandText = SQL2;
                using (var res = cmd.ExecuteReader())
                {
                    while (res.Read())
                    {
                        List<Zdjecie> lz = new List<Zdjecie>();

                        // Rows for products not in the dictionary, such as items not visible in
                        // the shop or skipped for lacking a group, are ignored.
                        if (listaTowarow.ContainsKey(int.Parse(res[1].ToString())))
                        {
                            string nazwaPliku = listaTowarow[int.Parse(res[1].ToString())].Symbol + "_ID_" + res[2].ToString() + ".jpg";

                            // The local folder is the profile folder plus the provider name plus
                            // "_zdjecia\". Because it is built by plain concatenation, the profile
                            // path must end with a separator.
                            string katalog = Konfiguracja.Instancja.KatalogWybranegoProfilu + Program.Providerzy[ Konfiguracja.Instancja.Prowajder].Nazwa +"_zdjecia\\";
                            // CreateDirectory does nothing if the folder already exists, so
                            // calling it on every row is harmless.
                            System.IO.Directory.CreateDirectory(katalog);
                            string nazwaPlikuZKatalogiem = katalog + nazwaPliku;

                            if (!listaZcache.Contains(nazwaPliku))
                            {
                                // The image column is cast straight to a byte array; rows with
                                // NULL data are already excluded by the query.
                                byte[] daneZdjecia = (byte[])res[0];
                                try
                                {
                                    System.IO.File.WriteAllBytes(nazwaPlikuZKatalogiem, daneZdjecia);
                                    try
                                    {
                                        // Uploads to the shop's FTP folder under the same file
                                        // name.
                                        FTP.UploadFTP(nazwaPlikuZKatalogiem, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + nazwaPliku, false);

                                        Log.Tip("Wysłano na ftp zdjęcie " + nazwaPliku);

                                        // The image is attached only after a successful upload. An
                                        // upload failure is logged and the product stays without
                                        // this image.
                                        lz = listaTowarow[int.Parse(res[1].ToString())].Zdjecia;

                                        Zdjecie zd = new Zdjecie(nazwaPliku, nazwaPlikuZKatalogiem);

                                        lz.Add(zd);

                                        listaTowarow[int.Parse(res[1].ToString())].Zdjecia = lz;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Tip("Nie udało się wysłać zdjęcia na ftp " + nazwaPliku);
                                        Log.Error("Wystąpił błąd przy wysyłce zdjęcia " + nazwaPliku, ex, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failure to write the local file is logged, and the image is
                                    // neither uploaded nor attached.
                                    Log.Error("Nie udało się zapisać cache pliku zdjęci " + nazwaPliku, ex, true);
                                }
                            }
                            else
                            {
                                // Already-listed images are attached with the local path built
                                // here; this branch does not write that file.
                                lz = listaTowarow[int.Parse(res[1].ToString())].Zdjecia;
                                Zdjecie zd = new Zdjecie(nazwaPliku, nazwaPlikuZKatalogiem);
                                lz.Add(zd);
                                listaTowarow[int.Parse(res[1].ToString())].Zdjecia = lz;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
