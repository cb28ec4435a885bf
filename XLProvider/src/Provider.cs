/*
 * Connects the synchronizer to the XL system. Product lists come from one SQL query over the XL
 * tables on the shared XLLib.DB connection, built from configuration. Orders, NIP, document types,
 * services, price levels and warehouses are delegated to XLLib. Many public members first assign
 * Nazwa to Konfiguracja.Instancja.Prowajder, and the Nazwa getter itself writes "XL" there, so
 * calling any of them refreshes that global provider name. Both product readers load categories,
 * open the connection, map rows into Towar objects added to the caller's dictionary, and close the
 * connection in finally. Several members return empty collections or fixed values.
 */
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using System.Windows.Forms;
using cdn_api;
using Product = SynchronizatorECommerce2Ksiegowy.Towar;


namespace XLProvider
{
    public class Provider : IProviderKsiegowy, IModulSync
    {
        /// <summary>
        /// Query template filled by SelectProduktowZbuduj through string.Format: {0} is the
        /// warehouse list pasted into IN (...), {1} picks the price row by TwC_TwrLp, and {2} is
        /// the language of the translated name and description. Only cards with Twr_ESklep = 1 and
        /// Twr_Archiwalny = 0 are returned. ilosc sums TwZ_IlSpr over the chosen warehouses and is
        /// 0 when there is none. stan_min is the largest of twr_iloscmax, twr_ilosczam and
        /// twr_iloscmin, with NULL counted as 0. Kategoria joins group numbers as '; 5; 12', and
        /// STUFF drops the first character, leaving ' 5; 12'.
        /// </summary>
        private string SELECT_PRODUKTOW = "select Twr_GIDNumer, Twr_Jm, Twr_Kod, nazwa = Twr_Nazwa, nazwa_tlumaczenie = tlumaczenia.TLM_Tekst, Twr_Ean, Twr_WagaBrutto, Twr_StawkaPodSpr" +
                                            "\r\n    ,ceny.TwC_Wartosc,ilosc=isnull(ilosc,0)," +
                                            "\r\n    Kategoria=STUFF((select '; ' +convert(varchar(10), twg_gronumer, 120) from cdn.twrgrupy gr where gr.twg_gidnumer = Twr_GIDNumer and twg_gidtyp = 16 and twg_gronumer <> 0 FOR XML PATH ('')), 1,1, '') " +
                                            "\r\n    , opis = opisy.TwO_Opis, opis_tlumaczenie = opisytlumaczenie.TwO_Opis, producent = producenci.[Knt_Nazwa1]" +
                                            "\r\n    , jm1 = j1.twj_jmz, jmp1 = case when j1.twj_jmz is null then 0 else j1.twj_przeliczl / j1.twj_przeliczm end" +
                                            "\r\n    , jm2 = j2.twj_jmz, jmp2 = case when j2.twj_jmz is null then 0 else j2.twj_przeliczl / j2.twj_przeliczm end" +
                                            "\r\n    , jm3 = j3.twj_jmz, jmp3 = case when j3.twj_jmz is null then 0 else j3.twj_przeliczl / j3.twj_przeliczm end" +
                                            "\r\n    , opk = 1 " +
                                            "\r\n    , min = 0 " +
                                            "\r\n    , stan_min = (case when isnull(twr_iloscmax,0) >= isnull(twr_ilosczam,0) then (case when isnull(twr_iloscmax,0) >= isnull(twr_iloscmin,0) then isnull(twr_iloscmax,0) else isnull(twr_iloscmin,0) end) else (case when isnull(twr_ilosczam,0) >= isnull(twr_iloscmin,0) then isnull(twr_ilosczam,0) else isnull(twr_iloscmin,0) end) end)" +
                                            "\r\n    from cdn.twrKarty k" +
                                            "\r\n    left join cdn.twrjm j1 on j1.twj_twrnumer = twr_gidnumer and j1.twj_twrlp = 1" +
                                            "\r\n    left join cdn.twrjm j2 on j2.twj_twrnumer = twr_gidnumer and j2.twj_twrlp = 2" +
                                            "\r\n    left join cdn.twrjm j3 on j3.twj_twrnumer = twr_gidnumer and j3.twj_twrlp = 3 " +
                                            "\r\n    left join cdn.TwrCeny ceny on Twr_GIDNumer = ceny.TwC_TwrNumer and ceny.TwC_TwrLp = {1}" +
                                            "\r\n    left join cdn.TwrOpisy opisy on Twr_GIDNumer = opisy.TwO_TwrNumer and opisy.TwO_Jezyk = 0" +
                                            "\r\n    left join cdn.TwrOpisy opisytlumaczenie on Twr_GIDNumer = opisytlumaczenie.TwO_TwrNumer and opisytlumaczenie.TwO_Jezyk = {2}" +
                                            "\r\n    left join " +
                                            "\r\n    (SELECT ilosc= SUM(TwZ_IlSpr) ,produkt=TwZ_TwrNumer" +
                                            "\r\n    FROM cdn.TwrZasoby  JOIN cdn.Magazyny mag ON TwZ_MagNumer=MAG_GIDNumer WHERE mag.MAG_GIDNumer in ({0}) GROUP BY TwZ_TwrNumer) s" +
                                            "\r\n    on k.Twr_GIDNumer=s.produkt" +
                                            "\r\n    left join cdn.Tlumaczenia tlumaczenia on tlumaczenia.TLM_Numer = Twr_GIDNumer and tlumaczenia.TLM_Pole = 2  and tlumaczenia.TLM_Jezyk = {2} and tlumaczenia.TLM_Typ > 0" +
                                            "\r\n    left join [CDN].[KntKarty] producenci on producenci.[Knt_GIDNumer] = [Twr_PrdNumer]" +
                                            "\r\n    where Twr_ESklep = 1 and Twr_Archiwalny = 0";

