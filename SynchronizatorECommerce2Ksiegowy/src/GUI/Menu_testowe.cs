/*
 * The service menu shown beside the main window (Debug > Menu serwisowe).
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy.GUI
{
    /// <summary>
    /// Every button hands its work to the main window through Uruchom, which logs the task and
    /// catches its exceptions.
    /// </summary>
    public class Menu_testowe : Form
    {
        /// <summary>
        /// The main window whose public handlers do the real work. Its buttons are unlocked again
        /// after a failed task.
        /// </summary>
        Form1 okno;
        /// <summary>
        /// The path is checked only when a button that needs a file is clicked. Typing or picking
        /// it validates nothing.
        /// </summary>
        TextBox Plik = new TextBox { Width = 220 };

        public Menu_testowe(Form1 form)
        {
            okno = form;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            panel.Controls.Add(new Label { AutoSize = true, Text = "Plik towarów lub zamówień:" });
            panel.Controls.Add(Plik);
            panel.Controls.Add(Przycisk("Wybierz plik...", WybierzPlik_Click));
            panel.Controls.Add(Przycisk("Wyślij pełną ofertę z pliku", WyslijPelnaOferte_Click));
            panel.Controls.Add(Przycisk("Importuj zamówienia z pliku", ImportujZamowienia_Click));
            panel.Controls.Add(Przycisk("Wyślij ceny i stany", WyslijMalaPaczke_Click));
            Controls.Add(panel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With Manual the window opens at its Location instead of being centred by Windows
            // Forms.
            StartPosition = FormStartPosition.Manual;
            Width = 250;
            Text = "Menu serwisowe";
        }

        /// <summary>
        /// Shared factory so every button gets the same width as the path box and exactly one Click
        /// handler.
        /// </summary>
        static Button Przycisk(string tekst, EventHandler akcja)
        {
            var przycisk = new Button { Text = tekst, Width = 220 };
            przycisk.Click += akcja;
            return przycisk;
        }

        private void WybierzPlik_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use. Cancelling leaves the current path in the box
            // untouched.
            using (var dialog = new OpenFileDialog { Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*", InitialDirectory = Konfiguracja.Instancja.KatalogWybranegoProfilu })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Plik.Text = dialog.FileName;
        }

        private void WyslijPelnaOferte_Click(object sender, EventArgs e)
        {
            // Only the file's existence is checked here. Its content is left for the main window's
            // handler to read.
            if (SprawdzPlik())
                Uruchom("wysłanie pełnej oferty z pliku " + Plik.Text, () => okno.WyslijDuzaPaczke_Click(true, Plik.Text));
        }

        private void ImportujZamowienia_Click(object sender, EventArgs e)
        {
            if (SprawdzPlik())
                Uruchom("import zamówień z pliku " + Plik.Text, () => okno.ImportXML_Click(Plik.Text));
        }

        private void WyslijMalaPaczke_Click(object sender, EventArgs e)
        {
            // Sending prices and stock needs no file, so this action skips SprawdzPlik and passes
            // the handler directly.
            Uruchom("wysłanie cen i stanów", okno.WyslijMalaPaczke_Click);
        }

        /// <summary>
        /// File.Exists is false for an empty path as well as a missing file, so both cases log an
        /// error and stop the action.
        /// </summary>
        bool SprawdzPlik()
        {
            if (File.Exists(Plik.Text))
                return true;
            Log.Error("Wybierz istniejący plik: " + Plik.Text);
            return false;
        }

        /// <summary>
        /// Only the failure path calls OdblokujPrzyciski. A handler that returns normally is not
        /// followed by it here.
        /// </summary>
        void Uruchom(string zadanie, Action akcja)
        {
            Log.Tip("Menu serwisowe: " + zadanie);
            try
            {
                // Runs synchronously in the click handler, so only exceptions thrown during this
                // call are caught below.
                akcja();
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się wykonać zadania z powodu błędu: " + ex.Message, ex, true);
                okno.OdblokujPrzyciski();
            }
        }
    }
}
