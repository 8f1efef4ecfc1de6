/*
 * Runs the wizard's main form. On construction it starts a once-per-second timer that samples
 * total CPU usage and pushes the figure to a progress bar and label through a setter that moves
 * the update onto the UI thread; it also sets the process-wide TLS protocols and certificate
 * callback. On load, a background worker runs the activation check. That check reads product and
 * license data from a current-user registry key, or downloads or falls back to built-in XML and
 * caches it there. It then sets the title and user type, and trial users see an evaluation dialog.
 * Wizard page changes are gated on connection, folder selection and an output path, and the last
 * gate starts the mailbox export.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Net.Security;
using System.Net;
using System.Management;
using System.Threading;
using AdvancedWizardControl.Wizard;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Microsoft.Win32;
using System.IO.Compression;

namespace ZohoMailBackupWizard
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Wraps the isConnected field; OnWizardPageChange reads it to keep the user on the login
        /// page until a connection exists.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                isConnected = value;
            }
        }

        public Form1()
        {
            InitializeComponent();
            // The setter must exist before CalculateCPuUsage runs, because the timer fires
            // immediately (due time 0) and its callback invokes controlTextSetter.
            this.controlTextSetter = new ControlTextSetter(this.UpdateControlCall);
            CalculateCPuUsage();
            // This setting is process-wide, so it also governs the later WebClient download in
            // software_activation.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            Run();
        }

        #region other

        public void Run()
        {
            // *** Custom cert validation
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }
        /// <summary>
        /// Returns true only when the platform reports no policy errors; any name mismatch, chain
        /// error or missing certificate makes the request fail.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            return false;
        }

        private void CalculateCPuUsage()
        {
            try
            {
                // The timer calls UpdateCpuUsage on a thread-pool thread every 1000 ms, starting
                // at once; keeping it in refreshTimer holds a reference so it keeps firing. Each
                // callback spends about a second inside getCPUCOunter, so one callback can still
                // be running when the next fires.
                refreshTimer = new System.Threading.Timer(new TimerCallback(UpdateCpuUsage), null, 0, 1000);
            }
            catch (Exception ex)
            {
            }
        }
        private void UpdateCpuUsage(object state)
        {
            // The float reading is truncated by the cast, so 37.8 percent becomes 37.
            int cpuCounter = getCPUCOunter();
            // Both updates pass the number as a string; UpdateControlCall parses it back to an int
            // for the progress bar.
            controlTextSetter.Invoke(progressBar, cpuCounter.ToString());
            controlTextSetter.Invoke(percentLabel, cpuCounter.ToString() + " % of CPU Usage");
        }
        public int getCPUCOunter()
        {
            // A rate counter's first NextValue returns 0, so the method primes it, waits one
            // second and reads again, returning the average load over that second; each call
            // therefore blocks its thread for about a second.
            using (PerformanceCounter totalCpuUsage = new PerformanceCounter("Processor", "% Processor Time", "_Total"))
            {
                totalCpuUsage.NextValue();
                System.Threading.Thread.Sleep(1000);
                return (int)totalCpuUsage.NextValue();
            }
        }
        /// <summary>
        /// Called through controlTextSetter. Off the UI thread it re-invokes the same delegate on
        /// the control's thread, which re-enters with InvokeRequired false and does the actual
        /// update; exceptions from Invoke, such as a disposed form while the timer still runs, are
        /// swallowed.
        /// </summary>
        public void UpdateControlCall(System.Windows.Forms.Control targetControl, string targetValue)
        {
            if (targetControl.InvokeRequired)
            {
                try
                {
                    targetControl.Invoke(this.controlTextSetter, new object[] { targetControl, targetValue });
                }
                catch (Exception ex)
                {
                }
                return;
            }
            // The exact type comparison means subclasses of Label or ProgressBar are not updated.
            if (targetControl.GetType() == typeof(Label))
            {
                (targetControl as Label).Text = targetValue;
            }
            if (targetControl.GetType() == typeof(ProgressBar))
            {
                ProgressBar pbarThreadCpuUsage = (ProgressBar)targetControl;
                // A non-numeric string throws here, and values outside Minimum..Maximum are
                // ignored; with a 0..100 bar, 120 leaves the bar unchanged.
                int val = Convert.ToInt32(targetValue);
                if (val >= pbarThreadCpuUsage.Minimum && val <= pbarThreadCpuUsage.Maximum)
                {
                    pbarThreadCpuUsage.Value = val;
                }
            }
        }
        #endregion
        #region API CALLS and software activation
        private void Form1_load(object sender, EventArgs e)
        {
            this.Size = new Size(742, 686);
            this.StartPosition = FormStartPosition.CenterScreen;
            // Activation runs on a background worker, so the form finishes loading before the
            // license result and window title are known.
            trialstart();
            this.backButton.Enabled = false;
            this.nextButton.Enabled = true;
            LoadLicense();

            // FindString returns the first item starting with "Zoho", or -1 when none does, which
            // leaves the combo box with no selection.
            int index = securityComboBox.FindString("Zoho");
            securityComboBox.SelectedIndex = index;
        }
        private void trialstart()
        {
            System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(ActivationWorker_DoWork);
            backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// On the worker thread InvokeRequired is true, so UpdateActivationStatus is marshalled to
        /// the UI thread, then ShowEvaluationDialog is marshalled and the method returns. The else
        /// branch and the dialog code below run only when this handler executes on the UI thread.
        /// </summary>
        private void ActivationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MethodInvoker invoker = null;
            MethodInvoker dialogInvoker = null;
            if (this.InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = new MethodInvoker(UpdateActivationStatus);
                }
                this.Invoke(invoker);
            }
            else
            {
                if (software_activation())
                {
                    try
                    {
                        // usertype carries the result: "12345" marks a registered copy and
                        // "EX27404" a trial, which is the value checked before showing the
                        // evaluation dialog.
                        usertype = "12345";
                        this.Text = "Zoho Mail Backup Wizard " + "(Registered)";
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
                        usertype = "EX27404";
                        this.Text = "Zoho Mail Backup Wizard " + "(Trial)";
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            bool invoke = true;
            if (invoke)
            {
                if (this.InvokeRequired)
                {
                    if (dialogInvoker == null)
                    {
                        dialogInvoker = new MethodInvoker(ShowEvaluationDialog);
                    }
                    this.Invoke(dialogInvoker);
                    return;
                }
                if (usertype == "EX27404")
                {
                    EvaluationsDlg dlg2 = new EvaluationsDlg();
                    dlg2.Owner = this;
                    dlg2.CurrentProduct = product;
                    dlg2.StartPosition = FormStartPosition.CenterParent;
                    dlg2.FormClosed += new FormClosedEventHandler(OnEvaluationClosedNoOp);
                    dlg2.ShowDialog();
                }
            }
        }
        #endregion
        #region Version Check Now
        /// <summary>
        /// Loads product details into product and license details into lc, returning true only when
        /// a decoded license exists and its STATUS is exactly "Registered". The product XML comes
        /// from the registry value "checkversion", from a download when the key ovevRwytpi is
        /// absent, or from the built-in default. The license comes from the registry value
        /// "Hardrive", which is decrypted and then decompressed.
        /// </summary>
        public bool software_activation()
        {
            string data_file1 = "";
            string data_content = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            foreach (ManagementObject wmi_HD in searcher.Get())
            {
                wmi_HD["SerialNumber"].ToString().Trim();
            }
            String subkeyName = ovevRwytpi;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkeyName);
            // When the key is missing, data_content is still empty here, so the download always
            // runs; a failed download is swallowed and leaves url_bytearray null.
            if (rk == null)
            {
                //download file
                if (data_content == "")
                {
                    String URL = "https://updates.example/zohomail/" + OpFv0F0Pji;
                    byte[] url_bytearray = null;
                    try
                    {
                        using (System.Net.WebClient webclient = new System.Net.WebClient())
                        {
                            url_bytearray = webclient.DownloadData(URL);
                        }
                    }
                    catch
                    {
                    }
                    if (url_bytearray != null)
                    {
                        // The body is cached through exp before any parsing, so later runs read it
                        // from the checkversion value instead of downloading.
                        data_content = System.Text.Encoding.GetEncoding("utf-8").GetString(url_bytearray);
                        exp(data_content);
                    }
                }
            }
            else
            {
                string[] valuenames = rk.GetValueNames();
                foreach (string name in valuenames)
                {
                    object obj = rk.GetValue(name);
                    if (name == "Hardrive")
                    {
                        // If the key has no Hardrive value, productKey keeps whatever it held
                        // before.
                        productKey = obj.ToString();
                    }
                    if (name == "checkversion")
                    {
                        data_content = obj.ToString();
                    }
                }
            }
            // Reached when nothing was downloaded or the stored value is empty; the built-in XML
            // is also cached so the next run finds it in the registry.
            if (string.IsNullOrEmpty(data_content))
            {
                data_content = @"<data>
                                    <products>
                                    <product>
                                    <title>Zoho Mail Backup Wizard</title>
                                    <version>2.0</version>
                                    <buyurl>https://www.vendor.example/zohomail/purchase.php?product=Zoho%20Mail%20Backup%20Wizard</buyurl>
                                    <sales>sales@vendor.example</sales>
                                    <support>support@vendor.example</support>
                                    <helpurl>https://www.vendor.example/zohomail/help.php?product=Zoho%20Mail%20Backup%20Wizard</helpurl>
                                    <support_url>https://www.vendor.example/zohomail/contact_support.php?product=Zoho%20Mail%20Backup%20Wizard</support_url>
                                    <about_url>https://www.vendor.example/zohomail/about.php?product=Zoho%20Mail%20Backup%20Wizard</about_url>
                                    <contact_url>https://www.vendor.example/zohomail/contact.php?product=Zoho%20Mail%20Backup%20Wizard</contact_url>
                                    <demo_url>https://www.vendor.example/zohomail/step.php?product=Zoho%20Mail%20Backup%20Wizard</demo_url>
                                    </product>
                                    </products>
                                    </data>";
                exp(data_content);
            }
            try
            {
                // The key is first assigned raw. If productKey is null, Decrypt throws, data_file1
                // stays null and the license block is skipped. If decryption or decompression
                // fails, data_file1 keeps the encrypted text, which then fails XML parsing below
                // and leaves lc unchanged.
                data_file1 = productKey;
                data_file1 = Uncompress(Decrypt(data_file1));
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(data_content))
            {
                try
                {
                    XDocument document = XDocument.Parse(data_content);
                    if (document != null)
                    {
                        // Each product element overwrites the same fields, so the last one wins. A
                        // missing child element throws, is caught, and leaves the fields already
                        // assigned in place.
                        foreach (XElement element in document.Descendants("product"))
                        {
                            product.pd_title = element.Element("title").Value.ToString();
                            product.pd_version = element.Element("version").Value.ToString();
                            product.pd_buyurl = element.Element("buyurl").Value.ToString();
                            product.pd_sales = element.Element("sales").Value.ToString();
                            product.pd_support = element.Element("support").Value.ToString();
                            product.pd_helpurl = element.Element("helpurl").Value.ToString();
                            product.pd_support_url = element.Element("support_url").Value.ToString();
                            product.pd_about_url = element.Element("about_url").Value.ToString();
                            product.pd_contact_url = element.Element("contact_url").Value.ToString();
                            product.pd_demo_url = element.Element("demo_url").Value.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            if (!string.IsNullOrEmpty(data_file1))
            {
                try
                {
                    XDocument document = XDocument.Parse(data_file1);
                    string text = "";
                    if (document != null)
                    {
                        // As with products, the last License element wins, and a missing child
                        // stops assignment partway through.
                        foreach (var xel in document.Root.Elements("License"))
                        {
                            lc.Product = xel.Element("Product").Value.ToString();
                            lc.Plan = xel.Element("Plan").Value.ToString();
                            lc.email_id = xel.Element("email_id").Value.ToString();
                            lc.machine_id = xel.Element("machine_id").Value.ToString();
                            lc.serial_no = xel.Element("serial_no").Value.ToString();
                            lc.start_date = xel.Element("start_date").Value.ToString();
                            lc.expire_date = xel.Element("expire_date").Value.ToString();
                            lc.STATUS = xel.Element("STATUS").Value.ToString();
                            lc.signature = xel.Element("signature").Value.ToString();
                            string product_name = lc.Product;
                            string serial_number = lc.serial_no;
                            string startdate = lc.start_date;
                            string enddate = lc.expire_date;
                            // The signature text is SIGNATURE_SALT, product, serial, start date,
                            // end date, SIGNATURE_SALT joined and lowercased, then hashed by
                            // CreateMD5 and uppercased into 32 hex characters.
                            text = "SIGNATURE_SALT" + product_name + serial_number + startdate + enddate + "SIGNATURE_SALT";
                            text = text.ToLower();
                            text = CreateMD5(text);
                            text = text.ToUpper();
                            // DateTime.Parse throws on an unreadable date; the catch below absorbs
                            // it after the lc fields are already set.
                            DateTime date_start = DateTime.Parse(lc.start_date);
                            DateTime date_exp = DateTime.Parse(lc.expire_date);
                            DateTime currentdate = DateTime.Now;
                        }
                    }
                }
                catch
                {
                }
                // Evaluated even when parsing failed, using whatever STATUS lc already held; the
                // comparison is case-sensitive.
                if (lc.STATUS == "Registered")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the key if needed and overwrites the single string value "checkversion" with the
        /// given text.
        /// </summary>
        private void exp(string result)
        {
            String subkeyName = ovevRwytpi;
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(subkeyName);
            string num = "checkversion";
            rk.SetValue(num, result, RegistryValueKind.String);
        }
        private string CreateMD5(string input)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Encoding.Default is the machine's ANSI code page on .NET Framework, so non-ASCII
                // input can hash differently on different machines.
                byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);
                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // Each of the 16 hash bytes becomes two uppercase hex digits, giving a
                    // 32-character string.
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Expects Base64 of a 4-byte length header, read with BitConverter in machine byte order,
        /// followed by gzip data. That length sizes the output buffer, which is decoded as UTF-8.
        /// </summary>
        private static string Uncompress(string data)
        {
            byte[] bytes = Convert.FromBase64String(data);
            using (MemoryStream stm = new MemoryStream())
            {
                int leng = BitConverter.ToInt32(bytes, 0);

                stm.Write(bytes, 4, bytes.Length - 4);

                byte[] buffer = new byte[leng];

                stm.Position = 0;
                using (GZipStream stream = new GZipStream(stm, CompressionMode.Decompress))
                {
                    stream.Read(buffer, 0, buffer.Length);
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }
        /// <summary>
        /// Encrypts UTF-16 text with AES. The key and IV are the first 32 and next 16 bytes of a
        /// PBKDF2 stream from the fixed password and salt, so Decrypt, which derives them the same
        /// way, reverses it; the result is Base64.
        /// </summary>
        private static string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, ASCIIEncoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }
        private static string Decrypt(string cipherText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            // Turns spaces back into '+', so a Base64 string whose plus signs were changed to
            // spaces still decodes.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, ASCIIEncoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    // The plaintext is read as UTF-16, matching Encrypt; in software_activation
                    // this text is itself the Base64 input for Uncompress.
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
        #endregion
        #region Home Page Constrols
        private void licensePanel1_Paint(object sender, EventArgs e)
        {
        }
        private void help_btn_Click(object sender, EventArgs e)
        {
            // Both this and buynow_btn_Click open their URL only when the product XML supplied
            // one; Process.Start hands the URL to the shell's default handler.
            if (product != null)
            {
                if (!string.IsNullOrEmpty(product.pd_helpurl))
                {
                    System.Diagnostics.Process.Start(product.pd_helpurl);
                }
            }
        }

        private void about_btn_Click(object sender, EventArgs e)
        {
            AboutBox dlg2 = new AboutBox();
            dlg2.StartPosition = FormStartPosition.CenterParent;
            // The About and activation dialogs receive the same product and lc objects that
            // software_activation filled.
            dlg2.pd = product;
            dlg2.lc = lc;
            dlg2.FormClosed += new FormClosedEventHandler(OnDialogClosedNoOp);
            dlg2.ShowDialog();
        }
        private void RegisterLink_Click(object sender, EventArgs e)
        {
            ActivationForm dlg = new ActivationForm();
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ProductInfo = product;
            dlg.LicenseInfo = lc;
            dlg.FormClosed += new FormClosedEventHandler(OnDialogClosedNoOpAlt);
            dlg.ShowDialog();
        }
        private void buynow_btn_Click(object sender, EventArgs e)
        {
            if (product != null)
            {
                if (!string.IsNullOrEmpty(product.pd_buyurl))
                {
                    System.Diagnostics.Process.Start(product.pd_buyurl);
                }
            }
        }
        #endregion
        /// <summary>
        /// Counts checked nodes at every depth; a checked parent with two checked children gives 3.
        /// </summary>
        public int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int count = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];
                if (node.Checked) { count++; }
                if (node.Nodes.Count > 0)
                    count += GetCheckedNodesCount(node.Nodes);
            }
            return count;
        }
        /// <summary>
        /// Decides whether the wizard may leave the page currently shown, identified by its control
        /// Name. Unlisted page names leave AllowPageChange untouched. Message boxes use
        /// product.pd_title as caption, so product must be loaded before any page change.
        /// </summary>
        private void OnWizardPageChange(object sender, AdvancedWizardControl.EventArguments.WizardEventArgs args)
        {
            string pgname = (wizard.WizardPages[args.CurrentPageIndex] as Control).Name;

            if (pgname == "login")
            {
                if (IsConnected == false)
                {
                    args.AllowPageChange = false;
                    return;
                }
                else
                {
                    // Even when connected, leaving login also needs foldersLoaded; otherwise the
                    // back button is disabled and the user stays.
                    if (foldersLoaded)
                    {
                        nextButton.Enabled = true;
                        args.AllowPageChange = true;
                        return;
                    }
                    else
                    {
                        backButton.Enabled = false;
                        MessageBox.Show("Error occured. Please Check your login details.", product.pd_title);
                        args.AllowPageChange = false;
                    }
                    return;
                }
            }
            else if (pgname == "getting_folders")
            {
                // At least one folder node, at any depth, must be checked before the backup can
                // proceed.
                if (GetCheckedNodesCount(folderTree.Nodes) == 0)
                {
                    MessageBox.Show("You didn't select any folder to backup.", product.pd_title);
                    args.AllowPageChange = false;
                    return;
                }
                else
                {
                    args.AllowPageChange = true;
                    return;
                }
            }
            else if (pgname == "loadusers")
            {
                args.AllowPageChange = true;
                return;
            }
            else if (pgname == "selectfolder")
            {
                if (string.IsNullOrEmpty(outputPath))
                {
                    MessageBox.Show("Please select backup destination.", product.pd_title);
                    args.AllowPageChange = false;

                }
                else
                {
                    args.AllowPageChange = true;
                }

                // The export worker starts in the same call that allows the move, so each
                // successful exit from this page starts another ExportMailbox run.
                if (!string.IsNullOrEmpty(outputPath))
                {
                    BackgroundWorker bWorker = new BackgroundWorker();
                    bWorker.DoWork += new DoWorkEventHandler(ExportMailbox);
                    bWorker.WorkerReportsProgress = true;
                    bWorker.RunWorkerAsync();
                }
            }
        }
    }
}
