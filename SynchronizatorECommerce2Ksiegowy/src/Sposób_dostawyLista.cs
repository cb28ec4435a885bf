/*
 * Variant of the delivery mapping dialog in which the user picks from the accounting module's
 * delivery forms instead of typing a symbol. The list shows the keys returned by FormyDostawy. The
 * value under the chosen key is stored against the shop delivery name in the "{shop}Sklep_Dostawy"
 * setting, and dostawaOK reports whether saving succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public partial class Sposób_dostawyLista : Form
    {
        public Sposób_dostawyLista()
        {
            InitializeComponent();
        }

        IDictionary<string, string> dostawyERP;
        Dictionary<string, string> listaDostawSL = new Dictionary<string, string>(100);
        public bool dostawaOK = false;

        public Sposób_dostawyLista(int ID, string nazwa)
        {
            InitializeComponent();
            listaDostawSL = Helpers.Instancja.SlownikZeStringa(Konfiguracja.Instancja.Dostawy);

            labelUsluga.Text = string.Format(labelUsluga.Text, Konfiguracja.Instancja.Prowajder);
            labelOpis.Text = string.Format(labelOpis.Text, Konfiguracja.Instancja.Prowajder);

            // Maps each name shown in the list to the value that is saved in the mapping.
            dostawyERP = Program.Providerzy[Konfiguracja.Instancja.Prowajder].FormyDostawy();

            DostawaList.DataSource = dostawyERP.Keys.ToList();

            Aplikacja_DostawaNazwa.Text = nazwa;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Existence is checked with the selected key text, while the value stored below is the
            // dostawyERP entry for that key.
            if (Program.Providerzy[Konfiguracja.Instancja.Prowajder].CzyDostawaIstnieje(DostawaList.Text))
            {
                try
                {
                    // A shop name that is already mapped, or text that is not a key of dostawyERP,
                    // throws here. The catch logs it and leaves dostawaOK false.
                    listaDostawSL.Add(Aplikacja_DostawaNazwa.Text, dostawyERP[DostawaList.Text]);
                    Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie($"{Program.ProviderSklepowy.Nazwa}Sklep_Dostawy", Helpers.Instancja.StringZeSlownika(listaDostawSL), false);
                    dostawaOK = true;
                }
                catch
                {
                    Log.Error($"Nie udało się dodać mapowania dostawy {DostawaList.Text} z {Aplikacja_DostawaNazwa.Text}");
                }
                // Closes after both success and failure; only a rejected selection keeps the
                // dialog open.
                Close();
            }
            else {
                MessageBox.Show(this.PobierzOstrzezenie());
            }
        }

        private void Sposób_dostawy_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public string PobierzOstrzezenie()
        {
            return $"Nie znaleziono w {Konfiguracja.Instancja.Prowajder} usługi o symbolu {DostawaList.Text}. Sprawdź poprawność danych i spróbuj ponownie.";
        }
    }
}
