// Stand-in for Aspose.Email's IMAP client (a paid library that no registry serves here).
// It hands the work on to MailKit: only the members that Form1 calls are written.
using System.Collections.Generic;
using System.Net;
using MailKit;
using MailKit.Search;
using MailKit.Security;

namespace Aspose.Email.Clients
{
    public enum SecurityOptions
    {
        None,
        Auto,
        SSLAuto,
        SSLExplicit,
        SSLImplicit
    }
}

namespace Aspose.Email.Clients.Imap
{
    public class ImapClient
    {
        private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
        private IMailFolder listedFolder;

        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public SecurityOptions SecurityOptions { get; set; }

        /// <summary>
        /// Top-level folders of the account.
        /// </summary>
        public ImapFolderInfoCollection ListFolders()
        {
            return ToInfos(Connected().GetFolder(client.PersonalNamespaces[0]));
        }

        /// <summary>
        /// Direct subfolders of the folder with that full name.
        /// </summary>
        public ImapFolderInfoCollection ListFolders(string parent)
        {
            return ToInfos(Connected().GetFolder(parent));
        }

        public ImapMessageInfoCollection ListMessages(string folder)
        {
            listedFolder = Connected().GetFolder(folder);
            listedFolder.Open(FolderAccess.ReadOnly);
            ImapMessageInfoCollection infos = new ImapMessageInfoCollection();
            foreach (UniqueId uid in listedFolder.Search(SearchQuery.All))
            {
                infos.Add(new ImapMessageInfo(uid.ToString()));
            }
            return infos;
        }

        /// <summary>
        /// A message of the folder that ListMessages listed last.
        /// </summary>
        public MailMessage FetchMessage(string uniqueId)
        {
            return new MailMessage(listedFolder.GetMessage(UniqueId.Parse(uniqueId)));
        }

        private MailKit.Net.Imap.ImapClient Connected()
        {
            if (!client.IsConnected)
            {
                client.ServerCertificateValidationCallback = ServicePointManager.ServerCertificateValidationCallback;
                client.Connect(Host, Port, ToSocketOptions(SecurityOptions));
            }
            if (!client.IsAuthenticated)
            {
                client.Authenticate(Username, Password);
            }
            return client;
        }

        private static SecureSocketOptions ToSocketOptions(SecurityOptions options)
        {
            switch (options)
            {
                case SecurityOptions.None:
                    return SecureSocketOptions.None;
                case SecurityOptions.SSLImplicit:
                    return SecureSocketOptions.SslOnConnect;
                case SecurityOptions.SSLExplicit:
                    return SecureSocketOptions.StartTls;
                case SecurityOptions.SSLAuto:
                    return SecureSocketOptions.StartTlsWhenAvailable;
                default:
                    return SecureSocketOptions.Auto;
            }
        }

        private static ImapFolderInfoCollection ToInfos(IMailFolder parent)
        {
            ImapFolderInfoCollection infos = new ImapFolderInfoCollection();
            foreach (IMailFolder folder in parent.GetSubfolders(false))
            {
                infos.Add(new ImapFolderInfo(folder.FullName, folder.Attributes.HasFlag(FolderAttributes.HasChildren)));
            }
            return infos;
        }
    }

    public class ImapFolderInfo
    {
        public ImapFolderInfo(string name, bool hasChildren)
        {
            Name = name;
            HasChildren = hasChildren;
        }

        public string Name { get; private set; }
        public bool HasChildren { get; private set; }
    }

    public class ImapFolderInfoCollection : List<ImapFolderInfo>
    {
    }

    /// <summary>
    /// Only the message's UID, as text, is kept here; Aspose's ImapMessageInfo also reports header
    /// data such as the subject, the sender and the date.
    /// </summary>
    public class ImapMessageInfo
    {
        public ImapMessageInfo(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public string UniqueId { get; private set; }
    }

    public class ImapMessageInfoCollection : List<ImapMessageInfo>
    {
    }
}
