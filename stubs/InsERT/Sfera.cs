// Stand-in for the nexo Sfera SDK (InsERT.Moria.Sfera, InsERT.Mox.Product): connecting, the session handle, and the database of one
// company (podmiot) kept in the file "<database name>.xml" in the working directory (the nexo folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.Product;

namespace InsERT.Mox.Product
{
    public enum ProductId { Subiekt }
}

namespace InsERT.Moria.Sfera
{
    public class DanePolaczenia
    {
        public string Serwer { get; private set; }
        public string Baza { get; private set; }
        public bool UwierzytelnianieWindows { get; private set; }
        public string Login { get; private set; }
        public string Haslo { get; private set; }
        public bool Szyfrowanie { get; private set; }

        public static DanePolaczenia Jawne(string serwer, string baza, bool uwierzytelnianieWindows, string login, string haslo, bool szyfrowanie)
        {
            return new DanePolaczenia { Serwer = serwer, Baza = baza, UwierzytelnianieWindows = uwierzytelnianieWindows, Login = login, Haslo = haslo, Szyfrowanie = szyfrowanie };
        }

        /// <summary>Dane połączenia przekazane przez program uruchamiający; tu żaden ich nie przekazuje.</summary>
        public static DanePolaczenia Odbierz()
        {
            throw new InvalidOperationException("Program uruchamiający nie przekazał danych połączenia");
        }
    }

    public class MenedzerPolaczen
    {
        public Uchwyt Polacz(DanePolaczenia dane, ProductId produkt)
        {
            // Unlike the SDK, which connects to the SQL Server database named in the connection
            // data, this stub ignores the server, credentials, encryption flag and product. It
            // loads "<Baza>.xml" from the current working directory, and a missing file raises
            // FileNotFoundException.
            return new Uchwyt(dane, BazaSfery.Wczytaj(Path.Combine(Environment.CurrentDirectory, dane.Baza + ".xml")));
        }
    }

    public class Uchwyt : IDisposable
    {
        internal DanePolaczenia DanePolaczenia { get; }
        internal BazaSfery Baza { get; }
        string zalogowanyOperator;

        internal Uchwyt(DanePolaczenia dane, BazaSfery baza)
        {
            DanePolaczenia = dane;
            Baza = baza;
        }

        public void ZalogujOperatora(string login, string haslo)
        {
            // Operators are checked against the login and password pairs read from the file. A
            // null password counts as an empty one, so an operator stored without a password logs
            // in with null or "".
            if (!Baza.Operatorzy.Any(o => o.Key == login && o.Value == (haslo ?? "")))
                throw new UnauthorizedAccessException("Nieprawidłowy login lub hasło operatora: " + login);
            zalogowanyOperator = login;
        }

        public T PodajObiektTypu<T>()
        {
            if (zalogowanyOperator == null)
                throw new InvalidOperationException("Nie zalogowano operatora");
            // Only a type that Menedzery can be assigned to is served, as a new object tied to
            // this handle on every call. Any other type throws NotSupportedException, and so does
            // every call made before ZalogujOperatora succeeds.
            if (!typeof(T).IsAssignableFrom(typeof(Menedzery)))
                throw new NotSupportedException("Nieznany typ obiektu: " + typeof(T).FullName);
            return (T)(object)new Menedzery(this);
        }

        /// <summary>
        /// Disposing the handle does nothing in this stub: no connection is held, and changes reach
        /// the file only through Zapisz.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Dane jednego rodzaju obiektów bazy.</summary>
    public class ZbiorDanych<T>
    {
        readonly List<T> lista;

        internal ZbiorDanych(List<T> lista) { this.lista = lista; }

        public IQueryable<T> Wszystkie() => lista.AsQueryable();
    }

    /// <summary>Baza podmiotu: wczytana z pliku przy połączeniu, zapisywana w całości po każdym Zapisz().</summary>
    class BazaSfery
    {
        internal static readonly RodzajKontaktu Email = new RodzajKontaktu { Nazwa = "E-mail" };
        internal static readonly RodzajKontaktu Telefon = new RodzajKontaktu { Nazwa = "Telefon" };
        internal static readonly TypyAdresuDaneDomyslne TypyAdresu = new TypyAdresuDaneDomyslne();

