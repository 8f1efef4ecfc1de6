using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace ZohoMailBackupWizard
{
    /// <summary>
    /// One mail folder of the account and its node in the folder tree.
    /// </summary>
    public class UserMailBoxFolder
    {
        public ImapFolderInfo folder { get; set; }
        public TreeNode FolderNode { get; set; }
        public string FolderPath { get; set; }
        public string FolderName { get; set; }
    }
}
