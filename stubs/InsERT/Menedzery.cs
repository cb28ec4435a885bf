// Stand-in for the nexo Sfera SDK (InsERT.Moria.*, InsERT.Mox.DatabaseAccess): the managers and business objects that a Uchwyt hands out.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Flagi;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using InsERT.Mox.DatabaseAccess;

namespace InsERT.Moria.ModelOrganizacyjny
{
    public interface IMagazyny { ZbiorDanych<Magazyn> Dane { get; } }
}

namespace InsERT.Moria.Flagi
{
    public interface IFlagiWlasne { }
}

namespace InsERT.Moria.CennikiICeny
{
    public interface IPozycjeCennika { ZbiorDanych<PozycjaCennika> Dane { get; } }
}

namespace InsERT.Moria.Klienci
{
    public interface IPodmioty
    {
        ZbiorDanych<Podmiot> Dane { get; }
        IPodmiot UtworzOsobe();
        IPodmiot UtworzFirme();
    }

    public interface IPodmiot : IObiektBiznesowy
    {
        Podmiot Dane { get; }
        AdresPodmiotu DodajAdres(TypAdresu typ);
    }

    public interface IRodzajeKontaktu { IRodzajeKontaktuDaneDomyslne DaneDomyslne { get; } }

    public interface ITypyAdresu { TypyAdresuDaneDomyslne DaneDomyslne { get; } }

    public class TypyAdresuDaneDomyslne
    {
        public TypAdresu Glowny { get; } = new TypAdresu { Nazwa = "Główny" };
        public TypAdresu DoWysylki { get; } = new TypAdresu { Nazwa = "Do wysyłki" };
    }
}

namespace InsERT.Moria.Asortymenty
{
    public interface IAsortymenty
    {
        ZbiorDanych<Asortyment> Dane { get; }
        IAsortyment Utworz();
    }

    public interface IAsortyment : IObiektBiznesowy
    {
        Asortyment Dane { get; }
        void WypelnijNaPodstawieSzablonu(SzablonAsortymentu szablon);
    }

    public interface IJednostkiMiar { }

    public interface ISzablonyAsortymentu { SzablonyAsortymentuDaneDomyslne DaneDomyslne { get; } }

    public class SzablonyAsortymentuDaneDomyslne
    {
        public SzablonAsortymentu Usluga { get; internal set; }
    }

    public interface IRodzajeAsortymentu { ZbiorDanych<RodzajAsortymentu> Dane { get; } }
}

namespace InsERT.Moria.Dokumenty.Logistyka
{
    public interface IZamowieniaOdKlientow { IZamowienieOdKlienta Utworz(ModelDanych.Konfiguracja konfiguracja); }

    public interface IZamowienieOdKlienta : IObiektBiznesowy
    {
        ZamowienieOdKlienta Dane { get; }
        PozycjeZamowienia Pozycje { get; }
    }

    public interface IKonfiguracje { KonfiguracjeDaneDomyslne DaneDomyslne { get; } }

    public class KonfiguracjeDaneDomyslne
    {
        public ModelDanych.Konfiguracja ZamowienieOdKlienta { get; internal set; }
    }

    public interface IStatusyDokumentow { ZbiorDanych<StatusDokumentu> Dane { get; } }

    public class ZamowienieOdKlienta
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Tytul { get; set; }
        public string Uwagi { get; set; }
        public Podmiot Podmiot { get; set; }
        public Podmiot Odbiorca { get; set; }
        public Magazyn Magazyn { get; set; }
        public StatusDokumentu StatusDokumentu { get; set; }
        public PozycjeZamowienia Pozycje { get; } = new PozycjeZamowienia();
    }

    public class PozycjeZamowienia : List<PozycjaZamowienia>
    {
        public PozycjaZamowienia Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka)
        {
            var pozycja = new PozycjaZamowienia { Asortyment = asortyment, Ilosc = ilosc, Jednostka = jednostka?.JednostkaMiary?.Symbol };
            Add(pozycja);
            return pozycja;
        }
    }

    public class PozycjaZamowienia
    {
        public Asortyment Asortyment { get; set; }
        public decimal Ilosc { get; set; }
        public string Jednostka { get; set; }
        public CenaPozycji Cena { get; } = new CenaPozycji();
    }

    public class CenaPozycji
    {
        public decimal BruttoPoRabacie { get; set; }
    }
}

namespace InsERT.Mox.DatabaseAccess
{
    [Flags]
    public enum DbConnectionFlags { ContextEnabled = 1, TransactionsEnabled = 2 }

    public interface IDbConnectionFactory { DbConnection CreateConnection(DbConnectionFlags flagi); }
}

