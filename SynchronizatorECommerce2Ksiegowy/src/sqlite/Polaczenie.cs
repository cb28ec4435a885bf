/*
 * The profile's SQLite database (settings and product identifiers). db() gives a new open
 * connection to it; callers dispose it.
 */
using System.Data;
using System.Data.SQLite;

namespace SynchronizatorECommerce2Ksiegowy.sqlite
{
    public class Polaczenie
    {
        public static Polaczenie Instancja { get; } = new Polaczenie();

        public string PlikBazy => Konfiguracja.Instancja.KatalogWybranegoProfilu + "baza.sqlite";

        public IDbConnection db()
        {
            var polaczenie = new SQLiteConnection("Data Source=" + PlikBazy);
            polaczenie.Open();
            return polaczenie;
        }
    }
}
