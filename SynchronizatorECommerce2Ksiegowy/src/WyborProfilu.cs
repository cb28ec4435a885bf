/*
 * Startup dialog for choosing a configuration profile: the combo is filled from the profile
 * helpers, and each button acts on the profile name shown in it. Loading stores that name in the
 * shared configuration and closes the form. Creating opens a modal dialog, deleting renames the
 * profile folder, and both refill the list afterwards.
 */
using SynchronizatorECommerce2Ksiegowy.Profile;
using System;
using System.IO;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public partial class WyborProfilu : Form
    {
        public WyborProfilu()
        {
            InitializeComponent();
            OdswiezListe();

        }

        void OdswiezListe()
        {
            listaProfili.DataSource = SynchronizatorECommerce2Ksiegowy.Profile.ProfileHelpers.PobierzListeProfili();
            // Items show their Key, and the handlers read Text as the profile name; with nothing
            // to show, Text is empty and every action is refused or skipped.
            listaProfili.DisplayMember = "Key";
        }
        
        private void btnZaladuj_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(listaProfili.Text) == false)
            {
                Konfiguracja.Instancja.NazwaProfilu = listaProfili.Text;
              
                this.Close();
            }
            else
            {
                MessageBox.Show("Nie wybrałeś profilu do załadowania!", "Ostrzeżenie");
            }
        }

        private void btnStworzSkrot_Click(object sender, EventArgs e)
        {
            if(String.IsNullOrEmpty(listaProfili.Text) == false)
            SynchronizatorECommerce2Ksiegowy.Profile.ProfileHelpers.StworzSkrotDoProfilu(listaProfili.Text);
        }

        private void btnNowy_Click(object sender, EventArgs e)
        {
            
            NowyProfil np = new NowyProfil();
            np.NazwaAktualnegoProfilu = listaProfili.Text;
            // Runs modally, so the list is refilled only after the new-profile dialog closes.
            np.ShowDialog();
            OdswiezListe();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(listaProfili.Text))
                return;

            if(MessageBox.Show("Czy jesteś pewien, że chcesz usunąć profil?", "Pytanie", MessageBoxButtons.YesNo)==DialogResult.Yes)
            {
                // Deletion is a rename: the profile folder gets an underscore before its name, and
                // any folder already at that path is removed first so the move can succeed.
                if (Directory.Exists(Konfiguracja.Instancja.KatalogProfili + "_" + listaProfili.Text))
                {
                    Directory.Delete(Konfiguracja.Instancja.KatalogProfili + "_" + listaProfili.Text, true);
                }

                Directory.Move(Konfiguracja.Instancja.KatalogProfili + listaProfili.Text, Konfiguracja.Instancja.KatalogProfili + "_" + listaProfili.Text);

                OdswiezListe();
                
            }
        }
    }
}
