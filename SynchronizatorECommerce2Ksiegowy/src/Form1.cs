/*
 * Runs synchronization between the accounting providers in Program.Providerzy and the shop
 * provider in Program.ProviderSklepowy. There are three flows: full offer, small package and order
 * import. Each one checks its synchronization setting and WalidacjaModułów, locks the controls,
 * does its work and unlocks them. For goods, every accounting provider fills one shared
 * dictionary, which is saved, translated by the shop provider into an output file and uploaded.
 * Each flow stores a completion time in Konfiguracja, and OdswiezDaty shows it in the status
 * strip. The sync button runs order import, then the small package and status sync, on a
 * background thread when allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using SynchronizatorECommerce2Ksiegowy.GUI;
using SynchronizatorECommerce2Ksiegowy.Interfejsy;
using System.Drawing;
using SynchronizatorECommerce2Ksiegowy.Wspolne;

namespace SynchronizatorECommerce2Ksiegowy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Background thread started by the sync button or the full-offer menu item. While it is
		/// non-null neither handler starts new work. The thread clears it when finished, and
		/// Wyczyść aborts it.
		/// </summary>
		private System.Threading.Thread _watekWtle;
		/// <summary>
		/// Configuration must load before InitializeComponent. If loading throws, the error is
		/// logged and the constructor returns early, so no controls are created.
		/// </summary>
		public Form1()
		{
			try
			{
				Konfiguracja.Instancja.WczytajKonfiguracje();
			}
			catch (Exception ex)
			{
				Log.Error("Wczytanie konfiguracji nie powiodło się. Program nie może pracować", ex, true);
				return;
			}
			InitializeComponent();
			
			// One menu entry per profile. The entry whose name equals the current profile name
			// starts checked, and clicking any entry switches profile by the entry's text.
			foreach (var profil in Profile.ProfileHelpers.PobierzListeProfili())
			{
				var item = new ToolStripMenuItem(profil);
				item.Click += new EventHandler(profil_Click);
				item.Checked = profil == Konfiguracja.Instancja.NazwaProfilu;
				zmieńProfilToolStripMenuItem.DropDownItems.Add(item);
			}
			wyślijNumerDokNaSklepToolStripMenuItem.Checked = Konfiguracja.Instancja.WyslijNumerDokumentuNaSklep;

			// The profile submenu is shown only when there are at least two profiles to choose
			// between.
			zmieńProfilToolStripMenuItem.Visible = zmieńProfilToolStripMenuItem.DropDownItems.Count > 1;

			menuTestoweToolStripMenuItem.Visible = Konfiguracja.Instancja.Debug;
			
			// The support and trial banners share one location; each is shown according to its own
			// Program flag.
			WsparcieInfo.Visible = Program.BrakWsparcia;
			TrialInfo.Visible = Program.Trial;

			OdswiezDaty();
			if (Konfiguracja.Instancja.PelnyAdresSklepuHttp.StartsWith("pusty"))
			{
			}
			// With a shop type set, the title becomes "melrolio <type>" in upper case; otherwise
			// the designer title stays. The version is appended in both cases, so type "abc" and
			// version "1.2" give "MELROLIO ABC WERSJA 1.2".
			if (!String.IsNullOrEmpty(Konfiguracja.Instancja.TypSklepu))
			{
				this.Text = "melrolio " + Konfiguracja.Instancja.TypSklepu;
				this.Text = this.Text.ToUpper();
			}
			this.Text += String.Format(" WERSJA {0}", Helpers.Instancja.Wersja());
            // From here on, Log writes into the log box, the status label and the progress bar. It
            // is set up after the title so the next Tip reports the full title.
            Log.UstawLogger(log, Aplikacja_StatusZadania, Aplikacja_ProgressBarSynchro);

            Log.Tip("Program wersja: " + this.Text + ".");
			try
			{
				// Closes the splash screen; any exception from disposing it is ignored.
				SynchronizatorECommerce2Ksiegowy.Program.splash.Dispose();
			}
			catch { }
		}

		private void profil_Click(object sender, EventArgs e)
		{
			// sender is the clicked profile entry, and its Text is the profile name passed on.
			SynchronizatorECommerce2Ksiegowy.Profile.ProfileHelpers.PrzelaczProfil((sender as ToolStripMenuItem).Text,true,false);
		}

		/// <summary>
		/// Sets the working directory to the program folder, then disables the sync button and the
		/// three menu items and stops the inactivity timer. Invoke marshals the changes to the UI
		/// thread, so the background thread can call this too. Exceptions are swallowed.
		/// </summary>
		public void ZablokujPrzyciski()
		{
			Environment.CurrentDirectory = Konfiguracja.Instancja.KatalogProgramu;

			try
			{
				PrzyciskSynchronizuj.Invoke(new Action(() =>
				{
					timerWylaczania.Enabled = false;
					timerWylaczania.Stop();
					PrzyciskSynchronizuj.Enabled = false;
				}));
				menuStrip1.Invoke(new Action(() =>
					wyślijPełneDaneToolStripMenuItem.Enabled = konfiguracjaToolStripMenuItem.Enabled = zmieńProfilToolStripMenuItem.Enabled = false
				));
			}
			catch { }
		}

		/// <summary>
		/// Reverses ZablokujPrzyciski and restarts the inactivity timer, so the countdown measures
		/// idle time since the last job ended. Exceptions are only logged.
		/// </summary>
		public void OdblokujPrzyciski()
		{
			try
			{
				PrzyciskSynchronizuj.Invoke(new Action(() =>
				{
					timerWylaczania.Enabled = true;
					timerWylaczania.Start();
					PrzyciskSynchronizuj.Enabled = true;
				}));
				menuStrip1.Invoke(new Action(() =>
					wyślijPełneDaneToolStripMenuItem.Enabled = konfiguracjaToolStripMenuItem.Enabled = zmieńProfilToolStripMenuItem.Enabled = true
				));

            }
			catch (Exception e1) { Log.Tip(e1.Message); }
		}

		/// <summary>
		/// Overload with no file name, so the goods are gathered from the accounting providers.
		/// </summary>
		public void WyslijDuzaPaczke_Click(bool wymusOdpalenie)
		{
			WyslijDuzaPaczke_Click(wymusOdpalenie, "");
		}
		/// <summary>
		/// wymusOdpalenie skips the SynchronizujPelnaOferte setting check. An empty
		/// nazwaPlikuDlaFtp gathers goods from the providers; otherwise that file is copied into
		/// the profile folder as towary.xml and its goods are read back for the count and upload.
		/// </summary>
		public void WyslijDuzaPaczke_Click(bool wymusOdpalenie, string nazwaPlikuDlaFtp)
		{
            Helpers.Instancja.OczyscPlikiXML();

            if (!wymusOdpalenie)
				if (!Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujPelnaOferte))
					return;
			// WalidacjaModułów returns true on a configuration problem, and nothing runs.
			if (WalidacjaModułów()) return;
			Program.AktywnyEksport = true;
			ZablokujPrzyciski();
			
			//Wyciagamy pelna oferte z providerow ksiegowych
			DictionaryExt<int, Towar> towarList = new DictionaryExt<int, Towar>();
			// Prowajder is set before NieWysyłajTowarów is read for each provider. Every provider
			// that is not skipped appends to the same towarList through ref.
			if (String.IsNullOrEmpty(nazwaPlikuDlaFtp))
			{
				int counter = 0;
				foreach (var p in Program.Providerzy)
				{
					Konfiguracja.Instancja.Prowajder = p.Value.Nazwa;
					if (Konfiguracja.Instancja.NieWysyłajTowarów) { continue; }
					try
					{
						Log.Tip("Rozpoczęcie operacji wysyłania paczki z pełną ofertą");
						p.Value.SaveFullXml(ref towarList);
					}
					catch (Exception e1)
					{
						Application.DoEvents();
						// counter advances only in finally, and skipped providers never reach it.
						// Example: the first provider is skipped and the second fails, so the
						// message names towary_0.xml.
						Log.Error("Wystąpił błąd przy przygotowywaniu pliku towary_"+counter+".xml : " + e1.Message, e1, true);
						OdblokujPrzyciski();
						Program.AktywnyEksport = false;
						return;
					}
					finally
                    {
						counter++;
                    }
				}

				//Zapisujemy pobrana pelna oferte
				try
				{
					// The merged list is saved, and the shop provider translates it and returns
					// the path of the output file that gets uploaded.
					Helpers.Instancja.ZapiszTowary(ref towarList);
					Log.Tip("Trwa tłumaczenie paczki z pełną ofertą do formatu wyjściowego dla sklepu");
					nazwaPlikuDlaFtp = Program.ProviderSklepowy.ITranslacjaDuzaPaczka();
					Log.Tip("Tłumaczenie do formatu wyjściowego zakończono pomyślnie");
				}
				catch (Exception e1)
				{
					Log.Error("Wystąpił błąd: " + e1.Message, e1, true);
					OdblokujPrzyciski();
					Program.AktywnyEksport = false;
					return;
				}
			}
			else
			{
				File.Copy(nazwaPlikuDlaFtp, Konfiguracja.Instancja.KatalogWybranegoProfilu + "towary.xml", true);
				towarList = Helpers.Instancja.ListaTowarowXML(nazwaPlikuDlaFtp);
			}

			// If translation produced no file, the upload is skipped and an error is logged.
			// Controls are still unlocked and the date is still recorded below.
			if (File.Exists(nazwaPlikuDlaFtp))
			{
				Log.Tip("Towarów do wysłania: " + towarList.Count.ToString());
				//Wysylamy paczke do sklepu
				Program.ProviderSklepowy.ZaimportujDużąPaczkęNaSklepie(nazwaPlikuDlaFtp, towarList);
			}
			else
			{
				Log.Error("Nie znaleziono pliku paczki z pełną ofertą. Prawdopodobnie provider księgowy nie znalazł żadnych pasujących towarów. Upewnij się, że ustawienia eksportu nie są zbyt restrykcyjne.");
			}

			OdblokujPrzyciski();
			Log.ResetLog();
			Log.Tip("Zakończono eksport pełnej oferty");
			Program.AktywnyEksport = true;

			// Stored as DateTime.Now.ToString(); OdswiezDaty parses it back for display.
			Konfiguracja.Instancja.DataDuzejPaczki = DateTime.Now.ToString();

			// Drops the cached list of image files after a full export.
			SynchronizatorECommerce2Ksiegowy.Wspolne.ZdjeciaPliki.Instancja.UsunCacheListyPlikow();

			OdswiezDaty();
		}
		
		/// <summary>
		/// Runs only if at least one of the price/stock, box price or customer-category price
		/// settings is on.
		/// </summary>
		public void WyslijMalaPaczke_Click()
		{
            Helpers.Instancja.OczyscPlikiXML();

            if (!Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujCeneIStan)
				&& !Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujCeneBoxowe)
				&& !Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujCenyKategoriiKlientow))
				return;
			if (WalidacjaModułów()) return;
			// A shop provider that needs a full package gets one instead, with the setting check
			// bypassed.
			if (Program.ProviderSklepowy.WymagaDużejPaczki)
			{
				WyslijDuzaPaczke_Click(true);
				return;
			}
			Program.AktywnyEksport = true;
			ZablokujPrzyciski();

			int counter = 0;
			DictionaryExt<int, Towar> towarList = new DictionaryExt<int, Towar>();
			foreach (var p in Program.Providerzy)
			{
				Konfiguracja.Instancja.Prowajder = p.Value.Nazwa;
				if (Konfiguracja.Instancja.NieWysyłajTowarów) { continue; }
				// Each provider that is not skipped is reset before it writes its goods.
				p.Value.ZresetujProgram();
				try
				{
					Log.Tip("rozpoczęcie operacji wysyłania paczki z cenami i stanami dla providera " + p.Value.Nazwa, true, false);
					p.Value.SaveMiniXML(ref towarList);
					// The count is cumulative because all providers share towarList.
					Log.Tip(string.Format("Z systemu księgowego pobrano: {0} produktów", towarList.Count));
				}
				catch (Exception e1)
				{
					Application.DoEvents();
					Log.Error("Wystąpił błąd przy przygotowywaniu pliku towaryMaly_"+counter+".xml : " + e1.Message, e1, true);
					OdblokujPrzyciski();
					Program.AktywnyEksport = false;
					return;
				}
				finally
				{
					counter++;
				}
				
			}
			
			string nazwaPliku;
			try
			{
				// The box price and customer-category price settings are passed to the save step
				// as flags.
				bool synchronizujCeneBox = Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujCeneBoxowe);
				bool synchronizujCenyKategoriiKlientow = Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujCenyKategoriiKlientow);
				Helpers.Instancja.ZapiszTowaryMaly(towarList, synchronizujCeneBox, synchronizujCenyKategoriiKlientow);
				Log.Tip("Trwa tłumaczenie paczki z cenami i stanami do formatu wyjściowego dla sklepu", true, false);
				nazwaPliku = Program.ProviderSklepowy.ITranslacjaMalaPaczka();
				Log.Tip("Tłumaczenie do formatu wyjściowego zakończono pomyślnie", true, false);

			}
			catch (Exception ex)
			{
				Log.Error("Wystąpił błąd: " + ex.Message, ex, true);
				OdblokujPrzyciski();
				Program.AktywnyEksport = false;
				return;
			}


			// A missing output file skips the upload but still unlocks the controls and records
			// the date.
			if (File.Exists(nazwaPliku))
			{
				Log.Tip("Towarów do aktualizacji: " + towarList.Count.ToString());
				//Wysylamy paczke do sklepu
				Program.ProviderSklepowy.ZaimportujMałąPaczkęNaSklepie(nazwaPliku, towarList);
			}
			else
			{
				Log.Error("Nie znaleziono pliku paczki z cenami i stanami. Prawdopodobnie provider księgowy nie znalazł żadnych pasujących towarów. Upewnij się, że ustawienia eksportu nie są zbyt restrykcyjne.");
			}

			OdblokujPrzyciski();
			Log.Tip("Zakończono eksport cen i stanów");
			Program.AktywnyEksport = true;
			Konfiguracja.Instancja.DataMalejPaczki = DateTime.Now.ToString();

			OdswiezDaty();
		}

		/// <summary>
		/// Re-invokes itself on the UI thread when called from the background thread. A stored date
		/// that parses is shown to the minute as yyyy-MM-dd HH:mm; one that does not parse is shown
		/// raw and logged; an empty one clears the label.
		/// </summary>
		private void OdswiezDaty()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(OdswiezDaty));
				return;
			}
			try
			{
				statusDuzaPaczka.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataDuzejPaczki) ? "Pełna oferta: " + Convert.ToDateTime(Konfiguracja.Instancja.DataDuzejPaczki).ToString("yyyy-MM-dd HH:mm") : "";
			}
			catch
			{
				statusDuzaPaczka.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataDuzejPaczki) ? "Pełna oferta: " + Konfiguracja.Instancja.DataDuzejPaczki : "";
				Log.Tip("Błędny format daty: " + Konfiguracja.Instancja.DataDuzejPaczki);
			}
			try
			{
				statusMalaPaczka.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataMalejPaczki) ? "Mała paczka: " + Convert.ToDateTime(Konfiguracja.Instancja.DataMalejPaczki).ToString("yyyy-MM-dd HH:mm") : "";
			}
			catch
			{
				statusMalaPaczka.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataMalejPaczki) ? "Mała paczka: " + Konfiguracja.Instancja.DataMalejPaczki : "";
				Log.Tip("Błędny format daty: " + Konfiguracja.Instancja.DataMalejPaczki);
			}
			try
			{
				statusZamowienia.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataImportuZamowien) ? "Zamówienia: " + Convert.ToDateTime(Konfiguracja.Instancja.DataImportuZamowien).ToString("yyyy-MM-dd HH:mm") : "";
			}
			catch
			{
				statusZamowienia.Text = !String.IsNullOrEmpty(Konfiguracja.Instancja.DataImportuZamowien) ? "Zamówienia: " + Konfiguracja.Instancja.DataImportuZamowien : "";
				Log.Tip("Błędny format daty: " + Konfiguracja.Instancja.DataImportuZamowien);
			}
		}


		/// <summary>
		/// Overload with no file name, so orders are downloaded from the shop.
		/// </summary>
		public void ImportXML_Click()
		{
			ImportXML_Click("");
		}
		/// <summary>
		/// Runs only with SynchronizujZamowienia enabled. An empty file name deletes the previous
		/// zamowienia.xml, has the shop provider download a new one, then applies the trial
		/// trimming to it. A given file is used as it is.
		/// </summary>
		public void ImportXML_Click(string nazwaPlikuZamowienia)
		{
			if (!Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujZamowienia))
                return;
			if (WalidacjaModułów()) return;
			Program.AktywnyEksport = false;
			ZablokujPrzyciski();
			// Refreshes the base of missing order IDs, then has the first accounting provider test
			// its connection before orders are processed.
			ObslugaZamowien.StworzOdswiezBazeZamowieniaBrakujaceID();
			//Sprawdzamy polaczenie z bazami
			if (Program.Providerzy.Count > 0) Program.Providerzy.First().Value.TestujKonfiguracjeSystemKsiegowy();
			if (string.IsNullOrEmpty(nazwaPlikuZamowienia))
			{
				//Pobieramy xml z zamowieniami
				nazwaPlikuZamowienia = Konfiguracja.Instancja.KatalogWybranegoProfilu + "zamowienia.xml";
				File.Delete(nazwaPlikuZamowienia);
				Program.ProviderSklepowy.PobierzZamowienia();
				Helpers.Instancja.WykastrujZamowienieDlaWersjiTrial(nazwaPlikuZamowienia);
			}
			
			//Otwieranie zamowien
			if (File.Exists(nazwaPlikuZamowienia))
			{
				Log.Tip("Plik zamówień pobrano i zapisano. Rozpoczęcie procesu otwierania");
				Log.Tip("Plik zamówień: " + nazwaPlikuZamowienia, true, false);

				// In debug mode a copy of the order file is kept beside it.
				if (Konfiguracja.Instancja.Debug)
				{
					var plikKopia = nazwaPlikuZamowienia + "_kopia_debug.txt";
					File.Copy(nazwaPlikuZamowienia, plikKopia, true);
					Log.Tip("Plik zamówień skopiowany dla debug: " + plikKopia, true, false);
				}

				var zamowienia = Helpers.Instancja.PobierzZamowieniaXML(nazwaPlikuZamowienia);
				Log.Tip("Ilość zamówień do przetworzenia: " + zamowienia.Count.ToString());

				// Every provider is reset once before the loop.
				foreach (var p in Program.Providerzy.Values) p.ZresetujProgram();

				Log.StatusMax(zamowienia.Count);
				var licznikZamowien = 0;
				// Each order is validated, passed to every add-on implementing
				// IDodatekZapisZamowienia (which may change it), given a delivery line, then
				// imported into the provider named by Prowajder. Any exception in these steps
				// marks the order as failed.
				foreach (var zamowienie in zamowienia)
				{
					string adresWywolania;
					try
					{
						Log.Tip("Importownie zamówienia o numerze = " + zamowienie.Numer);
						WalidacjaZamowienia(zamowienie);

						//Uruchamiamy dodatki ktore moga zmienic zamowienie przed zaimportowaniem do ksiegowego
						foreach (var dodatek in SynchronizatorECommerce2Ksiegowy.Program.Dodatki)
						{
							var dodatekZapisZamowienia = dodatek.Value as IDodatekZapisZamowienia;
							if (dodatekZapisZamowienia != null)
								dodatekZapisZamowienia.PrzetworzZamowienie(zamowienie);
						}
						DodajDostaweDoZamowienia(zamowienie);
						//Zapisujemy zamowienia do providera ksiegowego
						Program.Providerzy[Konfiguracja.Instancja.Prowajder].ImportZamowienia(zamowienie);
						// On success, when the shop fetches orders by ID, the number is removed
						// from the failed-ID list; an error here is only logged.
						try //usun plik ze wpisanym numerem blednego zamowienia
						{
							if (Program.ProviderSklepowy.ObslugujePobieranieZamowieniaWgID)
								ObslugaZamowien.UsunIdentyfikator(zamowienie.Numer);
						}
						catch (Exception)
						{
							Log.Error("Niezidentyfinkowany klucz");
						}

					}
					catch (Exception ex)
					{
						// A failed order's number is recorded, the error is sent to the shop's
						// error address and the provider is reset. The loop stops or continues
						// according to PrzestanImportowacPoBledzie. Either way the progress bar
						// does not advance for that order.
						if (Program.ProviderSklepowy.ObslugujePobieranieZamowieniaWgID)
						{
							ObslugaZamowien.DodajIdentyfikator(zamowienie.Numer); //dodanie oznaczenia bledu zamowienia do pliku zamowien
						}

						Log.Error("Wystąpił błąd przy zapisywaniu zamówienia.", ex, true);
						//Wyslanie informcaji na provider o bledzie
						Log.Tip("Wysyłanie informacji na sklep o błędzie");
						try
						{
							string adres = Program.ProviderSklepowy.AdresWysylaniaBledow(zamowienie.Numer, ex.Message);
							Wywolania.WywolajStrone(adres, true);
							Program.Providerzy[Konfiguracja.Instancja.Prowajder].ZresetujProgram();
						}
						catch (Exception e1)
						{
							Log.Error(e1.Message, e1, true);
						}
						if (Konfiguracja.Instancja.PrzestanImportowacPoBledzie)
						{
							Log.Error("Przerywam import zamówień - wystąpił błąd");
							break;
						}
						continue;
					}

					//Wyslanie informcaji na provider o poprawnym imporcie
					Log.Tip("Wysyłanie informacji na sklep o poprawnym zapisaniu zamówienia");

					//Zapisujemy numer ostatnio zaimportowanego zamówienia
					Log.Tip("ustawienie ostatnie zamówienia na numer= " + zamowienie.Numer);
					// The last imported number is stored before the shop is told about the order.
					Konfiguracja.Instancja.OstatnieZaimportowaneZamowienieString = zamowienie.Numer;

					// An empty confirmation address skips the call. A reply equal to PobierzKlucz
					// for the number, or containing "success" or "ok" in any case, is logged as
					// correct; other replies do not change the flow.
					adresWywolania = Program.ProviderSklepowy.AdresPotwierdzeniaZamowienia(zamowienie.Numer, zamowienie.NowyDokument);
					if (!String.IsNullOrEmpty(adresWywolania))
					{
						var odp = Wywolania.WywolajStrone(adresWywolania, true);
						if (odp == Konfiguracja.Instancja.PobierzKlucz(zamowienie.Numer)
							|| odp.IndexOf("success", StringComparison.InvariantCultureIgnoreCase) > -1
							|| odp.IndexOf("ok", StringComparison.InvariantCultureIgnoreCase) > -1)
						{
							Log.Tip("Serwer zwrócił poprawną wartość");
						}

					}

					Log.StatusPerformStep(++licznikZamowien);
				}
				try
				{
					Program.Providerzy[Konfiguracja.Instancja.Prowajder].ZresetujProgram();
				}
				catch { }
				Log.Tip("Zakończono operację importu zamówień");
			}
			else
			{
				Log.Error("Nie znalezniono pliku z zamówieniami - brak zamówień");
			}
			// The import time is recorded even when no order file was found.
			Konfiguracja.Instancja.DataImportuZamowien = DateTime.Now.ToString();
			OdblokujPrzyciski();
			OdswiezDaty();
		}

		/// <summary>
		/// Throws on the first line with an empty symbol or a quantity of zero or less. Unless zero
		/// prices are allowed, it also throws when any of the four price and value fields is zero.
		/// Example: quantity 0 gives a message naming the symbol and 0.
		/// </summary>
		private static void WalidacjaZamowienia(ZamowienieGlobal zamowienie)
		{
			foreach (var towar in zamowienie.Towary)
			{
				if (String.IsNullOrEmpty(towar.Symbol))
				{
					throw new Exception("Brak symbolu produktu w zamówieniu!");
				}


				if (towar.Ilosc <= 0)
					throw new Exception(String.Format("Towar o symbolu: {0} ma nieprawidłową ilość: {1}", towar.Symbol, towar.Ilosc));

				if (!Konfiguracja.Instancja.DodajTowaryDoZamowieniaZZerowaCena)
				{
					if (towar.WartoscBrutto == 0 ||
						towar.WartoscNetto == 0 ||
						towar.CenaBrutto == 0 ||
						towar.CenaNetto == 0)
						throw new Exception(
							"W zamówieniu o ID " + zamowienie.Numer + " towar o symbolu " + towar.Symbol + " ma zerowe ceny");
				}
			}
		}

		/// <summary>
		/// Adds a delivery line only when the gross delivery cost is above zero; commas in the
		/// delivery name become dots before the symbol lookup. Net falls back to gross when zero,
		/// so gross 15 with net 0 gives CenaNetto 15. Without a symbol it throws, which fails the
		/// order.
		/// </summary>
		private static void DodajDostaweDoZamowienia(ZamowienieGlobal zamowienie)
		{
			if (zamowienie.Dostawa.KosztBrutto > 0)
			{
				var symbol = Helpers.Instancja.SymbolDostawy(zamowienie.Dostawa.Nazwa.Replace(",", "."), Program.ProviderSklepowy.Nazwa);
				if (!String.IsNullOrEmpty(symbol))
				{
					var towar = new Towar();
					towar.ProduktWewnetrzny = true;
					towar.Symbol = symbol;
					towar.CenaBrutto = zamowienie.Dostawa.KosztBrutto;
					towar.CenaNetto = zamowienie.Dostawa.KosztNetto == 0 ? zamowienie.Dostawa.KosztBrutto : zamowienie.Dostawa.KosztNetto;
					towar.WartoscNetto = towar.CenaNetto;
					towar.WartoscBrutto = towar.CenaBrutto;
					towar.JednostkaMiary = "szt.";
					towar.Ilosc = 1;
					towar.Dostawa = true;
					zamowienie.Towary.Add(towar);
				}
				else
					throw new Exception("Nie udało się dodać dostawy do zamówienia");
			}

		}

		/// <summary>
		/// Returns true when the caller must not run. An empty shop address with a loaded shop
		/// provider returns true at once, before the general hint about enabling modules is logged.
		/// </summary>
		public bool WalidacjaModułów()
		{
			bool blad = false;
			if (Program.ProviderSklepowy == null)
			{
				Log.Error("Nie załadowano żadnego modułu sklepowego.");
				blad = true;
			}
			if (Program.Providerzy.Count == 0)
			{
				Log.Error("Nie załadowano żadnego modułu księgowego.");
				blad = true;
			}

			if (String.IsNullOrEmpty(Konfiguracja.Instancja.AdresSklepu) 
				&& Program.ProviderSklepowy != null)
			{
				Log.Error(String.Format("Adres sklepu jest pusty. Wpisz poprawny adres sklepu w zakładce '{0}' w konfiguracji i spróbuj ponownie.", Program.ProviderSklepowy.Nazwa));
				return true;
			}
			if (blad)
				Log.Error("W konfiguracji programu włącz wybrane moduły.");

            return blad;
		}

		/// <summary>
		/// Resets all providers, ignoring errors, then tests the current provider's database and
		/// accounting settings. finally unlocks the controls even when a test throws, and the
		/// exception still propagates.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			ZablokujPrzyciski();
			try
			{
				foreach (var p in Program.Providerzy) p.Value.ZresetujProgram();
			}
			catch
			{
			}

			try
			{
				Program.Providerzy[Konfiguracja.Instancja.Prowajder].TestujKonfiguracjeBazaDanych();
				Program.Providerzy[Konfiguracja.Instancja.Prowajder].TestujKonfiguracjeSystemKsiegowy();
			}
			finally
			{
				OdblokujPrzyciski();
			}
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			Wyczyść();
		}

        /// <summary>
        /// Aborts the background thread and disposes every provider, ignoring errors. It then
        /// clears both provider references, so the sync flows cannot run afterwards.
        /// </summary>
        public void Wyczyść()
        {
            if (_watekWtle != null)
            {
                _watekWtle.Abort();
                _watekWtle = null;
            }
            foreach (var p in Program.Providerzy.Values)
            {
                try
                {
                    p.Dispose();
                }
                catch { }
            }
            Program.Providerzy = null;
            Program.ProviderSklepowy = null;
		}

		/// <summary>
		/// Centers the window on the primary screen's working area using the current size.
		/// </summary>
		private void WysrodkujForme()
		{
			this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Size.Width / 2 - this.Width / 2, Screen.PrimaryScreen.WorkingArea.Size.Height / 2 - this.Height / 2);
		}

		/// <summary>
		/// The check state drives both log visibility and TrybDebug. The explicit sizes set
		/// afterwards, 700x550 sizable or 500x331 fixed, override the height adjustment made first.
		/// </summary>
		private void logToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			Konfiguracja.Instancja.TrybDebug = log.Visible = Aplikacja_CzyWidocznyLog.Checked;

			if (log.Visible)
			{
				this.Height += log.Height;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.Width = 700;
				this.Height = 550;
				WysrodkujForme();
			}
			else
			{
				this.Height -= log.Height;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				this.Width = 500;
				this.Height = 331;
				WysrodkujForme();

			}
		}

		/// <summary>
		/// Re-runs Form1_Shown after the dialog closes, so the button text and visibility reflect
		/// the new settings.
		/// </summary>
		private void konfiguracjaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var dialog = new TabyKonfiguracji();
			dialog.ShowDialog();
			Form1_Shown(null, null);
		}

		/// <summary>
		/// Nothing runs while a background thread exists. Order import and the shop add-ons run on
		/// the calling thread, and an exception there unlocks the controls. The small package and
		/// status sync then run on a background thread only when multithreading is allowed and auto
		/// mode is off; in auto mode they run inline, so Form1_Shown closes only after everything
		/// ends.
		/// </summary>
		private void PrzyciskSynchronizuj_Click(object sender, EventArgs e)
		{
			Log.Czysc();
			if (_watekWtle == null)
			{
				try
				{
					ImportXML_Click();
					foreach (var dodatek in Program.ProviderSklepowy.ListaDodatkow())
					{
						dodatek.Uruchom();
					}
				}
				catch (Exception ex)
				{
					Log.Error("Nie udało się wykonać zadania z powodu błędu: " + ex.Message, ex, true);
					OdblokujPrzyciski();
				}

				if (Konfiguracja.Instancja.CzyMozeDzialacWWieluWatkach && !Program.AutoTryb)
				{
					_watekWtle = new Thread(new ThreadStart(() =>
					{
						WyslijMalaPaczke_Click();
						SynchronizujStatusy();
						_watekWtle = null;
					})) { IsBackground = true };
					_watekWtle.Start();
				}
				else
				{
					WyslijMalaPaczke_Click();
					SynchronizujStatusy();
				}
			}
		}

		/// <summary>
		/// After confirmation the full offer always runs with the setting check bypassed. It uses a
		/// background thread whenever multithreading is allowed, regardless of auto mode.
		/// </summary>
		private void wyślijPełneDaneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Wysłanie paczki z pełną ofertą może spowodować znaczące obciążenie połączenia oraz zakończyć się niepowodzeniem." +
				"Czy na pewno chcesz to zrobić?", "Ostrzeżenie", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				if (_watekWtle == null)
				{
					if (Konfiguracja.Instancja.CzyMozeDzialacWWieluWatkach)
					{
						_watekWtle = new Thread(new ThreadStart(() =>
						{
							WyslijDuzaPaczke_Click(true);
							_watekWtle = null;
						})) { IsBackground = true };
						_watekWtle.Start();
					}
					else
					{
						WyslijDuzaPaczke_Click(true);
					}
				}
		}

		/// <summary>
		/// Runs only when the shop supports order status sync and the setting is on. Each
		/// accounting provider that supports it supplies its fulfilled orders to the shop. An
		/// exception stops the remaining providers and is logged.
		/// </summary>
		private void SynchronizujStatusy()
		{
			try
			{
				if (Program.ProviderSklepowy.ObsługujeSynchronizacjęStatusówZamówień && Konfiguracja.Instancja.UstawieniaSynchronizacji.Contains(UstawieniaSynchronizacji.SynchronizujStatusyZamowien))
				{
					Log.Tip("Synchronizacja statusów zamówień");
					foreach (var p in Program.Providerzy)
					{
						if (p.Value.ObsługujeSynchronizacjęStatusówZamówień)
						{
							List<ZamowienieGlobal> zamowienia;
							zamowienia = p.Value.PobierzZrealizowaneZamowienia();

							Program.ProviderSklepowy.ZmienStatusyZamowien(zamowienia);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error("Wystąpił błąd przy synchronizowaniu statusów: " + ex.Message, ex, true);
			}
		}

		private void wyjścieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("https://sydemex.example/");
		}

		private void TrialInfo_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// In debug mode, checking the log item triggers the log handler's resize. An empty button
		/// text from the configuration hides the sync button.
		/// </summary>
		private void Form1_Shown(object sender, EventArgs e)
		{
			if (Konfiguracja.Instancja.Debug) Aplikacja_CzyWidocznyLog.Checked = true;
			
			string tekst = Konfiguracja.Instancja.PobierzOpcjeSynchronizacjiDlaPrzycisku();
			if (String.IsNullOrEmpty(tekst))
				PrzyciskSynchronizuj.Visible = false;
			else
			{
				PrzyciskSynchronizuj.Text = tekst;
				PrzyciskSynchronizuj.Visible = true;
			}

			if (!Program.AutoTryb && !Program.BrakWsparcia)
			{
				jestDostępnaAktualizacjaToolStripMenuItem.Visible = false;
			}

			// Auto mode runs the whole synchronization on open, then closes the window.
			if (Program.AutoTryb)
			{
				PrzyciskSynchronizuj_Click(null, null);
				Close();
			}
		}

		private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Opens the service menu to the right of the window, shifting the main window left by half
		/// the menu's width.
		/// </summary>
		private void menuSerwisoweToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var menu = new SynchronizatorECommerce2Ksiegowy.GUI.Menu_testowe(this);
			menu.Height = this.Height - 5;
			
			this.Location = new Point(this.Location.X - menu.Width / 2, this.Location.Y);
			menu.Location = new Point(this.Location.X + this.Width, this.Location.Y);
			menu.Show();
		}

		/// <summary>
		/// Flips the check mark and stores the result as TrybDEMO.
		/// </summary>
		private void trybDEMOToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			menuItem.Checked = !menuItem.Checked;
			Konfiguracja.Instancja.TrybDEMO = menuItem.Checked;
		}

		/// <summary>
		/// Fires every 900000 ms, which is 15 minutes, and does nothing in auto mode. The timer is
		/// stopped while the countdown dialog is open. An Abort result closes the window; any other
		/// result restarts the timer. Debug mode only logs instead of showing the dialog.
		/// </summary>
		private void timerWylaczania_Tick(object sender, EventArgs e)
		{
			if (!Program.AutoTryb)
			{
				if (Konfiguracja.Instancja.Debug) Log.Tip("Zatrzymanie timera");
				timerWylaczania.Enabled = false;
				timerWylaczania.Stop();
				if (Konfiguracja.Instancja.Debug)
				{
					Log.Tip("Pokazanie okna odliczania do zamknięcia zostało ZABLOKOWANE - wersja w trybie DEBUG");
				}
				else
				{
					var form = new OdliczanieDoZamkniecia();
					if (form.ShowDialog() == DialogResult.Abort)
					{
						Close();
						return;
					}
					Log.Tip("Ponowne uruchomienie timera");
					timerWylaczania.Enabled = true;
					timerWylaczania.Start();
				}
			}
		}

		/// <summary>
		/// CheckOnClick has already flipped Checked when Click runs, so the new state is stored.
		/// </summary>
		private void wyślijNumerDokNaSklepToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Konfiguracja.Instancja.WyslijNumerDokumentuNaSklep = wyślijNumerDokNaSklepToolStripMenuItem.Checked; 
		}

		/// <summary>
		/// Opens the profiles folder by starting a process on its path.
		/// </summary>
		private void katalogProfiluToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var path = Konfiguracja.Instancja.KatalogProfili;
			var pi = new System.Diagnostics.ProcessStartInfo(path);
			var process = new System.Diagnostics.Process();
			process.StartInfo = pi;
			process.Start();
		}

		/// <summary>
		/// After confirmation, downloads the installer into the program folder as instalator.msi,
		/// starts it and exits. If the download fails, nothing further happens.
		/// </summary>
		private void jestDostępnaAktualizacjaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Jest dostępna aktualizacja programu melrolio do nowszej wersji. Czy chcesz ją pobrać i zainstalować?", "Dostępna aktualizacja", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				var urlInstalatora = Helpers.Instancja.PobierzLinkDoInstalatora();
				var pathInstalatora = Konfiguracja.Instancja.KatalogProgramu +"instalator.msi";

				var pobrano = Wywolania.PobierzPlik(urlInstalatora, pathInstalatora);
                if (pobrano)
                {
					MessageBox.Show("Pobieranie ukończone. Za chwile nastąpi uruchomienie instalatora.","Aktualizacja");
					var pi = new ProcessStartInfo(pathInstalatora);
					Process.Start(pi);
					Application.Exit();
				}
			}
		}

		private void pictureBoxBanner_Click(object sender, EventArgs e)
		{

		}

		private void Form1_Load(object sender, EventArgs e)
		{
			
		}

		private void Aplikacja_StatusZadania_Click(object sender, EventArgs e)
		{

		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}
	}
}
