/*
 * Base of the shop modules. A module gives the addresses of its shop (abstract members); the base
 * sends the product packages, downloads the orders and answers "not supported" for what a module
 * does not override.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.Interfejsy
{
    /// <summary>
    /// The abstract address methods have no defaults, so every shop module must supply each one,
    /// even as an empty string. PobierzZamowienia treats empty addresses as "not used".
    /// </summary>
    public abstract class SklepVirtual
    {
        public abstract bool ObslugujeEksportTowarow { get; }
        public abstract bool ObslugujeImportTowarow { get; }
        public abstract bool ImportZdjecPoStronieSklepu { get; }
        public abstract bool ObsługujePobieranieZamówień { get; }
        public abstract string AdresWywolaniaMalejPaczki();
        public abstract string AdresWywolaniaDuzejPaczki();
        public abstract string AdresWywolaniaPobieraniaZamowien();
        public abstract string AdresFTPWrzuceniaMalejPaczki();
        public abstract string AdresFTPWrzuceniaDuzejPaczki();
        public abstract string AdresFTPWrzuceniaPlikow();
        public abstract string AdresFTPPobieraniaZamowien();
        public abstract string AdresPotwierdzeniaZamowienia(string id, string numerDokumentu);
        public abstract string AdresWysylaniaBledow(string idzamowienia, string trescbledu);
        public abstract List<UserControl> PobierzTabyKonfiguracja();
        public abstract List<string> PobierzListeZdjec();
        public abstract List<Towar> PobierzTowary();

        /// <summary>
        /// Returns the stored shop address as written, without the http prefix or trailing slash
        /// that PelnyAdresSklepuHttp adds.
        /// </summary>
        public virtual string AdresSprawdzanieLicencjiSklepu() => Konfiguracja.Instancja.AdresSklepu;
        /// <summary>
        /// Empty string here means the module has no such address.
        /// </summary>
        public virtual string AdresSynchronizacji() => "";
        public virtual string AdresSklepuDoPrzyciskuOProgramie() => "";
        public virtual string AdresSynchronizacjiProvidera(string provider) => "";
        public virtual string AdresZmianyStatusuZamowienia(string id) => "";
        public virtual Dictionary<string, string> RodzajePlatnosci() => new Dictionary<string, string>();
        /// <summary>Paczki, które zapisuje program, idą do sklepu bez zmian.</summary>
        public virtual string ITranslacjaDuzaPaczka() => Konfiguracja.Instancja.KatalogWybranegoProfilu + "towary.xml";
        /// <summary>
        /// KatalogWybranegoProfilu already ends with a separator, so the file name is appended
        /// directly.
        /// </summary>
        public virtual string ITranslacjaMalaPaczka() => Konfiguracja.Instancja.KatalogWybranegoProfilu + "towaryMaly.xml";
        /// <summary>
        /// Every Obsługuje…/Wymaga… default below is false. A module that does not override them is
        /// treated as not having the feature, and the matching Pobierz… returns an empty
        /// collection.
        /// </summary>
        public virtual bool WymagaDużejPaczki => false;
        public virtual bool WymagaCechDlaMalejpaczki => false;
        public virtual bool ObsługujeSynchronizacjęStatusówZamówień => false;
        public virtual void ZmienStatusyZamowien(List<ZamowienieGlobal> listaZamowien) { }
        public virtual bool ObsługujePobieranieDostaw => false;
        public virtual List<string> PobierzDostawy() => new List<string>();
        public virtual bool ObsługujePobieraniePlatnosci => false;
        public virtual List<string> PobierzPlatnosci() => new List<string>();
        public virtual bool ObsługujePobieranieKategorii => false;
        public virtual Dictionary<string, int> PobierzListeKateogrii() => new Dictionary<string, int>();
        /// <summary>Zamówienia sklepu mają numery: numer zamówienia, którego nie udało się zapisać, zostaje na liście brakujących.</summary>
        public virtual bool ObslugujePobieranieZamowieniaWgID => true;
        /// <summary>
        /// Returns null unless a module overrides it.
        /// </summary>
        public virtual Size? MaksymalnyRozmiarZdjecia() => null;
        public virtual List<IDodatekSklepu> ListaDodatkow() => new List<IDodatekSklepu>();

        public virtual void ZaimportujDużąPaczkęNaSklepie(string plik, DictionaryExt<int, Towar> towary)
        {
            // The base ignores towary and only uploads the file. false selects the big-package
            // path; the small package below passes true.
            Helpers.Instancja.WyslijPlikXmlNaSklepIZaimportujGo(plik, false);
        }

        public virtual void ZaimportujMałąPaczkęNaSklepie(string plik, DictionaryExt<int, Towar> towary)
        {
            Helpers.Instancja.WyslijPlikXmlNaSklepIZaimportujGo(plik, true);
        }

        /// <summary>
        /// Zapisuje zamówienia sklepu w pliku zamowienia.xml profilu: z odpowiedzi adresu pobierania
        /// zamówień albo, gdy ten nic nie zwraca, z pliku na FTP sklepu.
        /// </summary>
        public virtual void PobierzZamowienia()
        {
            // The same local file is written by both the HTTP and the FTP branch. If neither
            // succeeds, the file from an earlier run is left in place.
            var plik = Konfiguracja.Instancja.KatalogWybranegoProfilu + "zamowienia.xml";
            var adres = AdresWywolaniaPobieraniaZamowien();
            // The "http" prefix also matches https. Any other non-empty value skips the call and
            // goes straight to FTP.
            if (!string.IsNullOrEmpty(adres) && adres.StartsWith("http"))
            {
                var odpowiedz = Wywolania.WywolajStrone(adres, true);
                // The response is not parsed here; it is accepted when "<zamowienia" appears
                // anywhere in it. For example, an error page without that tag is logged and the
                // FTP fallback runs.
                if (odpowiedz.Contains("<zamowienia"))
                {
                    File.WriteAllText(plik, odpowiedz);
                    return;
                }
                Log.Error("Sklep nie zwrócił zamówień: " + odpowiedz);
            }
            // Reached when the HTTP address is empty, does not start with http, or the response
            // lacked the tag. The FTP file is fetched only if it exists.
            var ftp = AdresFTPPobieraniaZamowien();
            if (!string.IsNullOrEmpty(ftp) && FTP.FtpFileExists(ftp))
                FTP.TakeFTP(plik, ftp);
        }
    }
}
