/*
 * A product as the modules exchange it: read from the accounting system, written to the shop's
 * package, or a line of an order. Properties marked [DoLaczenia] are merged by Helpers.PolaczTowary
 * when two accounting modules hold the same product.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Holds a product as data, the helper types it uses, and the values the settings dialog lists
    /// and stores. Towar's collection properties start empty and the price, stock and description
    /// fields carry the merge tag, while ZdjeciaHttpXML turns the http photo map into package XML
    /// elements. The enum LaczenieDanychPoCzym feeds the dialog's PoCzymLaczycDane list, and
    /// UstawieniaSynchronizacji.DostepneOpcje feeds its list of sync options. The stored settings
    /// therefore hold the integers defined here, so changing a value or the order of an enum
    /// changes what a saved choice means.
    /// </summary>
    public class Towar
    {
        public int? ID { get; set; }
        public string Symbol { get; set; }
        public string Provider { get; set; }
        [DoLaczenia] public string NazwaTowaru { get; set; }
        [DoLaczenia] public string NazwaGrupy { get; set; }
        [DoLaczenia] public string Opis { get; set; }
        [DoLaczenia] public decimal CenaNetto { get; set; }
        [DoLaczenia] public decimal CenaBrutto { get; set; }
        [DoLaczenia] public decimal CenaPromocyjnaNetto { get; set; }
        [DoLaczenia] public decimal CenaPromocyjnaBrutto { get; set; }
        [DoLaczenia] public decimal StawkaVAT { get; set; }
        [DoLaczenia] public decimal StanDostepnyTowaru { get; set; }
        /// <summary>Stan w rozbiciu na magazyny; bez niego paczka podaje StanDostepnyTowaru.</summary>
        [DoLaczenia] public Dictionary<string, decimal> MagazynyStan { get; set; }
        public decimal Ilosc { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public string JednostkaMiary { get; set; }
        public List<JednostkiMiary> JednostkiMiary { get; set; }
        public decimal? Masa { get; set; }
        public string Rodzina { get; set; }
        public bool Rodzinny { get; set; }
        public int? ProducentID { get; set; }
        /// <summary>
        /// ProducentNazwa starts as an empty string, while the other string properties start as
        /// null.
        /// </summary>
        public string ProducentNazwa { get; set; } = "";
        public string ProducentWWW { get; set; }
        public string SymbolUDostawcy { get; set; }
        /// <summary>
        /// These collections start empty, so a new Towar can be filled with Add without a null
        /// check. MagazynyStan and JednostkiMiary have no initializer and stay null until they are
        /// assigned.
        /// </summary>
        [DoLaczenia] public List<KeyValuePair<string, string>> PolaWlasne { get; set; } = new List<KeyValuePair<string, string>>();
        public string PodstawowyKodKreskowy { get; set; }
        [DoLaczenia] public Dictionary<string, string> DodatkoweOpisy { get; set; } = new Dictionary<string, string>();
        [DoLaczenia] public List<Zdjecie> Zdjecia { get; set; } = new List<Zdjecie>();
        public Dictionary<string, string> HttpZdjęcia { get; set; } = new Dictionary<string, string>();
        public string Pole1 { get; set; }
        public string Pole2 { get; set; }
        public string Pole3 { get; set; }
        /// <summary>Pozycja dodana przez program, a nie przez klienta sklepu (np. dostawa).</summary>
        public bool ProduktWewnetrzny { get; set; }
        public bool Dostawa { get; set; }

        /// <summary>Zdjęcia z adresami http jako elementy zdjecieHttp paczki.</summary>
        public string ZdjeciaHttpXML()
        {
            // A null HttpZdjęcia is treated as empty and gives "". Each entry becomes one element,
            // and SecurityElement.Escape turns the characters & < > " ' into entities. For
            // example, the key "a&b" is written as <nazwa>a&amp;b</nazwa>.
            return string.Concat((HttpZdjęcia ?? new Dictionary<string, string>()).Select(z =>
                $"<zdjecieHttp><nazwa>{SecurityElement.Escape(z.Key)}</nazwa><adres>{SecurityElement.Escape(z.Value)}</adres></zdjecieHttp>"));
        }
    }

    public class JednostkiMiary
    {
        public string Nazwa { get; set; }
        public string JednostkaPodstawowa { get; set; }
        public string Przelicznik { get; set; }
    }

    public class Adres
    {
        public string Nazwa { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
        public string Panstwo { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
    }

    /// <summary>
    /// The dialog adds each value under its name with its integer, so the stored choice is ID = 0,
    /// KodKreskowy = 1 or Symbol = 2.
    /// </summary>
    public enum LaczenieDanychPoCzym
    {
        ID,
        KodKreskowy,
        Symbol
    }

    public enum LaczenieDanychEnum
    {
        ZawszeZPierwszegoModulu,
        ZawszeZDrugiegoModulu,
        WybierajWiekszaWartosc,
        Sumuj
    }

    /// <summary>
    /// Numbers of the synchronisation options kept in Konfiguracja.UstawieniaSynchronizacji, and the
    /// options the settings dialog offers.
    /// </summary>
    public static class UstawieniaSynchronizacji
    {
        /// <summary>
        /// These numbers are what Konfiguracja.UstawieniaSynchronizacji keeps, so renumbering one
        /// makes a saved choice point to a different option.
        /// </summary>
        public const int SynchronizujZamowienia = 1;
        public const int SynchronizujCeneIStan = 2;
        public const int SynchronizujPelnaOferte = 3;
        public const int SynchronizujStatusyZamowien = 4;
        public const int SynchronizujCeneBoxowe = 5;
        public const int SynchronizujCenyKategoriiKlientow = 6;

        /// <summary>
        /// The dialog adds each entry's PobierzWpisUstawienia result to its sync options list in
        /// this order. The last argument is the option's number from the constants above.
        /// </summary>
        public static readonly List<DostepneOpcjeSynchronizacji> DostepneOpcje = new List<DostepneOpcjeSynchronizacji>
        {
            new DostepneOpcjeSynchronizacji("Import zamówień ze sklepu", "Zamówienia", true, true, SynchronizujZamowienia),
            new DostepneOpcjeSynchronizacji("Wysyłanie cen i stanów", "Ceny i stany", true, true, SynchronizujCeneIStan),
            new DostepneOpcjeSynchronizacji("Wysyłanie pełnej oferty", "Pełna oferta", false, false, SynchronizujPelnaOferte),
            new DostepneOpcjeSynchronizacji("Synchronizacja statusów zamówień", "Statusy", true, false, SynchronizujStatusyZamowien),
            new DostepneOpcjeSynchronizacji("Wysyłanie cen boxowych", "Ceny boxowe", false, false, SynchronizujCeneBoxowe),
            new DostepneOpcjeSynchronizacji("Wysyłanie cen kategorii klientów", "Ceny kategorii klientów", false, false, SynchronizujCenyKategoriiKlientow),
        };
    }
}
