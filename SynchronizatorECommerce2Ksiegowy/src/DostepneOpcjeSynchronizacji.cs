/*
 * Describes one synchronization option for the form: its list caption, its button caption, whether
 * it appears on the sync button, whether it starts enabled, and a setting number.
 * PobierzWpisUstawienia turns the caption and the number into a WpisUstawienia.
 */
namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Klasa określa dostępne na formularzu frmSynchronizacja opcje synchronizacji.
    /// </summary>
    public class DostepneOpcjeSynchronizacji
    {
        /// <summary>
        /// Nazwa wyświetlana w ListView
        /// </summary>
        public string WyswietlanaNazwa { get; set; }

        /// <summary>
        /// Czy wyświetlak na przycisie synchronizacji
        /// </summary>
        public bool WyswietlNaPrzyciskuSynchronizacji { get; set; }

        /// <summary>
        /// Czy domyślnie włączone
        /// </summary>
        public bool DomyslnieWlaczone { get; set; }

        public int NumerUstawienia { get; set; }

        public string NazwaDlaPrzycisku { get; set; }

        public DostepneOpcjeSynchronizacji(string nazwa, string nazwadlaprzycisku, bool naprzycisku, bool domyslnewlaczone, int numerustawienia)
        {
            WyswietlanaNazwa = nazwa;
            WyswietlNaPrzyciskuSynchronizacji = naprzycisku;
            DomyslnieWlaczone = domyslnewlaczone;
            NumerUstawienia = numerustawienia;
            NazwaDlaPrzycisku = nazwadlaprzycisku;
        }

        /// <summary>
        /// This overload leaves NumerUstawienia at its default of 0, so the settings entry it later
        /// produces carries number 0.
        /// </summary>
        public DostepneOpcjeSynchronizacji(string nazwa, string nazwadlaprzycisku, bool naprzycisku, bool domyslnewlaczone)
        {
            WyswietlanaNazwa = nazwa;
            WyswietlNaPrzyciskuSynchronizacji = naprzycisku;
            DomyslnieWlaczone = domyslnewlaczone;
            NazwaDlaPrzycisku = nazwadlaprzycisku;
        }

        /// <summary>
        /// Pobiera wpis ustawień związany z tą opcją synchronizacji
        /// </summary>
        public WpisUstawienia PobierzWpisUstawienia()
        {            
            // A new entry is built on each call from the current WyswietlanaNazwa and
            // NumerUstawienia, so later changes to these properties show up in the next entry.
            return new WpisUstawienia(WyswietlanaNazwa, NumerUstawienia);
        }
    }
}
