/*
 * Pairs a picture's bare file name with its path. ToString returns only the name, which is what
 * list controls show for the object.
 */
namespace SynchronizatorECommerce2Ksiegowy
{
    public class Zdjecie
    {
        /// <summary>
        /// Nazwa czysta pliku (baza 64x64)
        /// </summary>
        public string ZdjecieNazwaCzysta { get; set; }

        /// <summary>
        /// Określa ścieżkę do pliku
        /// </summary>
        public string ZdjecieSciezka { get; set; }

        public Zdjecie(string nazwa, string sciezka)
        {
            ZdjecieNazwaCzysta = nazwa;
            ZdjecieSciezka = sciezka;
        }

        public override string ToString()//Pozwala określić jak będzie interpretowany przez ListView
        {
            return ZdjecieNazwaCzysta;
        }
    }
}
