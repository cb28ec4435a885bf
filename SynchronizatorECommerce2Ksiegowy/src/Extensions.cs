/*
 * Extension helpers for prices, hashing, parsing and text: gross from net, an Int32 key from
 * SHA-512, pipe-joined dictionary keys, decimal parsing that accepts a comma or a dot, XML
 * character filtering, category separator cleanup, and CRLF to <br/>.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace SynchronizatorECommerce2Ksiegowy
{
    public static class Extensions
    {
        private const char ZnakRozdzielajacyKategorie = '/';

        /// <summary>
        /// Wylicza wartość brutto z wartości neto
        /// </summary>
        public static decimal WyliczBrutto(this decimal netto, decimal vat)
        {
            //Oblicza wartość procentową VAT i dodaje ją do bazowej ceny netto
            decimal vatDziesietnie = vat / 100M;
            // The rate is a percentage: netto 100 and vat 23 give 0.23, a VAT amount of 23 and a
            // result of 123. No rounding is applied.
            decimal wartoscVATu = netto * vatDziesietnie;
            return netto + wartoscVATu; //brutto
        }

        private static System.Security.Cryptography.SHA512 providerHash = System.Security.Cryptography.SHA512.Create();

        public static Int32 WygenerujKluczSHA(this string ciag)
        {
            // The text is lowercased first, so keys do not depend on letter case, and the first
            // four bytes of the 64-byte digest become the Int32. One static SHA512 instance serves
            // all calls, and null input throws.
            var skrot = providerHash.ComputeHash(Encoding.UTF8.GetBytes(ciag.ToLower()));
            return BitConverter.ToInt32(skrot, 0);
        }

        /// <summary>
        /// Słownik rozszerzeń w słownika zamienia na ciąg znaków np.: "doc|docx|ddd"
        /// </summary>
        /// <param name="lista">lista słowników lub lista wymaganych rozszerzwń</param>
        public static string PlaskaListaRozszerzenDlaRegexa(this Dictionary<string, string> lista)
        {
            var tmp = "";
            foreach (var item in lista)
                tmp += item.Key + "|";
            // Keys are joined in dictionary order, each followed by a pipe, and the last pipe is
            // trimmed: keys doc and docx give doc|docx. An empty dictionary gives an empty string.
            tmp = tmp.TrimEnd('|');
            return tmp;
        }

        /// <summary>
        /// Zamienia stringa na decimala. Akceptuje obie formy np.: 10,01 oraz 1000,01.
        /// W przypadku gdy podano pustego stringa lub "-" funkcja zwraca 0.
        /// Jezeli zostnie parsowany nie poprawny ciąg znakow wyjątek.
        /// </summary>
        /// <param name="s">Wartość dziesietia 10,00 lub 10.00</param>
        public static decimal ParserPrzecinekKropka(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return decimal.Zero;
            if (s == "-")
                return decimal.Zero;

            decimal wynik;

            // Commas become dots and the text is parsed with invariant culture, so 10,01 becomes
            // 10.01. Only if that fails are dots dropped as thousands marks and the comma read as
            // the decimal mark for a second try, so 1.000,01 becomes 1000.01; if both tries fail,
            // the method throws.
            if (!decimal.TryParse(s.Replace(",", ".")
                , System.Globalization.NumberStyles.Any
                , System.Globalization.CultureInfo.InvariantCulture
                , out wynik))
            {
                if (!decimal.TryParse(s.Replace(".", "").Replace(",", ".")
                , System.Globalization.NumberStyles.Any
                , System.Globalization.CultureInfo.InvariantCulture
                , out wynik))
                    throw new Exception("Podana wartość (" + s + ") nie jest liczbą!");
            }

            return wynik;
        }

        /// <summary>
        /// Funkcja usuwa nieprawidłowe znaki z xml tak by nie sprawiały błędu przy zapisie i odczycie dokumnetów xml
        /// </summary>
        public static string RemoveInvalidXmlChars(this string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            // Characters are tested one UTF-16 unit at a time and invalid ones are dropped. Null
            // or empty input gives an empty string.
            var validXmlChars = text.Where(ch => XmlConvert.IsXmlChar(ch)).ToArray();
            return new string(validXmlChars);
        }

        /// <summary>
        /// Tryansformuje sekwencję znaków '\\' i '/' w jeden separator kategorii: '/',
        /// Separatory z końcy i początku ciągu znaków zamieniane na puste.
        /// </summary>
        /// <param name="kategoria">Kategoria do oczyszczenia z sekwencji słów i separatorów</param>
        /// <returns>Oczyszczoną kategorię</returns>
        public static string UstawPoprawneSeparatoryKategorii(this string kategoria)
        {
            if (string.IsNullOrEmpty(kategoria)) return string.Empty;
            // Backslashes become slashes, then slashes are trimmed from both ends and trailing
            // semicolons dropped: \Dom\Kuchnia/ gives Dom/Kuchnia. Separators inside the text are
            // kept.
            string temp = OczyscKategorieZSeparatorow(kategoria.Replace('\\', '/'));
            return temp.Trim('\\').TrimEnd(';');
        }

        public static string OczyscKategorieZSeparatorow(this string kategoria)
        {
            return kategoria.Trim(ZnakRozdzielajacyKategorie);
        }

        public static string ZmienRNNaBR(this string s)
        {
            return s.Replace("\r\n", "<br/>");
        }
    }
}
