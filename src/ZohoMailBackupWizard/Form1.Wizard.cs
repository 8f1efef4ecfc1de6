/*
 * Runs a wizard form that takes IMAP account details, connects with the mail client library on a
 * separate thread and fills a checkable folder tree from the server's folder list.
 * ValidateAndConnect checks the input fields. ConnectWithCredentials then stores the details in
 * fields, starts ConnectInBackground and keeps the UI thread pumping messages until TryConnect
 * sets IsConnected or errormessage. On success a BackgroundWorker hands LoadFoldersOnUiThread back
 * to the UI thread, which advances the wizard and builds both the tree and the userMailBoxFolder
 * list. The other handlers record the chosen export format and output folder, copy check states
 * down the tree and turn Next into Finish at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;

namespace ZohoMailBackupWizard
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps a folder to an image index, mostly by exact name and in a few cases by a substring
        /// of foldertype. The tests run in order and the first match wins, and any name not listed
        /// gets 0. Example: LoadFoldersOnUiThread passes "account" as foldertype, which contains
        /// none of the tested substrings, so only the exact-name tests can match; "Drafts" gives 3
        /// and "Archive" gives 0.
        /// </summary>
        private int GetFolderImageIndex(String foldername, string foldertype)
        {
            int imageindex = 0;

            if ((foldername == "Inbox") || (foldername == "Mails Importées"))
            {
                imageindex = 5;
            }
            else if ((foldername == "Sent Items") || (foldername == "Éléments envoyés"))
            {
                imageindex = 12;
            }
            else if (foldername == "Drafts")
            {
                imageindex = 3;
            }
            else if (foldername == "Outbox")
            {
                imageindex = 8;
            }
            else if (foldername == "[Gmail]")
            {
                imageindex = 2;
            }
            else if (foldername == "[Gmail]/All Mail")
            {
                imageindex = 10;
            }
            else if (foldername == "[Gmail]/Muet")
            {
                imageindex = 6;
            }
            else if (foldername == "[Gmail]/Trash" || foldertype.Contains("Trash") || foldertype.Contains("Corbeille"))
            {
                imageindex = 4;
            }
            else if (foldername == "[Gmail]/Drafts" || foldertype.Contains("Drafts") || foldertype.Contains("Brouillons"))
            {
                imageindex = 3;
            }
            else if (foldername == "[Gmail]/Starred")
            {
                imageindex = 9;
            }
            else if (foldername == "[Gmail]/Spam" || foldertype.Contains("Spam") || foldertype.Contains("spam"))
            {
                imageindex = 7;
            }
            else if (foldername == "[Gmail]/Important")
            {
                imageindex = 0;
            }
            else if (foldername == "[Gmail]/Sent Mail" || (foldername == "[Gmail]/Messages envoyés"))
            {
                imageindex = 13;
            }

            return imageindex;
        }
        /// <summary>
        /// Sets every descendant of treeNode to nodeChecked, depth first. Every return path yields
        /// false, so the early return inside the loop never fires and each child is visited. A leaf
        /// returns at once without changing anything.
        /// </summary>
        private bool SetNodeCheckedRecursive(TreeNode treeNode, bool nodeChecked)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return false;
            }
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (SetNodeCheckedRecursive(node, nodeChecked))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies a node's new check state to its whole subtree. BeginUpdate and EndUpdate wrap the
        /// change so the tree repaints once rather than once per child, and they run through Invoke
        /// on the tree's own thread.
        /// </summary>
        private void FolderTreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            folderTree.Invoke(new MethodInvoker(BeginTreeUpdate));
            if (e.Node.Checked)
            {
                SetNodeCheckedRecursive(e.Node, true);
            }
            else
            {
                SetNodeCheckedRecursive(e.Node, false);
            }
            folderTree.Invoke(new MethodInvoker(EndTreeUpdate));
        }

        /// <summary>
        /// The same button closes the form once OpenOutputFolder has relabelled it "Finish"; until
        /// then it only advances the wizard.
        /// </summary>
        private void NextButtonClick(object sender, EventArgs e)
        {
            if (nextButton.Text == "Finish")
            {
                Close();
                return;
            }
            wizard.ClickNext();
        }

        private void BackButtonClick(object sender, EventArgs e)
        {
            wizard.ClickBack();
        }

        private void OnPageEventNoOp(object sender, EventArgs e)
        {
        }

        private void OnSecondPageEventNoOp(object sender, EventArgs e)
        {
        }

        private void BrowseFolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fdlg = new FolderBrowserDialog();
            DialogResult dlg_result = fdlg.ShowDialog();
            if (dlg_result == DialogResult.OK)
            {
                outputPath = fdlg.SelectedPath;
                destinationTextBox.Text = outputPath;
            }
        }

        /// <summary>
        /// Each SelectVersion handler stores a format string in exportFormat, which
        /// DisableButtonsAndShowPaths later upper-cases for display.
        /// </summary>
        private void SelectVersion2003(object sender, EventArgs e)
        {
            exportFormat = "2003";
        }

        private void SelectVersion2007(object sender, EventArgs e)
        {
            exportFormat = "2007";
        }

        private void SelectVersion2010(object sender, EventArgs e)
        {
            exportFormat = "2010";
        }

        private void SelectVersion2013(object sender, EventArgs e)
        {
            exportFormat = "2013";
        }

        private void SelectVersion2016(object sender, EventArgs e)
        {
            exportFormat = "2016";
        }

        private void SelectVersion2019(object sender, EventArgs e)
        {
            exportFormat = "2019";
        }

        /// <summary>
        /// Each check shows a message, moves focus and returns, so only the first failing field is
        /// reported and nothing connects until all checks pass. serverTextBox is not checked here,
        /// so an empty server string is passed to TryConnect unchanged.
        /// </summary>
        private void ValidateAndConnect(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(emailAddressTextBox.Text))
            {
                MessageBox.Show("The imap server field is blank.", product.pd_title);
                emailAddressTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(passwordTextBox.Text))
            {
                MessageBox.Show("The imap username field is blank.", product.pd_title);
                passwordTextBox.Focus();
                return;
            }
            if (!IsValidEmail(emailAddressTextBox.Text))
            {
                MessageBox.Show("The email is not a valid email address.", product.pd_title);
                emailAddressTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(securityComboBox.Text))
            {
                MessageBox.Show("The security type field is not selected.", product.pd_title);
                securityComboBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(portTextBox.Text))
            {
                MessageBox.Show("The security type field is not selected.", product.pd_title);
                securityComboBox.Focus();
                return;
            }
            // The wait cursor covers the blocking connect call below, and both result branches
            // restore the default cursor.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            connectionStatusLabel.Text = "Please wait for a second during access your mailbox folder!";

            // Returns once the connect thread has set IsConnected to true or left a non-empty
            // errormessage, so IsConnected is read here after that wait.
            ConnectWithCredentials(emailAddressTextBox.Text, passwordTextBox.Text, securityComboBox.Text, serverTextBox.Text, portTextBox.Text);
            if (IsConnected == false)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                connectionStatusLabel.Text = "";
                MessageBox.Show("The email account was not conected as server raised exception . " + errormessage + "\nPlease verify your credentials.", product.pd_title);
                return;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                connectionStatusLabel.Text = "";
                // Folder loading is queued on a BackgroundWorker so this click handler can return
                // first; the worker then hands the actual work back to the UI thread.
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += LoadFoldersInBackground;
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread started by the BackgroundWorker. The tree and the wizard
        /// must be changed on their own thread, so LoadFoldersOnUiThread is marshalled there
        /// through Invoke. It is called directly only when no marshalling is needed.
        /// </summary>
        void LoadFoldersInBackground(object sender, DoWorkEventArgs e)
        {
            if (connectionStatusLabel.InvokeRequired)
            {
                connectionStatusLabel.Invoke(new MethodInvoker(LoadFoldersOnUiThread));
                return;
            }
            LoadFoldersOnUiThread();
        }

        /// <summary>
        /// The arguments are copied into fields because a ThreadStart delegate takes no parameters,
        /// and ConnectInBackground reads them back from there. errormessage and IsConnected are
        /// reset before the thread starts so a result left from an earlier attempt cannot end the
        /// wait loop early.
        /// </summary>
        private void ConnectWithCredentials(string username, string password, string securityType, string server, String port)
        {
            this.username = username;
            this.password = password;
            this.securityType = securityType;
            this.host = server;
            this.port = port;
            errormessage = "";
            IsConnected = false;
            Thread T = new Thread(ConnectInBackground);
            T.Start();
            // Blocks the UI thread until the connect thread finishes, but pumps messages with
            // DoEvents. TryConnect marshals status and error updates to this thread with Invoke,
            // so without the pumping those calls could not complete. The loop ends when
            // IsConnected turns true or errormessage becomes non-empty.
            while (!IsConnected)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                if (!string.IsNullOrEmpty(errormessage))
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Clears imapClient before TryConnect builds a new one. Any exception that escapes is
        /// swallowed, leaving IsConnected and errormessage as TryConnect last set them.
        /// </summary>
        private void ConnectInBackground()
        {
            try
            {
                imapClient = null;

                IsConnected = TryConnect(username, password, host, securityType, port);

            }
            catch { }
        }
        /// <summary>
        /// Builds and configures a new ImapClient and proves the connection by listing folders;
        /// success is recorded only after ListFolders returns. Errors are written to errormessage
        /// on the UI thread through Invoke, which is why the caller's loop must keep pumping
        /// messages. The result is both stored in IsConnected and returned.
        /// </summary>
        private bool TryConnect(string userName, string password, string server, string securityType, string port)
        {
            IsConnected = false;
            try
            {
                imapClient = new Aspose.Email.Clients.Imap.ImapClient();

                imapClient.Host = server;
                imapClient.Username = userName;
                imapClient.Password = password;
                // int.Parse throws on text that is not a number or is out of int range, such as
                // "99999999999". The outer catch then reports that error the same way as a server
                // error.
                imapClient.Port = int.Parse(port);

                // Maps the combo box text to a SecurityOptions value. "Always" and any text not
                // listed here both end up as Auto.
                if (securityType == "Always")
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.Auto;
                }
                else if (securityType == "None")
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.None;
                }
                else if (securityType == "StartTLS")
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.SSLAuto;
                }
                else if (securityType == "SSL3")
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.SSLExplicit;
                }
                else if (securityType == "SSL2")
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.SSLImplicit;
                }
                else
                {
                    imapClient.SecurityOptions = Aspose.Email.Clients.SecurityOptions.Auto;
                }

                try
                {
                    if (connectButton.InvokeRequired)
                    {
                        connectButton.Invoke(new MethodInvoker(SetStatusConnecting));
                    }
                    else
                    {
                        StatusLabel.Text = "Connecting server";
                    }
                    // This is the first round trip to the server. A login or network failure
                    // throws here and is handled by the inner catch.
                    imapFolders = imapClient.ListFolders();

                    if ((server != "imap.gmail.com") || (server != "imap.gmx.com"))
                    {
                        if (imapFolders.Count > 0)
                        {
                            foreach (ImapFolderInfo info in imapFolders)
                            {
                                // If several folders match case-insensitively, the last one in
                                // list order is kept in selectedFolderName.
                                if (info.Name.ToLower() == "inbox")
                                {
                                    selectedFolderName = info.Name;
                                }

                            }
                        }
                    }
                    if (connectButton.InvokeRequired)
                    {
                        connectButton.Invoke(new MethodInvoker(SetStatusConnected));
                    }
                    else
                    {
                        StatusLabel.Text = "Backup Connected";
                    }
                    // Set after the status update, whose Invoke has already finished, so the wait
                    // loop in ConnectWithCredentials ends only after the label shows the connected
                    // state.
                    IsConnected = true;
                }
                catch (Exception exx)
                {
                    if (connectButton.InvokeRequired)
                    {
                        // Invoke blocks this thread until the UI thread runs the delegate, which
                        // happens during Application.DoEvents in the caller's wait loop.
                        connectButton.Invoke((MethodInvoker)delegate
                        {
                            errormessage = exx.Message;
                            StatusLabel.Text = "Error " + exx.Message;
                        });
                    }
                    else
                    {
                        errormessage = exx.Message;
                        StatusLabel.Text = "Error " + exx.Message;
                    }
                    IsConnected = false;
                }
            }
            catch (Exception ex)
            {
                if (connectButton.InvokeRequired)
                {
                    connectButton.Invoke((MethodInvoker)delegate
                    {
                        errormessage = ex.Message;
                        StatusLabel.Text = "Error " + ex.Message;
                    });
                }
                else
                {
                    errormessage = ex.Message;
                    StatusLabel.Text = "Error " + ex.Message;
                }
                IsConnected = false;
            }
            return IsConnected;
        }
        private void OnWizardCancel(object sender, EventArgs e)
        {
            isCancelled = true;
        }
        /// <summary>
        /// Sets cachedToken to "full" when software_activation returns true and to "trail"
        /// otherwise. ShowEvaluationDialog opens its dialog only for "trail". The window title is
        /// set to the same text in both branches.
        /// </summary>
        private void UpdateActivationStatus()
        {
            if (software_activation())
            {
                try
                {
                    cachedToken = "full";
                    this.Text = "Zoho Mail Backup";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    cachedToken = "trail";
                    this.Text = "Zoho Mail Backup";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Shows the evaluation dialog modally, centred over this form, only when cachedToken is
        /// "trail". ShowDialog blocks until that dialog closes.
        /// </summary>
        private void ShowEvaluationDialog()
        {
            if (cachedToken == "trail")
            {
                EvaluationsDlg pp = new EvaluationsDlg();
                pp.Owner = this;
                pp.CurrentProduct = product;
                pp.StartPosition = FormStartPosition.CenterParent;
                pp.FormClosed += OnEvaluationDialogClosed;
                pp.ShowDialog();
            }
        }
        private static void OnEvaluationClosedNoOp(object sender, FormClosedEventArgs e)
        {

        }
        private static void OnEvaluationDialogClosed(object sender, FormClosedEventArgs e)
        {

        }
        private static void OnDialogClosedNoOp(object sender, FormClosedEventArgs e)
        {

        }
        private static void OnDialogClosedNoOpAlt(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// Disables both navigation buttons and shows the chosen output path and format.
        /// exportFormat must be set by a SelectVersion handler, or some other code, before this
        /// runs, or ToUpper throws on null.
        /// </summary>
        private void DisableButtonsAndShowPaths()
        {
            nextButton.Enabled = false;
            backButton.Enabled = false;
            OutputPathLabel.Text = outputPath;
            FormatLabel.Text = exportFormat.ToUpper();
        }
        /// <summary>
        /// Opens outputPath through the shell with Process.Start, then moves the wizard to its last
        /// page and relabels Next as "Finish". NextButtonClick treats that label as a request to
        /// close the form.
        /// </summary>
        private void OpenOutputFolder()
        {
            Process.Start(outputPath);
            wizard.ClickNext();
            nextButton.Text = "Finish";
            ProgressLabel.Text = "Completed";
            nextButton.Enabled = true;
            backButton.Enabled = false;
        }
        /// <summary>
        /// Certificate validation callback that accepts a server certificate only when no SSL
        /// policy errors are reported. Any chain, name-mismatch or missing-certificate error makes
        /// it return false.
        /// </summary>
        private static bool AcceptValidCertificates(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        private void BeginTreeUpdate()
        {
            folderTree.BeginUpdate();
        }
        private void EndTreeUpdate()
        {
            folderTree.EndUpdate();
        }
        /// <summary>
        /// Sets foldersLoaded, advances the wizard to the folder page and adds a root node keyed
        /// and labelled by the email text with image 15. It then adds one child node per top-level
        /// folder from a fresh ListFolders call rather than the earlier imapFolders. Each folder
        /// also gets a UserMailBoxFolder entry holding its info, node and node path; LoadFolderTree
        /// adds the subfolders.
        /// </summary>
        private void LoadFoldersOnUiThread()
        {
            foldersLoaded = true;
            wizard.ClickNext();
            int image_index = 15;
            userMailBoxFolder = new List<UserMailBoxFolder>();
            TreeNode rootnode = folderTree.Nodes.Add(emailAddressTextBox.Text, emailAddressTextBox.Text, image_index, image_index);

            ImapFolderInfoCollection infocol = imapClient.ListFolders();
            foreach (ImapFolderInfo folder in infocol)
            {
                string foldername = folder.Name;
                image_index = GetFolderImageIndex(foldername, "account");
                TreeNode root = rootnode.Nodes.Add(foldername, foldername, image_index, image_index);

                UserMailBoxFolder usermailfolder = new UserMailBoxFolder();
                usermailfolder.folder = folder;
                usermailfolder.FolderName = folder.Name;
                usermailfolder.FolderNode = root;
                // FullPath joins node texts with the tree's PathSeparator. For example, root text
                // R and folder "Inbox" give "R\Inbox" with the default separator.
                usermailfolder.FolderPath = root.FullPath;
                userMailBoxFolder.Add(usermailfolder);
                if (folder.HasChildren)
                {
                    LoadFolderTree(root, folder);
                }
                root.Checked = true;
                // ExpandAll and Refresh run once per top-level folder, inside the loop, rather
                // than once at the end.
                folderTree.ExpandAll();
                folderTree.Refresh();
            }
            // The advanced options group is disabled once the folder tree has been filled.
            advancedGroup.Enabled = false;
            StatusLabel.Text = "";
        }
        private void SetStatusConnecting()
        {
            StatusLabel.Text = "Connecting server";
        }
        private void SetStatusConnected()
        {
            StatusLabel.Text = "Backup Connected";
        }

        private delegate void ControlTextSetter(Control target, string value);
    }
}
