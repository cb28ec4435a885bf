// Stand-in for ServiceStack.OrmLite: a table per POCO class (named after the class, one column per
// public property, an int Id as the row key), reached through IDbConnection extension methods.
// Filters are applied to the rows read back, not translated to SQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ServiceStack.OrmLite
{
    public static class OrmLiteExtensions
    {
        public static List<T> Select<T>(this IDbConnection db, Expression<Func<T, bool>> warunek) where T : new()
        {
            return Wszystkie<T>(db).Where(warunek.Compile()).ToList();
        }

        public static T Single<T>(this IDbConnection db, Expression<Func<T, bool>> warunek) where T : new()
        {
            return Select(db, warunek).FirstOrDefault();
        }

        public static long Count<T>(this IDbConnection db)
        {
            return Convert.ToInt64(Wykonaj<T>(db, c => c.ExecuteScalar(), $"SELECT COUNT(*) FROM \"{typeof(T).Name}\""));
        }

        public static int DeleteById<T>(this IDbConnection db, object id)
        {
            return Wykonaj<T>(db, c => c.ExecuteNonQuery(), $"DELETE FROM \"{typeof(T).Name}\" WHERE \"Id\" = @p0", id);
        }

        public static int DeleteAll<T>(this IDbConnection db)
        {
            return Wykonaj<T>(db, c => c.ExecuteNonQuery(), $"DELETE FROM \"{typeof(T).Name}\"");
        }

        public static long Insert<T>(this IDbConnection db, T obiekt)
        {
            var pola = Pola<T>().Where(p => !(p.Name == "Id" && Equals(p.GetValue(obiekt), 0))).ToList();
            var sql = $"INSERT INTO \"{typeof(T).Name}\" ({string.Join(",", pola.Select(p => "\"" + p.Name + "\""))}) " +
                      $"VALUES ({string.Join(",", pola.Select((p, i) => "@p" + i))})";
            return Wykonaj<T>(db, c => c.ExecuteNonQuery(), sql, pola.Select(p => p.GetValue(obiekt)).ToArray());
        }

        static List<T> Wszystkie<T>(IDbConnection db) where T : new()
        {
            var wynik = new List<T>();
            Wykonaj<T>(db, c =>
            {
                using (var r = c.ExecuteReader())
                    while (r.Read())
                    {
                        var obiekt = new T();
                        foreach (var p in Pola<T>())
                        {
                            var wartosc = r[p.Name];
                            if (wartosc != DBNull.Value)
                                p.SetValue(obiekt, Convert.ChangeType(wartosc, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                        }
                        wynik.Add(obiekt);
                    }
                return 0;
            }, $"SELECT * FROM \"{typeof(T).Name}\"");
            return wynik;
        }

        static IEnumerable<PropertyInfo> Pola<T>() => typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite);

        static TWynik Wykonaj<T, TWynik>(IDbConnection db, Func<IDbCommand, TWynik> akcja, string sql, params object[] parametry)
        {
            if (db.State != ConnectionState.Open)
                db.Open();
            // Creates T's table, if it is missing, before every command, so callers never create
            // it. ServiceStack.OrmLite creates no table on its own and needs CreateTable or
            // CreateTableIfNotExists first.
            UtworzTabele<T>(db);
            using (var c = db.CreateCommand())
            {
                c.CommandText = sql;
                for (int i = 0; i < parametry.Length; i++)
                {
                    var p = c.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = parametry[i] ?? DBNull.Value;
                    c.Parameters.Add(p);
                }
                return akcja(c);
            }
        }

        static int Wykonaj<T>(IDbConnection db, Func<IDbCommand, object> akcja, string sql, params object[] parametry)
        {
            return Convert.ToInt32(Wykonaj<T, object>(db, akcja, sql, parametry));
        }

        static void UtworzTabele<T>(IDbConnection db)
        {
            var kolumny = Pola<T>().Select(p => "\"" + p.Name + "\"" + (p.Name == "Id" ? " INTEGER PRIMARY KEY" : ""));
            using (var c = db.CreateCommand())
            {
                c.CommandText = $"CREATE TABLE IF NOT EXISTS \"{typeof(T).Name}\" ({string.Join(",", kolumny)})";
                c.ExecuteNonQuery();
            }
        }
    }
}
