/*
 * Finds, checks and prepares product photos and description files stored on disk for the shop
 * sync. Allowed extensions come from two pipe-separated lists that are turned into search
 * patterns. ListaPlikow scans the configured photo, file and profile folders with those patterns,
 * GetAllFiles turns the result into a path-to-name dictionary, and GetFilesFromList picks the
 * entries whose names match a product code. Before upload, SprawdzZdjecie rejects anything that
 * does not decode as JPEG or PNG, and SprawdzIpoprawRozdzielczoscZdjecia replaces an oversized
 * photo with a scaled copy in a miniaturki subfolder. Scan results stay cached on the shared
 * Instancja until UsunCacheListyPlikow clears them.
 */
using ImageDimensions;
using SynchronizatorECommerce2Ksiegowy.Wspolne;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SynchronizatorECommerce2Ksiegowy.Wspolne
{
    public class ZdjeciaPliki
    {
        /// <summary>
        /// Format labels that GetImageFormat returns from a file's leading bytes; Nieznany means
        /// none of the signatures matched.
        /// </summary>
        private enum ImgFormat
        {
            Bmp,
            Gif,
            Png,
            Tiff,
            Jpeg,
            Nieznany
        };

        /// <summary>
        /// Pipe-separated photo extensions; zbudujSlownikZUstawienia expands each one into a
        /// lowercase and an uppercase search pattern.
        /// </summary>
        private const string dopuszczalneTypyZdjec = "jpg|jpeg|png";

        /// <summary>
        /// Shared instance that holds all the caches below, so assigning a new instance starts with
        /// empty caches.
        /// </summary>
        public static ZdjeciaPliki Instancja { get; set; } = new ZdjeciaPliki();

        /// <summary>
        /// Each dictionary is built lazily by its property below and never reset afterwards; keys
        /// are extensions and values are search patterns.
        /// </summary>
        Dictionary<string, string> _obslugiwaneRozszerzeniaZdjec;
        Dictionary<string, string> _obslugiwaneRozszerzeniaPlikow;
        Dictionary<string, string> _dostepneRozszerzenia;

        /// <summary>
        /// Turns a setting such as "jpg|png" into four entries: jpg→*.jpg, JPG→*.JPG, png→*.png and
        /// PNG→*.PNG. Empty segments from doubled pipes are dropped. Entries must be lowercase and
        /// distinct, because Dictionary.Add throws on a repeated key, including when a type equals
        /// its own uppercase form.
        /// </summary>
        Dictionary<string, string> zbudujSlownikZUstawienia(string ustawienie)
        {
            var slownik = new Dictionary<string, string>();
            var typy = ustawienie.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var typ in typy)
            {
                var typuc = typ.ToUpper();
                slownik.Add(typ, "*." + typ);
                slownik.Add(typuc, "*." + typuc);
            }
            return slownik;
        }

        /// <summary>
        /// Built once, on first read, from dopuszczalneTypyZdjec; ListaPlikow uses its values as
        /// Directory.GetFiles patterns.
        /// </summary>
        public Dictionary<string, string> ObslugiwaneRozszerzeniaZdjec
        {
            get
            {
                if (_obslugiwaneRozszerzeniaZdjec == null)
                {
                    _obslugiwaneRozszerzeniaZdjec = zbudujSlownikZUstawienia(dopuszczalneTypyZdjec);

                }
                return _obslugiwaneRozszerzeniaZdjec;
            }

        }

        /// <summary>
        /// Built the same way from dopuszczalneTypyPlikow, an instance field, so whatever that
        /// field holds at the first read is what stays cached.
        /// </summary>
        public Dictionary<string, string> ObslugiwaneRozszerzeniaPlikow
        {
            get
            {
                if (_obslugiwaneRozszerzeniaPlikow == null)
                {
                    _obslugiwaneRozszerzeniaPlikow = zbudujSlownikZUstawienia(dopuszczalneTypyPlikow);
                }
                return _obslugiwaneRozszerzeniaPlikow;
            }

        }

        /// <summary>
        /// Union of the photo and file dictionaries, copied once on first read; because both loops
        /// use Add, it throws if the two settings share an extension.
        /// </summary>
        public Dictionary<string, string> DostepneRozszerzenia
        {
            get
            {
                if (_dostepneRozszerzenia == null)
                {
                    _dostepneRozszerzenia = new Dictionary<string, string>();

                    foreach (var rozszerzenie in ObslugiwaneRozszerzeniaZdjec)
                    {
                        _dostepneRozszerzenia.Add(rozszerzenie.Key, rozszerzenie.Value);
                    }

                    foreach (var rozszerzenie in ObslugiwaneRozszerzeniaPlikow)
                    {
                        _dostepneRozszerzenia.Add(rozszerzenie.Key, rozszerzenie.Value);
                    }

                }
                return _dostepneRozszerzenia;
            }
        }
        /// <summary>
        /// Lowercased paths from the last disk scan; null means the next ListaPlikow read scans
        /// again.
        /// </summary>
        List<String> listaPlikow;
        Dictionary<string, string> listawszystkichplikow;
        /// <summary>
        /// Dictionary built from an FTP listing, plus the list instance it was built from;
        /// GetAllFiles(List) reuses the dictionary only while that same list object is passed in.
        /// </summary>
        Dictionary<string, string> listawszystkichplikowFTP;
        List<string> zdjeciaFTPwCache;

        /// <summary>
        /// Drops the disk-scan caches so the next ListaPlikow or GetAllFiles call reads the folders
        /// again; the FTP dictionary is kept.
        /// </summary>
        public void UsunCacheListyPlikow()
        {
            listaPlikow = null;
            listawszystkichplikow = null;
        }

        /// <summary>
        /// On first read, recursively scans the photo folder and the profile folder for each photo
        /// pattern, then the file folder and the profile folder for each file pattern. The photo
        /// and file folders are skipped when they are not configured, but the profile folder is
        /// always scanned. Paths are lowercased. Because the profile folder is searched once per
        /// pattern, the same path can appear more than once; GetAllFiles collapses the repeats.
        /// </summary>
        public List<string> ListaPlikow
        {
            get
            {
                if (listaPlikow == null)
                {
                    listaPlikow = new List<string>(100);
                    foreach (var rozszerzenie in ObslugiwaneRozszerzeniaZdjec)
                    {
                        if (!String.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami))
                        {
                            listaPlikow.AddRange(Directory.GetFiles(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami, rozszerzenie.Value, SearchOption.AllDirectories).Select(a => a.ToLower()));
                        }
                        listaPlikow.AddRange(Directory.GetFiles(Konfiguracja.Instancja.KatalogWybranegoProfilu, rozszerzenie.Value, SearchOption.AllDirectories).Select(a => a.ToLower()));
                    }

                    foreach (var rozszerzenie in ObslugiwaneRozszerzeniaPlikow)
                    {
                        if (!String.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZPlikami))
                        {
                            listaPlikow.AddRange(Directory.GetFiles(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZPlikami, rozszerzenie.Value, SearchOption.AllDirectories).Select(a => a.ToLower()));
                        }
                        listaPlikow.AddRange(Directory.GetFiles(Konfiguracja.Instancja.KatalogWybranegoProfilu, rozszerzenie.Value, SearchOption.AllDirectories).Select(a => a.ToLower()));
                    }
                }
                return listaPlikow;
            }
        }

        /// <summary>
        /// Saves the image in the given format into memory and returns those bytes as Base64; the
        /// image itself is not disposed.
        /// </summary>
        public string ImageToBase64(Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }
        /// <summary>
        /// Decodes the file and finds the public static ImageFormat property that equals its
        /// RawFormat, returning that property's name in lowercase, for example "jpeg" or "png".
        /// Returns "" when the file is missing, when no property matches, or when decoding fails,
        /// in which case the error is logged. The finally block closes the stream on every path.
        /// </summary>
        public String PobierzRozszerzeniePlikuGraficznego(String plik)
        {
            if (File.Exists(plik))
            {

                var result = "";
                Image img = null;
                FileStream fs = null;
                try
                {
                    //open the file and create an image object

                    fs = new FileStream(plik, FileMode.Open, FileAccess.Read);

                    img = Image.FromStream(fs);

                    // Reflection walks the static members of ImageFormat; any value that is not an
                    // ImageFormat becomes null after the cast and is skipped.
                    foreach (PropertyInfo prop in typeof(ImageFormat).GetProperties(BindingFlags.Public | BindingFlags.Static))
                    {
                        ImageFormat format = prop.GetValue(null, null) as ImageFormat;
                        if (format != null && format.Equals(img.RawFormat))
                        {
                            result = prop.Name;
                            break;
                        }
                    }
                    img.Dispose();
                    img = null;
                    return result.ToLower();
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało sie sprawdzić formatu pliku " + plik + " z powodu błędu: " + ex.Message, ex, true);
                }
                finally
                {
                    fs?.Close();
                }
            }
            return "";
        }

        /// <summary>
        /// True when the folder exists and holds at least one file named plik with any extension,
        /// found with the pattern plik + ".*".
        /// </summary>
        public Boolean CzyPlikIstniejeBezRozszerzenia(String katalog, String plik)
        {
            if (Directory.Exists(katalog))
            {
                DirectoryInfo infoKatalogu = new DirectoryInfo(katalog);
                var pliki = infoKatalogu.GetFiles(plik + ".*");
                if (pliki.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the same search and returns the name, with its extension, of whichever match
        /// GetFiles lists first, or "" when there is none.
        /// </summary>
        public String PierwszyPlikBezRozszerzenia(String katalog, String plik)
        {
            if (Directory.Exists(katalog))
            {
                DirectoryInfo infoKatalogu = new DirectoryInfo(katalog);
                var pliki = infoKatalogu.GetFiles(plik + ".*");
                if (pliki.Length > 0)
                    return pliki[0].Name;
            }
            return "";
        }

        /// <summary>
        /// Runs the same search and wraps the first match as a Zdjecie built from its name and full
        /// path; returns null when the folder or a match is missing.
        /// </summary>
        public Zdjecie PierwszyPlik(String katalog, String plik)
        {
            if (Directory.Exists(katalog))
            {
                DirectoryInfo infoKatalogu = new DirectoryInfo(katalog);
                var pliki = infoKatalogu.GetFiles(plik + ".*");
                if (pliki.Length > 0)
                    return new Zdjecie(pliki[0].Name, pliki[0].FullName);
            }
            return null;
        }



        /// <summary>
        /// Paths are plain concatenations, so sciezkaDocelowa must end with a separator. Returns
        /// null for a missing file. Otherwise it returns a Zdjecie for the original, unless the
        /// shop provider sets a maximum size that the photo exceeds. In that case the photo is
        /// scaled into sciezkaDocelowa\miniaturki\, the original is deleted and the result points
        /// at the copy. Any failure in that step is logged and the result for the original is
        /// returned.
        /// </summary>
        public Zdjecie SprawdzIpoprawRozdzielczoscZdjecia(string sciezkaDocelowa, string nazwaPliku)
        {
            if (File.Exists(sciezkaDocelowa + nazwaPliku) == false)
            {
                Log.Error($"Zdjecie o nazwie:{sciezkaDocelowa + nazwaPliku} nie istnieje");
                return null;
            }

            Zdjecie result = new Zdjecie(nazwaPliku, sciezkaDocelowa + nazwaPliku);

            if (Program.ProviderSklepowy.MaksymalnyRozmiarZdjecia().HasValue == true)
            {
                try
                {
                    var maksymalnyRozmiar = Program.ProviderSklepowy.MaksymalnyRozmiarZdjecia();
                    String katalogMiniaturki = sciezkaDocelowa + "miniaturki\\";

                    Size zdjecieSize = ImageHelper.GetDimensions(sciezkaDocelowa + nazwaPliku);
                    // Because | binds tighter than &&, this reads as (height too large | width too
                    // large) && no thumbnail yet. Example: with a limit of 800x600, a 1000x500
                    // photo exceeds the width, so a thumbnail is made unless one already exists.
                    if (zdjecieSize.Height > maksymalnyRozmiar.Value.Height | zdjecieSize.Width > maksymalnyRozmiar.Value.Width && !File.Exists(katalogMiniaturki + nazwaPliku))
                    {
                        if (!Directory.Exists(katalogMiniaturki))
                            Directory.CreateDirectory(katalogMiniaturki);
                        Log.Tip("Zdjecie: " + nazwaPliku + " ma za dużą rozdzielczość. zostanie zrobiona mianiuatorka.");
                        using (var zdjecie = Image.FromFile(sciezkaDocelowa + nazwaPliku))
                        using (var zmniejszonaGrafika = resizeImage(zdjecie, maksymalnyRozmiar.Value))
                            zmniejszonaGrafika.Save(sciezkaDocelowa + "miniaturki\\" + nazwaPliku);
                        Log.Debug("Poprawnie zapisano miniaturkę zdjecia: " + nazwaPliku, false);
                        // A failed delete is only logged; the thumbnail still becomes the result.
                        try
                        {
                            File.Delete(sciezkaDocelowa + nazwaPliku);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Nie udało się usunąć pliku " + nazwaPliku + ": " + ex.Message, ex, true);
                        }

                        result = new Zdjecie(nazwaPliku, sciezkaDocelowa + "miniaturki\\" + nazwaPliku);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się przetworzyć pliku " + nazwaPliku + ": " + ex.Message, ex, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Scales the image to fit inside size while keeping its aspect ratio, using the smaller of
        /// the width and height ratios. Example: 1000x500 into 800x600 gives ratios 0.8 and 1.2, so
        /// 0.8 is used and the bitmap is 800x400. Sizes are truncated to int. The source image is
        /// disposed here, so callers must not use it afterwards.
        /// </summary>
        public System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, Size size)
        {

            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();
            imgToResize.Dispose();
            imgToResize = null;
            return b;
        }

        /// <summary>
        /// Returns a cached path→file-name map built from ListaPlikow, adding a repeated path only
        /// once. The cache stays until UsunCacheListyPlikow is called.
        /// </summary>
        public Dictionary<string, string> GetAllFiles()
        {
            if (this.listawszystkichplikow != null)
            {
                return this.listawszystkichplikow;
            }
            this.listawszystkichplikow = new Dictionary<string, string>(999999);
            var zdjeciaNaDysku = this.ListaPlikow;
            foreach (var item in zdjeciaNaDysku)
            {
                if (!this.listawszystkichplikow.ContainsKey(item)) this.listawszystkichplikow.Add(item, new FileInfo(item).Name);
            }
            return this.listawszystkichplikow;
        }

        /// <summary>
        /// Builds a map from an FTP listing after replacing underscores with spaces in each entry;
        /// the value is the last path segment as FileInfo reads it. The cached map is reused only
        /// when the very same list instance is passed again, so passing a different list always
        /// rebuilds it, while passing the cached list again reuses the map even if its contents
        /// have changed.
        /// </summary>
        public Dictionary<string, string> GetAllFiles(List<string> zdjeciaFTP)
        {
            if (this.listawszystkichplikowFTP != null && this.zdjeciaFTPwCache == zdjeciaFTP)
            {
                return this.listawszystkichplikowFTP;
            }
            this.zdjeciaFTPwCache = zdjeciaFTP;
            this.listawszystkichplikowFTP = new Dictionary<string, string>(999999);
            foreach (var item in zdjeciaFTP)
            {
                var nazwa = item.Replace("_", " ");
                if (!this.listawszystkichplikowFTP.ContainsKey(nazwa)) this.listawszystkichplikowFTP.Add(nazwa, new FileInfo(nazwa).Name);
            }
            return this.listawszystkichplikowFTP;
        }

        /// <summary>
        /// Returns the keys of searchedList whose entries match any of the patterns below for the
        /// product code, sorted by file name. The code and the delimiter are inserted into the
        /// regex text as they are, and obslugiwaneRozszerzenia is expected to be an alternation
        /// such as "pdf|txt". The matching itself is done by Helpers.CzyWartoscPasujeDoWzoru.
        /// </summary>
        public List<string> GetFilesFromList(string kodTowaruCzysty, Dictionary<string, string> searchedList, string obslugiwaneRozszerzenia, string delimiterPliki)
        {
            var regexy = new List<string>();
            // The patterns accept, among others, a name that is exactly the code plus an
            // extension, the code followed by the delimiter or ';' and more text, the code after
            // the delimiter or ';' elsewhere in the name, and a single digit then '#' or the
            // delimiter before the code.
            regexy.Add("^" + delimiterPliki + kodTowaruCzysty + "(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^" + kodTowaruCzysty + delimiterPliki + "(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^" + kodTowaruCzysty + delimiterPliki + "(?:.*)(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^" + kodTowaruCzysty + "\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^" + kodTowaruCzysty + ";(?:.*)(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("(?:.*)" + ";" + kodTowaruCzysty + ";(?:.*)(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("(?:.*)" + ";" + kodTowaruCzysty + "(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^[0-9]#" + kodTowaruCzysty + "(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("^[0-9]" + delimiterPliki + kodTowaruCzysty + "(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("(?:.*)" + delimiterPliki + kodTowaruCzysty + ";(?:.*)(?:.*)\\.(" + obslugiwaneRozszerzenia + ")$");
            regexy.Add("(?:.*)" + delimiterPliki + kodTowaruCzysty + "\\.(" + obslugiwaneRozszerzenia + ")$");
            Dictionary<string, string> filtered = new Dictionary<string, string>();
            foreach (var item in searchedList)
            {
                if (Helpers.Instancja.CzyWartoscPasujeDoWzoru(kodTowaruCzysty, regexy, item)) filtered.Add(item.Key, item.Value);
            }
            // Sorting by the file-name value rather than by the path orders matches by name,
            // whichever folder each file sits in.
            return filtered.OrderBy(a => a.Value).Select(a => a.Key).ToList();
        }

        /// <summary>
        /// Lazily yields every file matching searchPattern under each configured search root,
        /// walking folders depth-first with an explicit stack. Folders that cannot be listed or
        /// entered are skipped without error, so a missing root yields nothing instead of throwing.
        /// Because this is an iterator, no scanning happens until the result is enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetFiles(string searchPattern)
        {
            var godzinaRozpoczecia = DateTime.Now;
            foreach (var sciezka in Konfiguracja.Instancja.SciezkiSzukaniaPlikow)
            {
                var stack = new Stack<string>();
                stack.Push(sciezka);

                while (stack.Count > 0)
                {
                    var path = stack.Pop();
                    string[] files = null;
                    try
                    {
                        files = Directory.GetFiles(path, searchPattern);
                    }
                    catch { };

                    if (files != null && files.Length > 0)
                    {
                        foreach (var file in files)
                        {
                            yield return file;
                        }
                    }

                    try
                    {
                        var directories = Directory.GetDirectories(path);
                        foreach (var directory in directories) stack.Push(directory);
                    }
                    catch { }
                    files = null;

                }
            }
            var godzinaZakonczenia = DateTime.Now - godzinaRozpoczecia;
        }

        /// <summary>
        /// Pipe-separated extensions for description files, read by ObslugiwaneRozszerzeniaPlikow.
        /// </summary>
        private string dopuszczalneTypyPlikow = "pdf|txt";

        /// <summary>
        /// Returns one entry for each file matched to the product code: the text of .txt files and
        /// an empty string for any other match, such as a .pdf, so the count equals the number of
        /// matches. Throws on an empty code. A search error is logged and produces an empty list.
        /// </summary>
        public List<string> EksportOpisówZPlikowDlaTowaru(string kod_towaru)
        {
            List<string> opisy = new List<string>();
            if (String.IsNullOrEmpty(kod_towaru))
            {
                throw new Exception("Brak kodu towaru");
            }
            // The code is cleaned and lowercased before matching, in line with the lowercased
            // paths that ListaPlikow stores.
            string kod_towaru_czysty = Helpers.Instancja.OczyscKod(kod_towaru);
            kod_towaru_czysty = Helpers.Instancja.UsunPolskieZnaki(kod_towaru_czysty).ToLower();
            List<string> filestoSend = new List<string>();
            var delimiterPliki = Konfiguracja.Instancja.DelimiterWNazwachZdjec;
            try
            {
                filestoSend.AddRange((GetFilesFromList(kod_towaru_czysty, GetAllFiles(), Extensions.PlaskaListaRozszerzenDlaRegexa(ObslugiwaneRozszerzeniaPlikow), delimiterPliki)).ToList());
            }
            catch (Exception ex)
            {
                Log.Error("Wystąpił błąd przy szukaniu pliku w katalogu. Błąd: " + ex.Message, ex, true);
            }
            if (filestoSend.Count == 0)
            {
                return opisy;
            }

            foreach (var item in filestoSend)
            {
                string zawartoscOpisu = "";
                // Paths from ListaPlikow are lowercased, so the ".txt" check is the one that
                // applies to them.
                if (item.EndsWith(".txt") || item.EndsWith(".TXT"))
                {
                    zawartoscOpisu = Helpers.Instancja.PobierzZawartoscPlikuTekstowego(item);
                }

                opisy.Add(zawartoscOpisu);
            }

            return opisy;
        }

        /// <summary>
        /// Compares the first bytes with fixed signatures in the order listed; input shorter than a
        /// signature never matches it, and anything that matches none is Nieznany. In this class it
        /// is used only for the log message in SprawdzZdjecie.
        /// </summary>
        private ImgFormat GetImageFormat(byte[] bytes)
        {
            var bmp = Encoding.ASCII.GetBytes("BM");
            var gif = Encoding.ASCII.GetBytes("GIF");
            var png = new byte[] { 137, 80, 78, 71 };
            var tiff = new byte[] { 73, 73, 42 };
            var tiff2 = new byte[] { 77, 77, 42 };
            var jpeg = new byte[] { 255, 216, 255, 224 };
            var jpeg2 = new byte[] { 255, 216, 255, 225 };

            if (bmp.SequenceEqual(bytes.Take(bmp.Length)))
                return ImgFormat.Bmp;

            if (gif.SequenceEqual(bytes.Take(gif.Length)))
                return ImgFormat.Gif;

            if (png.SequenceEqual(bytes.Take(png.Length)))
                return ImgFormat.Png;

            if (tiff.SequenceEqual(bytes.Take(tiff.Length)))
                return ImgFormat.Tiff;

            if (tiff2.SequenceEqual(bytes.Take(tiff2.Length)))
                return ImgFormat.Tiff;

            if (jpeg.SequenceEqual(bytes.Take(jpeg.Length)))
                return ImgFormat.Jpeg;

            if (jpeg2.SequenceEqual(bytes.Take(jpeg2.Length)))
                return ImgFormat.Jpeg;

            return ImgFormat.Nieznany;
        }

        /// <summary>
        /// Accepts a file only if it exists and decodes as JPEG or PNG; any other format that
        /// decodes is logged together with its byte signature and rejected. If decoding throws, the
        /// first text line is checked for a "JFIF" or "PNG" marker instead, so a file that fails to
        /// decode can still be accepted.
        /// </summary>
        public bool SprawdzZdjecie(string s)
        {
            if (File.Exists(s))
            {
                try
                {
                    var obraz = Image.FromFile(s, true);
                    if (!ImageFormat.Jpeg.Equals(obraz.RawFormat) && !ImageFormat.Png.Equals(obraz.RawFormat))
                    {
                        var formatPliku = GetImageFormat(File.ReadAllBytes(s));
                        Log.Error("Omijanie zdjęcia- prawdopodobnie nie jest JPEG lub PNG: " + s + " . RawFormat: " + obraz.RawFormat.ToString() + " , Format: " + formatPliku.ToString(), true);
                        obraz.Dispose();
                        return false;
                    }
                    obraz.Dispose();
                }
                catch
                {
                    StreamReader sr = new StreamReader(s);
                    string head = sr.ReadLine();
                    sr.Close();
                    if (head == null || !head.Contains("JFIF") && !head.Contains("PNG"))
                    {
                        Log.Error("Omijanie zdjęcia- prawdopodobnie nie jest JPEG lub PNG: " + s + " . Brakuje nagłówka JFIF/PNG.", true);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
