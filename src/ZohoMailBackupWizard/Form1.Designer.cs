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
        private System.Windows.Forms.ToolStripMenuItem registerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyNowMenuItem;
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
        private System.Windows.Forms.RadioButton version2003Radio;
        private System.Windows.Forms.RadioButton version2007Radio;
        private System.Windows.Forms.PictureBox pstIcon;
        private System.Windows.Forms.RadioButton version2010Radio;
        private System.Windows.Forms.RadioButton version2013Radio;
        private System.Windows.Forms.PictureBox exportIcon;
        private System.Windows.Forms.RadioButton version2016Radio;
        private System.Windows.Forms.PictureBox dataIcon;
        private System.Windows.Forms.PictureBox mailIcon;
        private System.Windows.Forms.RadioButton version2019Radio;
        private System.Windows.Forms.Panel loginPanel;
        private System.Windows.Forms.Label securityLabel;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.TextBox destinationTextBox;
        private System.Windows.Forms.Label destinationLabel;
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
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.ComboBox securityComboBox;
        private System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.Label domainLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox emailAddressTextBox;
        private System.Windows.Forms.Label portLabel;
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
        public Lisense lc = new Lisense();
        private Product product = new Product();
        private string serialNumber;
        private string productKey;
        private string activationCode;
        private string registeredName;
        private string password;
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
        private string securityType;
        private string host;
        private string port;
        private Aspose.Email.Clients.Imap.ImapFolderInfoCollection imapFolders;
        private string selectedFolderName;
        private Aspose.Email.Clients.Imap.ImapFolderInfo selectedImapFolder;
        private Form1.ControlTextSetter controlTextSetter;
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
        private string ovevRwytpi = @"Software\ZohoMailBackupWizard";
        private string OpFv0F0Pji = "checkversion.xml";
        private System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizard = new AdvancedWizardControl.Wizard.AdvancedWizard();
            this.loginPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.advancedGroup = new System.Windows.Forms.GroupBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.emailAddressTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.securityLabel = new System.Windows.Forms.Label();
            this.securityComboBox = new System.Windows.Forms.ComboBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.connectionStatusLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.folderPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.folderLabel = new System.Windows.Forms.Label();
            this.optionsPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.optionsLabel = new System.Windows.Forms.Label();
            this.version2003Radio = new System.Windows.Forms.RadioButton();
            this.version2007Radio = new System.Windows.Forms.RadioButton();
            this.version2010Radio = new System.Windows.Forms.RadioButton();
            this.version2013Radio = new System.Windows.Forms.RadioButton();
            this.version2016Radio = new System.Windows.Forms.RadioButton();
            this.version2019Radio = new System.Windows.Forms.RadioButton();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.destinationTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.progressPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.progressLabel = new System.Windows.Forms.Label();
            this.CurrentFolderLabel = new System.Windows.Forms.Label();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.OutputPathLabel = new System.Windows.Forms.Label();
            this.FormatLabel = new System.Windows.Forms.Label();
            this.summaryPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.finishedLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.percentLabel = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.wizard.SuspendLayout();
            this.loginPage.SuspendLayout();
            this.advancedGroup.SuspendLayout();
            this.folderPage.SuspendLayout();
            this.optionsPage.SuspendLayout();
            this.progressPage.SuspendLayout();
            this.summaryPage.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(726, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.registerMenuItem,
            this.buyNowMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Text = "&Tools";
            // 
            // registerMenuItem
            // 
            this.registerMenuItem.Name = "registerMenuItem";
            this.registerMenuItem.Text = "&Register...";
            this.registerMenuItem.Click += new System.EventHandler(this.RegisterLink_Click);
            // 
            // buyNowMenuItem
            // 
            this.buyNowMenuItem.Name = "buyNowMenuItem";
            this.buyNowMenuItem.Text = "&Buy Now";
            this.buyNowMenuItem.Click += new System.EventHandler(this.buynow_btn_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicsMenuItem,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "&Help";
            // 
            // helpTopicsMenuItem
            // 
            this.helpTopicsMenuItem.Name = "helpTopicsMenuItem";
            this.helpTopicsMenuItem.Text = "&Help Topics";
            this.helpTopicsMenuItem.Click += new System.EventHandler(this.help_btn_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(this.about_btn_Click);
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.loginPage);
            this.wizard.Controls.Add(this.folderPage);
            this.wizard.Controls.Add(this.optionsPage);
            this.wizard.Controls.Add(this.progressPage);
            this.wizard.Controls.Add(this.summaryPage);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Location = new System.Drawing.Point(0, 24);
            this.wizard.Name = "wizard";
            this.wizard.Size = new System.Drawing.Size(726, 543);
            this.wizard.TabIndex = 1;
            this.wizard.WizardPages.Add(this.loginPage);
            this.wizard.WizardPages.Add(this.folderPage);
            this.wizard.WizardPages.Add(this.optionsPage);
            this.wizard.WizardPages.Add(this.progressPage);
            this.wizard.WizardPages.Add(this.summaryPage);
            this.wizard.PageChanging += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardEventArgs>(this.OnWizardPageChange);
            this.wizard.Cancel += new System.EventHandler(this.OnWizardCancel);
            // 
            // loginPage
            // 
            this.loginPage.Controls.Add(this.advancedGroup);
            this.loginPage.Controls.Add(this.connectionStatusLabel);
            this.loginPage.Controls.Add(this.StatusLabel);
            this.loginPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginPage.Name = "login";
            this.loginPage.TabIndex = 0;
            // 
            // advancedGroup
            // 
            this.advancedGroup.Controls.Add(this.userLabel);
            this.advancedGroup.Controls.Add(this.emailAddressTextBox);
            this.advancedGroup.Controls.Add(this.passwordLabel);
            this.advancedGroup.Controls.Add(this.passwordTextBox);
            this.advancedGroup.Controls.Add(this.securityLabel);
            this.advancedGroup.Controls.Add(this.securityComboBox);
            this.advancedGroup.Controls.Add(this.serverLabel);
            this.advancedGroup.Controls.Add(this.serverTextBox);
            this.advancedGroup.Controls.Add(this.portLabel);
            this.advancedGroup.Controls.Add(this.portTextBox);
            this.advancedGroup.Controls.Add(this.connectButton);
            this.advancedGroup.Location = new System.Drawing.Point(20, 20);
            this.advancedGroup.Name = "advancedGroup";
            this.advancedGroup.Size = new System.Drawing.Size(660, 230);
            this.advancedGroup.TabIndex = 0;
            this.advancedGroup.TabStop = false;
            this.advancedGroup.Text = "Mail account";
            // 
            // userLabel
            // 
            this.userLabel.Location = new System.Drawing.Point(20, 33);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(110, 20);
            this.userLabel.Text = "Email address:";
            // 
            // emailAddressTextBox
            // 
            this.emailAddressTextBox.Location = new System.Drawing.Point(140, 30);
            this.emailAddressTextBox.Name = "emailAddressTextBox";
            this.emailAddressTextBox.Size = new System.Drawing.Size(300, 20);
            this.emailAddressTextBox.TabIndex = 0;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(20, 68);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(110, 20);
            this.passwordLabel.Text = "Password:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(140, 65);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(300, 20);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // securityLabel
            // 
            this.securityLabel.Location = new System.Drawing.Point(20, 103);
            this.securityLabel.Name = "securityLabel";
            this.securityLabel.Size = new System.Drawing.Size(110, 20);
            this.securityLabel.Text = "Security:";
            // 
            // securityComboBox
            // 
            this.securityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.securityComboBox.Items.AddRange(new object[] {
            "Always",
            "None",
            "StartTLS",
            "SSL3",
            "SSL2"});
            this.securityComboBox.Location = new System.Drawing.Point(140, 100);
            this.securityComboBox.Name = "securityComboBox";
            this.securityComboBox.Size = new System.Drawing.Size(300, 21);
            this.securityComboBox.TabIndex = 2;
            // 
            // serverLabel
            // 
            this.serverLabel.Location = new System.Drawing.Point(20, 138);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(110, 20);
            this.serverLabel.Text = "IMAP server:";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(140, 135);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.Size = new System.Drawing.Size(300, 20);
            this.serverTextBox.TabIndex = 3;
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(20, 173);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(110, 20);
            this.portLabel.Text = "Port:";
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(140, 170);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(100, 20);
            this.portTextBox.TabIndex = 4;
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(460, 166);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(100, 28);
            this.connectButton.TabIndex = 5;
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.ValidateAndConnect);
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Location = new System.Drawing.Point(20, 265);
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(660, 20);
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(20, 290);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(660, 40);
            // 
            // folderPage
            // 
            this.folderPage.Controls.Add(this.folderTree);
            this.folderPage.Controls.Add(this.folderLabel);
            this.folderPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderPage.Name = "getting_folders";
            this.folderPage.TabIndex = 1;
            // 
            // folderTree
            // 
            this.folderTree.CheckBoxes = true;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.ImageList = this.iconList;
            this.folderTree.Name = "folderTree";
            this.folderTree.TabIndex = 0;
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeAfterCheck);
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // folderLabel
            // 
            this.folderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(726, 30);
            this.folderLabel.Text = "Check the folders to back up:";
            // 
            // optionsPage
            // 
            this.optionsPage.Controls.Add(this.optionsLabel);
            this.optionsPage.Controls.Add(this.version2003Radio);
            this.optionsPage.Controls.Add(this.version2007Radio);
            this.optionsPage.Controls.Add(this.version2010Radio);
            this.optionsPage.Controls.Add(this.version2013Radio);
            this.optionsPage.Controls.Add(this.version2016Radio);
            this.optionsPage.Controls.Add(this.version2019Radio);
            this.optionsPage.Controls.Add(this.destinationLabel);
            this.optionsPage.Controls.Add(this.destinationTextBox);
            this.optionsPage.Controls.Add(this.browseButton);
            this.optionsPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsPage.Name = "selectfolder";
            this.optionsPage.TabIndex = 2;
            // 
            // optionsLabel
            // 
            this.optionsLabel.Location = new System.Drawing.Point(20, 20);
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.Size = new System.Drawing.Size(660, 20);
            this.optionsLabel.Text = "Choose the version of the backup:";
            // 
            // version2003Radio
            // 
            this.version2003Radio.Location = new System.Drawing.Point(40, 50);
            this.version2003Radio.Name = "version2003Radio";
            this.version2003Radio.Size = new System.Drawing.Size(200, 24);
            this.version2003Radio.TabIndex = 0;
            this.version2003Radio.Text = "2003";
            this.version2003Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2003);
            // 
            // version2007Radio
            // 
            this.version2007Radio.Location = new System.Drawing.Point(40, 80);
            this.version2007Radio.Name = "version2007Radio";
            this.version2007Radio.Size = new System.Drawing.Size(200, 24);
            this.version2007Radio.TabIndex = 1;
            this.version2007Radio.Text = "2007";
            this.version2007Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2007);
            // 
            // version2010Radio
            // 
            this.version2010Radio.Location = new System.Drawing.Point(40, 110);
            this.version2010Radio.Name = "version2010Radio";
            this.version2010Radio.Size = new System.Drawing.Size(200, 24);
            this.version2010Radio.TabIndex = 2;
            this.version2010Radio.Text = "2010";
            this.version2010Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2010);
            // 
            // version2013Radio
            // 
            this.version2013Radio.Location = new System.Drawing.Point(40, 140);
            this.version2013Radio.Name = "version2013Radio";
            this.version2013Radio.Size = new System.Drawing.Size(200, 24);
            this.version2013Radio.TabIndex = 3;
            this.version2013Radio.Text = "2013";
            this.version2013Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2013);
            // 
            // version2016Radio
            // 
            this.version2016Radio.Location = new System.Drawing.Point(40, 170);
            this.version2016Radio.Name = "version2016Radio";
            this.version2016Radio.Size = new System.Drawing.Size(200, 24);
            this.version2016Radio.TabIndex = 4;
            this.version2016Radio.Text = "2016";
            this.version2016Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2016);
            // 
            // version2019Radio
            // 
            this.version2019Radio.Location = new System.Drawing.Point(40, 200);
            this.version2019Radio.Name = "version2019Radio";
            this.version2019Radio.Size = new System.Drawing.Size(200, 24);
            this.version2019Radio.TabIndex = 5;
            this.version2019Radio.Text = "2019";
            this.version2019Radio.CheckedChanged += new System.EventHandler(this.SelectVersion2019);
            // 
            // destinationLabel
            // 
            this.destinationLabel.Location = new System.Drawing.Point(20, 250);
            this.destinationLabel.Name = "destinationLabel";
            this.destinationLabel.Size = new System.Drawing.Size(660, 20);
            this.destinationLabel.Text = "Backup destination:";
            // 
            // destinationTextBox
            // 
            this.destinationTextBox.Location = new System.Drawing.Point(20, 275);
            this.destinationTextBox.Name = "destinationTextBox";
            this.destinationTextBox.ReadOnly = true;
            this.destinationTextBox.Size = new System.Drawing.Size(500, 20);
            this.destinationTextBox.TabIndex = 6;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(530, 272);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(100, 26);
            this.browseButton.TabIndex = 7;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.BrowseFolderClick);
            // 
            // progressPage
            // 
            this.progressPage.Controls.Add(this.progressLabel);
            this.progressPage.Controls.Add(this.OutputPathLabel);
            this.progressPage.Controls.Add(this.FormatLabel);
            this.progressPage.Controls.Add(this.CurrentFolderLabel);
            this.progressPage.Controls.Add(this.ProgressLabel);
            this.progressPage.Controls.Add(this.ProgressBar);
            this.progressPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPage.Name = "progressPage";
            this.progressPage.TabIndex = 3;
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(20, 20);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(660, 20);
            this.progressLabel.Text = "Backing up the checked folders...";
            // 
            // OutputPathLabel
            // 
            this.OutputPathLabel.Location = new System.Drawing.Point(20, 50);
            this.OutputPathLabel.Name = "OutputPathLabel";
            this.OutputPathLabel.Size = new System.Drawing.Size(660, 20);
            // 
            // FormatLabel
            // 
            this.FormatLabel.Location = new System.Drawing.Point(20, 75);
            this.FormatLabel.Name = "FormatLabel";
            this.FormatLabel.Size = new System.Drawing.Size(660, 20);
            // 
            // CurrentFolderLabel
            // 
            this.CurrentFolderLabel.Location = new System.Drawing.Point(20, 100);
            this.CurrentFolderLabel.Name = "CurrentFolderLabel";
            this.CurrentFolderLabel.Size = new System.Drawing.Size(660, 20);
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Location = new System.Drawing.Point(20, 125);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(660, 20);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(20, 155);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(660, 23);
            // 
            // summaryPage
            // 
            this.summaryPage.Controls.Add(this.finishedLabel);
            this.summaryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryPage.Name = "summaryPage";
            this.summaryPage.TabIndex = 4;
            // 
            // finishedLabel
            // 
            this.finishedLabel.Location = new System.Drawing.Point(20, 20);
            this.finishedLabel.Name = "finishedLabel";
            this.finishedLabel.Size = new System.Drawing.Size(660, 20);
            this.finishedLabel.Text = "The backup is complete.";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(726, 44);
            this.buttonPanel.TabIndex = 2;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Location = new System.Drawing.Point(520, 8);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(90, 28);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.BackButtonClick);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(620, 8);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(90, 28);
            this.nextButton.TabIndex = 1;
            this.nextButton.Text = "Next";
            this.nextButton.Click += new System.EventHandler(this.NextButtonClick);
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.progressBar);
            this.footerPanel.Controls.Add(this.percentLabel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(726, 32);
            this.footerPanel.TabIndex = 3;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 8);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            // 
            // percentLabel
            // 
            this.percentLabel.Location = new System.Drawing.Point(220, 8);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(200, 16);
            this.percentLabel.Text = "0 % of CPU Usage";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(726, 647);
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "Zoho Mail Backup Wizard";
            this.Load += new System.EventHandler(this.Form1_load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.wizard.ResumeLayout(false);
            this.loginPage.ResumeLayout(false);
            this.advancedGroup.ResumeLayout(false);
            this.advancedGroup.PerformLayout();
            this.folderPage.ResumeLayout(false);
            this.optionsPage.ResumeLayout(false);
            this.optionsPage.PerformLayout();
            this.progressPage.ResumeLayout(false);
            this.summaryPage.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
