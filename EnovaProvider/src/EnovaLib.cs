/*
 * Moves data between the Enova accounting database and the shop synchronizer. It reads products,
 * prices, stock, pictures and features out of Enova into shop Towar items, and writes shop orders
 * back as trade documents with a matched or newly created customer. Most entry points open their
 * own short Session from login and dispose it before returning, so callers only need a ready
 * login. Export fills the caller's DictionaryExt keyed by product ID, using WyliczStan for
 * available stock and PobierzCecheTowaru to turn features into text. ImportZamowienia calls
 * FormyDokumentow and PobierzLubUtworzNowegoKontrahenta, while the other lookup methods return
 * name maps for settings screens; the static FTPzdjecia list is rebuilt at each full export.
 */
using Soneta.CRM;
using Soneta.Kasa;
using Soneta.Towary;
using Soneta.Business;
using System;
using Soneta.Magazyny;
using SynchronizatorECommerce2Ksiegowy;
using System.Collections.Generic;
using Soneta.Business.App;
using Soneta.Core;
using Soneta.Business.Db;
using Soneta.Types;
using Soneta.Handel;
using System.Linq;
using System.IO;
using Evrotec;
using Log = SynchronizatorECommerce2Ksiegowy.Log;
using Soneta.Tools;

namespace EnovaProvider
{
    public static partial class EnovaLib
    {
        /// <summary>
        /// Uwaga! Jeżeli pojawia się tu błąd kompilatora oznacza, ze musicie zaciągnąć referencję do Enova.exe i Soneta.Core.dll z folderu z programem Enova365.
        /// </summary>
        static Login _login;
        /// <summary>
        /// Names of picture files already on the shop server. StartExportTowaryDuzy reloads the
        /// list at the start of each run and passes it to EksportPlikowDlaTowaru for every product.
        /// It stays empty when the shop imports pictures itself or no picture or file export is
        /// configured.
        /// </summary>
        static List<string> FTPzdjecia;

        /// <summary>
        /// Uwaga! Wymagane jest odniesienie do biblioteki Enova.exe i Soneta.Core.dll która jest w katalogu w którym zainstalowana jest Soneta.
        /// </summary>
        public static void KillProgram()
        {
            // With Program.EnovaContext set, the login is in use by the shop provider, so nothing
            // is closed. Otherwise the config session is disposed, but only while _login is set.
            if (SynchronizatorECommerce2Ksiegowy.Program.EnovaContext != null)
            {
                //Mamy Providera sklepowego. Pomijamy bo jest używany login.
            }
            else
            {

                if (_login == null)
                {
                    return;
                }

                // Any failure while disposing is swallowed, so KillProgram never throws. _login is
                // cleared only after a dispose that did not fail, so a failed attempt leaves it
                // set for a later call.
                try
                {
                    login.DisposeConfigSession();
                    _login = null;
                }
                catch { }

            }


        }

        /// <summary>
        /// Pobiera NIP systemu księgowego, to pole służy jako parametr do pobrania sera numerowego z programu
        /// </summary>
        /// <returns></returns>
        /// <notdocumented />
        public static string PobierzNIPFirm()
        {
            string nip = "";

            using (Session session = login.CreateSession(true, false))
            {
                CoreModule cm = CoreModule.GetInstance(session);
                // The company stamp NIP is read from the Enova configuration with dashes and
                // spaces removed, e.g. "123-456-78 90" becomes "1234567890", so the result does
                // not depend on how it was typed.
                nip = cm.Config.Firma.Pieczątka.NIP.Replace("-", "").Replace(" ", "").Trim();
            }

            return nip;
        }

        /// <summary>
        /// Generuje numer seryjny
        /// </summary>
        /// <returns></returns>
        /// <notdocumented />
        public static string GetSerialNumber()
        {
            var nipFirmy = PobierzNIPFirm();
            // GenerujMD5 is applied to the hash of the cleaned NIP joined with the current hour
            // and day of month. The result depends on the company and stays the same for every
            // call within one clock hour.
            string wynik = SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.GenerujMD5(SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.GenerujMD5(nipFirmy) + DateTime.Now.Hour.ToString() + DateTime.Now.Day.ToString());
            return wynik;
        }

