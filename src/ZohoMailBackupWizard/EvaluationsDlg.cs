/*
 * Shows a fixed trial notice that names the current product. ShowEvaluationDialog creates it, sets
 * CurrentProduct and shows it modally when cachedToken is "trail". The message is composed on Load
 * from that product's title. Continue only closes the dialog, so the wizard carries on after
 * ShowDialog returns.
 */
using System;

namespace ZohoMailBackupWizard
{
    /// <summary>
    /// The trial notice shown when the activation check finds no licence.
    /// </summary>
    public class EvaluationsDlg : System.Windows.Forms.Form
    {
        #region "Explicit Declarations"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnContinue;
        #endregion

        #region "Public Declarations"
        /// <summary>
        /// Must be set before the dialog loads, because EvaluationsDlg_Load reads pd_title from it
        /// without a null check.
        /// </summary>
        public Product CurrentProduct
        {
            get
            {
                return currentProduct;
            }
            set
            {
                currentProduct = value;
            }
        }
        #endregion

        #region "Private Declarations"
        private Product currentProduct;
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
            lblMessage = new System.Windows.Forms.Label();
            btnContinue = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            //lblMessage
            //
            lblMessage.Location = new System.Drawing.Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(407, 80);
            lblMessage.TabIndex = 0;
            //
            //btnContinue
            //
            btnContinue.BackColor = System.Drawing.Color.FromArgb(0, 140, 186);
            btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnContinue.ForeColor = System.Drawing.Color.White;
            btnContinue.Location = new System.Drawing.Point(315, 100);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new System.Drawing.Size(104, 31);
            btnContinue.TabIndex = 1;
            btnContinue.Text = "Continue";
            btnContinue.UseVisualStyleBackColor = false;
            btnContinue.Click += new System.EventHandler(btnContinue_Click);
            //
            //EvaluationsDlg
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(431, 143);
            Controls.Add(lblMessage);
            Controls.Add(btnContinue);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EvaluationsDlg";
            Text = "Evaluation Version";
            Load += new System.EventHandler(EvaluationsDlg_Load);
            ResumeLayout(false);
        }

        public EvaluationsDlg()
        {
            InitializeComponent();
        }

        private void EvaluationsDlg_Load(System.Object sender, System.EventArgs e)
        {
            // The text is built at Load rather than in the constructor because CurrentProduct is
            // assigned only after construction.
            lblMessage.Text = "This copy of " + currentProduct.pd_title + " is the evaluation version." + Environment.NewLine + Environment.NewLine
                + "To register it, choose Register in the Tools menu and enter your email address and serial key.";
        }

        private void btnContinue_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
