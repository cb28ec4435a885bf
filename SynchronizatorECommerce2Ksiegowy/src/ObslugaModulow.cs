/*
 * Finds plugin DLLs in the program folder and creates an instance of every type that implements a
 * requested interface, which yields the shop and accounting providers. PobierzModulONazwie narrows
 * the file pattern to one module name and takes the first match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Moduł służący do obsługi modułu sklepowego i księgowego.
    /// </summary>
    public static class ObslugaModulow
    {
        /// <summary>
        /// Funkcja zwraca taki sam rodzaj dll. Oznaczone za pomocą podanego rozszerzenia(apldll), jeżeli rozszerzenie niezostanie podane
        /// funkcja przeszuka folder i znajdzie wszystkie pliki dll(klasycznie).
        /// </summary>
        /// <typeparam name="T">Zwraca rodzaj modułów(odwołanie do interfejsu sklepowego)</typeparam>
        /// <param name="nazwaPliku">Pozwala na pobranie np.: wszystkich modułów o takiej samej nazwia *.plugin.*.dll, domyślnie wyszukuje po typie *.*</param>
        public static List<T> PobierzListeModulowZTypem<T>(string nazwaPliku = "*.dll") where T : class
        {
            // Only the top folder is searched. Finding no file throws, while files with no
            // matching type just give an empty list.
            var dlls = Directory.GetFiles(Konfiguracja.Instancja.KatalogProgramu, nazwaPliku);
            if (dlls == null || !dlls.Any())
                throw new Exception(string.Format("Brak plików: {0} w katalogu: {1}", nazwaPliku, Application.StartupPath));

            var moduly = new List<T>();
            foreach (var plik in dlls)
            {
                // A failure anywhere in a file, such as a load error, an unreadable type or a
                // throwing constructor, is swallowed and the rest of that file is skipped. Types
                // already added stay in the list.
                try
                {
                    Assembly biblioteka = Assembly.LoadFrom(plik);
                    if (biblioteka == null)
                    {
                        throw new Exception("Nie można załadować biblioteki: " + plik);
                    }

                    foreach (var typ in biblioteka.GetTypes())
                    {
                        // Only types that list T among their interfaces qualify, so T is expected
                        // to be an interface. Each type needs a public parameterless constructor.
                        if (typ.GetInterfaces().Contains(typeof(T)))
                        {
                            T interfejs = Activator.CreateInstance(typ) as T;
                            // Types whose full name contains EnovaProvider get Init called, and
                            // any exception from it is ignored.
                            if(typ.FullName.Contains("EnovaProvider"))
                            {
                                try
                                {
                                    (interfejs as IProviderKsiegowy).Init();
                                }
                                catch(Exception )
                                { }
                            }
                            
                            
                            moduly.Add(Activator.CreateInstance(typ) as T);
                        }
                    }
                }
                catch
                {
                }
            }

            return moduly;
        }


        /// <summary>
        /// Funkcja sprawdza modułu Księgowe lub Sklepowe po podanej nazwię i typie: KSIEGOWY lub SKLEPOWY 
        /// </summary>
        /// <typeparam name="T">Rodzaj modułu IProviderKsiegowy/IProviderSklepowy</typeparam>
        /// <param name="nazwa">Nazwa modułu</param>
        public static T PobierzModulONazwie<T>(string nazwa, ref string wersja) where T : class
        {
            // Spaces are removed from the name before the wildcard is added: Moj Sklep gives
            // MojSklep*.dll. The result is null when no type matches.
            var moduly = PobierzListeModulowZTypem<T>(nazwa.Replace(" ", "").Trim() + "*.dll");
            return moduly.FirstOrDefault();
        }
    }
}
