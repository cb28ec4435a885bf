/*
 * Decides whether the program must run elevated and, if it must, starts another copy of itself
 * with elevation. ZwalidujUprawnieniaProgramu runs the write probe first and asks for elevation
 * only when the probe fails.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    using System;
    using System.IO;

    public static class Administrator
    {
        /// <summary>
        /// Uruchamia program w trybie Administratora
        /// </summary>
        public static bool UruchomJakoAdministrator()
        {
            var info = new ProcessStartInfo();
            info.UseShellExecute = true;
            info.WorkingDirectory = Environment.CurrentDirectory;
            info.FileName = Application.ExecutablePath;
            info.Verb = "runas";
            try
            {
                //wyświetla monity o nadanie praw dla plików
                Process.Start(info);
            }
            catch
            {
            }
            // Returns true in every case, even when the start throws (for example when the prompt
            // is refused), because the catch is empty.
            return true;
        }

        /// <summary>
        /// Sprawdza czy należy uruchomić w trybie administratora
        /// </summary>
        public static bool CzyWymagaUprawnienAdmina()
        {
            try
            {
                // Writing and then deleting an empty file beside the executable tests write access
                // to the program folder. An exception from either step means elevation is needed,
                // and the message is shown before returning.
                var testFile = Application.ExecutablePath + ".tmp";
                StreamWriter sw = new StreamWriter(testFile);
                sw.Write("");
                sw.Close();

                File.Delete(testFile);
            }
            catch (Exception)
            {
                MessageBox.Show("Program wymaga uprawnień administratora, zostanie pokazany monit o podwyższenie uprawnień.");
                return true;
            }
            return false;
        }

        public static bool ZwalidujUprawnieniaProgramu()
        {
            // pytanie o uprawnnienia
            if (CzyWymagaUprawnienAdmina())
                return UruchomJakoAdministrator();
            return false;
        }
    }
}
