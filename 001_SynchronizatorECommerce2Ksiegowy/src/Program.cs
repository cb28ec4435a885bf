using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class DictionaryExt<K, T> : Dictionary<K, T>
    {
        bool trialInfo = true;

        public void Add(K key, T val, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            Add(val, sprawdzajWarunkiKompletnosciTowarow);
        }
        public void Add(T val, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            var a = val as Towar;

            if (Konfiguracja.Instancja.CzyAktywneLaczenieProduktow)
            {
                T p = default(T);
                switch (Konfiguracja.Instancja.PoCzymLaczycDane)
                {
                    case LaczenieDanychPoCzym.ID:
                        p = Values.FirstOrDefault(a1 => (a1 as Towar).ID == a.ID);
                        break;
                    case LaczenieDanychPoCzym.KodKreskowy:
                        p = Values.FirstOrDefault(a1 => (a1 as Towar).PodstawowyKodKreskowy == a.PodstawowyKodKreskowy);
                        break;
                    case LaczenieDanychPoCzym.Symbol:
                        p = Values.FirstOrDefault(a1 => (a1 as Towar).Symbol == a.Symbol);
                        break;
                }

                if (p != null)
                    Helpers.Instancja.PolaczTowary(p as Towar, a);
                else
                    DodajDoSlownika(a.ID.Value, val, sprawdzajWarunkiKompletnosciTowarow);
            }
            else
            {
                DodajDoSlownika(a.ID.Value, val, sprawdzajWarunkiKompletnosciTowarow);
            }

        }
        private void DodajDoSlownika(int kluczint, T obiekt, bool sprawdzajWarunkiKompletnosciTowarow = true)
        {
            if (Program.Trial && this.Count > Konfiguracja.Instancja.LiczbaTowarowDlaTrial)
            {
                if (trialInfo)
                {
                    Log.Error($"Pozostałe towary zostaną pominięte - program działa w wersji testowej i jest ograniczony do pierwszych {Konfiguracja.Instancja.LiczbaTowarowDlaTrial} towarów.");
                    trialInfo = false;
                }
            }
            else
            {
                var a = obiekt as Towar;
                if (a.CenaNetto == 0)
                {
                    Log.Error($"Towar o symbolu {(string.IsNullOrEmpty(a.Symbol) ? a.NazwaTowaru : a.Symbol)} ma zerową cenę i nie zostanie wyeksportowany");
                    return;
                }

                if (sprawdzajWarunkiKompletnosciTowarow)
                {
                    if (string.IsNullOrEmpty(a.NazwaGrupy))
                    {
                        Log.Error($"Towar o symbolu {(string.IsNullOrEmpty(a.Symbol) ? a.NazwaTowaru : a.Symbol)} nie ma kategorii i nie zostanie wyeksportowany.");
                        return;
                    }
                }

                var key = (K)Convert.ChangeType(kluczint, typeof(K));
                try
                {
                    base.Add(key, obiekt);
                }
                catch
                {
                    throw new Exception($"Nie można dodać produktu o kluczu: {key} do kolekcji produktów." + $" Zgłoś problem do dostawcy oprogramowania. Aktualna zawartość kolekcji kluczy: {Keys.ToCsv()}");
                }
            }

        }
    }
}
