/*
 * What the program asks of its modules. IModulSync is what every module shows in the settings
 * dialog; IProviderKsiegowy is an accounting module, ISklep a shop module; add-ons change an order
 * before it is saved or run after the sync.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;

namespace SynchronizatorECommerce2Ksiegowy.Interfejsy
{
    /// <summary>
    /// Shared by shop and accounting modules. PobierzTabyKonfiguracja supplies the controls the
    /// settings dialog shows as tabs for the module.
    /// </summary>
    public interface IModulSync
    {
        string Nazwa { get; }
        string PelnaNazwa { get; }
        string Wersja { get; set; }
        List<UserControl> PobierzTabyKonfiguracja();
    }

    /// <summary>
    /// A shop module. The Adres… members return the addresses the program calls or uploads to. The
    /// boolean properties tell the program which optional steps the shop supports.
    /// </summary>
    public interface ISklep : IModulSync
    {
        bool ImportZdjecPoStronieSklepu { get; }
        bool WymagaDużejPaczki { get; }
        bool ObslugujePobieranieZamowieniaWgID { get; }
        bool ObsługujeSynchronizacjęStatusówZamówień { get; }
        string AdresWywolaniaMalejPaczki();
        string AdresWywolaniaDuzejPaczki();
        string AdresFTPWrzuceniaMalejPaczki();
        string AdresFTPWrzuceniaDuzejPaczki();
        string AdresFTPWrzuceniaPlikow();
        string AdresSprawdzanieLicencjiSklepu();
        /// <summary>
        /// Builds the address that confirms an order on the shop, given the shop's order id and the
        /// accounting document number.
        /// </summary>
        string AdresPotwierdzeniaZamowienia(string id, string numerDokumentu);
        string AdresWysylaniaBledow(string idzamowienia, string trescbledu);
        string ITranslacjaDuzaPaczka();
        string ITranslacjaMalaPaczka();
        /// <summary>
        /// Takes the path of the written package file and the products it was made from. Uploading
        /// and importing are up to the module.
        /// </summary>
        void ZaimportujDużąPaczkęNaSklepie(string plik, DictionaryExt<int, Towar> towary);
        void ZaimportujMałąPaczkęNaSklepie(string plik, DictionaryExt<int, Towar> towary);
        void PobierzZamowienia();
        void ZmienStatusyZamowien(List<ZamowienieGlobal> zamowienia);
        /// <summary>
        /// Nullable: a module may return no size at all.
        /// </summary>
        Size? MaksymalnyRozmiarZdjecia();
        List<IDodatekSklepu> ListaDodatkow();
    }

    /// <summary>Dodatek modułu sklepowego uruchamiany po imporcie zamówień.</summary>
    public interface IDodatekSklepu
    {
        void Uruchom();
    }
}

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// An accounting module. It is IDisposable, so whoever creates it owns its release.
    /// </summary>
    public interface IProviderKsiegowy : IModulSync, IDisposable
    {
        void Init();
        string GetNIP();
        /// <summary>
        /// Passed by ref, so the module may replace the dictionary instance. Callers must use their
        /// variable after the call, not a reference kept from before.
        /// </summary>
        void SaveFullXml(ref DictionaryExt<int, Towar> listaTowarow);
        void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow);
        void ImportZamowienia(ZamowienieGlobal zamowienie);
        void ZresetujProgram();
        void TestujKonfiguracjeBazaDanych();
        void TestujKonfiguracjeSystemKsiegowy();
        bool ObsługujeSynchronizacjęStatusówZamówień { get; }
        List<ZamowienieGlobal> PobierzZrealizowaneZamowienia();
        /// <summary>
        /// Each dictionary maps a display name to the value stored in settings. The payment dialog
        /// shows the keys of FormyPlatnosci and saves the matching value.
        /// </summary>
        IDictionary<string, string> FormyDostawy();
        bool CzyDostawaIstnieje(string symbolDostawy);
        IDictionary<string, string> FormyPlatnosci();
        IDictionary<string, string> FormyDokumentow();
        IDictionary<string, string> NazwyCen();
        IDictionary<string, string> SymboleMagazynow();
        IDictionary<string, string> StatusyDokumentow();
        IDictionary<string, string> NazwyTowarów();
        IDictionary<string, string> Pola();
        /// <summary>
        /// Unlike the other lookups, the values here are integer identifiers.
        /// </summary>
        IDictionary<string, int> IDCennikow();
    }

    /// <summary>Zakładka ustawień modułu w oknie konfiguracji.</summary>
    public interface ITabTest
    {
        /// <summary>
        /// Gets the shared Testowanie object and returns whether the tab's fields passed its
        /// checks.
        /// </summary>
        bool TestujCechyIPola(Testowanie testowanie);
        void ZapiszDodatkoweUstawienia();
        void WczytajDodatkoweUstawienia();
        void PrzeładujFormatke();
        /// <summary>
        /// An overload pair: this one reads the module name, the next one sets it.
        /// </summary>
        string NazwaProvidera();
        void NazwaProvidera(string nazwa);
    }

    /// <summary>Dodatek, który zmienia zamówienie przed zapisaniem go w systemie księgowym.</summary>
    public interface IDodatekZapisZamowienia
    {
        /// <summary>
        /// Changes the given order in place. Nothing is returned, so every change must be made on
        /// the object itself.
        /// </summary>
        void PrzetworzZamowienie(ZamowienieGlobal zamowienie);
    }
}
