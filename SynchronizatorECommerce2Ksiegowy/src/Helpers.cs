/*
 * Shared helper singleton for the shop-to-accounting synchronizer. It builds the licence request
 * and decrypts licence server replies, parses order and product XML into ZamowienieGlobal and
 * Towar objects, writes the full and short product XML files for the shop, and uploads those files
 * and product photos over FTP before calling the shop's import address. Reading goes through
 * PobierzTowarZXML for every product element, while ZapiszTowary and ZapiszTowaryMaly change the
 * Towar objects they format (net prices, descriptions, photo names). Settings come from
 * Konfiguracja.Instancja and the providers registered in Program, so both must be loaded before
 * most methods run. Payment and delivery mappings are stored as 'key,value;key,value' strings read
 * with SlownikZeStringa, and unmapped names can open mapping dialogs unless the program runs in
 * automatic mode.
 */
using HtmlAgilityPack;
using Evrotec.Licencje.Model;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Resources;
using System.IO;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Mail;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using SynchronizatorECommerce2Ksiegowy.Wspolne;
using System.Management;
using SynchronizatorECommerce2Ksiegowy.Formatki;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Threading;
using System.Web;

namespace SynchronizatorECommerce2Ksiegowy
{
	/// <summary>
	/// Used through the static Instancja. Its instance fields are caches and helpers shared by
	/// every caller: regexes, one Random, lazy lists and the MAC list.
	/// </summary>
	public class Helpers
	{
		/// <summary>
		/// Created when the type is first used. The Instancja setter lets another instance take its
		/// place, for example a subclass that overrides the virtual PobierzEnumDlaTypu.
		/// </summary>
		private static Helpers _instancja = new Helpers();
		/// <summary>
		/// Four groups of exactly 3, 2, 2 and 3 digits. The lazy '?' after a fixed count changes
		/// nothing, so a match needs ten consecutive digits.
		/// </summary>
		private Regex nipRegex = new Regex(@"(\d{3}?)(\d{2}?)(\d{2}?)(\d{3}?)", RegexOptions.Compiled);

		public static Helpers Instancja
		{
			get { return Helpers._instancja; }
			set { Helpers._instancja = value; }
		}

		#region LICENCJONOWANIE

		/// <summary>
		/// Collects machine, accounting and provider data into a LicencjeModel for the licence
		/// service. With oczysc, every text goes through OczyscDaneDlaAPI, so values arrive
		/// trimmed, without slashes and percent-escaped. With pobierzNIP, the tax number comes from
		/// the first provider. Any failure there, including an empty provider list, is rethrown as
		/// LicencjeWyjatek, and an empty tax number stops the method the same way.
		/// </summary>
		public LicencjeModel StworzObiektLicencji(string mac, bool oczysc = true, bool pobierzNIP = true)
		{
			// Making the first provider current also affects PobierzTowarZXML, which uses
			// Prowajder for products that have no 'provider' element.
			if (Program.Providerzy != null && Program.Providerzy.Any())
			{
				Konfiguracja.Instancja.Prowajder = Program.Providerzy.First().Key;
			}

			// Without a shop provider both values are a single space, which cleaning trims to an
			// empty string; without cleaning the space is kept. The shop name is upper-cased
			// before it is appended to the module list below.
			string adresWWW = Program.ProviderSklepowy != null ? OczyscDaneDlaAPI(Program.ProviderSklepowy.Nazwa.ToUpper(), oczysc) : " ";
			string programAdres = Program.ProviderSklepowy != null ? OczyscDaneDlaAPI(Program.ProviderSklepowy.AdresSprawdzanieLicencjiSklepu(), oczysc) : " ";

			String wersja = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			mac = OczyscDaneDlaAPI(mac, oczysc);
			string nazwaKomputera = OczyscDaneDlaAPI(Environment.MachineName, oczysc);
            string podmiot = OczyscDaneDlaAPI(Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych, oczysc);
            string uzytkownik = OczyscDaneDlaAPI(Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego, oczysc);
			// The database login wins. The accounting user name is used only when the cleaned
			// login is empty.
			if (string.IsNullOrEmpty(uzytkownik))
				uzytkownik = OczyscDaneDlaAPI(Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, oczysc);

			string programNazwa = "Sync";
			string moduly = "";
			string nip = "";

			if (pobierzNIP)
			{
				try
				{
					nip = Program.Providerzy.First().Value.GetNIP();
				}
				catch (Exception ex)
				{
					throw new LicencjeWyjatek("Wystąpił błąd sprawdzania nr NIP: " + ex.Message, ex);
				}

				if (String.IsNullOrEmpty(nip))
				{
					throw new LicencjeWyjatek("Nip jest pusty - przerywam działanie");
				}

				nip = OczyscDaneDlaAPI(nip, oczysc);
			}

			// Builds 'name;' for each provider and then appends the shop name. Providers A and B
			// with shop S give 'A;B;S', which cleaning escapes to 'A%3BB%3BS'.
			foreach (var providerBaza2Module in Program.Providerzy)
			{
				string nazwa = providerBaza2Module.Value.Nazwa;
				moduly += $"{nazwa};";
			}

			if (!string.IsNullOrEmpty(adresWWW))
				moduly += adresWWW;

			moduly = OczyscDaneDlaAPI(moduly, oczysc);

			LicencjeModel obiekt = new LicencjeModel()
			{
				AdresWWW = programAdres,
				MAC = mac,
				Moduly = moduly,
				NIP = nip,
				NazwaKomputera = nazwaKomputera,
				Podmiot = podmiot,
				ProgramNazwa = programNazwa,
				Uzytkownik = uzytkownik,
				Wersja = wersja,
			};

			return obiekt;
		}

		public string OczyscDaneDlaAPI(string dane, bool oczysc)
		{
			if (!oczysc)
				return dane;

			dane = dane.Trim();
			if (string.IsNullOrEmpty(dane))
				return dane;

            dane = dane.Replace("http://", "").Replace("/", "");
            dane = Uri.EscapeDataString(dane);
			return dane;
		}

		/// <summary>
		/// Pomocniczo realizuje połączenie do systemu licencji i wysyłanie danych
		/// </summary>
		/// <param name="metoda">Metoda usługi</param>
		/// <param name="parametryUrl">Parametry adresu</param>
		/// <param name="doWyslania">Zdarzenie do wysłania</param>
		public string PrzygotujZadanie(string metoda, object parametryUrl, ZdarzenieWystapienieBledu doWyslania = null)
		{
			// With an event object, it POSTs the object as JSON to metoda relative to
			// AdresLicencji and blocks on the result. The returned text is
			// HttpResponseMessage.ToString(), which summarises status and headers and does not
			// include the response body. Without an event, it sends a blocking GET to the
			// full-status path under AdresLicencji and returns the body read to the end; HTTP
			// error statuses surface as WebException from GetResponse.
			if (doWyslania != null)
			{
				//przygotowanie zadania do usługi
				HttpClient client = new HttpClient();
				client.BaseAddress = new Uri(Konfiguracja.Instancja.AdresLicencji);
				client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

				MediaTypeFormatter formater = new JsonMediaTypeFormatter();
				ObjectContent<ZdarzenieWystapienieBledu> content = new ObjectContent<ZdarzenieWystapienieBledu>(doWyslania, formater);

				HttpResponseMessage response = client.PostAsync(metoda, content).Result;
				return response.ToString();
			}
			else
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Konfiguracja.Instancja.AdresLicencji + "/licencje/PelnyStatusLicencji/");

				req.Accept = "application/json";
				req.ContentType = "application/x-www-form-urlencoded";
				req.Method = "GET";

