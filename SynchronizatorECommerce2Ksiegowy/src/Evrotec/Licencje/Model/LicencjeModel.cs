/*
 * Holds the data sent for a licence request and renders it as slash-separated text. ToString
 * requires the user, entity, NIP, web address and modules, while ToStatus formats a shorter
 * summary without any check.
 */
namespace Evrotec.Licencje.Model
{
    public class LicencjeModel
    {
        public string NIP { get; set; }
        public string AdresWWW { get; set; }
        public string ProgramNazwa { get; set; }
        public string Moduly { get; set; }
        public string Wersja { get; set; }
        public string Uzytkownik { get; set; }
        public string NazwaKomputera { get; set; }
        public string MAC { get; set; }
        public string Podmiot { get; set; }
        public string Uwagi { get; set; }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Uzytkownik) ||
               string.IsNullOrEmpty(Podmiot) ||
               string.IsNullOrEmpty(NIP) ||
               string.IsNullOrEmpty(AdresWWW) ||
                string.IsNullOrEmpty(Moduly))
                throw new SynchronizatorECommerce2Ksiegowy.LicencjeWyjatek("Brak danych do pobrania licencji");

            // Nine fields in fixed order; ProgramNazwa, Wersja, NazwaKomputera and MAC may be
            // empty, and Uwagi is never included.
            return string.Format("{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}/{8}",
                   ProgramNazwa, Wersja, NazwaKomputera, MAC, Uzytkownik, Podmiot, NIP, AdresWWW, Moduly
                   );
        }

        public string ToStatus()
        {
            return string.Format("{0}/{1}/{2}/{3}/{4}",
                  ProgramNazwa, NIP, AdresWWW, Moduly, Podmiot
                  );
        }
    }

    /// <summary>
    /// StatusLicencji pairs a status value with its message text.
    /// </summary>
    public class StatusLicencji
    {
        public Evrotec.Licencje.Model.Enums.StatusLicencjiEnum Status { get; set; }

        public string Tresc { get; set; }
    }
}
