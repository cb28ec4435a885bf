/*
 * Connects the host's accounting-provider and sync-module interfaces to the Enova library. Most
 * methods first store "Enova" as the provider name in the shared Konfiguracja.Instancja and then
 * hand the work to a static EnovaLib method. That singleton is the state they all share: the
 * EnovaLib login property builds its connection from the server, company, operator and password
 * kept there. The two test methods open a connection by reading the company NIP and then close it
 * with KillProgram; ZresetujProgram and Dispose close it the same way. Members for features this
 * provider does not offer return fixed flags, empty collections or constant answers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;

namespace EnovaProvider
{
    public class Provider : IProviderKsiegowy, IModulSync
    {
        public void Init()
        {
            // Reading Nazwa already stores "Enova", so this assignment writes the same string a
            // second time before the loader runs.
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLoader.Load();
        }

        public string Nazwa
        {
            get
            {
                // Every read of this getter switches the shared configuration to the Enova
                // provider, which is how the other methods select it through their assignment of
                // Nazwa.
                Konfiguracja.Instancja.Prowajder = "Enova";
                return "Enova";
            }
        }

        public string PelnaNazwa
        {
            get { return "Enova"; }
        }

        public string GetNIP()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.PobierzNIPFirm();
        }

        public string GetSerialNumber()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.GetSerialNumber();
        }

        public void ImportZamowienia(ZamowienieGlobal zamowienie)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLib.ImportZamowienia(zamowienie);
        }

        public void ZresetujProgram()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLib.KillProgram();
        }

        public void Dispose()
        {
            // Unlike the other methods, this one does not set the provider name before closing the
            // Enova session.
            EnovaLib.KillProgram();
        }

        public IDictionary<string, string> FormyPlatnosci()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            // With no database server stored, the library is not called at all. A failure is
            // logged and also ends in the empty dictionary, so an empty result can mean either no
            // payment forms or an error.
            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego))
            {
                try
                {
                    return EnovaLib.FormyPlatnosci();
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się pobrać form płatności z powodu błędu: " + ex.Message, ex, true);
                }
            }
            return new Dictionary<string, string>(0);
        }

        /// <summary>
        /// Any failure is wrapped in a new exception that keeps the original as InnerException; the
        /// settings tab reads that inner exception to add its message and stack trace to the log.
        /// </summary>
        public void TestujKonfiguracjeBazaDanych()
        {
            try
            {
                Konfiguracja.Instancja.Prowajder = Nazwa;
                EnovaLib.PobierzNIPFirm();
                EnovaLib.KillProgram();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd testowania konfiguracji bazy danych: " + ex.Message + " Błąd trace: ", ex);
            }
        }

        /// <summary>
        /// Unlike TestujKonfiguracjeBazaDanych, errors are not wrapped here, so the caller sees the
        /// library's own message; the settings tab matches that message against the expired-licence
        /// text.
        /// </summary>
        public void TestujKonfiguracjeSystemKsiegowy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLib.PobierzNIPFirm();
            EnovaLib.KillProgram();
        }

        public void TestujCechyIPola()
        {
            throw new Exception("Jeszcze nie zaimplementowane");
        }

        public IDictionary<string, string> FormyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.FormyDokumentow();
        }

        public IDictionary<string, string> NazwyCen()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.GetNazwyCen();
        }

        public IDictionary<string, string> SymboleMagazynow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.GetSymboleMagazynow();
        }

        public IDictionary<string, string> StatusyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            // The tab uses only the keys ("Zatwierdzone", "Bufor") as entries, so the "0" and "1"
            // codes never reach it. The capacity of 1 is exceeded by the second Add, and the
            // dictionary simply grows.
            var statusy = new Dictionary<string, string>(1);
            statusy.Add("Zatwierdzone", "0");
            statusy.Add("Bufor", "1");
            return statusy;
        }

        public IDictionary<string, string> NazwyTowarów()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            // The tab shows its attribute picker when index 1 is selected, and adds these entries
            // in the order this dictionary enumerates them, so the attribute option must stay the
            // second entry.
            var nazwy = new Dictionary<string, string>(5);
            nazwy.Add("Pole nazwa w towarze", "0");
            nazwy.Add("Dowolny atrybut - zdefiniowany w konfiguracji w ustawieniu 'ATRYBUT Z KTOREGO SA POBIERANE NAZWY TOWARÓW' ", "1");
            return nazwy;
        }

        public string Wersja { get; set; }

        public List<UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            var taby = new List<UserControl>();
            // Building this tab can already query the database, because its constructor asks the
            // "Enova" provider for its lists whenever a server is stored.
            taby.Add(new TabKonfiguracja1());
            return taby;
        }

        public string NazwaPlikuZBaza()
        {
            return "";
        }

        public IDictionary<string, string> CechyKontrahentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return new Dictionary<string, string>(0);
        }

        public IDictionary<string, string> Pola()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return EnovaLib.PobierzPolaTowarow();
        }

        public IDictionary<string, string> NazwaPolaKategorii()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            return new Dictionary<string, string>(0);
        }

        /// <summary>
        /// The list is passed by reference, so the EnovaLib export can replace the caller's
        /// variable as well as change its contents.
        /// </summary>
        public void SaveFullXml(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLib.StartExportTowaryDuzy(ref listaTowarow);
        }

        public void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;
            EnovaLib.StartExportTowaryMaly(ref listaTowarow);
        }

        public IDictionary<string, string> FormyDostawy()
        {
            return new Dictionary<string, string>(0);
        }

        public IDictionary<string, int> IDCennikow()
        {
            return new Dictionary<string, int>(0);
        }

        public List<string> DodatkoweJednostkiMiary()
        {
            return new List<string>(0);
        }

        /// <summary>
        /// Returns true for every symbol, including null or empty, without looking anything up.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            return true;
        }

        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            return new List<ZamowienieGlobal>(0);
        }

        public bool ObsługujeSynchronizacjęStatusówZamówień
        {
            get { return false; }
        }

        public bool ObsługujeZapisZamówień
        {
            get { return true; }
        }

        /// <summary>
        /// Does nothing; ObslugujeImportTowarow reports false for this provider.
        /// </summary>
        public void ZaimportujTowary(List<Towar> listaTowarow)
        {
        }

        public bool ObslugujeImportTowarow
        {
            get { return false; }
        }

        public bool ObsługujeUstawieniePlatnosci
        {
            get { return true; }
        }
    }
}
