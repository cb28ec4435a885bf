/*
 * Builds every address the synchronisation engine uses to reach a Sydemex shop and states which
 * sync features the module supports. Each HTTP address joins
 * Konfiguracja.Instancja.PelnyAdresSklepuHttp with the module folder and a script name, and each
 * FTP path joins Konfiguracja.Instancja.SerwerFTP with the same folder. Both are shared settings
 * that the configuration tab fills in, so they must be set before any address is built. Boolean
 * flags that return false are paired with methods that return empty results or do nothing.
 */
using System.Collections.Generic;
using System.Web;
using Evrotec.DifficultyLevels;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;

namespace SydemexSklep
{
	internal class Sklep : SklepVirtual, ISklep, IModulSync
	{
		public override bool ObslugujeEksportTowarow
		{
			get { return true; }
		}

		public override bool ObslugujeImportTowarow
		{
			get { return true; }
		}

		public override string AdresWywolaniaMalejPaczki()
		{
            // The prefix is joined with "modules/" with no separator in between, so the shop
            // address must end with a slash. The licence key from PobierzKlucz goes into the lic
            // query parameter as it is, without URL encoding.
            return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/"+AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder)+@"/sync/xml_in.php?lic=" + Konfiguracja.Instancja.PobierzKlucz();
		}

		public override string AdresWywolaniaDuzejPaczki()
		{
			// This is the same script as the small package, so the two package sizes differ only
			// in which file was uploaded beforehand: towaryMaly.xml or towary.xml.
			return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/xml_in.php?lic=" + Konfiguracja.Instancja.PobierzKlucz();
		}

		public override string AdresSprawdzanieLicencjiSklepu()
		{
			return Konfiguracja.Instancja.AdresSklepu;
		}

		public override string AdresFTPWrzuceniaMalejPaczki()
		{
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/import/towaryMaly.xml");
		}

		public override string AdresFTPWrzuceniaDuzejPaczki()
		{
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/import/towary.xml");
		}

		public override string AdresFTPWrzuceniaPlikow()
		{
            // The trailing slash makes this a directory, so callers append each picture's file
            // name to it.
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/import/zdjecia/");
		}

        public override string AdresSynchronizacji()
        {
			return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/"+AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder)+@"/sync/";
        }

		public override string AdresWywolaniaPobieraniaZamowien()
		{
			// Downloading starts one past the last imported order, so orders already fetched are
			// skipped. For example, if OstatnieZaimportowaneZamowienie is 41, the address ends in
			// "&from=42".
			return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/xml_out.php?lic=" + Konfiguracja.Instancja.PobierzKlucz() + "&from=" + (Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie + 1).ToString();
		}

		public override string AdresFTPPobieraniaZamowien()
		{
            return Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/import/zamowienia.xml");
		}

		public string Wersja { get; set; }

        public override List<System.Windows.Forms.UserControl> PobierzTabyKonfiguracja()
		{

			List<System.Windows.Forms.UserControl> wynik = new List<System.Windows.Forms.UserControl>();
			// This is the only settings tab; it holds the shop address, key and FTP fields.
			wynik.Add(new TabKonfiguracja1());
			return wynik;
		}

		public override string AdresSklepuDoPrzyciskuOProgramie()
		{
			return @"https://sydemex.pl/";
		}

		public string Nazwa
		{
			get
			{
				return "Sydemex";
			}
		}

		public string PelnaNazwa
		{
			get { return "SydeMex 8"; }
		}

		public override Dictionary<string, string> RodzajePlatnosci()
		{
			// The capacity of 20 only reserves space, and 13 entries are added. Every value is
			// empty. Adding the same name twice would throw, because Dictionary.Add rejects
			// duplicate keys.
			Dictionary<string, string> platnosci = new Dictionary<string, string>(20);

			platnosci.Add("Płatność za pobraniem przy odbiorze", "");
			platnosci.Add("Przedpłata na konto bankowe", "");
			platnosci.Add("mTransfer", "");
			platnosci.Add("MultiTransfer", "");
			platnosci.Add("DotPay.pl", "");
			platnosci.Add("Przelewy24.pl", "");
			platnosci.Add("Płatności.pl", "");
			platnosci.Add("PayPal", "");
			platnosci.Add("Raty Żagiel", "");
			platnosci.Add("Moneybookers", "");
			platnosci.Add("Punkty", "");
			platnosci.Add("Płatność e-Przelewem", "");
			platnosci.Add("PayByNet", "");

			return platnosci;
		}

		public override string AdresSynchronizacjiProvidera(string provider)
		{
			// The provider argument is ignored, so every address uses the "cstoresync" folder.
			return "cstoresync";
		}

		public override string ITranslacjaDuzaPaczka()
		{
			// These are local files in the profile directory, joined with no separator, so
			// KatalogWybranegoProfilu must end with a path separator.
			return Konfiguracja.Instancja.KatalogWybranegoProfilu + @"towary.xml";

		}
		public override string ITranslacjaMalaPaczka()
		{            
			return Konfiguracja.Instancja.KatalogWybranegoProfilu + @"towaryMaly.xml";
		}

		public override string AdresWysylaniaBledow(string idzamowienia, string trescbledu)
		{
			// Only the error text is URL-encoded, because free text can contain spaces or '&'. The
			// order ID is inserted as it is.
			return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/order_error.php?klucz=" + Konfiguracja.Instancja.PobierzKlucz() + "&ID=" + idzamowienia + "&desc=" + HttpUtility.UrlEncode(trescbledu);
		}

		public override List<string> PobierzListeZdjec()
		{
            // The picture list comes from the shared FTP helper.
            return FTP.PobierzListeZdjecSklepu();
		}

        public override bool ImportZdjecPoStronieSklepu
        {
            get { return false; }
        }

        public override bool WymagaDużejPaczki
        {
            get { return false; }
        }

        public override bool ObsługujePobieranieZamówień
        {
            get { return true; }
        }

        public override void ZmienStatusyZamowien(List<ZamowienieGlobal> listaZamowien)
        {
        }

        public override string AdresZmianyStatusuZamowienia(string id)
        {
            return "";
        }

        public override bool ObsługujeSynchronizacjęStatusówZamówień
        {
            get { return false; }
        }

        public override string AdresPotwierdzeniaZamowienia(string id, string nrdok)
        {
            // This script gets no licence key, unlike the others. The document-number part of the
            // query is built by Helpers.DodajNumerDokumentu.
            return Konfiguracja.Instancja.PelnyAdresSklepuHttp + @"modules/" + AdresSynchronizacjiProvidera(Konfiguracja.Instancja.Prowajder) + @"/sync/order_confirm.php?ID=" + id + SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.DodajNumerDokumentu(nrdok);
        }

        public override bool ObsługujePobieranieDostaw
        {
            get { return false; }
        }

        public override List<string> PobierzDostawy()
        {
            
            // The empty results match the false flags for deliveries, payments and categories;
            // the product list is empty as well.
            return new List<string>(0);        
        }

        public override bool ObsługujePobieraniePlatnosci
        {
            get { return false; }
        }

        public override List<string> PobierzPlatnosci()
        {
            return new List<string>(0);
        }
        
        public override bool ObsługujePobieranieKategorii
        {
            get { return false; }
        }

        public override Dictionary<string, int> PobierzListeKateogrii()
        {
            return new Dictionary<string, int>();
        }

        public override bool WymagaCechDlaMalejpaczki
        {
            get
            {
                return false;
            }
        }

        public override List<Towar> PobierzTowary()
        {
            return new List<Towar>(0);
        }
    }
}