        string plik;
        public List<KeyValuePair<string, string>> Operatorzy = new List<KeyValuePair<string, string>>();
        public List<RodzajAsortymentu> RodzajeAsortymentu = new List<RodzajAsortymentu>();
        public List<StatusDokumentu> StatusyDokumentow = new List<StatusDokumentu>();
        public List<ModelDanych.Konfiguracja> Konfiguracje = new List<ModelDanych.Konfiguracja>();
        public List<SzablonAsortymentu> Szablony = new List<SzablonAsortymentu>();
        public List<Cennik> Cenniki = new List<Cennik>();
        public List<Asortyment> Asortymenty = new List<Asortyment>();
        public List<PozycjaCennika> PozycjeCennika = new List<PozycjaCennika>();
        public List<Magazyn> Magazyny = new List<Magazyn>();
        public List<Podmiot> Podmioty = new List<Podmiot>();
        public List<ZamowienieOdKlienta> Zamowienia = new List<ZamowienieOdKlienta>();

        static string A(XElement e, string nazwa) => (string)e.Attribute(nazwa);
        static int I(XElement e, string nazwa) => (int?)e.Attribute(nazwa) ?? 0;
        static decimal D(XElement e, string nazwa) => (decimal?)e.Attribute(nazwa) ?? 0;
        static string Nr(decimal d) => d.ToString(CultureInfo.InvariantCulture);
        static XAttribute At(string nazwa, object wartosc) => wartosc == null ? null : new XAttribute(nazwa, wartosc);

