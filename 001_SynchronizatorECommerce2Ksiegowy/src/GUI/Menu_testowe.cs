/*
 * The service menu shown beside the main window (Debug > Menu serwisowe).
 */
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.GUI
{
    public class Menu_testowe : Form
    {
        public Menu_testowe(Form1 form)
        {
        }
    }
}
