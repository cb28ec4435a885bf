// Stand-in for the ImageDimensions library: reads the size of a picture file without decoding its pixels.
using System.Drawing;
using System.IO;

namespace ImageDimensions
{
    public static class ImageHelper
    {
        public static Size GetDimensions(string path)
        {
            using (var plik = File.OpenRead(path))
            using (var obraz = Image.FromStream(plik, false, false))
                return obraz.Size;
        }
    }
}
