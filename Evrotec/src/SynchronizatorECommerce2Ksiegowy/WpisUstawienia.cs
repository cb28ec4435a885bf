/*
 * Holds one selectable settings entry: display text plus a key kept as an int when it is numeric,
 * otherwise as a string, so list controls can show the text and store the key.
 */
using System;
using System.Windows.Forms;
using PresentationControls;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class WpisUstawienia
    {
        string _TrescWartosc;
        int? _Klucz;
        string _kluczString;

        public string TrescWartosc { get { return _TrescWartosc; } set { _TrescWartosc = value; } }
        public int? KluczInt { get { return _Klucz; } set { _Klucz = value; } }
        /// <summary>
        /// Gives the int key as text when there is one, otherwise the raw string key, so a key
        /// passed as "07" reads back as "7".
        /// </summary>
        public string KluczString { get { if (_Klucz != null) return _Klucz.ToString(); else return _kluczString; } }

        public WpisUstawienia(string wpis, int klucz)
        {
            TrescWartosc = wpis;
            _Klucz = klucz;
        }

        public WpisUstawienia(string wpis, string klucz)
        {
            // Numeric strings become int keys, so the keys "15" and 15 produce equal entries.
            TrescWartosc = wpis; int res;
            if (Int32.TryParse(klucz, out res))
                _Klucz = res;
            else _kluczString = klucz;
        }

        public static explicit operator int?(WpisUstawienia wpis)
        {
            if (wpis._Klucz != null)
            {
                return wpis.KluczInt;
            }
            else if (!string.IsNullOrEmpty(wpis._kluczString))
            {
                // _kluczString is set only when parsing already failed in the constructor, so this
                // parse yields 0.
                int parse;
                Int32.TryParse(wpis._kluczString, out parse);
                return parse;
            }
            return null;
           
        }

        public override string ToString()
        {
            return TrescWartosc;
        }

    }
}
