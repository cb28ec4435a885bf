// The settings dialog: the general tab and a module tab saved and read back, the sync button's
// caption, the controls' checks refusing a save, and a module's test button.
using System;
using System.Linq;
using System.Windows.Forms;
using Evrotec;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    /// <summary>
    /// Drives the TabyKonfiguracji settings window in code: it sets controls found by name and
    /// calls Zapisz. It then either reloads configuration and modules, or opens fresh windows, to
    /// check what was stored and what is shown. Kontrolka searches the whole control tree and
    /// requires exactly one match. Other tests cover the main form's sync button, validation that
    /// blocks a save, and the output of a module tab's test button.
    /// </summary>
    public class TabyKonfiguracjiTests : TestZProfilem
    {
        static T Kontrolka<T>(Control okno, string nazwa) where T : Control
        {
            // Passing true searches nested containers too; Single throws on zero or several
            // matches, and the cast throws on a control of another type.
            return (T)okno.Controls.Find(nazwa, true).Single();
        }

        [Fact]
        public void UstawieniaZostajaPoZamknieciuIRestarcieAPrzyciskMaNapisZOpcji()
        {
            using (var okno = new TabyKonfiguracji())
            {
                okno.Show();
                Kontrolka<CustomComboBox>(okno, "TypSklepu").SelectedItem = "Sydemex";
                // Sync options are set as a semicolon-separated string of option numbers.
                Kontrolka<CustomCheckBoxComboBox>(okno, "UstawieniaSynchronizacji").SelectedItems = "1;4";
                Kontrolka<CustomComboBox>(okno, "PoleDoIndexuMalaPaczka").SelectedItem = "ean";
                Kontrolka<CustomTextBox>(okno, "SciezkiSzukaniaPlikow").TextBox = "zdjecia;pliki";
                okno.Zapisz();
            }

            // The window is already disposed, so re-reading configuration and loading modules
            // checks stored values rather than ones held in memory.
            K.WczytajKonfiguracje();
            Program.ZaladujModuly();

            Assert.Equal("Sydemex", Program.ProviderSklepowy.Nazwa);
            Assert.Equal(new[] { 1, 4 }, K.UstawieniaSynchronizacji);
            Assert.Equal("ean", K.PoleDoIndexuMalaPaczka);
            Assert.Equal(new[] { "zdjecia", "pliki" }, K.SciezkiSzukaniaPlikow);
            // This delimiter was never set in the test, yet it reads "_" after the save.
            Assert.Equal("_", K.DelimiterWNazwachZdjec);
            using (var okno = new Form1())
            {
                okno.Show();
                // With options 1 and 4 saved, the main form's sync button shows this caption.
                Assert.Equal("Zamówienia / Statusy", KonfiguracjaTests.Kontrolka<Control>(okno, "PrzyciskSynchronizuj").Text);
            }
            using (var okno = new TabyKonfiguracji())
            {
                okno.Show();
                Assert.Equal("Sydemex", Kontrolka<CustomComboBox>(okno, "TypSklepu").SelectedItem);
                Assert.Equal("1;4", Kontrolka<CustomCheckBoxComboBox>(okno, "UstawieniaSynchronizacji").SelectedItems);
                Assert.Equal("ean", Kontrolka<CustomComboBox>(okno, "PoleDoIndexuMalaPaczka").SelectedItem);
                // A second save changes the module fields, and a fresh window and the shop address
                // property must both show the new values.
                Kontrolka<CustomTextBox>(okno, "SydemexSklep_AdresSklepu").TextBox = "http://127.0.0.1/";
                Kontrolka<CustomTextBox>(okno, "SydemexSklep_FTPSerwer").TextBox = "ftp://127.0.0.1/";
                okno.Zapisz();
            }
            using (var okno = new TabyKonfiguracji())
                Assert.Equal("ftp://127.0.0.1/", Kontrolka<CustomTextBox>(okno, "SydemexSklep_FTPSerwer").TextBox);
            Assert.Equal("http://127.0.0.1/", K.AdresSklepu);
            using (var okno = new TabyKonfiguracji())
            {
                // Opcje 1 i 4 zaznaczone przy wczytaniu, przed podpięciem obsługi, też się liczą.
                var lista = Kontrolka<CustomCheckBoxComboBox>(okno, "UstawieniaSynchronizacji");
                object zaznaczonych = null;
                // The event's sender is expected to be the boxed count of checked items: 1 and 4
                // from loading plus 2 gives 3.
                lista.SelectedItemChanged += (s, e) => zaznaczonych = s;
                lista.SelectedItems = "1;2;4";
                Assert.Equal(3, zaznaczonych);
            }
        }

        [Fact]
        public void BezOpcjiSynchronizacjiPrzyciskZnikaZamiastWrocicDoDomyslnych()
        {
            // The starting configuration gives the button a non-empty caption, so the hidden
            // button below comes from the empty selection being saved.
            Assert.NotEqual("", K.PobierzOpcjeSynchronizacjiDlaPrzycisku());
            using (var okno = new TabyKonfiguracji())
            {
                Kontrolka<CustomComboBox>(okno, "TypSklepu").SelectedItem = "Pusty";
                // Clearing every option is saved as an empty string, without showing the window.
                Kontrolka<CustomCheckBoxComboBox>(okno, "UstawieniaSynchronizacji").SelectedItems = "";
                okno.Zapisz();
            }
            K.WczytajKonfiguracje();

            using (var okno = new Form1())
            {
                okno.Show();
                Assert.False(KonfiguracjaTests.Kontrolka<Control>(okno, "PrzyciskSynchronizuj").Visible);
            }
        }

        [Fact]
        public void ZapisOdrzucaPustePoleWymaganeANieLiczbaNieWchodziDoPolaLiczbowego()
        {
            K.TypSklepu = "Sydemex";
            Program.ZaladujModuly();
            using (var okno = new TabyKonfiguracji())
            {
                okno.Show();
                var czas = Kontrolka<CustomTextBox>(okno, "CzasOczekiwaniaNaOdpowiedzSklepu");
                // The field keeps only digits, so typing "30s" leaves "30".
                czas.TextBox = "30s";
                Assert.Equal("30", czas.TextBox);

                // The save throws with a message naming the first badly filled required field, and
                // nothing is stored, so the timeout key is still absent.
                var blad = Assert.Throws<Exception>(() => okno.Zapisz());
                Assert.Equal("Wymagane pole nie jest wypełnione właściwie: Adres sklepu", blad.Message);
                Assert.False(K.UstawieniaGlobalne.ContainsKey("CzasOczekiwaniaNaOdpowiedzSklepu"));

                Kontrolka<CustomTextBox>(okno, "SydemexSklep_AdresSklepu").TextBox = "http://127.0.0.1/";
                Kontrolka<CustomTextBox>(okno, "SydemexSklep_FTPSerwer").TextBox = "ftp://127.0.0.1/";
                okno.Zapisz();
            }
            // Once the required fields are filled the save succeeds, and the timeout reads back as
            // the number 30.
            Assert.Equal(30, K.CzasOczekiwaniaNaOdpowiedzSklepu);
        }

        [Fact]
        public void ListaNieWczytanaZModuluNieBlokujeZapisuINieKasujeWyboru()
        {
            // An accounting module is selected and its price name is stored beforehand; the window
            // saves without that list having been loaded into it.
            K.DodajUaktualnijUstawienieWBazie("ModulyKsiegowe", "Enova", false);
            K.DodajUaktualnijUstawienieWBazie("Enova_NazwaCeny", "Hurtowa", false);
            Program.ZaladujModuly();
            using (var okno = new TabyKonfiguracji())
            {
                Kontrolka<CustomComboBox>(okno, "TypSklepu").SelectedItem = "Pusty";
                Kontrolka<CustomTextBox>(okno, "Enova_BazaSerwer").TextBox = "serwer";
                okno.Zapisz();
            }

            Assert.Equal("serwer", K.UstawieniaGlobalne["Enova_BazaSerwer"]);
            // The stored price name survives the save unchanged, alongside the newly typed server
            // name.
            Assert.Equal("Hurtowa", K.UstawieniaGlobalne["Enova_NazwaCeny"]);
        }

        [Fact]
        public void PrzyciskTestuModuluPokazujeStatusIWszystkieWpisyLogu()
        {
            K.TypSklepu = "Sydemex";
            Program.ZaladujModuly();
            using (var okno = new TabyKonfiguracji())
            {
                okno.Show();
                Kontrolka<TabControl>(okno, "zakladki").SelectedIndex = 1;
                Kontrolka<CustomTextBox>(okno, "SydemexSklep_AdresSklepu").TextBox = "http://127.0.0.1/";
                Kontrolka<CustomTextBox>(okno, "SydemexSklep_FTPSerwer").TextBox = "127.0.0.1";

                Kontrolka<Button>(okno, "testujSydemex").PerformClick();

                // The status line reports the error, and the log holds every entry in order:
                // required settings OK, then the missing prefix.
                Assert.Equal("Testowanie ustawień serwera FTP - błąd", Kontrolka<Label>(okno, "statusSydemex").Text);
                Assert.Equal("Wymagane ustawienia sklepowe...OK" + Environment.NewLine + "Adres serwera FTP nie zawiera przedrostka ftp://",
                    Kontrolka<TextBox>(okno, "logSydemex").Text);
            }
        }
    }
}
