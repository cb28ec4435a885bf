/*
 * Named custom field whose value is trimmed when set; assigning null to Wartosc throws.
 */
namespace SynchronizatorECommerce2Ksiegowy
{
    public class PoleWlasne
    {
        public string Nazwa { get; set; }
        private string _wartosc;
        public string Wartosc { get { 
            return _wartosc; } 
            set { 
                    _wartosc = value.Trim();
            }
        }

    }
}
