using Soneta.Business.App;
using SynchronizatorECommerce2Ksiegowy;

namespace EnovaProvider
{
    public static partial class EnovaLib
    {
        /// <summary>
        /// Logowanie do bazy enova z ustawień modułu (serwer, nazwa podmiotu, operator i jego hasło); trzymane w _login, dopóki KillProgram go nie zamknie.
        /// </summary>
        static Login login
        {
            get
            {
                if (_login == null)
                    _login = new Login(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego, Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych,
                        Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego);
                return _login;
            }
        }
    }
}
