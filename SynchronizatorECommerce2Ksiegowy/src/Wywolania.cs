/*
 * HTTP calls to the shop and downloads. WywolajStrone gives the reply text; with ukryjBledy a failed
 * call is logged and gives "", without it the error reaches the caller.
 */
using System;
using System.Net;
using System.Text;

namespace SynchronizatorECommerce2Ksiegowy
{
    public static class Wywolania
    {
        public static string WywolajStrone(string adres, bool ukryjBledy)
        {
            try
            {
                using (var klient = new WebClient { Encoding = Encoding.UTF8 })
                    return klient.DownloadString(adres);
            }
            catch (Exception ex) when (ukryjBledy)
            {
                Log.Error("Nie udało się wywołać adresu " + adres + ": " + ex.Message);
                return "";
            }
        }

        public static bool PobierzPlik(string adres, string sciezka)
        {
            try
            {
                using (var klient = new WebClient())
                    klient.DownloadFile(adres, sciezka);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać pliku " + adres + ": " + ex.Message, ex, true);
                return false;
            }
        }
    }
}
