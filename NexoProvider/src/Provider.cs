/*
 * Connects the e-commerce synchronizer to the Nexo accounting system through the provider
 * interface. Almost every method first writes "Nexo" into the shared configuration singleton's
 * Prowajder, so later configuration reads resolve to this provider. The real work goes to nexoLib:
 * the serial number, importing orders, XML export of goods, and the warehouse and price-list
 * lookups. Most other lookups return fresh empty collections. Of the capability flags, only order
 * saving is reported as supported. The settings UI is the single TabKonfiguracja1 tab.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using SynchronizatorECommerce2Ksiegowy;

namespace NexoProvider
{
    public class Provider : IProviderKsiegowy
    {
        #region IModulSync

        public void Init()
        {
            
        }

        // 2021-01-21 Nie dotyczy Nexo
        public bool ObslugujeImportTowarow => false;

        public bool ObsługujeSynchronizacjęStatusówZamówień => false;

        /// <summary>
        /// This is the one capability flag set to true, and it matches ImportZamowienia, which is
        /// the one write path that forwards to nexoLib.
        /// </summary>
        public bool ObsługujeZapisZamówień => true;

        public bool ObsługujeUstawieniePlatnosci => false;

        public string Wersja { get; set; }

        public string Nazwa
        {
            // Reading Nazwa has a side effect: it writes "Nexo" into the shared configuration.
            // Each later "Prowajder = this.Nazwa" therefore assigns the same string twice.
            get
            {
                Konfiguracja.Instancja.Prowajder = "Nexo";
                return "Nexo";
            }
        }

        public string PelnaNazwa => "Nexo";

        #endregion IModulSync
        #region IProviderKsiegowy

        public IDictionary<string, string> CechyKontrahentow()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reports every delivery symbol as existing, including null or empty ones, without any
        /// lookup.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            Konfiguracja.Instancja.Prowajder = "Nexo";
            return true;
        }

        public void Dispose()
        {
            // This only records the provider name again; nothing else is released here.
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
        }

        public List<string> DodatkoweJednostkiMiary()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // 2021-02-09 Dodatkowe jednostki miary nie dotyczą Nexo
            return new List<string>();
        }

        public IDictionary<string, string> FormyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // A single document form is offered, keyed by the code "ZO".
            return new Dictionary<string, string>()
            {
                {"ZO", "Zamówienie"},
            };
        }

        public IDictionary<string, string> FormyDostawy()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> FormyPlatnosci()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            return new Dictionary<string, string>();
        }

        public string GetNIP()
        {
            // Returns a fixed string and consults neither the configuration nor nexoLib.
            return "00";
        }

        public string GetSerialNumber()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // This call goes through the nexoLib type rather than the _nexoLib field, and its
            // result is returned unchanged.
            return nexoLib.GetSerialNumber();
        }

        public void ImportZamowienia(ZamowienieGlobal o)
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // The order object is handed over as received, with no conversion here.
            nexoLib.ImportZamowienia(o);
        }

        public IDictionary<string, string> NazwaPolaKategorii()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> NazwyCen()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // 2018-01-05 Nexo nie używa nazw cen
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> NazwyTowarów()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> Pola()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // 2017-05-12: W Nexo nie ma obecnie pól
            return new Dictionary<string, string>();
        }

        public void SaveFullXml(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // Passing by ref lets the callee replace the caller's dictionary reference, not only
            // change its contents.
            nexoLib.SaveFullXML(ref listaTowarow);
        }

        public void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // Unlike the other nexoLib calls, this one uses the per-instance _nexoLib field.
            _nexoLib.SaveMiniXML(ref listaTowarow);
        }

        public IDictionary<string, string> StatusyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // 2021-02-17 Statusy dokumentow nie dotyczą Nexo
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> SymboleMagazynow()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // Exceptions from the lookup are not caught here. TabKonfiguracja1 wraps this call in
            // try/catch and logs the failure.
            return nexoLib.GetSymboleMagazynow();
        }

        public IDictionary<string, int> IDCennikow()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // The values are integers, unlike the string-valued lookups. TabKonfiguracja1 places
            // them directly into its price-list combo entries.
            return nexoLib.GetSymboleCennikow();
        }
        

        public void TestujKonfiguracjeBazaDanych()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
        }

        public void TestujKonfiguracjeSystemKsiegowy()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
        }

        public void ZaimportujTowary(List<Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            throw new NotImplementedException();
        }

        public void ZresetujProgram()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
        }

        /// <summary>
        /// Created together with the provider instance. SaveMiniXML is its only user in this class.
        /// </summary>
        private nexoLib _nexoLib = new nexoLib();

        public List<UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;

            // A new tab instance is built on every call, so each caller gets its own control.
            var lista = new List<UserControl>()
            {
                new TabKonfiguracja1()
            };

            return lista;
        }

        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            Konfiguracja.Instancja.Prowajder = this.Nazwa;
            // 2021-02-17 Nie ma w Nexo
            return new List<ZamowienieGlobal>();
        }

        #endregion IProviderKsiegowy
    }

}