namespace InsERT.Moria.Sfera
{
    /// <summary>Obiekt biznesowy: zmiany w jego danych trafiają do bazy dopiero przy Zapisz().</summary>
    public interface IObiektBiznesowy : IDisposable
    {
        bool Zapisz();
        void WypiszBledy();
    }

    /// <summary>Jeden obiekt za wszystkie menedżery, które podaje Uchwyt.PodajObiektTypu.</summary>
    class Menedzery : IMagazyny, IFlagiWlasne, IPozycjeCennika, IPodmioty, IRodzajeKontaktu, ITypyAdresu, IAsortymenty, IJednostkiMiar,
        ISzablonyAsortymentu, IRodzajeAsortymentu, IZamowieniaOdKlientow, IKonfiguracje, IStatusyDokumentow, IDbConnectionFactory,
        IRodzajeKontaktuDaneDomyslne
    {
        readonly Uchwyt uchwyt;
        BazaSfery Baza => uchwyt.Baza;

        public Menedzery(Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        ZbiorDanych<Magazyn> IMagazyny.Dane => new ZbiorDanych<Magazyn>(Baza.Magazyny);
        ZbiorDanych<PozycjaCennika> IPozycjeCennika.Dane => new ZbiorDanych<PozycjaCennika>(Baza.PozycjeCennika);
        ZbiorDanych<Podmiot> IPodmioty.Dane => new ZbiorDanych<Podmiot>(Baza.Podmioty);
        ZbiorDanych<Asortyment> IAsortymenty.Dane => new ZbiorDanych<Asortyment>(Baza.Asortymenty);
        ZbiorDanych<RodzajAsortymentu> IRodzajeAsortymentu.Dane => new ZbiorDanych<RodzajAsortymentu>(Baza.RodzajeAsortymentu);
        ZbiorDanych<StatusDokumentu> IStatusyDokumentow.Dane => new ZbiorDanych<StatusDokumentu>(Baza.StatusyDokumentow);

        /// <summary>
        /// In this stub UtworzOsobe and UtworzFirme both return the same kind of fresh
        /// ObiektPodmiotu. In nexo Sfera, UtworzOsobe creates a person subject and UtworzFirme
        /// creates a company subject.
        /// </summary>
        IPodmiot IPodmioty.UtworzOsobe() => new ObiektPodmiotu(Baza);
        IPodmiot IPodmioty.UtworzFirme() => new ObiektPodmiotu(Baza);
        IAsortyment IAsortymenty.Utworz() => new ObiektAsortymentu(Baza);
        IZamowienieOdKlienta IZamowieniaOdKlientow.Utworz(ModelDanych.Konfiguracja konfiguracja) => new ObiektZamowienia(Baza, konfiguracja);

        IRodzajeKontaktuDaneDomyslne IRodzajeKontaktu.DaneDomyslne => this;
        RodzajKontaktu IRodzajeKontaktuDaneDomyslne.Email => BazaSfery.Email;
        RodzajKontaktu IRodzajeKontaktuDaneDomyslne.Telefon => BazaSfery.Telefon;
        TypyAdresuDaneDomyslne ITypyAdresu.DaneDomyslne => BazaSfery.TypyAdresu;
        SzablonyAsortymentuDaneDomyslne ISzablonyAsortymentu.DaneDomyslne =>
            new SzablonyAsortymentuDaneDomyslne { Usluga = Baza.Szablony.FirstOrDefault(s => s.Nazwa == "Usluga") };
        KonfiguracjeDaneDomyslne IKonfiguracje.DaneDomyslne =>
            new KonfiguracjeDaneDomyslne { ZamowienieOdKlienta = Baza.Konfiguracje.FirstOrDefault(k => k.Dokument == "ZamowienieOdKlienta") };

        /// <summary>Połączenie z bazą podmiotu na serwerze SQL z danych połączenia.</summary>
        DbConnection IDbConnectionFactory.CreateConnection(DbConnectionFlags flagi)
        {
            var dane = uchwyt.DanePolaczenia;
            var cs = new SqlConnectionStringBuilder { DataSource = dane.Serwer, InitialCatalog = dane.Baza, IntegratedSecurity = dane.UwierzytelnianieWindows, Encrypt = dane.Szyfrowanie };
            if (!dane.UwierzytelnianieWindows)
            {
                cs.UserID = dane.Login ?? "";
                cs.Password = dane.Haslo ?? "";
            }
            return new SqlConnection(cs.ConnectionString);
        }
    }

    abstract class ObiektBiznesowy : IObiektBiznesowy
    {
        protected readonly BazaSfery Baza;
        protected readonly List<string> Bledy = new List<string>();

        protected ObiektBiznesowy(BazaSfery baza) { Baza = baza; }

        protected abstract void Sprawdz();
        protected abstract void Dodaj();

        public bool Zapisz()
        {
            Bledy.Clear();
            Sprawdz();
            if (Bledy.Any())
                return false;
            Dodaj();
            Baza.Zapisz();
            return true;
        }

        public void WypiszBledy()
        {
            foreach (var blad in Bledy)
                Console.Error.WriteLine(blad);
        }

        public void Dispose() { }

        protected static int NastepneId(IEnumerable<int> id) => id.DefaultIfEmpty(0).Max() + 1;
    }

    class ObiektPodmiotu : ObiektBiznesowy, IPodmiot
    {
        public Podmiot Dane { get; } = new Podmiot();

        public ObiektPodmiotu(BazaSfery baza) : base(baza) { }

        public AdresPodmiotu DodajAdres(TypAdresu typ)
        {
            var adres = new AdresPodmiotu { Typ = typ };
            Dane.Adresy.Add(adres);
            return adres;
        }

        protected override void Sprawdz()
        {
            if (string.IsNullOrEmpty(Dane.Osoba.Nazwisko) && string.IsNullOrEmpty(Dane.Firma.Nazwa))
                Bledy.Add("Podmiot nie ma nazwiska ani nazwy firmy");
            if (Baza.Podmioty.Any(p => p.Id == Dane.Id && p != Dane))
                Bledy.Add("Podmiot o Id " + Dane.Id + " już istnieje");
        }

        protected override void Dodaj()
        {
            if (Dane.Id == 0)
                Dane.Id = NastepneId(Baza.Podmioty.Select(p => p.Id));
            if (!Baza.Podmioty.Contains(Dane))
                Baza.Podmioty.Add(Dane);
        }
    }

    class ObiektAsortymentu : ObiektBiznesowy, IAsortyment
    {
        public Asortyment Dane { get; } = new Asortyment();

        public ObiektAsortymentu(BazaSfery baza) : base(baza) { }

        public void WypelnijNaPodstawieSzablonu(SzablonAsortymentu szablon)
        {
            Dane.Rodzaj = szablon.Rodzaj;
            Dane.JednostkiMiar.Clear();
            Dane.JednostkiMiar.Add(new JednostkaMiaryAsortymentu { JednostkaMiary = new JednostkaMiary { Symbol = szablon.Jednostka } });
        }

        protected override void Sprawdz()
        {
            if (string.IsNullOrEmpty(Dane.Symbol) || string.IsNullOrEmpty(Dane.Nazwa))
                Bledy.Add("Asortyment nie ma symbolu lub nazwy");
            if (Dane.Rodzaj == null)
                Bledy.Add("Asortyment nie ma rodzaju");
            if (Baza.Asortymenty.Any(a => a.Symbol == Dane.Symbol && a != Dane))
                Bledy.Add("Asortyment o symbolu " + Dane.Symbol + " już istnieje");
        }

        protected override void Dodaj()
        {
            Dane.Id = NastepneId(Baza.Asortymenty.Select(a => a.Id));
            Baza.Asortymenty.Add(Dane);
        }
    }

    class ObiektZamowienia : ObiektBiznesowy, IZamowienieOdKlienta
    {
        public ZamowienieOdKlienta Dane { get; } = new ZamowienieOdKlienta();
        public PozycjeZamowienia Pozycje => Dane.Pozycje;

        public ObiektZamowienia(BazaSfery baza, ModelDanych.Konfiguracja konfiguracja) : base(baza)
        {
            if (konfiguracja == null)
                throw new ArgumentNullException(nameof(konfiguracja), "Brak konfiguracji zamówienia od klienta");
            Dane.Symbol = konfiguracja.Symbol;
        }

        protected override void Sprawdz()
        {
            if (Dane.Podmiot == null || Dane.Odbiorca == null)
                Bledy.Add("Zamówienie nie ma nabywcy lub odbiorcy");
            if (Dane.Magazyn == null)
                Bledy.Add("Zamówienie nie ma magazynu");
            if (!Pozycje.Any())
                Bledy.Add("Zamówienie nie ma pozycji");
            if (Pozycje.Any(p => p.Asortyment == null || p.Ilosc <= 0))
                Bledy.Add("Pozycja zamówienia bez asortymentu lub ilości");
        }

        protected override void Dodaj()
        {
            Dane.Id = NastepneId(Baza.Zamowienia.Select(z => z.Id));
            Baza.Zamowienia.Add(Dane);
        }
    }
}
