// Stand-in for the nexo Sfera SDK (InsERT.Moria.ModelDanych): the data objects of a nexo database, kept in the stand-in's file.
using System.Collections.Generic;
using System.Linq;

namespace InsERT.Moria.ModelDanych
{
    public class Podmiot
    {
        public int Id { get; set; }
        public string NIP { get; set; }
        public string NazwaSkrocona { get; set; }
        public Osoba Osoba { get; } = new Osoba();
        public Firma Firma { get; } = new Firma();
        public List<Kontakt> Kontakty { get; } = new List<Kontakt>();
        public List<AdresPodmiotu> Adresy { get; } = new List<AdresPodmiotu>();
    }

    public class Osoba
    {
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
    }

    public class Firma
    {
        public string Nazwa { get; set; }
    }

    public class Kontakt
    {
        public RodzajKontaktu Rodzaj { get; set; }
        public string Wartosc { get; set; }
        public bool Podstawowy { get; set; }
    }

    public class RodzajKontaktu
    {
        public string Nazwa { get; set; }
    }

    public interface IRodzajeKontaktuDaneDomyslne
    {
        RodzajKontaktu Email { get; }
        RodzajKontaktu Telefon { get; }
    }

    public class TypAdresu
    {
        public string Nazwa { get; set; }
    }

    public class AdresPodmiotu
    {
        public TypAdresu Typ { get; set; }
        public string Nazwa { get; set; }
        public SzczegolyAdresu Szczegoly { get; } = new SzczegolyAdresu();
    }

    public class SzczegolyAdresu
    {
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    public class Asortyment
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string PelnaCharakterystyka { get; set; }
        public string Uwagi { get; set; }
        public RodzajAsortymentu Rodzaj { get; set; }
        public bool IsInRecycleBin { get; set; }
        public StawkaVat StawkaVatSprzedaz { get; set; }
        public GrupaAsortymentu Grupa { get; set; }
        public List<JednostkaMiaryAsortymentu> JednostkiMiar { get; } = new List<JednostkaMiaryAsortymentu>();
        public JednostkaMiaryAsortymentu JednostkaSprzedazy => JednostkiMiar.FirstOrDefault();
    }

    public class RodzajAsortymentu
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
    }

    public class StawkaVat
    {
        public string Nazwa { get; set; }
    }

    public class GrupaAsortymentu
    {
        public string Nazwa { get; set; }
    }

    public class JednostkaMiary
    {
        public string Symbol { get; set; }
    }

    public class JednostkaMiaryAsortymentu
    {
        public JednostkaMiary JednostkaMiary { get; set; }
        public decimal? Masa { get; set; }
        public JednostkaMiary JednostkaMiaryMasy { get; set; }
    }

    public class SzablonAsortymentu
    {
        public string Nazwa { get; set; }
        public RodzajAsortymentu Rodzaj { get; set; }
        public string Jednostka { get; set; }
    }

    public class Magazyn
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public List<StanMagazynowy> StanyMagazynowe { get; } = new List<StanMagazynowy>();
    }

    public class StanMagazynowy
    {
        public Asortyment Asortyment { get; set; }
        public decimal IloscDostepna { get; set; }
        public decimal IloscZarezerwowanaIlosciowo { get; set; }
    }

    public class Cennik
    {
        public int Id { get; set; }
        public string Tytul { get; set; }
    }

    public class PozycjaCennika
    {
        public Asortyment Asortyment { get; set; }
        public Cennik Cennik { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
    }

    public class StatusDokumentu
    {
        public int Id { get; set; }
        public string Nazwa { get; set; }
    }

    /// <summary>Ustawienia domyślne jednego rodzaju dokumentu.</summary>
    public class Konfiguracja
    {
        public string Dokument { get; set; }
        public string Symbol { get; set; }
    }
}
