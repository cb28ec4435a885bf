/*
 * Reads a named column of the reader's current row as string, int or decimal, mapping database
 * NULL to a default instead of throwing. The extension overloads forward to the static pair, so
 * both call styles give the same result.
 */
using System;
using System.Data.SqlClient;

namespace XLProvider
{
    /// <summary>
    /// Odczyt kolumny bieżącego wiersza; NULL z bazy daje null (tekst) albo 0 (liczba).
    /// </summary>
    public static class DataHelper
    {
        public static string dbs(string kolumna, SqlDataReader r)
        {
            var wartosc = r[kolumna];
            return wartosc == DBNull.Value ? null : Convert.ToString(wartosc);
        }

        public static int dbi(string kolumna, SqlDataReader r)
        {
            var wartosc = r[kolumna];
            // Convert.ToInt32 rounds non-integer numeric values and throws OverflowException for
            // numbers outside the int range.
            return wartosc == DBNull.Value ? 0 : Convert.ToInt32(wartosc);
        }

        public static string dbs(this SqlDataReader r, string kolumna)
        {
            return dbs(kolumna, r);
        }

        public static int dbi(this SqlDataReader r, string kolumna)
        {
            return dbi(kolumna, r);
        }

        public static decimal dbd(this SqlDataReader r, string kolumna)
        {
            // A missing column name makes the indexer throw IndexOutOfRangeException before any
            // NULL check.
            var wartosc = r[kolumna];
            return wartosc == DBNull.Value ? 0 : Convert.ToDecimal(wartosc);
        }
    }
}