        /// <summary>
        /// Eksportuje towary z SYSTEMU KSIĘGOWEGO do SYSTEMU SKLEPOWEGO wersja dla malej ilosci towarow
        /// </summary>
        /// <notdocumented />
        public static void StartExportTowaryMaly(ref DictionaryExt<int, SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow)
        {
            // One session covers the whole pass. Every product of the Towary table is read through
            // one view, and each product that passes the filters below becomes a shop Towar in
            // listaTowarow.
            using (Session session = login.CreateSession(true, false))
            {
                TowaryModule tm = TowaryModule.GetInstance(session);
                MagazynyModule mm = MagazynyModule.GetInstance(session);

                Log.Tip("Ładowanie magazynu o nazwie: " + Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego);

                // An empty warehouse setting is only reported in the log here; processing carries
                // on to the lookup below.
                if (CoreTools.IsEmptyOrNull(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego))
                {
                    Log.Tip("Brak wprowadzonych magazynów w konfiguracji. Sprawdź konfiguracje.");
                    Log.Error("Brak wprowadzonych magazynów w konfiguracji. Sprawdź konfiguracje.");
                }



                // Stock is computed against the warehouse named by the first configured entry,
                // looked up by name.
                Magazyn magazyn = mm.Magazyny.WgNazwa[Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()];


                View view = tm.Towary.CreateView();
                // Name of the Enova price definition whose net and gross values are sent to the
                // shop; products where its net value is zero are skipped.
                string cenaDoWyslania = Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep;
                Log.Tip("Lista towarów do eksportu zawiera: " + view.Count + " towarów");

                int licznik = 0;
                // Sets the view's row loading batch to 350, the same step used for progress
                // reports below.
                view.LoadingRowsCount = 350; // optymalnie 350

                // One worker serves every product; its Towar is reassigned before each WyliczStan
                // call.
                StanMagazynuWorker StanMagazynu = new StanMagazynuWorker();

                foreach (Soneta.Towary.Towar t in view)
                {
                    // Blocked products are skipped but still counted, so the progress bar
                    // advances.
                    if (t.Blokada)
                    {
                        Log.StatusPerformStep(++licznik);
                        continue;
                    }

                    if (t.Ceny[cenaDoWyslania].Netto == DoubleCy.Zero)
                    {
                        Log.StatusPerformStep(++licznik);
                        continue;
                    }

                    string grupa = "";

                    try
                    {
                        // The category comes from the first listed feature that has a non-empty
                        // value. With NazwaPolaKategorii "Seria;Marka", an empty Seria and Marka
                        // "ABC", grupa becomes "MarkaABC", because the feature name is prefixed
                        // whenever more than one feature is configured. With only "Marka"
                        // configured it would be "ABC".
                        if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaKategorii))
                        {
                            foreach (string nazwaCechy in Konfiguracja.Instancja.NazwaPolaKategorii.Split(';'))
                            {
                                grupa = PobierzCecheTowaru(t, nazwaCechy);
                                if (grupa != "")
                                {
                                    if (Konfiguracja.Instancja.NazwaPolaKategorii.Split(';').Count() > 1)
                                    {
                                        grupa = nazwaCechy + grupa;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        // Category errors are logged and rethrown, which ends the whole export
                        // rather than skipping one product.
                        Log.Error("Błąd pobierania kategorii towaru", x, true);
                        throw;
                    }

                    // Products without a category never reach the shop in this variant.
                    if (string.IsNullOrEmpty(grupa))
                    {
                        Log.StatusPerformStep(++licznik);
                        continue;
                    }

                    // Points the shared worker at this product. WyliczStan reads the worker's
                    // per-warehouse figures, so this assignment must come first.
                    StanMagazynu.Towar = t;

                    //Stałe wyliczenie bo moze byc zmienione w dalszej witdce
                    decimal StanDostepnyTowaru = WyliczStan(StanMagazynu, magazyn);
                    string nazwaTowaru = t.Nazwa;

                    // The shop name is taken from the configured feature only when
                    // NazwaTowarowNaSklep is "1" and that feature has a non-empty value; otherwise
                    // the Enova name is kept.
                    if (Konfiguracja.Instancja.NazwaTowarowNaSklep == "1" && !string.IsNullOrEmpty(Konfiguracja.Instancja.AtrybutZKtoregoPobieracNazweTowaru))
                    {
                        string nowanazwa = PobierzCecheTowaru(t, Konfiguracja.Instancja.AtrybutZKtoregoPobieracNazweTowaru);
                        if (!string.IsNullOrEmpty(nowanazwa))
                        {
                            nazwaTowaru = nowanazwa;
                        }
                    }

                    // This light variant fills only the basic fields: no pictures, description,
                    // VAT rate, family or custom attributes.
                    SynchronizatorECommerce2Ksiegowy.Towar item = new SynchronizatorECommerce2Ksiegowy.Towar
                    {
                        ID = t.ID,
                        Symbol = t.Kod,
                        StanDostepnyTowaru = StanDostepnyTowaru,
                        CenaNetto = (decimal)t.Ceny[cenaDoWyslania].Netto.Value,
                        CenaBrutto = (decimal)t.Ceny[cenaDoWyslania].Brutto.Value,
                        Provider = Konfiguracja.Instancja.Prowajder,
                        PodstawowyKodKreskowy = t.EAN,
                        NazwaGrupy = grupa,
                        NazwaTowaru = nazwaTowaru
                    };


                    // Entries are keyed by the Enova product ID, and the caller's dictionary is
                    // filled in place.
                    listaTowarow.Add(item.ID.Value, item, true);

                    // Progress is reported when the counter reaches a multiple of 350 right after
                    // an exported product. Skipped products advance the counter through
                    // StatusPerformStep instead, and Program.doEvents runs at each report.
                    licznik++;

                    if (licznik % 350 == 0)
                    {

                        Log.StatusPerformStep(licznik);
                        Log.Tip("Wyliczono towarów: " + licznik);
                        Program.doEvents();
                    }

                }
            }
        }

        /// <summary>
        /// Eksportuje towary z SYSTEMU KSIĘGOWEGO do SYSTEMU SKLEPOWEGO wersja dla dużej ilości towarów
        /// </summary>
        /// <notdocumented />
        public static void StartExportTowaryDuzy(ref DictionaryExt<int, SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow)
        {
            // Full export, filtering as in StartExportTowaryMaly. It adds pictures, family,
            // producer, description, VAT, weight, unit and custom attributes, and a second pass
            // links variant products to their parent.
            using (Session session = login.CreateSession(true, false))
            {
                TowaryModule tm = TowaryModule.GetInstance(session);
                MagazynyModule mm = MagazynyModule.GetInstance(session);
                BusinessModule bm = BusinessModule.GetInstance(session);

                Log.Tip("Ładowanie magazynu : " + Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First());
                // The configured name goes through GetSymboleMagazynow, which maps each warehouse
                // name to itself in a second session. A name that does not exist therefore fails
                // here with KeyNotFoundException before any product is read.
                Magazyn magazyn = mm.Magazyny.WgNazwa[GetSymboleMagazynow()[Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()]];

                View towary = tm.Towary.CreateView();
                // Maps each variant code to its parent product code. It is filled while walking
                // variant products and applied to listaTowarow after the main loop.
                Dictionary<string, string> productMapping = new Dictionary<string, string>();
                // Pairs of variant code and attribute value. A list is used so that one variant
                // can carry several values.
                List<KeyValuePair<string, string>> productAttributeMapping = new List<KeyValuePair<string, string>>();

                List<string> listaAtrybutow = new List<string>();
                // Semicolon-separated features exported as PolaWlasne; the same names are also
                // read from each variant's own features.
                if (!string.IsNullOrEmpty(Konfiguracja.Instancja.PolaWlasneRozszerzoneAtrybutyDoEksportu))
                { listaAtrybutow = Konfiguracja.Instancja.PolaWlasneRozszerzoneAtrybutyDoEksportu.Split(';').ToList(); }

                string cenaDoWyslania = Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep;

                // Reset on every run so that pictures from an earlier export are not reused.
                FTPzdjecia = new List<string>();

                // The shop picture list is fetched only when the shop does not import pictures
                // itself and some picture or file export is configured.
                if (!Program.ProviderSklepowy.ImportZdjecPoStronieSklepu
                    && ((Konfiguracja.Instancja.EksportowanieZdjecZSystemuKsiegowegoNaSklep == true || !string.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami))
                    || (!string.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZPlikami)))
                    )
                {
                    //pobranie listy plików
                    FTPzdjecia = FTP.PobierzListeZdjecSklepu();
                }

                int licznik = 0;
                Log.Tip("Wszystkich towarów: " + towary.Count.ToString());

                // Sets the view's row loading batch to 500.
                towary.LoadingRowsCount = 500; // optymalnie 500

                StanMagazynuWorker StanMagazynu = new StanMagazynuWorker();
                try
                {
                    // The progress bar spans all products, including ones that end up skipped.
                    Log.StatusReset();
                    Log.StatusMax(towary.Count);
                    // Files already on the shop server. An attachment whose generated file name is
                    // in this list is not written or uploaded again.
                    var listaPlikow = FTP.PobierzListeZdjecSklepu();

                    foreach (Soneta.Towary.Towar t in towary)
                    {
                        // Pictures collected for this product, both from Enova attachments and
                        // from the disk folder.
                        List<Zdjecie> ListaZdjec = new List<Zdjecie>();//Zdjęcia do eksportu
                        string rodzina = string.Empty;

                        // Blocked products are logged, counted for progress and skipped.
                        if (t.Blokada)
                        {
                            Log.Error($"Towaru o symbolu {t.Kod} jest zablokowany i zostanie pominięty.");
                            Log.StatusPerformStep(++licznik);
                            continue;
                        }

                        string grupa = string.Empty;

                        /////pobranie zdjęć z FTP z systemu ksiegowego
                        if (t.IsAttachment)
                        {
                            // Each attachment gets a name built from the product code and
                            // attachment ID, e.g. code AB12 with attachment 57 gives
                            // "AB12_ID_57.jpg". The file is stored under the profile folder, in a
                            // subfolder named after the provider plus "_zdjecia".
                            foreach (Attachment zalacznik in t.Attachments)
                            {
                                int ID_zalacznika = zalacznik.ID;
                                string nowanazwaPlikuFizycznego = t.Kod + "_ID_" + ID_zalacznika + ".jpg";
                                string katalogDocelowy = Konfiguracja.Instancja.KatalogWybranegoProfilu + Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa + "_zdjecia\\";
                                string nowaSciezkaPlikuFizycznego = katalogDocelowy + nowanazwaPlikuFizycznego;

                                // Already on the server: the picture is listed for the product
                                // without rewriting or uploading it.
                                if (listaPlikow.Contains(nowanazwaPlikuFizycznego))
                                {
                                    ListaZdjec.Add(new Zdjecie(nowanazwaPlikuFizycznego, nowaSciezkaPlikuFizycznego));
                                    continue;
                                }

                                // Raw bytes are read from the attachment table by ID and cached on
                                // local disk before the upload; the folder is created on first
                                // use.
                                byte[] raw_data = bm.Attachments[ID_zalacznika].RawData;

                                if (!Directory.Exists(katalogDocelowy))
                                    Directory.CreateDirectory(katalogDocelowy);

                                // A failed write or a failed upload is logged, and only that
                                // picture is left out; the product is still exported.
                                try
                                {
                                    File.WriteAllBytes(nowaSciezkaPlikuFizycznego, raw_data);

                                    try
                                    {
                                        SynchronizatorECommerce2Ksiegowy.FTP.UploadFTP(nowaSciezkaPlikuFizycznego, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + nowanazwaPlikuFizycznego, false);
                                        Log.Tip("Wysłano na ftp zdjęcie " + nowanazwaPlikuFizycznego);
                                        // Added only after UploadFTP returns without an exception.
                                        ListaZdjec.Add(new Zdjecie(nowanazwaPlikuFizycznego, nowaSciezkaPlikuFizycznego));

                                    }
                                    catch (Exception es)
                                    {
                                        Log.Tip("Nie udało się wysłać zdjęcia na ftp " + nowanazwaPlikuFizycznego);
                                        Log.Error("Wystąpił błąd przy wysyłce zdjęcia " + nowanazwaPlikuFizycznego, es, true);
                                    }
                                }
                                catch (Exception es)
                                {
                                    Log.Error("Nie udało się zapisać cache pliku zdjęci " + nowanazwaPlikuFizycznego, es, true);
                                }


                            }
                        }

                        //pobranie zdjęć z FTP z systemu sklepowego
                        if (!string.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami))
                        {
                            // Adds pictures found for the product code in the configured disk
                            // folder, using the shop file list FTPzdjecia. ListaZdjec is passed by
                            // ref, so the helper works on the same list.
                            SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.EksportPlikowDlaTowaru(t.Kod, FTPzdjecia, ref ListaZdjec);
                        }

                        //Pobieranie pola rodzina
                        try
                        {
                            // The family value uses the feature's own ToString rather than
                            // PobierzCecheTowaru, so arrays and booleans are not converted here.
                            // Any error is logged and ends the export.
                            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaRodzina))
                            {
                                if (t.Features.Exists(Konfiguracja.Instancja.NazwaPolaRodzina))
                                {
                                    rodzina = t.Features[Konfiguracja.Instancja.NazwaPolaRodzina].ToString();
                                }
                            }
                        }
                        catch (Exception x)
                        {
                            Log.Error("Błąd pobiernaia rodziny", x, true);
                            throw;
                        }


                        //pobranie grupy towarowej z systemu ksiegowegp
                        try
                        {
                            // Unlike the light export, every configured category feature is
                            // joined, not only the first. With "Seria;Marka" giving "X" and "",
                            // grupa is "X;" + ";" = "X;;". The replacement turns ";;" into ";" and
                            // the trim leaves "X". When both are empty the text is ";;", which
                            // ends as "" and the product is skipped further down.
                            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaKategorii))
                            {
                                foreach(string nazwaCechy in Konfiguracja.Instancja.NazwaPolaKategorii.Split(';'))
                                { 
                                    grupa += PobierzCecheTowaru(t, nazwaCechy)+";";
                                }
                            }
                        }
                        catch (Exception x)
                        {
                            Log.Error("Błąd pobierania kategorii towaru", x, true);
                            throw;
                        }
                        grupa= grupa.Replace(";;",";").Trim(';');

