// Stand-in for the enova365 SDK (Soneta.Business, .Business.App, .Business.Db, .Start, .Tools, .Types, .Core): the login, sessions,
// transactions, tables and views over one database kept in the file "<database name>.xml" in the enova folder (the working directory
// when the Loader ran).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Soneta.Start
{
    /// <summary>Ładowanie środowiska enova z katalogu roboczego (katalogu enova), w którym logowanie szuka potem baz.</summary>
    public class Loader
    {
        internal static string Katalog;

        public bool WithExtensions { get; set; }
        public bool WithUI { get; set; }
        public bool WithExtra { get; set; }

        /// <summary>
        /// Only records the working directory as the folder where Login looks for databases. The
        /// WithExtensions, WithUI and WithExtra flags are ignored and nothing is loaded, unlike
        /// enova's Loader, which loads the libraries.
        /// </summary>
        public void Load()
        {
            Katalog = System.Environment.CurrentDirectory;
        }
    }
}

namespace Soneta.Tools
{
    public static class CoreTools
    {
        public static bool IsEmptyOrNull(object wartosc) => wartosc == null || wartosc as string == "" || (wartosc as Array)?.Length == 0;
    }
}

namespace Soneta.Types
{
    /// <summary>Kwota w walucie, z dokładnością do grosza.</summary>
    public struct DoubleCy
    {
        public static readonly DoubleCy Zero = new DoubleCy(0m);

        public DoubleCy(decimal wartosc) : this((double)wartosc) { }

        internal DoubleCy(double wartosc) { Value = Math.Round(wartosc, 2); }

        public double Value { get; }

        public static bool operator ==(DoubleCy a, DoubleCy b) => a.Value == b.Value;
        public static bool operator !=(DoubleCy a, DoubleCy b) => a.Value != b.Value;
        public override bool Equals(object o) => o is DoubleCy d && d == this;
        public override int GetHashCode() => Value.GetHashCode();
    }

    /// <summary>Ilość w jednostce (jednostka nie jest tu przeliczana).</summary>
    public struct Quantity
    {
        public Quantity(decimal wartosc, string jednostka) { Value = (double)wartosc; }

        public double Value { get; }
    }

    public struct Percent
    {
        readonly double procent;

        internal Percent(double procent) { this.procent = procent; }

        public override string ToString() => procent + "%";
    }
}

namespace Soneta.Business
{
    /// <summary>Wiersz bazy: element pliku bazy o nazwie typu wiersza, którego atrybuty są polami.</summary>
    public abstract class Row
    {
        internal XElement E;

        protected Row() { E = new XElement(GetType().Name); }

        internal static T Z<T>(XElement e) where T : Row, new() => e == null ? null : new T { E = e };

        internal string Pole(string nazwa) => (string)E.Attribute(nazwa) ?? "";

        internal void Pole(string nazwa, object wartosc) => E.SetAttributeValue(nazwa, wartosc);

        internal double Liczba(string nazwa) => (double?)E.Attribute(nazwa) ?? 0;
    }

    /// <summary>Moduł danych sesji.</summary>
    public abstract class Modul<T> where T : Modul<T>, new()
    {
        internal Session Sesja;

        public static T GetInstance(Session sesja) => new T { Sesja = sesja };
    }

    public class Indeks<TKlucz, T>
    {
        readonly Func<TKlucz, T> szukaj;

        internal Indeks(Func<TKlucz, T> szukaj) { this.szukaj = szukaj; }

        /// <summary>Wiersz o danym kluczu albo null.</summary>
        public T this[TKlucz klucz] => szukaj(klucz);
    }

    public abstract class Table : IEnumerable
    {
        internal Session Sesja;

        internal abstract IEnumerable<Row> Wiersze { get; }

        public bool IsEmpty => !Wiersze.Any();

        public View CreateView() => new View(this);

        public IEnumerator GetEnumerator() => Wiersze.GetEnumerator();
    }

    public class Table<T> : Table where T : Row, new()
    {
        internal Func<T, bool> Warunek = w => true;

        internal override IEnumerable<Row> Wiersze => Sesja.Dane.Elements(typeof(T).Name).Select(Row.Z<T>).Where(Warunek);

        public new View<T> CreateView() => new View<T>(this);

        public void AddRow(T wiersz) => Sesja.Dane.Add(wiersz.E);

        internal Indeks<string, T> Wg(Func<T, string> pole) => new Indeks<string, T>(w => Wiersze.Cast<T>().FirstOrDefault(r => pole(r) == w));
    }

    public class View : IEnumerable
    {
        readonly Table tabela;

        internal View(Table tabela) { this.tabela = tabela; }

        public Condition Condition { get; set; }

        public int LoadingRowsCount { get; set; }

        internal IEnumerable<Row> Wiersze => tabela.Wiersze.Where(w => Condition == null || Condition.Spelnia(w));

        public int Count => Wiersze.Count();

        public object GetFirst() => Wiersze.FirstOrDefault();

        public IEnumerator GetEnumerator() => Wiersze.GetEnumerator();
    }

    public class View<T> : View where T : Row
    {
        internal View(Table tabela) : base(tabela) { }

        public T this[int i] => (T)Wiersze.ElementAt(i);
    }

    public class Condition
    {
        internal Func<Row, bool> Spelnia;

        public static Condition operator &(Condition a, Condition b) => a == null ? b : new Condition { Spelnia = w => a.Spelnia(w) && b.Spelnia(w) };
    }

    public static class FieldCondition
    {
        /// <summary>Pole wiersza (ścieżka właściwości, np. "Kontakt.EMAIL") równe wartości.</summary>
        public class Equal : Condition
        {
            public Equal(string pole, object wartosc)
            {
                Spelnia = w => Equals(pole.Split('.').Aggregate((object)w, (o, p) => o?.GetType().GetProperty(p)?.GetValue(o)), wartosc);
            }
        }
    }

