/*
 * LINQ to SQL access to the accounting database: a context with one mapped table, a raw query
 * helper, two unmapped row classes and a string splitter. ExecuteQuery runs any SQL text on the
 * context's own connection and reads every row into memory before returning. It opens that
 * connection only when it finds it closed and closes it only in that case, so a caller that
 * already holds the connection open keeps it open afterwards. Each cell comes back as a boxed name
 * and text pair, so callers must cast it before use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace WFMagProvider
{
    /// <summary>
    /// Kontekst LINQ to SQL bazy WF-Mag: tabela kontrahentów i zapytania SQL.
    /// </summary>
    public partial class DbContextDataContext : DataContext
    {
        /// <summary>
        /// Static, so every context built by either constructor gets this same attribute-based
        /// mapping.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        public DbContextDataContext(string connection) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Runs on the caller's connection; ExecuteQuery leaves it in whatever open or closed state
        /// it had on entry.
        /// </summary>
        public DbContextDataContext(IDbConnection connection) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Each read returns the table object for KONTRAHENT; LINQ queries over it are turned into
        /// SQL against dbo.KONTRAHENT.
        /// </summary>
        public Table<KONTRAHENT> KONTRAHENTs
        {
            get { return GetTable<KONTRAHENT>(); }
        }

        /// <summary>
        /// Wykonuje zapytanie i zwraca wiersze jako tablice komórek; każda komórka to KeyValuePair
        /// (nazwa kolumny, wartość jako tekst).
        /// </summary>
        public IEnumerable<object[]> ExecuteQuery(string query)
        {
            // Rows go into a list rather than being yielded, so the reader is disposed and the
            // connection restored before the caller starts enumerating.
            var wiersze = new List<object[]>();
            // Example: a caller that opened the connection itself gets it back open; a closed one
            // is opened below and closed again in finally.
            bool otwarte = Connection.State == ConnectionState.Open;
            if (!otwarte) Connection.Open();
            try
            {
                using (var cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    // The context's CommandTimeout also applies to these raw queries.
                    cmd.CommandTimeout = CommandTimeout;
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            // A query with no rows gives an empty list, and a query with no
                            // columns gives empty arrays.
                            var wiersz = new object[r.FieldCount];
                            for (int i = 0; i < r.FieldCount; i++)
                                wiersz[i] = new KeyValuePair<string, string>(r.GetName(i), Convert.ToString(r.GetValue(i)));
                            wiersze.Add(wiersz);
                        }
                }
            }
            finally
            {
                // Runs even when the command or reader throws, so a connection opened here is
                // never left open.
                if (!otwarte) Connection.Close();
            }
            return wiersze;
        }
    }

    [Table(Name = "dbo.KONTRAHENT")]
    public partial class KONTRAHENT
    {
        /// <summary>
        /// The decimal primary key is what LINQ to SQL uses to tell rows apart.
        /// </summary>
        [Column(IsPrimaryKey = true)] public decimal ID_KONTRAHENTA { get; set; }
        /// <summary>
        /// Only this column and ID_KLASYFIKACJI are nullable; a NULL in any other value-typed
        /// column makes materializing the row throw.
        /// </summary>
        [Column] public int? KOD_KONTRAHENTA { get; set; }
        [Column] public decimal ID_FIRMY { get; set; }
        [Column] public decimal ID_PLATNIKA { get; set; }
        [Column] public decimal ID_GRUPY { get; set; }
        [Column] public decimal? ID_KLASYFIKACJI { get; set; }
        [Column] public decimal ID_ETYKIETY { get; set; }
        [Column] public string ADRES_EMAIL { get; set; }
        [Column] public string NAZWA { get; set; }
        [Column] public string NAZWA_PELNA { get; set; }
        [Column] public string NIP { get; set; }
        [Column] public string MIEJSCOWOSC { get; set; }
        [Column] public string ULICA_LOKAL { get; set; }
        [Column] public string KOD_POCZTOWY { get; set; }
        [Column] public string NR_AKCYZOWY { get; set; }
        [Column] public string FORMA_PLATNOSCI { get; set; }
        [Column] public int ODBIORCA { get; set; }
        [Column] public int DOSTAWCA { get; set; }
        [Column] public int PLATNIK_VAT { get; set; }
        [Column] public int UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM { get; set; }
        [Column] public decimal LIMIT_KUPIECKI { get; set; }
        [Column] public int TERMIN_NALEZNOSCI { get; set; }
        [Column] public int TERMIN_ZOBOWIAZAN { get; set; }
        [Column] public int PRIORYTET { get; set; }
        [Column] public int FLAGA_STANU { get; set; }
        [Column] public int BLOKOWANIE { get; set; }
        [Column] public int Incydentalny { get; set; }
        [Column] public int ZABLOKOWANY { get; set; }
        [Column] public int AUTOFISKALIZACJA { get; set; }
        [Column] public int ZBIORCZE_PLATNOSCI { get; set; }
        [Column] public decimal LOJAL_PKT { get; set; }
        [Column] public decimal LOJAL_WARTOSC { get; set; }
        [Column] public int MP { get; set; }
        [Column] public int PODLEGA_PROMOCJI { get; set; }
        [Column] public int WEWNETRZNY { get; set; }
        [Column] public int OPERATOR_PLATNOSCI { get; set; }
        [Column] public int ZGODA_NA_FAKTURY_ELEKTRONICZNE { get; set; }
        [Column] public int AKCYZA_ZWOLNIONY { get; set; }
        [Column] public int VAT_CZYNNY { get; set; }
        [Column] public int PRG_LOJAL { get; set; }
        [Column] public decimal PRG_LOJAL_KWOTA { get; set; }
        [Column] public int DNI_PO_TERMINIE { get; set; }
    }

    /// <summary>Pole własne artykułu (wiersz KLASYFIKATOR_POLE).</summary>
    public class KLASYFIKATOR_POLE
    {
        /// <summary>
        /// Has no mapping attributes, so it is never a Table of this context and is filled only by
        /// matching property names.
        /// </summary>
        public decimal ID_POLA { get; set; }
        public string NAZWA_POLA { get; set; }
        public string NAZWA_POLA_MAP { get; set; }
        public decimal? NUMER_POLA { get; set; }
    }

    /// <summary>Kategoria wielopoziomowa (wiersz KATEGORIA_ARTYKULU_TREE).</summary>
    public class Category
    {
        public string KOD_TREE { get; set; }
        public string NAZWA { get; set; }
        public int ID_KATEGORII_TREE { get; set; }
    }

    /// <summary>
    /// Iterator method, so no code runs until the sequence is enumerated, and a null string fails
    /// only at that point.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>Dzieli tekst na kawałki po dlugosc znaków; ostatni może być krótszy.</summary>
        public static IEnumerable<string> SplitInParts(this string s, int dlugosc)
        {
            // Example: "abcdefg" with dlugosc 3 gives "abc", "def" and "g". An empty string gives
            // nothing. dlugosc must be positive: 0 yields "" forever and a negative value makes
            // Substring throw.
            for (int i = 0; i < s.Length; i += dlugosc)
                yield return s.Substring(i, Math.Min(dlugosc, s.Length - i));
        }
    }
}
