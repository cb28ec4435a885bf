// Stand-in for Tamir.SharpSsh: the Sftp client calls that the FTP class makes, handed on to SSH.NET.
// Every SSH.NET failure reaches the caller as jsch.SftpException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renci.SshNet;

namespace Tamir.SharpSsh
{
    public class Sftp
    {
        readonly string _host, _user, _password;
        SftpClient _client;

        public Sftp(string host, string user, string password)
        {
            _host = host;
            _user = user;
            _password = password;
        }

        public bool Connected => _client != null && _client.IsConnected;

        public void Connect() => Connect(22);

        public void Connect(int port) => Run(() =>
        {
            _client = new SftpClient(_host, port, _user, _password);
            _client.Connect();
        });

        public void Close()
        {
            _client?.Dispose();
            _client = null;
        }

        public void Mkdir(string path) => Run(() => _client.CreateDirectory(path));

        public void Delete(string path) => Run(() => _client.DeleteFile(path));

        public List<string> GetFileList(string path) => Run(() =>
            _client.ListDirectory(path).Where(f => f.Name != "." && f.Name != "..").Select(f => f.Name).ToList());

        public void Get(string remote, string local) => Run(() =>
        {
            if (Directory.Exists(local))
                local = Path.Combine(local, Path.GetFileName(remote));
            using (var plik = File.Create(local))
                _client.DownloadFile(remote, plik);
        });

        public void Put(string local, string remote) => Run(() =>
        {
            using (var plik = File.OpenRead(local))
                _client.UploadFile(plik, remote, true);
        });

        void Run(Action akcja) => Run(() => { akcja(); return 0; });

        T Run<T>(Func<T> akcja)
        {
            try
            {
                return akcja();
            }
            catch (Exception ex) when (!(ex is jsch.SftpException))
            {
                throw new jsch.SftpException(ex.Message, ex);
            }
        }
    }
}

namespace Tamir.SharpSsh.jsch
{
    public class SftpException : Exception
    {
        public string message;

        public SftpException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }
    }
}
