/*
 * Checks the configuration layer through the profile object K that the base fixture prepares. It
 * covers module settings saved under prefixed keys and read back after WczytajKonfiguracje, and
 * values saved under one name and read through another property. It also covers the trial limit on
 * product lists, the profile list that skips underscore folders, and the main window's title,
 * trial banner and log. Each test first writes settings or folders and then reads them through K's
 * properties, ProfileHelpers, or the window's private fields via Kontrolka.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using SynchronizatorECommerce2Ksiegowy.Profile;
using Xunit;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public class KonfiguracjaTests : TestZProfilem
    {
        [Fact]
        public void UstawieniaModulowCzytajaKluczeKontrolekIZostajaPoPonownymWczytaniu()
        {
            K.TypSklepu = "Sydemex";
            K.DodajUaktualnijUstawienieWBazie("SydemexSklep_FTPSerwer", "ftp://127.0.0.1/", false);
            K.Prowajder = "Enova";
            // With the last argument true, the value is tied to the current provider: it reads
            // back while Prowajder is Enova and is empty once it is Nexo.
            K.DodajUaktualnijUstawienieWBazie("BazaSerwer", "serwer", true);
            K.DodajUaktualnijUstawienieWBazie("Enova_NazwaMagazynu", "MAG;SKL", false);

            K.WczytajKonfiguracje();

            Assert.Equal("ftp://127.0.0.1/", K.SerwerFTP);
            Assert.Equal("serwer", K.SerwerBazyDanychSystemuKsiegowego);
            // The semicolon-separated warehouse setting is split into a list of symbols.
            Assert.Equal(new[] { "MAG", "SKL" }, K.SymbolNazwaMagazynuSystemuKsiegowego);
            K.Prowajder = "Nexo";
            Assert.Equal("", K.SerwerBazyDanychSystemuKsiegowego);
        }

        [Fact]
        public void WartosciZapisanePodJednaNazwaCzytaSieDrugaNazwa()
        {
            K.TypSklepu = "Pusty";
            K.TrybDebug = true;
            // The value is written as a string and read back as the number 15.
            K.OstatnieZaimportowaneZamowienieString = "15";
            K.DodajUaktualnijUstawienieWBazie("PustySklep_Dostawy", "Kurier,KUR", false);

            Assert.True(K.Debug);
            Assert.Equal(15, K.OstatnieZaimportowaneZamowienie);
            // The key prefixed with the shop type "Pusty" is what K.Dostawy returns.
            Assert.Equal("Kurier,KUR", K.Dostawy);
        }

        [Fact]
        public void WersjaTestowaPrzyjmujeTylkoLimitTowarow()
        {
            var towary = new DictionaryExt<int, Towar>();
            // The loop adds three more than the limit, yet the count equals the limit, so Add
            // drops the extra ones in the trial version.
            for (int i = 1; i <= K.LiczbaTowarowDlaTrial + 3; i++)
                towary.Add(new Towar { ID = i, Symbol = "T" + i, NazwaTowaru = "T", NazwaGrupy = "G", CenaNetto = 1 });

            Assert.True(Program.Trial);
            Assert.Equal(K.LiczbaTowarowDlaTrial, towary.Count);
        }

        [Fact]
        public void ListaProfiliPomijaUsunieteProfile()
        {
            Directory.CreateDirectory(K.KatalogProfili + "Drugi");
            Directory.CreateDirectory(K.KatalogProfili + "_Usuniety");

            // The underscore-prefixed folder is left out; "Test" is the profile the base fixture
            // creates.
            Assert.Equal(new[] { "Drugi", "Test" }, ProfileHelpers.PobierzListeProfili());
        }

        [Fact]
        public void OknoGlowneMaTytulZTypuSklepuBanerTestowyIPokazujeLog()
        {
            K.TypSklepu = "Sydemex";
            using (var okno = new Form1())
            {
                okno.Show();
                Assert.StartsWith("MELROLIO SYDEMEX WERSJA ", okno.Text);
                Assert.True(Kontrolka<PictureBox>(okno, "TrialInfo").Visible);
                // The log control is shown by checking the menu item.
                Kontrolka<ToolStripMenuItem>(okno, "Aplikacja_CzyWidocznyLog").Checked = true;
                Assert.True(Kontrolka<Control>(okno, "log").Visible);
                Assert.True(K.Debug);
            }
        }

        /// <summary>
        /// Reads a private instance field of the form by name; as T gives null for the wrong type,
        /// and a missing field makes GetValue throw a NullReferenceException.
        /// </summary>
        internal static T Kontrolka<T>(object okno, string nazwa) where T : class
        {
            return okno.GetType().GetField(nazwa, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno) as T;
        }
    }
}
