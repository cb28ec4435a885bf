/*
 * The dialog that maps a shop payment name onto a payment form of the accounting module.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.Formatki
{
    /// <summary>
    /// The dialog writes a mapping only from the OK handler. Closing the window any other way
    /// leaves the stored payment mappings unchanged.
    /// </summary>
    public class Sposób_płatności : Form
    {
        /// <summary>
        /// Holds the current accounting module's payment forms as name to stored value. The combo
        /// box shows only the names (keys), so the OK handler turns the chosen name back into its
        /// value.
        /// </summary>
        IDictionary<string, string> formyPlatnosciERP;
        string nazwaPlatnosci;
        ComboBox PlatnoscList = new ComboBox { Location = new Point(174, 98), Size = new Size(239, 21) };

        public Sposób_płatności(int id, string nazwa)
        {
            nazwaPlatnosci = nazwa;
            // Read once when the dialog is built. The list does not change while the dialog is
            // open.
            formyPlatnosciERP = Program.Providerzy[Konfiguracja.Instancja.Prowajder].FormyPlatnosci();
            PlatnoscList.DataSource = formyPlatnosciERP.Keys.ToList();

            var przyciskOK = new Button { Location = new Point(174, 128), Size = new Size(75, 23), Text = "OK" };
            przyciskOK.Click += przyciskOK_Click;
            Controls.Add(new Label { Location = new Point(21, 18), Size = new Size(382, 42), Text = $"Forma płatności dla zamówienia nie jest powiązana z żadną formą płatności istniejącą w {Konfiguracja.Instancja.Prowajder}. Wskaż własne powiązanie." });
            Controls.Add(new Label { Location = new Point(21, 79), AutoSize = true, Text = "Nazwa na sklepie:" });
            // UseMnemonic is off so an '&' in the shop's payment name is shown as typed, not as an
            // access-key underline.
            Controls.Add(new Label { Location = new Point(171, 79), AutoSize = true, Text = nazwa, UseMnemonic = false });
            Controls.Add(new Label { Location = new Point(21, 98), AutoSize = true, Text = $"Płatność w {Konfiguracja.Instancja.Prowajder}:" });
            Controls.Add(PlatnoscList);
            Controls.Add(przyciskOK);
            // Pressing Enter runs the same handler as clicking OK.
            AcceptButton = przyciskOK;
            ClientSize = new Size(425, 163);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Wybierz powiązanie płatności";
        }

        private void przyciskOK_Click(object sender, EventArgs e)
        {
            // Text is empty when the list has no items or nothing was chosen. The combo box keeps
            // its default editable style, so the user can also type a text.
            if (string.IsNullOrEmpty(PlatnoscList.Text))
            {
                MessageBox.Show($"Wybierz płatność w {Konfiguracja.Instancja.Prowajder} dla płatności {nazwaPlatnosci}.");
                return;
            }
            // Loads the whole existing mapping, so other shop payment names keep their forms. Only
            // the entry for this name is added or overwritten.
            var listaPlatnosci = Helpers.Instancja.SlownikZeStringa(Konfiguracja.Instancja.Platnosci);
            // A listed name is stored as its value. A typed text that is not a key is stored
            // exactly as typed.
            listaPlatnosci[nazwaPlatnosci] = formyPlatnosciERP.TryGetValue(PlatnoscList.Text, out var forma) ? forma : PlatnoscList.Text;
            // dodajProwajdera is false, so the key gets no accounting-module prefix. The call also
            // updates the cached settings, so later reads see the new mapping without reloading.
            Konfiguracja.Instancja.DodajUaktualnijUstawienieWBazie($"{Program.ProviderSklepowy.Nazwa}Sklep_Platnosci", Helpers.Instancja.StringZeSlownika(listaPlatnosci), false);
            Close();
        }
    }
}
