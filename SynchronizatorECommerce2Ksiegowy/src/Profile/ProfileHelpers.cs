/*
 * Profiles are the folders in KatalogProfili; a folder whose name starts with "_" is a deleted
 * profile. Switching starts the program again with the profile's name, and a shortcut does the same
 * from the desktop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.Profile
{
    public static class ProfileHelpers
    {
        public static List<string> PobierzListeProfili()
        {
            Directory.CreateDirectory(Konfiguracja.Instancja.KatalogProfili);
            return Directory.GetDirectories(Konfiguracja.Instancja.KatalogProfili)
                .Select(Path.GetFileName)
                .Where(n => !n.StartsWith("_"))
                .OrderBy(n => n)
                .ToList();
        }

        /// <summary>
        /// Przełącza program na podany profil: uruchamia go ponownie z tym profilem albo, bez
        /// ponownego uruchomienia, wczytuje ustawienia profilu w tym procesie.
        /// </summary>
        public static void PrzelaczProfil(string nazwaProfilu, bool uruchomPonownie, bool trybAutomatyczny)
        {
            if (uruchomPonownie)
            {
                Process.Start(Application.ExecutablePath, Argumenty(nazwaProfilu, trybAutomatyczny));
                Application.Exit();
                return;
            }
            Konfiguracja.Instancja.NazwaProfilu = nazwaProfilu;
            Konfiguracja.Instancja.WczytajKonfiguracje();
        }

        /// <summary>
        /// Zapisuje na pulpicie skrót (plik .cmd) uruchamiający program z podanym profilem.
        /// </summary>
        public static string StworzSkrotDoProfilu(string nazwaProfilu)
        {
            var pulpit = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            if (string.IsNullOrEmpty(pulpit))
                pulpit = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop");
            Directory.CreateDirectory(pulpit);
            var skrot = Path.Combine(pulpit, "melrolio - " + nazwaProfilu + ".cmd");
            File.WriteAllText(skrot, $"@start \"\" \"{Application.ExecutablePath}\" {Argumenty(nazwaProfilu, false)}\r\n");
            return skrot;
        }

        static string Argumenty(string nazwaProfilu, bool trybAutomatyczny)
        {
            return "\"" + nazwaProfilu + "\"" + (trybAutomatyczny ? " " + Program.ArgumentTrybuAutomatycznego : "");
        }
    }
}
