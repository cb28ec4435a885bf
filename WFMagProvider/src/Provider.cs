/*
 * Connects the accounting module to the synchronizer through IProviderKsiegowy and IModulSync,
 * forwarding the real work to WfMagLib. Most methods first write the module name into the shared
 * configuration's Prowajder. Those that read lists from the database call it only when a database
 * server is set, and otherwise return an empty result. Several capabilities return fixed empty
 * collections or throw NotSupportedException. The four boolean capability properties tell callers
 * which operations are available.
 */
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WFMagProvider
{
    public class Provider : IProviderKsiegowy, IModulSync
    {
        public void Init()
        {
        }

        /// <summary>
        /// Reading the name has a side effect: it sets the shared configuration's Prowajder to
        /// "WFMag". The many `Prowajder = Nazwa` lines therefore assign it twice.
        /// </summary>
        public string Nazwa
        {
            get
            {
                Konfiguracja.Instancja.Prowajder = "WFMag";
                return "WFMag";
            }
        }

        /// <summary>
        /// No price lists are exposed, so this is always empty.
        /// </summary>
        public IDictionary<string, int> IDCennikow()
        {
            return new Dictionary<string, int>();
        }

        public string PelnaNazwa => "WFMag";

        /// <summary>
        /// The list is passed by ref, so the export may put a different dictionary in the caller's
        /// variable.
        /// </summary>
        public void SaveFullXml(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            WfMagLib.StartExportDuzy(ref listaTowarow);
        }

        public void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            WfMagLib.StartExportMaly(ref listaTowarow);
        }

        /// <summary>
        /// With no server configured, the database is not touched and "" is returned, and
        /// GetSerialNumber below behaves the same way.
        /// </summary>
        public string GetNIP()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.GetNIP()
                : string.Empty;
        }

        public string GetSerialNumber()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.GetSerialNumber()
                : string.Empty;
        }

        /// <summary>
        /// Unlike most methods, this one does not set Prowajder, so it runs under whatever module
        /// the configuration currently holds.
        /// </summary>
        public void ImportZamowienia(ZamowienieGlobal o)
        {
            WfMagLib.ImportujZamowienie(o);
        }

        /// <summary>
        /// Resetting and Dispose both end up in KillWfMag.
        /// </summary>
        public void ZresetujProgram()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            WfMagLib.KillWfMag();
        }

        public IDictionary<string, string> FormyPlatnosci()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Always throws, so callers must not use it.
        /// </summary>
        public IDictionary<string, string> FormyDokumentow()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The next four methods share the server guard and fall back to an empty dictionary.
        /// </summary>
        public IDictionary<string, string> FormyDostawy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.FormyDostawy()
                : new Dictionary<string, string>();
        }

        public IDictionary<string, string> NazwyCen()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.NazwyCen()
                : new Dictionary<string, string>();
        }

        public IDictionary<string, string> CechyKontrahentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.NazwyCechKontrahentow()
                : new Dictionary<string, string>();
        }

        public IDictionary<string, string> SymboleMagazynow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)
                ? WfMagLib.SymboleMagazynow()
                : new Dictionary<string, string>();
        }

        public IDictionary<string, string> StatusyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// This method, NazwaPolaKategorii and Pola all return the same product field dictionary,
        /// and none of them checks for a server first.
        /// </summary>
        public IDictionary<string, string> NazwyTowarów()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return WfMagLib.PolaProduktu();
        }

        public IDictionary<string, string> NazwaPolaKategorii()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return WfMagLib.PolaProduktu();
        }

        public IDictionary<string, string> Pola()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return WfMagLib.PolaProduktu();
        }

        public List<string> DodatkoweJednostkiMiary()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return new List<string>();
        }

        /// <summary>
        /// Parses the first configured warehouse symbol as a decimal using the current culture,
        /// truncates it to int, and looks up symbolDostawy in that warehouse. The lookup's return
        /// value is ignored: getting through without an exception means true. Any failure gives
        /// false, including an empty warehouse list (null to decimal.Parse), a non-numeric symbol
        /// or a failed lookup. Example: warehouses ["3"] look up the product in warehouse 3.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            try
            {
                var idMagazynu = decimal.Parse(
                    Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault()
                    );
                WfMagLib.PobierzIDProduktu(symbolDostawy, (int)idMagazynu);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Both tests report problems only by throwing; TabKonfiguracja1 turns the exception
        /// message into a failed test.
        /// </summary>
        public void TestujKonfiguracjeBazaDanych()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            WfMagLib.SprawdzanieCzyDzialaBazaDanych();
        }

        public void TestujKonfiguracjeSystemKsiegowy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            WfMagLib.SprawdzenieProgramu();
        }

        public string Wersja { get; set; }

        /// <summary>
        /// Exactly one settings tab, created fresh on every call.
        /// </summary>
        public List<System.Windows.Forms.UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            var list = new List<System.Windows.Forms.UserControl>();
            list.Add(new TabKonfiguracja1());
            return list;
        }

        /// <summary>
        /// Always throws, consistent with ObslugujeImportTowarow being false.
        /// </summary>
        public void ZaimportujTowary(List<Towar> listaTowarow)
        {
            throw new NotSupportedException();
        }

        public bool ObslugujeImportTowarow => false;

        public void Dispose()
        {
            WfMagLib.KillWfMag();
        }

        /// <summary>
        /// Always empty, matching the false status-synchronization flag below.
        /// </summary>
        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return new List<ZamowienieGlobal>();
        }

        public bool ObsługujeSynchronizacjęStatusówZamówień => false;

        public bool ObsługujeZapisZamówień => true;

        public bool ObsługujeUstawieniePlatnosci => false;
    }
}