        public void Init()
        {
        }

        /// <summary>
        /// The getter has a side effect: reading it stores "XL" in
        /// Konfiguracja.Instancja.Prowajder, so members that assign Nazwa there write the value
        /// twice.
        /// </summary>
        public string Nazwa
        {
            get
            {
                Konfiguracja.Instancja.Prowajder = "XL";
                return "XL";
            }
        }

        /// <summary>
        /// Returns a new empty dictionary on each call.
        /// </summary>
        public IDictionary<string, int> IDCennikow()
        {
            return new Dictionary<string, int>();
        }

        public string PelnaNazwa => "XL";

        /// <summary>
        /// Turns the Kategoria text from the query into group names. Each piece between semicolons
        /// is trimmed and parsed, ids above zero found in XLLib.Kategorie() contribute their name,
        /// and the names are joined with ';'. For ' 5; 12' where only 5 maps to 'A', the loop
        /// builds 'A;' and the trim gives 'A'. Null or empty input returns null. If no id matches,
        /// an error is logged and an empty string is returned. int.Parse throws FormatException on
        /// a non-numeric piece.
        /// </summary>
        private string PobierzKategorieNazwy(string kategorieIdCSV)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            if (string.IsNullOrEmpty(kategorieIdCSV))
                return null;


            var nazwyKategoriiString = "";
            var kategorieId = kategorieIdCSV.Split(';');
            foreach (var kategoriaID in kategorieId)
            {
                var id = int.Parse(kategoriaID.Trim());
                if (id > 0 && XLLib.Kategorie().ContainsKey(id))
                    nazwyKategoriiString += XLLib.Kategorie()[id] + ";";
            }

            // Trim(';') removes the separator left after the last name.
            nazwyKategoriiString = nazwyKategoriiString.Trim(';').Trim();
            if (string.IsNullOrEmpty(nazwyKategoriiString))
            {
                Log.Error("Błąd wyciągania kategorii - baza danych pokazuje że kategorie są, ale nie ma nazw. Kategorie ID: " + kategorieIdCSV + ". Tablica kategorii z ERP: " + XLLib.Kategorie().Keys.ToCsv());
            }

            return nazwyKategoriiString;
        }

        /// <summary>
        /// Rebuilt on every read, so configuration changes take effect on the next product load;
        /// the configuration values are inserted into the query text.
        /// </summary>
        private string SelectProduktowZbuduj
        {
            get
            {
                return string.Format(SELECT_PRODUKTOW,
                    Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowegoDlaSQL,
                    Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep,
                    Konfiguracja.Instancja.TlumaczeniaProduktowJezykID);
            }
        }

