/*
 * Tells the synchronizer which operations this store module supports and builds the HTTP addresses
 * and FTP paths for each step from the shared Konfiguracja.Instancja settings. Nothing is cached:
 * every address is rebuilt on each call, and per-order addresses pass the order id to
 * PobierzKlucz.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;

namespace PustySklep
{
    ///<summary>
    /// Klasa zawierajaca logike klasy obslugujacej integracje z E-commerce
    ///</summary>
    public class Sklep : SklepVirtual, ISklep, IModulSync
    {
        #region IModulSync Members
        ///<summary>
        /// Czy modul obsluguje eksport towarow
        ///</summary>
        public override bool ObslugujeEksportTowarow
        {
            get
            {
                // An empty or null server turns off product export, which matches the note on the
                // settings tab's FTP group.
                if (string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerFTP))
                    return false;
                return true;
            }
        }
        ///<summary>
        /// Czy modul obsluguje import towarow
        ///</summary>
        public override bool ObslugujeImportTowarow
        {
            get
            {
                // Import counts as supported only when a custom import link is set; the default
                // xml_in.php address below does not turn it on.
                if (string.IsNullOrEmpty(Konfiguracja.Instancja.LinkDoImportuTowarow))
                    return false;                
                return true;
            }
        }
        ///<summary>
        /// Link wywolania malej paczki
        ///</summary>
        public override string AdresWywolaniaMalejPaczki()
        {
            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.LinkDoImportuTowarow)) return Konfiguracja.Instancja.LinkDoImportuTowarow;
            return Konfiguracja.Instancja.PelnyAdresSklepuHttp + "xml_in.php?lic=" + Konfiguracja.Instancja.PobierzKlucz();

        }
        ///<summary>
        /// Link wywolania duzej paczki
        ///</summary>
        public override string AdresWywolaniaDuzejPaczki()
        {
            // This follows the same rule as the small package, so both package calls reach the
            // same address.
            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.LinkDoImportuTowarow)) return Konfiguracja.Instancja.LinkDoImportuTowarow;
            return Konfiguracja.Instancja.PelnyAdresSklepuHttp + "xml_in.php?lic=" + Konfiguracja.Instancja.PobierzKlucz();

        }
        ///<summary>
        /// Link wywolania pobrania zamowienia
        ///</summary>
        public override string AdresWywolaniaPobieraniaZamowien()
        {
            return Konfiguracja.Instancja.LinkDoPlikuZamowien + "?lic=" + Konfiguracja.Instancja.PobierzKlucz();

        }
        ///<summary>
        /// Sciezka wrzucenia malej paczki po FTP
        ///</summary>
        public override string AdresFTPWrzuceniaMalejPaczki()
        {
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "towaryMaly.xml");

        }
        ///<summary>
        /// Sciezka wrzucenia duzej paczki po FTP
        ///</summary>
        public override string AdresFTPWrzuceniaDuzejPaczki()
        {
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "towary.xml");

        }
        ///<summary>
        /// Sciezka wrzucenia plikow po FTP
        ///</summary>
        public override string AdresFTPWrzuceniaPlikow()
        {
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "zdjecia/");

        }
        ///<summary>
        /// Sciezka pobierania plikow zamowien
        ///</summary>
        public override string AdresFTPPobieraniaZamowien()
        {
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "zamowienia.xml");

        }
        ///<summary>
        /// Wywolanie potwierdzenia zamowienia
        ///</summary>
        public override string AdresPotwierdzeniaZamowienia(string id, string numerDokumentu = null)
        {
            // The id goes into the ID parameter and into PobierzKlucz; DodajNumerDokumentu then
            // appends whatever it builds from the optional document number.
            return string.Format(Konfiguracja.Instancja.LinkDoPotwierdzeniaZamówień + "?ID={0}&klucz={1}", id, Konfiguracja.Instancja.PobierzKlucz(id)) + Helpers.Instancja.DodajNumerDokumentu(numerDokumentu);
        }
        ///<summary>
        /// Wywolanie zgloszenia bledu zamowienia
        ///</summary>
        public override string AdresWysylaniaBledow(string idzamowienia, string trescbledu)
        {
            // The configured link is the format string itself: {0} gets the order id, {1} the key
            // for that id and {2} the URL-encoded error text, so spaces or ampersands in the text
            // stay inside one parameter.
            return string.Format(Konfiguracja.Instancja.LinkDoZgłaszaniaBłęduZamówień, idzamowienia, Konfiguracja.Instancja.PobierzKlucz(idzamowienia), HttpUtility.UrlEncode(trescbledu));
        }
        public string Wersja
        {
            get;
            set;
        }

        #endregion IModulSync Members
        #region ISklep Members

        ///<summary>
        /// Dodanie klas konfiguracje
        ///</summary>

        public override List<UserControl> PobierzTabyKonfiguracja()
        {
            // A new list and a new tab are created on every call, so each caller gets its own
            // control instance.
            var konfiguracje = new List<UserControl>();
            konfiguracje.Add(new TabKonfiguracja1());
            return konfiguracje;
        }
        ///<summary>
        /// Pobieranie listy zdjec
        ///</summary>
        public override List<string> PobierzListeZdjec()
        {
            return FTP.PobierzListeZdjecSklepu();
        }
        ///<summary>
        /// Czy modul obsluguje importowanie zdjec po stronie sklepu
        ///</summary>
        public override bool ImportZdjecPoStronieSklepu => false;


        ///<summary>
        /// Czy modul obsluguje pobieranie zamowien
        ///</summary>

        public override bool ObsługujePobieranieZamówień => true;
        ///<summary>
        /// Metoda pobierajaca towary z programu
        ///</summary>
        public override List<Towar> PobierzTowary()
        {
            // Only the values of the dictionary from ListaTowarowXML are returned, as a new list;
            // its keys are dropped.
            return Helpers.Instancja.ListaTowarowXML().Values.ToList();
        }

        public string PelnaNazwa => "SydeMex 7";


        public string Nazwa => "Pusty";

        #endregion ISklep Members
    }
}
