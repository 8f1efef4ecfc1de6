namespace ZohoMailBackupWizard
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AdvancedWizardControl.WizardPages.AdvancedWizardPage startPage;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.PictureBox bannerPictureBox;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.Panel contentPanel;
        private AdvancedWizardControl.Wizard.AdvancedWizard wizard;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage loginPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage folderPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage optionsPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage progressPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage summaryPage;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label remainingLabel;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.Panel mailboxPanel;
        private System.Windows.Forms.Label mailboxLabel;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Label optionsLabel;
        private System.Windows.Forms.TableLayoutPanel optionsLayout;
        private System.Windows.Forms.PictureBox exchangeIcon;
        private System.Windows.Forms.PictureBox imapIcon;
        private System.Windows.Forms.RadioButton exchangeRadio;
        private System.Windows.Forms.RadioButton imapRadio;
        private System.Windows.Forms.PictureBox pstIcon;
        private System.Windows.Forms.RadioButton pstRadio;
        private System.Windows.Forms.RadioButton officeRadio;
        private System.Windows.Forms.PictureBox exportIcon;
        private System.Windows.Forms.RadioButton fullBackupRadio;
        private System.Windows.Forms.PictureBox dataIcon;
        private System.Windows.Forms.PictureBox mailIcon;
        private System.Windows.Forms.RadioButton partialBackupRadio;
        private System.Windows.Forms.Panel loginPanel;
        private System.Windows.Forms.Label loginLabel;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label currentItemLabel;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.Label OutputPathLabel;
        private System.Windows.Forms.Label FormatLabel;
        private System.Windows.Forms.Label CurrentFolderLabel;
        private System.Windows.Forms.Label ProgressLabel;
        private System.Windows.Forms.Label connectionStatusLabel;
        private System.Windows.Forms.Label finishedLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage selectMailboxPage;
        private System.Windows.Forms.Panel summaryPanel;
        private System.Windows.Forms.Label summaryLabel;
        private System.Windows.Forms.Label summaryDetailLabel;
        private System.Windows.Forms.PictureBox successIcon;
        private System.Windows.Forms.PictureBox warningIcon;
        private System.Windows.Forms.PictureBox errorIcon;
        private System.Windows.Forms.PictureBox doneIcon;
        private System.Windows.Forms.GroupBox credentialsGroup;
        private System.Windows.Forms.TextBox passwordTextBox2;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.ComboBox securityComboBox;
        private System.Windows.Forms.TextBox domainTextBox;
        private System.Windows.Forms.Label domainLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox hostTextBox;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.GroupBox advancedGroup;
        private System.Windows.Forms.Button browseButton;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.PictureBox spinnerIcon;
        private string sourcePath;
        private string outputPath;
        private string exportFormat;
        private string logFile;
        private string cachedToken;
        private string lastError;
        public Lisense lc;
        private Product product;
        private string serialNumber;
        private string productKey;
        private string activationCode;
        private string registeredName;
        private string machineId;
        public System.Collections.Generic.List<UserMailBoxFolder> userMailBoxFolder;
        public System.Collections.Generic.List<UserMailBox> userMailBox;
        private System.Collections.Generic.List<char> filenameChars;
        private bool isRunning;
        private bool isCancelled;
        public string usertype;
        private bool isConnected;
        private bool foldersLoaded;
        private bool isCompleted;
        private bool isExporting;
        private bool isFirstRun;
        private bool isLoggedIn;
        public string username;
        public string exchange_version;
        public string domain_name;
        public string foldername;
        public string errormessage;
        public System.Collections.Generic.List<string> MailBoxList;
        private Aspose.Email.Clients.Imap.ImapClient imapClient;
        private Microsoft.Exchange.WebServices.Data.ExchangeService exchangeService;
        private string exchangeUrl;
        private string host;
        private string imapUser;
        private Aspose.Email.Clients.Imap.ImapFolderInfoCollection imapFolders;
        private string selectedFolderName;
        private Aspose.Email.Clients.Imap.ImapFolderInfo selectedImapFolder;
        private Form1.ControlTextSetter exportHandler;
        private System.Threading.Timer refreshTimer;
        private System.DateTime startTime;
        private System.TimeSpan elapsed;
        private double progressPercent;
        private int totalItems;
        private int processedItems;
        private int errorCount;
        private int retryCount;
        private double transferRate;
        private bool isBackupRunning;
        private string archiveName;
        private string pstFilePath;
        private bool isDirty;
        private Aspose.Email.Storage.Pst.PersonalStorage pstStorage;
        private Aspose.Email.Storage.Pst.FolderInfo currentPstFolder;
        private System.ComponentModel.BackgroundWorker backupWorker;
        private AdvancedWizardControl.EventArguments.WizardEventArgs lastWizardArgs;
        private object syncLock;
        private string statusMessage;
        private bool isAborted;
        private bool isSaved;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
