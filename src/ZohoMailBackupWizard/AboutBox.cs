/*
 * Shows an About dialog with the product title and version and four licence fields. The caller
 * assigns pd and lc after construction, and the text is filled in only when the form loads. OK
 * closes the dialog.
 */
using System;

namespace ZohoMailBackupWizard
{
    /// <summary>
    /// The About dialog: the product's title and version and the licence as it is stored.
    /// </summary>
    public class AboutBox : System.Windows.Forms.Form
    {
        #region "Explicit Declarations"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Button btnOk;
        #endregion

        #region "Public Declarations"
        /// <summary>
        /// AboutBox_Load reads both fields with no null check. Assign pd and lc before the form is
        /// shown, or loading throws NullReferenceException.
        /// </summary>
        public Product pd;
        public Lisense lc;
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
            lblTitle = new System.Windows.Forms.Label();
            lblLicense = new System.Windows.Forms.Label();
            btnOk = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            //lblTitle
            //
            lblTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(12, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(407, 20);
            lblTitle.TabIndex = 0;
            //
            //lblLicense
            //
            lblLicense.Location = new System.Drawing.Point(12, 40);
            lblLicense.Name = "lblLicense";
            lblLicense.Size = new System.Drawing.Size(407, 70);
            lblLicense.TabIndex = 1;
            //
            //btnOk
            //
            btnOk.BackColor = System.Drawing.Color.FromArgb(0, 140, 186);
            btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOk.ForeColor = System.Drawing.Color.White;
            btnOk.Location = new System.Drawing.Point(315, 118);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(104, 31);
            btnOk.TabIndex = 2;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            //
            //AboutBox
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(431, 161);
            Controls.Add(lblTitle);
            Controls.Add(lblLicense);
            Controls.Add(btnOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            Text = "About";
            Load += new System.EventHandler(AboutBox_Load);
            ResumeLayout(false);
        }

        public AboutBox()
        {
            InitializeComponent();
        }

        private void AboutBox_Load(System.Object sender, System.EventArgs e)
        {
            lblTitle.Text = pd.pd_title + " " + pd.pd_version;
            // Concatenating a null field yields empty text, so a missing value leaves only its
            // caption, for example "Plan: " on that line.
            lblLicense.Text = "Status: " + lc.STATUS + Environment.NewLine
                + "Plan: " + lc.Plan + Environment.NewLine
                + "Email: " + lc.email_id + Environment.NewLine
                + "Expires: " + lc.expire_date;
        }

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
