/*
 * The countdown the idle timer shows before the program closes.
 */
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class OdliczanieDoZamkniecia : Form
    {
    }
}
