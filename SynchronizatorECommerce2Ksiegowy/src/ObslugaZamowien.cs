/*
 * Keeps the IDs of orders that failed to import in a SQLite file inside the chosen profile folder,
 * each tagged with the shop module's name, and mirrors the current module's IDs in an in-memory
 * list. StworzOdswiezBazeZamowieniaBrakujaceID must run first: it creates the file and table or
 * loads the list, and every check reads only that list. DodajIdentyfikator and UsunIdentyfikator
 * change the file and the list together, then close and drop the shared connection so the next
 * access opens a fresh one.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Obsługuje plik: bazy\ZamowieniaBrakujace z identyfikatorami zamówień brakujących. Identyfikatory można dodawać oraz usuwać.
    /// Funkcje umiejetnie korzystają z ustawień programu.
    /// </summary>
    public static class ObslugaZamowien
    {
        /// <summary>
        /// Ścieżka do plik ZamowieniaBrakujace z identyfikatorami.
        /// </summary>
        public static string BazaZamowieniaBrakujaceId { get { return Konfiguracja.Instancja.KatalogWybranegoProfilu + _zamowieniaid; } }

        /// <summary>
        /// Połączenie za plikiem ZamowieniaBrakujace
        /// </summary>
        public static SQLiteConnection PolaczenieZBazaZamowieniaId
        {
            get
            {
                // The connection opens lazily on first use, or after a close has reset it to null.
                // Its path is the profile folder followed directly by ZamowieniaBrakujace with no
                // separator added, so the folder value must end with one.
                if (_polaczenieZBazaZamowieniaID == null)
                {
                    _polaczenieZBazaZamowieniaID = new SQLiteConnection("Data Source=" + BazaZamowieniaBrakujaceId);
                    _polaczenieZBazaZamowieniaID.Open();
                }
                return _polaczenieZBazaZamowieniaID;
            }
            set
            {
                _polaczenieZBazaZamowieniaID = value;
            }
        }

        /// <summary>
        /// Inicjuje połączenie do bazy danych z ID. Resetuje Listę przetrzymującą brakujące id.
        /// </summary>
        public static void StworzOdswiezBazeZamowieniaBrakujaceID()
        {
            // Without a shop provider nothing happens, and ListaIDBrakujacychZamowien keeps its
            // previous value, which is null if it was never set.
            if (Program.ProviderSklepowy == null)
                return;
            if (!File.Exists(BazaZamowieniaBrakujaceId)) //Tworzenie pliku bazy
            {
                SQLiteConnection.CreateFile(BazaZamowieniaBrakujaceId);
                // The table has no key or unique constraint. IDZamowienia is the first column,
                // which the reader below relies on.
                var c = new SQLiteCommand(PolaczenieZBazaZamowieniaId) { CommandText = "CREATE TABLE Identyfikatory (IDZamowienia VARCHAR, ModulSklepowy VARCHAR);" };
                c.ExecuteNonQuery();
                ListaIDBrakujacychZamowien = new List<string>();
            }
            else
            {
                var command = new SQLiteCommand(PolaczenieZBazaZamowieniaId) { CommandText = "SELECT * FROM Identyfikatory WHERE ModulSklepowy = @modulSklepowy;" };
                // Only rows of the current shop module are loaded. A null module name matches the
                // empty string, just as the insert stores it.
                command.Parameters.AddWithValue("@modulSklepowy", Program.ProviderSklepowy.Nazwa ?? string.Empty);

                SQLiteDataReader reader = command.ExecuteReader();
                var listaIDBrakujacychZamowien = new List<string>();
                while (reader.Read())
                {
                    // Column 0 is IDZamowienia because SELECT * returns columns in table order.
                    // IDs repeated in the file are loaded once.
                    var id = reader.GetString(0);
                    if (!listaIDBrakujacychZamowien.Contains(id))
                        listaIDBrakujacychZamowien.Add(id);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();

                SQLiteConnection.ClearAllPools(); //Musi być bo inaczej pozostanie połączenie do otwartej bazy i migracja na plku nieudalna.
                // The list is replaced only after the whole read, so a failing read leaves the old
                // list in place.
                ListaIDBrakujacychZamowien = listaIDBrakujacychZamowien;
            }
            // As in DodajIdentyfikator, the connection is reset, so the next use opens the file of
            // the profile chosen at that time.
            PolaczenieZBazaZamowieniaId.Close();
            PolaczenieZBazaZamowieniaId = null;
        }

        #region Brakujace ID

        /// <summary>
        /// Ta lista przechowuje dodatkowe ID. ZamowieniaBrakujace
        /// </summary>
        public static List<string> ListaIDBrakujacychZamowien { get; set; }

        /// <summary>
        /// Podaje zamówienia pobrane do bd w formacie int
        /// </summary>
        public static IEnumerable<int> ListaIDBrakujacychZamowienINT
        {
            get
            {
                // Evaluated lazily and skips non-numeric IDs, so 123 and A-5 yield only 123. A
                // null list throws on enumeration.
                foreach (var zam in ListaIDBrakujacychZamowien)
                {
                    if (int.TryParse(zam, out int res))
                        yield return res;
                }
            }
        }
        #endregion

        #region Baza ID

        /// <summary>
        /// Nazwa pliku(bazy SQLite)
        /// </summary>
        private static string _zamowieniaid = "ZamowieniaBrakujace";

        /// <summary>
        /// Połączenie z bazą danych
        /// </summary>        
        private static SQLiteConnection _polaczenieZBazaZamowieniaID = null;

        /// <summary>
        /// Działanie: Dodaje numer zamówienia do bazy ZamowieniaBrakujace w katalogu wybranego profilu.
        /// Cel: Gdy nastąpi pobieranie zamówienia z ID i natrafi na błąd, że np. brakuje zarejestrowanego odbiorcy to takie zamówienie nie będzie
        /// ponownie zapisywane do bazy danych i wyskakiwały okienka z informacjami danego błędu.
        /// </summary>
        /// <param name="numerZamowienia">Identyfikator zamówienia, które ma zostać dodane do bazy danych.</param>
        /// <returns>Błąd jest sygnalizowany jak i wartość dodana do Listy brakujących zamówień z ID
        /// -1 w przypadku nie przejścia bloku warunków.</returns>
        public static int DodajIdentyfikator(string numerZamowienia)
        {
            // Uses the current shop module's name, so Program.ProviderSklepowy must be set.
            return DodajIdentyfikator(numerZamowienia, Program.ProviderSklepowy.Nazwa);
        }

        private static int DodajIdentyfikator(string numerZamowienia, string nazwaSklepu)
        {
            // The duplicate check reads only the in-memory list, which holds the current module's
            // IDs.
            if (!CzyJuzJestIdentyfikator(numerZamowienia))
            {
                var command = new SQLiteCommand(PolaczenieZBazaZamowieniaId) { CommandText = "INSERT INTO Identyfikatory VALUES(@idZamowienia, @modulSklepowy);" };
                command.Parameters.AddWithValue("@idZamowienia", numerZamowienia ?? string.Empty);
                command.Parameters.AddWithValue("@modulSklepowy", nazwaSklepu ?? string.Empty);
                var odp = command.ExecuteNonQuery();
                // Example: a new ID inserts one row, the list grows by one and 1 is returned. An
                // ID already in the list returns -1 without touching the file.
                if (odp == 1)
                {
                    ListaIDBrakujacychZamowien.Add(numerZamowienia);
                }
                else
                {
                    Log.Error("Nie udało się dodać numeru zamówienia produktu do bazy danych z ID. Zapytanie: " + command.CommandText);
                }

                // Closing the connection and setting the property to null makes the next
                // PolaczenieZBazaZamowieniaId access open a new connection.
                PolaczenieZBazaZamowieniaId.Close();
                PolaczenieZBazaZamowieniaId = null;
                return odp;
            }
            return -1;
        }

        /// <summary>
        /// Funkcja sprawdza czy aktualnie przetwarzane zamówienie znajduje się już (wcześniej) w bazie danych.
        /// </summary>
        /// <param name="numerZamowienia">Numer zamówienia do sprawdzenia.</param>
        /// <returns>True jeżeli jest false w przypadku negacji.</returns>
        public static bool CzyJuzJestIdentyfikator(string numerZamowienia)
        {
            // Uses exact, case-sensitive comparison. The list must already be loaded, because Any
            // throws on a null list.
            return ListaIDBrakujacychZamowien.Any(a => a == numerZamowienia);
        }

        /// <summary>
        /// Usuwa wybrany identyfikator z bazy danych z ID
        /// </summary>
        /// <param name="numerZamowienia">identyfikator zamówienia, które ma zostanie usunięte</param>
        public static void UsunIdentyfikator(string numerZamowienia)
        {
            UsunIdentyfikator(numerZamowienia, Program.ProviderSklepowy.Nazwa);
        }

        public static void UsunIdentyfikator(string numerZamowienia, string nazwaSklepu)
        {
            // IDs not in the list are ignored, so nothing is deleted from the file for them.
            if (!CzyJuzJestIdentyfikator(numerZamowienia))
                return;
            var command = new SQLiteCommand(PolaczenieZBazaZamowieniaId) { CommandText = "DELETE FROM Identyfikatory WHERE  IDZamowienia = @idZamowienia AND ModulSklepowy = @modulSklepowy;" };
            command.Parameters.AddWithValue("@idZamowienia", numerZamowienia ?? string.Empty);
            command.Parameters.AddWithValue("@modulSklepowy", nazwaSklepu ?? string.Empty);
            var odp = command.ExecuteNonQuery();
            // Any row count other than 1 is logged and the list kept; for example, 0 rows when the
            // row was stored under another module name.
            if (odp == 1)
            {
                ListaIDBrakujacychZamowien.Remove(numerZamowienia);
            }
            else
            {
                Log.Error("Nie udało się usunąć numeru zamówienia produktu do bazy danych z ID. Zapytanie: " + command.CommandText);
            }

            // As in DodajIdentyfikator, the connection is reset so the next use reopens it.
            PolaczenieZBazaZamowieniaId.Close();
            PolaczenieZBazaZamowieniaId = null;
        }
        #endregion
    }

}
