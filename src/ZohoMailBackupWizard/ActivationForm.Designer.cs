using System;

namespace ZohoMailBackupWizard
{

    public class ActivationForm : System.Windows.Forms.Form
    {
        #region "Explicit Declarations"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lblSerialKey;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtSerialKey;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.PictureBox picBanner;
        #endregion

        #region "Public Declarations"
        public Lisense LicenseInfo
        {
            get
            {
                return licenseInfo;
            }
            set
            {
                licenseInfo = value;
            }
        }

        public Product ProductInfo
        {
            get
            {
                return productInfo;
            }
            set
            {
                productInfo = value;
            }
        }
        #endregion

        #region "Private Declarations"
        private string machineId;
        private string email;
        private string serialKey;
        private string productId;
        private string registryPath;
        private Lisense licenseInfo;
        private Product productInfo;
        #endregion

        #region "Default"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Code"
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
            linkLabel = new System.Windows.Forms.LinkLabel();
            groupBox = new System.Windows.Forms.GroupBox();
            btnCancel = new System.Windows.Forms.Button();
            btnActivate = new System.Windows.Forms.Button();
            lblSerialKey = new System.Windows.Forms.Label();
            lblEmail = new System.Windows.Forms.Label();
            txtSerialKey = new System.Windows.Forms.TextBox();
            txtEmail = new System.Windows.Forms.TextBox();
            picBanner = new System.Windows.Forms.PictureBox();
            groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBanner).BeginInit();
            SuspendLayout();
            //
            //linkLabel
            //
            linkLabel.AutoSize = true;
            linkLabel.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(0), 12.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            linkLabel.LinkColor = System.Drawing.SystemColors.GrayText;
            linkLabel.Location = new System.Drawing.Point(50, 219);
            linkLabel.Name = ResourceStrings.StringLookup.GetString(44);
            linkLabel.Size = new System.Drawing.Size(338, 16);
            linkLabel.TabIndex = 8;
            linkLabel.TabStop = true;
            linkLabel.Text = ResourceStrings.StringLookup.GetString(68);
            //
            //groupBox
            //
            groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupBox.Controls.Add(btnCancel);
            groupBox.Controls.Add(btnActivate);
            groupBox.Controls.Add(lblSerialKey);
            groupBox.Controls.Add(lblEmail);
            groupBox.Controls.Add(txtSerialKey);
            groupBox.Controls.Add(txtEmail);
            groupBox.Location = new System.Drawing.Point(12, 68);
            groupBox.Name = ResourceStrings.StringLookup.GetString(186);
            groupBox.Size = new System.Drawing.Size(407, 137);
            groupBox.TabIndex = 9;
            groupBox.TabStop = false;
            groupBox.Text = ResourceStrings.StringLookup.GetString(208);
            //
            //btnCancel
            //
            btnCancel.BackColor = System.Drawing.Color.Gray;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(0), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(251, 93);
            btnCancel.Name = ResourceStrings.StringLookup.GetString(246);
            btnCancel.Size = new System.Drawing.Size(104, 31);
            btnCancel.TabIndex = 5;
            btnCancel.Text = ResourceStrings.StringLookup.GetString(264);
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            //
            //btnActivate
            //
            btnActivate.BackColor = System.Drawing.Color.FromArgb(0, 140, 186);
            btnActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnActivate.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(0), 12.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            btnActivate.ForeColor = System.Drawing.Color.White;
            btnActivate.Location = new System.Drawing.Point(114, 93);
            btnActivate.Name = ResourceStrings.StringLookup.GetString(278);
            btnActivate.Size = new System.Drawing.Size(128, 31);
            btnActivate.TabIndex = 4;
            btnActivate.Text = ResourceStrings.StringLookup.GetString(296);
            btnActivate.UseVisualStyleBackColor = false;
            btnActivate.Click += new System.EventHandler(btnActivate_Click);
            //
            //lblSerialKey
            //
            lblSerialKey.AutoSize = true;
            lblSerialKey.BackColor = System.Drawing.Color.Transparent;
            lblSerialKey.ForeColor = System.Drawing.Color.Black;
            lblSerialKey.Location = new System.Drawing.Point(19, 65);
            lblSerialKey.Name = ResourceStrings.StringLookup.GetString(332);
            lblSerialKey.Size = new System.Drawing.Size(68, 13);
            lblSerialKey.TabIndex = 3;
            lblSerialKey.Text = ResourceStrings.StringLookup.GetString(348);
            //
            //lblEmail
            //
            lblEmail.AutoSize = true;
            lblEmail.BackColor = System.Drawing.Color.Transparent;
            lblEmail.ForeColor = System.Drawing.Color.Black;
            lblEmail.Location = new System.Drawing.Point(19, 33);
            lblEmail.Name = ResourceStrings.StringLookup.GetString(376);
            lblEmail.Size = new System.Drawing.Size(53, 13);
            lblEmail.TabIndex = 2;
            lblEmail.Text = ResourceStrings.StringLookup.GetString(392);
            //
            //txtSerialKey
            //
            txtSerialKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            txtSerialKey.Location = new System.Drawing.Point(104, 62);
            txtSerialKey.Multiline = true;
            txtSerialKey.Name = ResourceStrings.StringLookup.GetString(416);
            txtSerialKey.Size = new System.Drawing.Size(284, 21);
            txtSerialKey.TabIndex = 1;
            //
            //txtEmail
            //
            txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            txtEmail.Location = new System.Drawing.Point(104, 29);
            txtEmail.Multiline = true;
            txtEmail.Name = ResourceStrings.StringLookup.GetString(436);
            txtEmail.Size = new System.Drawing.Size(284, 22);
            txtEmail.TabIndex = 0;
            //
            //picBanner
            //
            picBanner.Dock = System.Windows.Forms.DockStyle.Top;
            picBanner.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.StringLookup.GetString(456));
            picBanner.Location = new System.Drawing.Point(0, 0);
            picBanner.Name = ResourceStrings.StringLookup.GetString(494);
            picBanner.Size = new System.Drawing.Size(431, 50);
            picBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picBanner.TabIndex = 10;
            picBanner.TabStop = false;
            //
            //ActivationForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(431, 248);
            Controls.Add(picBanner);
            Controls.Add(linkLabel);
            Controls.Add(groupBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.StringLookup.GetString(520));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStrings.StringLookup.GetString(544);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = ResourceStrings.StringLookup.GetString(576);
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBanner).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public ActivationForm()
        {
            machineId = "";
            email = "";
            serialKey = "";
            productId = ResourceStrings.StringLookup.GetString(630);
            registryPath = ResourceStrings.StringLookup.GetString(690);
            InitializeComponent();

        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        public string CompressString(string text)
        {
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);
            var memoryStream = new System.IO.MemoryStream();
            using (var gZipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress, true))
            {
                gZipStream.Write(buffer, 0, buffer.Length);
            }

            memoryStream.Position = 0;

            byte[] compressedData = new byte[memoryStream.Length];
            memoryStream.Read(compressedData, 0, compressedData.Length);

            byte[] gZipBuffer = new byte[compressedData.Length + 4];
            System.Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
            return System.Convert.ToBase64String(gZipBuffer);
        }

        private void SaveLicenseKey(string key)
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(registryPath, false);


            string subKeyPath = registryPath;
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKeyPath);
            registryKey.SetValue(ResourceStrings.StringLookup.GetString(784), key, Microsoft.Win32.RegistryValueKind.String);
        }

        public string DecompressString(string compressedText)
        {
            byte[] gZipBuffer = System.Convert.FromBase64String(compressedText);
            using (var memoryStream = new System.IO.MemoryStream())
            {
                int dataLength = System.BitConverter.ToInt32(gZipBuffer, 0);
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[dataLength];
                memoryStream.Position = 0;
                using (var gZipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    gZipStream.Read(buffer, 0, buffer.Length);
                }

                return System.Text.Encoding.UTF8.GetString(buffer);
            }
        }

        public string getMd5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] data = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input));
            var builder = new System.Text.StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                builder.Append(data[i].ToString(ResourceStrings.StringLookup.GetString(800)));
            }

            return builder.ToString();
        }

        private void btnActivate_Click(System.Object sender, System.EventArgs e)
        {
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(ResourceStrings.StringLookup.GetString(808));
            foreach (var managementObject in searcher.Get())
            {
                machineId = managementObject[ResourceStrings.StringLookup.GetString(870)].ToString();
            }


            if (this.txtEmail.Text != "")
            {
                email = this.txtEmail.Text;
                serialKey = this.txtSerialKey.Text;


                Lisense license = new Lisense();
                string offlineKey = "";

                string url = ResourceStrings.StringLookup.GetString(898) + productId + ResourceStrings.StringLookup.GetString(1018) + serialKey + ResourceStrings.StringLookup.GetString(1038) + machineId + ResourceStrings.StringLookup.GetString(1060) + email;

                byte[] responseData = null;
                try
                {
                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        responseData = client.DownloadData(url);
                    }
                }
                catch { }

                if (responseData != null)
                {
                    string response = System.Text.Encoding.GetEncoding(ResourceStrings.StringLookup.GetString(1078)).GetString(responseData);
                    if (response != "" || response != null)
                    {
                        try
                        {
                            if (response == "")
                            {
                                System.Windows.Forms.MessageBox.Show(ResourceStrings.StringLookup.GetString(1106));
                                return;
                            }

                            offlineKey = Encrypt(CompressString(response));

                            string expectedSignature = "";
                            System.Xml.Linq.XDocument document = System.Xml.Linq.XDocument.Parse(response);
                            if (document != null)
                            {
                                foreach (System.Xml.Linq.XElement element in document.Root.Elements(ResourceStrings.StringLookup.GetString(1186)))
                                {
                                    license.Product = element.Element(ResourceStrings.StringLookup.GetString(1204)).Value.ToString();
                                    license.Plan = element.Element(ResourceStrings.StringLookup.GetString(1222)).Value.ToString();
                                    license.email_id = element.Element(ResourceStrings.StringLookup.GetString(1234)).Value.ToString();
                                    license.machine_id = element.Element(ResourceStrings.StringLookup.GetString(1254)).Value.ToString();
                                    license.serial_no = element.Element(ResourceStrings.StringLookup.GetString(1278)).Value.ToString();
                                    license.start_date = element.Element(ResourceStrings.StringLookup.GetString(1300)).Value.ToString();
                                    license.expire_date = element.Element(ResourceStrings.StringLookup.GetString(1324)).Value.ToString();
                                    license.signature = element.Element(ResourceStrings.StringLookup.GetString(1350)).Value.ToString();
                                    expectedSignature = ResourceStrings.StringLookup.GetString(1372) + license.Product + license.serial_no + license.start_date + license.expire_date + ResourceStrings.StringLookup.GetString(1372);
                                    expectedSignature = expectedSignature.ToLower();
                                    expectedSignature = getMd5Hash(expectedSignature);
                                    expectedSignature = expectedSignature.ToUpper();
                                    license.STATUS = element.Element(ResourceStrings.StringLookup.GetString(1378)).Value.ToString();
                                    license.OffLineKey = offlineKey;
                                }
                            }
                            try
                            {
                                if (license.STATUS == ResourceStrings.StringLookup.GetString(1394) && license.signature == expectedSignature) //Activatical Succeded
                                {
                                    SaveLicenseKey(offlineKey);
                                    System.Windows.Forms.MessageBox.Show(ResourceStrings.StringLookup.GetString(1410));
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { Arguments = ResourceStrings.StringLookup.GetString(1488) + System.Windows.Forms.Application.ExecutablePath + ResourceStrings.StringLookup.GetString(1546), WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden, CreateNoWindow = true, FileName = ResourceStrings.StringLookup.GetString(1552) });
                                    System.Windows.Forms.Application.Exit();
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(ResourceStrings.StringLookup.GetString(1570));
                                }
                            }
                            catch (System.Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show(ResourceStrings.StringLookup.GetString(1106));
                        }
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.StringLookup.GetString(1708));
            }
        }

        private static string Encrypt(string text)
        {
            string password = ResourceStrings.StringLookup.GetString(1754);

            var clearBytes = System.Text.Encoding.Unicode.GetBytes(text);
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new System.Security.Cryptography.Rfc2898DeriveBytes(password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });

                aes.Key = keyDerivation.GetBytes(32);
                aes.IV = keyDerivation.GetBytes(16);
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, aes.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(clearBytes, 0, clearBytes.Length);
                        cryptoStream.Close();
                    }
                    text = System.Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            return text;
        }

        private static string Decrypt(string text)
        {
            string password = ResourceStrings.StringLookup.GetString(1754);
            text = text.Replace(ResourceStrings.StringLookup.GetString(1810), ResourceStrings.StringLookup.GetString(1816));
            var cipherBytes = System.Convert.FromBase64String(text);
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new System.Security.Cryptography.Rfc2898DeriveBytes(password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });

                aes.Key = keyDerivation.GetBytes(32);
                aes.IV = keyDerivation.GetBytes(16);
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, aes.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(cipherBytes, 0, cipherBytes.Length);
                        cryptoStream.Close();
                    }
                    text = System.Text.Encoding.Unicode.GetString(memoryStream.ToArray());
                }
            }
            return text;
        }
        #endregion
    }

}
