using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Text.RegularExpressions;
using Tamir.SharpSsh;



namespace SynchronizatorECommerce2Ksiegowy
{
    public static class FTP
    {
        public static bool CzyPoprawnyAdresFTP(string adres)
        {
            return adres.StartsWith("ftp://") || adres.StartsWith("ftps://") || adres.StartsWith("sftp://");
        }

        /// <summary>
        /// Shared SFTP client, created on the first sftp call with the host parsed from that URL.
        /// Later calls reuse it and reconnect it when it is disconnected.
        /// </summary>
        private static Tamir.SharpSsh.Sftp _client;
        /// <summary>
        /// Spakuj plik
        /// </summary>
        /// <param name="localFilePath">Sciezka do pliku</param>
        public static void ZipFile(string localFilePath)
        {
            
            // Writes localFilePath + ".zip" beside the original, with the file at the archive
            // root. The original stays in place; UploadFTP deletes it itself.
            Log.Tip("Pakowanie pliku " + localFilePath);
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression; //poprawia kompresje plików
                zip.AddFile(localFilePath, "");
                zip.Save(localFilePath + ".zip");
            }
            Log.Tip("Plik spakowano");
            

        }

        /// <summary>
        /// Tworzyc katalog na ftp lub sftp
        /// </summary>
        public static void CreateDirectoryOnFTP(string remotedirectory)
        {
            // The "ftp" test also covers "ftps", while "sftp" matches neither and falls to the
            // branch below.
            if (remotedirectory.StartsWith("ftps") || remotedirectory.StartsWith("ftp"))
            {
                try
                {
                    // Success means only a PathnameCreated status. Any other status or exception
                    // is logged and not rethrown, so callers cannot see a failed MKD.
                    FtpWebRequest ftp = PobierzFTPRequest("MKD", remotedirectory);

                    using (FtpWebResponse response = (FtpWebResponse)ftp.GetResponse())
                    {
                        response.Close();
                        if (response.StatusCode == FtpStatusCode.PathnameCreated)
                            Log.Tip("Pomyślnie utworzono katalog " + remotedirectory);
                        else
                            throw new Exception("Nie udało się utworzyć katalogu na serwerze. Status: " + response.StatusCode.ToString());

                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Podczas tworzenia katalogu na serwerze FTP wystąpił błąd: " +ex.Message, ex, true );
                }
            }
            else if (remotedirectory.StartsWith("sftp"))
            {
                var ftp = PobierzSFtpClient(ref remotedirectory);
                ftp.Mkdir(remotedirectory);
                ftp.Close();
            }


        }


        /// <summary>
        /// Zwraca liste plików w katalogu
        /// </summary>
        public static List<string> GetFilesInDirectory(string remotedirectory)
        {
            try
            {
                // Preallocates room for up to 50000 names so large listings need few resizes.
                List<string> retList = new List<string>(50000);
                if (remotedirectory.StartsWith("ftps") || remotedirectory.StartsWith("ftp"))
                {
                    if (string.IsNullOrEmpty(remotedirectory))
                    {
                        throw new Exception("Ścieżka do pobierania plików w serwera FTP jest pusta!");
                    }
                    // Uses the creating overload, so a missing directory is made first and its
                    // listing then comes back empty.
                    if (FtpDirectoryExists(remotedirectory))
                    {


                        Log.Tip("Pobieranie listy plików z ftp -" + remotedirectory);

                        FtpWebRequest ftp = PobierzFTPRequest("LIST", remotedirectory);


                        using (FtpWebResponse response = (FtpWebResponse)ftp.GetResponse())
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            string line = reader.ReadLine();
                            while (line != null)
                            {
                                // Lines ending in "." (the "." and ".." entries) are dropped. The
                                // name is the last space-separated token: a line ending " 1024
                                // foto.jpg" gives "foto.jpg", while a name containing spaces keeps
                                // only its last word.
                                if (!line.EndsWith(".")) //wyrzuć ten dot z kropkami
                                {
                                    string nazwaPliku = line.Split(' ')[line.Split(' ').Count() - 1];
                                    retList.Add(nazwaPliku);
                                }
                                line = reader.ReadLine();
                            }
                            try
                            {
                                response.Close();
                            }catch
                            {

                            }
                        }
                    }
                }

                // An sftp URL skips the FTP branch above, and the library's list replaces the
                // empty one.
                if (remotedirectory.StartsWith("sftp"))
                {
                    var sftp = PobierzSFtpClient(ref remotedirectory);
                    retList =  sftp.GetFileList(remotedirectory);
                }
                return retList;
            }catch(Exception ex)
            {
                // Logged here, then rethrown with its original stack.
                Log.Error("Błąd pobierania listy plików", ex, true);
                throw;    
            }
        }

