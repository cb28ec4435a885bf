/*
 * Connects to the accounting system's SQL Server database for a shop synchronizer. It builds the
 * connection string from Konfiguracja, reads company-scoped lookup lists, exports products with
 * prices, category paths and custom fields, and imports shop orders. The static fields _dbsql, db
 * and ConnectionString are shared by every method: the dbsql and WFdb getters create them on first
 * use, and KillWfMag clears them. Most queries are scoped by the company id from GetFirmaID, which
 * is queried again on each call. Order import opens dbsql, starts one transaction and binds the
 * LINQ context to it, so contractor lookup or insert, stored procedure calls and the final number
 * read commit or roll back together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using SynchronizatorECommerce2Ksiegowy;

namespace WFMagProvider
{

    /// <summary>
    /// Every member is static, so all callers in the process share one connection, one context and
    /// one connection string. KillWfMag is the only method that resets them.
    /// </summary>
    public class WfMagLib
    {
        /// <summary>
        /// Backing field for dbsql. It is null before the first access and again after KillWfMag.
        /// </summary>
        private static SqlConnection _dbsql;
        public static SqlConnection dbsql
        {
            get
            {
                // The connection is created lazily and kept until KillWfMag. When no connection
                // string has been set yet, one is built from the configuration.
                if (_dbsql == null)
                {
                    if (string.IsNullOrEmpty(ConnectionString))
                    {
                        CreateConnectionString();
                    }
                    _dbsql = new SqlConnection(ConnectionString);
                }
                return _dbsql;
            }
        }
        /// <summary>
        /// The agent name and password are stored here by CreateConnectionString. They are not part
        /// of the connection string itself.
        /// </summary>
        public static string WfMagUzytkownik = "";
        public static string WfMagHaslo = "";
        /// <summary>
        /// An empty value means the string has not been built yet. Both getters then call the
        /// parameterless CreateConnectionString before creating their objects.
        /// </summary>
        public static string ConnectionString = "";
        /// <summary>
        /// Backing field for WFdb. ImportujZamowienie also sets it to null after a failed import,
        /// so a fresh context is built on the next use.
        /// </summary>
        private static DbContextDataContext db = null;
        public static DbContextDataContext WFdb
        {
            get
            {

                if (db == null)
                {
                    if (string.IsNullOrEmpty(ConnectionString))
                    {
                        CreateConnectionString();
                    }
                    // The context is cached until KillWfMag clears it. A configuration change only
                    // takes effect after that call. It runs on the dbsql connection, so an order
                    // import puts its queries and inserts into one transaction.
                    db = new DbContextDataContext(dbsql);
                }
                return db;
            }
        }
        /// <summary>
        /// Builds "Data Source=server;Initial Catalog=database;" and appends either SSPI or SQL
        /// login credentials. For example, server "srv", database "base" and an empty DBuser give
        /// "Data Source=srv;Initial Catalog=base;Integrated Security=SSPI". Besides returning the
        /// string, it overwrites the three public static fields. An already created connection
        /// keeps its old string until KillWfMag runs.
        /// </summary>
        public static string CreateConnectionString(string agentName, string agentPassword, string DBuser, string DBpass, string server, string database)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Data Source={0};Initial Catalog={1};", server, database);
            // An empty or null database user selects Windows authentication, and DBpass is then
            // ignored.
            if (string.IsNullOrEmpty(DBuser))
            {
                sb.Append("Integrated Security=SSPI");
            }
            else
            {
                sb.AppendFormat("User ID={0};Password={1}", DBuser, DBpass);
            }


            WfMagUzytkownik = agentName;
            WfMagHaslo = agentPassword;
            ConnectionString = sb.ToString();

            return sb.ToString();

        }

        /// <summary>
        /// Reads every value from configuration. The database name has dashes replaced by
        /// underscores, so "ab-cd" becomes "ab_cd".
        /// </summary>
        public static string CreateConnectionString()
        {
            return CreateConnectionString(
                Konfiguracja.Instancja.UzytkownikSystemuKsiegowego,
                Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego,
                Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego,
                Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych.Replace("-", "_")
                );

        }

        /// <summary>
        /// An empty company name throws at once. Otherwise the name is sent as query parameter {0},
        /// and only stock-keeping rows (MAG = 1) with a positive id match. No matching row makes
        /// FirstOrDefault yield 0m, so the method returns 0 rather than throwing, and later
        /// company-scoped queries then find nothing.
        /// </summary>
        public static int GetFirmaID()
        {
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych))
            {
                throw new Exception("Brak firmy");
            }
            string select = "SELECT ID_FIRMY FROM FIRMA WHERE MAG = 1 AND  ID_FIRMY > 0 AND NAZWA = {0}";
            return (int)WFdb.ExecuteQuery<decimal>(select, Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych).FirstOrDefault();
        }

        /// <summary>
        /// Unlike GetFirmaID, this does not check the company name first. Dashes and spaces are
        /// stripped, so "123-456-78 90" becomes "1234567890". When no row matches, FirstOrDefault
        /// yields null and the Replace call throws NullReferenceException.
        /// </summary>
        public static string GetNIP()
        {
            string select = "SELECT NIP FROM FIRMA WHERE MAG = 1 AND  ID_FIRMY > 0 AND NAZWA ={0}";
            return WFdb.ExecuteQuery<string>(select, Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych).FirstOrDefault()
            .Replace("-", "").Replace(" ", "").Trim();

        }

        /// <summary>
        /// Passes the tax number to GenerujMD5, appends the current hour and day of month as plain
        /// numbers, and passes the result to GenerujMD5 again. The value therefore changes whenever
        /// the hour or the day changes. An unknown company makes GetNIP throw here.
        /// </summary>
        internal static string GetSerialNumber()
        {
            string nip = GetNIP();
            string sr = Helpers.Instancja.GenerujMD5(Helpers.Instancja.GenerujMD5(nip) + DateTime.Now.Hour.ToString() + DateTime.Now.Day.ToString());
            return sr;

        }

        /// <summary>
        /// Any exception is swallowed and an empty dictionary is returned. That covers a failed
        /// connection, an empty company name and duplicate keys from ToDictionary. The other lookup
        /// methods below let such exceptions reach the caller.
        /// </summary>
        public static IDictionary<string, string> FormyDostawy()
        {
            try
            {
                // The company id is formatted straight into the SQL text, and the 'Key'= and
                // 'Value'= aliases name the columns that ObiektKeyValuePair is filled from.
                string query = string.Format("select 'Key'=ID_FORMY_DOSTAWY, 'Value'=NAZWA FROM FORMA_DOSTAWY WHERE ID_FIRMY = {0}", GetFirmaID());
                return WFdb.ExecuteQuery<ObiektKeyValuePair<string, string>>(query)
                    .ToDictionary(a => a.Key, a => a.Value);
            }
            catch
            {
                return new Dictionary<string, string>(0);
            }
        }

        /// <summary>
        /// Price list id to name. The decimal id becomes the key text, for example 3m becomes "3".
        /// GetTowary reads the configured price with int.TryParse, so a key only works there if it
        /// is a whole number written without a decimal part.
        /// </summary>
        public static IDictionary<string, string> NazwyCen()
        {
            string query = string.Format("select ID_CENY as [Key], NAZWA as Value from CENA WHERE ID_FIRMY = '{0}'", GetFirmaID());
            return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, string>>(query)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        /// <summary>
        /// Warehouse id to symbol. GetTowary and ImportujZamowienie read the first configured
        /// warehouse entry with Decimal.Parse, so that entry must be numeric text such as these
        /// keys.
        /// </summary>
        internal static IDictionary<string, string> SymboleMagazynow()
        {
            string query = string.Format("select ID_MAGAZYNU as [Key], SYMBOL as Value from MAGAZYN where ID_FIRMY = '{0}'", GetFirmaID());
            return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, string>>(query)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
        }
        /// <summary>
        /// Contractor classification id to name, keyed by the id as text in the same way as
        /// NazwyCen.
        /// </summary>
        internal static IDictionary<string, string> NazwyCechKontrahentow()
        {
            string query = string.Format("select ID_KLASYFIKACJI as [Key], NAZWA as Value  from KLASYFIKACJA_KONTRAHENTA where ID_FIRMY = '{0}'", GetFirmaID());
            return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, string>>(query)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        /// <summary>
        /// Maps an SQL column expression, which is used verbatim in a SELECT, to its display label.
        /// GetTowary looks up configured keys here, puts the expression in the query and uses the
        /// label as the column alias. Dictionary.Add throws ArgumentException on a duplicate key.
        /// That can happen when two active custom fields share one NAZWA_POLA_MAP.
        /// </summary>
        internal static IDictionary<string, string> PolaProduktu()
        {
            Dictionary<string, string> listaPol = new Dictionary<string, string>(100);
            listaPol.Add("ISNULL(ARTYKUL.NAZWA,'')", "Nazwa artykułu");
            listaPol.Add("ISNULL(ARTYKUL.NAZWA2,'')", "Nazwa artykułu cd.");
            listaPol.Add("RTRIM( ISNULL(ARTYKUL.NAZWA,'') + ' ' + ISNULL(ARTYKUL.NAZWA2,'') )", "Nazwa artykułu + Nazwa artykułu cd.");
            listaPol.Add("ISNULL(ARTYKUL.Indeks_katalogowy,'')", "Indeks katalogowy");
            listaPol.Add("ISNULL(ARTYKUL.Indeks_handlowy,'')", "Indeks handlowy");
            listaPol.Add("ISNULL(k.NAZWA,'')", "Kategoria asortymentowa");
            listaPol.Add("ISNULL(kt.NAZWA,'')", "Kategoria wielopoziomowa");
            listaPol.Add("ISNULL(ARTYKUL.LOKALIZACJA,'')", "Lokalizacja");
            listaPol.Add("ISNULL(ARTYKUL.NAZWA_ORYG,'')", "Nazwa oryginalna");
            listaPol.Add("ISNULL(ARTYKUL.WYROZNIK,'')", "Wyróżnik");
            listaPol.Add("ISNULL(ARTYKUL.PRODUCENT,'')", "Producent");
            listaPol.Add("ISNULL(ARTYKUL.KRAJ_POCHODZENIA,'')", "Producent kraj");
            listaPol.Add("ISNULL(ARTYKUL.NAZWA_INTRASTAT,'')", "Opis towaru Intrastat");
            listaPol.Add("ISNULL(ARTYKUL.NAZWA_CERTYFIKATU,'')", "Nazwa certyfikatu");
            // Numeric columns fall back to 0 and text columns to '', so a product with NULL in
            // these columns still returns a value.
            listaPol.Add("ISNULL(ARTYKUL.STAN_MINIMALNY,0)", "Stan minimalny");
            listaPol.Add("ISNULL(ARTYKUL.STAN,0)", "Stan");
            listaPol.Add("ISNULL(ARTYKUL.STAN_MAKSYMALNY,0)", "Stan maksymalny");
            listaPol.Add("ISNULL(ARTYKUL.KOD_KRESKOWY,'')", "PodstawowyKodKreskowy");
            listaPol.Add("ISNULL(ARTYKUL.UWAGI,'')", "Uwagi");
            listaPol.Add("ISNULL(ARTYKUL.OSTRZEZENIE,'')", "Tekst ostrzeżenia");
            listaPol.Add("ISNULL(ARTYKUL.OPIS,'')", "Opis");
            listaPol.Add("ISNULL(ARTYKUL.WAGA,0)", "Waga");
            listaPol.Add("ISNULL(ARTYKUL.WYMIAR_W,0)", "Wysokość");
            listaPol.Add("ISNULL(ARTYKUL.WYMIAR_S,0)", "Szerokość");
            listaPol.Add("ISNULL(ARTYKUL.WYMIAR_G,0)", "Głębokość");
            listaPol.Add("ISNULL(ARTYKUL.DO_ODBIORCOW,0)", "Odbiorcy odbiorą");
            listaPol.Add("ISNULL(ARTYKUL.PRG_ILOSC,0)", "Ilość punktów programu lojalnościowego");

            // Custom fields are added without ISNULL, so their values can be NULL. GetTowary skips
            // empty values when it attaches them.
            List<KLASYFIKATOR_POLE> poleswlasne = PolaTowaru();
            foreach (KLASYFIKATOR_POLE pole in poleswlasne)
            {
                listaPol.Add("ARTYKUL." + pole.NAZWA_POLA_MAP, pole.NAZWA_POLA);
            }


            return listaPol;
        }
        /// <summary>
        /// Uses GetFirmaID as a connectivity probe and wraps any failure, keeping the original as
        /// the inner exception. An unknown company name returns 0 without throwing, so it passes
        /// this check. Only an empty name or a database error fails it.
        /// </summary>
        public static void SprawdzanieCzyDzialaBazaDanych()
        {
            try
            {
                GetFirmaID();

            }
            catch (Exception e)
            {
                throw new Exception("Problem z bazą danych - sprawdź dane połączenia z bazą danych. Wyjątek: \r\n " + e.Message, e);
            }
        }

        public static void SprawdzenieProgramu()
        {
        }

        /// <summary>
        /// Only references are cleared. Nothing is closed or disposed here. The next access to
        /// dbsql or WFdb builds new objects from the configuration as it stands then.
        /// </summary>
        public static void KillWfMag()
        {
            db = null;
            _dbsql = null;
            ConnectionString = "";
        }

        /// <summary>
        /// Copies every product from GetTowary into the caller's dictionary, keyed by ID. Progress
        /// is reported every tenth product: with 25 products the steps are 10 and 20, and the last
        /// five are not reported. ID.Value cannot be null here because the query casts ID_ARTYKULU
        /// to int.
        /// </summary>
        internal static void StartExportDuzy(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Log.Tip("Pobieranie towarów", true);
            var towary = GetTowary();
            Log.StatusReset(true);
            Log.StatusMax(towary.Count, true);
            int i = 0;
            foreach (Towar towar in towary)
            {
                listaTowarow.Add(towar.ID.Value, towar, true);
                if ((++i) % 10 == 0) Log.StatusPerformStep(i, true);
            }

        }

        /// <summary>
        /// Same copy as StartExportDuzy, but progress is reported once after the loop with the full
        /// count, for example a single step of 25.
        /// </summary>
        internal static void StartExportMaly(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Log.Tip("Pobieranie towarów", true);
            var towary = GetTowary();
            Log.StatusReset(true);
            Log.StatusMax(towary.Count, true);
            int i = 0;
            foreach (Towar towar in towary)
            {
                listaTowarow.Add(towar.ID.Value, towar, true);
                i++;
            }
            Log.StatusPerformStep(i, true);
        }

        /// <summary>
        /// Builds one product query from configuration and runs it twice: typed for the Towar
        /// fields, raw for the Symbol column. It then replaces each product's tree code with a
        /// "/"-joined path of category names and, when configured, attaches extra custom field
        /// values from a second query. Only the first configured warehouse is used. An empty
        /// warehouse list throws before any query runs.
        /// </summary>
        public static List<Towar> GetTowary()
        {
            //Pobieranie konfigruacji

            if (Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.Length == 0) throw new Exception("Nie wybrano magazynu, z którego należy pobrać towary. Proszę wybrać magazyn i spróbować ponownie.");
            // The first warehouse entry must parse as a decimal, or FormatException is thrown. It
            // is written back with the invariant culture so the concatenated SQL never gets a
            // locale decimal comma.
            string mag_id_first = Decimal.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()).ToString(CultureInfo.InvariantCulture);
           
            // sprawdzenie czy jest DOSTEPNY_W_SKLEPIE_INTER jeśli brak to przenosi na AKTYWNY_DLA_SYS_ZEW
            #region Pobranie nazw pol z bazy
            string kolumnaselect = "DECLARE @kolumnawarunku as varchar(MAX);\r\n\r\nIF EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS \r\n           WHERE TABLE_NAME='ARTYKUL' AND column_name='DOSTEPNY_W_SKLEPIE_INTER') \r\n\t\t   BEGIN \r\n\t\t   set @kolumnawarunku = 'DOSTEPNY_W_SKLEPIE_INTER'\r\n\t\t   END;\r\n\t\t   else\r\n\t\t   BEGIN\r\n\t\t   SET @kolumnawarunku = 'AKTYWNY_DLA_SYS_ZEW'\r\n\t\t   end;\r\n\r\nSELECT @kolumnawarunku;"
;
            // The batch always returns one row, so First() below cannot fail. The column name is
            // put into {3} of both product queries, so the custom field query filters products the
            // same way as the main query.
            var kolumnawarunku = WFdb.ExecuteQuery<string>(kolumnaselect).ToList();
            #endregion



            // Maps KOD_TREE to a backslash-joined name path. It is used here only to turn the
            // configured start category name into its tree code.
            Dictionary<string, string> drzewo = DrzewoKategorii(mag_id_first);
            string filterKTree = "";

            // The configured name must equal a full path value from DrzewoKategorii, such as
            // "Parent\Child". If it matches, only products whose tree code starts with that
            // category's code are exported, which includes its subcategories. If no path matches,
            // no filter is added and every category is exported.
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault()))
            {
                    if (drzewo.ContainsValue(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault()))
                {
                    var catKVP = (drzewo.FirstOrDefault(a => a.Value == Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault()));
                    if (catKVP.Value != null)
                        {
                            // The code is escaped for LIKE and quoted. Braces are doubled because
                            // filterKTree becomes part of the format string given to String.Format
                            // below, where a single brace would be read as a placeholder or throw.
                            // For example, code "001002" gives " AND kt.KOD_TREE like '001002%'".
                            filterKTree = String.Format(" AND kt.KOD_TREE like '{0}%'", LiteralDlaLike(catKVP.Key)).Replace("{", "{{").Replace("}", "}}");
                        }
                    }
                }
            #region Pobranie towarów
            // Placeholders: {0} is the column list, {1} the price list id, {2} the promotional
            // price list id and {3} the flag column from kolumnawarunku. The warehouse id and the
            // category filter are concatenated directly, outside the placeholders.
            string sql = "SELECT CAST ( ARTYKUL.ID_ARTYKULU as int) as ID,kt.KOD_TREE as 'NazwaGrupy', {0} FROM ARTYKUL LEFT JOIN KATEGORIA_ARTYKULU k ON ARTYKUL.ID_KATEGORII = k.ID_KATEGORII LEFT JOIN KATEGORIA_ARTYKULU_TREE kt ON ARTYKUL.ID_KATEGORII_TREE = kt.ID_KATEGORII_TREE LEFT \r\nJOIN CENA_ARTYKULU_V C on C.ID_ARTYKULU =  ARTYKUL.ID_ARTYKULU AND C.ID_CENY = {1} LEFT JOIN CENA_ARTYKULU_V CP ON Cp.ID_ARTYKULU =  ARTYKUL.ID_ARTYKULU AND CP.ID_CENY = {2} WHERE {3} = 1 AND ARTYKUL.ID_MAGAZYNU=" + mag_id_first + filterKTree;
            StringBuilder ssql = new StringBuilder();
            // Configured values here are SQL expressions, not plain names. The name fragment ends
            // with its own comma and each fragment after Symbol starts with one, so the pieces are
            // joined without a separator step.
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaTowarowNaSklep))
            {
                ssql.Append(Konfiguracja.Instancja.NazwaTowarowNaSklep + " as NazwaTowaru, ");
            }
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PoleSymbolTowaru))
            {
                ssql.Append(Konfiguracja.Instancja.PoleSymbolTowaru + " as Symbol ");
            }
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PoleOpisWSystemieKsiegowym))
            {
                ssql.Append(" , " + Konfiguracja.Instancja.PoleOpisWSystemieKsiegowym + " as Opis");
            }
            ssql.Append(" , ARTYKUL.KOD_KRESKOWY as PodstawowyKodKreskowy");
            int idCeny = 0;
            // A non-numeric setting leaves idCeny at 0. Because C is a LEFT JOIN, CenaNetto and
            // CenaBrutto are then NULL for products without a matching price row.
            int.TryParse(Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep, out idCeny);
            ssql.Append(" , C.CENA_NETTO as CenaNetto ");
            ssql.Append(" , C.CENA_BRUTTO as CenaBrutto ");
            int idCenyPromocyjnej = 0;
            // The producer and family columns are only added inside this branch. ProducentNazwa
            // and Rodzina are therefore only selected when a promotional price list is configured.
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaCenyPromocyjnejDoEksportuNaSklep))
            {
                int.TryParse(Konfiguracja.Instancja.NazwaCenyPromocyjnejDoEksportuNaSklep, out idCenyPromocyjnej);
                // If today falls inside the article's promotion window, which DATEADD turns from
                // the day numbers PROMOCJA_OD and PROMOCJA_DO into dates, the article's own
                // promotion prices are used. Otherwise the promotional price list row CP supplies
                // them. The gross column follows the same rule.
                ssql.Append(" , IIF(CONVERT(date, Getdate()) >= DATEADD(day, PROMOCJA_OD - 4, '1801-01-01') AND CONVERT(date, Getdate()) <= DATEADD(day, PROMOCJA_DO - 4, '1801-01-01'), artykul.CENA_PROMOCJI_N, CP.cena_netto) AS CenaPromocyjnaNetto");
                ssql.Append(" , IIF(CONVERT(date, Getdate()) >= DATEADD(day, PROMOCJA_OD - 4, '1801-01-01') AND CONVERT(date, Getdate()) <= DATEADD(day, PROMOCJA_DO - 4, '1801-01-01'), artykul.CENA_PROMOCJI_B, CP.cena_brutto) AS CenaPromocyjnaBrutto");
                if (!String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaProducenta))
                {
                    ssql.Append(" , " + Konfiguracja.Instancja.NazwaProducenta + " as  ProducentNazwa");
                }
               
                if (!String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaRodzina))
                {
                    ssql.Append(" , "+Konfiguracja.Instancja.NazwaPolaRodzina+" as Rodzina");
                }
            }

            // Available stock is stock minus reservations, so 10 in stock with 3 reserved gives 7.
            ssql.Append(" , (STAN - ZAREZERWOWANO) as StanDostepnyTowaru");

            // When a promotional price id above 0 was parsed, only products with a positive
            // promotional gross price are returned. A setting that fails int.TryParse leaves the
            // id at 0, so this condition is not added.
            string sqlStr = String.Format(sql + (idCenyPromocyjnej>0?"AND CP.CENA_BRUTTO > 0":""), ssql.ToString(), idCeny, idCenyPromocyjnej, kolumnawarunku.First());

          
            Log.Debug(sqlStr);


          
            // This typed pass fills Towar by column name. The raw pass below supplies the Symbol
            // column.
            var towary = WFdb.ExecuteQuery<Towar>(sqlStr).ToList();
            // The same query runs twice: once typed into Towar objects and once as raw rows. Each
            // raw column is read as a KeyValuePair of name and value, and the Symbol column is
            // found by its name, since the column order follows the appends above.
            var wierszeTowarow = WFdb.ExecuteQuery(sqlStr).ToList();

            //Ustawianie symobli przy obiektach towarów
            foreach (object[] wierszTowaru in wierszeTowarow)
            {
                try
                {
                    var id = ((KeyValuePair<string, string>)wierszTowaru[0]).Value;
                    var symbol = wierszTowaru.Cast<KeyValuePair<string, string>>().First(a => a.Key == "Symbol").Value;
                    
                        foreach (Towar r in towary)
                        {
                            if (r.ID == int.Parse(id))
                            {
                                r.Symbol = symbol;
                            }
                        }
                    
                
                }
                catch (Exception e)
                {
                    throw new Exception("Brak symbolu towaru o ID");
                }
            }

            // Read once here and reused for every category name lookup in the loop below.
            int idFirmy = GetFirmaID();
            foreach (Towar towar in towary)
            {
                if (!String.IsNullOrEmpty(towar.NazwaGrupy))
                {
                    string Kod = "";
                    string visibleName_categories = "";
                    string kodTree = towar.NazwaGrupy;
                    // Kod grows one piece at a time, so it holds the code of each ancestor in
                    // turn. A code split into "001" and "002" looks up "001" and then "001002",
                    // one name per level.
                    IEnumerable<string> kodyPoziomow = kodTree.SplitInParts(3);

                    // pierwsze is set per product, not per level: only the first name found gets
                    // no leading slash, and later names get "/" + name. For example, "Home" and
                    // "Lamps" give "Home/Lamps". If the first level has no name row, the second
                    // name becomes the first, without a slash. konczymy stops the loop once Kod
                    // covers the whole code.
                    int pierwsze = 0;
                    int konczymy = 0;
                    foreach (string kod_kat in kodyPoziomow)
                    {
                        if (!String.IsNullOrEmpty(kod_kat) && konczymy == 0 && !String.IsNullOrWhiteSpace(kod_kat))
                        {
                            if (((Kod + kod_kat) != Kod))
                            {
                                Kod = Kod + kod_kat;
                                if (kodTree.Length == Kod.Length || Kod.Length > kodTree.Length)
                                {
                                    konczymy = 1;
                                }

                                // One query is run per level per product, so 1000 products with
                                // three levels run 3000 queries. Slashes in names become dashes so
                                // that "/" only ever separates levels in the joined path.
                                string sqlNazwa = "SELECT TOP 1 REPLACE(NAZWA, '/', '-') AS Nazwa FROM KATEGORIA_ARTYKULU_TREE WHERE KOD_TREE = {0} AND ID_FIRMY = {1}";

                                var nazwy = WFdb.ExecuteQuery<string>(sqlNazwa, Kod, idFirmy).ToList();
                                string nazwaPoziomu = "";
                                foreach (string nazwa in nazwy)
                                {
                                    if (pierwsze == 0)
                                    {
                                        nazwaPoziomu = nazwa;
                                        pierwsze = 1;
                                    }
                                    else
                                    {
                                        // This replaces nazwaPoziomu rather than appending to it. That
                                        // works because each query returns at most one row (TOP
                                        // 1).
                                        nazwaPoziomu = "/" + nazwa;
                                    }
                                }
                                visibleName_categories = visibleName_categories + nazwaPoziomu;

                            }
                        }
                    }
                    // The raw tree code is replaced by the readable path. Products whose levels
                    // yielded no names end up with an empty string here.
                    towar.NazwaGrupy = visibleName_categories;
                }
                else
                {
                    towar.NazwaGrupy = "Pozostałe";
                }
                // An empty path gets the same "Pozostałe" group as a product with no category.
                if(string.IsNullOrEmpty(towar.NazwaGrupy)||string.IsNullOrWhiteSpace(towar.NazwaGrupy))
                { towar.NazwaGrupy = "Pozostałe"; }

            }

            // The setting is a semicolon-separated list of PolaProduktu keys. Keys missing from
            // that map are dropped without an error. Each selected column is aliased with its
            // label, with quotes doubled, so label O'x becomes 'O''x'.
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PolaWlasnePodstawoweAtrybutyDoEksportu))
            {

                // Same joins and WHERE as the main query, but without the category filter or the
                // promotional price condition. It can return products that are not in towary, and
                // those rows are skipped below.
                string sqlPolaWlasne = "SELECT CAST ( ARTYKUL.ID_ARTYKULU as int) as 'ID'  {0}  FROM ARTYKUL LEFT JOIN KATEGORIA_ARTYKULU k ON ARTYKUL.ID_KATEGORII = k.ID_KATEGORII LEFT JOIN KATEGORIA_ARTYKULU_TREE kt ON ARTYKUL.ID_KATEGORII_TREE = kt.ID_KATEGORII_TREE LEFT \r\nJOIN CENA_ARTYKULU_V C on C.ID_ARTYKULU =  ARTYKUL.ID_ARTYKULU AND C.ID_CENY = {1} LEFT JOIN CENA_ARTYKULU_V CP ON CP.ID_ARTYKULU =  ARTYKUL.ID_ARTYKULU AND CP.ID_CENY = {2} WHERE {3} = 1 AND ARTYKUL.ID_MAGAZYNU=" + mag_id_first;

                var polaWlasne = Konfiguracja.Instancja.PolaWlasnePodstawoweAtrybutyDoEksportu.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> namesPolaWlasne = new List<string>();
                var namesMap = PolaProduktu();
                StringBuilder kolumnyPolWlasnych = new StringBuilder();
                foreach (string polaWlasneName in polaWlasne)
                {
                    if (namesMap.ContainsKey(polaWlasneName))
                    {

                        namesPolaWlasne.Add(namesMap[polaWlasneName]);
                        kolumnyPolWlasnych.AppendFormat(" , {0} as '{1}'", polaWlasneName, namesMap[polaWlasneName].Replace("'", "''"));
                    }
                }

                // Columns come back as ID followed by one column per matched key, in
                // namesPolaWlasne order. This is why column i + 1 lines up with name i in the loop
                // below.
                var wierszePolWlasnych = WFdb.ExecuteQuery(
                    String.Format(sqlPolaWlasne
                    , kolumnyPolWlasnych.ToString(), idCeny, idCenyPromocyjnej, kolumnawarunku.First())).ToList();

                foreach (object[] wierszPolWlasnych in wierszePolWlasnych)
                {
                    //wyciągnięcie dodatkowych parametrów
                    Towar towarSelected = null;
                    // The ID text is converted with Convert.ToInt32, so the nullable always has a
                    // value and the HasValue check below always passes.
                    int? idProduktu = Convert.ToInt32(((KeyValuePair<string, string>)wierszPolWlasnych[0]).Value);
                   
                     
                    if ((towarSelected==null)&&(idProduktu.HasValue))  towarSelected = towary.FirstOrDefault(a => a.ID == idProduktu.Value);
                    if (towarSelected != null)
                        {
                            // The list is created on first use. Only non-empty values are added,
                            // each as the raw column pair of label and value, so a product with no
                            // filled fields keeps a null PolaWlasne.
                            if ((towarSelected.PolaWlasne == null))  towarSelected.PolaWlasne = new List<KeyValuePair<string, string>>();
                        for (int i = 0; i < namesPolaWlasne.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(((KeyValuePair<string, string>)wierszPolWlasnych[i + 1]).Value))
                                towarSelected.PolaWlasne.Add((KeyValuePair <string, string>)wierszPolWlasnych[i + 1]);
                        }
                    }

                }
            }
            #endregion


            Log.Tip(String.Format("Znaleziono {0} towarow", towary.Count));

            return towary;
        }

        /// <summary>
        /// Makes text literal inside a LIKE pattern in single quotes. For example, "a_b%" becomes
        /// "a[_]b[%]". "[" is replaced first so that the brackets added for "%" and "_" are not
        /// escaped again. With the other order, "%" would turn into "[[]%]".
        /// </summary>
        private static string LiteralDlaLike(string wartosc)
        {
            return wartosc.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>
        /// Reads the tree categories of the company in the given warehouse and builds a
        /// backslash-joined name path for each code. The parent code is the code minus its last
        /// three characters. A child only gets its parent's path if the parent was already added
        /// when the child is read. Duplicate codes, such as two NULL codes turned into '', make
        /// dict.Add throw.
        /// </summary>
        private static Dictionary<string, string> DrzewoKategorii(string magId_Pierwszy)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            int idFirmy = GetFirmaID();
            // The configured company's id is sent as the query parameter {0}.
            string categorySql = "select ISNULL(KOD_TREE, '') as 'KOD_TREE',NAZWA, CAST(ID_KATEGORII_TREE as INT) as ID_KATEGORII_TREE from kategoria_artykulu_tree where ID_FIRMY={0} and ID_MAGAZYNU in (select ID_MAGAZYNU from magazyn m where m.ID_FIRMY={0} and m.ID_MAGAZYNU in (  " + magId_Pierwszy + "))";
            var ret = WFdb.ExecuteQuery<Category>(categorySql, idFirmy).ToList();
          

            foreach (var cat in ret)
            {
                string catParent = "";
                // Examples: length 6 gives (2 - 1) * 3 = 3, so parent "001" of "001002". Length 3
                // gives 0, so parent "". Lengths 0 to 2 give -3, which is clamped to 0 below, and
                // length 4 gives 0.
                int pos = (cat.KOD_TREE.Length / 3 - 1) * 3;
                //if the category is subcat, search for category parent
                if (pos < 0)
                {
                    pos = 0;
                }
                catParent = cat.KOD_TREE.Substring(0, pos);

                string nazwa = cat.NAZWA;
                if (dict.ContainsKey(catParent))
                {
                    string parentCatName = dict[catParent];
                    nazwa = parentCatName + "\\" + nazwa;
                }
                dict.Add(cat.KOD_TREE, nazwa);
            }

            return dict;
        }

        /// <summary>
        /// Only active custom fields of the 'Artykul' group are returned. PolaProduktu turns each
        /// one into an "ARTYKUL." column key.
        /// </summary>
        private static List<KLASYFIKATOR_POLE> PolaTowaru()
        {
            string select =
                "SELECT [ID_POLA], [NAZWA_POLA]  ,[NAZWA_POLA_MAP] ,[NUMER_POLA] FROM [KLASYFIKATOR_POLE] WHERE KOD_KLAS_GRUPY = 'Artykul' AND CZY_AKTYWNE = 1";

            return WFdb.ExecuteQuery<KLASYFIKATOR_POLE>(select).ToList();
        }

        /// <summary>
        /// The customer is matched first by shop id together with e-mail (the shop id alone is no
        /// contractor id), then by e-mail. Only if both fail is a new
        /// contractor created with fixed defaults and the company's default price group; that group
        /// is required, and DomyslnaGrupaCenowa throws if it is absent.
        /// </summary>
        private static int PobierzIDKlienta(Klient k, int idfirmy)
        {
            // The shop customer id is tried as a contractor id, but it only counts when the e-mail
            // on that row matches too.
            var select = "SELECT [ID_KONTRAHENTA] FROM [KONTRAHENT] WHERE [ID_KONTRAHENTA] = {0} AND [ADRES_EMAIL] = {1}";
            var result = WFdb.ExecuteQuery<decimal>(select, k.ID, k.Adres.Email).ToList();

            if (result.Any())
            {
                return (int)result.FirstOrDefault();
            }
            else
            {
                select = "SELECT [ID_KONTRAHENTA] FROM [KONTRAHENT] WHERE [ADRES_EMAIL] ={0}";
                result = WFdb.ExecuteQuery<decimal>(select, k.Adres.Email).ToList();
                if (result.Any())
                {
                    return (int)result.FirstOrDefault();
                }
            }

            // New values come from the current maxima inside the import transaction. With a
            // highest ID of 120 and a highest code of 40, the contractor gets ID 121, payer 121
            // and code 42. A null code maximum gives a null code, because int? arithmetic stays
            // null.
            decimal newID = WFdb.KONTRAHENTs.Max(a => a.ID_KONTRAHENTA) + 1;
            int? kodK = WFdb.KONTRAHENTs.Max(a => a.KOD_KONTRAHENTA) + 2;
            KONTRAHENT c = new KONTRAHENT();

            c.ID_KONTRAHENTA = newID;
            c.ID_PLATNIKA = newID;
            c.KOD_KONTRAHENTA = kodK;
            c.ADRES_EMAIL = k.Adres.Email;
            // The short name prefers the company name. The full name is always the person's name.
            c.NAZWA = !String.IsNullOrEmpty(k.Firma) ? k.Firma : k.ImieNazwisko;
            c.NAZWA_PELNA = k.ImieNazwisko;
            c.ODBIORCA = 1;
            c.DOSTAWCA = 0;
            c.PLATNIK_VAT = 1;
            c.NIP = k.NIP;
            c.UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM = 1;
            c.MIEJSCOWOSC = k.Adres.Miasto;
            // The street is cut to 50 characters. A null street would throw here.
            c.ULICA_LOKAL = (k.Adres.Ulica.Length > 50) ? k.Adres.Ulica.Substring(0, 50) : k.Adres.Ulica;
            c.KOD_POCZTOWY = k.Adres.KodPocztowy;
            c.NR_AKCYZOWY = string.Empty;
            c.ID_FIRMY = idfirmy;
            c.PLATNIK_VAT = 1;
            c.LIMIT_KUPIECKI = 0;
            c.FORMA_PLATNOSCI = "gotówka";
            c.TERMIN_NALEZNOSCI = 0;
            c.TERMIN_ZOBOWIAZAN = 0;
            c.PRIORYTET = 2;
            c.FLAGA_STANU = 0;
            c.BLOKOWANIE = 0;
            c.Incydentalny = 0;
            c.ZABLOKOWANY = 0;
            c.AUTOFISKALIZACJA = 0;
            c.ZBIORCZE_PLATNOSCI = 0;
            c.LOJAL_PKT = 0;
            c.LOJAL_WARTOSC = 0.0m;
            c.MP = 0;
            c.PODLEGA_PROMOCJI = 1;
            c.WEWNETRZNY = 0;
            c.OPERATOR_PLATNOSCI = 0;
            c.ZGODA_NA_FAKTURY_ELEKTRONICZNE = 0;
            c.ID_ETYKIETY = 0;
            c.AKCYZA_ZWOLNIONY = 0;
            c.VAT_CZYNNY = 0;
            c.PRG_LOJAL = 0;
            c.PRG_LOJAL_KWOTA = 0;
            c.ID_GRUPY = DomyslnaGrupaCenowa(idfirmy);
            c.DNI_PO_TERMINIE = 0;
            // The classification is optional: when the company has no default, ID_KLASYFIKACJI
            // keeps its unset value.
            var idklasyfikacji = DomyslnaKlasyfikacja(idfirmy);
            if (idklasyfikacji != null)
                c.ID_KLASYFIKACJI = idklasyfikacji.Value;

            // SubmitChanges runs on the shared connection and under the transaction that
            // ImportujZamowienie assigned to the context, so the insert is only kept if the order
            // commits.
            WFdb.KONTRAHENTs.InsertOnSubmit(c);
            WFdb.SubmitChanges();
            return (int)c.ID_KONTRAHENTA;
        }

        /// <summary>
        /// Returns a yyyyMMdd text, which GetDateInt uses as day zero.
        /// </summary>
        private static string GetDateBaseString()
        {
            return "18001228";
        }
        /// <summary>
        /// Parses the base as a four-digit year, two-digit month and two-digit day, and returns the
        /// whole days from it to startDate. A startDate ten days after the base gives 10. Callers
        /// pass a date without a time, so no part-days are truncated.
        /// </summary>
        private static int GetDateInt(DateTime startDate, string dateBase)

        { return (int)(startDate - new DateTime(int.Parse(dateBase.Substring(0, 4)), int.Parse(dateBase.Substring(4, 2)), int.Parse(dateBase.Substring(6, 2)))).TotalDays; }



        /// <summary>
        /// Finds the user row whose IDENTYFIKATOR equals the configured accounting user. With no
        /// row, ExecuteScalar returns null and the decimal cast throws. The command is disposed in
        /// finally, but the connection and transaction belong to the caller.
        /// </summary>
        private static decimal GetDocumentCreator(SqlConnection polaczenie, SqlTransaction tran)
        {
            decimal ret = 0;
            string select = @"SELECT ID_UZYTKOWNIKA  FROM  UZYTKOWNIK where IDENTYFIKATOR=@ident;";
            SqlCommand cmd = null;
            try
            {
                cmd = new SqlCommand(@select, polaczenie, tran);
                cmd.Parameters.AddWithValue("@ident", Konfiguracja.Instancja.UzytkownikSystemuKsiegowego);
                ret = (decimal)cmd.ExecuteScalar();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return ret;


        }



        /// <summary>
        /// Zwraca kod vat dla podanego id produktu
        /// </summary>
        private static string GetVatCode(int idArtykulu, SqlConnection polaczenie, SqlTransaction tran)
        {

            string query = "select VAT_SPRZEDAZY from ARTYKUL where ID_ARTYKULU=@id";
            SqlCommand cmd = new SqlCommand(query, polaczenie, tran);
            cmd.Parameters.AddWithValue("@id", idArtykulu);
            string result = (string)cmd.ExecuteScalar();
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// Returns the absolute percentage gap between price and the reference, and reports its
        /// direction in discountSymbol. Price 80 against 100 gives 20 with symbol 0, and price 120
        /// against 100 gives 20 with symbol 2. A zero reference falls back to price, and then to 1,
        /// so the division never has a zero divisor.
        /// </summary>
        private static decimal CalculateDiscount(decimal price, decimal priceBeforeDiscount, out int discountSymbol)
        {
            priceBeforeDiscount = (priceBeforeDiscount == 0) ? price : priceBeforeDiscount;
            priceBeforeDiscount = (priceBeforeDiscount == 0) ? 1 : priceBeforeDiscount;
            var result = 100 - (price / priceBeforeDiscount) * 100;
            discountSymbol = (result >= 0) ? 0 : 2;
            return Math.Abs(result);
        }

        /// <summary>
        /// Order of steps: find or create the contractor, create the header with
        /// RM_DodajZamowienie, add one line per resolved product, look up the 'zo' document type,
        /// get its numbering format, confirm the order, read the assigned number, commit. The
        /// company id is read before the connection is opened here.
        /// </summary>
        internal static void ImportujZamowienie(ZamowienieGlobal o)
        {

            
            int firmID = GetFirmaID();
            decimal newOrderId = 0;
            decimal idMag = 0;
            SqlCommand cmd = null;
            SqlTransaction tran = null;
            try
            {
                // The ADO.NET connection is opened once for the whole import and closed in
                // finally. The LINQ context used by PobierzIDKlienta runs on the same connection,
                // so the contractor insert and every command below share one transaction, which
                // is committed at the end; Close in finally rolls it back if a step failed.
                dbsql.Open();
                tran = dbsql.BeginTransaction();
                // Binding the context to the transaction lets its queries and SubmitChanges run on
                // the connection that now has a pending transaction.
                WFdb.Transaction = tran;
                // This may insert a new contractor before the order header exists; if a later step
                // fails, the rollback removes that contractor too.
                int idKontrahenta = PobierzIDKlienta(o.Klient, firmID);
                Log.Debug("customID: " + idKontrahenta.ToString());
                // The same first configured warehouse that GetTowary exports from. It is parsed
                // with Decimal.Parse, so a non-numeric entry throws.
                idMag = Decimal.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault());
                int documentType = 1;
                int orderDate = GetDateInt(DateTime.Now.Date, GetDateBaseString());
                decimal orderCreator = GetDocumentCreator(dbsql, tran);
                int registrationMode = 0;
                // The configured price basis is passed to the stored procedure as text, unchanged.
                string netto_brutto = Konfiguracja.Instancja.ObliczanieCenyWg;

                string q = @"RM_DodajZamowienie";
                cmd = new SqlCommand(q, dbsql, tran);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;//tutaj 20 minut
                cmd.Parameters.AddWithValue("@id_firmy", firmID);
                cmd.Parameters.AddWithValue("@id_kontrahenta", idKontrahenta);
                cmd.Parameters.AddWithValue("@id_magazynu", idMag);
                cmd.Parameters.AddWithValue("@typ", documentType);
                cmd.Parameters.AddWithValue("@data", orderDate);
                cmd.Parameters.AddWithValue("@semafor", orderCreator);
                cmd.Parameters.AddWithValue("@trybrejestracji", registrationMode);
                cmd.Parameters.AddWithValue("@brutto_netto", netto_brutto);
                // The header procedure returns the new order id as its scalar result. Every later
                // line and the confirm call refer to it.
                newOrderId = (decimal)cmd.ExecuteScalar();
                
              
                cmd.Dispose();
                foreach (Towar item in o.Towary)
                {
                    int id_artykulu = 0;
                    try
                    {
                        // Products are found by the configured symbol column within the same
                        // warehouse, matching the Symbol exported by GetTowary.
                        id_artykulu = PobierzIDProduktu(item.Symbol, (int)idMag);
                    }
                    catch (Exception e)
                    {

                        // A missing product either aborts the whole order or is skipped, depending
                        // on configuration. When aborting, the rollback removes the header already
                        // created.
                        if (Konfiguracja.Instancja.JesliBrakujacyTowarPrzerwijZamowienie)//gdy jest wlaczone przerywamy z bledem bo nie mamy towaru
                        {
                            throw e;
                        }
                        else//w przeciwnym wypadku pomijamy tylko ten towar
                            continue;
                    }
                    
                    var vatCode = GetVatCode(id_artykulu, dbsql, tran);
                    int znak_narzutuout = 0;



                    q = @"RM_DodajPozycjeZamowienia";
                    cmd = new SqlCommand(q, dbsql, tran);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;//tutaj 20 minut
                    cmd.Parameters.AddWithValue("@id_pozycji_zamowienia", 0);
                    cmd.Parameters.AddWithValue("@id_zamowienia", newOrderId);
                    cmd.Parameters.AddWithValue("@id_artykulu", id_artykulu);
                    cmd.Parameters.AddWithValue("@kod_vat", vatCode);
                    // Ordered, reserved and to-reserve are all set to the item quantity, and
                    // realized is 0, so each line reserves its full amount.
                    cmd.Parameters.AddWithValue("@zamowiono", item.Ilosc);
                    cmd.Parameters.AddWithValue("@zrealizowano", 0);
                    cmd.Parameters.AddWithValue("@zarezerwowano", item.Ilosc);
                    cmd.Parameters.AddWithValue("@do_rezerwacji", item.Ilosc);
                    cmd.Parameters.AddWithValue("@cena_netto", item.CenaNetto);
                    cmd.Parameters.AddWithValue("@cena_brutto", item.CenaBrutto);
                    cmd.Parameters.AddWithValue("@cena_netto_wal", 0);
                    cmd.Parameters.AddWithValue("@cena_brutto_wal", 0);
                    cmd.Parameters.AddWithValue("@przelicznik", 1);
                    cmd.Parameters.AddWithValue("@jednostka", item.JednostkaMiary);
                    // Both arguments are the same net price, so the result is 0 with symbol 0, or 100
                    // when the price is 0.
                    cmd.Parameters.AddWithValue("@narzut", CalculateDiscount(item.CenaNetto, item.CenaNetto, out znak_narzutuout));
                    cmd.Parameters.AddWithValue("@opis", "");
                    cmd.Parameters.AddWithValue("@znak_narzutu", znak_narzutuout);
                    cmd.Parameters.AddWithValue("@trybrejestracji", registrationMode);
                    cmd.Parameters.AddWithValue("@id_dostawy_rez", 0);
                    cmd.Parameters.AddWithValue("@id_wariantu_produktu", 0);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                // The document type with signature 'zo' for this company. If no row exists,
                // ExecuteScalar returns null and ToString throws, which rolls the order back.
                q = "select id_typu from TYP_DOKUMENTU_MAGAZYNOWEGO where id_firmy=@id_firmy and sygnatura='zo'";
                cmd = new SqlCommand(q, dbsql, tran);
                cmd.Parameters.AddWithValue("@id_firmy", firmID);
                int id_typu = int.Parse(cmd.ExecuteScalar().ToString());






                // The numbering procedure returns its results only through output parameters: a
                // format text of up to 30 characters and three Int16 values. They can be read once
                // ExecuteNonQuery returns, and all four are passed unchanged to the confirm
                // procedure.
                q = "JL_PobierzFormatNumeracji_Server";
                cmd = new SqlCommand(q, dbsql, tran);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;//tutaj 20 minut
                cmd.Parameters.AddWithValue("@id_firmy", firmID);
                cmd.Parameters.AddWithValue("@dokument", 2);
                cmd.Parameters.AddWithValue("@id_typu", id_typu);
                cmd.Parameters.AddWithValue("@id_zasobu", idMag);
                SqlParameter num_format = new SqlParameter("@format_num", null);
                num_format.Direction = System.Data.ParameterDirection.Output;
                num_format.DbType = System.Data.DbType.String;
                num_format.Size = 30;
                cmd.Parameters.Add(num_format);
                SqlParameter num_okresnumeracji = new SqlParameter("@okresnumeracji", null);
                num_okresnumeracji.Direction = System.Data.ParameterDirection.Output;
                num_okresnumeracji.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(num_okresnumeracji);
                SqlParameter num_auto = new SqlParameter("@Parametr1", null);
                num_auto.Direction = System.Data.ParameterDirection.Output;
                num_auto.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(num_auto);
                SqlParameter num_niezalezny = new SqlParameter("@Parametr2", null);
                num_niezalezny.Direction = System.Data.ParameterDirection.Output;
                num_niezalezny.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(num_niezalezny);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                string formatNumeracji = num_format.Value.ToString();

                q = "RM_ZatwierdzZamowienie";
                cmd = new SqlCommand(q, dbsql, tran);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;//tutaj 20 minut
                cmd.Parameters.AddWithValue("@id_Zamowienia", newOrderId);
                cmd.Parameters.AddWithValue("@id_kontrahenta", idKontrahenta);
                cmd.Parameters.AddWithValue("@id_typu", id_typu);
                cmd.Parameters.AddWithValue("@numer", "<auto>");
                cmd.Parameters.AddWithValue("@num_format", formatNumeracji);
                cmd.Parameters.AddWithValue("@num_okresnumeracji", num_okresnumeracji.Value);
                cmd.Parameters.AddWithValue("@num_auto", num_auto.Value);
                cmd.Parameters.AddWithValue("@num_niezalezny", num_niezalezny.Value);
                cmd.Parameters.AddWithValue("@autonumer", 0);
                cmd.Parameters.AddWithValue("@id_firmy", firmID);
                cmd.Parameters.AddWithValue("@id_mag", idMag);
                cmd.Parameters.AddWithValue("@data", orderDate);
                cmd.Parameters.AddWithValue("@data_realizacji", orderDate);
                cmd.Parameters.AddWithValue("@zaliczka", 0);
                cmd.Parameters.AddWithValue("@priorytet", 2);
                cmd.Parameters.AddWithValue("@auto_rezerwacja", 1);
                // The customer order number is the configured prefix, a space, and the shop order
                // number, so prefix P and number 123 give "P 123".
                cmd.Parameters.AddWithValue("@nr_zam_klienta", Konfiguracja.Instancja.PrefixZamówienZeSklepu+" "+o.Numer);
                cmd.Parameters.AddWithValue("@typ", documentType);
                cmd.Parameters.AddWithValue("@id_pracownika", orderCreator);
                cmd.Parameters.AddWithValue("@przelicznik_wal", 1);
                cmd.Parameters.AddWithValue("@data_kurs_wal", 0);
                cmd.Parameters.AddWithValue("@sym_wal", "");
                cmd.Parameters.AddWithValue("@dok_wal", 0);
                cmd.Parameters.AddWithValue("@flaga_stanu", 1);
                cmd.Parameters.AddWithValue("@trybrejestracji", registrationMode);
                cmd.Parameters.AddWithValue("@rabat_narzut", 0);
                cmd.Parameters.AddWithValue("@znak_Rabatu", 0);
                // The order remarks are built from the whole shop order by ParserUwagDoZamowienia.
                string uwagi = Helpers.Instancja.ParserUwagDoZamowienia(o, false);
                cmd.Parameters.AddWithValue("@uwagi", uwagi);
                cmd.Parameters.AddWithValue("@id_rachunku", 1);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                // The number is read before the commit through the context, which is still bound
                // to the transaction, so the query sees the number the confirm procedure just
                // assigned.
                DodajNumerDokumentuDoZamowienia(o, (int)newOrderId);
                tran.Commit();

                return;
            }
            catch (Exception e)
            {
                // The context still tracks a contractor that the rollback removes; a new one is
                // built on next use.
                db = null;
                throw e;
            }
            finally
            {
                // The context's transaction is detached so that later queries through a reused
                // context do not refer to the finished transaction.
                if (db != null) db.Transaction = null;
                dbsql.Close();
            }
        }

        /// <summary>
        /// An empty number is only logged, not thrown, so the order still commits without
        /// NowyDokument being set.
        /// </summary>
        private static void DodajNumerDokumentuDoZamowienia(ZamowienieGlobal o, int orderID)
        {
            string num = PobierzNumerDokumentu(orderID);
            if (!String.IsNullOrEmpty(num))
            {
                o.NowyDokument = num;
                Log.Tip("Dokument został zapisany z numerem " + num);

            }
            else
                Log.Error("Numer zapisanego dokumentu jest pusty!");
        }

        /// <summary>
        /// First() throws InvalidOperationException when the order row is missing, which aborts and
        /// rolls back the import.
        /// </summary>
        private static string PobierzNumerDokumentu(int id)
        {
            string select = "SELECT NUMER FROM [ZAMOWIENIE] WHERE [ID_ZAMOWIENIA] = {0}";
            return WFdb.ExecuteQuery<string>(string.Format(select, id)).First();
        }

        /// <summary>
        /// Contractor creation requires a default price group. When several are marked default, the
        /// first row returned is used.
        /// </summary>
        private static decimal DomyslnaGrupaCenowa(int idfirmy)
        {
            string select = string.Format(
                @"SELECT [ID_GRUPY] FROM [GRUPA_KONTRAHENTA] WHERE [DOMYSLNA] = 1 AND [ID_FIRMY]="+idfirmy.ToString());
            var lista = WFdb.ExecuteQuery<decimal>(select).ToList();
            if (lista == null || lista.Count == 0)
            {
                throw new Exception("Nie znaleziono domyślnej grupy cenowej dla klienta");
            }
            return lista.FirstOrDefault();
        }

        /// <summary>
        /// Unlike DomyslnaGrupaCenowa, a missing default returns null instead of throwing, and the
        /// caller then leaves the classification unset.
        /// </summary>
        private static decimal? DomyslnaKlasyfikacja(int idfirmy)
        {
            string select = string.Format(
                @"SELECT [ID_KLASYFIKACJI] FROM [KLASYFIKACJA_KONTRAHENTA] WHERE [DOMYSLNA] = 1 AND [ID_FIRMY]=" + idfirmy.ToString());
            var lista = WFdb.ExecuteQuery<decimal>(select).ToList();
            if (lista == null || lista.Count == 0)
            {
                return null;
            }
            return lista.FirstOrDefault();
        }

        /// <summary>
        /// The configured column name is inserted into the SQL text, and the doubled braces survive
        /// the first string.Format as {0}, which ExecuteQuery then fills with the symbol as a
        /// parameter. For example, column X and warehouse 5 give "... WHERE X = {0} AND
        /// [ID_MAGAZYNU] = 5". No match throws, and with several matches the first row wins.
        /// </summary>
        public static int PobierzIDProduktu(string symbol, int idMagazynu)
        {
            string pole = Konfiguracja.Instancja.PoleSymbolTowaru;
            string select = string.Format(@"SELECT ID_ARTYKULU FROM ARTYKUL WHERE {0} = {{0}} AND [ID_MAGAZYNU] = {1}", pole, idMagazynu);
            var lista = WFdb.ExecuteQuery<decimal>(select, symbol).ToList();
            if (lista == null || lista.Count == 0)
            {
                throw new Exception(String.Format(@"Nie znaleziono produktu z polem {0} i wartością {1}", pole, symbol));
            }
            return (int)lista.FirstOrDefault();
        }

    }

}
