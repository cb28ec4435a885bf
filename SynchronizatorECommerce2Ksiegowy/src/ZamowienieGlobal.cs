/*
 * Models one shop order for accounting, with its amounts, goods, shipping, customer and delivery
 * address, plus a per-shop table mapping shop payment names to accounting ones. Only the notes
 * setter filters its input, and the customer's full name falls back to first plus last name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class ZamowienieGlobal
    {
        public ZamowienieGlobal()
        {
            DataPlatnosci = null;
        }

        /// <summary>
        /// Shallow copy: the goods list, shipping, customer and address objects are shared with the
        /// source, so changing them through one order changes both; notes pass through the setter
        /// again, which leaves already filtered text unchanged.
        /// </summary>
        public ZamowienieGlobal(ZamowienieGlobal zamowienie)
        {
            Numer = zamowienie.Numer;
            NowyDokument = zamowienie.NowyDokument;
            DataRealizacji = zamowienie.DataRealizacji;
            AktualizujZamowienie = zamowienie.AktualizujZamowienie;
            Towary = zamowienie.Towary;
            Dostawa = zamowienie.Dostawa;
            PlatnoscNazwa = zamowienie.PlatnoscNazwa;
            Data = zamowienie.Data;
            KwotaBrutto = zamowienie.KwotaBrutto;
            KwotaNetto = zamowienie.KwotaNetto;
            Uwagi = zamowienie.Uwagi;
            TypDokumentu = zamowienie.TypDokumentu;
            Klient = zamowienie.Klient;
            AdresDostawy = zamowienie.AdresDostawy;
            SymbolMagazynu = zamowienie.SymbolMagazynu;
            Kategoria = zamowienie.Kategoria;
            DataPlatnosci = zamowienie.DataPlatnosci;
        }

        public string Numer { get; set; }
        public string NowyDokument { get; set; }
        public DateTime? DataRealizacji { get; set; }
        public bool AktualizujZamowienie { get; set; }
        public List<Towar> Towary { get; set; }
        public Wysylka Dostawa { get; set; }
        public string PlatnoscNazwa { get; set; }
        public DateTime Data { get; set; }
        public decimal KwotaBrutto { get; set; }
        public decimal KwotaNetto { get; set; }
        private string _uwagi { get; set; }
        public string Uwagi
        {
            get
            {
                return _uwagi;
            }
            set
            {
                // Each character outside a-z, A-Z, 0-9, the range from space to underscore, comma,
                // pipe, slash and backslash becomes an underscore, so Zażółć is stored as Za____;
                // null stays null.
                Regex rx = new Regex(@"[^a-zA-Z0-9 -_,|/\\]");

                _uwagi = value == null ? null : rx.Replace(value, "_");
            }
        }

        public string TypDokumentu { get; set; }

        public Klient Klient { get; set; }

        public Adres AdresDostawy { get; set; }

        public string SymbolMagazynu { get; set; }
        public string Kategoria { get; set; }

        public DateTime? DataPlatnosci { get; set; }
    }

    public class Klient
    {

        public int? ID { get; set; }
        public string Firma { get; set; }
        public string NIP { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }

        public Adres Adres { get; set; }

        public string ImieNazwisko
        {
            get
            {
                // Until a value is assigned, or after null is assigned, the name is built from
                // first and last name, so A and B give A B, and a missing last name leaves a
                // trailing space.
                if (_imienazwisko == null)
                    return String.Format("{0} {1}", Imie, Nazwisko);
                else
                    return _imienazwisko;
            }
            set
            {
                _imienazwisko = value;
            }
        }
        private string _imienazwisko;

    }

    public class Wysylka
    {
        public string Nazwa { get; set; }
        public decimal KosztBrutto { get; set; }
        public decimal KosztNetto { get; set; }
    }

    public class SposobyPlatnosci
    {
        public List<Platnosc> ListaPlatnosci;
        /// <summary>
        /// Reads up to 100 setting slots named after the shop; for example, shop sklep slot 3 reads
        /// key sklep_Platnosci3. A value A:B maps shop payment A to accounting payment B, and text
        /// after a second colon is ignored.
        /// </summary>
        public SposobyPlatnosci(string nazwaSklepu, IProviderKsiegowy providerKsiegowy)
        {
            ListaPlatnosci = new List<Platnosc>(100);

            for (int i = 0; i < 100; i++)
            {
                // Any failure in a slot, such as a value with no colon, skips just that slot, so
                // the list can have gaps and ID keeps the slot number rather than the list
                // position.
                try
                {
                    // pobieramy mapowanie płatności sklep:księgowy
                    String mapowanie = Konfiguracja.Instancja.UstawieniaGlobalne[nazwaSklepu + "_Platnosci" + i];

                    String[] nazwyPlatnosci = mapowanie.Split(':');

                    ListaPlatnosci.Add(
                    new Platnosc()
                    {
                        PlatnoscNaSklepie = nazwyPlatnosci[0],
                        PlatnoscWProgramieKsiegowym = nazwyPlatnosci[1],
                        ID = i
                    });
                }
                catch
                {
                }
            }
        }

    }

    public class Platnosc
    {
        public string PlatnoscNaSklepie { get; set; }
        public string PlatnoscWProgramieKsiegowym { get; set; }
        public int ID { get; set; }
    }
}
