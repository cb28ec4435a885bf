// Stand-in for the enova365 SDK (Soneta.CRM, Soneta.Kasa, Soneta.Handel): contractors, payment methods and receivables, document
// definitions and trade documents with their lines, kept in the stand-in's database file.
using System.Linq;
using Soneta.Business;
using Soneta.Magazyny;
using Soneta.Types;

namespace Soneta.CRM
{
    public class CRMModule : Modul<CRMModule>
    {
        public Kontrahenci Kontrahenci => new Kontrahenci { Sesja = Sesja };
    }

    public class Kontrahenci : Table<Kontrahent>
    {
        public Indeks<string, Table<Kontrahent>> WgNIP => new Indeks<string, Table<Kontrahent>>(nip => new Table<Kontrahent> { Sesja = Sesja, Warunek = k => k.NIP == nip });

        public Indeks<string, Kontrahent> WgKodu => Wg(k => k.Kod);
    }

    public enum RodzajPodmiotu { Osoba }

    public enum StatusPodmiotu { OsobaPrywatna }

    /// <summary>Kontrahent: atrybuty Kod, Nazwa, NIP, RodzajPodmiotu, StatusPodmiotu, pola adresu i EMAIL.</summary>
    public class Kontrahent : Row
    {
        public string Kod { get => Pole("Kod"); set => Pole("Kod", value); }
        public string Nazwa { get => Pole("Nazwa"); set => Pole("Nazwa", value); }
        public string NIP { get => Pole("NIP"); set => Pole("NIP", value); }
        public RodzajPodmiotu RodzajPodmiotu { set => Pole("RodzajPodmiotu", value); }
        public StatusPodmiotu StatusPodmiotu { set => Pole("StatusPodmiotu", value); }
        public Adres Adres => new Adres { Kontrahent = this };
        public Kontakt Kontakt => new Kontakt { Kontrahent = this };
    }

    public class Adres
    {
        internal Kontrahent Kontrahent;

        public string Ulica { set => Kontrahent.Pole("Ulica", value); }
        public string NrDomu { set => Kontrahent.Pole("NrDomu", value); }
        public string NrLokalu { set => Kontrahent.Pole("NrLokalu", value); }
        public string Miejscowosc { set => Kontrahent.Pole("Miejscowosc", value); }
        public string KodPocztowyS { set => Kontrahent.Pole("KodPocztowy", value); }
        public string Kraj { set => Kontrahent.Pole("Kraj", value); }
    }

    public class Kontakt
    {
        internal Kontrahent Kontrahent;

        public string EMAIL { get => Kontrahent.Pole("EMAIL"); set => Kontrahent.Pole("EMAIL", value); }
    }
}

namespace Soneta.Kasa
{
    public class KasaModule : Modul<KasaModule>
    {
        public SposobyZaplaty SposobyZaplaty => new SposobyZaplaty { Sesja = Sesja };
    }

    public class SposobyZaplaty : Table<SposobZaplaty>
    {
        public Indeks<string, SposobZaplaty> WgNazwy => Wg(s => s.Nazwa);
    }

    public class SposobZaplaty : Row
    {
        public string Nazwa => Pole("Nazwa");
    }

    /// <summary>Należność dokumentu (element Naleznosc dokumentu: Kwota, SposobZaplaty).</summary>
    public class Naleznosc : Row
    {
        public SposobZaplaty SposobZaplaty { set => Pole("SposobZaplaty", value?.Nazwa); }
    }
}

namespace Soneta.Handel
{
    using Soneta.CRM;
    using Soneta.Kasa;

    public class HandelModule : Modul<HandelModule>
    {
        public DefDokHandlowych DefDokHandlowych => new DefDokHandlowych { Sesja = Sesja };

        public Table<DokumentHandlowy> DokHandlowe => new Table<DokumentHandlowy> { Sesja = Sesja };

        public PozycjeDokHan PozycjeDokHan => new PozycjeDokHan();
    }

    public class DefDokHandlowych : Table<DefDokHandlowego>
    {
        public Indeks<string, DefDokHandlowego> WgSymbolu => Wg(d => d.Symbol);
    }

    public class DefDokHandlowego : Row
    {
        public string Nazwa => Pole("Nazwa");
        public string Symbol => Pole("Symbol");
    }

    public enum StanDokumentuHandlowego { Bufor, Zatwierdzony }

    /// <summary>
    /// Dokument: atrybuty Definicja (symbol), Magazyn, Kontrahent (kod), Opis, NumerObcy, Stan i Numer (nadany przy zatwierdzeniu
    /// transakcji); elementy PozycjaDokHandlowego i Naleznosc.
    /// </summary>
    public class DokumentHandlowy : Row
    {
        public DefDokHandlowego Definicja { set => Pole("Definicja", value.Symbol); }
        public Magazyn Magazyn { set => Pole("Magazyn", value.Nazwa); }
        public Kontrahent Kontrahent { set => Pole("Kontrahent", value.Kod); }
        public string Opis { set => Pole("Opis", value); }
        public StanDokumentuHandlowego Stan { set => Pole("Stan", value); }
        public DokumentObcy Obcy => new DokumentObcy { Dokument = this };
        public Platnosci Platnosci => new Platnosci { Dokument = this };
        public string NumerPelnyZapisany => Pole("Numer");
    }

    public class DokumentObcy
    {
        internal DokumentHandlowy Dokument;

        public string Numer { set => Dokument.Pole("NumerObcy", value); }
    }

    public class Platnosci
    {
        internal DokumentHandlowy Dokument;

        /// <summary>Pierwsza należność dokumentu albo null.</summary>
        public object GetNext() => Row.Z<Naleznosc>(Dokument.E.Element("Naleznosc"));
    }

    public class PozycjeDokHan
    {
        public void AddRow(PozycjaDokHandlowego pozycja) => pozycja.Dokument.E.Add(pozycja.E);
    }

    /// <summary>Pozycja: atrybuty Towar (kod), Ilosc, WartoscPLN (wartość netto pozycji), KrajowaStawkaVAT.</summary>
    public class PozycjaDokHandlowego : Row
    {
        internal readonly DokumentHandlowy Dokument;

        public PozycjaDokHandlowego(DokumentHandlowy dokument) { Dokument = dokument; }

        public bool KrajowaStawkaVAT { set => Pole("KrajowaStawkaVAT", value); }
        public Soneta.Towary.Towar Towar { set => Pole("Towar", value.Kod); }
        public Quantity Ilosc { set => Pole("Ilosc", value.Value); }

        public void UstawWartośćPLN(decimal wartosc) => Pole("WartoscPLN", wartosc);

        /// <summary>Cena jednostkowa netto: wartość pozycji przez ilość.</summary>
        public DoubleCy CenaNettoPoRabacie => new DoubleCy(Liczba("WartoscPLN") / Liczba("Ilosc"));
    }
}
