/*
 * The countdown the idle timer shows before the program closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Dialog that counts down from PozostaloSekund once per second and, on reaching zero, logs a
    /// tip and sets DialogResult to Abort, which ends a modal ShowDialog call. The timer starts
    /// only when the form is shown, so a value set beforehand becomes the starting count. Closing
    /// early through the button gives a different result than Abort.
    /// </summary>
    public class OdliczanieDoZamkniecia : Form
    {
        /// <summary>Sekundy, po których program zostanie zamknięty.</summary>
        public int PozostaloSekund = 60;
        Label Aplikacja_Odliczanie = new Label { Location = new Point(12, 12), Size = new Size(300, 40) };
        Timer zegar = new Timer { Interval = 1000 };

        public OdliczanieDoZamkniecia()
        {
            var przerwij = new Button { Location = new Point(87, 60), Size = new Size(150, 23), Text = "Pracuję dalej" };
            przerwij.Click += (s, e) => Close();
            Controls.Add(Aplikacja_Odliczanie);
            Controls.Add(przerwij);
            // Enter and Esc both press the button, so either key stops the countdown.
            AcceptButton = CancelButton = przerwij;
            ClientSize = new Size(324, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Zamykanie programu";
            zegar.Tick += zegar_Tick;
            // Shown paints the first count before the first tick, and FormClosed stops the timer
            // so no tick runs after closing.
            Shown += (s, e) => { PokazCzas(); zegar.Start(); };
            FormClosed += (s, e) => zegar.Stop();
        }

        void PokazCzas()
        {
            Aplikacja_Odliczanie.Text = $"Program nie był używany. Zostanie zamknięty za {PozostaloSekund} s.";
        }

        private void zegar_Tick(object sender, EventArgs e)
        {
            // Example: from 60, the first tick shows 59 and the sixtieth reaches 0, so Abort comes
            // about 60 seconds after showing.
            PozostaloSekund--;
            PokazCzas();
            if (PozostaloSekund > 0)
                return;
            zegar.Stop();
            Log.Tip("Zamknięcie programu po okresie bezczynności");
            DialogResult = DialogResult.Abort;
        }
    }
}