        public static BazaSfery Wczytaj(string plik)
        {
            if (!File.Exists(plik))
                throw new FileNotFoundException("Nie znaleziono bazy podmiotu: " + plik, plik);
            var b = new BazaSfery { plik = plik };
            var x = XElement.Load(plik);
            Func<string, IEnumerable<XElement>> E = n => x.Elements(n);
            b.Operatorzy = E("Operator").Select(e => new KeyValuePair<string, string>(A(e, "Login"), A(e, "Haslo") ?? "")).ToList();
            b.RodzajeAsortymentu = E("RodzajAsortymentu").Select(e => new RodzajAsortymentu { Id = I(e, "Id"), Symbol = A(e, "Symbol") }).ToList();
            b.StatusyDokumentow = E("StatusDokumentu").Select(e => new StatusDokumentu { Id = I(e, "Id"), Nazwa = A(e, "Nazwa") }).ToList();
            b.Konfiguracje = E("Konfiguracja").Select(e => new ModelDanych.Konfiguracja { Dokument = A(e, "Dokument"), Symbol = A(e, "Symbol") }).ToList();
            b.Szablony = E("Szablon").Select(e => new SzablonAsortymentu { Nazwa = A(e, "Nazwa"), Rodzaj = b.Rodzaj(I(e, "Rodzaj")), Jednostka = A(e, "Jednostka") }).ToList();
            b.Cenniki = E("Cennik").Select(e => new Cennik { Id = I(e, "Id"), Tytul = A(e, "Tytul") }).ToList();
            foreach (var e in E("Asortyment"))
            {
                var a = new Asortyment
                {
                    Id = I(e, "Id"), Symbol = A(e, "Symbol"), Nazwa = A(e, "Nazwa"), Rodzaj = b.Rodzaj(I(e, "Rodzaj")), IsInRecycleBin = (bool?)e.Attribute("WKoszu") ?? false,
                    Opis = A(e, "Opis"), PelnaCharakterystyka = A(e, "PelnaCharakterystyka"), Uwagi = A(e, "Uwagi"),
                    Grupa = A(e, "Grupa") == null ? null : new GrupaAsortymentu { Nazwa = A(e, "Grupa") },
                    StawkaVatSprzedaz = A(e, "StawkaVat") == null ? null : new StawkaVat { Nazwa = A(e, "StawkaVat") },
                };
                if (A(e, "Jednostka") != null)
                    a.JednostkiMiar.Add(new JednostkaMiaryAsortymentu { JednostkaMiary = new JednostkaMiary { Symbol = A(e, "Jednostka") } });
                b.Asortymenty.Add(a);
            }
            b.PozycjeCennika = E("PozycjaCennika").Select(e => new PozycjaCennika
            {
                Asortyment = b.Asortyment(I(e, "Asortyment")), Cennik = b.Cenniki.FirstOrDefault(c => c.Id == I(e, "Cennik")), CenaNetto = D(e, "CenaNetto"), CenaBrutto = D(e, "CenaBrutto")
            }).ToList();
            foreach (var e in E("Magazyn"))
            {
                var m = new Magazyn { Id = I(e, "Id"), Symbol = A(e, "Symbol"), Nazwa = A(e, "Nazwa") };
                m.StanyMagazynowe.AddRange(e.Elements("Stan").Select(s => new StanMagazynowy
                {
                    Asortyment = b.Asortyment(I(s, "Asortyment")), IloscDostepna = D(s, "IloscDostepna"), IloscZarezerwowanaIlosciowo = D(s, "IloscZarezerwowanaIlosciowo")
                }));
                b.Magazyny.Add(m);
            }
            foreach (var e in E("Podmiot"))
            {
                var p = new Podmiot { Id = I(e, "Id"), NIP = A(e, "NIP"), NazwaSkrocona = A(e, "NazwaSkrocona") };
                p.Osoba.Imie = A(e, "Imie");
                p.Osoba.Nazwisko = A(e, "Nazwisko");
                p.Firma.Nazwa = A(e, "Firma");
                p.Kontakty.AddRange(e.Elements("Kontakt").Select(k => new Kontakt
                {
                    Rodzaj = new[] { Email, Telefon }.FirstOrDefault(r => r.Nazwa == A(k, "Rodzaj")) ?? new RodzajKontaktu { Nazwa = A(k, "Rodzaj") },
                    Wartosc = A(k, "Wartosc"), Podstawowy = (bool?)k.Attribute("Podstawowy") ?? false
                }));
                foreach (var ea in e.Elements("Adres"))
                {
                    var adres = new AdresPodmiotu
                    {
                        Typ = new[] { TypyAdresu.Glowny, TypyAdresu.DoWysylki }.FirstOrDefault(t => t.Nazwa == A(ea, "Typ")) ?? new TypAdresu { Nazwa = A(ea, "Typ") },
                        Nazwa = A(ea, "Nazwa")
                    };
                    adres.Szczegoly.Ulica = A(ea, "Ulica");
                    adres.Szczegoly.KodPocztowy = A(ea, "KodPocztowy");
                    adres.Szczegoly.Miejscowosc = A(ea, "Miejscowosc");
                    p.Adresy.Add(adres);
                }
                b.Podmioty.Add(p);
            }
            foreach (var e in E("ZamowienieOdKlienta"))
            {
                var z = new ZamowienieOdKlienta
                {
                    Id = I(e, "Id"), Symbol = A(e, "Symbol"), Tytul = A(e, "Tytul"), Uwagi = A(e, "Uwagi"),
                    Podmiot = b.Podmioty.FirstOrDefault(p => p.Id == I(e, "Podmiot")), Odbiorca = b.Podmioty.FirstOrDefault(p => p.Id == I(e, "Odbiorca")),
                    Magazyn = b.Magazyny.FirstOrDefault(m => m.Id == I(e, "Magazyn")), StatusDokumentu = b.StatusyDokumentow.FirstOrDefault(s => s.Id == I(e, "Status"))
                };
                foreach (var ep in e.Elements("Pozycja"))
                {
                    var pozycja = new PozycjaZamowienia { Asortyment = b.Asortyment(I(ep, "Asortyment")), Ilosc = D(ep, "Ilosc"), Jednostka = A(ep, "Jednostka") };
                    pozycja.Cena.BruttoPoRabacie = D(ep, "CenaBruttoPoRabacie");
                    z.Pozycje.Add(pozycja);
                }
                b.Zamowienia.Add(z);
            }
            return b;
        }

        RodzajAsortymentu Rodzaj(int id) => RodzajeAsortymentu.FirstOrDefault(r => r.Id == id);
        Asortyment Asortyment(int id) => Asortymenty.FirstOrDefault(a => a.Id == id);

