// Stand-in for the Comarch XL API (cdn_api): a session opens the database named in XLLoginInfo_21.Baza,
// kept as the file cdn_api_{Baza}.xml beside this library (read at the first login, written when a
// contractor or an order is closed). New contractors and orders get the next free number, an order also
// its Numer in the year and series. A call returns 0, or another number when a session, an id or an
// argument is wrong.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace cdn_api
{
    public static class cdn_api
    {
        const int ObslugiwanaWersja = 21;
        const int BladWersji = 1, BladBazy = 2, BladOperatora = 3, BladSesji = 4, BladAkronimu = 5, AkronimIstnieje = 6,
            BladKontrahenta = 7, BladNaglowka = 8, BladDokumentu = 9, BladPozycji = 10;

        static int _ostatniaSesja;
        static readonly Dictionary<string, XElement> _bazy = new Dictionary<string, XElement>();
        static readonly Dictionary<int, XElement> _sesje = new Dictionary<int, XElement>();
        static readonly Dictionary<int, XElement> _otwarciKontrahenci = new Dictionary<int, XElement>();
        static readonly Dictionary<int, XElement> _otwarteDokumenty = new Dictionary<int, XElement>();

        public static int XLLogin(XLLoginInfo_21 info, ref int sessionId)
        {
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;
            if (string.IsNullOrEmpty(info.Baza) || info.Baza.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return BladBazy;
            // Only a non-empty operator ident is required; OpeHaslo is never checked. The XL API
            // rejects a wrong operator password.
            if (string.IsNullOrEmpty(info.OpeIdent)) return BladOperatora;

            var plik = Path.Combine(Path.GetDirectoryName(typeof(cdn_api).Assembly.Location), "cdn_api_" + info.Baza + ".xml");
            if (!_bazy.TryGetValue(plik, out var baza))
            {
                baza = File.Exists(plik) ? XElement.Load(plik) : new XElement("cdn_api");
                baza.AddAnnotation(plik);
                _bazy[plik] = baza;
            }
            sessionId = ++_ostatniaSesja;
            _sesje[sessionId] = baza;
            return 0;
        }

        public static int XLLogout(int sessionId)
        {
            return _sesje.Remove(sessionId) ? 0 : BladSesji;
        }

        public static int XLPolaczenie(XLPolaczenieInfo_21 info)
        {
            return info.Wersja == ObslugiwanaWersja ? 0 : BladWersji;
        }

        public static int XLNowyKontrahent(int sessionId, ref int kntId, XLKontrahentInfo_21 info)
        {
            if (!_sesje.TryGetValue(sessionId, out var baza)) return BladSesji;
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;
            if (string.IsNullOrEmpty(info.Akronim)) return BladAkronimu;
            if (baza.Elements("Kontrahent").Any(k => (string)k.Attribute("Akronim") == info.Akronim)) return AkronimIstnieje;

            kntId = NastepnyNumer(baza, "Kontrahent");
            _otwarciKontrahenci[kntId] = Dodaj(baza, "Kontrahent", kntId, info);
            return 0;
        }

        public static int XLZamknijKontrahenta(int kntId, XLZamkniecieKontrahentaInfo_21 info)
        {
            if (!_otwarciKontrahenci.TryGetValue(kntId, out var kontrahent)) return BladKontrahenta;
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;

            _otwarciKontrahenci.Remove(kntId);
            Zapisz(kontrahent.Parent);
            return 0;
        }

        public static int XLNowyDokumentZam(int sessionId, ref int docId, XLDokumentZamNagInfo_21 info)
        {
            if (!_sesje.TryGetValue(sessionId, out var baza)) return BladSesji;
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;
            if (info.Typ <= 0 || info.KntNumer <= 0 || (info.FlagaNB != "1" && info.FlagaNB != "2")) return BladNaglowka;

            info.Rok = DateTime.Now.Year;
            info.ZamSeria = info.ZamSeria ?? "";
            info.Numer = baza.Elements("Zamowienie")
                .Where(z => (int)z.Attribute("Rok") == info.Rok && (string)z.Attribute("ZamSeria") == info.ZamSeria)
                .Select(z => (int)z.Attribute("Numer")).DefaultIfEmpty().Max() + 1;
            docId = NastepnyNumer(baza, "Zamowienie");
            _otwarteDokumenty[docId] = Dodaj(baza, "Zamowienie", docId, info);
            return 0;
        }

        public static int XLDodajPozycjeZam(int docId, XLDokumentZamElemInfo_21 info)
        {
            if (!_otwarteDokumenty.TryGetValue(docId, out var dokument)) return BladDokumentu;
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;
            if (string.IsNullOrEmpty(info.Towar)
                || !decimal.TryParse(info.Ilosc, NumberStyles.Number, CultureInfo.CurrentCulture, out var ilosc) || ilosc <= 0
                || !decimal.TryParse(info.Wartosc, NumberStyles.Number, CultureInfo.CurrentCulture, out _)) return BladPozycji;

            Dodaj(dokument, "Pozycja", NastepnyNumer(dokument, "Pozycja"), info);
            return 0;
        }

        public static int XLZamknijDokumentZam(int docId, XLZamkniecieDokumentuZamInfo_21 info)
        {
            if (!_otwarteDokumenty.TryGetValue(docId, out var dokument)) return BladDokumentu;
            if (info.Wersja != ObslugiwanaWersja) return BladWersji;

            _otwarteDokumenty.Remove(docId);
            Zapisz(dokument.Parent);
            return 0;
        }

        static int NastepnyNumer(XElement rodzic, string nazwa)
        {
            return rodzic.Elements(nazwa).Select(e => (int)e.Attribute("GIDNumer")).DefaultIfEmpty().Max() + 1;
        }

        /// <summary>Dopisuje rekord z polami obiektu info jako atrybutami.</summary>
        static XElement Dodaj(XElement rodzic, string nazwa, int id, object info)
        {
            var rekord = new XElement(nazwa, new XAttribute("GIDNumer", id),
                info.GetType().GetFields().Select(p => new XAttribute(p.Name, p.GetValue(info) ?? "")));
            rodzic.Add(rekord);
            return rekord;
        }

        static void Zapisz(XElement baza)
        {
            baza.Save(baza.Annotation<string>());
        }
    }

    public class XLLoginInfo_21
    {
        public int Wersja;
        public string ProgramID;
        public int Winieta;
        public string Baza;
        public string OpeIdent;
        public string OpeHaslo;
        public int TrybWsadowy;
    }

    public class XLPolaczenieInfo_21
    {
        public int Wersja;
    }

    public class XLKontrahentInfo_21
    {
        public int Wersja;
        public string Akronim;
        public int Typ;
        public string Nazwa1;
        public string Nazwa2;
        public string NipE;
        public string EMail;
        public string KodP;
        public string Ulica;
        public string Miasto;
        public string Kraj;
        public int NieSprPodobnych;
    }

    public class XLZamkniecieKontrahentaInfo_21
    {
        public int Wersja;
    }

    public class XLDokumentZamNagInfo_21
    {
        public int Wersja;
        public int Typ;
        public int Tryb;
        public string FlagaNB;
        public int KntNumer;
        public int KntFirma;
        public int MagNumer;
        public int MagFirma;
        public int GIDFirma;
        public string Akronim;
        public string ZamSeria;
        public int Numer;
        public int Rok;
        public string Opis;
    }

    public class XLDokumentZamElemInfo_21
    {
        public int Wersja;
        public int TwrFirma;
        public string Towar;
        public string Ilosc;
        public string Wartosc;
    }

    public class XLZamkniecieDokumentuZamInfo_21
    {
        public int Wersja;
    }
}