                string content;
				using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
				{
					using (Stream respStream = resp.GetResponseStream())
					{
						if (respStream == null)
							throw new InvalidOperationException("Nie udało się pobrać odpowiedzi z serwera");
						
						using (StreamReader rdr = new StreamReader(respStream))
						{
							content = rdr.ReadToEnd();
						}
					}
				}
				return content;
			}
		}

		/// <summary>
		/// Funkcja odkodowuje tekst zakodowany algorytmem Rijndael
		/// </summary>
		/// <param name="dane">Dane, które otrzymał program z serwera autoryzacji haseł</param>
		/// <param name="ziarno">Słowo używane do odkodowania</param>
		/// <returns></returns>
		public string Dekodowanie(string dane, string ziarno)
		{
			// Expects Base64 text, optionally wrapped in double quotes as a JSON string would be.
			// Its bytes are a 4-byte length, that many IV bytes, then the ciphertext. The key
			// comes from Rfc2898DeriveBytes, with the combined string as the password and the
			// ASCII bytes of ziarno as the salt, so both sides need the same ziarno and password
			// string. A wrong key or corrupted data ends in a CryptographicException from the
			// decrypting stream; malformed Base64 ends in a FormatException.
			if (string.IsNullOrEmpty(dane))
				throw new Exception("Brak danych do kodowania");

			if (string.IsNullOrEmpty(ziarno))
				throw new Exception("Brak hasła do kodowania");
			
			dane = dane.Trim('"');
			// The password includes DateTime.Now as year plus day of month ('yyyydd', no month).
			// Text encrypted under a different day number or year derives a different key and will
			// not decrypt.
			string salt = "sync" + DateTime.Now.ToString("yyyydd") + ziarno + "HASLO_PLACEHOLDER";
			RijndaelManaged RijndaelCipher = null;
			byte[] encryptedData = Encoding.ASCII.GetBytes(ziarno);
			string dataoutput;

			// Rfc2898DeriveBytes rejects salts shorter than eight bytes, so a short ziarno is
			// padded with zero bytes. A 5-character seed gets three zeros appended.
			if (encryptedData.Length < 8)
			{
				List<byte> llist = encryptedData.ToList();
				for (int i = 0; i < (8 - encryptedData.Length); i++)
				{
					llist.Add(Convert.ToByte(0));
				}
				encryptedData = llist.ToArray();
			}

			try
			{
				Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(salt, encryptedData);
				byte[] encryptedBytes = Convert.FromBase64String(dane);
				using (MemoryStream encryptedStream = new MemoryStream(encryptedBytes))
				{
					RijndaelCipher = new RijndaelManaged();
					// RijndaelManaged defaults to a 256-bit key, so 32 bytes are taken from the
					// derivation. Mode and padding stay at their defaults (CBC, PKCS7) and must
					// match the encrypting side.
					RijndaelCipher.Key = SecretKey.GetBytes(RijndaelCipher.KeySize / 8);
					// Reading the IV moves the stream past the length prefix and the IV, so the
					// CryptoStream created next starts exactly at the ciphertext.
					RijndaelCipher.IV = ReadByteArray(encryptedStream);
					ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(RijndaelCipher.Key, RijndaelCipher.IV);
					using (CryptoStream cryptoStream = new CryptoStream(encryptedStream, Decryptor, CryptoStreamMode.Read))
					{
						using (StreamReader srDecrypted = new StreamReader(cryptoStream))
						{
							dataoutput = srDecrypted.ReadToEnd();
						}
					}
				}
			}
			finally
			{
				// Clear releases the cipher and its key material whether decryption succeeded or
				// threw.
				if (RijndaelCipher != null)
					RijndaelCipher.Clear();
			}
			return dataoutput;
		}

		/// <summary>
		/// Reads a length-prefixed block: four bytes decoded by BitConverter in the machine's byte
		/// order, then exactly that many bytes. Either short read throws; a prefix of 16 followed
		/// by only 10 bytes fails the second check. One Read call per part is enough here because
		/// the caller passes a MemoryStream.
		/// </summary>
		private byte[] ReadByteArray(Stream s)
		{
			byte[] rawLength = new byte[sizeof(int)];
			if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
			{
				throw new SystemException("Stream did not contain properly formatted byte array");
			}

			byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
			if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
			{
				throw new SystemException("Did not read byte array properly");
			}

			return buffer;
        }

        #endregion

        #region GENEROWANIE I PRZETWARZANIE XML

        /// <summary>
        /// Round-trips the file through HtmlAgilityPack's tolerant parser and overwrites it in
        /// place, so the strict XElement.Load that follows gets the parser's rewritten markup. The
        /// file on disk changes even if the later parse fails.
        /// </summary>
        public void PoprawPlikXML(string nazwaPliku)
		{
			HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
			doc.Load( nazwaPliku);
            doc.Save(nazwaPliku);
        }

		/// <summary>
		/// Parses every 'zamowienie' element into a ZamowienieGlobal. Optional fields sit in
		/// try/catch blocks that log and keep defaults. Fields read outside those blocks are
		/// required: numer, kwota_brutto, klient with its address parts and imie_nazwisko, and the
		/// children of adres_dostawy when it is present. An exception inside one order skips and
		/// logs only that order, and the others continue in file order.
		/// </summary>
		public List<ZamowienieGlobal> PobierzZamowieniaXML(string nazwaPliku)
		{
            PoprawPlikXML(nazwaPliku);
            List<ZamowienieGlobal> ret = new List<ZamowienieGlobal>();
			XElement zam = XElement.Load(nazwaPliku);
			foreach (XElement e in zam.Descendants("zamowienie"))
			{
				try
				{
                    ZamowienieGlobal zamowienie = new ZamowienieGlobal() { Numer = e.Element("numer").Value.Trim() };
					Log.Tip("Czytanie zamówienia z pliku - " + zamowienie.Numer);

					// Incremental mode skips an order whose number parses as an integer and is not
					// above OstatnieZaimportowaneZamowienie. With 120 stored, '118' and '120' are
					// skipped and '121' is read. Non-numeric numbers such as 'A-5' are always
					// read.
					if (Konfiguracja.Instancja.PobierajWszystkieZamowienia == false)
					{
						int nr;
						if (int.TryParse(zamowienie.Numer, out nr))
						{
							int nrCfg = Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie;
							if (nr <= nrCfg)
							{
								Log.Tip("Omijanie zamówienia - było już improtowane - ustawienie OstatnieZaimportowaneZamowienie");
								continue;
							}
						}
					}
					try
					{
						// Convert.ToDateTime parses with the current culture. A missing element or
						// unparsable text only logs and leaves Data at its default.
						zamowienie.Data = Convert.ToDateTime(e.Element("data").Value);
					}
					catch
					{
						Log.Tip("Brak elementu data w zamówieniu", false, true);
					}

					try
					{
						// Only the exact text '1' turns updating on. Any other value, or a missing
						// element, leaves it false.
						zamowienie.AktualizujZamowienie = e.Element("aktualizuj_zamowienie").Value == "1";
					}
					catch
					{
						zamowienie.AktualizujZamowienie = false;
						Log.Tip("Brak elementu aktualizuj_zamowienie w zamówieniu", false, true);
					}

					if (e.Element("magazyn_docelowy") != null)
						zamowienie.SymbolMagazynu = e.Element("magazyn_docelowy").Value;
					
					if (e.Element("kategoria") != null)
                        zamowienie.Kategoria = e.Element("kategoria")?.Value.Trim();
					// kwota_brutto is required: if it is missing, the read throws outside any
					// local catch and the whole order is skipped. kwota_netto below falls back to
					// 0 instead.
					zamowienie.KwotaBrutto = e.Element("kwota_brutto").Value.ParserPrzecinekKropka();
					
					try
					{
						zamowienie.KwotaNetto = e.Element("kwota_netto").Value.ParserPrzecinekKropka();
					}
					catch
					{
						zamowienie.KwotaNetto = 0;
					}

					#region KLIENT

					// klient is required. If the element is missing, k is null; the guarded id
					// read survives, but the next unguarded access throws and the order is
					// skipped.
					XElement k = e.Element("klient");
					zamowienie.Klient = new Klient();
                    try
                    {
                        zamowienie.Klient.ID = Convert.ToInt32(k.Element("id").Value);
                    }
                    catch {
                        Log.Tip($"Brak elementu klient id w zamówieniu. XML element zamowienia: {k}",true,false);
                    }
					

					if (k.Element("firma") != null)
					{
						zamowienie.Klient.Firma = ReplaceHexadecimalSymbols(k.Element("firma").Value.Trim());
					}

					if (k.Element("nip") != null)
					{
						// Dashes and spaces are removed, so '123-45 67-890' is stored as
						// '1234567890'.
						zamowienie.Klient.NIP = k.Element("nip").Value.Replace("-", "").Replace(" ", "").Trim();
					}

					// The street comes from 'ulica' when present, otherwise from the whole 'adres'
					// element. If neither exists, the second read throws and the order is skipped.
					zamowienie.Klient.Adres = new Adres();
                    //naszym celem jest zeby w firmie byl inny adres ulica , a w adresie reszta

                    if (k.Element("ulica")!=null)
                        zamowienie.Klient.Adres.Ulica = ReplaceHexadecimalSymbols(k.Element("ulica").Value.Trim());
                    else
                        zamowienie.Klient.Adres.Ulica = ReplaceHexadecimalSymbols(k.Element("adres").Value.Trim());
					
					if (k.Element("nr_budynku") != null)
						zamowienie.Klient.Adres.NrDomu = ReplaceHexadecimalSymbols(k.Element("nr_budynku").Value.Trim());
					
					if (k.Element("nr_mieszkania") != null)
						zamowienie.Klient.Adres.NrLokalu = ReplaceHexadecimalSymbols(k.Element("nr_mieszkania").Value.Trim());
					
					// The postal code is read from 'kod_pocztowy' and, failing that, from
					// 'kod_poczt'. If both are missing, the fallback throws and the order is
					// skipped.
					try
					{
						zamowienie.Klient.Adres.KodPocztowy = k.Element("kod_pocztowy").Value.Trim();
					}
					catch
					{
						zamowienie.Klient.Adres.KodPocztowy = k.Element("kod_poczt").Value.Trim();
					}
					if (k.Element("miasto") != null)
					{
						zamowienie.Klient.Adres.Miasto = ReplaceHexadecimalSymbols(k.Element("miasto").Value.Trim());
					}
					if (k.Element("panstwo") != null)
					{
						zamowienie.Klient.Adres.Panstwo = ReplaceHexadecimalSymbols(k.Element("panstwo").Value.Trim());
					}
					if (k.Element("email") != null)
					{
						zamowienie.Klient.Adres.Email = ReplaceHexadecimalSymbols(k.Element("email").Value.Trim());
					}

					try
					{
						zamowienie.Klient.Adres.Telefon = ReplaceHexadecimalSymbols(k.Element("telefon").Value.Trim());
					}
					catch
					{
						zamowienie.Klient.Adres.Telefon = "";
						Log.Tip("Brak elementu telefon w zamówieniu", false, true);
					}
					// imie_nazwisko is read without a guard, so an order lacking it is skipped.
					zamowienie.Klient.ImieNazwisko = ReplaceHexadecimalSymbols(k.Element("imie_nazwisko").Value.Trim());

					#endregion

					//adres dostawy
					XElement ad = e.Element("adres_dostawy");
					// When adres_dostawy exists, nazwa, ulica, kod_pocztowy, miasto, panstwo,
					// email and telefon are all required; only the building and flat numbers are
					// optional. Without the element, AdresDostawy stays null, which
					// ParserUwagDoZamowienia handles with null-conditional access.
					if (ad != null)
					{
						zamowienie.AdresDostawy = new Adres();
						zamowienie.AdresDostawy.Nazwa = ReplaceHexadecimalSymbols(ad.Element("nazwa").Value.Trim());
						zamowienie.AdresDostawy.Ulica = ad.Element("ulica").Value.Trim();
                        zamowienie.AdresDostawy.Ulica = ReplaceHexadecimalSymbols(zamowienie.AdresDostawy.Ulica);
                        if (ad.Element("nr_budynku") != null)
							zamowienie.AdresDostawy.NrDomu = ad.Element("nr_budynku").Value.Trim();
						if (ad.Element("nr_mieszkania") != null)
							zamowienie.AdresDostawy.NrLokalu = ad.Element("nr_mieszkania").Value.Trim();
						zamowienie.AdresDostawy.KodPocztowy = ad.Element("kod_pocztowy").Value.Trim();
						zamowienie.AdresDostawy.Miasto = ReplaceHexadecimalSymbols(ad.Element("miasto").Value.Trim());
						zamowienie.AdresDostawy.Panstwo = ad.Element("panstwo").Value.Trim();
						zamowienie.AdresDostawy.Email = ReplaceHexadecimalSymbols(ad.Element("email").Value.Trim());
						zamowienie.AdresDostawy.Telefon = ReplaceHexadecimalSymbols(ad.Element("telefon").Value.Trim());
					}
					//sposób dostawy
					XElement s = e.Element("wysylka");
					
					// Dostawa is always created. If 'wysylka' is missing, s is null and each
					// guarded read below throws inside its own try, so the result is only log
					// lines, with name and costs at their defaults.
					zamowienie.Dostawa = new Wysylka();
                    
                    try
                    {
                        zamowienie.Dostawa.Nazwa = ReplaceHexadecimalSymbols( s.Element("nazwa").Value.Trim());
                    }
					catch
					{
						Log.Tip("Brak elementu wysyłka > nazwa w zamówieniu", false, true);
					}

					try
					{
						zamowienie.Dostawa.KosztBrutto = s.Element("brutto").Value.ParserPrzecinekKropka();
					}
					catch
					{
						Log.Tip("Brak elementu wysyłka > brutto w zamówieniu", false, true);
					}

					try
					{
						zamowienie.Dostawa.KosztNetto = s.Element("netto").Value.ParserPrzecinekKropka();
					}
					catch
					{
						Log.Tip("Brak elementu wysyłka > netto w zamówieniu", false, true);
					}

					// PŁATNOŚĆ

					try
					{
						zamowienie.PlatnoscNazwa = e.Element("platnosc_nazwa").Value.Trim();
					}
					catch
					{
						Log.Tip("Brak elementu platnosc_nazwa w zamówieniu", false, true);
					}
					
					try
					{
                        zamowienie.Uwagi = ReplaceHexadecimalSymbols(e.Element("uwagi").Value.Trim());
					}
					catch
					{
						zamowienie.Uwagi = "";
						Log.Tip("W zamówieniu brakuje uwag!", false, true);
					}
					
					try
					{
						// An empty payment date is ignored silently, unparsable text is logged as
						// an error, and a missing element is logged as a tip. In each case
						// DataPlatnosci is left unset.
						string dataplatnosci = e.Element("platnosc_data").Value.Trim();
						if (!string.IsNullOrEmpty(dataplatnosci))
						{
							
							DateTime dt = DateTime.MinValue;
							if (DateTime.TryParse(dataplatnosci, out dt))
							{
								zamowienie.DataPlatnosci = dt;
							}
							else
							{
								Log.Error("Nie udało się odczytać daty płatności z ciągu: "+dataplatnosci);
							}
						}
					}
					catch
					{
						Log.Tip("W zamówieniu brakuje elementu platnosc_data", false, true);
					}
					
					
					try
					{
						zamowienie.TypDokumentu = e.Element("typ_dokumentu").Value.Trim();
					}
					catch
					{
						Log.Tip("W zamówieniu brakuje elementu typ_dokumentu", false, true);
					}

					// Descendants finds 'produkt' at any depth inside the order. Each one is
					// parsed by the same PobierzTowarZXML used for product files.
					var prodkty = e.Descendants("produkt");
					zamowienie.Towary = new List<Towar>(prodkty.Count());

					foreach (var prod in prodkty)
					{
						Towar t = PobierzTowarZXML(prod);
						zamowienie.Towary.Add(t);
					}

					ret.Add(zamowienie);
				}
				catch (Exception ex)
				{
					// Any exception above, including one from PobierzTowarZXML, drops this order
					// only.
					Log.Tip("Omijanie zamówienia z powodu błędów: " + ex.Message, false, false);
				}
			}

			return ret;
		}

        /// <summary>
        /// Reads towary.xml from the selected profile folder. KatalogWybranegoProfilu must end with
        /// a path separator because the file name is appended directly.
        /// </summary>
        public DictionaryExt<int,Towar> ListaTowarowXML()
        {
            return ListaTowarowXML(Konfiguracja.Instancja.KatalogWybranegoProfilu + @"towary.xml");
        }

        /// <summary>
        /// The argument is treated as a file path when such a file exists, and otherwise parsed as
        /// XML text, so a mistyped path shows up as an XML parse error. Only direct 'produkt'
        /// children of the root are read, unlike ListaTowarowMałyXML, which searches all depths.
        /// Products without a numeric id are logged and dropped; the rest are keyed by id.
        /// </summary>
        public DictionaryExt<int, Towar> ListaTowarowXML(string nazwaPlikulubZawartosc)
        {
            DictionaryExt<int, Towar> ret = new DictionaryExt<int, Towar>();
            XElement prodz = null;
            if (File.Exists(nazwaPlikulubZawartosc))
                prodz = XElement.Load(nazwaPlikulubZawartosc);
            else
                prodz = XElement.Parse(nazwaPlikulubZawartosc);

            var produkty = prodz.Elements("produkt").ToList();

            Int32 cnt = 0;
            Log.StatusMax(produkty.Count);
            Log.Tip("Budowanie towarów w pamięci. Ilość pobranych produktów: " + produkty.Count);

            foreach (XElement prod in produkty)
            {
                Towar t = PobierzTowarZXML(prod);

                if (t.ID.HasValue)
                    ret.Add(t.ID.Value, t, true);
                else
                    Log.Error($"Towar o symbolu {t.Symbol} nie ma liczbowego identyfikatora i nie zostanie wczytany.");

                // Progress is reported every tenth product, so 25 products give steps at 10 and
                // 20. No final step for the remainder is reported here.
                if ((cnt += 1) % 10 == 0)
                {
                    Log.StatusPerformStep(cnt);
                }
            }

            return ret;
        }

        /// <summary>
        /// Maps one 'produkt' element onto a Towar and fills defaults for missing elements, so the
        /// writers later find non-null collections and names. 'indeks' is mandatory: without it
        /// Value throws, which aborts the caller's loop or skips the enclosing order. Duplicate
        /// warehouse names, duplicate children under 'opisy' and duplicate 'zdjecieHttp' names
        /// throw from Dictionary.Add in the same way.
        /// </summary>
        private Towar PobierzTowarZXML(XElement prod)
        {
            Towar t = new Towar();
            #region ID
            // A missing or non-numeric id leaves ID null, and the list builders then drop the
            // product.
            try
            {
                t.ID = Convert.ToInt32(prod.Element("id").Value);
            }
            catch
            {
            }
            #endregion
            t.Symbol = prod.Element("indeks").Value.Trim();
            if (prod.Element("provider") != null)
            {
                t.Provider = prod.Element("provider").Value.Trim();
            }
            else
            {
                t.Provider = Konfiguracja.Instancja.Prowajder;
            }
            #region CENA

            // Price elements are tried in order: cena_netto before netto, cena_brutto before
            // brutto. In order lines, netto_jedn and brutto_jedn below can override these again.
            if (prod.Element("cena_netto") != null)
            {
                t.CenaNetto = prod.Element("cena_netto").Value.ParserPrzecinekKropka();
            }
            else if (prod.Element("netto") != null)
            {
                t.CenaNetto = prod.Element("netto").Value.ParserPrzecinekKropka();
            }

            if (prod.Element("cena_brutto") != null)
            {
                t.CenaBrutto = prod.Element("cena_brutto").Value.ParserPrzecinekKropka();
            }
            else if (prod.Element("brutto") != null)
            {
                t.CenaBrutto = prod.Element("brutto").Value.ParserPrzecinekKropka();
            }

            //prezentacja i wysyłka ceny promocyjne 12.09.2012

            if (prod.Element("cena2_netto") != null)
            {
                t.CenaPromocyjnaNetto = prod.Element("cena2_netto").Value.ParserPrzecinekKropka();
            }
            else
            {
                t.CenaPromocyjnaNetto = 0;
            }

            if (prod.Element("cena2_brutto") != null)
            {
                t.CenaPromocyjnaBrutto = prod.Element("cena2_brutto").Value.ParserPrzecinekKropka();
            }
            else
            {
                t.CenaPromocyjnaBrutto = 0;
            }

            #endregion

            #region ilosci

            // wysłaliśmy w zamówieniu ilosc, natomiast jeśli jest magazyn to nie używamy tego pola, jak nie ma
            // to pobierz i pozostaw
            // 28.03.2013
            if (prod.Element("ilosc") != null && prod.Element("ilosc").Element("magazyn") == null)
            {
                // The plain quantity is used only when 'ilosc' has no 'magazyn' child. Otherwise
                // each 'magazyn' with 'nazwa' and 'ilosc' becomes an entry in MagazynyStan, keyed
                // by name.
                t.StanDostepnyTowaru = prod.Element("ilosc").Value.ParserPrzecinekKropka();
            }
            else
            {
                var magazyn = prod.Elements("ilosc").Elements("magazyn").ToList();
                if (magazyn != null && magazyn.Count > 0)
                {
                    t.MagazynyStan = new Dictionary<string, decimal>();
                    foreach (var m in magazyn)
                    {
                        t.MagazynyStan.Add(m.Element("nazwa").Value, m.Element("ilosc").Value.ParserPrzecinekKropka());
                    }
                }
            }
            #endregion

            #region NAZWA

            if(prod.Element("nazwa")!=null)
            {
                t.NazwaTowaru = prod.Element("nazwa").Value.Replace("\"", "");
            }
            #endregion

            // Ilosc copies the plain quantity only when no warehouse breakdown was found; with
            // warehouses it is left unset.
            if (t.MagazynyStan == null && prod.Element("ilosc") != null)
            {
                t.Ilosc = prod.Element("ilosc").Value.ParserPrzecinekKropka();
            }
            // In order lines, netto_jedn and brutto_jedn are unit prices and netto and brutto are
            // line totals. netto_jedn 10 with netto 30 gives CenaNetto 10 and WartoscNetto 30.
            // When only 'netto' exists, it becomes both the price above and the line value here.
            if (prod.Element("netto_jedn") != null)
            {
                t.CenaNetto = prod.Element("netto_jedn").Value.ParserPrzecinekKropka();
            }
            if (t.CenaNetto > 0 && prod.Element("netto") != null)
            {
                t.WartoscNetto = prod.Element("netto").Value.ParserPrzecinekKropka();
            }
            if (prod.Element("brutto_jedn") != null)
            {
                t.CenaBrutto = prod.Element("brutto_jedn").Value.ParserPrzecinekKropka();
            }
            if (t.CenaBrutto > 0 && prod.Element("brutto") != null)
            {
                t.WartoscBrutto = prod.Element("brutto").Value.ParserPrzecinekKropka();
            }

            if (prod.Element("kategoria") != null)
            {
                t.NazwaGrupy = prod.Element("kategoria").Value;
            }

            if (prod.Element("opis") != null) { t.Opis = prod.Element("opis").Value; }
            else
                t.Opis = "";

            if (prod.Element("jednostka") != null)
            {
                t.JednostkaMiary = prod.Element("jednostka").Value;
            }
            else
                t.JednostkaMiary = "szt.";


            //jednostki miary
            if (prod.Element("jednostka_miary") != null)
            {
                XElement jm = prod.Element("jednostka_miary");
                //sprawdz czy posiada wszystkie. bo jesli uzytkownik nie ma wlaczonych produktow z jnym wyborem
                // jednostki to przeslemy zwykle jednostki miary
                if (jm != null &&
                    jm.Element("nazwa") != null &&
                    jm.Element("jednostka_podstawowa") != null &&
                    jm.Element("przelicznik") != null)
                {
                    t.JednostkiMiary = new List<JednostkiMiary>();
                    JednostkiMiary j = new JednostkiMiary();
                    j.Nazwa = jm.Element("nazwa").Value;
                    j.JednostkaPodstawowa = jm.Element("jednostka_podstawowa").Value;
                    j.Przelicznik = jm.Element("przelicznik").Value;
                    t.JednostkiMiary.Add(j);
                }
            }

            if (prod.Element("waga") != null)
            {
                t.Masa = prod.Element("waga").Value.ParserPrzecinekKropka();
            }

            if (prod.Element("rodzina") != null)
            {
                t.Rodzina = prod.Element("rodzina").Value;
            }

            if (prod.Element("producent") != null)
            {
                XElement producent = prod.Element("producent");
                
                try
                {
                    // The producer id falls back in steps: the numeric 'id', then the hash code of
                    // the 'nazwa' text, then the element object's own hash code when 'nazwa' is
                    // missing too. That last value differs from run to run.
                    t.ProducentID = Convert.ToInt32(producent.Element("id").Value);
                }
                catch
                {
                    //oddzielne catche ponieważ jak producent istnieje i kod inny to niech utworzy sobie sam

                    try
                    {
                        t.ProducentID = producent.Element("nazwa").Value.GetHashCode();
                    }
                    catch
                    {
                        t.ProducentID = producent.GetHashCode();
                    }
                }
                    
                if (producent.Element("nazwa") != null)
                {
                    t.ProducentNazwa = producent.Element("nazwa").Value;

                    if (string.IsNullOrEmpty(t.ProducentNazwa))
                        t.ProducentNazwa = "inny";
                }

                if (producent.Element("link_www") != null)
                {
                    t.ProducentWWW = producent.Element("link_www").Value;
                }

                if (producent.Element("indeks_prod") != null)
                {
                    t.SymbolUDostawcy = producent.Element("indeks_prod").Value;
                }
            }
            else
            {
                // Without a producer element, a fixed 'inny' producer is used, with its id taken
                // from the hash of that word.
                t.ProducentNazwa = "inny";
                t.ProducentID = "inny".GetHashCode();
                t.ProducentWWW = string.Empty;
            }

            //pola własne
            var pola = prod.Elements("pola_wlasne").ToList();

            if (pola.Count > 0)
            {
                // Only pairs with both 'nazwa' and 'wartosc' are kept. Without any 'pola_wlasne',
                // an empty list is assigned so the writers can enumerate it without null checks.
                t.PolaWlasne = new List<KeyValuePair<string, string>>(100);

                foreach (XElement pole in pola.Elements("pole"))
                {
                    if (pole.Element("nazwa") != null &&
                        pole.Element("wartosc") != null)
                    {
                        t.PolaWlasne.Add(new KeyValuePair<string, string>(pole.Element("nazwa").Value, pole.Element("wartosc").Value));
                    }
                }
            }
            else //podstaw puste listy
                t.PolaWlasne = new List<KeyValuePair<string, string>>(0);

            // The barcode defaults to the symbol. This happens before the symbol fallback at the
            // end, so an empty 'indeks' leaves the barcode empty.
            if (prod.Element("kod_kreskowy") != null)
            {
                t.PodstawowyKodKreskowy = prod.Element("kod_kreskowy").Value;
            }
            else
            {
                t.PodstawowyKodKreskowy = t.Symbol;
            }

            //VAT
            if (prod.Element("stawka_vat") != null)
            {
                t.StawkaVAT = prod.Element("stawka_vat").Value.ParserPrzecinekKropka();
            }

            //w przypadku gdy nie istniejje to obliczamy go wg wzoru ( kb- kn / kn) * 100
            if (t.CenaBrutto > t.CenaNetto && t.StawkaVAT == 0 && t.CenaNetto != 0)
            {
                // VAT is derived only when it is zero or missing, brutto exceeds netto, and netto
                // is non-zero. Netto 100 and brutto 123 give 23. decimal.Round uses banker's
                // rounding, so netto 10 and brutto 10.85 give 8.5, which rounds to 8.
                t.StawkaVAT = decimal.Round((t.CenaBrutto - t.CenaNetto) * 100 / t.CenaNetto, 0);
            }

            #region XML2.41: przechowywanie dodatkowych opisów wirtualnych kart podlaczonych do towaru
            // Each child element of every 'opisy' element is stored under its local element name.
            // ZapiszTowary writes the key back as the element name.
            t.DodatkoweOpisy = new Dictionary<string, string>(100);
            var opisy = prod.Elements("opisy").ToList();
            if (opisy != null && opisy.Count > 0)
            {
                foreach (XElement opis in opisy.Elements().ToList())
                    t.DodatkoweOpisy.Add(opis.Name.LocalName, opis.Value);
            }
            #endregion

            // Photo collections are always created, empty when the elements are absent. Each
            // 'zdjecie' text becomes a Zdjecie with no local path.
            t.Zdjecia = new List<Zdjecie>(100);

            //wczytaj zdjęcia hostowane na sklepie, jeśli nie zostanie podstawione żadne później to nie przesyłaj nałi
            if (prod.Element("zdjecia") != null)
            {
                var zdj = prod.Element("zdjecia").Elements("zdjecie").ToList();
                if (zdj.Count > 0)
                {
                    foreach (XElement zdjecie in zdj)
                    {
                        if (zdjecie.Value != null)
                            t.Zdjecia.Add(new Zdjecie(zdjecie.Value, null));
                    }
                }
            }

            // Each 'zdjecieHttp' must contain 'nazwa' and 'adres'. A missing child throws, and a
            // repeated name throws from Add.
            t.HttpZdjęcia = new Dictionary<string, string>(1000);
            if (prod.Element("zdjeciaHttp") != null)
            {
                var zdj = prod.Element("zdjeciaHttp").Elements("zdjecieHttp").ToList();
                if (zdj != null && zdj.Count > 0)
                {
                    foreach (XElement zdjecie in zdj)
                    {
                        string nazwa = zdjecie.Element("nazwa").Value;
                        string adres = zdjecie.Element("adres").Value;
                        t.HttpZdjęcia.Add(nazwa, adres);
                    }
                }
            }

            // An empty symbol falls back to the id text, then to the absolute hash of the name. If
            // neither is available, the symbol stays empty.
            if (string.IsNullOrEmpty(t.Symbol))
            {
                if (t.ID.HasValue) t.Symbol = t.ID.Value.ToString();
                else if (!string.IsNullOrEmpty(t.NazwaTowaru)) t.Symbol = Math.Abs(t.NazwaTowaru.GetHashCode()).ToString();
            }
			
			return t;
        }

        /// <summary>
        /// Pobiera listę towarów z XML-a.
        /// </summary>
        /// <returns>Lista towarów pobrana z towaryMaly.xml</returns>
        public DictionaryExt<int,Towar> ListaTowarowMałyXML(string nazwaPlikulubZawartosc)
        {
            // Works like ListaTowarowXML but searches 'produkt' at any depth. It also reports a
            // final progress step after the loop, so the indicator reaches the full count even
            // when that is not a multiple of ten.
            DictionaryExt<int,Towar> ret = new DictionaryExt<int, Towar>();
            XElement prodz = null;
            if (File.Exists(nazwaPlikulubZawartosc))
                prodz = XElement.Load(nazwaPlikulubZawartosc);
            else
                prodz = XElement.Parse(nazwaPlikulubZawartosc);

            var produkty = prodz.Descendants("produkt").ToList();

            Log.Tip("Budowanie towarów w pamięci");

            Int32 cnt = 0;

            Log.StatusMax(produkty.Count);

            foreach (XElement prod in produkty)
            {
                Towar t = PobierzTowarZXML(prod);

                if (t.ID.HasValue)
                    ret.Add(t.ID.Value, t, true);
                else
                    Log.Error($"Towar o symbolu {t.Symbol} nie ma liczbowego identyfikatora i nie zostanie wczytany.");

                if ((cnt += 1) % 10 == 0)
                {
                    Log.StatusPerformStep(cnt);
                }
            }
            Log.StatusPerformStep(cnt);

            return ret;
        }

		#endregion

		/// <summary>
		/// Funkcja służy do wykastrowania pliku zamówień tak by w zamówieniu zostały tylko
		/// 2 pierwsze produkty . powoduje to znaczne zmniejszenie rozmiaru pliku wymaganego do
		/// przesłania na serwer
		/// </summary>
		/// <param name="nazwaPliku"></param>
		public void WykastrujZamowienieDlaWersjiTrial(string nazwaPliku)
		{
			// Runs only in trial mode and rewrites the file in place; outside trial mode the file
			// is not touched.
			if (Program.Trial)
			{
				XmlDocument zamowienia = new XmlDocument();
				zamowienia.Load(nazwaPliku);
				var zam = zamowienia.SelectNodes("/zamowienia/zamowienie/produkty");
				for (int j = 0; j < zam.Count; j++)
				{
					if (zam[j].ChildNodes.Count > 2)
					{
						for (int i = 2; i < zam[j].ChildNodes.Count; i++)
						{
							// Removing the child at index i and then decrementing i keeps the loop
							// on index 2, so the third child is removed until only two remain.
							// Five children lead to three removals.
							zam[j].RemoveChild(zam[j].ChildNodes[i--]);
						}
					}
				}

				var uwagi = zamowienia.SelectNodes("/zamowienia/zamowienie/uwagi");
				for (int j = 0; j < uwagi.Count; j++)
				{
					// Each 'uwagi' element is replaced by a CDATA section that puts a test-version
					// marker and a newline before the previous inner text.
					uwagi[j].InnerXml = "<![CDATA[SYNCHRONIZATOR EVROTEC - WERSJA TESTOWA " + Environment.NewLine + uwagi[j].InnerText + "]]>";
				}

				zamowienia.Save(nazwaPliku);
			}
		}

		/// <summary>
		/// Maps a delivery name from an order to the accounting symbol through the Dostawy setting,
		/// and throws on an empty name. For an unmapped name, automatic mode returns an empty
		/// string. Interactive mode opens a mapping dialog, chosen by whether the current provider
		/// lists delivery forms, and reads the setting again after the dialog closes.
		/// </summary>
		public string SymbolDostawy(string nazwaDostawy, string provider)
		{
			if (string.IsNullOrEmpty(nazwaDostawy))
			{
				throw new Exception("Symbol dostawy w pliku xml zamówienia jest pusty!");
			}

			Dictionary<string, string> lista = SlownikZeStringa(Konfiguracja.Instancja.Dostawy);

			try
			{
				// A missing key raises KeyNotFoundException, which the catch turns into the
				// mapping flow below.
				return lista[nazwaDostawy];
			}
			catch (Exception)
			{
				Log.Tip("Nie znaleziono powiązanej dostawy w ustawieniach. Zostanie dokonane powiązanie");
				if (Program.AutoTryb)
				{
					Log.Tip("Program działa w trybie automatycznym i nie może pokazać okna mapowania dostawy.");
					return string.Empty;
				}
				// The provider keyed by Prowajder decides which dialog opens: with no delivery
				// forms, a free-form dialog; otherwise one with a list.
				var dostawyLista = Program.Providerzy[Konfiguracja.Instancja.Prowajder].FormyDostawy();
				if (dostawyLista.Count == 0)
				{
					Sposób_dostawy m = new Sposób_dostawy(0, nazwaDostawy);
					m.ShowDialog();
					if (m.dostawaOK)
						return SlownikZeStringa(Konfiguracja.Instancja.Dostawy)[nazwaDostawy];
					else
					{
						Log.Error(m.PobierzOstrzezenie());
						return string.Empty;
					}
				}
				else
				{
					Sposób_dostawyLista ms = new Sposób_dostawyLista(0, nazwaDostawy);
					ms.ShowDialog();
					if (ms.dostawaOK)
						return SlownikZeStringa(Konfiguracja.Instancja.Dostawy)[nazwaDostawy];
					else
					{
						Log.Error(ms.PobierzOstrzezenie());
						return string.Empty;
					}
				}
			}

		}

		

		/// <summary>
		/// Replaces the nine Polish diacritic letters, in lower and upper case, with their base
		/// Latin letters; other characters are untouched. A null input throws.
		/// </summary>
		public string UsunPolskieZnaki(string s)
		{
			s = s.Replace("ź", "z").Replace("ś", "s").Replace("ć", "c").Replace("ń", "n").Replace("ą", "a").Replace("ł", "l").Replace("ę", "e").Replace("ó", "o").Replace("ż", "z");
			s = s.Replace("Ź", "Z").Replace("Ś", "S").Replace("Ć", "C").Replace("Ń", "N").Replace("Ą", "A").Replace("Ł", "L").Replace("Ę", "E").Replace("Ó", "O").Replace("Ż", "Z");
			return s;
		}
		/// <summary>
		/// zmienia widoczność kontrolek . jeślic ma dzieci to wg dzieci
		/// </summary>
		/// <param name="c"></param>
		/// <param name="główna"></param>
		public void ZmienWidzialnoscKontrolek(Control c, Control główna)
		{
			// Recurses down to the leaf controls and sets both Enabled and Visible from
			// główna.Visible. Containers keep their own state.
			if (c.HasChildren)
			{
				foreach (Control k in c.Controls) ZmienWidzialnoscKontrolek(k, główna);
			}
			else
			{
				c.Enabled = c.Visible = główna.Visible;
			}
		}

		/// <summary>
		/// Writes the short product file towaryMaly.xml into the selected profile folder.
		/// </summary>
		public void ZapiszTowaryMaly(DictionaryExt<int, Towar> towary, bool tylkoCeny = false, bool tylkoStany = false)
		{
			ZapiszTowaryMaly(towary, Konfiguracja.Instancja.KatalogWybranegoProfilu + @"towaryMaly.xml", tylkoCeny, tylkoStany);
		}

		/// <summary>
		/// Writes the short product file from a format template and overwrites any existing file.
		/// TylkoCeny drops the quantity. TylkoStany drops both prices and the promotion prices.
		/// String.Format ignores the arguments whose placeholders were dropped. When both flags are
		/// true, TylkoStany wins because it is applied second. The Towar objects change while
		/// writing: a null PolaWlasne becomes an empty list, and the net price may be recomputed.
		/// </summary>
		public void ZapiszTowaryMaly(DictionaryExt<int,Towar> towaryslownik, string nazwaPliku, bool TylkoCeny = false, Boolean TylkoStany = false)
		{
			string naglowek = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<produkty>";
			// Placeholders: {0} id, {1} symbol or barcode, {2} quantity or warehouse blocks, {3}
			// and {4} net and gross price, {5} promotion prices, {6} provider, {7} custom fields
			// and family.
			string towar = "\t<produkt>\n\t\t<id>{0}</id>" +
				"\n\t\t<indeks><![CDATA[{1}]]></indeks>"+
				"\n\t\t<ilosc>{2}</ilosc>" +
				"\n\t\t<cena_netto>{3}</cena_netto>" +
				"\n\t\t<cena_brutto>{4}</cena_brutto>" +
				"\n\t\t{5}\n\t<provider>{6}</provider>\n\t{7}</produkt>";

			if (TylkoCeny)
			{
				towar = "\t<produkt>\n\t\t<id>{0}</id>" +
					"\n\t\t<indeks><![CDATA[{1}]]></indeks>"+
					"\n\t\t<cena_netto>{3}</cena_netto>" +
					"\n\t\t<cena_brutto>{4}</cena_brutto>" +
					"\n\t\t{5}\n\t<provider>{6}</provider>\n\t{7}</produkt>";
			}
			if (TylkoStany)
			{
				towar = "\t<produkt>\n\t\t<id>{0}</id>" +
					"\n\t\t<indeks><![CDATA[{1}]]></indeks>"+
					"\n\t\t<ilosc>{2}</ilosc>" +
					"\n\t\t<provider>{6}</provider>\n\t{7}</produkt>";
			}
			string zakonczenie = "</produkty>";

			Log.Tip(String.Format("Tworzenie pliku towaryMaly.xml. Ilość produktów: {0}", towaryslownik.Count));

			// File.Create truncates an existing file. The writer declared with 'using' disposes
			// itself and the file stream when the method ends.
			FileStream fs = File.Create(nazwaPliku);
			using StreamWriter sw = new StreamWriter(fs, Encoding.UTF8) { AutoFlush = false };

			sw.WriteLine(naglowek);
			List<Towar> ts = towaryslownik.Values.ToList();
			Log.Tip(String.Format("Zapisywanie towarów w ilości: {0}", ts.Count));

			Log.StatusReset(true);
			Log.StatusMax(ts.Count, true);

			int cnt = 0;
			foreach (Towar t in ts)
			{
				Log.StatusPerformStep(++cnt, true);

				// With warehouses, the quantity slot gets one 'magazyn' block per entry, each
				// quantity formatted F2 in the current culture. Otherwise the plain available
				// stock is written.
				string ilosc = Environment.NewLine;

				if (t.MagazynyStan != null)
				{
					foreach (var m in t.MagazynyStan)
					{
						Decimal il = m.Value;
						ilosc += "\t\t\t<magazyn>\n\t\t\t\t<nazwa>" + m.Key + "</nazwa>\n\t\t\t\t<ilosc>" + il.ToString("F2") + "</ilosc>\n\t\t\t</magazyn>\n";
					}
					ilosc += "\t\t";
				}
				else
					ilosc = t.StanDostepnyTowaru.ToString("F2");

				string ceny2 = String.Empty;

				// Promotion prices are written only when the gross promotion price is positive.
				if (t.CenaPromocyjnaBrutto > 0)
				{
					ceny2 += String.Format("<cena2_netto>{0}</cena2_netto>\r\n\t\t<cena2_brutto>{1}</cena2_brutto>", t.CenaPromocyjnaNetto, t.CenaPromocyjnaBrutto);
				}


				#region POLA WŁASNE
				if (t.PolaWlasne == null)
					t.PolaWlasne = new List<KeyValuePair<string, string>>();

				string polaWlasne = String.Empty;
				if (t.PolaWlasne.Count > 0)
				{
					foreach (var pole in t.PolaWlasne)
						// nie wysyłaj pustych pol
						if (!string.IsNullOrEmpty(pole.Key) && !string.IsNullOrEmpty(pole.Value))
							polaWlasne += String.Format("\n\t\t\t<pole>\n\t\t\t\t<nazwa><![CDATA[{0}]]></nazwa>\n\t\t\t\t<wartosc><![CDATA[{1}]]></wartosc>\n\t\t\t</pole>", pole.Key.Trim(), pole.Value.Trim());
					// Custom fields with an empty name or value are left out. The 'pola_wlasne'
					// wrapper is still written whenever the list has entries, even if every entry
					// was skipped.
					polaWlasne = "<pola_wlasne>" + polaWlasne + "</pola_wlasne>";
				}

				//dorzuć rodzinę zawsze na sam koniec
				if (!string.IsNullOrEmpty(t.Rodzina))
				{
					// The family is appended after the custom-field block even when there are no
					// custom fields, so {7} can hold just the 'rodzina' element.
					polaWlasne += String.Format("<rodzina><![CDATA[{0}]]></rodzina>", t.Rodzina);
				}
                #endregion


                #region prawdziwa cena netto w przypadku gdy wpisano u nas cene brutto a nie ma ustawionych vatów
                // When a VAT rate is set but net equals gross, net is recomputed from gross: gross
                // 123 with VAT 23 gives 123 / 1.23 = 100. The result is stored back on the Towar
                // as well as written.
                if (t.StawkaVAT > 0 && t.CenaNetto == t.CenaBrutto)
                {
                    t.CenaNetto = t.CenaBrutto / (1 + t.StawkaVAT / 100);
                }
                #endregion

                #region ZAPIS TOWARU
                // The setting 'ean', in any case, writes the barcode into 'indeks'; any other
                // value writes the symbol.
                string eanindex = Konfiguracja.Instancja.PoleDoIndexuMalaPaczka.Equals("ean", StringComparison.InvariantCultureIgnoreCase) ? t.PodstawowyKodKreskowy : t.Symbol;
				// ',00' is removed from the quantity, so under a comma-decimal culture '5,00'
				// becomes '5' while '5,50' stays. F2 uses the current culture, so with a dot
				// separator nothing is removed.
				sw.WriteLine(towar, t.ID, eanindex,
					ilosc.Replace(",00", ""),
					t.CenaNetto.ToString("F2"),
					t.CenaBrutto.ToString("F2"),
					ceny2, t.Provider, polaWlasne);
				#endregion
			}

			sw.WriteLine(zakonczenie);
			sw.Flush();
			Log.Tip("Zapisanie i zamknięcie pliku " + nazwaPliku);
			sw.Close();
		}

		/// <summary>
		/// Writes the full product file towary.xml into the selected profile folder.
		/// </summary>
		public void ZapiszTowary(ref DictionaryExt<int, Towar> towary)
		{
			ZapiszTowary(ref towary, Konfiguracja.Instancja.KatalogWybranegoProfilu + @"towary.xml");
		}

        /// <summary>
        /// Dokonuje połączenia pól o których myslimy że są w danym towarze
        /// Jeżeli mają się powielać zostaną polączone jeżeli nie zostaną pomięte
        /// </summary>
        /// <param name="pierwszyTowar"></param>
        /// <param name="drugiTowar"></param>
        public void PolaczTowary(Towar pierwszyTowar, Towar drugiTowar)
        {
            // Merges drugiTowar into pierwszyTowar property by property. Only properties marked
            // with DoLaczeniaAttribute take part, and PobierzEnumDlaTypu gives each one's
            // strategy. Every marked property is written back, so a strategy value outside the
            // four handled cases sets it to null. Lists and dictionaries are merged in place into
            // the first product's own collections.
            Type tt = typeof(Towar);
            foreach (PropertyInfo pi in tt.GetProperties())
            {
                if (pi.CzyMaAtrybut(typeof(DoLaczeniaAttribute)))
                {
                    LaczenieDanychEnum laczenie = PobierzEnumDlaTypu(pi);

                    object p1 = pi.GetValue(pierwszyTowar, null);
                    object p2 = pi.GetValue(drugiTowar, null);
                    object nowaWartosc = null;
                    switch(laczenie)
                    {
                        case LaczenieDanychEnum.ZawszeZPierwszegoModulu:
                            {
                                //zostaje tak jak jest
                                nowaWartosc = p1;

                            } break;
                        case LaczenieDanychEnum.ZawszeZDrugiegoModulu:
                            {
                                //wstawiamy drugi element
                                nowaWartosc = p2;
                            } break;
                        case LaczenieDanychEnum.WybierajWiekszaWartosc:
                            {
                                nowaWartosc = WybierzWiekszaWartosc(p1,p2);
                            } break;

                        case LaczenieDanychEnum.Sumuj:
                            {
                                nowaWartosc = SumujPola(p1, p2);
                            }
                            break;

                    }

                    pi.SetValue(pierwszyTowar, nowaWartosc, null);
                }
            }

        }

        /// <summary>
        /// Chooses by the type of pole1 only: the longer string, or the larger int or decimal, with
        /// ties keeping pole1. Dictionaries and lists are merged into pole1 itself: common keys
        /// recursively, new keys added, list items added when not already contained. A null or
        /// other-typed pole1 is returned unchanged. A null pole2 throws when pole1 is a string or a
        /// collection.
        /// </summary>
        public object WybierzWiekszaWartosc(object pole1, object pole2)
        {
            if (pole1 is String)
            {
                if (pole1.ToString().Length < pole2.ToString().Length)
                    return pole2;
            }
            if (pole1 is Int32)
            {
                Int32 wartosc1 = Convert.ToInt32(pole1);
                Int32 wartosc2 = Convert.ToInt32(pole2);

                if (wartosc2 > wartosc1)
                    return wartosc2;
            }
            if (pole1 is Decimal)
            {
                Decimal wartosc1 = Convert.ToDecimal(pole1);
                Decimal wartosc2 = Convert.ToDecimal(pole2);

                if (wartosc2 > wartosc1)
                    return wartosc2;
            }
            if (pole1 is IDictionary)
            {
                //słowniki będziemy nadpisywać 
                IDictionary lista1 = pole1 as IDictionary;
                IDictionary lista2 = pole2 as IDictionary;

                foreach (DictionaryEntry de in lista2)
                {
                    if (lista1.Contains(de.Key))
                    {
                        object element1 = lista1[de.Key];
                        object element2 = lista2[de.Key];

                        lista1[de.Key] = WybierzWiekszaWartosc(element1, element2);
                    }
                    else
                    {
                        lista1.Add(de.Key, de.Value);
                    }
                }
            }
            if (pole1 is IList)
            {
                IList lista1 = pole1 as IList;
                IList lista2 = pole2 as IList;

                //przejdz po liscie druiej i tylko takie rzeczy wepchnij do pierwszej
                foreach (object obj in lista2)
                {
                    if (!lista1.Contains(obj))
                        lista1.Add(obj);
                }

            }
            return pole1;
        }

        /// <summary>
        /// Sumuje wartości dwoch pól typ string , ienumearble i decimal
        /// </summary>
        /// <param name="pole1"></param>
        /// <param name="pole2"></param>
        /// <returns></returns>
        public object SumujPola(object pole1, object pole2)
        {
            
            // Combines by the type of pole1. Strings are joined with the platform newline, so 'a'
            // and 'b' give 'a', newline, 'b'. Ints and decimals are added. Dictionaries are summed
            // key by key, recursively, with new keys copied. Lists only gain items they do not
            // already contain, so for lists this is a union. Other types return pole1 unchanged.
            if (pole1 is String)
            {
                pole1 = pole1 + Environment.NewLine + pole2;
                return pole1;
            }
            else if (pole1 is Int32)
            {
                Int32 wartosc1 = Convert.ToInt32(pole1);
                Int32 wartosc2 = Convert.ToInt32(pole2);

                return wartosc1 + wartosc2;
            }
            else if (pole1 is Decimal)
            {
                Decimal wartosc1 = Convert.ToDecimal(pole1);
                Decimal wartosc2 = Convert.ToDecimal(pole2);

                return wartosc1 + wartosc2;
            }
            else
            {
                if (pole1 is IDictionary)
                {
                    //słowniki będziemy nadpisywać 
                    IDictionary lista1 = pole1 as IDictionary;
                    IDictionary lista2 = pole2 as IDictionary;

                    foreach (DictionaryEntry de in lista2)
                    {
                        if (lista1.Contains(de.Key))
                        {
                            object element1 = lista1[de.Key];
                            object element2 = lista2[de.Key];

                            lista1[de.Key] = SumujPola(element1, element2);
                        }
                        else
                        {
                            lista1.Add(de.Key, de.Value);
                        }
                    }
                }
                if (pole1 is IList)
                {
                    IList lista1 = pole1 as IList;
                    IList lista2 = pole2 as IList;

                    //przejdz po liscie druiej i tylko takie rzeczy wepchnij do pierwszej
                    foreach (object obj in lista2)
                    {
                        if (!lista1.Contains(obj))
                            lista1.Add(obj);
                    }

                }
                return pole1;
            }
        }

        /// <summary>
        /// realizuje pobranie typu laczenia danych z obiektu
        /// jesele właściwość w konfiguracji jest pusta przyjmuje się wartość domyślną 
        /// ( zawsze z pierwszego)
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public virtual LaczenieDanychEnum PobierzEnumDlaTypu(PropertyInfo pi)
        {
            // With no merge settings at all, every property keeps the first module's value.
            // Otherwise the setting is looked up by property name. The method is virtual, so a
            // subclass set through Instancja can replace it.
            if (Konfiguracja.Instancja.DaneLaczenia.Count == 0)
                return LaczenieDanychEnum.ZawszeZPierwszegoModulu;

            string pole = pi.Name;

            return Konfiguracja.Instancja.DaneLaczenia[pole];
        }

        /// <summary>
        /// Writes the full product file from a 23-placeholder template, overwriting it. Each
        /// product is first normalised in place: null collections are created, the description is
        /// cleaned and may be replaced or extended from description files, photo names are cut to
        /// bare file names, category separators are normalised, demo mode scrambles visible data,
        /// and the net price may be recomputed. Symbol, NazwaTowaru and the value returned for
        /// NazwaGrupy must be non-null because they are trimmed without a guard.
        /// </summary>
        public void ZapiszTowary(ref DictionaryExt<int, Towar> towaryslownik, string nazwaPliku)
		{
			string naglowek = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<produkty>";
			// Placeholders beyond those of the short file: {2} name, {3} category, {7} VAT, {8}
			// description, {9} weight, {10} unit, {11} family, {12} to {14} and {17} producer
			// fields, {15} custom fields, {16} barcode, {18} photos, {19} extra descriptions, {20}
			// promotion prices, {21} HTTP photos, {22} provider.
			string towar = "    <produkt>" +
				"\r\n\t\t<id>{0}</id>" +
				"\r\n\t\t<indeks><![CDATA[{1}]]></indeks>" +
				"\r\n\t\t<nazwa><![CDATA[{2}]]></nazwa>" +
				"\r\n\t\t<kategoria><![CDATA[{3}]]></kategoria>" +
				"\r\n\t\t<ilosc>{4}</ilosc>" +
				"\r\n\t\t<cena_netto>{5}</cena_netto>" +
				"\r\n\t\t<cena_brutto>{6}</cena_brutto>" +
                "\r\n\t\t{20}" +
                "\r\n\t\t<stawka_vat>{7}</stawka_vat>" +
				"\r\n\t\t<opis><![CDATA[{8}]]></opis>" +
				"\r\n\t\t{19}" +
				"\r\n\t\t<waga>{9}</waga>" +
				"\r\n\t\t<jednostka>{10}</jednostka>" +
				"\r\n\t\t<rodzina><![CDATA[{11}]]></rodzina>" +
				"\r\n\t\t<producent>" +
				"\r\n\t\t\t<id><![CDATA[{17}]]></id>" +
				"\r\n\t\t\t<nazwa><![CDATA[{12}]]></nazwa>" +
				"\r\n\t\t\t<link_www><![CDATA[{13}]]></link_www>" +
				"\r\n\t\t\t<indeks_prod><![CDATA[{14}]]></indeks_prod>" +
				"\r\n\t\t</producent>" +
				"\r\n\t\t<pola_wlasne>{15}" +
				"\r\n\t\t</pola_wlasne>" +
				"\r\n\t\t<kod_kreskowy>{16}</kod_kreskowy>" +
				"\r\n\t\t<zdjecia>{18}</zdjecia>" +
                "\r\n\t\t<zdjeciaHttp>{21}</zdjeciaHttp>" +
                "\r\n\t\t<provider>{22}</provider>" +
				"\r\n\t</produkt>";
			string zakonczenie = "</produkty>";

			Log.Tip("Tworzenie pliku " + nazwaPliku);

			FileStream fs = File.Create(nazwaPliku);
			using StreamWriter sw = new StreamWriter(fs, Encoding.UTF8) { AutoFlush = false };
            
           

			// zawsze nadpisujemy plik z towarami

				sw.WriteLine(naglowek);
				List<Towar> ts = towaryslownik.Values.ToList();
				Log.Tip(String.Format("Zapisywanie towarów. Do zapisu: {0}", ts.Count));

				Log.StatusReset(true);
				Log.StatusMax(ts.Count, true);

				int cnt = 0;
				for (int i = 0, j = ts.Count; i < j; i++)
				{
					Log.StatusPerformStep(++cnt, true);

					Log.Debug("test z budowania xml: " + ts[i].Symbol, false);

					if (ts[i].DodatkoweOpisy == null)
						ts[i].DodatkoweOpisy = new Dictionary<string, string>();

					if (ts[i].Zdjecia == null)
						ts[i].Zdjecia = new List<Zdjecie>();

					string ilosc = Environment.NewLine;

					// Warehouse blocks are written only when the breakdown exists and summing
					// across warehouses is off. Otherwise the single available-stock figure is
					// used.
					if (ts[i].MagazynyStan != null && !Konfiguracja.Instancja.SumowanieIlosciTowarowZMagazynow)
					{
						foreach (var m in ts[i].MagazynyStan)
						{
							Decimal il = m.Value;
							ilosc += "\t\t\t<magazyn>\n\t\t\t\t<nazwa>" + m.Key + "</nazwa>\n\t\t\t\t<ilosc>" + il.ToString("F2") + "</ilosc>\n\t\t\t</magazyn>\n";
						}
						ilosc += "\t\t";

					}
					else
						ilosc = ts[i].StanDostepnyTowaru.ToString("F2");


					#region ceny dodatkowe
					string ceny2 = String.Empty;

					if (ts[i].CenaPromocyjnaBrutto > 0)
					{
						ceny2 += String.Format("<cena2_netto>{0}</cena2_netto>\r\n\t\t<cena2_brutto>{1}</cena2_brutto>", ts[i].CenaPromocyjnaNetto , ts[i].CenaPromocyjnaBrutto);
					}

					#endregion

					#region POLA OGÓLNE
					ts[i].Opis = Extensions.RemoveInvalidXmlChars(ts[i].Opis);

					// This setting blanks the description and extra descriptions taken from the
					// source system. Descriptions from files are still added afterwards.
					if (Konfiguracja.Instancja.UsunDomyslneOpisyZERP)
					{
						ts[i].Opis = string.Empty;
						ts[i].DodatkoweOpisy.Clear();
					}

					string polaWlasne = String.Empty;
					if (ts[i].PolaWlasne == null)
						ts[i].PolaWlasne = new List<KeyValuePair<string, string>>();

					#endregion
					//sprawdź czy nie włączona u nas obsługa opisów towarów z plików i jeśli jest to je eksportujemy
					#region OPISY Z PLIKU
					
					try
					{
						// Descriptions from files apply only when a folder is configured. One file
						// replaces the description. Several files are appended to the existing
						// description, one per line, and each is also stored as 'opis1', 'opis2'
						// and so on, in both the extra descriptions and the custom fields, unless
						// that key already exists. Any error is logged and the product is written
						// without them.
						if (!string.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZPlikami))
						{
							List<String> opisyZPlikow = ZdjeciaPliki.Instancja.EksportOpisówZPlikowDlaTowaru(ts[i].Symbol);

							if (opisyZPlikow.Count == 1)
								ts[i].Opis = Extensions.RemoveInvalidXmlChars(opisyZPlikow.First());
							else if (opisyZPlikow.Count > 0)
							{
								Int32 licz = 1;
								foreach (var op in opisyZPlikow)
								{
									string nazwaKol = "opis" + (licz++).ToString();
									string wartoscOpis = Extensions.RemoveInvalidXmlChars(op);

									ts[i].Opis += wartoscOpis + Environment.NewLine;

									if (!ts[i].DodatkoweOpisy.ContainsKey(nazwaKol))
									{
										ts[i].DodatkoweOpisy.Add(nazwaKol, wartoscOpis);
										ts[i].PolaWlasne.Add(new KeyValuePair<string, string>(nazwaKol, wartoscOpis));
									}

								}
							}
							 
						}
					}
					catch
					{
						Log.Tip("Error sciezki do zdjec");
					}

					#endregion
					// Custom fields are serialised after the file step, so the added 'opisN'
					// fields are included. Empty names or values are skipped.
					if (ts[i].PolaWlasne.Count > 0)
					{
						foreach (var pole in ts[i].PolaWlasne)
							// nie wysyłaj pustych pol
							if (!string.IsNullOrEmpty(pole.Key) && !string.IsNullOrEmpty(pole.Value))
								polaWlasne += String.Format("\n\t\t\t<pole>\n\t\t\t\t<nazwa><![CDATA[{0}]]></nazwa>\n\t\t\t\t<wartosc><![CDATA[{1}]]></wartosc>\n\t\t\t</pole>", pole.Key.Trim(), pole.Value.Trim());
					}

					if (string.IsNullOrEmpty(ts[i].ProducentNazwa))
						ts[i].ProducentNazwa = "inny";

					#region dodatkowe opisy towaru
					string dodatkoweOpisyXML = string.Empty;
					if (ts[i].DodatkoweOpisy.Count > 0)
					{
						// Each extra description becomes an element named after its key, so keys
						// must be valid XML names; values go into CDATA.
						foreach (var p in ts[i].DodatkoweOpisy)
							dodatkoweOpisyXML += String.Format("\n\t\t\t<{0}><![CDATA[{1}]]></{0}>", p.Key.Trim(), p.Value.Trim());
						dodatkoweOpisyXML = String.Format("<opisy>{0}\n\t\t</opisy>", dodatkoweOpisyXML);
					}

					#endregion
					#region zalączniki w xml
					string zalaczniki = string.Empty;
					if (ts[i].Zdjecia.Count > 0)
					{
						foreach (var z in ts[i].Zdjecia)
						{
							// The photo's clean name is cut to its file name on the Towar itself.
							// The Zdjecie object is then formatted into the element through its
							// own string conversion.
							z.ZdjecieNazwaCzysta = new FileInfo(z.ZdjecieNazwaCzysta).Name;
							zalaczniki += String.Format("\n\t<zdjecie><![CDATA[{0}]]></zdjecie>", z);
						}
					}
                    #endregion

                    #region zdjęcia XHttp
                    var xmlhttp = ts[i].ZdjeciaHttpXML();
                    #endregion

                    ts[i].NazwaGrupy = Extensions.UstawPoprawneSeparatoryKategorii(ts[i].NazwaGrupy);

                    #region Update towaru - tryb demo - zmiana informacji technicznychkategoria + nagłówki opisów).
                    // Demo mode inserts a random token into the description, name and symbol,
                    // raises the net price by a random amount, and forces stock to 100, overriding
                    // any warehouse blocks built above.
                    if (Konfiguracja.Instancja.TrybDEMO)
					{
						ts[i].Opis = ZmienOpisDlaDemo(ts[i].Opis);
						ts[i].NazwaTowaru = ZmienNazweDlaDemo(ts[i].NazwaTowaru);
						ts[i].Symbol = ZmienSymbolDlaDemo(ts[i].Symbol);
						decimal[] nowerZmienione = ZmienCeneDlaDemo(ts[i].CenaNetto, ts[i].StawkaVAT);
						ts[i].CenaNetto = nowerZmienione[0];
						ts[i].CenaBrutto = nowerZmienione[1];
						ts[i].StanDostepnyTowaru = 100;
						ilosc = ts[i].StanDostepnyTowaru.ToString();
					}
					#endregion


                    #region prawdziwa cena netto w przypadku gdy wpisano u nas cene brutto a nie ma ustawionych vatów
                    // Runs after the demo change, so in demo mode the randomised prices are the
                    // ones compared.
                    if (ts[i].StawkaVAT > 0 && ts[i].CenaNetto == ts[i].CenaBrutto)
                    {
                        ts[i].CenaNetto = ts[i].CenaBrutto / (1 + ts[i].StawkaVAT / 100);
                    }
                    #endregion
                    sw.WriteLine(towar,
					ts[i].ID,
					ts[i].Symbol.Trim(),
					ts[i].NazwaTowaru.Trim(),
					ts[i].NazwaGrupy.Trim(),
					ilosc.Replace(",00", ""),
					ts[i].CenaNetto.ToString("F2"),
					ts[i].CenaBrutto.ToString("F2"),
					ts[i].StawkaVAT.ToString("F2"),

					ts[i].Opis,
					ts[i].Masa.HasValue ? ts[i].Masa.Value.ToString() : "",
					ts[i].JednostkaMiary,
					ts[i].Rodzina ?? "",
					ts[i].ProducentNazwa.Trim(),
                    ts[i].ProducentWWW != null ? ts[i].ProducentWWW.Trim() : "",
                    ts[i].SymbolUDostawcy,
					polaWlasne,
					ts[i].PodstawowyKodKreskowy,
					ts[i].ProducentID.HasValue ? ts[i].ProducentID.ToString() : "",
					zalaczniki,
					dodatkoweOpisyXML,ceny2,xmlhttp, ts[i].Provider);
				}

			sw.WriteLine(zakonczenie);
			sw.Flush();
			Log.Tip("Zapisanie i zamknięcie pliku " + nazwaPliku);
			sw.Close();
		}

		/// <summary>
		/// Upper-cases the input, hashes its ASCII bytes with MD5 and returns 32 upper-case hex
		/// digits, so 'abc' and 'ABC' give the same result. Encoding.ASCII turns every non-ASCII
		/// character into '?', so inputs that differ only in such characters collide.
		/// </summary>
		public String GenerujMD5(string value)
		{
            value = value.ToUpper();

			byte[] text = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(value));
			StringBuilder hash = new StringBuilder();

			for (int i = 0; i < text.Length; i++)
			{
				hash.Append(text[i].ToString("x2"));
			}
			return hash.ToString().ToUpper();
		}

		/// <summary>
		/// Inserts dashes into each run of ten digits as 3-2-2-3, so '1234567890' becomes
		/// '123-45-67-890'. Input that is already dashed, or shorter, does not match and comes back
		/// trimmed but otherwise unchanged.
		/// </summary>
		public string formatNip(string s)
		{
			return nipRegex.Replace(s.Trim(), "$1-$2-$3-$4");
		}

		#region TRYB DEMONSTRACYJNY

		/// <summary>
		/// Fixed suffix that ZmienOpisDlaDemo appends to every demo description.
		/// </summary>
		public string KońcowaFraza
		{ get { return " xxxcsdfse fwer"; } }

		/// <summary>
		/// Shared by all demo methods and by Wylosuj; every call advances the same sequence.
		/// </summary>
		Random r = new Random();

		/// <summary>
		/// Inserts a random token from Opisy at a random index from 0 to length minus 1 (0 for an
		/// empty text), then appends KońcowaFraza. A null description throws.
		/// </summary>
		public string ZmienOpisDlaDemo(string opis)
		{
			int miejsce = r.Next(0, opis.Length);
			string naglowek = Wylosuj(Opisy);
			opis = opis.Insert(miejsce, naglowek);
			opis += KońcowaFraza;
			return opis;
		}

		/// <summary>
		/// Adds a random whole amount from 10 to 99 to the net price and derives gross from the VAT
		/// rate. Net 50, VAT 23 and a draw of 20 give 70 and 86.10. Returns {net, gross}.
		/// </summary>
		public decimal[] ZmienCeneDlaDemo(decimal cena, decimal vat)
		{
			int wylosowana = r.Next(10, 100);

			cena += wylosowana;

			decimal brutto = cena * ((vat / 100) + 1);

			return new decimal[] { cena, brutto };
		}

		/// <summary>
		/// Inserts a random token from Nazwy into the name at a random position; each token carries
		/// its own surrounding spaces.
		/// </summary>
		public string ZmienNazweDlaDemo(string nazwa)
		{
			int miejsce = r.Next(0, nazwa.Length);
			string naglowek = Wylosuj(Nazwy);
			nazwa = nazwa.Insert(miejsce, naglowek);
			return nazwa;
		}

		/// <summary>
		/// Inserts a random token from Symbole into the symbol at a random position.
		/// </summary>
		public string ZmienSymbolDlaDemo(string symbol)
		{
			int miejsce = r.Next(0, symbol.Length);
			string naglowek = Wylosuj(Symbole);
			symbol = symbol.Insert(miejsce, naglowek);
			return symbol;
		}
		/// <summary>
		/// Lazily built list of five fixed tokens, used only by ZmienSymbolDlaDemo.
		/// </summary>
		public List<string> Symbole
		{
			get
			{
				if (_symbole == null)
				{
					_symbole = new List<string>(5);
					_symbole.Add("XP");
					_symbole.Add("7");
					_symbole.Add("Vista");
					_symbole.Add("8");
					_symbole.Add("Longhorn");
				}
				return _symbole;
			}
		}
		private List<string> _symbole;

		/// <summary>
		/// Lazily built list of five fixed name tokens, used by ZmienNazweDlaDemo.
		/// </summary>
		public List<string> Nazwy
		{
			get
			{
				if (_nazwy == null)
				{
					_nazwy = new List<string>(5);
					_nazwy.Add(" kaczuszka ");
					_nazwy.Add(" misio ");
					_nazwy.Add(" piesek ");
					_nazwy.Add(" myszka ");
					_nazwy.Add(" żabka ");
				}
				return _nazwy;
			}
		}
		private List<string> _nazwy;

		/// <summary>
		/// Lazily built single-entry list, used by ZmienOpisDlaDemo.
		/// </summary>
		public List<string> Opisy
		{
			get
			{
				if (_opisy == null)
				{
					_opisy = new List<string>();
					_opisy.Add(" SYDEMEX SYNC ");
				}
				return _opisy;
			}
		}
		private List<string> _opisy;

		/// <summary>
		/// Random.Next excludes its upper bound, so every index from 0 to Count minus 1 can be
		/// drawn. An empty list throws ArgumentOutOfRangeException.
		/// </summary>
		public T Wylosuj<T>(List<T> lista)
		{
			int miejsce = r.Next(0, lista.Count);
			return lista[miejsce];
		}

		#endregion

		/// <summary>
		/// Returns the MAC addresses of active adapters and caches them on the instance. WMI
		/// configurations of IP-enabled adapters are queried first; if anything in that query
		/// throws, interfaces whose status is Up are read instead. The two sources format addresses
		/// differently (WMI with colons, PhysicalAddress as bare hex), so callers comparing
		/// addresses must accept either form.
		/// </summary>
		public List<string> PobierzListeMACow()
		{
			if (_listaMacow != null)
				return _listaMacow;

			// The cache is assigned before querying, so after the first call any result, even an
			// empty one, is returned by later calls without a new query and without the exception
			// below.
			_listaMacow = new List<string>(10);

			try
			{
				var searchQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = True";

				var searcher = new ManagementObjectSearcher(searchQuery);

				var searchResults = searcher.Get();

				var results = searchResults.GetEnumerator();

				while (results.MoveNext())
				{
					var queryObj = results.Current as ManagementObject;

					var macStr = queryObj["MacAddress"].ToString();

					if (!string.IsNullOrEmpty(macStr))
					{
						_listaMacow.Add(macStr);
					}
				}
			}
			catch
			{
				// Entries that WMI added before it failed stay in the list, and the fallback
				// appends to them.
				foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (ni.OperationalStatus == OperationalStatus.Up)
					{
						string macStr = ni.GetPhysicalAddress().ToString();

						if (!string.IsNullOrEmpty(macStr))
						{
							_listaMacow.Add(macStr);
						}
					}
				}
			}
			
			// An empty result is treated as fatal for the caller.
			if (_listaMacow.Count == 0)
				throw new Exception("Nie udało się pobrać żadnego adresu MAC! Program przerwie działanie");

			return _listaMacow;
		}

		private List<string> _listaMacow;
		
		/// <summary>
		/// Sprawdza czy url wyjściowy jest z dysku, używane do zdjęć
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public bool IsLocalPath(string p)
		{
			// new Uri throws for relative or malformed text, which is reported as false. Absolute
			// file paths and file: URIs give true; http addresses give false.
			try
			{
				return new Uri(p).IsFile;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Maps the order's payment name to the accounting value through the Platnosci setting.
		/// Commas in the name become spaces because the setting uses commas between key and value.
		/// An order without a payment name logs and returns null. For an unmapped name, interactive
		/// mode with tworzNowe opens the mapping dialog and reads the setting again; otherwise it
		/// throws.
		/// </summary>
		public string PobierzPlatnoscDoZamowienia(ZamowienieGlobal o, bool tworzNowe = true)
		{
			Log.Tip("Wybieranie płatności");
			Dictionary<string, string> lista = SlownikZeStringa(Konfiguracja.Instancja.Platnosci);
			int id = 0;
			string nazwaPlatnosci = "";

			//metoda wysyłająca platności w xml
			if (!string.IsNullOrEmpty(o.PlatnoscNazwa))
			{
				nazwaPlatnosci = o.PlatnoscNazwa.Replace(",", " ");
			}
			else
			{
				Log.Error("Brak płatności do pobrania z zamówienia");
				return null;
			}

			#region PRZEPISZ WARTOSC PŁATNOSCI
			if (lista.ContainsKey(nazwaPlatnosci)) return lista[nazwaPlatnosci];
			else
			{
				if (!Program.AutoTryb & tworzNowe)
				{
					Sposób_płatności m = new Sposób_płatności(id, nazwaPlatnosci);
					m.ShowDialog();
					return SlownikZeStringa(Konfiguracja.Instancja.Platnosci)[nazwaPlatnosci];
				}
				else
				{
					Log.Tip("Program działa w trybie automatycznym i nie może pokazać okna mapowania płatności.");
					throw new Exception("Nie udało się pobrać płatności dla danego zamówienia");
				}
			}
			#endregion
		}

		public string PoprawAdresLinka(string adresSklepu)
		{
			if (!string.IsNullOrEmpty(adresSklepu))
			{
				if (Program.Providerzy.ContainsKey(adresSklepu))
					return adresSklepu;

				if (IsLocalPath(adresSklepu))
					return adresSklepu;

				if (!adresSklepu.StartsWith("http://") && !adresSklepu.StartsWith("https://"))
					adresSklepu = "http://" + adresSklepu;

				if (!adresSklepu.EndsWith("/"))
					adresSklepu += "/";
			}

			return adresSklepu;
		}
		
		/// <summary>
		/// Serialises as 'key,value;key,value' with no trailing semicolon. Commas inside keys or
		/// values become dots so they cannot split a pair when SlownikZeStringa reads it back.
		/// </summary>
		public string StringZeSlownika(Dictionary<string, string> slownik)
		{
			string slowniczek = string.Empty;
			foreach (var d in slownik)
				slowniczek += d.Key.Replace(",", ".") + "," + d.Value.Replace(",", ".") + ";";

			return slowniczek.TrimEnd(';');
		}

		/// <summary>
		/// Parses 'key,value;...' using the first and last comma-separated parts of each entry, so
		/// 'a,b,c' maps a to c. Entries with an empty first or last part are skipped, and the first
		/// occurrence of a key wins. An entry without a comma maps to itself, so 'x' gives x to x.
		/// A null setting throws.
		/// </summary>
		public Dictionary<string, string> SlownikZeStringa(string ustawienia)
		{
			Dictionary<string, string> lista = new Dictionary<string, string>(100);
			string[] linie = ustawienia.Split(';');
			foreach (var linia in linie)
			{
				string[] czesci = linia.Split(',');
				if (czesci.First() != string.Empty && czesci.Last() != string.Empty && !lista.ContainsKey(czesci.First())) lista.Add(czesci.First(), czesci.Last());
			}
			return lista;
		}


        /// <summary>
        /// Removes each listed character from the text and trims the result. Each entry is used as
        /// a regular expression pattern, so an added entry containing regex metacharacters would be
        /// interpreted rather than matched literally.
        /// </summary>
        public string ReplaceHexadecimalSymbols(string txt)
        {
            List<string> znakiUsuwane = new List<string>();
            znakiUsuwane.Add("");           // ZERO WIDTH SPACE
            znakiUsuwane.Add("\u2060");     // WORD JOINER – WIDTH_NO_BREAK_SPACE
            znakiUsuwane.Add("Å");
            znakiUsuwane.Add("Ã");
            znakiUsuwane.Add("³");
            znakiUsuwane.Add("\u0082");     // single low-9 quotation mark
            znakiUsuwane.Add("\u0084");     // double low-9 quotation mark
            znakiUsuwane.Add("\u202C");     // POP DIRACTION FORMATTING
            znakiUsuwane.Add("슂");
            znakiUsuwane.Add("슄");
            znakiUsuwane.Add("Â");
            znakiUsuwane.Add("😉");
            znakiUsuwane.Add("\u200B");    //ZERO WIDTH SPACE
            znakiUsuwane.Add("\u202D");   //LEFT TO RIGHT OVERRIDE
            foreach (var znakS in znakiUsuwane)
            {
                txt = Regex.Replace(txt, znakS, "", RegexOptions.Compiled);
            }
            return txt.Trim();
        }

		/// <summary>
		/// Informacje , dodajemy je do przetworzonego zamówienia
		/// </summary>
		/// <param name="order"></param>
		/// <param name="laczenieDostawPlatnosci"></param>
		/// <returns></returns>
		public string ParserUwagDoZamowienia(ZamowienieGlobal order, bool laczenieDostawPlatnosci = true)
		{
			// With no Uwagi template configured, the customer's remarks are returned unchanged.
			// Otherwise every placeholder in the template is replaced. Placeholders for a missing
			// delivery address are removed, because String.Replace treats a null replacement as
			// empty.
			string uwagiKońcowe = order.Uwagi;

			// jeżeli jest ustawione aby rozszyfrować płatność oraz dostawę to odpowiednio uzupełniamy
			if (!string.IsNullOrEmpty(Konfiguracja.Instancja.Uwagi))
			{
				string adrDost = "";
				string adrZam = order.Klient.Firma + " " +order.Klient.ImieNazwisko+", "+
					order.Klient.Adres.Ulica+", "+order.Klient.Adres.KodPocztowy+ ", "+ 
					order.Klient.Adres.Miasto + ", " + order.Klient.Adres.Panstwo;	

				if (order.AdresDostawy != null)
				{
					adrDost = order.AdresDostawy.Nazwa + ", " + order.AdresDostawy.Ulica + ", " +
					 order.AdresDostawy.KodPocztowy + ", " + order.AdresDostawy.Miasto + ", " +
					order.AdresDostawy.Panstwo;
					// The delivery address is left out when its text equals the order address
					// text. The order side starts with 'Firma ImieNazwisko', so the two match only
					// when the delivery Nazwa equals that combination and the remaining parts are
					// the same.
					if (adrDost == adrZam)
						adrDost = "";
				}
				

				string wartoscPłatności = order.PlatnoscNazwa;
				if (laczenieDostawPlatnosci)
				{
					try
					{
						// This call may open the payment mapping dialog in interactive mode. If
						// mapping fails, the raw payment name is kept, and the error is logged
						// only in debug mode.
						wartoscPłatności = PobierzPlatnoscDoZamowienia(order);
					}
					catch (Exception ex)
					{
						if (Konfiguracja.Instancja.Debug)
						{
							Log.Error("Nie udało się pobrać płatności do zamówienia z powodu błędu: "+ex.Message);
						}
					}
				}

                // '{ADRES_DOSTAWY}' includes its closing brace, so replacing it first does not
                // touch '{ADRES_DOSTAWY_NAZWA}' or the other longer placeholders.
                uwagiKońcowe = Konfiguracja.Instancja.Uwagi.Replace("{TYP_DOKUMENTU}", order.TypDokumentu).Replace("{PŁATNOŚĆ}",
						wartoscPłatności).Replace("{FORMA_DOSTAWY}", order.Dostawa.Nazwa).Replace(
						"{UWAGI_KLIENTA}", order.Uwagi).Replace("{NUMER_ZAMOWIENIA}",
							order.Numer).Replace("{ADRES_SKLEPU}", Konfiguracja.Instancja.AdresSklepu)
						.Replace("{ADRES_DOSTAWY}", adrDost)
						.Replace("{ADRES_DOSTAWY_NAZWA}", order.AdresDostawy?.Nazwa??"")
						.Replace("{KLIENT_NAZWA}", order.Klient.Firma + " " + order.Klient.ImieNazwisko)
						.Replace("{ADRES_DOSTAWY_ULICA}", order.AdresDostawy?.Ulica)
						.Replace("{ADRES_DOSTAWY_NR_DOMU}", order.AdresDostawy?.NrDomu)
						.Replace("{ADRES_DOSTAWY_NR_LOKALU}", order.AdresDostawy?.NrLokalu)
						.Replace("{ADRES_DOSTAWY_KOD}", order.AdresDostawy?.KodPocztowy)
						.Replace("{ADRES_DOSTAWY_MIASTO}", order.AdresDostawy?.Miasto)
						.Replace("{ADRES_DOSTAWY_PANSTWO}", order.AdresDostawy?.Panstwo)
						.Replace("{ADRES_DOSTAWY_TELEFON}", order.AdresDostawy?.Telefon)
						.Replace("{ADRES_DOSTAWY_EMAIL}", order.AdresDostawy?.Email);
			}

			return uwagiKońcowe;
		}

		/// <summary>
		/// Scans the selected profile folder for leftover product files and passes matching names
		/// to ObsluzPlik, which acts only on names ending in '.xml'.
		/// </summary>
		public void OczyscPlikiXML()
		{
			string[] pliki = Directory.GetFiles(Konfiguracja.Instancja.KatalogWybranegoProfilu.TrimEnd('\\'));
			foreach (string sciezka in pliki)
			{
				string nazwa = new FileInfo(sciezka).Name;
				if (nazwa.StartsWith("towary_")||nazwa.StartsWith("towaryMaly_")&&nazwa.EndsWith(".xml"))
					ObsluzPlik(sciezka);
			}
		}

		/// <summary>
		/// Joins two parts with exactly one slash, so 'a//' and '/b' give 'a/b'.
		/// </summary>
		public string ZbudujLink(string adresPoczatek, string parametry)
		{
			while (adresPoczatek.EndsWith("/"))
				adresPoczatek = adresPoczatek.TrimEnd('/');

			while (parametry.StartsWith("/"))
				parametry = parametry.TrimStart('/');

			return adresPoczatek + "/" + parametry;
		}

		/// <summary>
		/// In debug mode, an XML file is kept by renaming it to its name plus '_kopiaDebug.txt',
		/// replacing an older copy. Otherwise it is deleted.
		/// </summary>
		private void ObsluzPlik(string sciezka)
		{
			if (sciezka.EndsWith(".xml"))
			{
				if (Konfiguracja.Instancja.Debug)
				{
					string koncowka = "_kopiaDebug.txt";
					var nowaScie = sciezka.Replace(koncowka, "")+ koncowka;
					if (File.Exists(nowaScie))
						File.Delete(nowaScie);
					if (File.Exists(sciezka))
						File.Move(sciezka, nowaScie);
				}
				else
				{
					if (File.Exists(sciezka))
					File.Delete(sciezka);
				}
			}
		}

		/// <summary>
		/// Cleans the file name of s.Key with OczyscKod and requires it to contain kodTowaruCzysty,
		/// which should already be cleaned the same way. At least one pattern must then match; an
		/// empty pattern list gives false.
		/// </summary>
		public Boolean CzyWartoscPasujeDoWzoru(String kodTowaruCzysty, List<String> regex, KeyValuePair<string, string> s)
		{
			string nazwaPliku = OczyscKod(new FileInfo(s.Key).Name);

            if (!nazwaPliku.Contains(kodTowaruCzysty))
                return false;

			foreach (var reg in regex)
			{
				if (Regex.IsMatch(nazwaPliku,reg))
					return true;
			}

            return false;
		}

		/// <summary>
		/// Lower-cases the text and checks for eight Polish letters (ń is not among them). Text
		/// that contains the fixed three-character sequence checked last is rejected. GetContent
		/// uses this test to decide whether a decoding looks right.
		/// </summary>
		private bool CzyZawieraPolskieZnaki(string test)
		{
			test = test.ToLower();
			return (test.Contains( 'ó' )||
			 test.Contains( 'ł' ) ||
			 test.Contains( 'ą' ) ||
			 test.Contains( 'ę' ) ||
			 test.Contains( 'ź' ) ||
			 test.Contains( 'ż' ) ||
			 test.Contains( 'ć' ) ||
			 test.Contains( 'ś' ) )
				 &&
			 !test.Contains("ď»ż");
		}

		/// <summary>
		/// Reads the whole stream from position 0 into a byte array, so the stream must be
		/// seekable. When the 4096-byte buffer fills, one byte is probed; if more data exists, the
		/// buffer doubles and the probed byte is stored. A 5000-byte stream grows to 8192 bytes and
		/// is then copied into an exact 5000-byte result. An exactly full buffer is returned
		/// without copying.
		/// </summary>
		public byte[] ReadToEnd(System.IO.Stream stream)
		{
			long originalPosition = stream.Position;
			stream.Position = 0;

			try
			{
				byte[] readBuffer = new byte[4096];

				int totalBytesRead = 0;
				int bytesRead;

				while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
				{
					totalBytesRead += bytesRead;

					if (totalBytesRead == readBuffer.Length)
					{
						int nextByte = stream.ReadByte();
						if (nextByte != -1)
						{
							byte[] temp = new byte[readBuffer.Length * 2];
							Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
							Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
							readBuffer = temp;
							totalBytesRead++;
						}
					}
				}

				byte[] buffer = readBuffer;
				if (readBuffer.Length == totalBytesRead)
					return buffer;
				buffer = new byte[totalBytesRead];
				Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
				return buffer;
			}
			finally
			{
				// Restored in finally, so even a failed read leaves the caller's previous position
				// in place.
				stream.Position = originalPosition;
			}
		}
		/// <summary>
		/// Decodes the bytes as UTF-8, then the system default code page, ASCII, windows-1250 and
		/// code page 1252, in that order. It returns the first text that CzyZawieraPolskieZnaki
		/// accepts, or the UTF-8 decoding if none is accepted.
		/// </summary>
		public string GetContent(Stream str)
		{
			var bufor = ReadToEnd(str);

			Encoding e = Encoding.UTF8;
			
			string zn = e.GetString(bufor);

			if (CzyZawieraPolskieZnaki(zn))
			{
				return zn;	
			}


			e = Encoding.Default;

			zn = e.GetString(bufor);

			if (CzyZawieraPolskieZnaki(zn))
			{
				return zn;
			}

			e = Encoding.ASCII;

			zn = e.GetString(bufor);

			if (CzyZawieraPolskieZnaki(zn))
			{
				return zn;
			}

			e = Encoding.GetEncoding("windows-1250");

			zn = e.GetString(bufor);

			if (CzyZawieraPolskieZnaki(zn))
			{
				return zn;
			}

			e = Encoding.GetEncoding(1252);

			zn = e.GetString(bufor);

			if (CzyZawieraPolskieZnaki(zn))
			{
				return zn;
			}

			e = Encoding.UTF8;

			zn = e.GetString(bufor);

			return zn;
		}

        /// <summary>
        /// Matches anything shaped like a tag; a match marks the text as HTML.
        /// </summary>
        Regex regexHTML = new Regex("<.*?>");

		/// <summary>
		/// The StreamReader only opens the file. GetContent reads its underlying stream from the
		/// start, so the reader's own encoding detection has no effect. Text without any tag goes
		/// through ZmienRNNaBR; HTML is returned as decoded.
		/// </summary>
		public string PobierzZawartoscPlikuTekstowego(string sciezka)
		{
			StreamReader sr = new StreamReader(sciezka, true);
			string conts = GetContent(sr.BaseStream);
			sr.Close();
			if (!regexHTML.IsMatch(conts))
			{
				conts = conts.ZmienRNNaBR();
			}

			return conts;
		}

		/// <summary>
		/// Na poprzednie logiki lista plików NIE MIAŁA zawierać
		/// ścieżek bezwzględnych do obrazka, natomiast w nowej logice tak to już powoduje axception tutaj
		/// </summary>
		/// <param name="zdjeciaTowaru"></param>
		public void WrzucZdjeciaTowaruNaFTP(List<Zdjecie> zdjeciaTowaru, Boolean sprwadzajKatalogFTP, List<String> FTPzdjecia)
		{
			// Uploads each photo whose clean name is not in the server listing to the shop
			// provider's FTP folder. A failed upload is logged, and the remaining photos are still
			// tried.
			foreach (var zdjecie in zdjeciaTowaru)
			{
				if (!FTPzdjecia.Any(l => l == zdjecie.ZdjecieNazwaCzysta))
				{
					try
					{
						FTP.UploadFTP(zdjecie.ZdjecieSciezka, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + zdjecie.ZdjecieNazwaCzysta);
					}
					catch (Exception ex)
					{
						Log.Error(String.Format("Błąd przy wysyłaniu zdjęcia {0}! Szczegóły błędu: {1}", zdjecie, ex.Message), ex, true);
					}
				}
			}
		}
		/// <summary>
		/// usuwa nadmiarowe słowa z rozdzielenia
		/// 
		/// </summary>
		/// <param name="textDoOczyszczenia">tekst dla którego wyrzucamy wyrazy z frazy DoUsuniecia</param>
		/// <param name="slowaDoUsuniecia">cioąg wyrazów po przecinku, średniku z wyraenim regularnym</param>
		/// <returns>efektywny tekst po wyrzuceniu wskazanych słów</returns>

		public string UsunSlowaNadmiarowe(string textDoOczyszczenia, string slowaDoUsuniecia)
		{
			// Builds the patterns once for each distinct list string, caches them in _regex, and
			// applies them one after another, ignoring case. With words 'sp,zoo', 'Firma sp zoo'
			// becomes 'Firma zoo' through the middle pattern for 'sp', then 'Firma' through the
			// trailing pattern for 'zoo'.
			if (_regex == null)
				_regex = new Dictionary<string, Dictionary<Regex, string>>();

			Dictionary<Regex, string> wyrazenia;

			if (!_regex.TryGetValue(slowaDoUsuniecia, out wyrazenia))
			{
				wyrazenia = PrzygotujDane(slowaDoUsuniecia);
				_regex.Add(slowaDoUsuniecia, wyrazenia);
			}

			return wyrazenia.Aggregate(textDoOczyszczenia, (current, reg) => reg.Key.Replace(current, reg.Value));

		}

		/// <summary>
		/// Cache from word-list string to its patterns. It grows with every distinct list and is
		/// never cleared.
		/// </summary>
		private Dictionary<string, Dictionary<Regex, string>> _regex;

		/// <summary>
		/// Przygotowuje wyrażenia regularne usuwające wskazane słowa
		/// na początku, na końcu i w środku tekstu
		/// </summary>
		/// <param name="DoUsuniecia"></param>
		/// <returns></returns>
		private Dictionary<Regex, string> PrzygotujDane(string DoUsuniecia)
		{
			// Splits on commas and semicolons and inserts each word into the patterns without
			// escaping, so words may themselves be regular expressions. Each word gets three
			// patterns: at the end after whitespace and at the start before whitespace (both
			// removed), and in the middle between whitespace (replaced by one space).
			Dictionary<Regex, string> wartosci = new Dictionary<Regex, string>();

			string[] dane = DoUsuniecia.Split(",;".ToCharArray());

			foreach (string r in dane)
			{
				wartosci.Add(new Regex(@"(\s" + r + ")$",
					RegexOptions.IgnoreCase), "");

				wartosci.Add(new Regex(@"^(" + r + @"\s)",
					RegexOptions.IgnoreCase), "");

				wartosci.Add(new Regex(@"(\s" + r + @"\s)",
					RegexOptions.IgnoreCase), " ");
			}
			return wartosci;
		}

		/// <summary>
		/// Normalises a code for file matching: '/', '\', '+' and '-' become '_', then the text is
		/// lower-cased and Polish letters are stripped, so 'AB-12/Ł' becomes 'ab_12_l'.
		/// </summary>
		public string OczyscKod(string kod)
		{
			return UsunPolskieZnaki(kod.Replace("/", "_").Replace("\\", "_").Replace("+", "_").Replace("-", "_").ToLower());
		}

		/// <summary>
		/// Metoda eksportuje zdjęcia na dysk. 
		/// Dodatkowo wrzuca na FTP jeśli ich nie ma tam. 
		/// Zwraca również xml z linkiem do zdjęć.
		/// </summary>
		/// <param name="kod_towaru">kod towaru</param>
		/// <param name="FTPpliki">lista plików na serwerze</param>
		/// <param name="listaPlikowDlaXML">lista plików dopasowanych do towaru</param>
		/// <returns>Zwraca xml albo do zdjęcia </returns>
		public string EksportPlikowDlaTowaru(string kod_towaru, List<string> FTPpliki, ref List<Zdjecie> listaPlikowDlaXML)
		{
			// Finds files matching the product code in both the FTP listing and the local photo
			// folder, and validates images. It returns the XML fragment for the matches and adds
			// each one as a Zdjecie to listaPlikowDlaXML. Files not yet on the server are uploaded
			// unless the shop imports photos itself or no FTP server is set. An empty code throws;
			// no matches return an empty string.
			if (listaPlikowDlaXML == null)
				listaPlikowDlaXML = new List<Zdjecie>();

			if (string.IsNullOrEmpty(kod_towaru))
			{
				throw new Exception("Brak kodu towaru");
			}

			//Przygotuj czyszczoną formę tytułu towaru do comparisona
			string zwroc = "";
			// The configured delimiter that separates the product code from the rest of a photo
			// file name.
			var separator = Konfiguracja.Instancja.DelimiterWNazwachZdjec;

			#region Zmiana delimitera w nazwie kodu towaru na nowe zasady dla MD5.
			
			// MD5
			kod_towaru = OczyscKod(kod_towaru);
			#endregion


			#region Wyszukaj w katalogu pliki które seają do kodu towaru
			List<string> pliki = new List<string>();

			var separatory = new string[] { separator };
			// With UzywajKazdegoZnakuJakoSeparatora, each character of the configured delimiter is
			// tried on its own, so '_-' is searched as '_' and as '-'. Otherwise the whole
			// delimiter is one separator.
			if (Konfiguracja.Instancja.UzywajKazdegoZnakuJakoSeparatora)
			{
				separatory = separator.ToCharArray().Select(z => z.ToString()).ToArray();
			}
			
			foreach (string s in separatory)
			{
				try
				{
					// Both sources are searched for each separator, so one file can be found
					// several times; the duplicate check on the fragment below keeps it once. A
					// search error is logged and the next separator still runs.
					pliki.AddRange
						(ZdjeciaPliki.Instancja.GetFilesFromList(
							kod_towaru,
							ZdjeciaPliki.Instancja.GetAllFiles(FTPpliki), 
							Extensions.PlaskaListaRozszerzenDlaRegexa(ZdjeciaPliki.Instancja.ObslugiwaneRozszerzeniaZdjec), s)
							.ToList());

					pliki.AddRange(ZdjeciaPliki.Instancja.GetFilesFromList(kod_towaru,
						ZdjeciaPliki.Instancja.GetAllFiles(), Extensions.PlaskaListaRozszerzenDlaRegexa(ZdjeciaPliki.Instancja.ObslugiwaneRozszerzeniaZdjec), s).ToList());
				}
				catch (Exception ex)
				{
					Log.Error("Wystąpił błąd przy szukaniu pliku w katalogu. Błąd: " + ex.Message, ex, true);
				}
			}
			
			#endregion
			
			Log.Tip(string.Format("Liczba plików dopasowanych do towaru:{0}: {1}", kod_towaru, pliki.Count));

			// No matching file gives an empty fragment and leaves listaPlikowDlaXML unchanged.
			if (pliki.Count == 0)
			{
				return "";
			}
			else
			{
				Log.Debug("Lista plików dopasowanych do towaru:" + kod_towaru + ": " + pliki.ToCsv(), true);
				foreach (string p in pliki)
				{
					#region Utwórz i dodaj do listy plików dopasowanych do tow. workoołaj nazwę pliku zdjęcia itp

					// The name used in the XML and on the server is the lower-cased bare file
					// name, with special characters replaced and Polish letters stripped. The
					// Zdjecie keeps the full path p for uploading.
					string nazwaPliku = OczyscNazwePliku(p, true);
					nazwaPliku = UsunPolskieZnaki(nazwaPliku);
					Zdjecie wynik = new Zdjecie(nazwaPliku, p);
					FileInfo fPlik = new FileInfo(p);

					#endregion

					#region WALIDATOR ZDJĘĆ - BŁĘDY PRZY ODCZYCIE

					// Files with a supported image extension must pass SprawdzZdjecie; a failed
					// check or a read error skips the file. Other extensions are not checked and
					// are listed as 'plik'.
					if (ZdjeciaPliki.Instancja.ObslugiwaneRozszerzeniaZdjec.ContainsKey(fPlik.Extension.TrimStart('.')))
					{
						try
						{
							if (!ZdjeciaPliki.Instancja.SprawdzZdjecie(p))
							{
								continue;
							}
						}
						catch (Exception ex)
						{
							Log.Error("Wystąpił błąd przy odczytywaniu pliku " + p + ". Błąd: " + ex.Message, ex, true);
							continue;
						}
					}

					#endregion

                    #region Dodanie nazwy pliku bez koncówki do zwrotu i do zacznika do wysyłania w xml
                    
                    string dodajDoXML = string.Empty;

					if (ZdjeciaPliki.Instancja.ObslugiwaneRozszerzeniaZdjec.ContainsKey(fPlik.Extension.TrimStart('.')))
					{
						dodajDoXML += string.Format("\n\t<zdjecie><![CDATA[{0}]]></zdjecie>", nazwaPliku);
					}
					else
					{
						dodajDoXML += string.Format("<plik>{0}</plik>", nazwaPliku);
					}

                    #endregion

                    // A fragment already in the result marks a duplicate match, which is skipped
                    // entirely, so the file is neither listed nor uploaded twice.
                    if (!zwroc.Contains(dodajDoXML))
                    {
                        zwroc += dodajDoXML;
                        listaPlikowDlaXML.Add(wynik);

                        #region Umieszczenie pliku na serwerze, jeżeli nie istnieje już na serwerze
	
						if (FTPpliki.Exists(l => l == nazwaPliku))
						{
							if (!zwroc.Contains(dodajDoXML))
							{
								zwroc += nazwaPliku;
							}
						}
					    else if (Program.ProviderSklepowy.ImportZdjecPoStronieSklepu == false && !string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerFTP))
						{
							if (Konfiguracja.Instancja.Debug) Log.Tip("Przygotowanie do wysłania pliku " + p + " oczyszczona nazwa: " + nazwaPliku);
							// The upload target is the shop provider's FTP folder plus the clean
							// name; the false argument is passed through to FTP.UploadFTP.
							FTP.UploadFTP(p, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + nazwaPliku, false);
                        }
                    }
                    #endregion
                }
			}

			return zwroc;

		}
		

		/// <summary>
		/// metoda służy rozpryskiwaniu i obróbce nazw i ich dopasowaniu
		/// </summary>
		/// <param name="s"></param>
		/// <param name="ucinajSciezke"></param>
		/// <returns></returns>
		public string OczyscNazwePliku(string s, Boolean ucinajSciezke)
		{
			// Replaces '/', '#', ';', '+' and '*' and lower-cases the text. With ucinajSciezke it
			// keeps only the file name and turns backslashes and spaces into '_', so 'C:\foto\A#1
			// b.JPG' becomes 'a-h-1_b.jpg'. Because '/' is replaced first, only backslashes act as
			// folder separators.
			string pliknazwa = s.Replace(@"/", "_").Replace("#", "-h-")

				.Replace(";", "-s-").Replace(@"+", "_").Replace("*", "_").ToLower();

			FileInfo fr = new FileInfo(pliknazwa);


			if (ucinajSciezke)
			{
				pliknazwa = fr.Name;

				pliknazwa = pliknazwa.Replace(@"\", "_").Replace(" ", "_");
			}


			return pliknazwa;
		}

		/// <summary>
		/// Builds 'major.minor' from the product version and adds '.build' only when build is
		/// non-zero, so 3.2.0 gives '3.2' and 3.2.5 gives '3.2.5'.
		/// </summary>
		public string Wersja()
		{
			Assembly _assembly = Assembly.GetExecutingAssembly();

			FileVersionInfo myFI = FileVersionInfo.GetVersionInfo(_assembly.Location);

			return string.Format("{0}.{1}{2}",
				myFI.ProductMajorPart,
				myFI.ProductMinorPart,
                myFI.ProductBuildPart == 0 ? "" : "." + myFI.ProductBuildPart);
		}

		/// <summary>
		/// Uses the executable's last-write time on disk as the release date, so rebuilding or
		/// rewriting the file changes it.
		/// </summary>
		public DateTime DataWydania()
		{
			Assembly _assembly = Assembly.GetExecutingAssembly();
			FileInfo fileInfo = new FileInfo(_assembly.Location);

			return fileInfo.LastWriteTime;
		}

		/// <summary>
		/// metoda obsługuje wysyłanie dużego pliku towarów i wywołuje aktualizację
		/// </summary>
		/// <param name="nazwaPlikuDlaFTP"></param>
		public void WyslijPlikXmlNaSklepIZaimportujGo(String nazwaPlikuDlaFTP, Boolean mala, Boolean uruchomskryptimportujacy = true, Boolean usunpliktowarow = true)
		{
			// Uploads a product file to the shop's FTP address for the small or large package,
			// then calls the matching import address and checks the response text for error words.
			// Failures inside the try are logged rather than thrown. If the upload succeeded but
			// the import failed, and a shop response wait time is configured, the finally block
			// retries the import.
			Boolean error = false;
			Boolean wyslano = false;

			/*
			 * sluzy do wylania towarów przemrzonych na sklep
			 */

			Log.Tip(Program.ProviderSklepowy.AdresFTPWrzuceniaDuzejPaczki());
			string ftp;
			string zadanie = "";

			try
			{
				
				if (mala)
				{
					ftp = Program.ProviderSklepowy.AdresFTPWrzuceniaMalejPaczki();
					zadanie = Program.ProviderSklepowy.AdresWywolaniaMalejPaczki();
				}
				else
				{
					ftp = Program.ProviderSklepowy.AdresFTPWrzuceniaDuzejPaczki();
					zadanie = Program.ProviderSklepowy.AdresWywolaniaDuzejPaczki();
				}

				//możliwość zaznaczenża ze plik nie będzie uploadowany na ftp
				if (!String.IsNullOrEmpty(ftp.Replace(nazwaPlikuDlaFTP, "")))
				{
					Log.Tip("Łączenie z FTP i wysyłanie pliku " + nazwaPlikuDlaFTP + " do: " + ftp) ;

					if (!FTP.UploadFTP(nazwaPlikuDlaFTP, ftp, usunpliktowarow))
						throw new Exception("Nie udało się wysłać pliku na serwer FTP");

					Log.Tip("Plik został wrzucony");
					wyslano = true;

					if (uruchomskryptimportujacy && !String.IsNullOrEmpty(zadanie))
					{
						Log.Tip("Adres wywołania paczki z pełną ofertą: " + zadanie);
						string wynik = Wywolania.WywolajStrone(zadanie, false);
						Log.Tip(wynik.Replace("<br/>", "").Replace("<br />", ""));
						Application.DoEvents();
						// A response counts as failed when it contains 'error' or 'abort', or
						// contains all of 'server', 'unable' and 'problem' (&& binds tighter than
						// ||), compared in lower case.
						if (wynik.ToLower().Contains("error") || wynik.ToLower().Contains("abort") || wynik.ToLower().Contains("server") && wynik.ToLower().Contains("unable") && wynik.ToLower().Contains("problem"))
						{
							throw new Exception("Serwer zwrócił błąd - " + wynik);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Application.DoEvents();
				Log.Error($"Wystąpił błąd przy wysyłaniu pliku {nazwaPlikuDlaFTP} : {ex.Message}", ex, true);
				error = true;
			}
			finally
			{
				//Tu będzie wywoływanie wychwytujące to pierwsze urchomienie tak by nie sypało się kiedy uruchomi się sync
				if (error & wyslano && Konfiguracja.Instancja.CzasOczekiwaniaNaOdpowiedzSklepu>0)
				{
					// Retries up to 1000 times while error is set. Each try calls the import,
					// logs, waits a fixed 120 seconds and checks the reply; the configured wait
					// time only switches this block on. A reply with 'error', 'brak' and 'xml' is
					// logged and ends the retries. Any other error reply throws after the wait, so
					// the try took over 5 seconds and the loop continues. A call that fails within
					// 5 seconds clears error and stops the retries.
					int proba = 0;
					while (proba < 1000 & error)
					{
						error = false;
						proba++;
						DateTime poczatekProby = DateTime.Now;
						try
						{
							Log.Tip("Uruchamianie importu na sklepie " + proba, true);
							string wynik = Wywolania.WywolajStrone(zadanie, false);
							Log.Tip(wynik);
							Thread.Sleep(120000);
							string wynikstr = wynik.ToLower();
							if (wynikstr.Contains("error") && wynikstr.Contains("brak") && wynikstr.Contains("xml"))
							{
								Log.Error("Serwer usunął plik xml i nie zwrócił poprawnej informacji o zakończonym imporcie paczki. Eksport zostanie przerwany.");
							}
							else if (wynik.ToLower().Contains("error") || wynik.ToLower().Contains("abort") ||
							    wynik.ToLower().Contains("server") && wynik.ToLower().Contains("unable") &&
							    wynik.ToLower().Contains("problem"))
							{
								throw new Exception("Serwer zwrócił błąd - " + wynik);
							}
						}
						catch
						{
							if ((DateTime.Now - poczatekProby).TotalSeconds > 5) error = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as WyslijPlikXmlNaSklepIZaimportujGo with both optional flags set to true.
		/// </summary>
		public void WyślijPlikXmlNaSklepIZaimportujGo(String nazwaPlikuDlaFTP, Boolean mała)
		{
			this.WyslijPlikXmlNaSklepIZaimportujGo(nazwaPlikuDlaFTP, mała, true, true);
		}

		/// <summary>
		/// Produces a query-string fragment with the URL-encoded document number, to append to a
		/// shop URL. It is empty when sending document numbers is turned off.
		/// </summary>
		public string DodajNumerDokumentu(string numerDokumentu)
		{
			if (Konfiguracja.Instancja.WyslijNumerDokumentuNaSklep)
				return "&Dokument=" + HttpUtility.UrlEncode(numerDokumentu);
			else
				return string.Empty;
		}

		/// <summary>
		/// Pobiera link do nowego instalatora programu
		/// </summary>
		/// <returns></returns>
		public string PobierzLinkDoInstalatora()
		{
			// Calls PrzygotujZadanie without an event, so its GET branch runs, and strips the
			// double quotes around the returned JSON string.
			string link = PrzygotujZadanie("programy/PobierzLink/", "Sync/").Trim('"');
			return link;
		}
	}
}
