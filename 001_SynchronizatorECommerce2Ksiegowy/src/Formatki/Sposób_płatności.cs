/*
 * The dialog that maps a shop payment name onto a payment form of the accounting module.
 */
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.Formatki
{
    public class Sposób_płatności : Form
    {
        public Sposób_płatności(int id, string nazwa)
        {
        }
    }
}
