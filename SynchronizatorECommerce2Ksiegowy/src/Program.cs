/*
 * Collects products into a dictionary keyed by their ID, and starts the application. DictionaryExt
 * treats every value as a Towar. When product joining is on, it merges a new product into a stored
 * one that matches by ID, barcode or symbol. Otherwise it stores the product only if it passes the
 * trial cap, a non-zero price check and an optional category check. Program.Main picks the
 * profile, loads configuration and modules into the static Providerzy, ProviderSklepowy and
 * Dodatki, then asks the licence server and sets Trial before the main window opens. Trial starts
 * true, so any DictionaryExt filled before that check is capped.
 */
using Evrotec.Licencje.Model;
using Evrotec.Licencje.Model.Enums;
using Newtonsoft.Json;
using ServiceStack;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Neither Add overload here uses a caller's key: the stored key always comes from the
    /// product's ID.
    /// </summary>
    public class DictionaryExt<K, T> : Dictionary<K, T>
    {
        /// <summary>
        /// Cleared after the first trial-limit message, so the skipped-products error is logged
        /// once per dictionary.
        /// </summary>
        bool trialInfo = true;

        /// <summary>
        /// The key argument is ignored; the entry is keyed by the Towar.ID of val.
        /// </summary>
        public void Add(K key, T val, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            Add(val, sprawdzajWarunkiKompletnosciTowarow);
        }
        public void Add(T val, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            // T is handled as Towar, and the members of towar are read below without a check.
            var towar = val as Towar;

            if (Konfiguracja.Instancja.CzyAktywneLaczenieProduktow)
            {
                T pasujacy = default(T);
                // Only the first stored product that matches is used. A LaczenieDanychPoCzym value
                // not listed here leaves pasujacy at its default, so the product is stored as new.
                switch (Konfiguracja.Instancja.PoCzymLaczycDane)
                {
                    case LaczenieDanychPoCzym.ID:
                        pasujacy = Values.FirstOrDefault(dodany => (dodany as Towar).ID == towar.ID);
                        break;
                    case LaczenieDanychPoCzym.KodKreskowy:
                        // An empty or null barcode never matches, so products without a barcode
                        // are always stored separately; the symbol case below follows the same
                        // rule.
                        pasujacy = Values.FirstOrDefault(dodany => !string.IsNullOrEmpty(towar.PodstawowyKodKreskowy) && (dodany as Towar).PodstawowyKodKreskowy == towar.PodstawowyKodKreskowy);
                        break;
                    case LaczenieDanychPoCzym.Symbol:
                        pasujacy = Values.FirstOrDefault(dodany => !string.IsNullOrEmpty(towar.Symbol) && (dodany as Towar).Symbol == towar.Symbol);
                        break;
                }

                // A merged product is not stored itself, and it skips the trial, price and
                // category checks in DodajDoSlownika.
                if (pasujacy != null)
                    Helpers.Instancja.PolaczTowary(pasujacy as Towar, towar);
                else
                    DodajDoSlownika(towar.ID.Value, val, sprawdzajWarunkiKompletnosciTowarow);
            }
            else
            {
                // ID.Value throws InvalidOperationException when the product has no ID.
                DodajDoSlownika(towar.ID.Value, val, sprawdzajWarunkiKompletnosciTowarow);
            }

        }
        private void DodajDoSlownika(int kluczint, T obiekt, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            // Once Count reaches the limit, every further product is dropped. Example: with a
            // limit of 10, ten products are stored, and the eleventh and later ones are skipped
            // with a single logged error.
            if (Program.Trial && this.Count >= Konfiguracja.Instancja.LiczbaTowarowDlaTrial)
            {
                if (trialInfo)
                {
                    Log.Error($"Pozostałe towary zostaną pominięte - program działa w wersji testowej i jest ograniczony do pierwszych {Konfiguracja.Instancja.LiczbaTowarowDlaTrial} towarów.");
                    trialInfo = false;
                }
            }
            else
            {
                var a = obiekt as Towar;
                // Only a price of exactly zero is rejected; any other price, including a negative
                // one, continues.
                if (a.CenaNetto == 0)
                {
                    Log.Error($"Towar o symbolu {(string.IsNullOrEmpty(a.Symbol) ? a.NazwaTowaru : a.Symbol)} ma zerową cenę i nie zostanie wyeksportowany");
                    return;
                }

                // Callers pass false to accept products that have no group name.
                if (sprawdzajWarunkiKompletnosciTowarow)
                {
                    if (string.IsNullOrEmpty(a.NazwaGrupy))
                    {
                        Log.Error($"Towar o symbolu {(string.IsNullOrEmpty(a.Symbol) ? a.NazwaTowaru : a.Symbol)} nie ma kategorii i nie zostanie wyeksportowany.");
                        return;
                    }
                }

                // Converts the int ID to the key type, e.g. 42 becomes "42" when K is string. K
                // must be a type that Convert.ChangeType can produce from an int.
                var key = (K)Convert.ChangeType(kluczint, typeof(K));
                try
                {
                    // A duplicate key makes base.Add throw; the catch replaces that error with one
                    // that lists every current key via ToCsv.
                    base.Add(key, obiekt);
                }
                catch
                {
                    throw new Exception($"Nie można dodać produktu o kluczu: {key} do kolekcji produktów." + $" Zgłoś problem do dostawcy oprogramowania. Aktualna zawartość kolekcji kluczy: {Keys.ToCsv()}");
                }
            }

        }
    }

    /// <summary>
    /// Start of the program: the profile, the modules from the program folder, the licence, the main window.
    /// </summary>
    public static class Program
    {
        /// <summary>Przełącznik wiersza poleceń trybu automatycznego.</summary>
        public const string ArgumentTrybuAutomatycznego = "/auto";

        public static bool AktywnyEksport { get; set; }
        /// <summary>
        /// Set in Main from the "/auto" switch.
        /// </summary>
        public static bool AutoTryb { get; set; }
        /// <summary>
        /// Stays true until SprawdzLicencje reads an active status, so a failed licence check keeps
        /// the trial limit in force.
        /// </summary>
        public static bool Trial { get; private set; } = true;
        public static bool BrakWsparcia { get; private set; }
        /// <summary>
        /// Keyed by each module's Nazwa, and rebuilt by ZaladujModuly.
        /// </summary>
        public static Dictionary<string, IProviderKsiegowy> Providerzy { get; set; } = new Dictionary<string, IProviderKsiegowy>();
        public static ISklep ProviderSklepowy { get; set; }
        /// <summary>
        /// Keyed by each add-on's full type name.
        /// </summary>
        public static Dictionary<string, IDodatekZapisZamowienia> Dodatki { get; set; } = new Dictionary<string, IDodatekZapisZamowienia>();
        public static Form splash;
        /// <summary>Kontekst enova podany przez program, w którym działa moduł; samodzielnie nie ma go.</summary>
        public static object EnovaContext;

        [STAThread]
        static void Main(string[] args)
        {
            // When the validation returns true, the program exits before any window is shown.
            if (Administrator.ZwalidujUprawnieniaProgramu())
                return;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AutoTryb = args.Contains(ArgumentTrybuAutomatycznego);
            // The first argument other than "/auto" names the profile, e.g. {"/auto", "Shop"}
            // gives AutoTryb true and the profile "Shop".
            var nazwaProfilu = args.FirstOrDefault(a => a != ArgumentTrybuAutomatycznego);
            var profile = Profile.ProfileHelpers.PobierzListeProfili();
            // Precedence: the profile named on the command line, then the only existing profile,
            // else the user picks one in WyborProfilu.
            if (!string.IsNullOrEmpty(nazwaProfilu))
                Konfiguracja.Instancja.NazwaProfilu = nazwaProfilu;
            else if (profile.Count == 1)
                Konfiguracja.Instancja.NazwaProfilu = profile[0];
            else
                new WyborProfilu().ShowDialog();
            // If none of these paths set a profile name, the program ends.
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaProfilu))
                return;

            splash = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, BackgroundImage = Resources.Grafika.logoSydemex, Size = new Size(200, 60) };
            splash.Show();
            // DoEvents lets the splash paint before the blocking configuration and module load.
            Application.DoEvents();

            try
            {
                Konfiguracja.Instancja.WczytajKonfiguracje();
                ZaladujModuly();
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the licence check and the main window still run
                // with whatever modules were set.
                Log.Error("Nie udało się załadować modułów: " + ex.Message, ex, false);
            }
            // Runs before Form1 so that Trial and BrakWsparcia are settled when the window starts.
            SprawdzLicencje();
            Application.Run(new Form1());
        }

        /// <summary>
        /// Ładuje moduł sklepowy, moduły księgowe i dodatki wybrane w konfiguracji profilu.
        /// </summary>
        public static void ZaladujModuly()
        {
            // wersja is passed by ref to each lookup and shared between them; this method does not
            // read it.
            string wersja = null;
            ProviderSklepowy = null;
            // Reset first so that a reload drops modules that are no longer configured.
            Providerzy = new Dictionary<string, IProviderKsiegowy>();
            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.TypSklepu))
                ProviderSklepowy = ObslugaModulow.PobierzModulONazwie<ISklep>(Konfiguracja.Instancja.TypSklepu, ref wersja);
            foreach (var nazwa in Konfiguracja.Instancja.ModulyKsiegowe)
            {
                var provider = ObslugaModulow.PobierzModulONazwie<IProviderKsiegowy>(nazwa, ref wersja);
                if (provider != null)
                    Providerzy[provider.Nazwa] = provider;
                else
                    Log.Error("Nie znaleziono modułu księgowego " + nazwa);
            }
            // ToDictionary throws if two add-ons share a full type name.
            Dodatki = ObslugaModulow.PobierzListeModulowZTypem<IDodatekZapisZamowienia>()
                .ToDictionary(d => d.GetType().FullName);
        }

        /// <summary>
        /// Pyta serwer licencji o licencję tego stanowiska; bez potwierdzonej licencji program działa w wersji testowej.
        /// </summary>
        static void SprawdzLicencje()
        {
            try
            {
                // The licence is built from the first MAC address. An empty list makes First
                // throw, which lands in the catch.
                var licencja = Helpers.Instancja.StworzObiektLicencji(Helpers.Instancja.PobierzListeMACow().First());
                var status = JsonConvert.DeserializeObject<StatusLicencji>(Helpers.Instancja.PrzygotujZadanie("licencje/PelnyStatusLicencji/", licencja.ToString()));
                // Only Aktywna and AktywnaBezWsparcia lift the trial, and BrakWsparcia is set only
                // for the latter.
                Trial = status.Status != StatusLicencjiEnum.Aktywna && status.Status != StatusLicencjiEnum.AktywnaBezWsparcia;
                BrakWsparcia = status.Status == StatusLicencjiEnum.AktywnaBezWsparcia;
            }
            catch (Exception ex)
            {
                // On any failure, Trial and BrakWsparcia keep their previous values.
                Log.Error("Nie udało się potwierdzić licencji - program działa w wersji testowej. " + ex.Message);
            }
        }

        public static void doEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Szuka katalogu zainstalowanego systemu księgowego po nazwie jego programu w katalogach Program Files.
        /// </summary>
        public static string SciezkaDoERP(string plikProgramu)
        {
            // Searches ProgramFilesX86 before ProgramFiles, and skips any folder path that is
            // empty or does not exist.
            foreach (var katalog in new[] { Environment.SpecialFolder.ProgramFilesX86, Environment.SpecialFolder.ProgramFiles }
                .Select(Environment.GetFolderPath).Where(k => !string.IsNullOrEmpty(k) && System.IO.Directory.Exists(k)))
                foreach (var podkatalog in System.IO.Directory.GetDirectories(katalog))
                {
                    string plik;
                    // Each top-level folder is searched recursively. An access error anywhere in
                    // its tree skips the whole folder.
                    try { plik = System.IO.Directory.GetFiles(podkatalog, plikProgramu, System.IO.SearchOption.AllDirectories).FirstOrDefault(); }
                    catch (UnauthorizedAccessException) { continue; }
                    // Returns the directory that holds the first match, e.g. ...\Vendor\bin for
                    // ...\Vendor\bin\app.exe.
                    if (plik != null)
                        return System.IO.Path.GetDirectoryName(plik);
                }
            // Returns an empty string, not null, when nothing is found.
            return "";
        }
    }
}
