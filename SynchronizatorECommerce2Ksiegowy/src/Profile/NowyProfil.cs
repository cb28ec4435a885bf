/*
 * Dialog that creates a profile folder, empty or as a copy of the profile shown in the profile list.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Dialog that checks a profile name, creates its folder under KatalogProfili and, when asked,
    /// copies baza.sqlite from the profile in NazwaAktualnegoProfilu, then closes with OK.
    /// </summary>
    public class NowyProfil : Form
    {
        readonly TextBox nazwa = new TextBox { Left = 12, Top = 30, Width = 260 };
        readonly CheckBox kopiuj = new CheckBox { Left = 12, Top = 58, Width = 260, Text = "Skopiuj ustawienia z profilu" };

        public string NazwaAktualnegoProfilu { get; set; }

        public NowyProfil()
        {
            Text = "Nowy profil";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(284, 122);
            // DialogResult None keeps the form open, so Utworz_Click can reject a name and let the
            // user correct it.
            var ok = new Button { Left = 116, Top = 88, Text = "Utwórz", DialogResult = DialogResult.None };
            var anuluj = new Button { Left = 197, Top = 88, Text = "Anuluj", DialogResult = DialogResult.Cancel };
            ok.Click += Utworz_Click;
            Controls.AddRange(new Control[] { new Label { Left = 12, Top = 10, Width = 260, Text = "Nazwa profilu:" }, nazwa, kopiuj, ok, anuluj });
            AcceptButton = ok;
            CancelButton = anuluj;
            Shown += (s, e) =>
            {
                // Read on Shown, so NazwaAktualnegoProfilu must be set before showing; null or
                // empty disables copying.
                kopiuj.Enabled = !string.IsNullOrEmpty(NazwaAktualnegoProfilu);
                kopiuj.Text += " " + NazwaAktualnegoProfilu;
            };
        }

        void Utworz_Click(object sender, EventArgs e)
        {
            // The folder path is joined by concatenation, so KatalogProfili must end with a
            // separator.
            var katalog = Konfiguracja.Instancja.KatalogProfili + nazwa.Text.Trim();
            // Names starting with "_" are refused because ProfileHelpers hides such folders from
            // the profile list. Invalid characters are checked in the untrimmed text, so "Sklep/1"
            // is rejected.
            if (nazwa.Text.Trim() == "" || nazwa.Text.Trim().StartsWith("_") || nazwa.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Podaj poprawną nazwę profilu.", "Ostrzeżenie");
                return;
            }
            if (Directory.Exists(katalog))
            {
                MessageBox.Show("Profil o tej nazwie już istnieje.", "Ostrzeżenie");
                return;
            }
            Directory.CreateDirectory(katalog);
            // Only baza.sqlite is copied; if the source profile lacks it, the new folder stays
            // empty.
            if (kopiuj.Checked && kopiuj.Enabled)
                foreach (var plik in Directory.GetFiles(Konfiguracja.Instancja.KatalogProfili + NazwaAktualnegoProfilu, "baza.sqlite"))
                    File.Copy(plik, Path.Combine(katalog, Path.GetFileName(plik)));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