        public void Zapisz()
        {
            new XElement("Sfera",
                Operatorzy.Select(o => new XElement("Operator", At("Login", o.Key), At("Haslo", o.Value))),
                RodzajeAsortymentu.Select(r => new XElement("RodzajAsortymentu", At("Id", r.Id), At("Symbol", r.Symbol))),
                StatusyDokumentow.Select(s => new XElement("StatusDokumentu", At("Id", s.Id), At("Nazwa", s.Nazwa))),
                Konfiguracje.Select(k => new XElement("Konfiguracja", At("Dokument", k.Dokument), At("Symbol", k.Symbol))),
                Szablony.Select(s => new XElement("Szablon", At("Nazwa", s.Nazwa), At("Rodzaj", s.Rodzaj?.Id), At("Jednostka", s.Jednostka))),
                Cenniki.Select(c => new XElement("Cennik", At("Id", c.Id), At("Tytul", c.Tytul))),
                Asortymenty.Select(a => new XElement("Asortyment", At("Id", a.Id), At("Symbol", a.Symbol), At("Nazwa", a.Nazwa), At("Rodzaj", a.Rodzaj?.Id),
                    At("Jednostka", a.JednostkaSprzedazy?.JednostkaMiary?.Symbol), a.IsInRecycleBin ? At("WKoszu", true) : null, At("Opis", a.Opis),
                    At("PelnaCharakterystyka", a.PelnaCharakterystyka), At("Uwagi", a.Uwagi), At("Grupa", a.Grupa?.Nazwa), At("StawkaVat", a.StawkaVatSprzedaz?.Nazwa))),
                PozycjeCennika.Select(p => new XElement("PozycjaCennika", At("Asortyment", p.Asortyment?.Id), At("Cennik", p.Cennik?.Id),
                    At("CenaNetto", Nr(p.CenaNetto)), At("CenaBrutto", Nr(p.CenaBrutto)))),
                Magazyny.Select(m => new XElement("Magazyn", At("Id", m.Id), At("Symbol", m.Symbol), At("Nazwa", m.Nazwa),
                    m.StanyMagazynowe.Select(s => new XElement("Stan", At("Asortyment", s.Asortyment?.Id),
                        At("IloscDostepna", Nr(s.IloscDostepna)), At("IloscZarezerwowanaIlosciowo", Nr(s.IloscZarezerwowanaIlosciowo)))))),
                Podmioty.Select(p => new XElement("Podmiot", At("Id", p.Id), At("NIP", p.NIP), At("NazwaSkrocona", p.NazwaSkrocona),
                    At("Imie", p.Osoba.Imie), At("Nazwisko", p.Osoba.Nazwisko), At("Firma", p.Firma.Nazwa),
                    p.Kontakty.Select(k => new XElement("Kontakt", At("Rodzaj", k.Rodzaj?.Nazwa), At("Wartosc", k.Wartosc), At("Podstawowy", k.Podstawowy))),
                    p.Adresy.Select(a => new XElement("Adres", At("Typ", a.Typ?.Nazwa), At("Nazwa", a.Nazwa),
                        At("Ulica", a.Szczegoly.Ulica), At("KodPocztowy", a.Szczegoly.KodPocztowy), At("Miejscowosc", a.Szczegoly.Miejscowosc))))),
                Zamowienia.Select(z => new XElement("ZamowienieOdKlienta", At("Id", z.Id), At("Symbol", z.Symbol), At("Tytul", z.Tytul), At("Uwagi", z.Uwagi),
                    At("Podmiot", z.Podmiot?.Id), At("Odbiorca", z.Odbiorca?.Id), At("Magazyn", z.Magazyn?.Id), At("Status", z.StatusDokumentu?.Id),
                    z.Pozycje.Select(p => new XElement("Pozycja", At("Asortyment", p.Asortyment?.Id), At("Ilosc", Nr(p.Ilosc)), At("Jednostka", p.Jednostka),
                        At("CenaBruttoPoRabacie", Nr(p.Cena.BruttoPoRabacie))))))
            ).Save(plik);
        }
    }
}
