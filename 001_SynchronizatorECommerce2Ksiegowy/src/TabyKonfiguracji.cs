/*
 * The settings dialog (Program > Konfiguracja).
 */
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class TabyKonfiguracji : Form
    {
    }
}
