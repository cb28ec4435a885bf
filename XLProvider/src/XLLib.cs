/*
 * Bridges the e-commerce synchronizer to the XL accounting system in two ways: direct SQL reads
 * against the XL database through one shared, lazily built SqlConnection, and writes of new
 * customers and sales orders through the cdn_api session functions. Every SQL reader opens the
 * shared connection if it is not open and closes it again in its finally block, so the connection
 * is not left open between calls. Connection and login parameters come from
 * Konfiguracja.Instancja, and the API session id is created on first use of SessionId and dropped
 * by ZamknijPolaczenieXL. DodajZamowienie is the main write path: it resolves or creates the
 * customer through PobierzIDSymbolKlienta and DodajKlienta, creates an order header, adds each
 * product, closes the document and stores the resulting document number on the order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using cdn_api;
using SynchronizatorECommerce2Ksiegowy;

namespace XLProvider
{
    /// <summary>
    /// https://develop.cdn.pl/primo/Api31/Primo_generator/default.aspx?Data=02c3c376-0ae4-4dae-bdb3-a8cc86a2ca9d
    /// </summary>
    public static class XLLib
    {
        /// <summary>
        /// Sent as Wersja in every info object this class passes to the XL API, so the login,
        /// customer and order calls all use the same structure version.
        /// </summary>
        private const int ApiVersion = 21;

        /// <summary>
        /// Return codes of the most recent XL API calls for the order header, order line, order
        /// close and new customer. A non-zero value leads to an exception or a logged error in the
        /// method that set it.
        /// </summary>
        private static int _statusDocumentHeader;
        private static int _statusAddItem;
        private static int _statusXlClose;
		private static int _statusKlient;
		
        /// <summary>
        /// Pole przechowuje id sesji z modułu API XL.
        /// </summary>
        private static int _sId;

        /// <summary>
        /// Właściwość zawiera id sesji XL'a.
        /// Pole jest typu tylko do odczytu dla autoryzowanych użytkowników.
        /// Brakuje autoryzacji zakłada się sesję przy użyciu perametrów z kclasy <see cref="Konfiguracja"/>.
        /// </summary>
        private static int SessionId
        {
            // Logs in lazily. A value of 0 means no session, so the first read calls XLLogin,
            // which writes the new id into _sId by reference. Later reads reuse that id until
            // ZamknijPolaczenieXL or the setter resets it to 0.
            get
            {
                if (_sId == 0)
                {
                    // Strips the CDNXL_ prefix from the configured database name, so a setting of
                    // CDNXL_Firma logs in to Firma.
                    string NazwaBazy = Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych.Replace("CDNXL_", "");

                    // obiekt opisujący parametry połącznia
                    XLLoginInfo_21 infoLogowanie = new XLLoginInfo_21();
                    infoLogowanie.Wersja = ApiVersion;
                    infoLogowanie.ProgramID = "X:Sprzedaż_"; // ciąg znaków identyfikujący aplikację po stronie merchanta
                    infoLogowanie.Winieta = -1; // -1 nie pokazuje + 0 pokazuje + 1 pokazuje
                    infoLogowanie.Baza = NazwaBazy;  // musi być połączenie z obsługiwaną firmą, aby api.dll mogło poprawnie obsłużyć żądanie i znaleźć autoryzowanych użytkownków
                    infoLogowanie.OpeIdent = Konfiguracja.Instancja.UzytkownikSystemuKsiegowego; // OpeIdent i OpeHaslo pobrane z bazy MSSQL CDN_Ope.CDN.OpeKarty
                    infoLogowanie.OpeHaslo = Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego;
                    infoLogowanie.TrybWsadowy = 1; // oznacza czy sesja jest interaktywna (0) czy wsadowa (1) w tym drugim przypadku nie pojawia okno komunikatu o długich operacjach

                    int rv = cdn_api.cdn_api.XLLogin(infoLogowanie, ref _sId);

                    // Any non-zero status throws, and the message carries the database, login and
                    // status for diagnosis.
                    if (rv != 0)
                    {
                        throw new Exception($"Nie udało się pobrać id sesji, dane logowania baza {NazwaBazy} login {Konfiguracja.Instancja.UzytkownikSystemuKsiegowego} status {rv}");
                    }
                }
                return _sId;
            }
            set
            {
                // Assigning 0 here makes the next read log in again.
                _sId = value;
            }
        }
    
        /// <summary>
        /// Shared connection behind DB. It is created on first access and replaced only after
        /// ResetPolaczeniaZBaza sets it back to null.
        /// </summary>
        private static SqlConnection _db;

        /// <summary>
        /// Builds a SQL Server connection string and, as a side effect, stores the XL operator
        /// credentials and the resulting string in the static properties below. An empty or null
        /// DBuser selects Windows authentication: server srv and database Baza give Data
        /// Source=srv;Initial Catalog=Baza;Integrated Security=SSPI.
        /// </summary>
        public static string CreateConnectionString(string agentName, string agentPassword, string DBuser, string DBpass, string server, string DBname)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Data Source={0};Initial Catalog={1};", server, DBname);

            if (string.IsNullOrEmpty(DBuser))
                builder.Append("Integrated Security=SSPI");
            else
                builder.AppendFormat("User ID={0};Password={1}", DBuser, DBpass);

            XLUzytkownik = agentName;
            XLHaslo = agentPassword;
            ConnectionString = builder.ToString();


            return builder.ToString();
        }

        /// <summary>
        /// Feeds the configured operator, database login, password and server into the overload
        /// above. Hyphens in the configured database name become underscores, so My-Db becomes
        /// My_Db.
        /// </summary>
        public static string CreateConnectionString()
        {
            return CreateConnectionString(Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, 
                Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego,
                Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych.Replace("-","_"));
        }

        /// <summary>
        /// Ustawia uzytkownika obsługującego program XL
        /// </summary>
        public static string XLUzytkownik
        {
            get;
            set;
        }

        /// <summary>
        /// Ustawia hasło uzytkownika obsługującego program XL
        /// </summary>
        public static string XLHaslo
        {
            get;
            set;
        }

        /// <summary>
        /// Połączenie z bazą danych XL
        /// </summary>
        public static string ConnectionString
        {
            // Holds the string from the last CreateConnectionString call. DB does not read this
            // property; it builds its own string through CreateConnectionString.
            get;
            set;
        }

        /// <summary>
        /// Połączenie z bazą danych XL
        /// </summary>
        public static SqlConnection DB
        {
            get
            {
                // Only the first access, or the first access after ResetPolaczeniaZBaza, builds a
                // new connection. Building it also refreshes XLUzytkownik, XLHaslo and
                // ConnectionString from the current configuration.
                if (_db == null)
                {
                    _db = new SqlConnection(CreateConnectionString());
                }
                return _db;
            }
        }

        /// <summary>
        /// Resetuje optymalizację na połączenia z bazą danych XL
        /// </summary>
        public static void ResetPolaczeniaZBaza()
        {
            // Dropping the reference makes the next DB access build a connection from the current
            // configuration. The old object is neither closed nor disposed here.
            _db = null;
        }

        /// <summary>
        /// Metoda zwraca nr NIP przypisany do firmy pod którą jest prowadzony import
        /// </summary>
        /// <returns></returns>
        public static string PobierzNIP()
        {
            // The configured company id is inserted into the text with string.Format. TOP 1 limits
            // the result to at most one row, so the loop below yields that row's NIP or leaves the
            // empty string.
            const string odczytRekordu = @"SELECT TOP 1 [Frm_NIP] FROM [CDN].[Firma] WHERE [Frm_GidTyp] = 848 AND Frm_GidFirma = {0}";
            SqlCommand command = null;
            SqlDataReader r = null;
            // Stays empty when no row matches or when any step fails, because the catch below
            // discards every exception.
            string result = string.Empty;
            try
            {
                command = new SqlCommand(string.Format(odczytRekordu, Konfiguracja.Instancja.FirmaID), DB);
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                r = command.ExecuteReader();

                while (r.Read())
                {
                    result = DataHelper.dbs("Frm_NIP", r);
                }
            }
            catch { }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                // Closing the shared connection after each query keeps DB closed between calls;
                // the next reader reopens it.
                if (DB != null) DB.Close();
            }

            return result;
        }

        /// <summary>
        /// Metoda zwraca id klienta przypisanego do konta XL jak i jego symbol
        /// </summary>
        /// <returns></returns>
        public static KeyValuePair<int?, string> PobierzIDSymbolKlienta(string nip, string email, Klient klient)
        {
            // Template with two placeholders: {0} receives the search condition chosen below and
            // {1} the configured company id. The searched value itself goes in as the @wartosc
            // parameter.
            string odczytRekordu = @"SELECT TOP 1 [Knt_GIDNumer], [Knt_Akronim] FROM [CDN].[KntKarty] where Knt_GIDFirma = {1} and Knt_KnATyp = 864 AND {0}";

            string warunki = "Knt_Nip = @wartosc";
            string wartosc = nip;

            // Chooses the lookup key. An empty NIP with an email searches by email. An empty email
            // throws, even when a NIP is present. Otherwise the search is by NIP. For example, NIP
            // 123 with email a@b searches by NIP, while NIP 123 with no email throws.
            if (string.IsNullOrEmpty(nip) && !string.IsNullOrEmpty(email))
            {
                warunki = "Knt_EMail = @wartosc";
                wartosc = email;
            }
            else if (string.IsNullOrEmpty(email))
            {
                throw new Exception("Klient ma pusty adres email!");
            }

            // The default pair has a null Key, which this method and DodajZamowienie treat as no
            // customer found.
            KeyValuePair<int?, string> result = new KeyValuePair<int?, string>();
            SqlCommand command = null;
            SqlDataReader r = null;
            try
            {
                // Runs the lookup at most twice. If the first pass finds nothing, DodajKlienta
                // creates the customer and the query repeats once; dodany prevents a second
                // insert.
                bool powtorz = true;
                bool dodany = false;
                while (powtorz)
                {
                    powtorz = false;

                    // odczytRekordu is overwritten with the formatted text. On the second pass no
                    // placeholders are left, so formatting it again returns the same query.
                    odczytRekordu = string.Format(odczytRekordu, warunki, Konfiguracja.Instancja.FirmaID);
                    // Disposes the previous pass's command before a new one is built on the same
                    // shared connection.
                    if (command != null) command.Dispose();
                    command = new SqlCommand(odczytRekordu, DB);
                    // The DBNull fallback is not reached, because the branch above either leaves
                    // wartosc non-empty or throws.
                    command.Parameters.AddWithValue("@wartosc", (object)wartosc ?? DBNull.Value);
                    if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                    r = command.ExecuteReader();

                    while (r.Read())
                    {
                        int id = DataHelper.dbi("Knt_GIDNumer", r);
                        string symbol = DataHelper.dbs("Knt_Akronim", r);

                        result = new KeyValuePair<int?, string>(id, symbol);
                    }

                    // Closing the reader here lets the second pass open a new reader on the same
                    // connection.
                    r.Close();
                    r.Dispose();

                    // DodajKlienta's return value is not used. The repeated query supplies the id
                    // and symbol, so if the insert failed, the result still has a null Key.
                    if (!result.Key.HasValue && !dodany)
                    {
                        powtorz = true;
                        dodany = true;
                        DodajKlienta(klient);
                    }
                }
            }
            finally
            {
                // There is no catch block, so failures reach the caller after this cleanup. The
                // reader may already be closed by the loop, and closing a closed SqlDataReader
                // again is allowed.
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (DB != null) DB.Close();
            }
            return result;
        }

        /// <summary>
        /// Zwraca listę języków
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> PobierzJezyki()
        {
            // Reads only the active entries of the languages dictionary, ordered by their value.
            string odczytRekordow = @"SELECT [SLW_ID] ,[SLW_WartoscS] FROM [CDN].[Slowniki] where SLW_Kategoria = 'Języki' and SLW_Aktywny = 1 ORDER BY 2";

            Dictionary<int, string> slownik = new Dictionary<int, string>();
            SqlCommand command = null;
            SqlDataReader r = null;
            try
            {
                command = new SqlCommand(odczytRekordow, DB);
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                r = command.ExecuteReader();

                while (r.Read())
                {
                    int jezyk_id = DataHelper.dbi("SLW_ID", r);
                    string jezyk_nazwa = DataHelper.dbs("SLW_WartoscS", r);

                    // Add throws on a repeated SLW_ID. Without a catch block, that and any SQL
                    // error reach the caller.
                    slownik.Add(jezyk_id, jezyk_nazwa);
                }
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (DB != null) DB.Close();
            }

            return slownik;
        }


        /// <summary>
        /// Zwraca listę typów dokumentów
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> PobierzTypyDokumentow(bool throwex = false)
        {
            // Reads the document definitions for the configured company, sorted by name. Each
            // value is shown as the name followed by the symbol in brackets, such as Nazwa (SYM).
            string odczytRekordow = @"SELECT [Dok_GIDTyp], Dok_Nazwa, Dok_Symbol FROM [CDN].[DokDefinicje] WHERE Dok_MagDFirma = {0} AND Dok_FrsId = 1 ORDER BY Dok_Nazwa;;";

            SqlCommand command = null;
            SqlDataReader r = null;
            Dictionary<int, string> slownik = new Dictionary<int, string>();
            try
            {
                command = new SqlCommand(string.Format(odczytRekordow, Konfiguracja.Instancja.FirmaID), DB);
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                r = command.ExecuteReader();

                while (r.Read())
                {
                    int dok_id = DataHelper.dbi("Dok_GIDTyp", r);
                    string dok_nazwa = DataHelper.dbs("Dok_Nazwa", r);
                    string dok_symbol = DataHelper.dbs("Dok_Symbol", r);

                    slownik.Add(dok_id, string.Format("{0} ({1})", dok_nazwa, dok_symbol));
                }
            }
            catch
            {
                // By default errors are swallowed and the entries read so far are returned,
                // possibly none. Passing throwex as true rethrows, with the finally block still
                // cleaning up.
                if (throwex) throw;
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (DB != null) DB.Close();
            }

            return slownik;
        }

        /// <summary>
        /// Reads the price mode, series, warehouse and company from configuration and resolves the
        /// customer, creating it if needed. It then runs the XL API sequence: create and open the
        /// header, add each product, close the document. A non-zero status at any step throws, so
        /// products are added only after a header exists and the number is built only after a
        /// successful close.
        /// </summary>
        public static void DodajZamowienie(ZamowienieGlobal zamowienie)
        {
            // NB is true only for the exact setting Netto. Any other value selects gross pricing
            // for both the header flag and the line values.
            bool NB = Konfiguracja.Instancja.ObliczanieCenyWg == "Netto"; // w przeciwnym razie = "Brutto" false
            string zamSeria = Konfiguracja.Instancja.SeriaDokumentu;
            int zamID = 0;
            int FirmaID = Konfiguracja.Instancja.FirmaID.Value;


            var klientIdSymbol = PobierzIDSymbolKlienta(zamowienie.Klient.NIP, zamowienie.Klient.Adres.Email,zamowienie.Klient);

            // Reached when both the lookup and the single insert attempt still yield no customer
            // id.
            if (!klientIdSymbol.Key.HasValue) throw new Exception($"W systemie ERP nie znaleziono klienta o nr NIP: {zamowienie.Klient.NIP} i adresie email: {zamowienie.Klient.Adres.Email}");


            int idKontrahenta = klientIdSymbol.Key.Value;
            // The configured warehouse setting must be a number that fits in Int16, or Convert
            // throws before any document is created.
            int idMagazynu = Convert.ToInt16(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowegoDlaZamowienia);

            Log.Tip($"Znaleziono klienta o ID: {idKontrahenta}, symbol: {klientIdSymbol.Value}", true, false);
            Log.Tip($"ID magazynu: {idMagazynu}", true, false);
            Log.Tip($"Firma ID: {FirmaID}", true, false);



            XLPolaczenieInfo_21 infoPolaczenie = new XLPolaczenieInfo_21();
            infoPolaczenie.Wersja = ApiVersion;
            cdn_api.cdn_api.XLPolaczenie(infoPolaczenie);

            cdn_api.XLDokumentZamNagInfo_21 infoNaglowek = new cdn_api.XLDokumentZamNagInfo_21();
            infoNaglowek.Wersja = ApiVersion;
            infoNaglowek.Typ = 6;
            infoNaglowek.Tryb = 2; // tryb 2 = utworzenie z jednoczesnym otwarciem
            infoNaglowek.FlagaNB = NB ? "1" : "2";  // NB = 1 (Netto) NB = 2 (Brutto)
            infoNaglowek.KntNumer = idKontrahenta;  // id kontrahenta ... pobramy w oddzielnym zapytaniu
            infoNaglowek.MagNumer = idMagazynu; // id magazynu ... podrzucone przez aplikację jako parametr
            infoNaglowek.MagFirma = FirmaID;  // firmaId w której operuje programista
            infoNaglowek.KntFirma = FirmaID;  // firmaId w której operuje programista
            infoNaglowek.GIDFirma = FirmaID;
            // An empty configured series keeps whatever value the header object already carries.
            infoNaglowek.ZamSeria = string.IsNullOrEmpty(zamSeria) ? infoNaglowek.ZamSeria : zamSeria; // seria dokumentu

            infoNaglowek.Opis = Helpers.Instancja.ParserUwagDoZamowienia(zamowienie, false);
            infoNaglowek.Akronim = klientIdSymbol.Value;
            // Numer is 0 at this point, so the log line below prints 0. The number used at the end
            // is read back from the header after the API calls.
            infoNaglowek.Numer = 0;
            Log.Tip($"Dokument numer: {infoNaglowek.Numer}");
            // Creates and opens the order on the current XL session, logging in first if there is
            // no session. zamID receives the id that the following line and close calls pass back.
            _statusDocumentHeader = cdn_api.cdn_api.XLNowyDokumentZam(SessionId, ref zamID, infoNaglowek);
            if (_statusDocumentHeader != 0) throw new Exception($"Nie udało się utworzyć zamówienia w XL, status {_statusDocumentHeader}");
            Log.Tip($"Seria: {infoNaglowek.ZamSeria}");


            foreach (var produkt in zamowienie.Towary)
            {
                if (Konfiguracja.Instancja.Debug)
                    Log.Tip($@"Dodawanie do zamówienia produktu o symbolu {produkt.Symbol} w ilości {produkt.Ilosc} i cenie netto {produkt.CenaNetto}");

                try
                {
                    // Only these fields are set: quantity and product code as strings, the
                    // company, and the line value, which is net or gross according to NB.
                    XLDokumentZamElemInfo_21 infoDodajPozycje = new XLDokumentZamElemInfo_21
                    {
                        Wersja = ApiVersion,
                        Ilosc = produkt.Ilosc.ToString(),
                        TwrFirma = FirmaID,
                        Towar = produkt.Symbol,
                        Wartosc = (NB ? produkt.WartoscNetto : produkt.WartoscBrutto).ToString()
                    };

                    _statusAddItem = cdn_api.cdn_api.XLDodajPozycjeZam(zamID, infoDodajPozycje);
                    if (_statusAddItem != 0) throw new Exception($"Nie udało się dodać pozycji zamówienia w XL, status {_statusAddItem}.");
                }
                catch (Exception ex)
                {
                    // Wraps both API failures and exceptions from building the line in a message
                    // that names the product symbol and net price, keeping the original as the
                    // inner exception. The loop stops at the first failing product.
                    throw new Exception($"{ex.Message } Nie można dodać produktu do dokumentu: { produkt.Symbol } w cenie cenie netto ={ produkt.CenaNetto }. Upewnij się czy produkt jest w XL'u", ex);
                }

            }

            cdn_api.XLZamkniecieDokumentuZamInfo_21 infoXlClose = new XLZamkniecieDokumentuZamInfo_21();
            infoXlClose.Wersja = ApiVersion;
            // The document must close successfully before its number is built. A non-zero status
            // throws and leaves NowyDokument unset.
            _statusXlClose = cdn_api.cdn_api.XLZamknijDokumentZam(zamID, infoXlClose);
            if (_statusXlClose != 0) throw new Exception($"Nie udało się zamknąć zamówienia w XL, status {_statusXlClose}");

            // Builds the year suffix from the third and fourth characters of Rok when its text is
            // longer than three characters. A shorter Rok, such as 0, gives no year part.
            string rok = infoNaglowek.Rok.ToString().Length > 3 ? "/" + infoNaglowek.Rok.ToString().Substring(2, 2) : "";
            // Joins ZS-, the number, the year suffix and, when it is set, the series. For example,
            // Numer 15 with no year suffix and series A gives ZS-15/A.
            zamowienie.NowyDokument = "ZS-" + infoNaglowek.Numer.ToString() + rok + (string.IsNullOrEmpty(infoNaglowek.ZamSeria) ? "" : "/" + infoNaglowek.ZamSeria);
        }

        public static int DodajKlienta(Klient klient)
        {
            int id = 0;
            XLKontrahentInfo_21 infoKlient = new XLKontrahentInfo_21();
            // Adres and Email must not be null, or ToUpper throws before any API call is made.
            infoKlient.Akronim = klient.Adres.Email.ToUpper().Replace(".","").Replace("@","");
            infoKlient.Wersja = ApiVersion;
            infoKlient.EMail = klient.Adres.Email;
            infoKlient.NipE = klient.NIP;
            infoKlient.Typ = 1;
            infoKlient.Nazwa1 = klient.ImieNazwisko;
            infoKlient.Nazwa2 = klient.Firma;
            infoKlient.KodP = klient.Adres.KodPocztowy;
            infoKlient.Ulica = klient.Adres.Ulica;
            infoKlient.Miasto = klient.Adres.Miasto;
            infoKlient.Kraj = string.IsNullOrEmpty(klient.Adres.Panstwo) ? "Polska" : klient.Adres.Panstwo;
            infoKlient.NieSprPodobnych = 1;

          

            // Uses the shared session, logging in first if none exists.
            _statusKlient = cdn_api.cdn_api.XLNowyKontrahent(SessionId, ref id, infoKlient);

            // A failed insert is only logged with the submitted data and raises no exception.
            // PobierzIDSymbolKlienta notices the failure only through its repeated lookup.
            if (_statusKlient != 0)
            {

                Log.Error($"Nie udało się dodać kontrahenta z powodu błędu. Dane: nip: {infoKlient.NipE} akronim: {infoKlient.Akronim} email: {infoKlient.EMail} nazwa1: {infoKlient.Nazwa1} nazwa2: {infoKlient.Nazwa2} kodp: {infoKlient.KodP} ulica: {infoKlient.Ulica} miasto: {infoKlient.Miasto} kraj: {infoKlient.Kraj}");
            }

            // Closes the customer card with the same id whether or not the insert succeeded.
            cdn_api.cdn_api.XLZamknijKontrahenta(id, new XLZamkniecieKontrahentaInfo_21() { Wersja = ApiVersion });

            return id;
        }

        /// <summary>
        /// Metoda zwraca oznaczenie poziomów cenowych które znajdują się w XL
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> PobierzPoziomyCenowe()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();

            SqlCommand command = null;
            SqlDataReader r = null;
            try
            {
                // Lists the distinct price level numbers that occur in product prices, each paired
                // with its name from the names table.
                string odczytRekordu = @"Select distinct id= twc_twrlp, nazwa= naz_nazwa from cdn.TwrCeny join cdn.twrKarty on Twr_GIDNumer = twc_twrnumer 
					join cdn.nazwy on naz_gidlp = twc_twrlp and naz_gidtyp = 64 ";
                command = new SqlCommand(odczytRekordu, DB);

                if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                r = command.ExecuteReader();

                while (r.Read())
                {
                    string nazwa = DataHelper.dbs("nazwa", r);
                    int id = DataHelper.dbi("id", r);

                    // A price level number that appears with two different names makes Add throw.
                    // The catch logs the error and returns the levels read so far.
                    result.Add(id, nazwa);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać poziomów cenowych", ex, true);
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (DB != null) DB.Close();
            }

            return result;
        }


        public static Dictionary<int, string> PobierzMagazyny()
        {
            // Maps warehouse id to code, ordered by code. A repeated id keeps its first code, and
            // after a logged error the result may be partial or empty.
            const string odczytRekordu = "SELECT MAG_GIDNumer, MAG_Kod FROM [CDN].[Magazyny] ORDER BY 2;";

            SqlDataReader r = null;
            SqlCommand command = null;
            Dictionary<int, string> result = new Dictionary<int, string>();
            try
            {
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();
                command = new SqlCommand(odczytRekordu, DB);
                // CommandTimeout is in seconds, so 100000 allows the query about 27.8 hours.
                command.CommandTimeout = 100000;
                r = command.ExecuteReader();

                while (r.Read())
                {
                    var MAG_GIDNumer = DataHelper.dbi("MAG_GIDNumer", r);
                    var MAG_Kod = DataHelper.dbs("MAG_Kod", r);

                    if (!result.ContainsKey(MAG_GIDNumer))
                        result.Add(MAG_GIDNumer, MAG_Kod);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać magazynów", ex, true);
            }
            finally
            {
                if (DB != null) DB.Close();
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null) command.Dispose();
            }

            return result;

        }

        /// <summary>
        /// Cache of category paths. It stays null until a load yields at least one category, so a
        /// failed or empty load is retried on the next call.
        /// </summary>
        static Dictionary<int, string> _kategorie;
        /// <summary>
        /// Returns each product group id mapped to its full path of names joined by backslashes,
        /// built from the parent links. The database is read only while the cache is empty.
        /// </summary>
        public static Dictionary<int, string> Kategorie()
        {
            if (_kategorie == null)
            {
                var lista = new List<Tuple<int, int, string>>();

                var result = new Dictionary<int, string>();


                SqlDataReader r = null;
                SqlCommand command = null;
                try
                {
                    if (DB.State != System.Data.ConnectionState.Open)
                    {
                        DB.Open();
                    }

                    // Loads the id, name and parent id of each product group, excluding id 0.
                    string sql = "Select id = twg_gidnumer, nazwa = twg_nazwa, parent_id = twg_gronumer from cdn.twrgrupy where twg_gidtyp = -16  and TwG_GIDNumer<>0";
                    command = new SqlCommand(sql, DB);
                    command.CommandTimeout = 100000;
                    r = command.ExecuteReader();

                    while (r.Read())
                    {
                        var id = DataHelper.dbi("id", r);
                        var parent_id = DataHelper.dbi("parent_id", r);
                        var nazwa = DataHelper.dbs("nazwa", r);

                        lista.Add(new Tuple<int, int, string>(id, parent_id, nazwa));
                    }
                }
                catch (Exception ex)
                {
                    // Read errors are only logged. The paths are then built from whatever rows
                    // arrived, and an empty list ends in the exception below.
                    Log.Error("Błąd pobierania kategorii z XL", ex, false);
                }
                finally
                {
                    if (DB != null) DB.Close();
                    if (r != null)
                    {
                        r.Close();
                        r.Dispose();
                    }
                    if (command != null) command.Dispose();
                }

                // For each group, walks up the parent chain and prepends each ancestor's name. A
                // parent id of 0, or a group pointing to itself, ends the walk. With A (id 1,
                // parent 0), B (id 2, parent 1) and C (id 3, parent 2), id 3 maps to A\B\C and id
                // 1 to A.
                foreach (var rec in lista)
                {

                    // FirstOrDefault is a linear search, so each step up the chain scans the whole
                    // list.
                    var parent = lista.FirstOrDefault(a => a.Item1 == rec.Item2 && a.Item1 != 0 && a.Item1 != rec.Item1);


                    string sciezka = rec.Item3;
                    while (parent != null)
                    {
                        sciezka = parent.Item3 + "\\" + sciezka;
                        parent = lista.FirstOrDefault(a => a.Item1 == parent.Item2 && a.Item1 != 0 && a.Item1 != parent.Item1);
                    }

                    if (!result.ContainsKey(rec.Item1))
                        result.Add(rec.Item1, sciezka);
                }
                if (Konfiguracja.Instancja.Debug)
                {
                    Log.Tip("Pobranych kategorii: " + result.Count);
                }
                if (result.Count == 0)
                {
                    throw new Exception("Brak pobranych kategorii z XL");
                }


                // The cache is set only here, after a non-empty result, and nothing in this class
                // clears it afterwards.
                _kategorie = result;
            }

            return _kategorie;
        }

        internal static IDictionary<string, string> PobierzUslugi()
        {
            // Reads products of type 4, keyed by name with their code as the value and sorted by
            // name. A repeated name keeps the first code read, and errors are logged while the
            // rows read so far are returned.
            const string odczytRekordu = @"SELECT [Twr_Kod],[Twr_Nazwa] FROM [CDN].[TwrKarty] WHERE Twr_Typ = 4 ORDER BY 2 ASC";

            Dictionary<string, string> result = new Dictionary<string, string>();
            SqlDataReader r = null;
            SqlCommand command = null;
            try
            {
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();

                command = new SqlCommand(odczytRekordu, DB);
                command.CommandTimeout = 100000;
                r = command.ExecuteReader();

                while (r.Read())
                {
                    var Twr_Kod = DataHelper.dbs("Twr_Kod", r);
                    var Twr_Nazwa = DataHelper.dbs("Twr_Nazwa", r);

                    if (!result.ContainsKey(Twr_Nazwa)) result.Add(Twr_Nazwa, Twr_Kod);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać usług", ex, true);
            }
            finally
            {
                if (DB != null) DB.Close();
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null) command.Dispose();
            }

            return result;
        }

        internal static IDictionary<int, string> PobierzFirmy()
        {
            // Reads the companies whose Frm_GidNumer is 1, mapping id to the first name line,
            // sorted by name. Duplicates keep the first row, and errors are logged rather than
            // thrown.
            const string odczytRekordu = @"SELECT [Frm_GidFirma] ,[Frm_Nazwa1] FROM [CDN].[Firma] WHERE Frm_GidNumer = 1 ORDER BY 2 ASC";

            Dictionary<int, string> result = new Dictionary<int, string>();
            SqlDataReader r = null;
            SqlCommand command = null;
            try
            {
                if (DB.State != System.Data.ConnectionState.Open) DB.Open();

                command = new SqlCommand(odczytRekordu, DB);
                command.CommandTimeout = 100000;
                r = command.ExecuteReader();

                while (r.Read())
                {
                    var firma_id = DataHelper.dbi("Frm_GidFirma", r);
                    var firma_nazwa = DataHelper.dbs("Frm_Nazwa1", r);

                    if (!result.ContainsKey(firma_id)) result.Add(firma_id, firma_nazwa);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać firm", ex, true);
            }
            finally
            {
                if (DB != null) DB.Close();
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
                if (command != null) command.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Ends the XL API session and clears the stored id, so the next SessionId read logs in
        /// again. Reading SessionId here logs in first when no session is held, and any exception
        /// from the logout is discarded.
        /// </summary>
        public static void ZamknijPolaczenieXL()
        {

            try
            {
                cdn_api.cdn_api.XLLogout(SessionId);
            }
            catch
            {
            }

            try
            {
                _sId = 0;
            }
            catch
            {

            }

        }

    }
}
