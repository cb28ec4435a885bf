// Stand-in for the enova365 SDK (Soneta.Towary, Soneta.Magazyny): products with their prices, features, attachments, variants and
// stock per warehouse, warehouses and price definitions, read from the stand-in's database file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Soneta.Business;
using Soneta.Business.Db;
using Soneta.Types;

namespace Soneta.Towary
{
    public class TowaryModule : Modul<TowaryModule>
    {
        public Towary Towary => new Towary { Sesja = Sesja };
    }

    public class Towary : Table<Towar>
    {
        public Indeks<string, Towar> WgKodu => Wg(t => t.Kod);

        public Table<DefinicjaCeny> DefinicjeCen => new Table<DefinicjaCeny> { Sesja = Sesja };
    }

    public class DefinicjaCeny : Row
    {
        public string Nazwa => Pole("Nazwa");
    }

    /// <summary>
    /// Towar: atrybuty ID, Kod, Nazwa, EAN, Opis, NumerKatalogowy, Jednostka, Stawka (procent VAT), MasaBrutto, Blokada;
    /// elementy Cena (Nazwa, Netto, Brutto), Stan (Magazyn, Razem, ZamowieniaOdbiorcy), Cecha (Nazwa, Typ="bool" albo
    /// elementy Wartosc dla listy), Attachment (ID, treść w base64), Wariant (Kod towaru-wariantu).
    /// </summary>
    public class Towar : Row
    {
        public int ID => (int?)E.Attribute("ID") ?? 0;
        public string Kod => Pole("Kod");
        public string Nazwa => Pole("Nazwa");
        public string EAN => Pole("EAN");
        public string Opis => Pole("Opis");
        public string NumerKatalogowy => Pole("NumerKatalogowy");
        public string Jednostka => Pole("Jednostka");
        public bool Blokada => (bool?)E.Attribute("Blokada") ?? false;
        public Quantity MasaBrutto => new Quantity((decimal)Liczba("MasaBrutto"), "kg");
        public DefinicjaStawki DefinicjaStawki => new DefinicjaStawki { Stawka = new Stawka { Procent = new Percent(Liczba("Stawka")) } };

        /// <summary>Cena wg nazwy definicji; bez ceny tej definicji obie kwoty są zerowe.</summary>
        public Indeks<string, Cena> Ceny => new Indeks<string, Cena>(nazwa =>
        {
            var c = E.Elements("Cena").FirstOrDefault(x => (string)x.Attribute("Nazwa") == nazwa);
            return new Cena { Netto = new DoubleCy((decimal?)c?.Attribute("Netto") ?? 0), Brutto = new DoubleCy((decimal?)c?.Attribute("Brutto") ?? 0) };
        });

        public Cechy Features => new Cechy { Towar = E };

        public bool IsAttachment => E.Element("Attachment") != null;
        public IEnumerable<Attachment> Attachments => E.Elements("Attachment").Select(Z<Attachment>);

        public bool Wariantowy => E.Element("Wariant") != null;
        public IEnumerable<WariantTowaru> Warianty => E.Elements("Wariant").Select(w => new WariantTowaru
        {
            Wariant = Z<Towar>(E.Parent.Elements("Towar").FirstOrDefault(t => (string)t.Attribute("Kod") == (string)w.Attribute("Kod")))
        });
    }

    public class Cena
    {
        public DoubleCy Netto { get; internal set; }
        public DoubleCy Brutto { get; internal set; }
    }

    public class DefinicjaStawki { public Stawka Stawka { get; internal set; } }

    public class Stawka { public Percent Procent { get; internal set; } }

    public class WariantTowaru { public Towar Wariant { get; internal set; } }

    /// <summary>Cechy towaru: tekst, wartość logiczna (Typ="bool") albo lista tekstów (elementy Wartosc).</summary>
    public class Cechy
    {
        internal XElement Towar;

        XElement Cecha(string nazwa) => Towar.Elements("Cecha").FirstOrDefault(c => (string)c.Attribute("Nazwa") == nazwa);

        public bool Exists(string nazwa) => Cecha(nazwa) != null;

        /// <summary>Wartość cechy albo null, gdy towar jej nie ma.</summary>
        public object this[string nazwa]
        {
            get
            {
                var c = Cecha(nazwa);
                if (c == null)
                    return null;
                if (c.HasElements)
                    return c.Elements("Wartosc").Select(w => w.Value).ToArray();
                if ((string)c.Attribute("Typ") == "bool")
                    return (bool)c;
                return c.Value;
            }
        }
    }
}

namespace Soneta.Magazyny
{
    public class MagazynyModule : Modul<MagazynyModule>
    {
        public Magazyny Magazyny => new Magazyny { Sesja = Sesja };

        public Soneta.Towary.Towary Towary => new Soneta.Towary.Towary { Sesja = Sesja };
    }

    public class Magazyny : Table<Magazyn>
    {
        public Indeks<string, Magazyn> WgNazwa => Wg(m => m.Nazwa);
    }

    public class Magazyn : Row
    {
        public string Nazwa => Pole("Nazwa");
    }

    /// <summary>Stany towaru (ustawionego w Towar) w magazynie; bez wpisu w magazynie stany są zerowe.</summary>
    public class StanMagazynuWorker
    {
        public Soneta.Towary.Towar Towar { get; set; }

        public Indeks<Magazyn, StanMagazynu> WgMagazynu => new Indeks<Magazyn, StanMagazynu>(magazyn =>
        {
            var s = Towar.E.Elements("Stan").FirstOrDefault(x => (string)x.Attribute("Magazyn") == magazyn.Nazwa);
            return new StanMagazynu
            {
                StanRazem = new Quantity((decimal?)s?.Attribute("Razem") ?? 0, null),
                StanZamówieńOdbiorcy = new Quantity((decimal?)s?.Attribute("ZamowieniaOdbiorcy") ?? 0, null)
            };
        });
    }

    public class StanMagazynu
    {
        public Quantity StanRazem { get; internal set; }
        public Quantity StanZamówieńOdbiorcy { get; internal set; }
    }
}
