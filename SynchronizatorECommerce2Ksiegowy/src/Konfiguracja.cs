/*
 * Settings of the program. Each profile is a folder under KatalogProfili; its settings are key/value
 * pairs in the profile's SQLite file. A key follows the name of the settings control that writes it:
 * an accounting module's setting is "{Prowajder}_{nazwa}" (Enova_BazaSerwer), a shop module's is
 * "{TypSklepu}Sklep_{nazwa}" (SydemexSklep_FTPSerwer), the rest are plain names. Every property reads
 * the key its control writes, and a property set is stored at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy.sqlite;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Getters read only the in-memory cache filled by WczytajKonfiguracje. Before that call every
    /// property returns its default. Setters go through DodajUaktualnijUstawienieWBazie, which
    /// writes the database first and the cache second.
    /// </summary>
    public class Konfiguracja
    {
        /// <summary>
        /// A single shared instance, created when the type is first used. All code in this program
        /// reaches settings through it.
        /// </summary>
        public static Konfiguracja Instancja { get; } = new Konfiguracja();

        /// <summary>
        /// Replaced as a whole on each load, so keys that exist only in the old profile do not leak
        /// into a newly loaded one.
        /// </summary>
        Dictionary<string, string> _ustawienia = new Dictionary<string, string>();

        #region Katalogi i profil

        /// <summary>
        /// Trimming first and then appending gives exactly one trailing separator, whether or not
        /// BaseDirectory already ends with one.
        /// </summary>
        public string KatalogProgramu { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        public string KatalogProfili { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "Profile" + Path.DirectorySeparatorChar;

        public string NazwaProfilu { get; set; }

        /// <summary>
        /// With NazwaProfilu empty this gives the Profile folder followed by a second separator.
        /// WczytajKonfiguracje refuses that case before using the path.
        /// </summary>
        public string KatalogWybranegoProfilu => KatalogProfili + NazwaProfilu + Path.DirectorySeparatorChar;

        /// <summary>
        /// Wczytuje ustawienia wybranego profilu z jego bazy; profil bez katalogu zostaje założony.
        /// </summary>
        public void WczytajKonfiguracje()
        {
            if (string.IsNullOrEmpty(NazwaProfilu))
                throw new Exception("Nie wybrano profilu");
            Directory.CreateDirectory(KatalogWybranegoProfilu);
            var ustawienia = new Dictionary<string, string>();
            // A connection is obtained for this load only and disposed at the end of the block.
            using (var db = Polaczenie.Instancja.db())
            {
                // Creating the table on load means a brand-new profile's first SELECT, and every
                // later INSERT OR REPLACE, find it.
                using (var utworz = Polecenie(db, "CREATE TABLE IF NOT EXISTS Ustawienia (Klucz VARCHAR PRIMARY KEY, Wartosc VARCHAR)"))
                    utworz.ExecuteNonQuery();
                using (var c = Polecenie(db, "SELECT Klucz, Wartosc FROM Ustawienia"))
                using (var r = c.ExecuteReader())
                    while (r.Read())
                        ustawienia[r.GetString(0)] = r.IsDBNull(1) ? "" : r.GetString(1);
            }
            // Assigned only after every row is read, so if the database throws, the previous cache
            // stays as it was.
            _ustawienia = ustawienia;
        }

        /// <summary>
        /// Zapisuje ustawienie w bazie profilu; z dodajProwajdera klucz dostaje przedrostek bieżącego modułu księgowego.
        /// </summary>
        public void DodajUaktualnijUstawienieWBazie(string klucz, string wartosc, bool dodajProwajdera)
        {
            // For example, with Prowajder "Enova", klucz "BazaSerwer" is stored as
            // "Enova_BazaSerwer".
            if (dodajProwajdera)
                klucz = Prowajder + "_" + klucz;
            using (var db = Polaczenie.Instancja.db())
            using (var c = Polecenie(db, "INSERT OR REPLACE INTO Ustawienia (Klucz, Wartosc) VALUES (@klucz, @wartosc)"))
            {
                Parametr(c, "@klucz", klucz);
                // A null value is stored as "" in both the database and the cache.
                Parametr(c, "@wartosc", wartosc ?? "");
                c.ExecuteNonQuery();
            }
            // The cache is changed only after ExecuteNonQuery returns. A failed write leaves the
            // cache in step with the database.
            _ustawienia[klucz] = wartosc ?? "";
        }

        static IDbCommand Polecenie(IDbConnection db, string sql)
        {
            var c = db.CreateCommand();
            c.CommandText = sql;
            return c;
        }

        /// <summary>
        /// Keys and values are bound as parameters, so quotes or semicolons in them need no
        /// escaping in the SQL text.
        /// </summary>
        static void Parametr(IDbCommand c, string nazwa, object wartosc)
        {
            var p = c.CreateParameter();
            p.ParameterName = nazwa;
            p.Value = wartosc;
            c.Parameters.Add(p);
        }

        /// <summary>
        /// Exposes the live cache, not a copy. Changing entries through it alters only memory;
        /// nothing is written to the database.
        /// </summary>
        public IDictionary<string, string> UstawieniaGlobalne => _ustawienia;

        /// <summary>
        /// Only a missing key yields the default; a key stored as "" returns "". For example, a
        /// Uwagi saved empty stays empty instead of "{UWAGI_KLIENTA}".
        /// </summary>
        string Pobierz(string klucz, string domyslna = "")
        {
            return _ustawienia.TryGetValue(klucz, out var wartosc) ? wartosc : domyslna;
        }

        bool PobierzBool(string klucz, bool domyslna = false)
        {
            // Passing null as the default lets both a missing key and an empty value fall back to
            // domyslna.
            var wartosc = Pobierz(klucz, null);
            if (string.IsNullOrEmpty(wartosc))
                return domyslna;
            // Only "1", "Tak" and "true" in any letter case are true; "0", "yes" or "Nie" are
            // false. Ustaw writes bool.ToString(), that is "True"/"False", which this check reads
            // back correctly.
            return wartosc == "1" || wartosc == "Tak" || wartosc.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        int PobierzInt(string klucz, int domyslna = 0)
        {
            // Missing, empty or non-numeric values give domyslna. For example, "abc" gives 0.
            return int.TryParse(Pobierz(klucz), out var wartosc) ? wartosc : domyslna;
        }

        string[] PobierzListe(string klucz)
        {
            // For example, "A;;B;" gives ["A","B"] and a missing key gives an empty array. Entries
            // are not trimmed, so "A; B" yields " B".
            return Pobierz(klucz).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        void Ustaw(string klucz, object wartosc)
        {
            // Values are stored as their ToString() text, so a bool becomes "True"/"False". A null
            // value is stored as "".
            DodajUaktualnijUstawienieWBazie(klucz, wartosc?.ToString(), false);
        }

        /// <summary>Klucz ustawienia modułu księgowego, np. Enova_BazaSerwer.</summary>
        string K(string nazwa) => Prowajder + "_" + nazwa;

        /// <summary>Klucz ustawienia modułu sklepowego, np. SydemexSklep_FTPSerwer.</summary>
        string S(string nazwa) => TypSklepu + "Sklep_" + nazwa;

        #endregion

        #region Program i moduły

        /// <summary>Moduł księgowy, którego dotyczą ustawienia modułu (klucz w Program.Providerzy).</summary>
        public string Prowajder { get; set; } = "";

        /// <summary>
        /// Stored under a plain key. Every S(...) key is built from it, so changing TypSklepu
        /// switches which shop settings all the shop properties read.
        /// </summary>
        public string TypSklepu { get => Pobierz("TypSklepu"); set => Ustaw("TypSklepu", value); }

        /// <summary>Moduły księgowe ładowane przy starcie programu.</summary>
        public string[] ModulyKsiegowe => PobierzListe("ModulyKsiegowe");

        /// <summary>
        /// Defaults apply only when the key is absent. A key stored as "" gives an empty list,
        /// which means no options. A non-numeric entry makes int.Parse throw.
        /// </summary>
        public List<int> UstawieniaSynchronizacji
        {
            get
            {
                var opcje = global::SynchronizatorECommerce2Ksiegowy.UstawieniaSynchronizacji.DostepneOpcje;
                if (!_ustawienia.ContainsKey("UstawieniaSynchronizacji"))
                    return opcje.Where(o => o.DomyslnieWlaczone).Select(o => o.NumerUstawienia).ToList();
                return PobierzListe("UstawieniaSynchronizacji").Select(int.Parse).ToList();
            }
        }

        /// <summary>
        /// Napis przycisku synchronizacji z włączonych opcji, które się na nim pokazują; pusty ukrywa przycisk.
        /// </summary>
        public string PobierzOpcjeSynchronizacjiDlaPrzycisku()
        {
            // Read once, so the setting is not re-split for every option checked below.
            var wlaczone = UstawieniaSynchronizacji;
            // Keeps the order of DostepneOpcje. For example, two shown and enabled options with
            // button names A and B give "A / B", and none gives "".
            return string.Join(" / ", global::SynchronizatorECommerce2Ksiegowy.UstawieniaSynchronizacji.DostepneOpcje
                .Where(o => o.WyswietlNaPrzyciskuSynchronizacji && wlaczone.Contains(o.NumerUstawienia))
                .Select(o => o.NazwaDlaPrzycisku));
        }

        public bool Debug { get => PobierzBool("Debug"); set => Ustaw("Debug", value); }

        /// <summary>
        /// Another name for Debug, read and written under the same "Debug" key.
        /// </summary>
        public bool TrybDebug { get => Debug; set => Debug = value; }

        /// <summary>
        /// Not stored in the database. It lives only in this instance's memory.
        /// </summary>
        public bool TrybDEMO { get; set; }

        public bool CzyMozeDzialacWWieluWatkach => PobierzBool("CzyMozeDzialacWWieluWatkach");

        /// <summary>Adres serwera licencji; na tym komputerze nie odpowiada żaden.</summary>
        public string AdresLicencji => Pobierz("AdresLicencji", "http://localhost:8095");

        /// <summary>
        /// A fixed number, not read from settings.
        /// </summary>
        public int LiczbaTowarowDlaTrial => 10;

        public string DataDuzejPaczki { get => Pobierz("DataDuzejPaczki"); set => Ustaw("DataDuzejPaczki", value); }

        public string DataMalejPaczki { get => Pobierz("DataMalejPaczki"); set => Ustaw("DataMalejPaczki", value); }

        public string DataImportuZamowien { get => Pobierz("DataImportuZamowien"); set => Ustaw("DataImportuZamowien", value); }

        #endregion

        #region Sklep

        /// <summary>
        /// Per shop type through S(), so each shop type keeps its own address.
        /// </summary>
        public string AdresSklepu { get => Pobierz(S("AdresSklepu")); set => Ustaw(S("AdresSklepu"), value); }

        /// <summary>Adres sklepu z http:// i ukośnikiem na końcu.</summary>
        public string PelnyAdresSklepuHttp => Helpers.Instancja.PoprawAdresLinka(AdresSklepu);

        public string SerwerFTP { get => Pobierz(S("FTPSerwer")); set => Ustaw(S("FTPSerwer"), value); }

        public string LoginFTP { get => Pobierz(S("FTPLogin")); set => Ustaw(S("FTPLogin"), value); }

        public string HasloFTP { get => Pobierz(S("FTPHaslo")); set => Ustaw(S("FTPHaslo"), value); }

        /// <summary>Klucz sklepu dołączany do adresów sklepu.</summary>
        public string PobierzKlucz(string id = null) => Pobierz(S("Klucz"));

        /// <summary>Mapowanie dostaw sklepu na symbole systemu księgowego, "nazwa,symbol;...".</summary>
        public string Dostawy => Pobierz(S("Dostawy"));

        /// <summary>Mapowanie płatności sklepu na formy płatności systemu księgowego, "nazwa,forma;...".</summary>
        public string Platnosci => Pobierz(S("Platnosci"));

        /// <summary>Linki modułu Pusty są względne: dostają adres sklepu na początku.</summary>
        string Link(string klucz)
        {
            // Empty and absolute values (http or https) are returned unchanged. A relative
            // "/import.php" becomes the full shop address followed by "import.php", because
            // leading slashes are trimmed and PelnyAdresSklepuHttp ends with a slash.
            var link = Pobierz(klucz);
            if (string.IsNullOrEmpty(link) || link.StartsWith("http"))
                return link;
            return PelnyAdresSklepuHttp + link.TrimStart('/');
        }

        /// <summary>
        /// These keys have the fixed "Pusty_" prefix rather than S() or K(), so they are read
        /// whatever TypSklepu and Prowajder are.
        /// </summary>
        public string LinkDoImportuTowarow => Link("Pusty_LinkDoImportuTowarow");

        public string LinkDoPlikuZamowien => Link("Pusty_WłasnyLinkDoPlikuZamowien");

        public string LinkDoPotwierdzeniaZamówień => Link("Pusty_WłasnyLinkDoPotwierdzeniaZamówień");

        public string LinkDoZgłaszaniaBłęduZamówień => Link("Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień");

        public bool PakowaćPlikiPrzedWysłaniemNaSerwerSklepu => PobierzBool("PakowaćPlikiPrzedWysłaniemNaSerwerSklepu");

        /// <summary>
        /// 0 when the key is missing or not a number.
        /// </summary>
        public int CzasOczekiwaniaNaOdpowiedzSklepu => PobierzInt("CzasOczekiwaniaNaOdpowiedzSklepu");

        public bool WyslijNumerDokumentuNaSklep { get => PobierzBool("WyslijNumerDokumentuNaSklep"); set => Ustaw("WyslijNumerDokumentuNaSklep", value); }

        #endregion

        #region Zamówienia

        /// <summary>
        /// Same key as the string property below. This integer view gives 0 when the stored text is
        /// not a plain number.
        /// </summary>
        public int OstatnieZaimportowaneZamowienie => PobierzInt("OstatnieZaimportowaneZamowienie");

        public string OstatnieZaimportowaneZamowienieString { get => Pobierz("OstatnieZaimportowaneZamowienie"); set => Ustaw("OstatnieZaimportowaneZamowienie", value); }

        public bool PobierajWszystkieZamowienia => PobierzBool("PobierajWszystkieZamowienia");

        public bool PrzestanImportowacPoBledzie => PobierzBool("PrzestanImportowacPoBledzie");

        public bool DodajTowaryDoZamowieniaZZerowaCena => PobierzBool("DodajTowaryDoZamowieniaZZerowaCena");

        /// <summary>Wzór uwag dokumentu, np. "{UWAGI_KLIENTA} {NUMER_ZAMOWIENIA}".</summary>
        public string Uwagi => Pobierz("Uwagi", "{UWAGI_KLIENTA}");

        public string PrefixZamówienZeSklepu => Pobierz("PrefixZamówienZeSklepu");

        /// <summary>
        /// The default is the text "1", not a number. Callers get whatever text is stored.
        /// </summary>
        public string PoczatkowaWartoscNumeratoraKlientow => Pobierz("PoczatkowaWartoscNumeratoraKlientow", "1");

        #endregion

        #region Towary i zdjęcia

        public bool CzyAktywneLaczenieProduktow => PobierzBool("CzyAktywneLaczenieProduktow");

        /// <summary>
        /// The stored integer is cast without checking. A missing key gives the enum's zero value,
        /// and an undefined number still casts without error.
        /// </summary>
        public LaczenieDanychPoCzym PoCzymLaczycDane => (LaczenieDanychPoCzym)PobierzInt("PoCzymLaczycDane");

        /// <summary>Sposób łączenia pól towaru z dwóch modułów, "Pole,Sposób;...".</summary>
        public IDictionary<string, LaczenieDanychEnum> DaneLaczenia =>
            Helpers.Instancja.SlownikZeStringa(Pobierz("DaneLaczenia"))
                .ToDictionary(d => d.Key, d => (LaczenieDanychEnum)Enum.Parse(typeof(LaczenieDanychEnum), d.Value));

        /// <summary>
        /// Built with K(), so the setting is kept separately for each accounting module.
        /// </summary>
        public bool NieWysyłajTowarów => PobierzBool(K("NieWysyłajTowarów"));

        /// <summary>
        /// "symbol" is used when the key is missing; an empty stored value stays empty.
        /// </summary>
        public string PoleDoIndexuMalaPaczka => Pobierz("PoleDoIndexuMalaPaczka", "symbol");

        public bool UsunDomyslneOpisyZERP => PobierzBool("UsunDomyslneOpisyZERP");

        public bool EksportowanieZdjecZSystemuKsiegowegoNaSklep => PobierzBool("EksportowanieZdjecZSystemuKsiegowegoNaSklep");

        public string SciezkaNaDyskuDoKataloguZeZdjeciami => Pobierz("SciezkaNaDyskuDoKataloguZeZdjeciami");

        public string SciezkaNaDyskuDoKataloguZPlikami => Pobierz("SciezkaNaDyskuDoKataloguZPlikami");

        public IEnumerable<string> SciezkiSzukaniaPlikow => PobierzListe("SciezkiSzukaniaPlikow");

        public string DelimiterWNazwachZdjec => Pobierz("DelimiterWNazwachZdjec", "_");

        public bool UzywajKazdegoZnakuJakoSeparatora => PobierzBool("UzywajKazdegoZnakuJakoSeparatora");

        #endregion

        #region Moduł księgowy

        /// <summary>
        /// Every K(...) key depends on Prowajder, so Prowajder must be set before reading these.
        /// With the default "" the key becomes "_BazaSerwer".
        /// </summary>
        public string SerwerBazyDanychSystemuKsiegowego { get => Pobierz(K("BazaSerwer")); set => Ustaw(K("BazaSerwer"), value); }

        public string KatalogZzainstalowanymSystememKsięgowym => Pobierz(K("Katalog"));

        public string UzytkownikSystemuKsiegowego { get => Pobierz(K("Uzytkownik")); set => Ustaw(K("Uzytkownik"), value); }

        public string HasloUzytkownikaSystemuKsięgowego { get => Pobierz(K("Haslo")); set => Ustaw(K("Haslo"), value); }

        public string LoginDoBazyDanychSystemuKsiegowego { get => Pobierz(K("BazaLogin")); set => Ustaw(K("BazaLogin"), value); }

        public string HasloDoBazyDanychSystemuKsiegowego { get => Pobierz(K("BazaHaslo")); set => Ustaw(K("BazaHaslo"), value); }

        public string NazwaPodmiotuSystemuKsiegowegoBazyDanych { get => Pobierz(K("NazwaPodmiotu")); set => Ustaw(K("NazwaPodmiotu"), value); }

        public string NazwaFirmySystemuKsiegowegoBazyDanych => Pobierz(K("NazwaFirmy"));

        /// <summary>
        /// null when the key is missing or its text is not an integer.
        /// </summary>
        public int? FirmaID => int.TryParse(Pobierz(K("FirmaID")), out var id) ? id : (int?)null;

        /// <summary>Magazyny zaznaczone w zakładce modułu.</summary>
        public string[] SymbolNazwaMagazynuSystemuKsiegowego => PobierzListe(K("NazwaMagazynu"));

        /// <summary>
        /// Joined with plain commas and no spaces or quotes. No selected warehouses gives "".
        /// </summary>
        public string SymbolNazwaMagazynuSystemuKsiegowegoDlaSQL => string.Join(",", SymbolNazwaMagazynuSystemuKsiegowego);

        public string SymbolNazwaMagazynuSystemuKsiegowegoDlaZamowienia => Pobierz(K("NazwaMagazynuZamowienia"));

        public bool SumowanieIlosciTowarowZMagazynow => PobierzBool(K("MagazynSumowanie"));

        public bool StanyTowarowZRezerwacja => PobierzBool(K("StanyTowarowZRezerwacja"));

        /// <summary>
        /// Parsed with the current culture's number format, so the stored decimal separator must
        /// match it. Missing or unparsable values give 0.
        /// </summary>
        public double StanMinimalny => double.TryParse(Pobierz(K("StanMinimalny")), out var stan) ? stan : 0;

        public int StanRodzaj => PobierzInt(K("StanyRodzaj"));

        public string NazwaCenyDoEksportuNaSklep { get => Pobierz(K("NazwaCeny")); set => Ustaw(K("NazwaCeny"), value); }

        public string NazwaCenyPromocyjnejDoEksportuNaSklep => Pobierz(K("NazwaCenyPromocyjnej"));

        /// <summary>
        /// The default is the text "1"; a stored "" is returned as "".
        /// </summary>
        public string IDCennikaSystemuKsiegowego => Pobierz(K("IDCennika"), "1");

        public string ObliczanieCenyWg => Pobierz(K("ObliczanieCenyWg"));

        public string TlumaczeniaProduktowJezykID => Pobierz(K("Jezyk"), "0");

        public string SeriaDokumentu => Pobierz(K("SeriaDokumentu"));

        /// <summary>
        /// Defaults to "Bufor" only when the key is missing.
        /// </summary>
        public string StatusDokumentuZapisywanegoDoSystemuKsiegowego => Pobierz(K("StatusDokumentu"), "Bufor");

        public string TypDokumentuWstawianegoDoSystemuKsiegowego => Pobierz(K("TypDokumentuWstawianegoDoSystemu"));

        public string NazwaTowarowNaSklep => Pobierz(K("NazwaProduktowNaSklep"));

        public string AtrybutZKtoregoPobieracNazweTowaru => Pobierz(K("AtrybutNazwaNaSklep"));

        public string NazwaPolaKategorii => Pobierz(K("NazwaPolaKategorii"));

        public string NazwaPolaOpis => Pobierz(K("PoleOpis"));

        public string NazwaPolaProducent => Pobierz(K("NazwaPolaProducent"));

        public string NazwaPolaRodzina => Pobierz(K("NazwaPolaRodzina"));

        public string NazwaProducenta => Pobierz(K("NazwaProducenta"));

        public string PoleSymbolTowaru => Pobierz(K("PoleSymbolTowaru"));

        public string PoleOpisWSystemieKsiegowym => Pobierz(K("PoleOpisWSystemieKsiegowym"));

        /// <summary>
        /// Split on ';' like the other list settings. A missing key gives an empty sequence.
        /// </summary>
        public IEnumerable<string> PoczatekKategoriiDoEksportu => PobierzListe(K("PoczatekKategorii"));

        public string PolaWlasnePodstawoweAtrybutyDoEksportu => Pobierz(K("PolaWlasnePodstawowe"));

        public string PolaWlasneRozszerzoneAtrybutyDoEksportu => Pobierz(K("PolaWlasneIRozszerzone"));

        public string PrefixSymboluKontrahenta => Pobierz(K("PrefixSymboluKontrahenta"));

        public bool SprawdzajKlientaPoNIPBezKresek => PobierzBool(K("SprawdzajKlientaPoNIPBezKresek"));

        public bool JesliBrakujacyTowarPrzerwijZamowienie => PobierzBool(K("JesliBrakujacyTowarPrzerwijZamowienie"));

        #endregion
    }
}
