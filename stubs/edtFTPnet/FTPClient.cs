// A stand-in for edtFTPnet (EnterpriseDT.Net.Ftp), which no package registry serves: only the
// members that the publisher calls, handing the work on to FluentFTP.
using System.Net;
using FluentFTP;

namespace EnterpriseDT.Net.Ftp
{
    public enum FTPTransferType
    {
        ASCII,
        BINARY
    }

    public class FTPClient
    {
        FtpClient client = new FtpClient() { Credentials = null };

        public string RemoteHost { get; set; }

        public FTPTransferType TransferType { get; set; }

        /// <summary>
        /// Here the connection comes before User and Password, and no login is sent unless User is
        /// called, while FluentFTP logs in inside its own Connect: so it connects, on port 21, when
        /// the first command needs the connection, with what was given.
        /// </summary>
        public void Connect()
        {
        }

        public void User(string user)
        {
            client.Credentials = new NetworkCredential(user, "");
        }

        public void Password(string password)
        {
            client.Credentials.Password = password;
        }

        FtpClient Connected
        {
            get
            {
                if (!client.IsConnected)
                {
                    client.Host = RemoteHost;
                    client.Port = 21;
                    client.Connect();
                }
                FtpDataType type = TransferType == FTPTransferType.BINARY ? FtpDataType.Binary : FtpDataType.ASCII;
                client.Config.DownloadDataType = type;
                client.Config.UploadDataType = type;
                return client;
            }
        }

        public void MkDir(string dir)
        {
            Connected.CreateDirectory(dir);
        }

        public bool Exists(string remoteFile)
        {
            return Connected.FileExists(remoteFile);
        }

        public byte[] Get(string remoteFile)
        {
            byte[] bytes;
            Connected.DownloadBytes(out bytes, remoteFile);
            return bytes;
        }

        public void Put(byte[] bytes, string remoteFile)
        {
            Connected.UploadBytes(bytes, remoteFile);
        }

        public string[] Dir(string dir)
        {
            return Connected.GetNameListing(dir);
        }

        public bool IsConnected
        {
            get { return client.IsConnected; }
        }

        /// <summary>
        /// Sends QUIT and closes the connection.
        /// </summary>
        public void Quit()
        {
            client.Disconnect();
        }
    }
}