        /// <summary>
        /// Full product load. For every row with a positive Twr_GIDNumer it builds a Towar with
        /// code, barcode, mass, VAT rate, net and gross price, unit, stock, group names, name,
        /// description and producer, then adds it to listaTowarow keyed by ID. Errors are logged
        /// and rethrown. The connection, reader and command are released in finally in either case.
        /// </summary>
        public void SaveFullXml(ref DictionaryExt<int, Product> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            XLLib.Kategorie(); // wczytane przed otwarciem czytnika, który zajmuje połączenie
            SqlDataReader dr = null;
            SqlCommand cmd = null;
            try
            {
                XLLib.DB.Open();
                Log.Tip("Otwieranie połączenia do XL", true);

                cmd = new SqlCommand(SelectProduktowZbuduj, XLLib.DB);

                // CommandTimeout is in seconds, so 100000 allows roughly 27.8 hours before the
                // query is abandoned.
                cmd.CommandTimeout = 100000;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    var jm = dr.dbs("Twr_Jm");
                    int id = dr.dbi("Twr_GIDNumer");

                    // dbi turns a NULL id into 0, so those rows and any non-positive id are
                    // skipped.
                    if (id <= 0)
                        continue;

                    // Numeric columns read through dbd come back as 0 when NULL; for example, a
                    // product with no row at the chosen price level gets CenaNetto 0 from the left
                    // join.
                    Product produktSynchro =
                        new Product()
                        {
                            PodstawowyKodKreskowy = dr.dbs("Twr_Ean")
                            ,
                            ID = id
                            ,
                            Masa = dr.dbd("Twr_WagaBrutto")
                            ,
                            Symbol = dr.dbs("Twr_Kod")
                            ,
                            StawkaVAT = dr.dbd("Twr_StawkaPodSpr")
                            ,
                            CenaNetto = dr.dbd("TwC_Wartosc")
                            ,
                            JednostkaMiary = jm
                            ,
                            StanDostepnyTowaru = dr.dbd("ilosc")
                            ,
                            NazwaGrupy = PobierzKategorieNazwy(dr.dbs("Kategoria"))
                        };

                    // The gross price is derived from the net price and VAT rate set in the
                    // initializer, so this step must come after it.
                    produktSynchro.CenaBrutto = produktSynchro.CenaNetto.WyliczBrutto(produktSynchro.StawkaVAT);

                    var nazwaPolska = dr.dbs("nazwa");
                    var nazwaTlumaczona = dr.dbs("nazwa_tlumaczenie");
                    // The translated name wins only when non-empty; a NULL from the left join
                    // becomes null through dbs and falls back to the base name.
                    if (!string.IsNullOrEmpty(nazwaTlumaczona))
                        produktSynchro.NazwaTowaru = nazwaTlumaczona;
                    else
                        produktSynchro.NazwaTowaru = nazwaPolska;

                    var opisStandard = dr.dbs("opis");
                    var opisTlumaczony = dr.dbs("opis_tlumaczenie");
                    // The description uses the same fallback, between the language-0 TwrOpisy row
                    // and the translated one.
                    if (!string.IsNullOrEmpty(opisTlumaczony))
                        produktSynchro.Opis = opisTlumaczony;
                    else
                        produktSynchro.Opis = opisStandard;


                    // ID was just set from the positive id, so ID.Value always has a value here.
                    listaTowarow.Add(produktSynchro.ID.Value, produktSynchro, true);

                    var producent = dr.dbs("producent");
                    // The producer keeps its default unless the KntKarty join returned a non-empty
                    // name.
                    if (!string.IsNullOrEmpty(producent))
                        produktSynchro.ProducentNazwa = producent;
                }

                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (cmd != null)
                    cmd.Dispose();
            }
            catch (Exception ex)
            {
                // A bare throw rethrows after logging, so the caller still gets the original
                // exception and stack trace.
                Log.Error("Błąd komunikacji z XL", ex, true);
                throw;
            }
            finally
            {
                // Runs on success and failure, so the shared connection is left closed and the
                // next Open on XLLib.DB does not find it already open.
                if (XLLib.DB != null)
                {
                    XLLib.DB.Close();
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Lighter variant of SaveFullXml over the same query. It fills id, barcode, group names,
        /// code, VAT rate, net and gross price, stock and name, and leaves mass, unit, description
        /// and producer unset. It has no catch, so errors propagate without being logged, while
        /// finally still closes the connection.
        /// </summary>
        public void SaveMiniXML(ref DictionaryExt<int, Product> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            XLLib.Kategorie(); // wczytane przed otwarciem czytnika, który zajmuje połączenie
            SqlDataReader dr = null;
            SqlCommand cmd = null;
            try
            {
                XLLib.DB.Open();

                cmd = new SqlCommand(SelectProduktowZbuduj, XLLib.DB);

                cmd.CommandTimeout = 100000;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int id = dr.dbi("Twr_GIDNumer");
                    if (id <= 0)
                        continue;

                    Product produktSynchro =
                        new Product()
                        {
                            PodstawowyKodKreskowy = dr.dbs("Twr_Ean")
                            ,
                            ID = id
                            ,
                            NazwaGrupy = PobierzKategorieNazwy(dr.dbs("Kategoria"))
                            ,
                            Symbol = dr.dbs("Twr_Kod")
                            ,
                            StawkaVAT = dr.dbd("Twr_StawkaPodSpr")
                            ,
                            CenaNetto = dr.dbd("TwC_Wartosc")
                            ,
                            StanDostepnyTowaru = dr.dbd("ilosc")
                        };

                    produktSynchro.CenaBrutto = produktSynchro.CenaNetto.WyliczBrutto(produktSynchro.StawkaVAT);

                    var nazwaPolska = dr.dbs("nazwa");
                    var nazwaTlumaczona = dr.dbs("nazwa_tlumaczenie");
                    if (!string.IsNullOrEmpty(nazwaTlumaczona))
                        produktSynchro.NazwaTowaru = nazwaTlumaczona;
                    else
                        produktSynchro.NazwaTowaru = nazwaPolska;

                    listaTowarow.Add(produktSynchro.ID.Value, produktSynchro, true);
                }
            }
            finally
            {
                if (XLLib.DB != null)
                {
                    XLLib.DB.Close();
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        public string GetNIP()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            return XLLib.PobierzNIP();
        }

        public string GetSerialNumber()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Returns an empty string on every call; nothing is read from XL.
            return string.Empty;
        }

        /// <summary>
        /// Dodaje zamówienie do systemu XL
        /// </summary>
        public void ImportZamowienia(ZamowienieGlobal zamowienie)
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            XLLib.DodajZamowienie(zamowienie);
        }

        /// <summary>
        /// Przy przywróceniu domyślnych ustawień opcjonalnie trzeba zamknąć połączenie z systemem ERP
        /// </summary>
        public void ZresetujProgram()
        {
            // Unlike the other members that delegate to XLLib, this one does not set the provider
            // name first.
            XLLib.ZamknijPolaczenieXL();
        }

        public IDictionary<string, string> FormyPlatnosci()
        {
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> FormyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Keys from XLLib are converted with ToString to fit the string-keyed result;
            // ToDictionary throws ArgumentException if two keys give the same string.
            return XLLib.PobierzTypyDokumentow(false).ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        public IDictionary<string, string> FormyDostawy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            return XLLib.PobierzUslugi();
        }

        public IDictionary<string, string> NazwyCen()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Same key conversion as FormyDokumentow.
            return XLLib.PobierzPoziomyCenowe().ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        public IDictionary<string, string> CechyKontrahentow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> SymboleMagazynow()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Same key conversion as FormyDokumentow.
            return XLLib.PobierzMagazyny().ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        public IDictionary<string, string> StatusyDokumentow()
        {
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> NazwyTowarów()
        {
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> NazwaPolaKategorii()
        {
            return new Dictionary<string, string>();
        }

        public IDictionary<string, string> Pola()
        {
            return new Dictionary<string, string>();
        }

        public List<string> DodatkoweJednostkiMiary()
        {
            return new List<string>();
        }

        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            // Returns true for any symbol, including null, without querying XL.
            return true;
        }

        public void TestujKonfiguracjeBazaDanych()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // A connection failure surfaces as the exception thrown by Open; the connection is
            // closed only if Open succeeds.
            XLLib.DB.Open();
            XLLib.DB.Close();
        }
        public void TestujKonfiguracjeSystemKsiegowy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Passes true, whereas FormyDokumentow passes false. The result is discarded, so only
            // an exception signals a failure.
            XLLib.PobierzTypyDokumentow(true);
        }

        public string Wersja { get; set; }

        public List<UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            List<UserControl> result = new List<UserControl>();
            // A new TabKonfiguracja1 instance is created on each call, so the list always holds
            // exactly one tab.
            result.Add(new TabKonfiguracja1());

            return result;
        }

        /// <summary>
        /// Empty body, in line with ObslugujeImportTowarow being false.
        /// </summary>
        public void ZaimportujTowary(List<Towar> listaTowarow)
        {
        }

        public bool ObslugujeImportTowarow => false;
        public void Dispose()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa;

            // Disposes the shared XLLib.DB connection, which SaveFullXml, SaveMiniXML and
            // TestujKonfiguracjeBazaDanych all open.
            XLLib.DB.Dispose();
        }

        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException();
        }

        public bool ObsługujeSynchronizacjęStatusówZamówień => false;

        /// <summary>
        /// Order saving is the only capability of these three reported as supported;
        /// ImportZamowienia provides it through XLLib.DodajZamowienie.
        /// </summary>
        public bool ObsługujeZapisZamówień => true;
        public bool ObsługujeUstawieniePlatnosci => false;

    }
}