        /// <summary>
        /// Sprawdza czy plik istnieje na serwerze FTP
        /// </summary>
        public static bool FtpFileExists(string filenameOnServer)
        {
            // MDTM asks for the file's modification time. An answer means the file exists, a 550
            // (ActionNotTakenFileUnavailable) means it does not, and other WebExceptions are
            // rethrown.
            if (filenameOnServer.StartsWith("ftps") || filenameOnServer.StartsWith("ftp"))
            {
                FtpWebRequest ftp = PobierzFTPRequest("MDTM", filenameOnServer);
                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)ftp.GetResponse();
                    response.Close();
                    return true;
                }
                catch (WebException ex)
                {
                    FtpWebResponse odpowiedzBledu = (FtpWebResponse)ex.Response;
                    if (odpowiedzBledu != null && odpowiedzBledu.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        return false;
                    }
                    throw;
                }
            }
            else if (filenameOnServer.StartsWith("sftp"))
            {
                try
                {
                    bool ret = false;
                    // The SFTP probe downloads the file to a local file named "temp" in the
                    // working directory. Success counts as existing, and any failure, including a
                    // failed connection, returns false.
                    var sftp = PobierzSFtpClient(ref filenameOnServer);

                    try
                    {

                        // Removes the copy left by an earlier probe; File.Delete does not throw
                        // when the file is absent.
                        File.Delete("temp");
                        try
                        {
                            sftp.Get(filenameOnServer, "temp");
                            ret = true;
                        }
                        catch
                        {
                            ret = false;
                        }


                        sftp.Close();


                    }
                    catch
                    {
                        ret = false;
                    }

                    return ret;
                }
                catch
                {
                    return false;
                }

            }
            // Addresses with neither scheme are reported as existing.
            return true;
        }

        /// <summary>
        /// Sprawdza czy katalog istnieje na serwerze FTP
        /// </summary>
        /// <returns>True gdy istnieje</returns>
        public static bool FtpDirectoryExists(string remotedirectory)
        {
            return FtpDirectoryExists(remotedirectory, false);
        }
        /// <summary>
        /// NLST success returns true. On a 550, the directory is created unless dontCreate is set,
        /// then checked once more with dontCreate true, so recursion stops after one attempt. Other
        /// WebExceptions return false. For sftp, dontCreate is ignored.
        /// </summary>
        public static bool FtpDirectoryExists(string remotedirectory, bool dontCreate)
        {
            if (remotedirectory.StartsWith("ftps") || remotedirectory.StartsWith("ftp"))
            {
                try
                {
                    if (Konfiguracja.Instancja.Debug)
                    {
                        Log.Tip(string.Format("Sprawdzanie czy na serwerze ftp istnieje katalog {0}", remotedirectory));

                    }

                    var startTime = DateTime.Now;
                    FtpWebRequest ftp = PobierzFTPRequest("NLST", remotedirectory);
                    FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                    if (Konfiguracja.Instancja.Debug)
                    {
                        var endTime = DateTime.Now;
                        TimeSpan diffTime = endTime - startTime;
                        Log.Tip(string.Format("Czas połączenia do ftp: {0} na adres {1}. Nie tworzenie katalogu: {2}", diffTime.TotalSeconds, remotedirectory, dontCreate.ToString()));
                    }
                    // Abort drops the data connection without reading the listing; only
                    // reachability matters.
                    ftp.Abort();
                    response.Close();
                    response = null;
                    return true;
                }
                catch (WebException ex)
                {
                    Log.Error("Wystąpił wyjątek przy sprawdzaniu katalogu na FTP: " +ex.Message, ex, true);

                    if (ex.Response != null)
                    {
                        FtpWebResponse odpowiedzBledu = (FtpWebResponse)ex.Response;
                        odpowiedzBledu.Close();
                        if(odpowiedzBledu.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                        {
                            if (!dontCreate)
                                CreateDirectoryOnFTP(remotedirectory);
                            else
                                return false;

                            return FtpDirectoryExists(remotedirectory, true);
                        }
                        
                        
                    }
                }
            }
            else if (remotedirectory.StartsWith("sftp"))
            {
                // Mkdir errors are swallowed, for example when the directory already exists, so
                // the sftp branch always reports true.
                var sftp = PobierzSFtpClient(ref remotedirectory);
                try
                {
                    sftp.Mkdir(remotedirectory);
                    sftp.Close();
                }
                catch
                {
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wyślij plik na FTP gdy określi to ustawienie to po udanym wysłaniu usunie lokalny plik
        /// </summary>
        public static void UploadFTP(string plikLokalny, string filenameOnServer)
        {
            UploadFTP(plikLokalny, filenameOnServer, true);
        }
        /// <summary>
        /// With PakowaćPlikiPrzedWysłaniemNaSerwerSklepu set, an xml or csv file is zipped and the
        /// original deleted. Both names get ".zip", so "prod.xml" is sent as "prod.xml.zip".
        /// Returns true only when the upload completed. The void overload always asks for the local
        /// file to be deleted.
        /// </summary>
        public static bool UploadFTP(string plikLokalny, string filenameOnServer, bool skasujPlik)
        {
            bool retVal = false;

            if ((plikLokalny.EndsWith("xml") || plikLokalny.EndsWith("csv")) && Konfiguracja.Instancja.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu)
            {
                ZipFile(plikLokalny);
                File.Delete(plikLokalny);
                plikLokalny = plikLokalny + ".zip";
                filenameOnServer = filenameOnServer + ".zip";
            }

            // An existing remote file is removed first and deletion errors are ignored. A non-550
            // error from the existence check is not caught here and propagates.
            if (FtpFileExists(filenameOnServer))
            {
                try
                {
                    DeleteFile(filenameOnServer);
                }
                catch
                {
                }
            }

            if (filenameOnServer.StartsWith("ftps") || filenameOnServer.StartsWith("ftp"))
            {
                try
                {
                    FtpWebRequest ftpclient = PobierzFTPRequest("STOR", filenameOnServer);
                    using (Stream fileStream = File.OpenRead(plikLokalny))
                    using (Stream ftpStream = ftpclient.GetRequestStream())
                    {
                        fileStream.CopyTo(ftpStream);
                    }
                    // The STOR result is only known after the request stream is closed by the
                    // using block, so the response is fetched here.
                    FtpWebResponse response = (FtpWebResponse)ftpclient.GetResponse();
                    try
                    {
                        response.Close();

                        if (Konfiguracja.Instancja.Debug)
                            Log.Tip("Poprawnie wysłano plik " + plikLokalny);
                        retVal = true;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Błąd wysyłania na ftp: " + ex.Message, ex, true);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Wystąpił błąd w połączeniu z FTP:", ex, true);
                }
            }
            if (filenameOnServer.StartsWith("sftp"))
            {
                try
                {
                    // The shared client is left connected for reuse.
                    var sftp = PobierzSFtpClient(ref filenameOnServer);
                    sftp.Put(plikLokalny, filenameOnServer);
                    if (Konfiguracja.Instancja.Debug)
                        Log.Tip("Poprawnie wysłano plik " + plikLokalny + " na serwer: " + filenameOnServer);
                    retVal = true;
                }
                catch (Tamir.SharpSsh.jsch.SftpException ex)
                {
                    // Only SftpException is caught; other exceptions propagate.
                    Log.Error("SFTP Błąd wysyłania pliku:" + plikLokalny + " na serwer: " + filenameOnServer + ". komunikat=" + ex.message);
                }
            }

            // The local file is removed only after a successful upload with skasujPlik set, and
            // never in Debug mode, so files stay available for inspection.
            if (skasujPlik && retVal)
            {
                if (!Konfiguracja.Instancja.Debug)
                    File.Delete(plikLokalny);
            }
            return retVal;
        }

        public static void TakeFTP( string plikLokalny,string filenameOnServer)
        {
            // Deleted first because the FileStream below uses FileMode.CreateNew, which throws
            // IOException if the file already exists.
            if(File.Exists(plikLokalny))
            {
                File.Delete(plikLokalny);
            }

            if(!FtpFileExists(filenameOnServer))
            {
                throw new Exception(string.Format("Na serwerze FTP nie znaleziono pliku {0}. Skontaktuj się z dostawcą sklepu, który jest odpowiedzialny za dany serwer FTP.",filenameOnServer));
            }

            Log.Tip("Pobieranie pliku z -" + filenameOnServer);
            Log.Tip("Do katalogu: " + plikLokalny, true,false);
            if (filenameOnServer.StartsWith("ftps") || filenameOnServer.StartsWith("ftp"))
            {
                FtpWebRequest ftp = PobierzFTPRequest("RETR", filenameOnServer);
                
                using (FtpWebResponse response = (FtpWebResponse)ftp.GetResponse())
                using (FileStream fs = new FileStream(plikLokalny, FileMode.CreateNew))
                {
                    Stream stream = response.GetResponseStream();
                    long fileSize = response.ContentLength;
                    int bufferSize = 2048;
                    int readCount;
                    byte[] buffer = new byte[bufferSize];

                    // Copies in 2048-byte chunks until Read returns 0 at end of stream.
                    readCount = stream.Read(buffer, 0, bufferSize);
                    while (readCount > 0)
                    {
                        fs.Write(buffer, 0, readCount);
                        readCount = stream.Read(buffer, 0, bufferSize);
                     
                    }
                    fs.Close();
                    response.Close();
                }
            }
            else
            {
                if (filenameOnServer.StartsWith("sftp"))
                {
                    var sftp = PobierzSFtpClient(ref filenameOnServer);
                    sftp.Get(filenameOnServer, plikLokalny);
                }
                else
                {
                    throw new Exception(string.Format("Nie zaimplementowana metoda pobierania z adresu: {0}", filenameOnServer));
                }
            }
        }

        /// <summary>
        /// Wykasuj plik na FTP
        /// </summary>
        public static void DeleteFile(string filenameOnServer)
        {
            // A name that exists as a local path takes no action at all.
            if (File.Exists(filenameOnServer))
            {
            }
            else if (filenameOnServer.StartsWith("ftps") || filenameOnServer.StartsWith("ftp"))
            {
                
                FtpWebRequest ftp = PobierzFTPRequest("DELE", filenameOnServer);
  

                // Any failure of the DELE request is rethrown as a new exception with a login-data
                // message, and the original exception is not kept.
                try
                {
                    FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                    response.Close();
                }
                catch
                {
                    throw new Exception("Niepoprawne dane logowania do serwera FTP!");
                }
            }
            else if (filenameOnServer.StartsWith("sftp"))
            {
                // SFTP deletion errors are only logged, so UploadFTP continues as if the file were
                // gone.
                try
                {
                    var sftp = PobierzSFtpClient(ref filenameOnServer);
                    sftp.Delete(filenameOnServer);
                    sftp.Close();
                }
                catch (Tamir.SharpSsh.jsch.SftpException ex)
                {
                    Log.Error("Błąd SFTP: " + ex.message);
                }
            }
        }

        /// <summary>
        /// Pobierz listę zdjęć sklepu
        /// </summary>
        /// <returns>Lista plików na serwerze</returns>
        public static List<string> PobierzListeZdjecSklepu()
        {
            // The address comes from Program.ProviderSklepowy. The resulting list is written one
            // name per line to zawartoscFTPpliki.txt in the profile directory, replacing the
            // previous contents.
            if (string.IsNullOrEmpty(Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow()))
                throw new Exception("Ścieżka pobierania zdjęć z serwera FTP jest pusta!");

            Log.Tip("Pobieranie listy zdjęć ze sklepu");
            List<string> wszystkiePlikiSklepu = GetFilesInDirectory(Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow());
            string nazwaplikutxt = Konfiguracja.Instancja.KatalogWybranegoProfilu + "\\zawartoscFTPpliki.txt";
            Log.Tip(string.Format("Pobrano {0} plików. Lista zapisywana do pliku: {1}", 
                wszystkiePlikiSklepu.Count, nazwaplikutxt),true,false);
            File.WriteAllLines(nazwaplikutxt, wszystkiePlikiSklepu.ToArray());
            return wszystkiePlikiSklepu;


        }


        /// <summary>
        /// Ustawia pojednych metodach połączenia z ftp by działały poprawnie
        /// </summary>
        private static FtpWebRequest PobierzFTPRequest(string metoda, string nazwaFTP)
        {
            // FtpWebRequest registers only the ftp: scheme, so "ftps:" is rewritten to "ftp:" and
            // encryption is requested through EnableSsl instead.
            bool useSSL = false;
            if (nazwaFTP.StartsWith("ftps:"))
            {
                useSSL = true;
                nazwaFTP = nazwaFTP.Replace("ftps:", "ftp:"); //usuń prefiks ftps
            }
            FtpWebRequest ftp = (FtpWebRequest)FtpWebRequest.Create(nazwaFTP);
            ftp.Credentials = new NetworkCredential(Konfiguracja.Instancja.LoginFTP, Konfiguracja.Instancja.HasloFTP);
            // Each request uses its own connection, binary transfer and no system proxy. The
            // timeout is 600000 ms, which is 10 minutes.
            ftp.KeepAlive = false;
            ftp.EnableSsl = useSSL; //wymuśnij uzycie szyfrowania danych jak w ftps
            ftp.UseBinary = true;
            ftp.Proxy = null;
            ftp.Timeout = 600000;
            // The callback is set on ServicePointManager, so it applies to every TLS connection in
            // the process, not just this request.
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(MyCertValidationCb);
            ftp.Method = metoda;
            return ftp;
        }

        private static Tamir.SharpSsh.Sftp PobierzSFtpClient(ref string nazwaFTP)
        {
            try
            {
                string pattern = @"sftp://(?'host'[0-9a-zA-Z-.]*)(?'port'[0-9:]*)/(?'katalog'.*)";
                Regex re = new Regex(pattern, RegexOptions.ExplicitCapture);
                string host = re.Match(nazwaFTP).Groups["host"].Value;
                string port = re.Match(nazwaFTP).Groups["port"].Value.Replace(":", ""); ;
                nazwaFTP = "/" + re.Match(nazwaFTP).Groups["katalog"].Value.Replace("//", "/");
                if (string.IsNullOrEmpty(host))
                {
                    throw new Exception("Host do połączenia SFTP jest pusty");
                }

                if (_client == null)
                {
                    _client = new Tamir.SharpSsh.Sftp(host, Konfiguracja.Instancja.LoginFTP, Konfiguracja.Instancja.HasloFTP);
                }
                // An empty port uses the library's default Connect overload.
                if (!_client.Connected)
                {
                    if (!string.IsNullOrEmpty(port))
                        _client.Connect(int.Parse(port));
                    else
                        _client.Connect();
                }


                return _client;
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so callers still receive the failure.
                Log.Error("testowanie: ", ex, true);
                throw;
            }
        }
        /// <summary>
        /// Accepts a certificate with no errors and rejects any chain error. A name mismatch alone
        /// is accepted only when the request URI falls in the Intranet or MyComputer zone. Every
        /// other case, including a missing certificate, returns false.
        /// </summary>
        public static bool MyCertValidationCb(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }
            if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
            {
                return false;
            }
            if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                Zone z = Zone.CreateFromUrl(((HttpWebRequest)sender).RequestUri.ToString());
                if (z.SecurityZone == System.Security.SecurityZone.Intranet || z.SecurityZone == System.Security.SecurityZone.MyComputer)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
