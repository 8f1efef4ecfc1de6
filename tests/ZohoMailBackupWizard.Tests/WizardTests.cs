/*
 * Tests reach Form1's private fields and methods through reflection with Get, Set and Call. Each
 * test first runs the constructor, which clears the registry key, starts the dialog closer and
 * shows the form. It then pumps messages until startup has stored a token and one dialog has been
 * seen. Connect fills in the connection page and clicks Connect, and WaitFor keeps the message
 * loop running until the outcome shows. Dialogs are recorded in the order they are closed, so
 * tests read the dialogs they open from index 1 onward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AdvancedWizardControl.Wizard;
using Microsoft.Win32;
using Xunit;
using ZohoMailBackupWizard;

namespace ZohoMailBackupWizard.Tests
{
    /// <summary>
    /// Drives Form1 as the program starts it, against the IMAP stand-in of stubs/imap (start.sh).
    /// Every dialog that opens is read and closed by a timer, so no test waits on one.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// Registry key under HKCU that the form's data is read from and written to; it is deleted
        /// before each test so no earlier licence or version value carries over.
        /// </summary>
        private const string Key = @"Software\ZohoMailBackupWizard";
        private const string User = "backup@example.com";
        /// <summary>
        /// Instance members of any visibility, so Get, Set and Call reach Form1's private fields
        /// and handlers.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Entries look like "TypeName: text of the form and all its controls". Index 0 is always
        /// the dialog shown at startup.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread whenever messages are pumped, by WaitFor's
        /// DoEvents or by a modal dialog's own loop. That is how a dialog opened inside a
        /// synchronous Call still gets closed.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
        private readonly Form1 form;

        public WizardTests()
        {
            // The false argument lets the delete pass quietly when the key does not exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            closer.Interval = 50;
            closer.Tick += CloseDialogs;
            closer.Start();
            form = new Form1();
            form.Handle.ToString();
            form.Show();
            // Startup is finished once a token is cached and exactly one dialog, the evaluation
            // notice, has been closed.
            WaitFor(() => Get<string>("cachedToken") != null && dialogs.Count == 1);
        }

        public void Dispose()
        {
            // The form's System.Threading.Timer is disposed explicitly, ahead of the form itself.
            Get<System.Threading.Timer>("refreshTimer").Dispose();
            closer.Dispose();
            form.Dispose();
        }

        [Fact]
        public void StartEndsUnregisteredWithTheProductDataStored()
        {
            // "trail" is the token value the form stores when it finds no licence.
            Assert.Equal("trail", Get<string>("cachedToken"));
            Assert.Contains("EvaluationsDlg", dialogs[0]);
            Assert.Contains("Zoho Mail Backup Wizard is the evaluation version", dialogs[0]);
            Product product = Get<Product>("product");
            Assert.Equal("2.0", product.pd_version);
            Assert.StartsWith("https://www.vendor.example/zohomail/help.php", product.pd_helpurl);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
            {
                Assert.Contains("<title>Zoho Mail Backup Wizard</title>", (string)key.GetValue("checkversion"));
            }

            // Activation rejects this stored value and returns false, yet the value is still
            // copied into productKey.
            Registry.CurrentUser.CreateSubKey(Key).SetValue("Hardrive", "bm90IGEgbGljZW5jZQ==");
            Assert.False((bool)Call("software_activation"));
            Assert.Equal("bm90IGEgbGljZW5jZQ==", Get<string>("productKey"));
        }

        [Fact]
        public void HelpAndBuyNowOpenTheProductPagesOnlyWhenThereIsOne()
        {
            // Mono cannot shell-open a URL: reaching Process.Start shows as its Win32Exception.
            Assert.Throws<Win32Exception>(() => Call("help_btn_Click", null, EventArgs.Empty));
            Assert.Throws<Win32Exception>(() => Call("buynow_btn_Click", null, EventArgs.Empty));
            // With an empty help URL and a null buy URL, neither handler reaches Process.Start, so
            // neither call throws.
            Get<Product>("product").pd_helpurl = "";
            Get<Product>("product").pd_buyurl = null;
            Call("help_btn_Click", null, EventArgs.Empty);
            Call("buynow_btn_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void AboutAndRegisterOpenTheirDialogs()
        {
            Call("about_btn_Click", null, EventArgs.Empty);
            Assert.Contains("Zoho Mail Backup Wizard 2.0", dialogs[1]);
            Call("RegisterLink_Click", null, EventArgs.Empty);
            Assert.StartsWith("ActivationForm", dialogs[2]);

            // Compressing and then decompressing a licence document must give back the same text.
            ActivationForm activation = new ActivationForm();
            string licence = "<data><License><Product>Zoho Mail Backup Wizard</Product><STATUS>Registered</STATUS></License></data>";
            Assert.Equal(licence, activation.DecompressString(activation.CompressString(licence)));
        }

        [Fact]
        public void ConnectListsTheFoldersOrReportsTheServerError()
        {
            Connect("wrong-pass");
            Assert.False(form.IsConnected);
            Assert.Contains("Authentication failed", form.errormessage);
            Assert.StartsWith("MessageBoxForm", dialogs[1]);

            // A port that is not a number also fails, with some non-empty error.
            Call("ConnectWithCredentials", User, "backup-pass", "None", "127.0.0.1", "no-port");
            Assert.False(form.IsConnected);
            Assert.NotEmpty(form.errormessage);

            // A successful connection clears errormessage and selects INBOX as the current folder.
            Connect("backup-pass");
            Assert.True(form.IsConnected);
            Assert.Equal("", form.errormessage);
            Assert.Equal("INBOX", Get<string>("selectedFolderName"));

            // A server certificate with errors is refused, even where the user would answer Yes.
            Assert.False(System.Net.ServicePointManager.ServerCertificateValidationCallback(null, null, null, System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch));
        }

        [Fact]
        public void FolderTreeHoldsEveryFolderCheckedAndUnchecksSubfolders()
        {
            Connect("backup-pass");
            TreeView tree = Get<TreeView>("folderTree");
            // There is exactly one root node, the account, and it stays unchecked.
            TreeNode account = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(User, account.Text);
            Assert.False(account.Checked);
            TreeNode work = account.Nodes["Work"];
            Assert.Equal(new[] { "INBOX", "Work" }, account.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            Assert.Equal("Projects", work.Nodes.Cast<TreeNode>().Single().Text);
            // The three checked nodes are INBOX, Work and Work/Projects. The account node is not
            // counted, and userMailBoxFolder holds the same three.
            Assert.Equal(3, form.GetCheckedNodesCount(tree.Nodes));
            Assert.Equal(3, form.userMailBoxFolder.Count);

            // Unchecking a folder also unchecks its subfolders, which leaves only INBOX checked.
            // Checking it again re-checks them.
            work.Checked = false;
            Assert.False(work.Nodes[0].Checked);
            Assert.Equal(1, form.GetCheckedNodesCount(tree.Nodes));
            work.Checked = true;
            Assert.True(work.Nodes[0].Checked);
        }

        [Fact]
        public void WizardMovesOnlyWhenEachPageIsComplete()
        {
            AdvancedWizard wizard = Get<AdvancedWizard>("wizard");
            Button next = Get<Button>("nextButton");
            // Next does nothing on the first page until a connection has been made.
            next.PerformClick();
            Assert.True(wizard.WizardPages[0].Visible);

            Connect("backup-pass");
            Assert.True(wizard.WizardPages[1].Visible);
            TreeNode account = Get<TreeView>("folderTree").Nodes[0];
            foreach (TreeNode folder in account.Nodes)
            {
                folder.Checked = false;
            }
            // With no folder checked, Next shows a message and stays on the folder page.
            next.PerformClick();
            Assert.StartsWith("MessageBoxForm", dialogs[1]);
            Assert.True(wizard.WizardPages[1].Visible);

            account.Nodes["INBOX"].Checked = true;
            next.PerformClick();
            Assert.True(wizard.WizardPages[2].Visible);
            // The third page is not complete as the test leaves it, so Next shows a message and
            // stays there.
            next.PerformClick();
            Assert.StartsWith("MessageBoxForm", dialogs[2]);
            Assert.True(wizard.WizardPages[2].Visible);

            Call("BackButtonClick", null, EventArgs.Empty);
            Assert.True(wizard.WizardPages[1].Visible);
            // Once the button reads Finish, clicking it closes and disposes the form.
            next.Text = "Finish";
            next.PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void BackupWritesOneMboxrdFilePerCheckedFolder()
        {
            string output = Path.Combine(Path.GetTempPath(), "zmbw-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            Connect("backup-pass");
            // Projects is unchecked, so only INBOX and Work are exported.
            Get<TreeView>("folderTree").Nodes[0].Nodes["Work"].Nodes["Projects"].Checked = false;
            Get<RadioButton>("version2019Radio").Checked = true;
            // The output folder is set directly, so no folder-picker dialog opens.
            Set("outputPath", output);

            // The export ends by shell-opening the folder, which Mono cannot do.
            Assert.Throws<Win32Exception>(() => Call("ExportMailbox", null, new DoWorkEventArgs(null)));

            Assert.Equal("2019", Get<Label>("FormatLabel").Text);
            // Each exported folder gets a subfolder of the output path holding a single file named
            // ".mbox".
            string[] inbox = File.ReadAllLines(Path.Combine(output, "INBOX", ".mbox"));
            // Each of INBOX's three messages starts with a "From " separator line. Body lines that
            // begin with "From " or ">From" gain one more ">", as mboxrd requires.
            Assert.Equal(3, inbox.Count(l => l.StartsWith("From ")));
            Assert.Contains(">From here on the body goes on.", inbox);
            Assert.Contains(">>From an already quoted line.", inbox);
            string[] work = File.ReadAllLines(Path.Combine(output, "Work", ".mbox"));
            Assert.Equal(1, work.Count(l => l.StartsWith("From ")));
            Assert.Contains("Subject: Work plan", work);
            // The unchecked Projects folder produces no file at all.
            Assert.False(File.Exists(Path.Combine(output, "Work", "Projects", ".mbox")));
            Directory.Delete(output, true);
        }

        [Fact]
        public void FolderIconsMatchExactNamesFirstThenTypes()
        {
            // An exact name wins over the type: "Drafts" with type "Trash" gives 3, not the 4 of
            // trash. With no name match the type decides: "Trash Spam" gives 4 before spam's 7.
            // "INBOX" with type "account" gives 0, not the 5 of "Inbox".
            Assert.Equal(5, Call("GetFolderImageIndex", "Inbox", ""));
            Assert.Equal(12, Call("GetFolderImageIndex", "Éléments envoyés", ""));
            Assert.Equal(13, Call("GetFolderImageIndex", "[Gmail]/Sent Mail", ""));
            Assert.Equal(3, Call("GetFolderImageIndex", "Drafts", "Trash"));
            Assert.Equal(4, Call("GetFolderImageIndex", "Archive", "Corbeille"));
            Assert.Equal(4, Call("GetFolderImageIndex", "Archive", "Trash Spam"));
            Assert.Equal(7, Call("GetFolderImageIndex", "Archive", "spam"));
            Assert.Equal(0, Call("GetFolderImageIndex", "INBOX", "account"));
        }

        private void Connect(string password)
        {
            Get<TextBox>("emailAddressTextBox").Text = User;
            Get<TextBox>("passwordTextBox").Text = password;
            Get<ComboBox>("securityComboBox").SelectedItem = "None";
            Get<TextBox>("serverTextBox").Text = "127.0.0.1";
            Get<TextBox>("portTextBox").Text = "10143";
            // The dialog count is taken before the click, so an error dialog can be told apart
            // from earlier ones.
            int shown = dialogs.Count;
            Get<Button>("connectButton").PerformClick();
            // Failure shows up as a new dialog, success as nodes in the folder tree.
            WaitFor(() => dialogs.Count > shown || Get<TreeView>("folderTree").Nodes.Count > 0);
        }

        private void CloseDialogs(object sender, EventArgs e)
        {
            // The list is copied first because closing a form changes OpenForms. The main form and
            // hidden forms are skipped.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
            {
                dialogs.Add(open.GetType().Name + ": " + Texts(open));
                // The "&" mnemonic marker is stripped before matching. Yes is clicked so
                // confirmations go ahead; any other form is simply closed.
                Button yes = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                if (yes != null)
                {
                    yes.PerformClick();
                }
                else
                {
                    open.Close();
                }
            }
        }

        private static string Texts(Control control)
        {
            // Recurses depth-first, joining the text of the control and of every descendant.
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
        }

        private static void WaitFor(Func<bool> done)
        {
            // Each wait is capped at 30 seconds.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                // Pumping messages lets the closer timer tick and lets UI updates posted from
                // background work run.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // A wait that times out fails the test here.
            Assert.True(done());
        }

        private object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(method, Members).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception with its own stack, so Assert.Throws sees for
                // example a Win32Exception rather than the reflection wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private T Get<T>(string field)
        {
            // A field name that does not exist gives a null FieldInfo, so the GetValue call
            // throws.
            return (T)typeof(Form1).GetField(field, Members).GetValue(form);
        }

        private void Set(string field, object value)
        {
            typeof(Form1).GetField(field, Members).SetValue(form, value);
        }
    }
}
