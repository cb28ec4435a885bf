/*
 * The program's pictures. The original images are not part of the sources: each is a blank
 * placeholder of the size the forms show.
 */
using System.Drawing;

namespace SynchronizatorECommerce2Ksiegowy.Resources
{
    public static class Grafika
    {
        public static Image logoSydemex => new Bitmap(200, 60);
        public static Image wsparcie => new Bitmap(120, 20);
        public static Image testowa => new Bitmap(120, 20);
    }
}
