namespace pDocProAdministratorDemo
{
    partial class frmAdministrator
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabAdministrator = new System.Windows.Forms.TabControl();
            this.tabSignClientAdmin = new System.Windows.Forms.TabPage();
            this.grpClients = new System.Windows.Forms.GroupBox();
            this.lblSelectedClients = new System.Windows.Forms.Label();
            this.lstvwSignClients = new System.Windows.Forms.ListView();
            this.clnClientName = new System.Windows.Forms.ColumnHeader();
            this.clnStatus = new System.Windows.Forms.ColumnHeader();
            this.clnPortNumber = new System.Windows.Forms.ColumnHeader();
            this.clnSessionTimeout = new System.Windows.Forms.ColumnHeader();
            this.clnSignaturePad = new System.Windows.Forms.ColumnHeader();
            this.lblAvailability = new System.Windows.Forms.Label();
            this.btnDetectpDocClients = new System.Windows.Forms.Button();
            this.lblSigningSession = new System.Windows.Forms.Label();
            this.txtSessionTimeout = new System.Windows.Forms.TextBox();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.chkCheckForExtDevice = new System.Windows.Forms.CheckBox();
            this.btnUpdateClient = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtClientIdentifier = new System.Windows.Forms.TextBox();
            this.btnAddNewpDocProClient = new System.Windows.Forms.Button();
            this.tabSysAdmin = new System.Windows.Forms.TabPage();
            this.chkCheckPingTime = new System.Windows.Forms.CheckBox();
            this.lblTimePeriod = new System.Windows.Forms.Label();
            this.txtPingTime = new System.Windows.Forms.TextBox();
            this.lblTimePeriodMinutes = new System.Windows.Forms.Label();
            this.grpClientUsage = new System.Windows.Forms.GroupBox();
            this.chkOriginatorClientUsage = new System.Windows.Forms.CheckBox();
            this.lblDefaultUsage = new System.Windows.Forms.Label();
            this.rdoSigning = new System.Windows.Forms.RadioButton();
            this.rdoAnnotating = new System.Windows.Forms.RadioButton();
            this.grpAutoOriginator = new System.Windows.Forms.GroupBox();
            this.lblDefaultClient = new System.Windows.Forms.Label();
            this.cmbDefaultClient = new System.Windows.Forms.ComboBox();
            this.btnApplySystemInfo = new System.Windows.Forms.Button();
            this.tabHomeScreen = new System.Windows.Forms.TabPage();
            this.grpDisplay = new System.Windows.Forms.GroupBox();
            this.rdoInfoScreen = new System.Windows.Forms.RadioButton();
            this.rdoImageScreen = new System.Windows.Forms.RadioButton();
            this.btnBrowseImages = new System.Windows.Forms.Button();
            this.lstViewImages = new System.Windows.Forms.ListView();
            this.clnImagePath = new System.Windows.Forms.ColumnHeader();
            this.lblDisplayTimePeriod = new System.Windows.Forms.Label();
            this.txtImagesTimeInterval = new System.Windows.Forms.TextBox();
            this.rdoVideoScreen = new System.Windows.Forms.RadioButton();
            this.btnBrowseVideo = new System.Windows.Forms.Button();
            this.txtVideoPath = new System.Windows.Forms.TextBox();
            this.chkDisplayVideoPlayerBar = new System.Windows.Forms.CheckBox();
            this.grpScrollBarOptions = new System.Windows.Forms.GroupBox();
            this.rdoNoScroll = new System.Windows.Forms.RadioButton();
            this.rdoScrollDefaultWidth = new System.Windows.Forms.RadioButton();
            this.rdoScrollWidth = new System.Windows.Forms.RadioButton();
            this.txtScrollWidth = new System.Windows.Forms.TextBox();
            this.btnApplyHomeScreen = new System.Windows.Forms.Button();
            this.grpHomeScreenSetup = new System.Windows.Forms.GroupBox();
            this.lblSelectClientHomeScreen = new System.Windows.Forms.Label();
            this.lstClients = new System.Windows.Forms.ListBox();
            this.btnSetUpHomeScreen = new System.Windows.Forms.Button();
            this.grpTerminateHomeScreen = new System.Windows.Forms.GroupBox();
            this.lblSelectClientTerHomeScreen = new System.Windows.Forms.Label();
            this.lstTerminateClients = new System.Windows.Forms.ListBox();
            this.btnTerminateHomeScreen = new System.Windows.Forms.Button();
            this.btnGetClientStatus = new System.Windows.Forms.Button();
            this.grpPassword = new System.Windows.Forms.GroupBox();
            this.chkPasswordRequired = new System.Windows.Forms.CheckBox();
            this.grpChangePassword = new System.Windows.Forms.GroupBox();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.txtCurrentPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.btnChangePassword = new System.Windows.Forms.Button();
            this.tabFileNaming = new System.Windows.Forms.TabPage();
            this.rdoStandardName = new System.Windows.Forms.RadioButton();
            this.grpStandardName = new System.Windows.Forms.GroupBox();
            this.rdoOrgDocName = new System.Windows.Forms.RadioButton();
            this.rdoDocName = new System.Windows.Forms.RadioButton();
            this.txtDocName = new System.Windows.Forms.TextBox();
            this.lblDocNameMaxLimit = new System.Windows.Forms.Label();
            this.chkAddOperatorText = new System.Windows.Forms.CheckBox();
            this.grpTextToAdd = new System.Windows.Forms.GroupBox();
            this.rdoRequired = new System.Windows.Forms.RadioButton();
            this.rdoOptional = new System.Windows.Forms.RadioButton();
            this.lblTextBoxLength = new System.Windows.Forms.Label();
            this.txtFieldLength = new System.Windows.Forms.TextBox();
            this.grpPositionInFileName = new System.Windows.Forms.GroupBox();
            this.rdoAppend = new System.Windows.Forms.RadioButton();
            this.rdoPrepend = new System.Windows.Forms.RadioButton();
            this.rdoOperatorEnter = new System.Windows.Forms.RadioButton();
            this.lblFieldRequired = new System.Windows.Forms.Label();
            this.lblField1 = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstNameMaxLimit = new System.Windows.Forms.Label();
            this.lblField2 = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastNameMaxLimit = new System.Windows.Forms.Label();
            this.lblField3 = new System.Windows.Forms.Label();
            this.txtRoomNumber = new System.Windows.Forms.TextBox();
            this.lblRoomNumMaxLimit = new System.Windows.Forms.Label();
            this.chkAppendDateAndTime = new System.Windows.Forms.CheckBox();
            this.btnApplyFileNamingOptions = new System.Windows.Forms.Button();
            this.tabDocumentOptions = new System.Windows.Forms.TabPage();
            this.grpDocLocations = new System.Windows.Forms.GroupBox();
            this.lblStorageFolder = new System.Windows.Forms.Label();
            this.txtSaveFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSaveFolder = new System.Windows.Forms.Button();
            this.lblInputFolder = new System.Windows.Forms.Label();
            this.txtInputFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseChkAutoOperation = new System.Windows.Forms.Button();
            this.lblSelectionFolder = new System.Windows.Forms.Label();
            this.txtSelectionFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSelectFolder = new System.Windows.Forms.Button();
            this.lblDefaultDocForDemo1 = new System.Windows.Forms.Label();
            this.txtDefaultDocForDemo1 = new System.Windows.Forms.TextBox();
            this.btnDefaultDocForDemo1 = new System.Windows.Forms.Button();
            this.lblDefaultDocForDemo2 = new System.Windows.Forms.Label();
            this.txtDefaultDocForDemo2 = new System.Windows.Forms.TextBox();
            this.btnDefaultDocForDemo2 = new System.Windows.Forms.Button();
            this.chkDocFullPath = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rdbAutomaticMonitoring = new System.Windows.Forms.RadioButton();
            this.rdbPolling = new System.Windows.Forms.RadioButton();
            this.pollingNumericDropDown = new System.Windows.Forms.NumericUpDown();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.btnApplyDocumentOptions = new System.Windows.Forms.Button();
            this.tabSigner = new System.Windows.Forms.TabPage();
            this.grpSignCaptureParameters = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSignPosition = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSignInkColor = new System.Windows.Forms.Label();
            this.btnSignInkColor = new System.Windows.Forms.Button();
            this.lblInkThickness = new System.Windows.Forms.Label();
            this.numUpDownInkThickness = new System.Windows.Forms.NumericUpDown();
            this.grpPencil = new System.Windows.Forms.GroupBox();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.lblLineInkColor = new System.Windows.Forms.Label();
            this.btnPencilLineColor = new System.Windows.Forms.Button();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.numUpDownLineWidth = new System.Windows.Forms.NumericUpDown();
            this.grpConfirmation = new System.Windows.Forms.GroupBox();
            this.chkConfirmationMsg = new System.Windows.Forms.CheckBox();
            this.txtConfirmationMsg = new System.Windows.Forms.TextBox();
            this.chkAutomaticConfirmSign = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.grpOSK = new System.Windows.Forms.GroupBox();
            this.rdoOSKAvailable = new System.Windows.Forms.RadioButton();
            this.rdoOSKNotAvailable = new System.Windows.Forms.RadioButton();
            this.grpSignerPhoto = new System.Windows.Forms.GroupBox();
            this.rdoSignerPhotoRequired = new System.Windows.Forms.RadioButton();
            this.rdoSignerPhotoOptional = new System.Windows.Forms.RadioButton();
            this.rdoSignerPhotoAbsent = new System.Windows.Forms.RadioButton();
            this.grpBxSignerLocation = new System.Windows.Forms.GroupBox();
            this.rdbSignerLocationRequired = new System.Windows.Forms.RadioButton();
            this.rdbSignerLocationOptional = new System.Windows.Forms.RadioButton();
            this.rdbSignerLocationAbsent = new System.Windows.Forms.RadioButton();
            this.grpReqSigFieldsSign = new System.Windows.Forms.GroupBox();
            this.chkReqSign = new System.Windows.Forms.CheckBox();
            this.btnApplyParams = new System.Windows.Forms.Button();
            this.tabOperator = new System.Windows.Forms.TabPage();
            this.grpDocPrinting = new System.Windows.Forms.GroupBox();
            this.rdoPrintNever = new System.Windows.Forms.RadioButton();
            this.rdoPrintAsk = new System.Windows.Forms.RadioButton();
            this.rdoPrintAlways = new System.Windows.Forms.RadioButton();
            this.chkDisplayPrintDialog = new System.Windows.Forms.CheckBox();
            this.grpOptConfirmation = new System.Windows.Forms.GroupBox();
            this.rdoOptConfirmManual = new System.Windows.Forms.RadioButton();
            this.rdoOptConfirmAuto = new System.Windows.Forms.RadioButton();
            this.rdoOptConfirmDontDisplay = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.btnApplyOperator = new System.Windows.Forms.Button();
            this.tabAddFields = new System.Windows.Forms.TabPage();
            this.grpAutoSignOptions = new System.Windows.Forms.GroupBox();
            this.chkAddSignField = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFieldDefFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseFieldDefFolder = new System.Windows.Forms.Button();
            this.btnApplyAddFields = new System.Windows.Forms.Button();
            this.grpLookupXml = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtuniqueIdentifier = new System.Windows.Forms.TextBox();
            this.btnBrowseFileName = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStaticxmlpath = new System.Windows.Forms.TextBox();
            this.btnBrowseFieldDefFile = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lstFielddefPairs = new System.Windows.Forms.ListView();
            this.clnUniqueIdentifier = new System.Windows.Forms.ColumnHeader();
            this.clnFielddefinitionFile = new System.Windows.Forms.ColumnHeader();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpVersionDetails = new System.Windows.Forms.GroupBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.grpHelp = new System.Windows.Forms.GroupBox();
            this.linkpDocProSDKServer = new System.Windows.Forms.LinkLabel();
            this.linkpDocServerSDK = new System.Windows.Forms.LinkLabel();
            this.linkpDocProClientWindows = new System.Windows.Forms.LinkLabel();
            this.linkpDocProClientIOS = new System.Windows.Forms.LinkLabel();
            this.linkpDocProClientAndroid = new System.Windows.Forms.LinkLabel();
            this.dlgBrowseDocument = new System.Windows.Forms.OpenFileDialog();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.tabAdministrator.SuspendLayout();
            this.tabSignClientAdmin.SuspendLayout();
            this.grpClients.SuspendLayout();
            this.tabSysAdmin.SuspendLayout();
            this.grpClientUsage.SuspendLayout();
            this.grpAutoOriginator.SuspendLayout();
            this.tabHomeScreen.SuspendLayout();
            this.grpDisplay.SuspendLayout();
            this.grpScrollBarOptions.SuspendLayout();
            this.grpHomeScreenSetup.SuspendLayout();
            this.grpTerminateHomeScreen.SuspendLayout();
            this.grpPassword.SuspendLayout();
            this.grpChangePassword.SuspendLayout();
            this.tabFileNaming.SuspendLayout();
            this.grpStandardName.SuspendLayout();
            this.grpTextToAdd.SuspendLayout();
            this.grpPositionInFileName.SuspendLayout();
            this.tabDocumentOptions.SuspendLayout();
            this.grpDocLocations.SuspendLayout();
            this.tabSigner.SuspendLayout();
            this.grpSignCaptureParameters.SuspendLayout();
            this.grpPencil.SuspendLayout();
            this.grpConfirmation.SuspendLayout();
            this.grpOSK.SuspendLayout();
            this.grpSignerPhoto.SuspendLayout();
            this.grpBxSignerLocation.SuspendLayout();
            this.grpReqSigFieldsSign.SuspendLayout();
            this.tabOperator.SuspendLayout();
            this.grpDocPrinting.SuspendLayout();
            this.grpOptConfirmation.SuspendLayout();
            this.tabAddFields.SuspendLayout();
            this.grpAutoSignOptions.SuspendLayout();
            this.grpLookupXml.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpVersionDetails.SuspendLayout();
            this.grpHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pollingNumericDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInkThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // tabAdministrator
            // 
            this.tabAdministrator.Controls.Add(this.tabSignClientAdmin);
            this.tabAdministrator.Controls.Add(this.tabSysAdmin);
            this.tabAdministrator.Controls.Add(this.tabHomeScreen);
            this.tabAdministrator.Controls.Add(this.tabFileNaming);
            this.tabAdministrator.Controls.Add(this.tabDocumentOptions);
            this.tabAdministrator.Controls.Add(this.tabSigner);
            this.tabAdministrator.Controls.Add(this.tabOperator);
            this.tabAdministrator.Controls.Add(this.tabAddFields);
            this.tabAdministrator.Controls.Add(this.tabAbout);
            this.tabAdministrator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAdministrator.Location = new System.Drawing.Point(0, 0);
            this.tabAdministrator.Name = "tabAdministrator";
            this.tabAdministrator.TabIndex = 0;
            // 
            // tabSignClientAdmin
            // 
            this.tabSignClientAdmin.Controls.Add(this.grpClients);
            this.tabSignClientAdmin.Name = "tabSignClientAdmin";
            this.tabSignClientAdmin.TabIndex = 0;
            this.tabSignClientAdmin.Padding = new System.Windows.Forms.Padding(3);
            this.tabSignClientAdmin.UseVisualStyleBackColor = true;
            this.tabSignClientAdmin.Text = "Clients";
            // 
            // grpClients
            // 
            this.grpClients.Controls.Add(this.lblSelectedClients);
            this.grpClients.Controls.Add(this.lstvwSignClients);
            this.grpClients.Controls.Add(this.lblAvailability);
            this.grpClients.Controls.Add(this.btnDetectpDocClients);
            this.grpClients.Controls.Add(this.lblSigningSession);
            this.grpClients.Controls.Add(this.txtSessionTimeout);
            this.grpClients.Controls.Add(this.lblMinutes);
            this.grpClients.Controls.Add(this.chkCheckForExtDevice);
            this.grpClients.Controls.Add(this.btnUpdateClient);
            this.grpClients.Controls.Add(this.label9);
            this.grpClients.Controls.Add(this.txtClientIdentifier);
            this.grpClients.Controls.Add(this.btnAddNewpDocProClient);
            this.grpClients.Location = new System.Drawing.Point(10, 10);
            this.grpClients.Name = "grpClients";
            this.grpClients.Size = new System.Drawing.Size(730, 470);
            this.grpClients.TabIndex = 0;
            this.grpClients.TabStop = false;
            this.grpClients.Text = "Signing Clients";
            // 
            // lblSelectedClients
            // 
            this.lblSelectedClients.Location = new System.Drawing.Point(15, 22);
            this.lblSelectedClients.Name = "lblSelectedClients";
            this.lblSelectedClients.Size = new System.Drawing.Size(300, 15);
            this.lblSelectedClients.TabIndex = 0;
            this.lblSelectedClients.Text = "Signing clients found or added:";
            // 
            // lstvwSignClients
            // 
            this.lstvwSignClients.View = System.Windows.Forms.View.Details;
            this.lstvwSignClients.FullRowSelect = true;
            this.lstvwSignClients.HideSelection = false;
            this.lstvwSignClients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clnClientName, this.clnStatus, this.clnPortNumber, this.clnSessionTimeout, this.clnSignaturePad });
            this.lstvwSignClients.Location = new System.Drawing.Point(15, 42);
            this.lstvwSignClients.Name = "lstvwSignClients";
            this.lstvwSignClients.Size = new System.Drawing.Size(700, 250);
            this.lstvwSignClients.TabIndex = 1;
            this.lstvwSignClients.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstvwSignClients_MouseClick);
            this.lstvwSignClients.SelectedIndexChanged += new System.EventHandler(this.lstvwSignClients_SelectedIndexChanged);
            // 
            // clnClientName
            // 
            this.clnClientName.Text = "Client";
            this.clnClientName.Width = 230;
            // 
            // clnStatus
            // 
            this.clnStatus.Text = "Status";
            this.clnStatus.Width = 110;
            // 
            // clnPortNumber
            // 
            this.clnPortNumber.Text = "Port";
            this.clnPortNumber.Width = 70;
            // 
            // clnSessionTimeout
            // 
            this.clnSessionTimeout.Text = "Session Timeout";
            this.clnSessionTimeout.Width = 120;
            // 
            // clnSignaturePad
            // 
            this.clnSignaturePad.Text = "Check for Signature Pad";
            this.clnSignaturePad.Width = 150;
            // 
            // lblAvailability
            // 
            this.lblAvailability.Location = new System.Drawing.Point(15, 300);
            this.lblAvailability.Name = "lblAvailability";
            this.lblAvailability.Size = new System.Drawing.Size(400, 15);
            this.lblAvailability.TabIndex = 2;
            this.lblAvailability.Text = "Right-click a client to remove it from the list.";
            // 
            // btnDetectpDocClients
            // 
            this.btnDetectpDocClients.Location = new System.Drawing.Point(595, 297);
            this.btnDetectpDocClients.Name = "btnDetectpDocClients";
            this.btnDetectpDocClients.Size = new System.Drawing.Size(120, 25);
            this.btnDetectpDocClients.TabIndex = 3;
            this.btnDetectpDocClients.UseVisualStyleBackColor = true;
            this.btnDetectpDocClients.Text = "&Detect Clients";
            this.btnDetectpDocClients.Click += new System.EventHandler(this.btnDetectpDocClients_Click);
            // 
            // lblSigningSession
            // 
            this.lblSigningSession.Location = new System.Drawing.Point(15, 343);
            this.lblSigningSession.Name = "lblSigningSession";
            this.lblSigningSession.Size = new System.Drawing.Size(160, 15);
            this.lblSigningSession.TabIndex = 4;
            this.lblSigningSession.Text = "Signing session timeout:";
            // 
            // txtSessionTimeout
            // 
            this.txtSessionTimeout.MaxLength = 3;
            this.txtSessionTimeout.Location = new System.Drawing.Point(180, 340);
            this.txtSessionTimeout.Name = "txtSessionTimeout";
            this.txtSessionTimeout.Size = new System.Drawing.Size(50, 20);
            this.txtSessionTimeout.TabIndex = 5;
            this.txtSessionTimeout.Text = "10";
            this.txtSessionTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSessionTimeout_KeyPress);
            // 
            // lblMinutes
            // 
            this.lblMinutes.Location = new System.Drawing.Point(235, 343);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(60, 15);
            this.lblMinutes.TabIndex = 6;
            this.lblMinutes.Text = "minutes";
            // 
            // chkCheckForExtDevice
            // 
            this.chkCheckForExtDevice.AutoSize = true;
            this.chkCheckForExtDevice.Location = new System.Drawing.Point(15, 370);
            this.chkCheckForExtDevice.Name = "chkCheckForExtDevice";
            this.chkCheckForExtDevice.Size = new System.Drawing.Size(300, 20);
            this.chkCheckForExtDevice.TabIndex = 7;
            this.chkCheckForExtDevice.UseVisualStyleBackColor = true;
            this.chkCheckForExtDevice.Text = "Check for an external signature pad";
            // 
            // btnUpdateClient
            // 
            this.btnUpdateClient.Location = new System.Drawing.Point(595, 340);
            this.btnUpdateClient.Name = "btnUpdateClient";
            this.btnUpdateClient.Size = new System.Drawing.Size(120, 25);
            this.btnUpdateClient.TabIndex = 8;
            this.btnUpdateClient.UseVisualStyleBackColor = true;
            this.btnUpdateClient.Text = "&Update Client";
            this.btnUpdateClient.Click += new System.EventHandler(this.btnUpdateClient_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(15, 423);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 15);
            this.label9.TabIndex = 9;
            this.label9.Text = "Client identifier (IP address):";
            // 
            // txtClientIdentifier
            // 
            this.txtClientIdentifier.MaxLength = 15;
            this.txtClientIdentifier.Location = new System.Drawing.Point(180, 420);
            this.txtClientIdentifier.Name = "txtClientIdentifier";
            this.txtClientIdentifier.Size = new System.Drawing.Size(150, 20);
            this.txtClientIdentifier.TabIndex = 10;
            this.txtClientIdentifier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClientIdentifier_KeyPress);
            // 
            // btnAddNewpDocProClient
            // 
            this.btnAddNewpDocProClient.Location = new System.Drawing.Point(340, 418);
            this.btnAddNewpDocProClient.Name = "btnAddNewpDocProClient";
            this.btnAddNewpDocProClient.Size = new System.Drawing.Size(120, 25);
            this.btnAddNewpDocProClient.TabIndex = 11;
            this.btnAddNewpDocProClient.UseVisualStyleBackColor = true;
            this.btnAddNewpDocProClient.Text = "&Add Client";
            this.btnAddNewpDocProClient.Click += new System.EventHandler(this.btnAddNewpDocProClient_Click);
            // 
            // tabSysAdmin
            // 
            this.tabSysAdmin.Controls.Add(this.chkCheckPingTime);
            this.tabSysAdmin.Controls.Add(this.lblTimePeriod);
            this.tabSysAdmin.Controls.Add(this.txtPingTime);
            this.tabSysAdmin.Controls.Add(this.lblTimePeriodMinutes);
            this.tabSysAdmin.Controls.Add(this.grpClientUsage);
            this.tabSysAdmin.Controls.Add(this.grpAutoOriginator);
            this.tabSysAdmin.Controls.Add(this.btnApplySystemInfo);
            this.tabSysAdmin.Name = "tabSysAdmin";
            this.tabSysAdmin.TabIndex = 1;
            this.tabSysAdmin.Padding = new System.Windows.Forms.Padding(3);
            this.tabSysAdmin.UseVisualStyleBackColor = true;
            this.tabSysAdmin.Text = "System";
            // 
            // chkCheckPingTime
            // 
            this.chkCheckPingTime.AutoSize = true;
            this.chkCheckPingTime.Location = new System.Drawing.Point(20, 20);
            this.chkCheckPingTime.Name = "chkCheckPingTime";
            this.chkCheckPingTime.Size = new System.Drawing.Size(300, 20);
            this.chkCheckPingTime.TabIndex = 0;
            this.chkCheckPingTime.UseVisualStyleBackColor = true;
            this.chkCheckPingTime.Text = "Check the status of the clients periodically";
            this.chkCheckPingTime.CheckedChanged += new System.EventHandler(this.chkCheckPingTime_CheckedChanged);
            // 
            // lblTimePeriod
            // 
            this.lblTimePeriod.Location = new System.Drawing.Point(40, 51);
            this.lblTimePeriod.Name = "lblTimePeriod";
            this.lblTimePeriod.Size = new System.Drawing.Size(80, 15);
            this.lblTimePeriod.TabIndex = 1;
            this.lblTimePeriod.Text = "Time period:";
            // 
            // txtPingTime
            // 
            this.txtPingTime.MaxLength = 2;
            this.txtPingTime.Location = new System.Drawing.Point(125, 48);
            this.txtPingTime.Name = "txtPingTime";
            this.txtPingTime.Size = new System.Drawing.Size(50, 20);
            this.txtPingTime.TabIndex = 2;
            this.txtPingTime.Text = "10";
            this.txtPingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPingTime_KeyPress);
            // 
            // lblTimePeriodMinutes
            // 
            this.lblTimePeriodMinutes.Location = new System.Drawing.Point(180, 51);
            this.lblTimePeriodMinutes.Name = "lblTimePeriodMinutes";
            this.lblTimePeriodMinutes.Size = new System.Drawing.Size(60, 15);
            this.lblTimePeriodMinutes.TabIndex = 3;
            this.lblTimePeriodMinutes.Text = "minutes";
            // 
            // grpClientUsage
            // 
            this.grpClientUsage.Controls.Add(this.chkOriginatorClientUsage);
            this.grpClientUsage.Controls.Add(this.lblDefaultUsage);
            this.grpClientUsage.Controls.Add(this.rdoSigning);
            this.grpClientUsage.Controls.Add(this.rdoAnnotating);
            this.grpClientUsage.Location = new System.Drawing.Point(20, 85);
            this.grpClientUsage.Name = "grpClientUsage";
            this.grpClientUsage.Size = new System.Drawing.Size(450, 90);
            this.grpClientUsage.TabIndex = 4;
            this.grpClientUsage.TabStop = false;
            this.grpClientUsage.Text = "Manual Originator";
            // 
            // chkOriginatorClientUsage
            // 
            this.chkOriginatorClientUsage.AutoSize = true;
            this.chkOriginatorClientUsage.Location = new System.Drawing.Point(15, 25);
            this.chkOriginatorClientUsage.Name = "chkOriginatorClientUsage";
            this.chkOriginatorClientUsage.Size = new System.Drawing.Size(400, 20);
            this.chkOriginatorClientUsage.TabIndex = 0;
            this.chkOriginatorClientUsage.UseVisualStyleBackColor = true;
            this.chkOriginatorClientUsage.Text = "Let the operator choose signing or annotating";
            // 
            // lblDefaultUsage
            // 
            this.lblDefaultUsage.Location = new System.Drawing.Point(15, 57);
            this.lblDefaultUsage.Name = "lblDefaultUsage";
            this.lblDefaultUsage.Size = new System.Drawing.Size(100, 15);
            this.lblDefaultUsage.TabIndex = 1;
            this.lblDefaultUsage.Text = "Default usage:";
            // 
            // rdoSigning
            // 
            this.rdoSigning.AutoSize = true;
            this.rdoSigning.Location = new System.Drawing.Point(120, 55);
            this.rdoSigning.Name = "rdoSigning";
            this.rdoSigning.Size = new System.Drawing.Size(90, 20);
            this.rdoSigning.TabIndex = 2;
            this.rdoSigning.UseVisualStyleBackColor = true;
            this.rdoSigning.Text = "Signing";
            // 
            // rdoAnnotating
            // 
            this.rdoAnnotating.AutoSize = true;
            this.rdoAnnotating.Location = new System.Drawing.Point(220, 55);
            this.rdoAnnotating.Name = "rdoAnnotating";
            this.rdoAnnotating.Size = new System.Drawing.Size(100, 20);
            this.rdoAnnotating.TabIndex = 3;
            this.rdoAnnotating.UseVisualStyleBackColor = true;
            this.rdoAnnotating.Text = "Annotating";
            // 
            // grpAutoOriginator
            // 
            this.grpAutoOriginator.Controls.Add(this.lblDefaultClient);
            this.grpAutoOriginator.Controls.Add(this.cmbDefaultClient);
            this.grpAutoOriginator.Location = new System.Drawing.Point(20, 185);
            this.grpAutoOriginator.Name = "grpAutoOriginator";
            this.grpAutoOriginator.Size = new System.Drawing.Size(450, 65);
            this.grpAutoOriginator.TabIndex = 5;
            this.grpAutoOriginator.TabStop = false;
            this.grpAutoOriginator.Text = "Automatic Originator";
            // 
            // lblDefaultClient
            // 
            this.lblDefaultClient.Location = new System.Drawing.Point(15, 30);
            this.lblDefaultClient.Name = "lblDefaultClient";
            this.lblDefaultClient.Size = new System.Drawing.Size(100, 15);
            this.lblDefaultClient.TabIndex = 0;
            this.lblDefaultClient.Text = "Default client:";
            // 
            // cmbDefaultClient
            // 
            this.cmbDefaultClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultClient.Location = new System.Drawing.Point(120, 27);
            this.cmbDefaultClient.Name = "cmbDefaultClient";
            this.cmbDefaultClient.Size = new System.Drawing.Size(310, 21);
            this.cmbDefaultClient.TabIndex = 1;
            this.cmbDefaultClient.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultClient_SelectedIndexChanged);
            // 
            // btnApplySystemInfo
            // 
            this.btnApplySystemInfo.Location = new System.Drawing.Point(20, 265);
            this.btnApplySystemInfo.Name = "btnApplySystemInfo";
            this.btnApplySystemInfo.Size = new System.Drawing.Size(90, 25);
            this.btnApplySystemInfo.TabIndex = 6;
            this.btnApplySystemInfo.UseVisualStyleBackColor = true;
            this.btnApplySystemInfo.Text = "A&pply";
            this.btnApplySystemInfo.Click += new System.EventHandler(this.btnApplySystemInfo_Click);
            // 
            // tabHomeScreen
            // 
            this.tabHomeScreen.Controls.Add(this.grpDisplay);
            this.tabHomeScreen.Controls.Add(this.grpScrollBarOptions);
            this.tabHomeScreen.Controls.Add(this.btnApplyHomeScreen);
            this.tabHomeScreen.Controls.Add(this.grpHomeScreenSetup);
            this.tabHomeScreen.Controls.Add(this.grpTerminateHomeScreen);
            this.tabHomeScreen.Controls.Add(this.grpPassword);
            this.tabHomeScreen.Name = "tabHomeScreen";
            this.tabHomeScreen.TabIndex = 2;
            this.tabHomeScreen.Padding = new System.Windows.Forms.Padding(3);
            this.tabHomeScreen.UseVisualStyleBackColor = true;
            this.tabHomeScreen.Text = "Home Screen";
            // 
            // grpDisplay
            // 
            this.grpDisplay.Controls.Add(this.rdoInfoScreen);
            this.grpDisplay.Controls.Add(this.rdoImageScreen);
            this.grpDisplay.Controls.Add(this.btnBrowseImages);
            this.grpDisplay.Controls.Add(this.lstViewImages);
            this.grpDisplay.Controls.Add(this.lblDisplayTimePeriod);
            this.grpDisplay.Controls.Add(this.txtImagesTimeInterval);
            this.grpDisplay.Controls.Add(this.rdoVideoScreen);
            this.grpDisplay.Controls.Add(this.btnBrowseVideo);
            this.grpDisplay.Controls.Add(this.txtVideoPath);
            this.grpDisplay.Controls.Add(this.chkDisplayVideoPlayerBar);
            this.grpDisplay.Location = new System.Drawing.Point(10, 5);
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.Size = new System.Drawing.Size(365, 270);
            this.grpDisplay.TabIndex = 0;
            this.grpDisplay.TabStop = false;
            this.grpDisplay.Text = "Idle Display";
            // 
            // rdoInfoScreen
            // 
            this.rdoInfoScreen.AutoSize = true;
            this.rdoInfoScreen.Location = new System.Drawing.Point(15, 20);
            this.rdoInfoScreen.Name = "rdoInfoScreen";
            this.rdoInfoScreen.Size = new System.Drawing.Size(200, 20);
            this.rdoInfoScreen.TabIndex = 0;
            this.rdoInfoScreen.UseVisualStyleBackColor = true;
            this.rdoInfoScreen.Text = "Information screen";
            this.rdoInfoScreen.CheckedChanged += new System.EventHandler(this.rdoInfoScreen_CheckedChanged);
            // 
            // rdoImageScreen
            // 
            this.rdoImageScreen.AutoSize = true;
            this.rdoImageScreen.Location = new System.Drawing.Point(15, 43);
            this.rdoImageScreen.Name = "rdoImageScreen";
            this.rdoImageScreen.Size = new System.Drawing.Size(100, 20);
            this.rdoImageScreen.TabIndex = 1;
            this.rdoImageScreen.UseVisualStyleBackColor = true;
            this.rdoImageScreen.Text = "Images";
            this.rdoImageScreen.CheckedChanged += new System.EventHandler(this.rdoImageScreen_CheckedChanged);
            // 
            // btnBrowseImages
            // 
            this.btnBrowseImages.Location = new System.Drawing.Point(260, 40);
            this.btnBrowseImages.Name = "btnBrowseImages";
            this.btnBrowseImages.Size = new System.Drawing.Size(90, 23);
            this.btnBrowseImages.TabIndex = 2;
            this.btnBrowseImages.UseVisualStyleBackColor = true;
            this.btnBrowseImages.Text = "Browse...";
            this.btnBrowseImages.Click += new System.EventHandler(this.btnBrowseImages_Click);
            // 
            // lstViewImages
            // 
            this.lstViewImages.View = System.Windows.Forms.View.Details;
            this.lstViewImages.FullRowSelect = true;
            this.lstViewImages.HideSelection = false;
            this.lstViewImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clnImagePath });
            this.lstViewImages.Location = new System.Drawing.Point(15, 67);
            this.lstViewImages.Name = "lstViewImages";
            this.lstViewImages.Size = new System.Drawing.Size(335, 90);
            this.lstViewImages.TabIndex = 3;
            this.lstViewImages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstViewImages_MouseClick);
            // 
            // clnImagePath
            // 
            this.clnImagePath.Text = "Image Path";
            this.clnImagePath.Width = 330;
            // 
            // lblDisplayTimePeriod
            // 
            this.lblDisplayTimePeriod.Location = new System.Drawing.Point(15, 166);
            this.lblDisplayTimePeriod.Name = "lblDisplayTimePeriod";
            this.lblDisplayTimePeriod.Size = new System.Drawing.Size(200, 15);
            this.lblDisplayTimePeriod.TabIndex = 4;
            this.lblDisplayTimePeriod.Text = "Display each image for (seconds):";
            // 
            // txtImagesTimeInterval
            // 
            this.txtImagesTimeInterval.MaxLength = 3;
            this.txtImagesTimeInterval.Location = new System.Drawing.Point(220, 163);
            this.txtImagesTimeInterval.Name = "txtImagesTimeInterval";
            this.txtImagesTimeInterval.Size = new System.Drawing.Size(50, 20);
            this.txtImagesTimeInterval.TabIndex = 5;
            this.txtImagesTimeInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImagesTimeInterval_KeyPress);
            // 
            // rdoVideoScreen
            // 
            this.rdoVideoScreen.AutoSize = true;
            this.rdoVideoScreen.Location = new System.Drawing.Point(15, 192);
            this.rdoVideoScreen.Name = "rdoVideoScreen";
            this.rdoVideoScreen.Size = new System.Drawing.Size(100, 20);
            this.rdoVideoScreen.TabIndex = 6;
            this.rdoVideoScreen.UseVisualStyleBackColor = true;
            this.rdoVideoScreen.Text = "Video";
            this.rdoVideoScreen.CheckedChanged += new System.EventHandler(this.rdoVideoScreen_CheckedChanged);
            // 
            // btnBrowseVideo
            // 
            this.btnBrowseVideo.Location = new System.Drawing.Point(260, 189);
            this.btnBrowseVideo.Name = "btnBrowseVideo";
            this.btnBrowseVideo.Size = new System.Drawing.Size(90, 23);
            this.btnBrowseVideo.TabIndex = 7;
            this.btnBrowseVideo.UseVisualStyleBackColor = true;
            this.btnBrowseVideo.Text = "Browse...";
            this.btnBrowseVideo.Click += new System.EventHandler(this.btnBrowseVideo_Click);
            // 
            // txtVideoPath
            // 
            this.txtVideoPath.ReadOnly = true;
            this.txtVideoPath.Location = new System.Drawing.Point(15, 216);
            this.txtVideoPath.Name = "txtVideoPath";
            this.txtVideoPath.Size = new System.Drawing.Size(335, 20);
            this.txtVideoPath.TabIndex = 8;
            // 
            // chkDisplayVideoPlayerBar
            // 
            this.chkDisplayVideoPlayerBar.AutoSize = true;
            this.chkDisplayVideoPlayerBar.Location = new System.Drawing.Point(15, 243);
            this.chkDisplayVideoPlayerBar.Name = "chkDisplayVideoPlayerBar";
            this.chkDisplayVideoPlayerBar.Size = new System.Drawing.Size(200, 20);
            this.chkDisplayVideoPlayerBar.TabIndex = 9;
            this.chkDisplayVideoPlayerBar.UseVisualStyleBackColor = true;
            this.chkDisplayVideoPlayerBar.Text = "Display the video player bar";
            // 
            // grpScrollBarOptions
            // 
            this.grpScrollBarOptions.Controls.Add(this.rdoNoScroll);
            this.grpScrollBarOptions.Controls.Add(this.rdoScrollDefaultWidth);
            this.grpScrollBarOptions.Controls.Add(this.rdoScrollWidth);
            this.grpScrollBarOptions.Controls.Add(this.txtScrollWidth);
            this.grpScrollBarOptions.Location = new System.Drawing.Point(10, 280);
            this.grpScrollBarOptions.Name = "grpScrollBarOptions";
            this.grpScrollBarOptions.Size = new System.Drawing.Size(365, 75);
            this.grpScrollBarOptions.TabIndex = 1;
            this.grpScrollBarOptions.TabStop = false;
            this.grpScrollBarOptions.Text = "Scroll Bar";
            // 
            // rdoNoScroll
            // 
            this.rdoNoScroll.AutoSize = true;
            this.rdoNoScroll.Location = new System.Drawing.Point(15, 20);
            this.rdoNoScroll.Name = "rdoNoScroll";
            this.rdoNoScroll.Size = new System.Drawing.Size(80, 20);
            this.rdoNoScroll.TabIndex = 0;
            this.rdoNoScroll.UseVisualStyleBackColor = true;
            this.rdoNoScroll.Text = "None";
            this.rdoNoScroll.CheckedChanged += new System.EventHandler(this.rdoNoScroll_CheckedChanged);
            // 
            // rdoScrollDefaultWidth
            // 
            this.rdoScrollDefaultWidth.AutoSize = true;
            this.rdoScrollDefaultWidth.Location = new System.Drawing.Point(110, 20);
            this.rdoScrollDefaultWidth.Name = "rdoScrollDefaultWidth";
            this.rdoScrollDefaultWidth.Size = new System.Drawing.Size(120, 20);
            this.rdoScrollDefaultWidth.TabIndex = 1;
            this.rdoScrollDefaultWidth.UseVisualStyleBackColor = true;
            this.rdoScrollDefaultWidth.Text = "Default width";
            this.rdoScrollDefaultWidth.CheckedChanged += new System.EventHandler(this.rdoScrollDefaultWidth_CheckedChanged);
            // 
            // rdoScrollWidth
            // 
            this.rdoScrollWidth.AutoSize = true;
            this.rdoScrollWidth.Location = new System.Drawing.Point(15, 45);
            this.rdoScrollWidth.Name = "rdoScrollWidth";
            this.rdoScrollWidth.Size = new System.Drawing.Size(110, 20);
            this.rdoScrollWidth.TabIndex = 2;
            this.rdoScrollWidth.UseVisualStyleBackColor = true;
            this.rdoScrollWidth.Text = "Custom width:";
            this.rdoScrollWidth.CheckedChanged += new System.EventHandler(this.rdoScrollWidth_CheckedChanged);
            // 
            // txtScrollWidth
            // 
            this.txtScrollWidth.MaxLength = 2;
            this.txtScrollWidth.Location = new System.Drawing.Point(130, 44);
            this.txtScrollWidth.Name = "txtScrollWidth";
            this.txtScrollWidth.Size = new System.Drawing.Size(50, 20);
            this.txtScrollWidth.TabIndex = 3;
            this.txtScrollWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtScrollWidth_KeyPress);
            // 
            // btnApplyHomeScreen
            // 
            this.btnApplyHomeScreen.Location = new System.Drawing.Point(10, 362);
            this.btnApplyHomeScreen.Name = "btnApplyHomeScreen";
            this.btnApplyHomeScreen.Size = new System.Drawing.Size(90, 25);
            this.btnApplyHomeScreen.TabIndex = 2;
            this.btnApplyHomeScreen.UseVisualStyleBackColor = true;
            this.btnApplyHomeScreen.Text = "A&pply";
            this.btnApplyHomeScreen.Click += new System.EventHandler(this.btnApplyHomeScreen_Click);
            // 
            // grpHomeScreenSetup
            // 
            this.grpHomeScreenSetup.Controls.Add(this.lblSelectClientHomeScreen);
            this.grpHomeScreenSetup.Controls.Add(this.lstClients);
            this.grpHomeScreenSetup.Controls.Add(this.btnSetUpHomeScreen);
            this.grpHomeScreenSetup.Location = new System.Drawing.Point(385, 5);
            this.grpHomeScreenSetup.Name = "grpHomeScreenSetup";
            this.grpHomeScreenSetup.Size = new System.Drawing.Size(355, 120);
            this.grpHomeScreenSetup.TabIndex = 3;
            this.grpHomeScreenSetup.TabStop = false;
            this.grpHomeScreenSetup.Text = "Set Up Home Screen";
            // 
            // lblSelectClientHomeScreen
            // 
            this.lblSelectClientHomeScreen.Location = new System.Drawing.Point(15, 20);
            this.lblSelectClientHomeScreen.Name = "lblSelectClientHomeScreen";
            this.lblSelectClientHomeScreen.Size = new System.Drawing.Size(150, 15);
            this.lblSelectClientHomeScreen.TabIndex = 0;
            this.lblSelectClientHomeScreen.Text = "Select a client:";
            // 
            // lstClients
            // 
            this.lstClients.Location = new System.Drawing.Point(15, 38);
            this.lstClients.Name = "lstClients";
            this.lstClients.Size = new System.Drawing.Size(220, 74);
            this.lstClients.TabIndex = 1;
            // 
            // btnSetUpHomeScreen
            // 
            this.btnSetUpHomeScreen.Location = new System.Drawing.Point(245, 38);
            this.btnSetUpHomeScreen.Name = "btnSetUpHomeScreen";
            this.btnSetUpHomeScreen.Size = new System.Drawing.Size(95, 25);
            this.btnSetUpHomeScreen.TabIndex = 2;
            this.btnSetUpHomeScreen.UseVisualStyleBackColor = true;
            this.btnSetUpHomeScreen.Text = "&Set Up";
            this.btnSetUpHomeScreen.Click += new System.EventHandler(this.btnSetUpHomeScreen_Click);
            // 
            // grpTerminateHomeScreen
            // 
            this.grpTerminateHomeScreen.Controls.Add(this.lblSelectClientTerHomeScreen);
            this.grpTerminateHomeScreen.Controls.Add(this.lstTerminateClients);
            this.grpTerminateHomeScreen.Controls.Add(this.btnTerminateHomeScreen);
            this.grpTerminateHomeScreen.Controls.Add(this.btnGetClientStatus);
            this.grpTerminateHomeScreen.Location = new System.Drawing.Point(385, 130);
            this.grpTerminateHomeScreen.Name = "grpTerminateHomeScreen";
            this.grpTerminateHomeScreen.Size = new System.Drawing.Size(355, 120);
            this.grpTerminateHomeScreen.TabIndex = 4;
            this.grpTerminateHomeScreen.TabStop = false;
            this.grpTerminateHomeScreen.Text = "Terminate Home Screen";
            // 
            // lblSelectClientTerHomeScreen
            // 
            this.lblSelectClientTerHomeScreen.Location = new System.Drawing.Point(15, 20);
            this.lblSelectClientTerHomeScreen.Name = "lblSelectClientTerHomeScreen";
            this.lblSelectClientTerHomeScreen.Size = new System.Drawing.Size(150, 15);
            this.lblSelectClientTerHomeScreen.TabIndex = 0;
            this.lblSelectClientTerHomeScreen.Text = "Select a client:";
            // 
            // lstTerminateClients
            // 
            this.lstTerminateClients.Location = new System.Drawing.Point(15, 38);
            this.lstTerminateClients.Name = "lstTerminateClients";
            this.lstTerminateClients.Size = new System.Drawing.Size(220, 74);
            this.lstTerminateClients.TabIndex = 1;
            // 
            // btnTerminateHomeScreen
            // 
            this.btnTerminateHomeScreen.Location = new System.Drawing.Point(245, 38);
            this.btnTerminateHomeScreen.Name = "btnTerminateHomeScreen";
            this.btnTerminateHomeScreen.Size = new System.Drawing.Size(95, 25);
            this.btnTerminateHomeScreen.TabIndex = 2;
            this.btnTerminateHomeScreen.UseVisualStyleBackColor = true;
            this.btnTerminateHomeScreen.Text = "&Terminate";
            this.btnTerminateHomeScreen.Click += new System.EventHandler(this.btnTerminateHomeScreen_Click);
            // 
            // btnGetClientStatus
            // 
            this.btnGetClientStatus.Location = new System.Drawing.Point(245, 70);
            this.btnGetClientStatus.Name = "btnGetClientStatus";
            this.btnGetClientStatus.Size = new System.Drawing.Size(95, 25);
            this.btnGetClientStatus.TabIndex = 3;
            this.btnGetClientStatus.UseVisualStyleBackColor = true;
            this.btnGetClientStatus.Text = "&Get Status";
            this.btnGetClientStatus.Click += new System.EventHandler(this.btnGetClientStatus_Click);
            // 
            // grpPassword
            // 
            this.grpPassword.Controls.Add(this.chkPasswordRequired);
            this.grpPassword.Controls.Add(this.grpChangePassword);
            this.grpPassword.Location = new System.Drawing.Point(385, 255);
            this.grpPassword.Name = "grpPassword";
            this.grpPassword.Size = new System.Drawing.Size(355, 215);
            this.grpPassword.TabIndex = 5;
            this.grpPassword.TabStop = false;
            this.grpPassword.Text = "Password";
            // 
            // chkPasswordRequired
            // 
            this.chkPasswordRequired.AutoSize = true;
            this.chkPasswordRequired.Location = new System.Drawing.Point(15, 20);
            this.chkPasswordRequired.Name = "chkPasswordRequired";
            this.chkPasswordRequired.Size = new System.Drawing.Size(200, 20);
            this.chkPasswordRequired.TabIndex = 0;
            this.chkPasswordRequired.UseVisualStyleBackColor = true;
            this.chkPasswordRequired.Text = "Password required";
            // 
            // grpChangePassword
            // 
            this.grpChangePassword.Controls.Add(this.lblCurrentPassword);
            this.grpChangePassword.Controls.Add(this.txtCurrentPassword);
            this.grpChangePassword.Controls.Add(this.lblNewPassword);
            this.grpChangePassword.Controls.Add(this.txtNewPassword);
            this.grpChangePassword.Controls.Add(this.lblConfirmPassword);
            this.grpChangePassword.Controls.Add(this.txtConfirmPassword);
            this.grpChangePassword.Controls.Add(this.btnChangePassword);
            this.grpChangePassword.Location = new System.Drawing.Point(10, 45);
            this.grpChangePassword.Name = "grpChangePassword";
            this.grpChangePassword.Size = new System.Drawing.Size(335, 160);
            this.grpChangePassword.TabIndex = 1;
            this.grpChangePassword.TabStop = false;
            this.grpChangePassword.Text = "Change Password";
            // 
            // lblCurrentPassword
            // 
            this.lblCurrentPassword.Location = new System.Drawing.Point(10, 28);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(115, 15);
            this.lblCurrentPassword.TabIndex = 0;
            this.lblCurrentPassword.Text = "Current password:";
            // 
            // txtCurrentPassword
            // 
            this.txtCurrentPassword.PasswordChar = '*';
            this.txtCurrentPassword.Location = new System.Drawing.Point(130, 25);
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.Size = new System.Drawing.Size(190, 20);
            this.txtCurrentPassword.TabIndex = 1;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(10, 58);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(115, 15);
            this.lblNewPassword.TabIndex = 2;
            this.lblNewPassword.Text = "New password:";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Location = new System.Drawing.Point(130, 55);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(190, 20);
            this.txtNewPassword.TabIndex = 3;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(10, 88);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(115, 15);
            this.lblConfirmPassword.TabIndex = 4;
            this.lblConfirmPassword.Text = "Confirm password:";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Location = new System.Drawing.Point(130, 85);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Size = new System.Drawing.Size(190, 20);
            this.txtConfirmPassword.TabIndex = 5;
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.Location = new System.Drawing.Point(130, 118);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(130, 25);
            this.btnChangePassword.TabIndex = 6;
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Text = "&Change Password";
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // tabFileNaming
            // 
            this.tabFileNaming.Controls.Add(this.rdoStandardName);
            this.tabFileNaming.Controls.Add(this.grpStandardName);
            this.tabFileNaming.Controls.Add(this.rdoOperatorEnter);
            this.tabFileNaming.Controls.Add(this.lblFieldRequired);
            this.tabFileNaming.Controls.Add(this.lblField1);
            this.tabFileNaming.Controls.Add(this.txtFirstName);
            this.tabFileNaming.Controls.Add(this.lblFirstNameMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblField2);
            this.tabFileNaming.Controls.Add(this.txtLastName);
            this.tabFileNaming.Controls.Add(this.lblLastNameMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblField3);
            this.tabFileNaming.Controls.Add(this.txtRoomNumber);
            this.tabFileNaming.Controls.Add(this.lblRoomNumMaxLimit);
            this.tabFileNaming.Controls.Add(this.chkAppendDateAndTime);
            this.tabFileNaming.Controls.Add(this.btnApplyFileNamingOptions);
            this.tabFileNaming.Name = "tabFileNaming";
            this.tabFileNaming.TabIndex = 3;
            this.tabFileNaming.Padding = new System.Windows.Forms.Padding(3);
            this.tabFileNaming.UseVisualStyleBackColor = true;
            this.tabFileNaming.Text = "File Naming";
            // 
            // rdoStandardName
            // 
            this.rdoStandardName.AutoSize = true;
            this.rdoStandardName.Location = new System.Drawing.Point(15, 10);
            this.rdoStandardName.Name = "rdoStandardName";
            this.rdoStandardName.Size = new System.Drawing.Size(300, 20);
            this.rdoStandardName.TabIndex = 0;
            this.rdoStandardName.UseVisualStyleBackColor = true;
            this.rdoStandardName.Text = "Name the stored document with a standard name";
            this.rdoStandardName.CheckedChanged += new System.EventHandler(this.rdoStandardName_CheckedChanged);
            // 
            // grpStandardName
            // 
            this.grpStandardName.Controls.Add(this.rdoOrgDocName);
            this.grpStandardName.Controls.Add(this.rdoDocName);
            this.grpStandardName.Controls.Add(this.txtDocName);
            this.grpStandardName.Controls.Add(this.lblDocNameMaxLimit);
            this.grpStandardName.Controls.Add(this.chkAddOperatorText);
            this.grpStandardName.Controls.Add(this.grpTextToAdd);
            this.grpStandardName.Location = new System.Drawing.Point(35, 32);
            this.grpStandardName.Name = "grpStandardName";
            this.grpStandardName.Size = new System.Drawing.Size(705, 205);
            this.grpStandardName.TabIndex = 1;
            this.grpStandardName.TabStop = false;
            this.grpStandardName.Text = "Standard Name";
            // 
            // rdoOrgDocName
            // 
            this.rdoOrgDocName.AutoSize = true;
            this.rdoOrgDocName.Location = new System.Drawing.Point(15, 20);
            this.rdoOrgDocName.Name = "rdoOrgDocName";
            this.rdoOrgDocName.Size = new System.Drawing.Size(250, 20);
            this.rdoOrgDocName.TabIndex = 0;
            this.rdoOrgDocName.UseVisualStyleBackColor = true;
            this.rdoOrgDocName.Text = "Original document name";
            this.rdoOrgDocName.CheckedChanged += new System.EventHandler(this.rdoOrgDocName_CheckedChanged);
            // 
            // rdoDocName
            // 
            this.rdoDocName.AutoSize = true;
            this.rdoDocName.Location = new System.Drawing.Point(15, 45);
            this.rdoDocName.Name = "rdoDocName";
            this.rdoDocName.Size = new System.Drawing.Size(130, 20);
            this.rdoDocName.TabIndex = 1;
            this.rdoDocName.UseVisualStyleBackColor = true;
            this.rdoDocName.Text = "Document name:";
            // 
            // txtDocName
            // 
            this.txtDocName.MaxLength = 50;
            this.txtDocName.Location = new System.Drawing.Point(150, 44);
            this.txtDocName.Name = "txtDocName";
            this.txtDocName.Size = new System.Drawing.Size(250, 20);
            this.txtDocName.TabIndex = 2;
            this.txtDocName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDocName_KeyPress);
            // 
            // lblDocNameMaxLimit
            // 
            this.lblDocNameMaxLimit.Location = new System.Drawing.Point(405, 47);
            this.lblDocNameMaxLimit.Name = "lblDocNameMaxLimit";
            this.lblDocNameMaxLimit.Size = new System.Drawing.Size(70, 15);
            this.lblDocNameMaxLimit.TabIndex = 3;
            this.lblDocNameMaxLimit.Text = "(max 50)";
            // 
            // chkAddOperatorText
            // 
            this.chkAddOperatorText.AutoSize = true;
            this.chkAddOperatorText.Location = new System.Drawing.Point(15, 75);
            this.chkAddOperatorText.Name = "chkAddOperatorText";
            this.chkAddOperatorText.Size = new System.Drawing.Size(400, 20);
            this.chkAddOperatorText.TabIndex = 4;
            this.chkAddOperatorText.UseVisualStyleBackColor = true;
            this.chkAddOperatorText.Text = "Add text entered by the operator to the document name";
            this.chkAddOperatorText.CheckedChanged += new System.EventHandler(this.chkAddOperatorText_CheckedChanged);
            // 
            // grpTextToAdd
            // 
            this.grpTextToAdd.Controls.Add(this.rdoRequired);
            this.grpTextToAdd.Controls.Add(this.rdoOptional);
            this.grpTextToAdd.Controls.Add(this.lblTextBoxLength);
            this.grpTextToAdd.Controls.Add(this.txtFieldLength);
            this.grpTextToAdd.Controls.Add(this.grpPositionInFileName);
            this.grpTextToAdd.Location = new System.Drawing.Point(35, 100);
            this.grpTextToAdd.Name = "grpTextToAdd";
            this.grpTextToAdd.Size = new System.Drawing.Size(655, 95);
            this.grpTextToAdd.TabIndex = 5;
            this.grpTextToAdd.TabStop = false;
            this.grpTextToAdd.Text = "Text to Add";
            // 
            // rdoRequired
            // 
            this.rdoRequired.AutoSize = true;
            this.rdoRequired.Location = new System.Drawing.Point(15, 22);
            this.rdoRequired.Name = "rdoRequired";
            this.rdoRequired.Size = new System.Drawing.Size(90, 20);
            this.rdoRequired.TabIndex = 0;
            this.rdoRequired.UseVisualStyleBackColor = true;
            this.rdoRequired.Text = "Required";
            // 
            // rdoOptional
            // 
            this.rdoOptional.AutoSize = true;
            this.rdoOptional.Location = new System.Drawing.Point(115, 22);
            this.rdoOptional.Name = "rdoOptional";
            this.rdoOptional.Size = new System.Drawing.Size(90, 20);
            this.rdoOptional.TabIndex = 1;
            this.rdoOptional.UseVisualStyleBackColor = true;
            this.rdoOptional.Text = "Optional";
            // 
            // lblTextBoxLength
            // 
            this.lblTextBoxLength.Location = new System.Drawing.Point(15, 58);
            this.lblTextBoxLength.Name = "lblTextBoxLength";
            this.lblTextBoxLength.Size = new System.Drawing.Size(110, 15);
            this.lblTextBoxLength.TabIndex = 2;
            this.lblTextBoxLength.Text = "Maximum length:";
            // 
            // txtFieldLength
            // 
            this.txtFieldLength.MaxLength = 2;
            this.txtFieldLength.Location = new System.Drawing.Point(130, 55);
            this.txtFieldLength.Name = "txtFieldLength";
            this.txtFieldLength.Size = new System.Drawing.Size(50, 20);
            this.txtFieldLength.TabIndex = 3;
            this.txtFieldLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFieldLength_KeyPress);
            // 
            // grpPositionInFileName
            // 
            this.grpPositionInFileName.Controls.Add(this.rdoAppend);
            this.grpPositionInFileName.Controls.Add(this.rdoPrepend);
            this.grpPositionInFileName.Location = new System.Drawing.Point(300, 15);
            this.grpPositionInFileName.Name = "grpPositionInFileName";
            this.grpPositionInFileName.Size = new System.Drawing.Size(340, 65);
            this.grpPositionInFileName.TabIndex = 4;
            this.grpPositionInFileName.TabStop = false;
            this.grpPositionInFileName.Text = "Position in the File Name";
            // 
            // rdoAppend
            // 
            this.rdoAppend.AutoSize = true;
            this.rdoAppend.Location = new System.Drawing.Point(15, 27);
            this.rdoAppend.Name = "rdoAppend";
            this.rdoAppend.Size = new System.Drawing.Size(90, 20);
            this.rdoAppend.TabIndex = 0;
            this.rdoAppend.UseVisualStyleBackColor = true;
            this.rdoAppend.Text = "Append";
            // 
            // rdoPrepend
            // 
            this.rdoPrepend.AutoSize = true;
            this.rdoPrepend.Location = new System.Drawing.Point(130, 27);
            this.rdoPrepend.Name = "rdoPrepend";
            this.rdoPrepend.Size = new System.Drawing.Size(90, 20);
            this.rdoPrepend.TabIndex = 1;
            this.rdoPrepend.UseVisualStyleBackColor = true;
            this.rdoPrepend.Text = "Prepend";
            // 
            // rdoOperatorEnter
            // 
            this.rdoOperatorEnter.AutoSize = true;
            this.rdoOperatorEnter.Location = new System.Drawing.Point(15, 245);
            this.rdoOperatorEnter.Name = "rdoOperatorEnter";
            this.rdoOperatorEnter.Size = new System.Drawing.Size(300, 20);
            this.rdoOperatorEnter.TabIndex = 2;
            this.rdoOperatorEnter.UseVisualStyleBackColor = true;
            this.rdoOperatorEnter.Text = "The operator enters the file name in fields";
            this.rdoOperatorEnter.CheckedChanged += new System.EventHandler(this.rdoOperatorEnter_CheckedChanged);
            // 
            // lblFieldRequired
            // 
            this.lblFieldRequired.Location = new System.Drawing.Point(35, 270);
            this.lblFieldRequired.Name = "lblFieldRequired";
            this.lblFieldRequired.Size = new System.Drawing.Size(500, 15);
            this.lblFieldRequired.TabIndex = 3;
            this.lblFieldRequired.Text = "Field labels (a field with a label must be filled in):";
            // 
            // lblField1
            // 
            this.lblField1.Location = new System.Drawing.Point(35, 296);
            this.lblField1.Name = "lblField1";
            this.lblField1.Size = new System.Drawing.Size(100, 15);
            this.lblField1.TabIndex = 4;
            this.lblField1.Text = "Field 1 label:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Location = new System.Drawing.Point(140, 293);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(250, 20);
            this.txtFirstName.TabIndex = 5;
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblFirstNameMaxLimit
            // 
            this.lblFirstNameMaxLimit.Location = new System.Drawing.Point(395, 296);
            this.lblFirstNameMaxLimit.Name = "lblFirstNameMaxLimit";
            this.lblFirstNameMaxLimit.Size = new System.Drawing.Size(70, 15);
            this.lblFirstNameMaxLimit.TabIndex = 6;
            this.lblFirstNameMaxLimit.Text = "(max 50)";
            // 
            // lblField2
            // 
            this.lblField2.Location = new System.Drawing.Point(35, 324);
            this.lblField2.Name = "lblField2";
            this.lblField2.Size = new System.Drawing.Size(100, 15);
            this.lblField2.TabIndex = 7;
            this.lblField2.Text = "Field 2 label:";
            // 
            // txtLastName
            // 
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Location = new System.Drawing.Point(140, 321);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(250, 20);
            this.txtLastName.TabIndex = 8;
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // lblLastNameMaxLimit
            // 
            this.lblLastNameMaxLimit.Location = new System.Drawing.Point(395, 324);
            this.lblLastNameMaxLimit.Name = "lblLastNameMaxLimit";
            this.lblLastNameMaxLimit.Size = new System.Drawing.Size(70, 15);
            this.lblLastNameMaxLimit.TabIndex = 9;
            this.lblLastNameMaxLimit.Text = "(max 50)";
            // 
            // lblField3
            // 
            this.lblField3.Location = new System.Drawing.Point(35, 352);
            this.lblField3.Name = "lblField3";
            this.lblField3.Size = new System.Drawing.Size(100, 15);
            this.lblField3.TabIndex = 10;
            this.lblField3.Text = "Field 3 label:";
            // 
            // txtRoomNumber
            // 
            this.txtRoomNumber.MaxLength = 50;
            this.txtRoomNumber.Location = new System.Drawing.Point(140, 349);
            this.txtRoomNumber.Name = "txtRoomNumber";
            this.txtRoomNumber.Size = new System.Drawing.Size(250, 20);
            this.txtRoomNumber.TabIndex = 11;
            this.txtRoomNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoomNumber_KeyPress);
            // 
            // lblRoomNumMaxLimit
            // 
            this.lblRoomNumMaxLimit.Location = new System.Drawing.Point(395, 352);
            this.lblRoomNumMaxLimit.Name = "lblRoomNumMaxLimit";
            this.lblRoomNumMaxLimit.Size = new System.Drawing.Size(70, 15);
            this.lblRoomNumMaxLimit.TabIndex = 12;
            this.lblRoomNumMaxLimit.Text = "(max 50)";
            // 
            // chkAppendDateAndTime
            // 
            this.chkAppendDateAndTime.AutoSize = true;
            this.chkAppendDateAndTime.Location = new System.Drawing.Point(15, 385);
            this.chkAppendDateAndTime.Name = "chkAppendDateAndTime";
            this.chkAppendDateAndTime.Size = new System.Drawing.Size(300, 20);
            this.chkAppendDateAndTime.TabIndex = 13;
            this.chkAppendDateAndTime.UseVisualStyleBackColor = true;
            this.chkAppendDateAndTime.Text = "Append the date and time to the file name";
            this.chkAppendDateAndTime.CheckedChanged += new System.EventHandler(this.chkAppendDateAndTime_CheckedChanged);
            // 
            // btnApplyFileNamingOptions
            // 
            this.btnApplyFileNamingOptions.Location = new System.Drawing.Point(15, 420);
            this.btnApplyFileNamingOptions.Name = "btnApplyFileNamingOptions";
            this.btnApplyFileNamingOptions.Size = new System.Drawing.Size(90, 25);
            this.btnApplyFileNamingOptions.TabIndex = 14;
            this.btnApplyFileNamingOptions.UseVisualStyleBackColor = true;
            this.btnApplyFileNamingOptions.Text = "A&pply";
            this.btnApplyFileNamingOptions.Click += new System.EventHandler(this.btnApplyFileNamingOptions_Click);
            // 
            // tabDocumentOptions
            // 
            this.tabDocumentOptions.Controls.Add(this.grpDocLocations);
            this.tabDocumentOptions.Controls.Add(this.btnApplyDocumentOptions);
            this.tabDocumentOptions.Name = "tabDocumentOptions";
            this.tabDocumentOptions.TabIndex = 4;
            this.tabDocumentOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabDocumentOptions.UseVisualStyleBackColor = true;
            this.tabDocumentOptions.Text = "Documents";
            // 
            // grpDocLocations
            // 
            this.grpDocLocations.Controls.Add(this.lblStorageFolder);
            this.grpDocLocations.Controls.Add(this.txtSaveFolder);
            this.grpDocLocations.Controls.Add(this.btnBrowseSaveFolder);
            this.grpDocLocations.Controls.Add(this.lblInputFolder);
            this.grpDocLocations.Controls.Add(this.txtInputFolder);
            this.grpDocLocations.Controls.Add(this.btnBrowseChkAutoOperation);
            this.grpDocLocations.Controls.Add(this.lblSelectionFolder);
            this.grpDocLocations.Controls.Add(this.txtSelectionFolder);
            this.grpDocLocations.Controls.Add(this.btnBrowseSelectFolder);
            this.grpDocLocations.Controls.Add(this.lblDefaultDocForDemo1);
            this.grpDocLocations.Controls.Add(this.txtDefaultDocForDemo1);
            this.grpDocLocations.Controls.Add(this.btnDefaultDocForDemo1);
            this.grpDocLocations.Controls.Add(this.lblDefaultDocForDemo2);
            this.grpDocLocations.Controls.Add(this.txtDefaultDocForDemo2);
            this.grpDocLocations.Controls.Add(this.btnDefaultDocForDemo2);
            this.grpDocLocations.Controls.Add(this.chkDocFullPath);
            this.grpDocLocations.Controls.Add(this.label10);
            this.grpDocLocations.Controls.Add(this.rdbAutomaticMonitoring);
            this.grpDocLocations.Controls.Add(this.rdbPolling);
            this.grpDocLocations.Controls.Add(this.pollingNumericDropDown);
            this.grpDocLocations.Controls.Add(this.lblSeconds);
            this.grpDocLocations.Location = new System.Drawing.Point(10, 5);
            this.grpDocLocations.Name = "grpDocLocations";
            this.grpDocLocations.Size = new System.Drawing.Size(730, 430);
            this.grpDocLocations.TabIndex = 0;
            this.grpDocLocations.TabStop = false;
            this.grpDocLocations.Text = "Document Locations";
            // 
            // lblStorageFolder
            // 
            this.lblStorageFolder.Location = new System.Drawing.Point(15, 20);
            this.lblStorageFolder.Name = "lblStorageFolder";
            this.lblStorageFolder.Size = new System.Drawing.Size(400, 15);
            this.lblStorageFolder.TabIndex = 0;
            this.lblStorageFolder.Text = "Storage folder:";
            // 
            // txtSaveFolder
            // 
            this.txtSaveFolder.ReadOnly = true;
            this.txtSaveFolder.Location = new System.Drawing.Point(15, 38);
            this.txtSaveFolder.Name = "txtSaveFolder";
            this.txtSaveFolder.Size = new System.Drawing.Size(590, 20);
            this.txtSaveFolder.TabIndex = 1;
            // 
            // btnBrowseSaveFolder
            // 
            this.btnBrowseSaveFolder.Location = new System.Drawing.Point(615, 36);
            this.btnBrowseSaveFolder.Name = "btnBrowseSaveFolder";
            this.btnBrowseSaveFolder.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseSaveFolder.TabIndex = 2;
            this.btnBrowseSaveFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSaveFolder.Text = "Browse...";
            this.btnBrowseSaveFolder.Click += new System.EventHandler(this.btnBrowseSaveFolder_Click);
            // 
            // lblInputFolder
            // 
            this.lblInputFolder.Location = new System.Drawing.Point(15, 70);
            this.lblInputFolder.Name = "lblInputFolder";
            this.lblInputFolder.Size = new System.Drawing.Size(400, 15);
            this.lblInputFolder.TabIndex = 3;
            this.lblInputFolder.Text = "Monitor folder of the Automatic Originator:";
            // 
            // txtInputFolder
            // 
            this.txtInputFolder.ReadOnly = true;
            this.txtInputFolder.Location = new System.Drawing.Point(15, 88);
            this.txtInputFolder.Name = "txtInputFolder";
            this.txtInputFolder.Size = new System.Drawing.Size(590, 20);
            this.txtInputFolder.TabIndex = 4;
            // 
            // btnBrowseChkAutoOperation
            // 
            this.btnBrowseChkAutoOperation.Location = new System.Drawing.Point(615, 86);
            this.btnBrowseChkAutoOperation.Name = "btnBrowseChkAutoOperation";
            this.btnBrowseChkAutoOperation.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseChkAutoOperation.TabIndex = 5;
            this.btnBrowseChkAutoOperation.UseVisualStyleBackColor = true;
            this.btnBrowseChkAutoOperation.Text = "Browse...";
            this.btnBrowseChkAutoOperation.Click += new System.EventHandler(this.btnBrowseChkAutoOperation_Click);
            // 
            // lblSelectionFolder
            // 
            this.lblSelectionFolder.Location = new System.Drawing.Point(15, 120);
            this.lblSelectionFolder.Name = "lblSelectionFolder";
            this.lblSelectionFolder.Size = new System.Drawing.Size(400, 15);
            this.lblSelectionFolder.TabIndex = 6;
            this.lblSelectionFolder.Text = "Selection folder of the Manual Originator:";
            // 
            // txtSelectionFolder
            // 
            this.txtSelectionFolder.ReadOnly = true;
            this.txtSelectionFolder.Location = new System.Drawing.Point(15, 138);
            this.txtSelectionFolder.Name = "txtSelectionFolder";
            this.txtSelectionFolder.Size = new System.Drawing.Size(590, 20);
            this.txtSelectionFolder.TabIndex = 7;
            // 
            // btnBrowseSelectFolder
            // 
            this.btnBrowseSelectFolder.Location = new System.Drawing.Point(615, 136);
            this.btnBrowseSelectFolder.Name = "btnBrowseSelectFolder";
            this.btnBrowseSelectFolder.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseSelectFolder.TabIndex = 8;
            this.btnBrowseSelectFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSelectFolder.Text = "Browse...";
            this.btnBrowseSelectFolder.Click += new System.EventHandler(this.btnBrowseSelectFolder_Click);
            // 
            // lblDefaultDocForDemo1
            // 
            this.lblDefaultDocForDemo1.Location = new System.Drawing.Point(15, 170);
            this.lblDefaultDocForDemo1.Name = "lblDefaultDocForDemo1";
            this.lblDefaultDocForDemo1.Size = new System.Drawing.Size(400, 15);
            this.lblDefaultDocForDemo1.TabIndex = 9;
            this.lblDefaultDocForDemo1.Text = "Default document for Manual Originator 1:";
            // 
            // txtDefaultDocForDemo1
            // 
            this.txtDefaultDocForDemo1.ReadOnly = true;
            this.txtDefaultDocForDemo1.Location = new System.Drawing.Point(15, 188);
            this.txtDefaultDocForDemo1.Name = "txtDefaultDocForDemo1";
            this.txtDefaultDocForDemo1.Size = new System.Drawing.Size(590, 20);
            this.txtDefaultDocForDemo1.TabIndex = 10;
            // 
            // btnDefaultDocForDemo1
            // 
            this.btnDefaultDocForDemo1.Location = new System.Drawing.Point(615, 186);
            this.btnDefaultDocForDemo1.Name = "btnDefaultDocForDemo1";
            this.btnDefaultDocForDemo1.Size = new System.Drawing.Size(95, 23);
            this.btnDefaultDocForDemo1.TabIndex = 11;
            this.btnDefaultDocForDemo1.UseVisualStyleBackColor = true;
            this.btnDefaultDocForDemo1.Text = "Browse...";
            this.btnDefaultDocForDemo1.Click += new System.EventHandler(this.btnDefaultDocForDemo1_Click);
            // 
            // lblDefaultDocForDemo2
            // 
            this.lblDefaultDocForDemo2.Location = new System.Drawing.Point(15, 220);
            this.lblDefaultDocForDemo2.Name = "lblDefaultDocForDemo2";
            this.lblDefaultDocForDemo2.Size = new System.Drawing.Size(400, 15);
            this.lblDefaultDocForDemo2.TabIndex = 12;
            this.lblDefaultDocForDemo2.Text = "Default document for Manual Originator 2:";
            // 
            // txtDefaultDocForDemo2
            // 
            this.txtDefaultDocForDemo2.ReadOnly = true;
            this.txtDefaultDocForDemo2.Location = new System.Drawing.Point(15, 238);
            this.txtDefaultDocForDemo2.Name = "txtDefaultDocForDemo2";
            this.txtDefaultDocForDemo2.Size = new System.Drawing.Size(590, 20);
            this.txtDefaultDocForDemo2.TabIndex = 13;
            // 
            // btnDefaultDocForDemo2
            // 
            this.btnDefaultDocForDemo2.Location = new System.Drawing.Point(615, 236);
            this.btnDefaultDocForDemo2.Name = "btnDefaultDocForDemo2";
            this.btnDefaultDocForDemo2.Size = new System.Drawing.Size(95, 23);
            this.btnDefaultDocForDemo2.TabIndex = 14;
            this.btnDefaultDocForDemo2.UseVisualStyleBackColor = true;
            this.btnDefaultDocForDemo2.Text = "Browse...";
            this.btnDefaultDocForDemo2.Click += new System.EventHandler(this.btnDefaultDocForDemo2_Click);
            // 
            // chkDocFullPath
            // 
            this.chkDocFullPath.AutoSize = true;
            this.chkDocFullPath.Location = new System.Drawing.Point(15, 280);
            this.chkDocFullPath.Name = "chkDocFullPath";
            this.chkDocFullPath.Size = new System.Drawing.Size(500, 20);
            this.chkDocFullPath.TabIndex = 15;
            this.chkDocFullPath.UseVisualStyleBackColor = true;
            this.chkDocFullPath.Text = "Display the full path of the document";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(15, 268);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(500, 15);
            this.label10.TabIndex = 16;
            this.label10.Text = "How the Automatic Originator watches its monitor folder:";
            // 
            // rdbAutomaticMonitoring
            // 
            this.rdbAutomaticMonitoring.AutoSize = true;
            this.rdbAutomaticMonitoring.Location = new System.Drawing.Point(15, 340);
            this.rdbAutomaticMonitoring.Name = "rdbAutomaticMonitoring";
            this.rdbAutomaticMonitoring.Size = new System.Drawing.Size(200, 20);
            this.rdbAutomaticMonitoring.TabIndex = 17;
            this.rdbAutomaticMonitoring.UseVisualStyleBackColor = true;
            this.rdbAutomaticMonitoring.Text = "Automatic";
            // 
            // rdbPolling
            // 
            this.rdbPolling.AutoSize = true;
            this.rdbPolling.Location = new System.Drawing.Point(15, 365);
            this.rdbPolling.Name = "rdbPolling";
            this.rdbPolling.Size = new System.Drawing.Size(110, 20);
            this.rdbPolling.TabIndex = 18;
            this.rdbPolling.UseVisualStyleBackColor = true;
            this.rdbPolling.Text = "Poll every";
            this.rdbPolling.CheckedChanged += new System.EventHandler(this.rdbPolling_CheckedChanged);
            // 
            // pollingNumericDropDown
            // 
            this.pollingNumericDropDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.pollingNumericDropDown.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.pollingNumericDropDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.pollingNumericDropDown.Location = new System.Drawing.Point(130, 364);
            this.pollingNumericDropDown.Name = "pollingNumericDropDown";
            this.pollingNumericDropDown.Size = new System.Drawing.Size(50, 20);
            this.pollingNumericDropDown.TabIndex = 19;
            // 
            // lblSeconds
            // 
            this.lblSeconds.Location = new System.Drawing.Point(185, 367);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(60, 15);
            this.lblSeconds.TabIndex = 20;
            this.lblSeconds.Text = "seconds";
            // 
            // btnApplyDocumentOptions
            // 
            this.btnApplyDocumentOptions.Location = new System.Drawing.Point(10, 445);
            this.btnApplyDocumentOptions.Name = "btnApplyDocumentOptions";
            this.btnApplyDocumentOptions.Size = new System.Drawing.Size(90, 25);
            this.btnApplyDocumentOptions.TabIndex = 1;
            this.btnApplyDocumentOptions.UseVisualStyleBackColor = true;
            this.btnApplyDocumentOptions.Text = "A&pply";
            this.btnApplyDocumentOptions.Click += new System.EventHandler(this.btnApplyDocumentOptions_Click);
            // 
            // tabSigner
            // 
            this.tabSigner.Controls.Add(this.grpSignCaptureParameters);
            this.tabSigner.Controls.Add(this.grpPencil);
            this.tabSigner.Controls.Add(this.grpConfirmation);
            this.tabSigner.Controls.Add(this.grpOSK);
            this.tabSigner.Controls.Add(this.grpSignerPhoto);
            this.tabSigner.Controls.Add(this.grpBxSignerLocation);
            this.tabSigner.Controls.Add(this.grpReqSigFieldsSign);
            this.tabSigner.Controls.Add(this.btnApplyParams);
            this.tabSigner.Name = "tabSigner";
            this.tabSigner.TabIndex = 5;
            this.tabSigner.Padding = new System.Windows.Forms.Padding(3);
            this.tabSigner.UseVisualStyleBackColor = true;
            this.tabSigner.Text = "Signature Parameters";
            // 
            // grpSignCaptureParameters
            // 
            this.grpSignCaptureParameters.Controls.Add(this.label2);
            this.grpSignCaptureParameters.Controls.Add(this.cmbSignPosition);
            this.grpSignCaptureParameters.Controls.Add(this.label3);
            this.grpSignCaptureParameters.Controls.Add(this.lblSignInkColor);
            this.grpSignCaptureParameters.Controls.Add(this.btnSignInkColor);
            this.grpSignCaptureParameters.Controls.Add(this.lblInkThickness);
            this.grpSignCaptureParameters.Controls.Add(this.numUpDownInkThickness);
            this.grpSignCaptureParameters.Location = new System.Drawing.Point(10, 5);
            this.grpSignCaptureParameters.Name = "grpSignCaptureParameters";
            this.grpSignCaptureParameters.Size = new System.Drawing.Size(365, 115);
            this.grpSignCaptureParameters.TabIndex = 0;
            this.grpSignCaptureParameters.TabStop = false;
            this.grpSignCaptureParameters.Text = "Signature Capture";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Signature position:";
            // 
            // cmbSignPosition
            // 
            this.cmbSignPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignPosition.Items.AddRange(new object[] { "Behind", "Beside", "Image Only", "Text Only" });
            this.cmbSignPosition.Location = new System.Drawing.Point(140, 22);
            this.cmbSignPosition.Name = "cmbSignPosition";
            this.cmbSignPosition.Size = new System.Drawing.Size(150, 21);
            this.cmbSignPosition.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ink color:";
            // 
            // lblSignInkColor
            // 
            this.lblSignInkColor.BackColor = System.Drawing.Color.Black;
            this.lblSignInkColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSignInkColor.Location = new System.Drawing.Point(140, 52);
            this.lblSignInkColor.Name = "lblSignInkColor";
            this.lblSignInkColor.Size = new System.Drawing.Size(40, 20);
            this.lblSignInkColor.TabIndex = 3;
            // 
            // btnSignInkColor
            // 
            this.btnSignInkColor.Location = new System.Drawing.Point(190, 50);
            this.btnSignInkColor.Name = "btnSignInkColor";
            this.btnSignInkColor.Size = new System.Drawing.Size(80, 23);
            this.btnSignInkColor.TabIndex = 4;
            this.btnSignInkColor.UseVisualStyleBackColor = true;
            this.btnSignInkColor.Text = "Color...";
            this.btnSignInkColor.Click += new System.EventHandler(this.btnSignInkColor_Click);
            // 
            // lblInkThickness
            // 
            this.lblInkThickness.Location = new System.Drawing.Point(15, 85);
            this.lblInkThickness.Name = "lblInkThickness";
            this.lblInkThickness.Size = new System.Drawing.Size(120, 15);
            this.lblInkThickness.TabIndex = 5;
            this.lblInkThickness.Text = "Ink thickness:";
            // 
            // numUpDownInkThickness
            // 
            this.numUpDownInkThickness.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownInkThickness.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numUpDownInkThickness.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numUpDownInkThickness.Location = new System.Drawing.Point(140, 82);
            this.numUpDownInkThickness.Name = "numUpDownInkThickness";
            this.numUpDownInkThickness.Size = new System.Drawing.Size(50, 20);
            this.numUpDownInkThickness.TabIndex = 6;
            // 
            // grpPencil
            // 
            this.grpPencil.Controls.Add(this.lblLineColor);
            this.grpPencil.Controls.Add(this.lblLineInkColor);
            this.grpPencil.Controls.Add(this.btnPencilLineColor);
            this.grpPencil.Controls.Add(this.lblLineWidth);
            this.grpPencil.Controls.Add(this.numUpDownLineWidth);
            this.grpPencil.Location = new System.Drawing.Point(10, 125);
            this.grpPencil.Name = "grpPencil";
            this.grpPencil.Size = new System.Drawing.Size(365, 85);
            this.grpPencil.TabIndex = 1;
            this.grpPencil.TabStop = false;
            this.grpPencil.Text = "Pencil Markups";
            // 
            // lblLineColor
            // 
            this.lblLineColor.Location = new System.Drawing.Point(15, 25);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(120, 15);
            this.lblLineColor.TabIndex = 0;
            this.lblLineColor.Text = "Line color:";
            // 
            // lblLineInkColor
            // 
            this.lblLineInkColor.BackColor = System.Drawing.Color.Black;
            this.lblLineInkColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLineInkColor.Location = new System.Drawing.Point(140, 22);
            this.lblLineInkColor.Name = "lblLineInkColor";
            this.lblLineInkColor.Size = new System.Drawing.Size(40, 20);
            this.lblLineInkColor.TabIndex = 1;
            // 
            // btnPencilLineColor
            // 
            this.btnPencilLineColor.Location = new System.Drawing.Point(190, 20);
            this.btnPencilLineColor.Name = "btnPencilLineColor";
            this.btnPencilLineColor.Size = new System.Drawing.Size(80, 23);
            this.btnPencilLineColor.TabIndex = 2;
            this.btnPencilLineColor.UseVisualStyleBackColor = true;
            this.btnPencilLineColor.Text = "Color...";
            this.btnPencilLineColor.Click += new System.EventHandler(this.btnPencilLineColor_Click);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.Location = new System.Drawing.Point(15, 55);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(120, 15);
            this.lblLineWidth.TabIndex = 3;
            this.lblLineWidth.Text = "Line width:";
            // 
            // numUpDownLineWidth
            // 
            this.numUpDownLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numUpDownLineWidth.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numUpDownLineWidth.Location = new System.Drawing.Point(140, 52);
            this.numUpDownLineWidth.Name = "numUpDownLineWidth";
            this.numUpDownLineWidth.Size = new System.Drawing.Size(50, 20);
            this.numUpDownLineWidth.TabIndex = 4;
            // 
            // grpConfirmation
            // 
            this.grpConfirmation.Controls.Add(this.chkConfirmationMsg);
            this.grpConfirmation.Controls.Add(this.txtConfirmationMsg);
            this.grpConfirmation.Controls.Add(this.chkAutomaticConfirmSign);
            this.grpConfirmation.Controls.Add(this.label6);
            this.grpConfirmation.Controls.Add(this.label8);
            this.grpConfirmation.Location = new System.Drawing.Point(10, 215);
            this.grpConfirmation.Name = "grpConfirmation";
            this.grpConfirmation.Size = new System.Drawing.Size(365, 200);
            this.grpConfirmation.TabIndex = 2;
            this.grpConfirmation.TabStop = false;
            this.grpConfirmation.Text = "Done Button";
            // 
            // chkConfirmationMsg
            // 
            this.chkConfirmationMsg.AutoSize = true;
            this.chkConfirmationMsg.Location = new System.Drawing.Point(15, 20);
            this.chkConfirmationMsg.Name = "chkConfirmationMsg";
            this.chkConfirmationMsg.Size = new System.Drawing.Size(300, 20);
            this.chkConfirmationMsg.TabIndex = 0;
            this.chkConfirmationMsg.UseVisualStyleBackColor = true;
            this.chkConfirmationMsg.Text = "Show a confirmation message";
            this.chkConfirmationMsg.CheckedChanged += new System.EventHandler(this.chkConfirmationMsg_CheckedChanged);
            // 
            // txtConfirmationMsg
            // 
            this.txtConfirmationMsg.Multiline = true;
            this.txtConfirmationMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConfirmationMsg.Location = new System.Drawing.Point(15, 45);
            this.txtConfirmationMsg.Name = "txtConfirmationMsg";
            this.txtConfirmationMsg.Size = new System.Drawing.Size(335, 70);
            this.txtConfirmationMsg.TabIndex = 1;
            // 
            // chkAutomaticConfirmSign
            // 
            this.chkAutomaticConfirmSign.AutoSize = true;
            this.chkAutomaticConfirmSign.Location = new System.Drawing.Point(15, 125);
            this.chkAutomaticConfirmSign.Name = "chkAutomaticConfirmSign";
            this.chkAutomaticConfirmSign.Size = new System.Drawing.Size(300, 20);
            this.chkAutomaticConfirmSign.TabIndex = 2;
            this.chkAutomaticConfirmSign.UseVisualStyleBackColor = true;
            this.chkAutomaticConfirmSign.Text = "Confirm the signer automatically";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(340, 15);
            this.label6.TabIndex = 3;
            this.label6.Text = "These parameters are sent with every document,";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(15, 170);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(340, 15);
            this.label8.TabIndex = 4;
            this.label8.Text = "so they apply to all clients.";
            // 
            // grpOSK
            // 
            this.grpOSK.Controls.Add(this.rdoOSKAvailable);
            this.grpOSK.Controls.Add(this.rdoOSKNotAvailable);
            this.grpOSK.Location = new System.Drawing.Point(385, 5);
            this.grpOSK.Name = "grpOSK";
            this.grpOSK.Size = new System.Drawing.Size(355, 55);
            this.grpOSK.TabIndex = 3;
            this.grpOSK.TabStop = false;
            this.grpOSK.Text = "On-Screen Keyboard";
            // 
            // rdoOSKAvailable
            // 
            this.rdoOSKAvailable.AutoSize = true;
            this.rdoOSKAvailable.Location = new System.Drawing.Point(15, 22);
            this.rdoOSKAvailable.Name = "rdoOSKAvailable";
            this.rdoOSKAvailable.Size = new System.Drawing.Size(100, 20);
            this.rdoOSKAvailable.TabIndex = 0;
            this.rdoOSKAvailable.UseVisualStyleBackColor = true;
            this.rdoOSKAvailable.Text = "Available";
            // 
            // rdoOSKNotAvailable
            // 
            this.rdoOSKNotAvailable.AutoSize = true;
            this.rdoOSKNotAvailable.Location = new System.Drawing.Point(130, 22);
            this.rdoOSKNotAvailable.Name = "rdoOSKNotAvailable";
            this.rdoOSKNotAvailable.Size = new System.Drawing.Size(120, 20);
            this.rdoOSKNotAvailable.TabIndex = 1;
            this.rdoOSKNotAvailable.UseVisualStyleBackColor = true;
            this.rdoOSKNotAvailable.Text = "Not available";
            // 
            // grpSignerPhoto
            // 
            this.grpSignerPhoto.Controls.Add(this.rdoSignerPhotoRequired);
            this.grpSignerPhoto.Controls.Add(this.rdoSignerPhotoOptional);
            this.grpSignerPhoto.Controls.Add(this.rdoSignerPhotoAbsent);
            this.grpSignerPhoto.Location = new System.Drawing.Point(385, 65);
            this.grpSignerPhoto.Name = "grpSignerPhoto";
            this.grpSignerPhoto.Size = new System.Drawing.Size(355, 55);
            this.grpSignerPhoto.TabIndex = 4;
            this.grpSignerPhoto.TabStop = false;
            this.grpSignerPhoto.Text = "Signer Photo";
            // 
            // rdoSignerPhotoRequired
            // 
            this.rdoSignerPhotoRequired.AutoSize = true;
            this.rdoSignerPhotoRequired.Location = new System.Drawing.Point(15, 22);
            this.rdoSignerPhotoRequired.Name = "rdoSignerPhotoRequired";
            this.rdoSignerPhotoRequired.Size = new System.Drawing.Size(100, 20);
            this.rdoSignerPhotoRequired.TabIndex = 0;
            this.rdoSignerPhotoRequired.UseVisualStyleBackColor = true;
            this.rdoSignerPhotoRequired.Text = "Required";
            // 
            // rdoSignerPhotoOptional
            // 
            this.rdoSignerPhotoOptional.AutoSize = true;
            this.rdoSignerPhotoOptional.Location = new System.Drawing.Point(125, 22);
            this.rdoSignerPhotoOptional.Name = "rdoSignerPhotoOptional";
            this.rdoSignerPhotoOptional.Size = new System.Drawing.Size(100, 20);
            this.rdoSignerPhotoOptional.TabIndex = 1;
            this.rdoSignerPhotoOptional.UseVisualStyleBackColor = true;
            this.rdoSignerPhotoOptional.Text = "Optional";
            // 
            // rdoSignerPhotoAbsent
            // 
            this.rdoSignerPhotoAbsent.AutoSize = true;
            this.rdoSignerPhotoAbsent.Location = new System.Drawing.Point(235, 22);
            this.rdoSignerPhotoAbsent.Name = "rdoSignerPhotoAbsent";
            this.rdoSignerPhotoAbsent.Size = new System.Drawing.Size(100, 20);
            this.rdoSignerPhotoAbsent.TabIndex = 2;
            this.rdoSignerPhotoAbsent.UseVisualStyleBackColor = true;
            this.rdoSignerPhotoAbsent.Text = "Not collected";
            // 
            // grpBxSignerLocation
            // 
            this.grpBxSignerLocation.Controls.Add(this.rdbSignerLocationRequired);
            this.grpBxSignerLocation.Controls.Add(this.rdbSignerLocationOptional);
            this.grpBxSignerLocation.Controls.Add(this.rdbSignerLocationAbsent);
            this.grpBxSignerLocation.Location = new System.Drawing.Point(385, 125);
            this.grpBxSignerLocation.Name = "grpBxSignerLocation";
            this.grpBxSignerLocation.Size = new System.Drawing.Size(355, 55);
            this.grpBxSignerLocation.TabIndex = 5;
            this.grpBxSignerLocation.TabStop = false;
            this.grpBxSignerLocation.Text = "Signer Location";
            // 
            // rdbSignerLocationRequired
            // 
            this.rdbSignerLocationRequired.AutoSize = true;
            this.rdbSignerLocationRequired.Location = new System.Drawing.Point(15, 22);
            this.rdbSignerLocationRequired.Name = "rdbSignerLocationRequired";
            this.rdbSignerLocationRequired.Size = new System.Drawing.Size(100, 20);
            this.rdbSignerLocationRequired.TabIndex = 0;
            this.rdbSignerLocationRequired.UseVisualStyleBackColor = true;
            this.rdbSignerLocationRequired.Text = "Required";
            // 
            // rdbSignerLocationOptional
            // 
            this.rdbSignerLocationOptional.AutoSize = true;
            this.rdbSignerLocationOptional.Location = new System.Drawing.Point(125, 22);
            this.rdbSignerLocationOptional.Name = "rdbSignerLocationOptional";
            this.rdbSignerLocationOptional.Size = new System.Drawing.Size(100, 20);
            this.rdbSignerLocationOptional.TabIndex = 1;
            this.rdbSignerLocationOptional.UseVisualStyleBackColor = true;
            this.rdbSignerLocationOptional.Text = "Optional";
            // 
            // rdbSignerLocationAbsent
            // 
            this.rdbSignerLocationAbsent.AutoSize = true;
            this.rdbSignerLocationAbsent.Location = new System.Drawing.Point(235, 22);
            this.rdbSignerLocationAbsent.Name = "rdbSignerLocationAbsent";
            this.rdbSignerLocationAbsent.Size = new System.Drawing.Size(100, 20);
            this.rdbSignerLocationAbsent.TabIndex = 2;
            this.rdbSignerLocationAbsent.UseVisualStyleBackColor = true;
            this.rdbSignerLocationAbsent.Text = "Not collected";
            // 
            // grpReqSigFieldsSign
            // 
            this.grpReqSigFieldsSign.Controls.Add(this.chkReqSign);
            this.grpReqSigFieldsSign.Location = new System.Drawing.Point(385, 185);
            this.grpReqSigFieldsSign.Name = "grpReqSigFieldsSign";
            this.grpReqSigFieldsSign.Size = new System.Drawing.Size(355, 55);
            this.grpReqSigFieldsSign.TabIndex = 6;
            this.grpReqSigFieldsSign.TabStop = false;
            this.grpReqSigFieldsSign.Text = "Required Signature Fields";
            // 
            // chkReqSign
            // 
            this.chkReqSign.AutoSize = true;
            this.chkReqSign.Location = new System.Drawing.Point(15, 22);
            this.chkReqSign.Name = "chkReqSign";
            this.chkReqSign.Size = new System.Drawing.Size(330, 20);
            this.chkReqSign.TabIndex = 0;
            this.chkReqSign.UseVisualStyleBackColor = true;
            this.chkReqSign.Text = "Check that every signature spot is signed";
            // 
            // btnApplyParams
            // 
            this.btnApplyParams.Location = new System.Drawing.Point(10, 425);
            this.btnApplyParams.Name = "btnApplyParams";
            this.btnApplyParams.Size = new System.Drawing.Size(90, 25);
            this.btnApplyParams.TabIndex = 7;
            this.btnApplyParams.UseVisualStyleBackColor = true;
            this.btnApplyParams.Text = "A&pply";
            this.btnApplyParams.Click += new System.EventHandler(this.btnApplyParams_Click);
            // 
            // tabOperator
            // 
            this.tabOperator.Controls.Add(this.grpDocPrinting);
            this.tabOperator.Controls.Add(this.grpOptConfirmation);
            this.tabOperator.Controls.Add(this.label7);
            this.tabOperator.Controls.Add(this.btnApplyOperator);
            this.tabOperator.Name = "tabOperator";
            this.tabOperator.TabIndex = 6;
            this.tabOperator.Padding = new System.Windows.Forms.Padding(3);
            this.tabOperator.UseVisualStyleBackColor = true;
            this.tabOperator.Text = "Operator";
            // 
            // grpDocPrinting
            // 
            this.grpDocPrinting.Controls.Add(this.rdoPrintNever);
            this.grpDocPrinting.Controls.Add(this.rdoPrintAsk);
            this.grpDocPrinting.Controls.Add(this.rdoPrintAlways);
            this.grpDocPrinting.Controls.Add(this.chkDisplayPrintDialog);
            this.grpDocPrinting.Location = new System.Drawing.Point(10, 5);
            this.grpDocPrinting.Name = "grpDocPrinting";
            this.grpDocPrinting.Size = new System.Drawing.Size(450, 125);
            this.grpDocPrinting.TabIndex = 0;
            this.grpDocPrinting.TabStop = false;
            this.grpDocPrinting.Text = "Printing of Returned Documents";
            // 
            // rdoPrintNever
            // 
            this.rdoPrintNever.AutoSize = true;
            this.rdoPrintNever.Location = new System.Drawing.Point(15, 20);
            this.rdoPrintNever.Name = "rdoPrintNever";
            this.rdoPrintNever.Size = new System.Drawing.Size(200, 20);
            this.rdoPrintNever.TabIndex = 0;
            this.rdoPrintNever.UseVisualStyleBackColor = true;
            this.rdoPrintNever.Text = "Never print";
            // 
            // rdoPrintAsk
            // 
            this.rdoPrintAsk.AutoSize = true;
            this.rdoPrintAsk.Location = new System.Drawing.Point(15, 43);
            this.rdoPrintAsk.Name = "rdoPrintAsk";
            this.rdoPrintAsk.Size = new System.Drawing.Size(200, 20);
            this.rdoPrintAsk.TabIndex = 1;
            this.rdoPrintAsk.UseVisualStyleBackColor = true;
            this.rdoPrintAsk.Text = "Ask before printing";
            this.rdoPrintAsk.CheckedChanged += new System.EventHandler(this.rdoPrintAsk_CheckedChanged);
            // 
            // rdoPrintAlways
            // 
            this.rdoPrintAlways.AutoSize = true;
            this.rdoPrintAlways.Location = new System.Drawing.Point(15, 66);
            this.rdoPrintAlways.Name = "rdoPrintAlways";
            this.rdoPrintAlways.Size = new System.Drawing.Size(200, 20);
            this.rdoPrintAlways.TabIndex = 2;
            this.rdoPrintAlways.UseVisualStyleBackColor = true;
            this.rdoPrintAlways.Text = "Always print";
            this.rdoPrintAlways.CheckedChanged += new System.EventHandler(this.rdoPrintAlways_CheckedChanged);
            // 
            // chkDisplayPrintDialog
            // 
            this.chkDisplayPrintDialog.AutoSize = true;
            this.chkDisplayPrintDialog.Location = new System.Drawing.Point(35, 95);
            this.chkDisplayPrintDialog.Name = "chkDisplayPrintDialog";
            this.chkDisplayPrintDialog.Size = new System.Drawing.Size(300, 20);
            this.chkDisplayPrintDialog.TabIndex = 3;
            this.chkDisplayPrintDialog.UseVisualStyleBackColor = true;
            this.chkDisplayPrintDialog.Text = "Display the print dialog";
            // 
            // grpOptConfirmation
            // 
            this.grpOptConfirmation.Controls.Add(this.rdoOptConfirmManual);
            this.grpOptConfirmation.Controls.Add(this.rdoOptConfirmAuto);
            this.grpOptConfirmation.Controls.Add(this.rdoOptConfirmDontDisplay);
            this.grpOptConfirmation.Location = new System.Drawing.Point(10, 135);
            this.grpOptConfirmation.Name = "grpOptConfirmation";
            this.grpOptConfirmation.Size = new System.Drawing.Size(450, 100);
            this.grpOptConfirmation.TabIndex = 1;
            this.grpOptConfirmation.TabStop = false;
            this.grpOptConfirmation.Text = "Operator Confirmation in the Automatic Originator";
            // 
            // rdoOptConfirmManual
            // 
            this.rdoOptConfirmManual.AutoSize = true;
            this.rdoOptConfirmManual.Location = new System.Drawing.Point(15, 20);
            this.rdoOptConfirmManual.Name = "rdoOptConfirmManual";
            this.rdoOptConfirmManual.Size = new System.Drawing.Size(300, 20);
            this.rdoOptConfirmManual.TabIndex = 0;
            this.rdoOptConfirmManual.UseVisualStyleBackColor = true;
            this.rdoOptConfirmManual.Text = "Manual: the operator confirms each document";
            // 
            // rdoOptConfirmAuto
            // 
            this.rdoOptConfirmAuto.AutoSize = true;
            this.rdoOptConfirmAuto.Location = new System.Drawing.Point(15, 43);
            this.rdoOptConfirmAuto.Name = "rdoOptConfirmAuto";
            this.rdoOptConfirmAuto.Size = new System.Drawing.Size(300, 20);
            this.rdoOptConfirmAuto.TabIndex = 1;
            this.rdoOptConfirmAuto.UseVisualStyleBackColor = true;
            this.rdoOptConfirmAuto.Text = "Automatic: documents are saved without confirmation";
            // 
            // rdoOptConfirmDontDisplay
            // 
            this.rdoOptConfirmDontDisplay.AutoSize = true;
            this.rdoOptConfirmDontDisplay.Location = new System.Drawing.Point(15, 66);
            this.rdoOptConfirmDontDisplay.Name = "rdoOptConfirmDontDisplay";
            this.rdoOptConfirmDontDisplay.Size = new System.Drawing.Size(300, 20);
            this.rdoOptConfirmDontDisplay.TabIndex = 2;
            this.rdoOptConfirmDontDisplay.UseVisualStyleBackColor = true;
            this.rdoOptConfirmDontDisplay.Text = "Don't display the operator window";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 242);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(450, 15);
            this.label7.TabIndex = 2;
            this.label7.Text = "The Automatic Originator reads these options when it starts.";
            // 
            // btnApplyOperator
            // 
            this.btnApplyOperator.Location = new System.Drawing.Point(10, 265);
            this.btnApplyOperator.Name = "btnApplyOperator";
            this.btnApplyOperator.Size = new System.Drawing.Size(90, 25);
            this.btnApplyOperator.TabIndex = 3;
            this.btnApplyOperator.UseVisualStyleBackColor = true;
            this.btnApplyOperator.Text = "A&pply";
            this.btnApplyOperator.Click += new System.EventHandler(this.btnApplyOperator_Click);
            // 
            // tabAddFields
            // 
            this.tabAddFields.Controls.Add(this.grpAutoSignOptions);
            this.tabAddFields.Controls.Add(this.btnApplyAddFields);
            this.tabAddFields.Controls.Add(this.grpLookupXml);
            this.tabAddFields.Name = "tabAddFields";
            this.tabAddFields.TabIndex = 7;
            this.tabAddFields.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddFields.UseVisualStyleBackColor = true;
            this.tabAddFields.Text = "Signature Fields";
            // 
            // grpAutoSignOptions
            // 
            this.grpAutoSignOptions.Controls.Add(this.chkAddSignField);
            this.grpAutoSignOptions.Controls.Add(this.label5);
            this.grpAutoSignOptions.Controls.Add(this.txtFieldDefFolder);
            this.grpAutoSignOptions.Controls.Add(this.btnBrowseFieldDefFolder);
            this.grpAutoSignOptions.Location = new System.Drawing.Point(10, 5);
            this.grpAutoSignOptions.Name = "grpAutoSignOptions";
            this.grpAutoSignOptions.Size = new System.Drawing.Size(730, 85);
            this.grpAutoSignOptions.TabIndex = 0;
            this.grpAutoSignOptions.TabStop = false;
            this.grpAutoSignOptions.Text = "Add Signature Fields Automatically";
            // 
            // chkAddSignField
            // 
            this.chkAddSignField.AutoSize = true;
            this.chkAddSignField.Location = new System.Drawing.Point(15, 20);
            this.chkAddSignField.Name = "chkAddSignField";
            this.chkAddSignField.Size = new System.Drawing.Size(400, 20);
            this.chkAddSignField.TabIndex = 0;
            this.chkAddSignField.UseVisualStyleBackColor = true;
            this.chkAddSignField.Text = "Add signature fields to documents before they are pushed";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "Field definition folder:";
            // 
            // txtFieldDefFolder
            // 
            this.txtFieldDefFolder.ReadOnly = true;
            this.txtFieldDefFolder.Location = new System.Drawing.Point(160, 50);
            this.txtFieldDefFolder.Name = "txtFieldDefFolder";
            this.txtFieldDefFolder.Size = new System.Drawing.Size(445, 20);
            this.txtFieldDefFolder.TabIndex = 2;
            // 
            // btnBrowseFieldDefFolder
            // 
            this.btnBrowseFieldDefFolder.Location = new System.Drawing.Point(615, 48);
            this.btnBrowseFieldDefFolder.Name = "btnBrowseFieldDefFolder";
            this.btnBrowseFieldDefFolder.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseFieldDefFolder.TabIndex = 3;
            this.btnBrowseFieldDefFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFieldDefFolder.Text = "Browse...";
            this.btnBrowseFieldDefFolder.Click += new System.EventHandler(this.btnBrowseFieldDefFolder_Click);
            // 
            // btnApplyAddFields
            // 
            this.btnApplyAddFields.Location = new System.Drawing.Point(10, 95);
            this.btnApplyAddFields.Name = "btnApplyAddFields";
            this.btnApplyAddFields.Size = new System.Drawing.Size(90, 25);
            this.btnApplyAddFields.TabIndex = 1;
            this.btnApplyAddFields.UseVisualStyleBackColor = true;
            this.btnApplyAddFields.Text = "A&pply";
            this.btnApplyAddFields.Click += new System.EventHandler(this.btnApplyAddFields_Click);
            // 
            // grpLookupXml
            // 
            this.grpLookupXml.Controls.Add(this.label1);
            this.grpLookupXml.Controls.Add(this.txtuniqueIdentifier);
            this.grpLookupXml.Controls.Add(this.btnBrowseFileName);
            this.grpLookupXml.Controls.Add(this.label4);
            this.grpLookupXml.Controls.Add(this.txtStaticxmlpath);
            this.grpLookupXml.Controls.Add(this.btnBrowseFieldDefFile);
            this.grpLookupXml.Controls.Add(this.btnAdd);
            this.grpLookupXml.Controls.Add(this.btnClear);
            this.grpLookupXml.Controls.Add(this.lstFielddefPairs);
            this.grpLookupXml.Location = new System.Drawing.Point(10, 130);
            this.grpLookupXml.Name = "grpLookupXml";
            this.grpLookupXml.Size = new System.Drawing.Size(730, 335);
            this.grpLookupXml.TabIndex = 2;
            this.grpLookupXml.TabStop = false;
            this.grpLookupXml.Text = "Field Definition Files for PDF Documents";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "PDF unique identifier:";
            // 
            // txtuniqueIdentifier
            // 
            this.txtuniqueIdentifier.Location = new System.Drawing.Point(160, 22);
            this.txtuniqueIdentifier.Name = "txtuniqueIdentifier";
            this.txtuniqueIdentifier.Size = new System.Drawing.Size(320, 20);
            this.txtuniqueIdentifier.TabIndex = 1;
            this.txtuniqueIdentifier.TextChanged += new System.EventHandler(this.txtuniqueIdentifier_TextChanged);
            // 
            // btnBrowseFileName
            // 
            this.btnBrowseFileName.Location = new System.Drawing.Point(490, 20);
            this.btnBrowseFileName.Name = "btnBrowseFileName";
            this.btnBrowseFileName.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseFileName.TabIndex = 2;
            this.btnBrowseFileName.UseVisualStyleBackColor = true;
            this.btnBrowseFileName.Text = "Browse...";
            this.btnBrowseFileName.Click += new System.EventHandler(this.btnBrowseFileName_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Field definition file:";
            // 
            // txtStaticxmlpath
            // 
            this.txtStaticxmlpath.ReadOnly = true;
            this.txtStaticxmlpath.Location = new System.Drawing.Point(160, 52);
            this.txtStaticxmlpath.Name = "txtStaticxmlpath";
            this.txtStaticxmlpath.Size = new System.Drawing.Size(320, 20);
            this.txtStaticxmlpath.TabIndex = 4;
            this.txtStaticxmlpath.TextChanged += new System.EventHandler(this.txtStaticxmlpath_TextChanged);
            // 
            // btnBrowseFieldDefFile
            // 
            this.btnBrowseFieldDefFile.Location = new System.Drawing.Point(490, 50);
            this.btnBrowseFieldDefFile.Name = "btnBrowseFieldDefFile";
            this.btnBrowseFieldDefFile.Size = new System.Drawing.Size(95, 23);
            this.btnBrowseFieldDefFile.TabIndex = 5;
            this.btnBrowseFieldDefFile.UseVisualStyleBackColor = true;
            this.btnBrowseFieldDefFile.Text = "Browse...";
            this.btnBrowseFieldDefFile.Click += new System.EventHandler(this.btnBrowseFieldDefFile_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(615, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(615, 50);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(95, 23);
            this.btnClear.TabIndex = 7;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Text = "C&lear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lstFielddefPairs
            // 
            this.lstFielddefPairs.View = System.Windows.Forms.View.Details;
            this.lstFielddefPairs.FullRowSelect = true;
            this.lstFielddefPairs.HideSelection = false;
            this.lstFielddefPairs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clnUniqueIdentifier, this.clnFielddefinitionFile });
            this.lstFielddefPairs.Location = new System.Drawing.Point(15, 85);
            this.lstFielddefPairs.Name = "lstFielddefPairs";
            this.lstFielddefPairs.Size = new System.Drawing.Size(700, 235);
            this.lstFielddefPairs.TabIndex = 8;
            this.lstFielddefPairs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstFielddefPairs_MouseClick);
            this.lstFielddefPairs.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstFielddefPairs_DrawColumnHeader);
            this.lstFielddefPairs.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstFielddefPairs_DrawSubItem);
            // 
            // clnUniqueIdentifier
            // 
            this.clnUniqueIdentifier.Text = "PDF Unique Identifier";
            this.clnUniqueIdentifier.Width = 320;
            // 
            // clnFielddefinitionFile
            // 
            this.clnFielddefinitionFile.Text = "Field Definition File";
            this.clnFielddefinitionFile.Width = 370;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpVersionDetails);
            this.tabAbout.Controls.Add(this.grpHelp);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.TabIndex = 8;
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.UseVisualStyleBackColor = true;
            this.tabAbout.Text = "About";
            // 
            // grpVersionDetails
            // 
            this.grpVersionDetails.Controls.Add(this.lblProductName);
            this.grpVersionDetails.Controls.Add(this.lblVersion);
            this.grpVersionDetails.Controls.Add(this.lblCopyRight);
            this.grpVersionDetails.Location = new System.Drawing.Point(10, 5);
            this.grpVersionDetails.Name = "grpVersionDetails";
            this.grpVersionDetails.Size = new System.Drawing.Size(730, 105);
            this.grpVersionDetails.TabIndex = 0;
            this.grpVersionDetails.TabStop = false;
            this.grpVersionDetails.Text = "Version";
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(15, 22);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(500, 18);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "pDoc Pro App Server";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(15, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(500, 15);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Version ";
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.Location = new System.Drawing.Point(15, 75);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(500, 15);
            this.lblCopyRight.TabIndex = 2;
            this.lblCopyRight.Text = "";
            // 
            // grpHelp
            // 
            this.grpHelp.Controls.Add(this.linkpDocProSDKServer);
            this.grpHelp.Controls.Add(this.linkpDocServerSDK);
            this.grpHelp.Controls.Add(this.linkpDocProClientWindows);
            this.grpHelp.Controls.Add(this.linkpDocProClientIOS);
            this.grpHelp.Controls.Add(this.linkpDocProClientAndroid);
            this.grpHelp.Location = new System.Drawing.Point(10, 120);
            this.grpHelp.Name = "grpHelp";
            this.grpHelp.Size = new System.Drawing.Size(730, 200);
            this.grpHelp.TabIndex = 1;
            this.grpHelp.TabStop = false;
            this.grpHelp.Text = "Help";
            // 
            // linkpDocProSDKServer
            // 
            this.linkpDocProSDKServer.Location = new System.Drawing.Point(20, 25);
            this.linkpDocProSDKServer.Name = "linkpDocProSDKServer";
            this.linkpDocProSDKServer.Size = new System.Drawing.Size(400, 15);
            this.linkpDocProSDKServer.TabIndex = 0;
            this.linkpDocProSDKServer.TabStop = true;
            this.linkpDocProSDKServer.Text = "pDoc Pro Server User Manual";
            this.linkpDocProSDKServer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkpDocProSDKServer_LinkClicked);
            // 
            // linkpDocServerSDK
            // 
            this.linkpDocServerSDK.Location = new System.Drawing.Point(20, 55);
            this.linkpDocServerSDK.Name = "linkpDocServerSDK";
            this.linkpDocServerSDK.Size = new System.Drawing.Size(400, 15);
            this.linkpDocServerSDK.TabIndex = 1;
            this.linkpDocServerSDK.TabStop = true;
            this.linkpDocServerSDK.Text = "pDoc Pro Server SDK User Manual";
            this.linkpDocServerSDK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkpDocServerSDK_LinkClicked);
            // 
            // linkpDocProClientWindows
            // 
            this.linkpDocProClientWindows.Location = new System.Drawing.Point(20, 85);
            this.linkpDocProClientWindows.Name = "linkpDocProClientWindows";
            this.linkpDocProClientWindows.Size = new System.Drawing.Size(400, 15);
            this.linkpDocProClientWindows.TabIndex = 2;
            this.linkpDocProClientWindows.TabStop = true;
            this.linkpDocProClientWindows.Text = "pDoc Pro Client for Windows User Manual";
            this.linkpDocProClientWindows.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkpDocProClientWindows_LinkClicked);
            // 
            // linkpDocProClientIOS
            // 
            this.linkpDocProClientIOS.Location = new System.Drawing.Point(20, 115);
            this.linkpDocProClientIOS.Name = "linkpDocProClientIOS";
            this.linkpDocProClientIOS.Size = new System.Drawing.Size(400, 15);
            this.linkpDocProClientIOS.TabIndex = 3;
            this.linkpDocProClientIOS.TabStop = true;
            this.linkpDocProClientIOS.Text = "pDoc Pro Client for iOS User Manual";
            this.linkpDocProClientIOS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkpDocProClientIOS_LinkClicked);
            // 
            // linkpDocProClientAndroid
            // 
            this.linkpDocProClientAndroid.Location = new System.Drawing.Point(20, 145);
            this.linkpDocProClientAndroid.Name = "linkpDocProClientAndroid";
            this.linkpDocProClientAndroid.Size = new System.Drawing.Size(400, 15);
            this.linkpDocProClientAndroid.TabIndex = 4;
            this.linkpDocProClientAndroid.TabStop = true;
            this.linkpDocProClientAndroid.Text = "pDoc Pro Client for Android User Manual";
            this.linkpDocProClientAndroid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkpDocProClientAndroid_LinkClicked);
            // 
            // dlgBrowseDocument
            // 
            this.dlgBrowseDocument.Filter = "PDF Files|*.pdf";
            // 
            // frmAdministrator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.tabAdministrator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAdministrator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administrator";
            this.Load += new System.EventHandler(this.frmAdministrator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pollingNumericDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInkThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineWidth)).EndInit();
            this.grpHelp.ResumeLayout(false);
            this.grpHelp.PerformLayout();
            this.grpVersionDetails.ResumeLayout(false);
            this.grpVersionDetails.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.grpLookupXml.ResumeLayout(false);
            this.grpLookupXml.PerformLayout();
            this.grpAutoSignOptions.ResumeLayout(false);
            this.grpAutoSignOptions.PerformLayout();
            this.tabAddFields.ResumeLayout(false);
            this.tabAddFields.PerformLayout();
            this.grpOptConfirmation.ResumeLayout(false);
            this.grpOptConfirmation.PerformLayout();
            this.grpDocPrinting.ResumeLayout(false);
            this.grpDocPrinting.PerformLayout();
            this.tabOperator.ResumeLayout(false);
            this.tabOperator.PerformLayout();
            this.grpReqSigFieldsSign.ResumeLayout(false);
            this.grpReqSigFieldsSign.PerformLayout();
            this.grpBxSignerLocation.ResumeLayout(false);
            this.grpBxSignerLocation.PerformLayout();
            this.grpSignerPhoto.ResumeLayout(false);
            this.grpSignerPhoto.PerformLayout();
            this.grpOSK.ResumeLayout(false);
            this.grpOSK.PerformLayout();
            this.grpConfirmation.ResumeLayout(false);
            this.grpConfirmation.PerformLayout();
            this.grpPencil.ResumeLayout(false);
            this.grpPencil.PerformLayout();
            this.grpSignCaptureParameters.ResumeLayout(false);
            this.grpSignCaptureParameters.PerformLayout();
            this.tabSigner.ResumeLayout(false);
            this.tabSigner.PerformLayout();
            this.grpDocLocations.ResumeLayout(false);
            this.grpDocLocations.PerformLayout();
            this.tabDocumentOptions.ResumeLayout(false);
            this.tabDocumentOptions.PerformLayout();
            this.grpPositionInFileName.ResumeLayout(false);
            this.grpPositionInFileName.PerformLayout();
            this.grpTextToAdd.ResumeLayout(false);
            this.grpTextToAdd.PerformLayout();
            this.grpStandardName.ResumeLayout(false);
            this.grpStandardName.PerformLayout();
            this.tabFileNaming.ResumeLayout(false);
            this.tabFileNaming.PerformLayout();
            this.grpChangePassword.ResumeLayout(false);
            this.grpChangePassword.PerformLayout();
            this.grpPassword.ResumeLayout(false);
            this.grpPassword.PerformLayout();
            this.grpTerminateHomeScreen.ResumeLayout(false);
            this.grpTerminateHomeScreen.PerformLayout();
            this.grpHomeScreenSetup.ResumeLayout(false);
            this.grpHomeScreenSetup.PerformLayout();
            this.grpScrollBarOptions.ResumeLayout(false);
            this.grpScrollBarOptions.PerformLayout();
            this.grpDisplay.ResumeLayout(false);
            this.grpDisplay.PerformLayout();
            this.tabHomeScreen.ResumeLayout(false);
            this.tabHomeScreen.PerformLayout();
            this.grpAutoOriginator.ResumeLayout(false);
            this.grpAutoOriginator.PerformLayout();
            this.grpClientUsage.ResumeLayout(false);
            this.grpClientUsage.PerformLayout();
            this.tabSysAdmin.ResumeLayout(false);
            this.tabSysAdmin.PerformLayout();
            this.grpClients.ResumeLayout(false);
            this.grpClients.PerformLayout();
            this.tabSignClientAdmin.ResumeLayout(false);
            this.tabSignClientAdmin.PerformLayout();
            this.tabAdministrator.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
