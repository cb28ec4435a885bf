/*
 * A settings tab checks the shop and FTP fields, copies them into the shared
 * Konfiguracja.Instancja, and proves FTP access by uploading and then deleting a one-byte file.
 * TestujCechyIPola runs the checks in a fixed order: shop address format, recursive field
 * validation, FTP prefix, storing the settings, then the FTP round trip. It stops at the first
 * failure, logs it to testowanie, and returns false.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrotec.DifficultyLevels;
using SynchronizatorECommerce2Ksiegowy;

namespace SydemexSklep
{
	public partial class TabKonfiguracja1 : UserControl, ITabTest
	{
		public TabKonfiguracja1()
		{
			InitializeComponent();
			
		}

		public void PrzeładujFormatke()
		{
		}

		public bool TestujCechyIPola(Testowanie testowanie)
		{
			testowanie.Status = "Testowanie ustawień sklepowych";
			// The scheme may appear anywhere in the text, not only at its start.
			if (!(SydemexSklep_AdresSklepu.TextBox.Contains("http://")) && !(SydemexSklep_AdresSklepu.TextBox.Contains("https://")))
			{
				testowanie.Log = "Adres sklepu nie zawiera przedrostka http://";
				SydemexSklep_AdresSklepu.Error();
				return false;
			}
			// An empty address has already failed the prefix check above, so Length - 1 is never
			// negative here.
			if (SydemexSklep_AdresSklepu.TextBox[SydemexSklep_AdresSklepu.TextBox.Length - 1] != '/')
			{
				testowanie.Log = "Adres sklepu musi być zakończony przyrostkiem / ";
				SydemexSklep_AdresSklepu.Error();
				return false;
			}
			SydemexSklep_AdresSklepu.OK();
            

			// Field validation walks nested containers, and the first failing field ends the test.
			if (!(TestowanieWszystkichKontrolek(testowanie, Controls)))
			{
				return false;
			}

			testowanie.Log = "Wymagane ustawienia sklepowe...OK";


			testowanie.Status = "Testowanie ustawień serwera FTP";

			if (!(SynchronizatorECommerce2Ksiegowy.FTP.CzyPoprawnyAdresFTP(SydemexSklep_FTPSerwer.TextBox)))
			{
				testowanie.Log = "Adres serwera FTP nie zawiera przedrostka ftp://";
				SydemexSklep_FTPSerwer.Error();
				return false;
			}

			
			SydemexSklep_FTPSerwer.OK();
			// The settings are stored before the upload, which builds its target from SerwerFTP.
			// They stay stored even if the FTP test then fails.
			Konfiguracja.Instancja.SerwerFTP = SydemexSklep_FTPSerwer.TextBox;
			Konfiguracja.Instancja.HasloFTP = SydemexSklep_FTPHaslo.TextBox;
			Konfiguracja.Instancja.LoginFTP = SydemexSklep_FTPLogin.TextBox;
			Konfiguracja.Instancja.AdresSklepu = SydemexSklep_AdresSklepu.TextBox;
			try
			{
				// The file is created in the current working directory and holds a single byte.
				Stream stream = System.IO.File.Create("temporary.file");

				stream.WriteByte(5);
				stream.Close();
				stream = null;

				testowanie.Log = "Wysyłanie testowego pliku na serwer FTP...";
                // The test file goes to the root of the configured FTP address.
                SynchronizatorECommerce2Ksiegowy.FTP.UploadFTP("temporary.file", Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "temporary.file"));                
				testowanie.Log = "Usuwanie pliku testowego z serwera FTP...";
                try
                {
                    SynchronizatorECommerce2Ksiegowy.FTP.DeleteFile(Helpers.Instancja.ZbudujLink(Konfiguracja.Instancja.SerwerFTP, "temporary.file"));
                }
                catch(InvalidCastException)
                {
                    
                }
                catch (Exception blad)
                {
                    testowanie.Log = "Nie udało się usunąć pliku testowego z powodu błędu: " + blad.Message;
                    return false;
                }
                finally
                {
                    // File.Delete does not throw when the file is missing, so deleting it again in
                    // the outer finally does no harm.
                    System.IO.File.Delete("temporary.file");
                }
				testowanie.Log = "Ustawienia dla FTP...OK";
			}
			catch (Exception e)
			{
				// A failure to create or upload the file is reported with the exception's own
				// message.
				testowanie.Log = e.Message;
				return false;
			}
			finally
			{
				System.IO.File.Delete("temporary.file");
			}

			return true;
		}

		private bool TestowanieWszystkichKontrolek(Testowanie testowanie, Control.ControlCollection controls)
		{
			foreach (Control c in controls)
	        {
				try
				{
				// An exception thrown by Valitate is logged below and stops the walk. A failure
				// inside a child container also calls testowanie.Fail before it passes false
				// upward.
				if (c is Evrotec.CustomTextBox)
					(c as Evrotec.CustomTextBox).Valitate();
				else
					if (c.HasChildren)
						if (!TestowanieWszystkichKontrolek(testowanie, c.Controls))
						{
							testowanie.Fail();
							return false;
						}
				}
				catch (Exception blad)
				{
					testowanie.Log = blad.Message;
					return false;
				}
	        }
			return true;
		}

		public void ZapiszDodatkoweUstawienia()
		{
		}

		public void WczytajDodatkoweUstawienia()
		{
		}

		string provider;

		/// <summary>
		/// The provider name is only stored and returned; nothing else in this class reads it.
		/// </summary>
		public string NazwaProvidera()
		{
			return provider;
		}

		public void NazwaProvidera(string nazwa)
		{
			provider=nazwa;
		}

        private void SydemexSklep_FTPSerwer_Load(object sender, EventArgs e)
        {

        }
    }
}
