/*
 * Loads the Enova libraries once per process with Soneta's Loader, from the configured accounting
 * system folder, and rethrows any failure with all nested messages joined.
 */
using System;
using Soneta.Start;
using SynchronizatorECommerce2Ksiegowy;

namespace EnovaProvider
{
    public class EnovaLoader
    {
        public static bool IsLoaded;

        public static void Load()
        {
            // Runs before the IsLoaded check, so every call resets the working directory.
            System.Environment.CurrentDirectory = Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym;
            if (IsLoaded)
                return;
            
            try
            {
                Log.Tip(" Ładowanie Enovy", true, false);
                var loader = new Loader
                {
                    WithExtensions = false,
                    WithUI = true,
                    WithExtra = true,
                };
                loader.Load();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd ładowania bibliotek Enova: " + ExceptionTools.GetAllMessages(ex), ex);
            }
            // Set only after a successful load, so a failed call can be retried.
            IsLoaded = true;
        }
    }
}
