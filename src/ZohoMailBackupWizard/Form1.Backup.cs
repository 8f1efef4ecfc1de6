/*
 * Exports the IMAP folders checked in the tree into a PST store, per-message EML, EMLX or MSG
 * files, or one mbox file per folder. ExportMailbox runs as BackgroundWorker DoWork and sends
 * every control update to the UI thread with Invoke. It depends on fields set earlier by the
 * wizard: imapClient from TryConnect, userMailBoxFolder from LoadFoldersOnUiThread and
 * LoadFolderTree, and outputPath, exportFormat, username and cachedToken. PST output needs a fixed
 * order: CreatePST opens pstStorage, AddFolder returns the target folder for each mailbox folder,
 * messages are added, and ReleaseStore closes the file.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Aspose.Email.Clients;
using Aspose.Email;

namespace ZohoMailBackupWizard
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a licence text from the key via the two helpers and hands it to the mail library
        /// as a UTF-8 stream. Any exception is swallowed, so a failure leaves the library's licence
        /// state as it was.
        /// </summary>
        private void LoadLicense()
        {
            try
            {
                string key = "";
                Aspose.Email.License asposeLic = new Aspose.Email.License();

                key = ENg5J7Thq(key);
                string strLic = luu6uCqgE(key);

                System.IO.Stream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(strLic));
                stream.Seek(0, SeekOrigin.Begin);
                asposeLic.SetLicense(stream);
                stream.Close();
            }
            catch
            {
            }             
        }

        // ENg5J7Thq and luu6uCqgE stand in for the hidden decoding of the library licence key:
        // they decode nothing and hand back what they are given, so the licence stays unset.
        private string ENg5J7Thq(string key)
        {
            return key;
        }

        private string luu6uCqgE(string key)
        {
            return key;
        }

        /// <summary>
        /// Walks userMailBoxFolder in tree order, exporting only checked nodes. For each folder it
        /// lists message infos, fetches each message by UniqueId, converts it to MapiMessage and
        /// writes it in exportFormat. Progress and labels are updated through Invoke because this
        /// runs off the UI thread.
        /// </summary>
        private void ExportMailbox(object sender, DoWorkEventArgs e)
        {
            // DoWork normally runs on a pool thread, so this takes the Invoke path. The else
            // branch repeats DisableButtonsAndShowPaths for a direct call.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(DisableButtonsAndShowPaths));
            }
            else
            {
                backButton.Enabled = false;
                nextButton.Enabled = false;                
                OutputPathLabel.Text = outputPath;
                FormatLabel.Text = exportFormat.ToUpper();
            }
            
            // OnWizardCancel sets this flag. It is tested before each folder and after each
            // fetched message.
            isCancelled = false;
            // The store must exist before the loop, because AddFolder returns null while
            // pstStorage is unset.
            if (exportFormat == "pst")
            {
                CreatePST(outputPath, username);                
            }
            string FolderPath = outputPath;
            MboxrdStorageWriter fMboxrdWriter = null;

            foreach (UserMailBoxFolder mailFolder in userMailBoxFolder)
            {
                if (isCancelled)
                {
                    break;
                }
                if (mailFolder.FolderNode.Checked)
                {
                    {
                        string folder = mailFolder.FolderNode.FullPath;
                        folder = folder.Replace(username, "");
                        folder = folder.Replace("/", Path.DirectorySeparatorChar.ToString());
                        folder = folder.Replace(@"\", @"/");
                        var reg = new Regex("(?i)^/");
                        folder = reg.Replace(folder, "");
    
                        if (exportFormat == "pst")
                        {
                            // AddFolder creates any missing levels of the path under the PST root
                            // and returns the deepest one.
                            currentPstFolder = AddFolder(folder, "IPF.Note");
                        }
                        else if(exportFormat == "eml")
                        {
                            // Rebuilds the path with platform separators under outputPath.
                            // CreateDirectory also creates any missing parent directories.
                            FolderPath = outputPath + Path.DirectorySeparatorChar + folder;
                            FolderPath = FolderPath.Replace(@"/", Path.DirectorySeparatorChar.ToString());
                            Directory.CreateDirectory(FolderPath);
                        }
                        else if (exportFormat == "emlx")
                        {
                            FolderPath = outputPath + Path.DirectorySeparatorChar + folder;
                            FolderPath = FolderPath.Replace(@"/", Path.DirectorySeparatorChar.ToString());
                            Directory.CreateDirectory(FolderPath);
                        }
                        else if (exportFormat == Localization.StringTable.NKlFwRM1Id(17854))
                        {
                            FolderPath = outputPath + Path.DirectorySeparatorChar + folder;
                            FolderPath = FolderPath.Replace(@"/", Path.DirectorySeparatorChar.ToString());
                            Directory.CreateDirectory(FolderPath);
                        }
                        else if (exportFormat == "msg")
                        {
                            FolderPath = outputPath + Path.DirectorySeparatorChar + folder;
                            FolderPath = FolderPath.Replace(@"/", Path.DirectorySeparatorChar.ToString());
                            Directory.CreateDirectory(FolderPath);
                        }
                        else
                        {
                            FolderPath = outputPath + Path.DirectorySeparatorChar + folder;
                            FolderPath = FolderPath.Replace(@"/", Path.DirectorySeparatorChar.ToString());
                            Directory.CreateDirectory(FolderPath);
                            string FolderName = "";
                            FolderName = FolderName.Replace("/", "");
                            FolderName = FolderName.Replace(@"\", "");
                            FolderName = FolderName.Replace(":", "");
                            FolderName = FolderName.Replace(Environment.NewLine, "");
                            FolderName = FolderName.Replace("/", "");
                            FolderName = FolderName.Replace("\\", "");
                            FolderName = FolderName.Replace("\0", "");
                            FolderName = FolderName.Replace(" ", "");
                            FolderName = FolderName.Replace(Localization.StringTable.NKlFwRM1Id(17892), "");
                            string OutPutFile = FolderPath + Path.DirectorySeparatorChar + FolderName + ".mbox";
                            // Every format not matched above goes here, including the year strings
                            // stored by the SelectVersion handlers. A new writer is opened for
                            // this folder and disposed once the folder's messages are written.
                            fMboxrdWriter = new MboxrdStorageWriter(OutPutFile, true);
                        }

                        if (ProgressLabel.InvokeRequired)
                        {
                            ProgressLabel.Invoke((MethodInvoker)(() =>
                            {
                                CurrentFolderLabel.Text = folder;
                                ProgressLabel.Text = "正在导入文件夹："+ folder;
                            }));
                        }
                        else
                        {
                            CurrentFolderLabel.Text = folder;
                            ProgressLabel.Text = "正在导入文件夹：" + folder;
                        }
                        ImapMessageInfoCollection imicoll = null;
                        // If listing fails, imicoll stays null, the folder's messages are skipped,
                        // and the loop moves on to the next folder.
                        try
                        {
                            imicoll = imapClient.ListMessages(mailFolder.folder.Name);
                        }
                        catch(Exception)
                        {
                        }
                        if (imicoll != null)
                        {
                            if (ProgressLabel.InvokeRequired)
                            {
                                // The maximum is one above the message count, so the last index
                                // still fits. With 10 messages the maximum is 11 and ValueI runs
                                // from 0 to 9.
                                ProgressLabel.Invoke((MethodInvoker)(() =>
                                {
                                    ProgressBar.Maximum = imicoll.Count + 1;
                                }));
                            }
                            else
                            {
                                ProgressBar.Maximum = imicoll.Count + 1;
                            }
                            int ValueI = 0;
                            foreach (ImapMessageInfo imic in imicoll)
                            {                              
                                MailMessage mail = null;
                                // A fetch failure is treated as fatal. The open mbox writer and
                                // PST store are released before rethrowing, and the exception ends
                                // ExportMailbox.
                                try
                                {
                                    mail = imapClient.FetchMessage(imic.UniqueId);
                                }
                                catch
                                {
                                    if (fMboxrdWriter != null)
                                    {
                                        fMboxrdWriter.Dispose();
                                    }
                                    if (exportFormat == "pst")
                                    {
                                        ReleaseStore();
                                    }
                                    throw;
                                }
                                string subject = "";
                                var oMsg = Aspose.Email.Mapi.MapiMessage.FromMailMessage(mail);
                                // This break leaves only the current folder's message loop. Under
                                // that token value, at most 31 messages are exported per folder:
                                // ValueI 0 to 30 pass, and the break comes at 31. A cancel ends
                                // the outer loop at the next folder check.
                                if(isCancelled || (cachedToken == Localization.StringTable.NKlFwRM1Id(8620) && ValueI>30))
                                {
                                    break;
                                }
                                // Appointments and sticky notes are not written, but ValueI still
                                // advances. The file numbers of the written messages then have
                                // gaps.
                                if (oMsg.MessageClass != "IPM.Appointment" && oMsg.MessageClass != "IPM.StickyNote")
                                {
                                    // Any write error is swallowed for that message alone. subject
                                    // then stays empty in the progress text.
                                    try
                                    {
                                        if (exportFormat == "pst")
                                        {
                                            currentPstFolder.AddMessage(oMsg);
                                        }
                                        else if (exportFormat == "eml")
                                        {
                                            // Files are named by their index within the folder
                                            // (0.eml, 1.eml, and so on), so names restart in each
                                            // folder's own directory.
                                            oMsg.Save(FolderPath + Path.DirectorySeparatorChar + ValueI.ToString() + ".eml", SaveOptions.DefaultEml);
                                        }
                                        else if (exportFormat == "emlx")
                                        {
                                            oMsg.Save(FolderPath + Path.DirectorySeparatorChar + ValueI.ToString() + ".emlx", SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                        }
                                        else if (exportFormat != Localization.StringTable.NKlFwRM1Id(17854))
                                        {
                                            if (exportFormat == "msg")
                                            {
                                                oMsg.Save(FolderPath + Path.DirectorySeparatorChar + ValueI.ToString() + ".msg", SaveOptions.DefaultMsg);
                                            }
                                            else
                                            {
                                                // The mbox writer takes the fetched MailMessage
                                                // directly, not the converted MapiMessage.
                                                fMboxrdWriter.WriteMessage(mail);
                                            }
                                        }
                                        subject = oMsg.Subject;
                                        oMsg = null;
                                    }
                                    catch
                                    {
                                    }                                        
                                }
                                if (ProgressLabel.InvokeRequired)
                                {
                                    ProgressLabel.Invoke((MethodInvoker)(() =>
                                    {
                                        try
                                        {
                                            ProgressLabel.Text = "导入进度： " + ValueI.ToString() + "/" + imicoll.Count.ToString() + ": " + subject + Localization.StringTable.NKlFwRM1Id(18134);
                                            ProgressBar.Value = ValueI;
                                        }
                                        catch
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    try
                                    {
                                        ProgressLabel.Text = "导入进度： " + ValueI.ToString() + "/" + imicoll.Count.ToString() + ": " + subject + Localization.StringTable.NKlFwRM1Id(18134);
                                        ProgressBar.Value = ValueI;
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Counts every fetched message, whether written, skipped or
                                // failed, so progress matches the listing position.
                                ValueI += 1;
                            }
                        }
                        if (fMboxrdWriter != null)
                        {
                            fMboxrdWriter.Dispose();
                        }
                    }
                }
            }
            // Disposing the store writes out and closes the PST file, so this must come after all
            // folders are added.
            if(exportFormat=="pst")
            {               
                ReleaseStore();
            }            
            // OpenOutputFolder opens the output directory, moves the wizard to its last page and
            // relabels Next as Finish.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(OpenOutputFolder));
            }
            else
            {
                System.Diagnostics.Process.Start(outputPath);
                this.wizard.ClickNext();
                nextButton.Text = "";
                ProgressLabel.Text = "";
                nextButton.Enabled = true;
                backButton.Enabled = false;
            }
        }


        /// <summary>
        /// Walks folderPath one "/" segment at a time from the PST root. At each level it reuses a
        /// child with the same display name or adds one. Returns the last folder reached, or null
        /// when no store is open. If a level throws, folderInfo stays at its parent, so later
        /// segments nest one level higher.
        /// </summary>
        public FolderInfo AddFolder(string folderPath, string FolderType)
        {
            if (pstStorage != null)
            {
                FolderInfo folderInfo = pstStorage.RootFolder;
                string[] folders = folderPath.Split('/');
                // A null type becomes "IPF.Note". An empty string is kept and resolved per name
                // inside the loop.
                if (FolderType == null)
                {
                    FolderType = "IPF.Note";
                }                
                // The type is mapped once, before the walk, so every level created for this path
                // gets the same container class.
                if (FolderType == Localization.StringTable.NKlFwRM1Id(11832) || FolderType.ToLower() == "#inbox")
                {
                    FolderType = "IPF.StickyNote";
                }
                else if (FolderType == Localization.StringTable.NKlFwRM1Id(11912) || FolderType.ToLower() == "#userinfo")
                {
                    FolderType = "IPF.Contact";
                }
                else if (FolderType == Localization.StringTable.NKlFwRM1Id(11978) || FolderType.ToLower() == "#calendar")
                {
                    FolderType = "IPF.Appointment";
                }
                else if (FolderType == "草稿箱" || FolderType.ToLower() == "#calls")
                {
                    FolderType = "IPF.Journal";
                }
                else if (FolderType == Localization.StringTable.NKlFwRM1Id(12080) || FolderType.ToLower() == "#attachernail")
                {
                    FolderType = "IPF.Task";
                }
                foreach (string folder in folders)
                {
                    if (pstStorage != null)
                    {

                        try
                        {
                            var folderInfoEnumeration = folderInfo.EnumerateFolders();
                            bool folderExists = false;
                            foreach (FolderInfo f in folderInfoEnumeration)
                            {
                                // The loop does not stop at the first match, so if several
                                // children share the name, the last one wins.
                                if (f.DisplayName == folder)
                                {
                                    folderExists = true;
                                    folderInfo = f;
                                }
                            }
                            if (!folderExists)
                            {
                                // Reached only when the caller passed an empty type. The first
                                // created level fixes the type, and deeper levels reuse it. For
                                // example, "收件箱/Work" creates both folders as IPF.Note.
                                if (FolderType == "")
                                {
                                    if (folder == "收件箱")
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                    else if (folder == "已发送")
                                    {
                                        FolderType = "IPF.Task";
                                    }
                                    else if (folder == "红旗邮件")
                                    {
                                        FolderType = "IPF.StickyNote";
                                    }
                                    else if (folder == "联系人")
                                    {
                                        FolderType = "IPF.Contact";
                                    }
                                    else if (folder == "草稿箱")
                                    {
                                        FolderType = "IPF.Journal";
                                    }
                                    else if (folder == "附件")
                                    {
                                        FolderType = "IPF.Appointment";
                                    }
                                    else
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                }                               
                                folderInfo = folderInfo.AddSubFolder(folder, FolderType);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                return folderInfo;
            }
            return null;
        }
        /// <summary>
        /// Opens a Unicode PST named after the store name plus a timestamp, stores it in pstStorage
        /// and adds predefined folders.
        /// </summary>
        public void CreatePST(string Path, string PSTStoreName)
        {
            string _NewFileName;
            // DateTime.Now.ToString() follows the current culture. Removing colons, slashes,
            // backslashes and spaces leaves only digits and any other characters that format uses.
            string str = DateTime.Now.ToString();
            str = str.Replace(":", "");
            str = str.Replace("\\", "");
            str = str.Replace("/", "");
            str = str.Replace(" ", "");
            // The separator is a literal backslash, not Path.DirectorySeparatorChar. The timestamp
            // has one-second resolution, so two exports in the same second reach the FromFile
            // branch and reuse the same file.
            _NewFileName = Path + "\\" + PSTStoreName + " " + str + ".pst";
            if (!File.Exists(_NewFileName))
            {
                pstStorage = Aspose.Email.Storage.Pst.PersonalStorage.Create(_NewFileName, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
            }
            else
            {
                pstStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(_NewFileName, true);
            }
            // With an empty store name, neither the display name nor the predefined folders are
            // set.
            if (PSTStoreName != "")
            {
                pstStorage.Store.ChangeDisplayName(PSTStoreName);



                // All seven creations share one try, so the first failure skips the rest without
                // any message.
                try
                {
                    pstStorage.CreatePredefinedFolder("红旗邮件", Aspose.Email.Storage.Pst.StandardIpmFolder.Notes);
                    pstStorage.CreatePredefinedFolder("已发送", Aspose.Email.Storage.Pst.StandardIpmFolder.SentItems);
                    pstStorage.CreatePredefinedFolder("联系人", Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                    pstStorage.CreatePredefinedFolder("收件箱", Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
                    pstStorage.CreatePredefinedFolder("IPF.Journal", Aspose.Email.Storage.Pst.StandardIpmFolder.Journal);
                    pstStorage.CreatePredefinedFolder("IPM.Outbox", Aspose.Email.Storage.Pst.StandardIpmFolder.Outbox);
                    pstStorage.CreatePredefinedFolder("IPF.Appointment", Aspose.Email.Storage.Pst.StandardIpmFolder.Appointments);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Errors are swallowed, including the NullReferenceException thrown when no store was
        /// created.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                pstStorage.Dispose();
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Depth-first search below node for the first descendant whose FullPath equals path.
        /// Returns that node's Checked value, or false when no node matches.
        /// </summary>
        public bool IsNodeCheckedAtPath(TreeNode node, string path)
        {
            bool returnValue = false;
            try
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.FullPath == path)
                    {
                        returnValue = childNode.Checked;
                        break;
                    }
                    else if (childNode.Nodes.Count > 0)
                    {
                        // A false result from a subtree doesn't end the search, because it cannot
                        // tell "not found" from "found unchecked". The remaining siblings are
                        // still searched.
                        returnValue = IsNodeCheckedAtPath(childNode, path);
                        if (returnValue)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return returnValue;
        }
        private bool IsValidEmail(string address)
        {
            try
            {
                System.Net.Mail.MailAddress MailAddr = new System.Net.Mail.MailAddress(address);
                return (MailAddr.Address == address);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// string.Equals(string) is an ordinal, case-sensitive comparison against this one full
        /// subject string.
        /// </summary>
        private static bool IsTrueText(string text)
        {
            bool returnValue = false;
            if (text.Equals("CN=*.qq.com, O=Tencent Technology (Beijing) Company Limited, L=Beijing, S=Beijing, C=CN"))
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// The delegate is kept in a field so every call installs the same instance.
        /// ServicePointManager's callback is a process-wide setting.
        /// </summary>
        private void InstallCertificateCallback()
        {
            if (certificateValidationCallback == null)
            {
                certificateValidationCallback = ValidateServerCertificate;
            }
            ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
        }

        /// <summary>
        /// Adds one tree node per server subfolder of parentMailFolder, recursing where HasChildren
        /// is set. Each node is recorded in userMailBoxFolder, so ExportMailbox later sees parents
        /// before their children. Errors are swallowed per subfolder and for the listing as a
        /// whole.
        /// </summary>
        private void LoadFolderTree(TreeNode mailFolderTreeNodeColl, ImapFolderInfo parentMailFolder)
        {
            try
            {
                var subFolders = imapClient.ListFolders(parentMailFolder.Name);
                foreach (ImapFolderInfo subFolder in subFolders)
                {
                    try
                    {
                        UserMailBoxFolder mailBoxFolder = new UserMailBoxFolder();
                        string TreeNoteName = subFolder.Name;
                        // Server names carry the full "/" path, so only the last segment becomes
                        // the node text. "Inbox/Work/Old" shows as "Old" under the Work node, and
                        // FullPath rebuilds the path through the tree.
                        string[] Names = TreeNoteName.Split('/');
                        if (Names.Count() > 1)
                        {
                            TreeNoteName = Names[Names.Count() - 1];
                        }
                        int Index = GetFolderImageIndex(TreeNoteName, "");
                        var mailFolderTreeNode = mailFolderTreeNodeColl.Nodes.Add(TreeNoteName, TreeNoteName, Index, Index);
                        mailBoxFolder.FolderNode = mailFolderTreeNode;
                        // The full server folder is kept so ExportMailbox can list messages by its
                        // complete name, not the shortened node text.
                        mailBoxFolder.folder = subFolder;
                        userMailBoxFolder.Add(mailBoxFolder);
                        if (subFolder.HasChildren)
                        {
                            // Touches a control directly, which works because
                            // LoadFoldersOnUiThread runs this on the UI thread.
                            StatusLabel.Text = "正在扫描文件夹：" + subFolder.Name;
                            LoadFolderTree(mailFolderTreeNode, subFolder);
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch(Exception)
            {
            }
        }
    }

}
