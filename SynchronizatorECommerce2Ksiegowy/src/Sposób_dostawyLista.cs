using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
}