                        string producentNazwa = "";
                        // This value stays 0 and is mapped to a null ProducentID in the item
                        // below; only the producer name is taken from a feature.
                        int? producentID = 0;
                        try
                        {
                            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaProducent))
                            {
                                producentNazwa = PobierzCecheTowaru(t, Konfiguracja.Instancja.NazwaPolaProducent);
                            }
                        }
                        catch (Exception x)
                        {
                            // Producer errors end the export with a new exception that keeps the
                            // original as its inner exception.
                            throw new Exception($"Błąd pobierania producenta: {producentNazwa}. Upewnij się że atrybut istnieje. Błąd={x.Message}", x);
                        }

                        string opis = "";
                        try
                        {
                            // The description comes from the configured feature when one is named,
                            // otherwise from the product's own Opis.
                            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaOpis))
                            { opis = PobierzCecheTowaru(t, Konfiguracja.Instancja.NazwaPolaOpis); }
                            else
                            {
                                opis = t.Opis;
                            }
                        }
                        catch (Exception x)
                        {
                            Log.Error("Błąd pobierania opisu", x, true);
                            throw;
                        }

                        List<KeyValuePair<string, string>> polaWlasne = new List<KeyValuePair<string, string>>();
                        // A missing or unreadable attribute is only logged. The product keeps the
                        // attributes that could be read, and the export continues.
                        foreach (string nazwaAtrybutu in listaAtrybutow)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(nazwaAtrybutu))
                                {
                                    string wartoscAtrybutu = PobierzCecheTowaru(t, nazwaAtrybutu);
                                    polaWlasne.Add(new KeyValuePair<string, string>(nazwaAtrybutu, wartoscAtrybutu));
                                }
                            }
                            catch (Exception x)
                            {
                                Log.Error($"Błąd przy pobieraniu wartości atrybutu: {nazwaAtrybutu}. Upewnij się że atrybut istnieje i jest typu SŁOWNIKOWEGO!. Błąd:{x.Message}", x, true);
                            }

                        }
                        string nazwa = t.Nazwa;

                        // Same name override rule as in the light export.
                        if (Konfiguracja.Instancja.NazwaTowarowNaSklep == "1" && !string.IsNullOrEmpty(Konfiguracja.Instancja.AtrybutZKtoregoPobieracNazweTowaru))
                        {
                            string nowanazwa = PobierzCecheTowaru(t, Konfiguracja.Instancja.AtrybutZKtoregoPobieracNazweTowaru);
                            if (!string.IsNullOrEmpty(nowanazwa))
                            {
                                nazwa = nowanazwa;
                            }
                        }

                        bool czyRodzina = false;

                        // Variant products fall back to the group "Inne" when they have no
                        // category, so they always pass the empty-group check, and they are
                        // flagged as family parents.
                        if (t.Wariantowy)
                        {
                            Log.Tip("Produkt wariantowy " + t.NumerKatalogowy + " " + t.ID);
                            if (string.IsNullOrEmpty(grupa))
                            {
                                grupa = "Inne";
                            }
                            czyRodzina = true;
                            List<WariantTowaru> kombinacje = t.Warianty.ToList();

                            //pobierane rodzaju rodzaju wariantu do rodziny, i wartosci zdefiniowanych webcechek do pola extra 1i 2.
                            List<string> parametryDlaPosebrania = new List<string>();
                            parametryDlaPosebrania.Add("Kolor");
                            parametryDlaPosebrania.Add("Rozmiar");

                            // For each variant, its code is mapped to the parent code, and each
                            // configured attribute that the variant's features hold is collected;
                            // ones that throw are skipped by the empty catch.
                            foreach (WariantTowaru v in kombinacje)
                            {
                                string kodWariantu = v.Wariant.Kod;

                                foreach (string cecha in listaAtrybutow)
                                {
                                    try
                                    {
                                        string wartoscCechy = v.Wariant.Features[cecha].ToString();
                                        productAttributeMapping.Add(new KeyValuePair<string, string>(kodWariantu, wartoscCechy));
                                    }
                                    catch { }

                                }
                                // Dictionary.Add throws ArgumentException if a variant code is
                                // already mapped, and that ends the export.
                                productMapping.Add(kodWariantu, t.Kod);
                            }

                        }

                        // Non-variant products with an empty category stop here, after their
                        // attachments have already been processed.
                        if (grupa.Length <= 0)
                        {
                            Log.StatusPerformStep(++licznik);
                            Log.Error($"Towar o symbolu {t.Kod} ma pustą grupę. Towar nie zostanie wyeksportowany.");
                            continue;
                        }


                        // Points the shared worker at this product before WyliczStan reads it.
                        StanMagazynu.Towar = t;

                        //Stałe wyliczenie bo moze byc zmienione w dalszej witdce
                        Log.Debug($"Wyliczma stan dla: {t.Kod} - {t.EAN}", false);
                        decimal StanDostepnyTowaru = WyliczStan(StanMagazynu, magazyn);

                        // The VAT rate is the percent text with "%" removed and parsed, so text
                        // such as "23%" gives 23. Prices come from the same price definition as in
                        // the light export.
                        SynchronizatorECommerce2Ksiegowy.Towar item = new SynchronizatorECommerce2Ksiegowy.Towar
                        {
                            ID = t.ID,
                            Symbol = t.Kod,
                            NazwaTowaru = nazwa,
                            NazwaGrupy = grupa,
                            StanDostepnyTowaru = StanDostepnyTowaru,
                            SymbolUDostawcy = t.NumerKatalogowy,
                            CenaNetto = (decimal)t.Ceny[cenaDoWyslania].Netto.Value,
                            CenaBrutto = (decimal)t.Ceny[cenaDoWyslania].Brutto.Value,
                            StawkaVAT = decimal.Parse(t.DefinicjaStawki.Stawka.Procent.ToString().Replace("%", "")),
                            Opis = opis,
                            Masa = (decimal)t.MasaBrutto.Value,
                            JednostkaMiary = t.Jednostka.ToString(),
                            Rodzina = rodzina,
                            Rodzinny = czyRodzina,
                            ProducentID = producentID == 0 ? null : producentID,
                            ProducentNazwa = producentNazwa,
                            PolaWlasne = polaWlasne,
                            PodstawowyKodKreskowy = t.EAN
                        };
                        item.Zdjecia = ListaZdjec;
                        item.Provider = Konfiguracja.Instancja.Prowajder;
                        // Keyed by the Enova product ID, like the light export.
                        listaTowarow.Add(item.ID.Value, item, true);
                        licznik++;

                        // Every 350 counted products the status and log are refreshed; here there
                        // is no doEvents call.
                        if (licznik % 350 == 0)
                        {
                            Log.StatusPerformStep(licznik);
                            Log.Tip("Wyliczono towarów: " + licznik);
                        }
                    }


                    // Second pass over all collected items. An item whose symbol equals a variant
                    // code gets the parent code as Rodzina, which ties the variant to its family.
                    foreach (KeyValuePair<int, SynchronizatorECommerce2Ksiegowy.Towar> towar in listaTowarow)
                    {
                        foreach (KeyValuePair<string, string> wariant in productMapping)
                        {
                            if (wariant.Key == towar.Value.Symbol)
                            {
                                towar.Value.Rodzina = wariant.Value;
                                Log.Debug(wariant.Value, false);
                            }
                        }


                        // Variant attribute values fill Pole1, then Pole2, then Pole3, in the
                        // order they were collected; a fourth and later value for the same variant
                        // is dropped. E.g. values "Czerwony" and "XL" give Pole1 "Czerwony" and
                        // Pole2 "XL".
                        foreach (KeyValuePair<string, string> atrybutWariantu in productAttributeMapping)
                        {
                            if (atrybutWariantu.Key == towar.Value.Symbol)
                            {

                                if (string.IsNullOrEmpty(towar.Value.Pole1) || string.IsNullOrWhiteSpace(towar.Value.Pole1))
                                {
                                    towar.Value.Pole1 = atrybutWariantu.Value;
                                }
                                else if (string.IsNullOrEmpty(towar.Value.Pole2) || string.IsNullOrWhiteSpace(towar.Value.Pole2))
                                {
                                    towar.Value.Pole2 = atrybutWariantu.Value;
                                }
                                else if (string.IsNullOrEmpty(towar.Value.Pole3) || string.IsNullOrWhiteSpace(towar.Value.Pole3))
                                {
                                    towar.Value.Pole3 = atrybutWariantu.Value;
                                }
                            }
                        }

                    }
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Available stock is the warehouse total minus the configured minimum, minus customer
        /// orders when StanRodzaj is 1, clamped at zero. E.g. total 12, minimum 2 and orders 4 give
        /// 6 with StanRodzaj 1, or 10 otherwise. A total of 3 with the same settings gives -3 under
        /// StanRodzaj 1, which is returned as 0.
        /// </summary>
        private static decimal WyliczStan(StanMagazynuWorker stanMagazynu, Magazyn magazyn)
        {
            double stanDostepnyTowaruEnova = stanMagazynu.WgMagazynu[magazyn].StanRazem.Value - Konfiguracja.Instancja.StanMinimalny;

            switch (Konfiguracja.Instancja.StanRodzaj)
            {
                case 1:
                    stanDostepnyTowaruEnova -= stanMagazynu.WgMagazynu[magazyn].StanZamówieńOdbiorcy.Value;
                    break;

                default:
                    break;
            }
            Log.Debug(String.Format("Stan razem:{0}, stan minimalny:{1}, stan Zamówień: {2}, stan po:{3}", stanMagazynu.WgMagazynu[magazyn].StanRazem.Value, Konfiguracja.Instancja.StanMinimalny, stanMagazynu.WgMagazynu[magazyn].StanZamówieńOdbiorcy.Value, stanDostepnyTowaruEnova), false);

            if (stanDostepnyTowaruEnova < 0)
                stanDostepnyTowaruEnova = 0;
            return (decimal)stanDostepnyTowaruEnova;
        }

        /// <summary>
        /// Removes dashes only; spaces and letters stay, so "PL 123-456" becomes "PL 123456".
        /// </summary>
        private static string OczyscNIP(string nip)
        {
            return nip.Replace("-", "");
        }

        /// <summary>
        /// pobiera lub tworzy nowego kontrahenta dla zamówienia
        /// </summary>
        /// <param name="cm"> parametr kieruja "cm = Soneta.CRM.CRMModule(...)" XD Proste nie? ...O borze</param>
        /// <param name="session"></param>
        /// <param name="o">dane ze sklepu</param>
        /// <returns></returns>
        /// 
        /// <notdocumented />
        public static Kontrahent PobierzLubUtworzNowegoKontrahenta(CRMModule cm, Session session, SynchronizatorECommerce2Ksiegowy.Klient o)
        {
            // Lookup order is NIP, then the NIP as formatted by formatNip, then e-mail. The first
            // match is returned, and a new customer is created only when all of them fail.
            string nip = o.NIP;

            Kontrahent odnalezionyKontrahent = null;

            if (!string.IsNullOrEmpty(nip))
            {
                string nipBezKresek = OczyscNIP(nip);
                Log.Tip("Szukanie klienta po nip = " + nip);

                // With SprawdzajKlientaPoNIPBezKresek, every customer is scanned and compared with
                // dashes removed on both sides, so "123-456-78-90" matches "1234567890". Otherwise
                // the WgNIP index is queried with the exact text. Either way, a miss falls through
                // to the formatted lookup.
                if (Konfiguracja.Instancja.SprawdzajKlientaPoNIPBezKresek == true)
                {
                    foreach (Kontrahent kontrahent in cm.Kontrahenci)
                    {

                        string nipBezKresekZApi = OczyscNIP(kontrahent.NIP);
                        if (nipBezKresek == nipBezKresekZApi)
                        {
                            return kontrahent;
                        }
                    }

                }
                else
                {
                    if (!(cm.Kontrahenci.WgNIP[nip].IsEmpty))
                    {
                        return cm.Kontrahenci.WgNIP[nip].CreateView()[0];
                    }
                }


                // Second attempt, with the NIP in the form returned by formatNip. This formatted
                // value is also what a new customer receives below.
                nip = SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.formatNip(nip);

                if (!(cm.Kontrahenci.WgNIP[nip].IsEmpty))
                {
                    return cm.Kontrahenci.WgNIP[nip].CreateView()[0];
                }

            }

            string email = o.Adres.Email;

            if (!string.IsNullOrEmpty(email))
            {
                Log.Tip("Szukanie klienta po emailu = " + email);

                View querykontrahent = cm.Kontrahenci.CreateView();

                // Exact match on the customer's contact e-mail; the first row found wins.
                querykontrahent.Condition &= new FieldCondition.Equal("Kontakt.EMAIL", email);

                odnalezionyKontrahent = (Kontrahent)querykontrahent.GetFirst();

                if (odnalezionyKontrahent != null)
                {
                    return odnalezionyKontrahent;
                }
            }

            string symbol = "";

            // The company name is preferred over the person's name. With neither, the order cannot
            // be assigned to a customer and the import stops.
            if (!string.IsNullOrEmpty(o.Firma))
            {
                symbol = o.Firma;
            }
            else if (!string.IsNullOrEmpty(o.ImieNazwisko))
            {
                symbol = o.ImieNazwisko;
            }
            else
            {
                throw new Exception("Brak informacji o nazwie klienta. Cofnij zamówienie do wyjaśnienia.");
            }

            Log.Tip("Dodawanie nowego kontrahenta");

            // The new customer is written in a transaction taken from the passed session and
            // committed here.
            using (ITransaction transaction = session.Logout(true))
            {
                string tempSymbol = symbol;

                string prefix = Konfiguracja.Instancja.PrefixSymboluKontrahenta;

                if (!String.IsNullOrEmpty(prefix))
                {
                    Log.Tip("Ustawianie prefiksa");
                    tempSymbol = prefix + tempSymbol;
                }


                // The code base is the optional prefix plus the name, cut to 20 characters.
                if (tempSymbol.Length > 20)
                {
                    tempSymbol = tempSymbol.Remove(20);
                }


                int i = 1;
                int poczatkowaWartoscNumeratora = 1;
                // A missing or non-numeric start value falls back to 1.
                if (!int.TryParse(Konfiguracja.Instancja.PoczatkowaWartoscNumeratoraKlientow, out poczatkowaWartoscNumeratora))
                    poczatkowaWartoscNumeratora = 1;

                Log.Tip("Szukanie wolnego numeru");

                i = poczatkowaWartoscNumeratora;

                // Looks for the first free code. As the number grows, the base is shortened: to 19
                // characters up to 99, 18 above 99, 17 above 999, 16 above 9999 and 15 above
                // 99999, and then the number is appended. E.g. with base "SKLEP_ABC" and start 1,
                // if SKLEP_ABC1 exists then SKLEP_ABC2 is tried next.
                while (i < 999999)
                {
                    tempSymbol = tempSymbol.Length > 19 ? tempSymbol.Remove(19) : tempSymbol;
                    if (i > 99)
                    {
                        tempSymbol = tempSymbol.Length > 18 ? tempSymbol.Remove(18) : tempSymbol;
                    }
                    if (i > 999)
                    {
                        tempSymbol = tempSymbol.Length > 17 ? tempSymbol.Remove(17) : tempSymbol;
                    }
                    if (i > 9999)
                    {
                        tempSymbol = tempSymbol.Length > 16 ? tempSymbol.Remove(16) : tempSymbol;
                    }
                    if (i > 99999)
                    {
                        tempSymbol = tempSymbol.Length > 15 ? tempSymbol.Remove(15) : tempSymbol;
                    }
                    if (i > 999999)
                    {
                        tempSymbol = tempSymbol.Length > 14 ? tempSymbol.Remove(14) : tempSymbol;
                    }

                    try
                    {
                        // A non-null row means the code is taken. Null, or any exception, ends the
                        // search, and the current number is used.
                        if (cm.Kontrahenci.WgKodu[tempSymbol + i.ToString()] != null)
                        {
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }

                tempSymbol = tempSymbol + i;
                Log.Tip("Znaleziono wolny akronim: " + tempSymbol);

                odnalezionyKontrahent = new Kontrahent();
                cm.Kontrahenci.AddRow(odnalezionyKontrahent);
                odnalezionyKontrahent.Kod = tempSymbol;
                odnalezionyKontrahent.Nazwa = symbol;

                // With a NIP the customer keeps the default subject type; without one it is marked
                // as a private person.
                if (!string.IsNullOrEmpty(nip))
                {
                    Log.Tip("Ustawianie NIP: " + nip);
                    odnalezionyKontrahent.NIP = nip;
                }
                else
                {
                    odnalezionyKontrahent.RodzajPodmiotu = RodzajPodmiotu.Osoba;
                    odnalezionyKontrahent.StatusPodmiotu = StatusPodmiotu.OsobaPrywatna;
                }

                odnalezionyKontrahent.Adres.Ulica = o.Adres.Ulica;
                // House and flat numbers are blanked, and the whole street text from the shop goes
                // into Ulica.
                odnalezionyKontrahent.Adres.NrDomu = "";
                odnalezionyKontrahent.Adres.NrLokalu = "";
                odnalezionyKontrahent.Adres.Miejscowosc = o.Adres.Miasto;
                odnalezionyKontrahent.Adres.KodPocztowyS = o.Adres.KodPocztowy;
                odnalezionyKontrahent.Adres.Kraj = o.Adres.Panstwo;
                odnalezionyKontrahent.Kontakt.EMAIL = o.Adres.Email;

                Log.Tip("Zapisywanie tranzakcji");
                transaction.Commit();


            }

            return odnalezionyKontrahent;
        }

        /// <summary>
        /// Fills the combo box with the non-empty values of the given feature across all products,
        /// in enumeration order, skipping values lista.Contains already reports. Each value is
        /// added with 0 as the second WpisUstawienia argument.
        /// </summary>
        internal static void WartościPól(string pole, CustomComboBox lista)
        {
            using (Session session = login.CreateSession(true, false))
            {
                TowaryModule tm = TowaryModule.GetInstance(session);
                MagazynyModule mm = MagazynyModule.GetInstance(session);

                Log.Tip("Ładowanie magazynu o numerze: " + Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First());
                Magazyn magazyn = mm.Magazyny.WgNazwa[Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()];


                View towary = tm.Towary.CreateView();


                foreach (Soneta.Towary.Towar t in towary)
                {
                    string cecha = PobierzCecheTowaru(t, pole);

                    if (!(lista.Contains(cecha)) & !(cecha == ""))
                    {
                        lista.AddItem(new WpisUstawienia(cecha, 0));
                    }
                }
            }
        }

        /// <summary>
        /// Maps each payment method name to itself. Dictionary.Add throws ArgumentException if two
        /// methods share a name.
        /// </summary>
        public static IDictionary<string, string> FormyPlatnosci()
        {
            IDictionary<string, string> sposobyPlatnosci = new Dictionary<string, string>(5);

            using (Session session = login.CreateSession(false, false))
            {

                KasaModule km = KasaModule.GetInstance(session);

                View spView = ((Table)km.SposobyZaplaty).CreateView();

                foreach (SposobZaplaty sp in spView)
                {
                    sposobyPlatnosci.Add(sp.Nazwa, sp.Nazwa);
                }
            }

            return sposobyPlatnosci;
        }

        /// <summary>
        /// Globalizacja - to jest generyczny format importowanego zamówienia, natępie po tym jest wywoływana metoda osobno dla każdego zamówienia, do zeimportowania
        /// </summary>
        /// <param name="o"></param>
        /// <notdocumented />
        public static void ImportZamowienia(ZamowienieGlobal o)
        {
            Log.Tip("Tworzenie nowego dokumentu");

            // The document and its items are built inside one transaction on this session; after
            // the commit, session.Save writes them.
            using (Session session = login.CreateSession(false, false))
            {
                HandelModule hm = HandelModule.GetInstance(session);
                TowaryModule tm = TowaryModule.GetInstance(session);
                MagazynyModule mm = MagazynyModule.GetInstance(session);
                CRMModule cm = CRMModule.GetInstance(session);
                CoreModule coreModule = CoreModule.GetInstance(session);

                using (ITransaction ts = session.Logout(true))
                {
                    DokumentHandlowy dok = new DokumentHandlowy();
                    // The setting holds a definition name, and FormyDokumentow maps names to the
                    // symbols that WgSymbolu needs. An unknown name throws KeyNotFoundException
                    // from that map before the null check is reached.
                    DefDokHandlowego defDok = hm.DefDokHandlowych.WgSymbolu[FormyDokumentow()[Konfiguracja.Instancja.TypDokumentuWstawianegoDoSystemuKsiegowego]];

                    if (defDok == null)
                        throw new InvalidOperationException("Nieznaleziona definicja dokumentu:" + Konfiguracja.Instancja.TypDokumentuWstawianegoDoSystemuKsiegowego);

                    dok.Definicja = defDok;
                    dok.Magazyn = mm.Magazyny.WgNazwa[Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()];
                    // The row is added with its definition and warehouse already set, before the
                    // customer and the items.
                    hm.DokHandlowe.AddRow(dok);

                    /////wstawianie obsługi kontrahenta
                    Kontrahent kontrahent = PobierzLubUtworzNowegoKontrahenta(cm, session, o.Klient);

                    if (kontrahent == null)
                        throw new InvalidOperationException("Nieznaleziony kontrahent!");

                    dok.Kontrahent = kontrahent;

                    /////wstawianie towarów do zamówienia

                    foreach (SynchronizatorECommerce2Ksiegowy.Towar t in o.Towary)
                    {
                        try
                        {
                            Soneta.Towary.Towar towar = tm.Towary.WgKodu[t.Symbol];

                            if (towar != null)
                            {
                                // Each shop line must match an Enova product by code; otherwise
                                // the whole import fails with that code in the message. The
                                // domestic VAT flag is set before the row is added.
                                PozycjaDokHandlowego pozycja = new PozycjaDokHandlowego(dok);

                                // NOWY PARAMETR,  ZMIANA TYPU NA POZYCJI STAWKI
                                pozycja.KrajowaStawkaVAT = true;
                                hm.PozycjeDokHan.AddRow(pozycja);
                                pozycja.Towar = towar;
                                pozycja.Ilosc = new Quantity(t.Ilosc, null);

                                // The line value is first set from the shop net total. If the net
                                // unit price after discount then differs from the shop net price,
                                // the value is set again from the gross total.
                                pozycja.UstawWartośćPLN(t.WartoscNetto);

                                if (pozycja.CenaNettoPoRabacie != new DoubleCy(t.CenaNetto))
                                {

                                    pozycja.UstawWartośćPLN(t.WartoscBrutto);
                                }
                            }
                            else
                            {
                                throw new Exception("Nie można załadować towaru o kodzie: " + t.Symbol);
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any failure on a line becomes one exception naming the symbol and
                            // net value, and the transaction is left without a commit.
                            throw new Exception("Nie można dodać towaru do faktury: " + t.Symbol + " w cenie wartość netto =" + t.WartoscNetto.ToString() + ". Upewnij się czy towar jest w Enova. Bład: " + ex.Message);
                        }


                        Log.Tip(string.Format("Dodano towar o symbolu {0} i ilości {1}", t.Symbol, t.Ilosc));
                    }


                    // Runs the session's pending events before the payment list is read. The first
                    // payment is then taken as the receivable whose method is set.
                    session.Events.Invoke();
                    KasaModule km = KasaModule.GetInstance(session);
                    Naleznosc naleznosc = (Naleznosc)dok.Platnosci.GetNext();

                    if (naleznosc != null)
                    {
                        string platnosc = SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.PobierzPlatnoscDoZamowienia(o, true);
                        Log.Tip("ustawienia płatności: " + platnosc);
                        try
                        {
                            // The payment name comes from the order through the helper and is
                            // looked up by name. Any failure stops the import with a message
                            // naming that method.
                            naleznosc.SposobZaplaty = km.SposobyZaplaty.WgNazwy[platnosc];
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Nie można odnaleźć płatności w systemie księgowym o nazwie " + platnosc + " .Proszę zmienić kod płatności w Sklepie Internetowym lub stworzyć odpowiednią płatność. Błąd: " + ex.Message);
                        }
                    }

                    dok.Opis = SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.ParserUwagDoZamowienia(o, true);
                    try
                    {
                        // The shop order number, with the configured prefix, goes into the
                        // external number. Failures here are ignored, and the document is saved
                        // without it.
                        dok.Obcy.Numer = Konfiguracja.Instancja.PrefixZamówienZeSklepu + o.Numer;
                    }
                    catch { }

                    // Only the exact text "Bufor" leaves the document in the buffer; any other
                    // setting approves it.
                    if (Konfiguracja.Instancja.StatusDokumentuZapisywanegoDoSystemuKsiegowego == "Bufor")
                    {
                        dok.Stan = StanDokumentuHandlowego.Bufor;
                    }
                    else
                    {
                        dok.Stan = StanDokumentuHandlowego.Zatwierdzony;
                    }


                    ts.Commit();

                    // The full saved number is written back onto the order object after the
                    // commit.
                    o.NowyDokument = dok.NumerPelnyZapisany;

                }
                session.Save();
            }
        }

        /// <summary>
        /// Maps document definition names to their symbols. ImportZamowienia relies on this to turn
        /// the configured name into a symbol, and a duplicate name makes Dictionary.Add throw.
        /// </summary>
        public static IDictionary<string, string> FormyDokumentow()
        {
            Dictionary<string, string> formyDokumentow = new Dictionary<string, string>(10);

            using (Session session = login.CreateSession(false, false))
            {
                HandelModule hm = HandelModule.GetInstance(session);
                View dokumentyView = ((Table)hm.DefDokHandlowych).CreateView();

                foreach (DefDokHandlowego d in dokumentyView)
                {
                    formyDokumentow.Add(d.Nazwa, d.Symbol);
                }
            }

            return formyDokumentow;
        }

        /// <summary>
        /// Maps each price definition name to itself, for choosing which price is exported.
        /// </summary>
        internal static IDictionary<string, string> GetNazwyCen()
        {
            Dictionary<string, string> nazwyCen = new Dictionary<string, string>(10);

            using (Session session = login.CreateSession(false, false))
            {

                MagazynyModule mm = MagazynyModule.GetInstance(session);
                View cenyView = ((Table)mm.Towary.DefinicjeCen).CreateView();

                foreach (DefinicjaCeny definicja in cenyView)
                {
                    nazwyCen.Add(definicja.Nazwa, definicja.Nazwa);
                }
            }

            return nazwyCen;
        }

        /// <summary>
        /// Maps each warehouse name to itself. StartExportTowaryDuzy uses it to check the
        /// configured name.
        /// </summary>
        internal static IDictionary<string, string> GetSymboleMagazynow()
        {
            Dictionary<string, string> nazwyMagazynow = new Dictionary<string, string>(10);

            using (Session session = login.CreateSession(false, false))
            {


                MagazynyModule mm = MagazynyModule.GetInstance(session);

                View magazynyView = ((Table)mm.Magazyny).CreateView();

                foreach (Magazyn magazyn in magazynyView)
                {
                    nazwyMagazynow.Add(magazyn.Nazwa, magazyn.Nazwa);
                }

            }

            return nazwyMagazynow;
        }

        /// <summary>
        /// Collects the feature definitions whose TableName is "Towary", so only product features
        /// are offered; each name maps to itself.
        /// </summary>
        public static IDictionary<string, string> PobierzPolaTowarow()
        {
            Dictionary<string, string> listaCech = new Dictionary<string, string>(15);

            using (Session session = login.CreateSession(false, false))
            {
                BusinessModule bm = BusinessModule.GetInstance(session);

                View zawartoscTab = ((Table)bm.FeatureDefs).CreateView();
           
                zawartoscTab.Condition &= new FieldCondition.Equal("TableName", "Towary");

                foreach (FeatureDefinition wiersz in zawartoscTab)
                {
                                     listaCech.Add(wiersz.Name, wiersz.Name);
                }
            }
            return listaCech;
        }

        /// <summary>
        /// Returns a feature as text. Arrays are joined with ";", booleans become "Tak" or "Nie",
        /// and other values use ToString; an empty name or a feature that does not exist gives "".
        /// E.g. a string array of "M" and "L" becomes "M;L".
        /// </summary>
        private static string PobierzCecheTowaru(Soneta.Towary.Towar t, string nazwaCechy)
        {
            if (!string.IsNullOrEmpty(nazwaCechy))
            {
                if (t.Features.Exists(nazwaCechy))
                {
                    // The type is matched by its runtime name, so only a plain string array and a
                    // Boolean get special handling.
                    if (t.Features[nazwaCechy].GetType().Name == "String[]")
                    {
                        string wartosci = "";

                        foreach (string x in (string[])t.Features[nazwaCechy])
                        {

                            wartosci += x + ";";
                        }
                        return wartosci.TrimEnd(';');
                    }
                    else if (t.Features[nazwaCechy].GetType().Name == "Boolean")
                    {
                        if (t.Features[nazwaCechy].ToString() == "True")
                            return "Tak";
                        else
                            return "Nie";
                    }
                    else
                    {
                        return t.Features[nazwaCechy].ToString();
                    }
                }
            }

            return "";

        }
    }
}