    public interface ITransaction : IDisposable
    {
        void Commit();
    }

    /// <summary>Sesja: kopia bazy z pliku w pamięci; Save zapisuje ją z powrotem do pliku.</summary>
    public class Session : IDisposable
    {
        readonly string plik;
        internal readonly XElement Dane;

        internal Session(string plik)
        {
            this.plik = plik;
            Dane = XElement.Load(plik);
        }

        public SessionEvents Events => new SessionEvents { Sesja = this };

        /// <summary>Transakcja edycji: bez Commit jej zmiany są wycofywane przy Dispose.</summary>
        public ITransaction Logout(bool edycja) => new Transakcja(this);

        public void Save() => Dane.Save(plik);

        public void Dispose()
        {
        }

        class Transakcja : ITransaction
        {
            readonly Session sesja;
            readonly XElement kopia;
            bool zatwierdzona;

            public Transakcja(Session sesja)
            {
                this.sesja = sesja;
                kopia = new XElement(sesja.Dane);
            }

            /// <summary>Zatwierdza zmiany i nadaje numery nowym dokumentom: "{symbol definicji} {n}/{rok}".</summary>
            public void Commit()
            {
                zatwierdzona = true;
                var dokumenty = sesja.Dane.Elements("DokumentHandlowy").ToList();
                foreach (var d in dokumenty.Where(d => d.Attribute("Numer") == null))
                {
                    var definicja = (string)d.Attribute("Definicja");
                    var n = dokumenty.Count(x => x.Attribute("Numer") != null && (string)x.Attribute("Definicja") == definicja) + 1;
                    d.SetAttributeValue("Numer", $"{definicja} {n}/{DateTime.Now.Year}");
                }
            }

            public void Dispose()
            {
                if (!zatwierdzona)
                    sesja.Dane.ReplaceAll(kopia.Attributes(), kopia.Nodes());
            }
        }
    }

    /// <summary>Logika wywoływana na żądanie: dokument bez należności dostaje należność na sumę pozycji.</summary>
    public class SessionEvents
    {
        internal Session Sesja;

        public void Invoke()
        {
            foreach (var d in Sesja.Dane.Elements("DokumentHandlowy").Where(d => d.Element("Naleznosc") == null))
                d.Add(new XElement("Naleznosc", new XAttribute("Kwota", d.Elements("PozycjaDokHandlowego").Sum(p => (decimal?)p.Attribute("WartoscPLN") ?? 0))));
        }
    }
}

namespace Soneta.Business.App
{
    /// <summary>Logowanie operatora do bazy: bazą jest plik "{baza}.xml" w katalogu, z którego załadowano enova (Loader).</summary>
    public class Login
    {
        readonly string katalog = Soneta.Start.Loader.Katalog, serwer, baza, operatorNazwa, haslo;

        public Login(string serwer, string baza, string operatorNazwa, string haslo)
        {
            this.serwer = serwer;
            this.baza = baza;
            this.operatorNazwa = operatorNazwa;
            this.haslo = haslo ?? "";
        }

        /// <summary>
        /// Both flags are ignored, so a session opened read-only can still be changed and saved to
        /// the file. In enova, a read-only session rejects edits.
        /// </summary>
        public Session CreateSession(bool tylkoDoOdczytu, bool konfiguracja)
        {
            if (katalog == null)
                throw new InvalidOperationException("Nie załadowano bibliotek enova.");
            var plik = Path.Combine(katalog, baza + ".xml");
            if (!File.Exists(plik))
                throw new Exception($"Nie znaleziono bazy danych '{baza}' na serwerze '{serwer}'.");
            var sesja = new Session(plik);
            if (!sesja.Dane.Elements("Operator").Any(o => (string)o.Attribute("Nazwa") == operatorNazwa && ((string)o.Attribute("Haslo") ?? "") == haslo))
                throw new Exception($"Nieprawidłowa nazwa operatora lub hasło: '{operatorNazwa}'.");
            return sesja;
        }

        /// <summary>Sesje czytają plik bazy za każdym razem, więc login nie trzyma nic, co trzeba zamknąć.</summary>
        public void DisposeConfigSession()
        {
        }
    }
}

namespace Soneta.Business.Db
{
    public class BusinessModule : Modul<BusinessModule>
    {
        public Indeks<int, Attachment> Attachments => new Indeks<int, Attachment>(id =>
            Row.Z<Attachment>(Sesja.Dane.Elements("Towar").Elements("Attachment").FirstOrDefault(a => (int?)a.Attribute("ID") == id)));

        public Table<FeatureDefinition> FeatureDefs => new Table<FeatureDefinition> { Sesja = Sesja };
    }

    /// <summary>Załącznik towaru; treść pliku w base64.</summary>
    public class Attachment : Row
    {
        public int ID => (int?)E.Attribute("ID") ?? 0;

        public byte[] RawData => Convert.FromBase64String(E.Value);
    }

    public class FeatureDefinition : Row
    {
        public string Name => Pole("Name");

        public string TableName => Pole("TableName");
    }
}

namespace Soneta.Core
{
    using Soneta.Business;

    public class CoreModule : Modul<CoreModule>
    {
        public CoreConfig Config => new CoreConfig { Firma = new FirmaConfig { Pieczątka = new Pieczatka { NIP = (string)Sesja.Dane.Attribute("NIP") ?? "" } } };
    }

    public class CoreConfig { public FirmaConfig Firma { get; internal set; } }

    public class FirmaConfig { public Pieczatka Pieczątka { get; internal set; } }

    public class Pieczatka { public string NIP { get; internal set; } }
}
