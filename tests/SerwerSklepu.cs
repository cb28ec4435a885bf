// Test helper: runs the shop server stand-in (stubs/sklep) on free ports with a temporary folder and
// points the current profile's shop module at it. Create it after the profile is loaded (TestZProfilem),
// then load the modules: Program.ZaladujModuly().
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    /// <summary>
    /// Starts a Python shop server script as a child process, on two free loopback ports for FTP
    /// and HTTP, with a new temporary data folder. It waits until both ports accept connections,
    /// then writes the shop address, FTP server, login, password and key into the current profile's
    /// settings under the chosen shop type's prefix. Tests seed orders by appending XML to
    /// zamowienia.xml in that folder. They read back what the server recorded: produkty.xml for the
    /// product store, and tab-separated potwierdzenia.txt and bledy.txt for confirmations and error
    /// reports. The constructor writes into Konfiguracja.Instancja, so a profile must already be
    /// loaded. Dispose kills the process and deletes the folder, and the constructor calls it
    /// itself when start-up fails.
    /// </summary>
    public sealed class SerwerSklepu : IDisposable
    {
        /// <summary>Klucz sklepu, login i hasło FTP, które serwer przyjmuje.</summary>
        public const string Klucz = "KLUCZ-SKLEPU", Login = "sklep", Haslo = "haslo";
        /// <summary>Katalog serwera (produkty.xml, zamowienia.xml, potwierdzenia.txt, bledy.txt, sklep.log, ftp/).</summary>
        public readonly string Katalog = Path.Combine(Path.GetTempPath(), "sklep-" + Guid.NewGuid().ToString("N"));
        /// <summary>Adres sklepu, "http://127.0.0.1:port/".</summary>
        public readonly string AdresSklepu;
        /// <summary>Adres serwera FTP sklepu, "ftp://127.0.0.1:port/".</summary>
        public readonly string SerwerFTP;
        Process proces;

        /// <summary>Uruchamia serwer i ustawia w bieżącym profilu TypSklepu ("Pusty" albo "Sydemex") i ustawienia sklepu.</summary>
        public SerwerSklepu(string typSklepu = "Sydemex")
        {
            // Each call asks the operating system for a currently free port; both are chosen
            // before the script starts because they are passed to it on the command line.
            int portFtp = WolnyPort(), portHttp = WolnyPort();
            AdresSklepu = $"http://127.0.0.1:{portHttp}/";
            SerwerFTP = $"ftp://127.0.0.1:{portFtp}/";
            Directory.CreateDirectory(Katalog);
            // The script is looked up two directory levels above the test assembly file: for an
            // assembly at /x/bin/T.dll the first GetDirectoryName gives /x/bin and the second
            // gives /x, so the path becomes /x/stubs/sklep/sklep.py.
            var skrypt = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(SerwerSklepu).Assembly.Location)), "stubs", "sklep", "sklep.py");
            // The script path and folder are quoted so paths with spaces stay single arguments;
            // the FTP port comes before the HTTP port.
            var start = new ProcessStartInfo("/usr/bin/python3", $"\"{skrypt}\" \"{Katalog}\" {portFtp} {portHttp}")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            proces = Process.Start(start);
            var wyjscie = new System.Text.StringBuilder();
            // Both output streams go into one buffer so a start-up failure can report whatever the
            // script printed; the lock is needed because these handlers run on other threads.
            proces.OutputDataReceived += (s, e) => { lock (wyjscie) wyjscie.AppendLine(e.Data); };
            proces.ErrorDataReceived += (s, e) => { lock (wyjscie) wyjscie.AppendLine(e.Data); };
            // Asynchronous reading must start after Process.Start, otherwise nothing is captured
            // and a full pipe could stall the script.
            proces.BeginOutputReadLine();
            proces.BeginErrorReadLine();
            // Polls every 100 ms until both ports accept a connection; the loop gives up once the
            // process has exited or i passes 100, about ten seconds.
            for (int i = 0; !(Slucha(portFtp) && Slucha(portHttp)); i++)
            {
                if (proces.HasExited || i > 100)
                {
                    // Cleaning up before throwing keeps the process and folder from outliving a
                    // constructor that never returns an object to dispose.
                    Dispose();
                    lock (wyjscie) throw new Exception("Serwer sklepu nie wystartował: " + wyjscie);
                }
                Thread.Sleep(100);
            }

            // Settings are written only once the server answers. Keys are built from the shop
            // type, so "Sydemex" yields "SydemexSklep_AdresSklepu" and so on.
            var k = Konfiguracja.Instancja;
            k.TypSklepu = typSklepu;
            k.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_AdresSklepu", AdresSklepu, false);
            k.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_FTPSerwer", SerwerFTP, false);
            k.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_FTPLogin", Login, false);
            k.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_FTPHaslo", Haslo, false);
            k.DodajUaktualnijUstawienieWBazie(typSklepu + "Sklep_Klucz", Klucz, false);
            if (typSklepu == "Pusty")
            {
                // Linki modułu Pusty (względne): pobieranie, potwierdzanie i zgłaszanie błędów zamówień.
                k.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoPlikuZamowien", "xml_out.php", false);
                k.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoPotwierdzeniaZamówień", "order_confirm.php", false);
                // The placeholders {0}, {1} and {2} are filled with the order ID, the key and the
                // encoded description, as the Pusty address test shows for its own link.
                k.DodajUaktualnijUstawienieWBazie("Pusty_WłasnyLinkDoZgłaszaniaBłęduZamówień", "order_error.php?ID={0}&klucz={1}&desc={2}", false);
            }
        }

        /// <summary>Dopisuje zamówienie (element &lt;zamowienie&gt; jako tekst XML) do zamówień, które sklep wydaje.</summary>
        public void DodajZamowienie(string zamowienie)
        {
            var plik = Path.Combine(Katalog, "zamowienia.xml");
            // A missing file starts a new <zamowienia> root, and the whole file is rewritten on
            // each call. XElement.Parse throws on malformed text before anything is saved.
            var zamowienia = File.Exists(plik) ? XElement.Load(plik) : new XElement("zamowienia");
            zamowienia.Add(XElement.Parse(zamowienie));
            zamowienia.Save(plik);
        }

        /// <summary>Zamówienie z kompletem pól, które czyta program: każdy produkt (indeks) 1 szt. po 10.00 netto / 12.30 brutto.</summary>
        public static string Zamowienie(string numer, params string[] indeksy)
        {
            // Each index becomes one product line, with id counting from 1 in argument order.
            var produkty = indeksy.Select((indeks, i) => new XElement("produkt",
                new XElement("id", i + 1), new XElement("indeks", indeks), new XElement("nazwa", "Produkt " + indeks),
                new XElement("ilosc", "1"), new XElement("netto_jedn", "10.00"), new XElement("brutto_jedn", "12.30"),
                new XElement("netto", "10.00"), new XElement("brutto", "12.30"), new XElement("stawka_vat", "23")));
            // Totals scale with the number of indexes: two indexes give kwota_brutto 24.60 and
            // kwota_netto 20.00. The invariant culture keeps a dot as the decimal separator on any
            // machine locale.
            return new XElement("zamowienie",
                new XElement("numer", numer), new XElement("data", "2024-05-06 10:00:00"), new XElement("aktualizuj_zamowienie", "0"),
                new XElement("kwota_brutto", (12.30m * indeksy.Length).ToString("F2", System.Globalization.CultureInfo.InvariantCulture)),
                new XElement("kwota_netto", (10m * indeksy.Length).ToString("F2", System.Globalization.CultureInfo.InvariantCulture)),
                new XElement("klient", new XElement("id", "7"), new XElement("firma", ""), new XElement("nip", ""),
                    new XElement("ulica", "Polna"), new XElement("nr_budynku", "1"), new XElement("kod_pocztowy", "00-001"),
                    new XElement("miasto", "Warszawa"), new XElement("panstwo", "Polska"), new XElement("email", "jan@example.com"),
                    new XElement("telefon", "500600700"), new XElement("imie_nazwisko", "Jan Kowalski")),
                new XElement("wysylka", new XElement("nazwa", "Kurier"), new XElement("brutto", "0.00"), new XElement("netto", "0.00")),
                new XElement("platnosc_nazwa", "Przelew"), new XElement("uwagi", ""),
                new XElement("produkty", produkty)).ToString();
        }

        /// <summary>Magazyn produktów sklepu: elementy &lt;produkt&gt; (id, indeks, ilosc, cena_netto, cena_brutto, ...).</summary>
        public List<XElement> Produkty()
        {
            var plik = Path.Combine(Katalog, "produkty.xml");
            // A missing file means the server has not stored any package yet, so callers get an
            // empty list rather than an exception.
            return File.Exists(plik) ? XElement.Load(plik).Elements("produkt").ToList() : new List<XElement>();
        }

        /// <summary>Potwierdzone zamówienia: (numer zamówienia, numer dokumentu albo "").</summary>
        public List<(string ID, string Dokument)> Potwierdzenia() => Wiersze("potwierdzenia.txt");

        /// <summary>Zgłoszone błędy zamówień: (numer zamówienia, treść błędu).</summary>
        public List<(string ID, string Opis)> Bledy() => Wiersze("bledy.txt");

        /// <summary>
        /// Each line is split on tabs, and only the first two fields are kept as the pair. A
        /// missing file gives an empty list.
        /// </summary>
        List<(string, string)> Wiersze(string nazwa)
        {
            var plik = Path.Combine(Katalog, nazwa);
            return !File.Exists(plik) ? new List<(string, string)>()
                : File.ReadAllLines(plik).Select(w => w.Split('\t')).Select(p => (p[0], p[1])).ToList();
        }

        /// <summary>Zatrzymuje serwer i usuwa jego katalog.</summary>
        public void Dispose()
        {
            // The process is killed only if still running, with a wait of up to five seconds.
            // Exceptions are swallowed so that neither an exited process nor a folder still in use
            // makes Dispose throw.
            try { if (!proces.HasExited) { proces.Kill(); proces.WaitForExit(5000); } } catch { }
            try { Directory.Delete(Katalog, true); } catch { }
        }

        static int WolnyPort()
        {
            // Port 0 lets the operating system pick a free loopback port; the listener is stopped
            // at once so the script can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static bool Slucha(int port)
        {
            // An accepted connection means the port is listening; a SocketException such as a
            // refusal means it is not yet, and other exceptions propagate.
            try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, port); return true; } }
            catch (SocketException) { return false; }
        }
    }
}
