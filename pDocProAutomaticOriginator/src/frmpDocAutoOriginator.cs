/*
 * Drives one hand-off of a PDF to a remote signing or annotating client and handles the result in
 * a single WinForms dialog. Load reads the XML settings into a dictionary and naming fields, lays
 * out the name inputs, reads the authentication ID, subscribes to client events and pushes a copy
 * of the PDF with a default parameter file. Client events are marshalled onto the UI thread, where
 * UpdateDocumentStatus either waits for Confirm Save or saves on its own. Saving renames the
 * returned files from settings and operator input, then prints a temporary copy after iTextSharp
 * checks. The flags _isOpened, _statusReceived, _saveClicked and _isClosed decide what FormClosing
 * does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Resources;

using log4net;
using iTextSharp.text.pdf;
using System.Xml;
using Topaz.pDocProServerSDK;
using System.Runtime.InteropServices;
using System.Management;
using System.Globalization;

using pDocAutoFieldsInsert;

namespace pDocProAutomaticOriginator
{
    /// <summary>
    /// The public fields are read during Load and the first push, so they must be assigned before
    /// the form is shown. The private fields then carry state between start-up, the client
    /// callbacks, the Save button and FormClosing.
    /// </summary>
    public class frmpDocAutoOriginator : Form
    {
        #region Constants

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These texts are shown to the operator, and several status texts also act as keys:
        /// UpdateControls and ResizeAutoConfirmWindow compare the status argument to them by string
        /// value, so two statuses with the same text are treated alike.
        /// </summary>
        private const String MSG_CLIENT_BUSY = "Connection with the selected client could not be established since the client is busy.";
        private const String MSG_CLIENT_NOT_AVAILABLE = "Connection with the selected client could not be established since the client is not available.";
        private const String MSG_FIELDREQ_MISSING = "A required field is empty. Please enter text to proceed.";
        private const String MSG_CANCEL_STATUS = "User has tapped the CANCEL button";
        private const String MSG_SESSIONTIMEOUT_STATUS = "The session has timed out.";
        private const String MSG_ERROR_STATUS = "An error occurred during the process.";
        private const String MSG_DUPLICATE_KEY_STATUS = "Duplicate key entered.";
        private const String MSG_SIGNABORT_STATUS = "Location Information not available";
        private const String MSG_PDOCEXPIRED_STATUS = "Session has expired";
        private const String MSG_SESSION_TERMINATED = "Session terminated successfully";
        /// <summary>
        /// Same text as CANCEL_CAPTION_FOR_BTN. btnConfirmSave_Click picks its branch by comparing
        /// the button's caption, so after any failure status the button closes the form without
        /// saving.
        /// </summary>
        private const String ERROR_CAPTION_FOR_BTN = "Confirm Cancel";
        /// <summary>
        /// UpdateControls and ResizeAutoConfirmWindow test for this exact text to colour the status
        /// green; in the collapsed automatic window it is swapped for MSG_DONE_STATUS_AUTO.
        /// </summary>
        private const String MSG_DONE_STATUS = "User has tapped the DONE button.";
        private const String CANCEL_CAPTION_FOR_BTN = "Confirm Cancel";
        private const String CONFIRMSAVE_CAPTION_FOR_BTN = "Confirm Save";
        private const String TER_ANNOT_SESSION = "Terminate Annotating Session";
        private const String MSG_CLOSE_ORIGINATOR = "Closing the Originator will terminate session that is in progress.  Do you wish to continue?";
        private const String MSG_ASK_BEFORE_PRINT = "Print a copy of the completed document?";
        private const String MSG_TEXT_LENGTH_SIZE_EXCEED = "The length of the text field exceeds its maximum limit.";
        private const String MSG_PRINTER_NOT_AVAILABLE = "Document cannot be printed as the selected printer is not available.";
        private const String MSG_NOT_EXIST_PARAMETER_FILE = "Unable to locate the default parameter file. Please make sure that the file named DefaultParam.xml file exists in ProgramData\\pDoc Pro App Server folder.";
        private const String MSG_CLIENT_NOT_SELECTED = "Unable to find information about the default client in the configuration file.";
        private const String MSG_DATA_CONSTRUCT_ERROR = "An error occurred while preparing the data to be sent to the client. Please try again.";
        private const String MSG_ERR_MSG_NULL = "Unable to receive a response from the selected client. Please try again.";
        private const String MSG_ERR_AUTH_FAIL = "The authentication identifier supplied does not match with the client authentication identifier.";
        private const String MSG_PUSH_PDF_FAIL = "An error occurred while trying to push the selected document to the selected client. Please try again.";
        private const String MSG_ANOTHER_TRANS_RUNNING = "Another transaction is running on the selected client. Cannot proceed.";
        private const String MSG_TER_SIGNING_SESSION_NOT_RUNNING = "Could not terminate the session as there is no active session on the selected client.";
        private const String MSG_TER_SIGNING_SESSION_FAIL = "An error occurred while trying to terminate the session on the selected client. Please try again.";
        private const String MSG_TER_SIGNING_SESSION_SUCCESS = "Client session has been terminated successfully.";
        private const String MSG_TER_SIGNING_SESSION = "This operation will terminate the current active session on the client. Continue?";
        private const String MSG_DOC_PUSHED = "Document has been pushed to the Client";
        private const String MSG_AUTHID_FAILED = "Could not read the Authentication ID from the pDoc Pro App Server registry. Cannot proceed.";
        private const String ERROR_MSG_AT_OPENPASSWORD = "The password provided is incorrect. Please provide correct password and try again.";
        private const String MSG_CLIENT_NOT_SUPPORTED = "The selected client does not support 'Annotating' the PDF document.";
        /// <summary>
        /// Starts with a space and holds a line break, so the collapsed status label shows it on
        /// two lines.
        /// </summary>
        private const String MSG_DONE_STATUS_AUTO = " User has tapped the DONE button.\n Document has been saved automatically.";
        private const String MSG_FILEOVERWRITE = "File with the specified name already exists in the storage folder specified in the pDoc Pro App Administrator. Do you want to overwrite it?";
        private const String MSG_FILE_IN_MONITOR_FOLDER = "There are still files in the monitor folder.  Do you want the Automatic Originator to delete them before closing?";
        private const String FOLDER_NAME = "pDoc Pro App Server";
        private const String FILE_EXISTS = "App Administrator";


        #endregion
        /// <summary>
        /// Operator entries for label mode "2". btnConfirmSave_Click clears all three before each
        /// attempt and fills only those whose label is set, and UpdateReceivedPDFFile joins
        /// whichever are non-empty.
        /// </summary>
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        /// <summary>
        /// Captions read from FirstNameLabel, LastNameLabel and RoomNumberLabel. An empty or
        /// missing caption hides that input in SetFileNamingOptions and turns off its required
        /// check on Save.
        /// </summary>
        private string _firstNameLabel;
        private string _lastNameLabel;
        private string _roomNumberLabel;
        /// <summary>
        /// Naming mode from SelectionOption: "1" uses the standard or sent document name plus
        /// optional operator text, and any other present value becomes "2" for the label fields. It
        /// stays null when the key is missing, which hides every name input.
        /// </summary>
        private string _selectionOption;
        private string _standardDocNameOption;
        private string _addOperatorNameOption;
        /// <summary>
        /// Trimmed operator text from txtAddDocName, set only by btnConfirmSave_Click, so in the
        /// automatic save path it is still unset and no text is added to the name.
        /// </summary>
        private string _textFileName = string.Empty;
        /// <summary>
        /// Name from StandardDocName, used only when StandardDocNameOption is "2" and the value is
        /// non-empty; otherwise the sent file name is the base.
        /// </summary>
        private string _stdDocumentName;
        /// <summary>
        /// "1" makes the operator text required and "2" makes it optional but still length-checked.
        /// It stays null when ShowTextOnFileName is absent, which turns both checks off.
        /// </summary>
        private string _showTextOnFileName;
        /// <summary>
        /// "0" appends the operator text after the base name and "1" puts it in front; any other
        /// value, including null when PositionInFileName is missing, adds no text.
        /// </summary>
        private string _fileNamePosition;
        /// <summary>
        /// Chooses ClientActionType.Signing or Annotating in PushPDF; only a ClientUsage of "1"
        /// clears it.
        /// </summary>
        private bool _isSigning = true;
        /// <summary>
        /// Read once in Load and sent with every client call; an empty value closes the form before
        /// any client work.
        /// </summary>
        private string _authID;
        /// <summary>
        /// Password handed to printing. PrintPDFDocument first opens the copy without any password
        /// and asks the operator only when that open fails.
        /// </summary>
        public string _openPassword;
        /// <summary>
        /// Path of the PDF the client returned, stored on SIGNSUCCESS. Its base name also names the
        /// output-folder files, and the file is moved on save or deleted when the result is
        /// discarded.
        /// </summary>
        private string _receivedPDFPath;
        /// <summary>
        /// File name the client reports for the pushed PDF; it becomes the saved name whenever no
        /// configured or entered name replaces it.
        /// </summary>
        private string _sentPDFFileName;
        /// <summary>
        /// Limit for the operator text from TextFldMaxLength, defaulting to 10 when the key is
        /// missing or blank. Zero or less turns off the length check and, in UpdateReceivedPDFFile,
        /// drops the standard name back to the sent file name.
        /// </summary>
        private int _maxLength;
        /// <summary>
        /// Set before the form closes itself after a result, a termination or a failure caption.
        /// FormClosing returns at once when it is true, so neither the terminate prompt nor the
        /// file cleanup runs.
        /// </summary>
        private bool _saveClicked;
        /// <summary>
        /// Set on the first client message of any kind. From then on FormClosing deletes the
        /// unsaved files instead of asking to terminate, and Terminate does nothing past its
        /// question.
        /// </summary>
        private bool _statusReceived;
        private uint _signingTimeout = 600000;
        /// <summary>
        /// Flat key-to-text map from ParseConfigurationData; null when parsing failed, which
        /// PrintPDFDocument treats as having no print setting.
        /// </summary>
        private Dictionary<string, object> _configValues;
        /// <summary>
        /// Static, so the list from GetListOfClients is shared by every instance of this form in
        /// the process. Callers walk it to find the entry whose ClientIdentifier equals _client.
        /// </summary>
        private static ClientInfo[] _clientInfo = null;
        /// <summary>
        /// Set only after a successful push in Load; while false, FormClosing lets the form close
        /// without touching the client or any files.
        /// </summary>
        private bool _isOpened;
        /// <summary>
        /// Set when FormClosing discarded the files after a status arrived. A later receipt message
        /// then just closes the form instead of enabling Save for files that no longer exist.
        /// </summary>
        private bool _isClosed;
        /// <summary>
        /// Created in Load and used to turn a typed open password into bytes for PdfReader;
        /// characters outside ASCII become '?' through this encoding's default fallback.
        /// </summary>
        private ASCIIEncoding _encoding;
        private frmFileName _frmFileName;
        /// <summary>
        /// Friendly client name from the most recent client message; GetOutputFolderPath uses it to
        /// pick the output subfolder.
        /// </summary>
        private string _friendlyName = string.Empty;
        public string _caption;
        public string _productMode;
        /// <summary>
        /// Source PDF. PushPDF copies it into the Input folder and deletes it after a successful
        /// push and after most failures.
        /// </summary>
        public string _pdfFilePath;
        /// <summary>
        /// Path of the XML settings file read by ParseConfigurationData.
        /// </summary>
        public string _configurationFilePath;
        /// <summary>
        /// Client identifier shown in the window caption, matched against ClientIdentifier to
        /// select the target, and used in output folder names.
        /// </summary>
        public string _client;
        public string _inputFolderPath;
        /// <summary>
        /// When false the form saves, prints and closes on its own after a result, collapses its
        /// window for final statuses, and skips the overwrite question, the print question and the
        /// print dialog.
        /// </summary>
        public bool _showOperatorConfirmDialog;
        /// <summary>
        /// When true every saved name gets a date-time suffix and the overwrite check is skipped.
        /// </summary>
        public bool _appendDateTime;
        public bool _chkFldDefPath;
        /// <summary>
        /// With _chkFldDefPath false and the file present, PushPDF deletes _xmlfilePath after a
        /// successful push, clearing its read-only attribute first.
        /// </summary>
        public bool _enableAutoSignInsert;
        public string _xmlfilePath = string.Empty;
        /// <summary>
        /// Client connection supplied from outside; LoadClientsList hooks its docReceived event and
        /// every client call goes through it, so it must be set before Load runs.
        /// </summary>
        public SigningClient _signingClient;

        /// <summary>
        /// Only builds the controls; settings, authentication and the push all wait for the Load
        /// event, so the public fields may still be set after construction.
        /// </summary>
        public frmpDocAutoOriginator()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grppDocOriginator;
        private System.Windows.Forms.Label lblSigningProcess;
        private System.Windows.Forms.Button btnTerminateSession;
        private System.Windows.Forms.Button btnConfirmSave;
        private System.Windows.Forms.GroupBox grpFieldRequired;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtRoomNumber;
        private System.Windows.Forms.Label lblRoomNumber;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblRoomNumMaxLimit;
        private System.Windows.Forms.Label lblLastNameMaxLimit;
        private System.Windows.Forms.Label lblFirstNameMaxLimit;
        private System.Windows.Forms.TextBox txtAddDocName;
        private System.Windows.Forms.Label lblTextMaxLength;
        private System.Windows.Forms.Label lblAddDocName;

        /// <summary>
        /// Releases the designer container's components only on an explicit dispose, then lets the
        /// base form free the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the full-size layout: the Save and Terminate buttons sit at Y 195 inside a
        /// 245-pixel group box, and the three name rows are about 38 to 39 pixels apart.
        /// SetFileNamingOptions later shifts these by 40, 80 or 130 pixels depending on which
        /// inputs stay visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmpDocAutoOriginator));
            this.grppDocOriginator = new System.Windows.Forms.GroupBox();
            this.txtAddDocName = new System.Windows.Forms.TextBox();
            this.grpFieldRequired = new System.Windows.Forms.GroupBox();
            this.lblRoomNumMaxLimit = new System.Windows.Forms.Label();
            this.lblLastNameMaxLimit = new System.Windows.Forms.Label();
            this.lblFirstNameMaxLimit = new System.Windows.Forms.Label();
            this.txtRoomNumber = new System.Windows.Forms.TextBox();
            this.lblRoomNumber = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblTextMaxLength = new System.Windows.Forms.Label();
            this.btnTerminateSession = new System.Windows.Forms.Button();
            this.btnConfirmSave = new System.Windows.Forms.Button();
            this.lblAddDocName = new System.Windows.Forms.Label();
            this.lblSigningProcess = new System.Windows.Forms.Label();
            this.grppDocOriginator.SuspendLayout();
            this.grpFieldRequired.SuspendLayout();
            this.SuspendLayout();
            // 
            // grppDocOriginator
            // 
            this.grppDocOriginator.Controls.Add(this.txtAddDocName);
            this.grppDocOriginator.Controls.Add(this.grpFieldRequired);
            this.grppDocOriginator.Controls.Add(this.lblTextMaxLength);
            this.grppDocOriginator.Controls.Add(this.btnTerminateSession);
            this.grppDocOriginator.Controls.Add(this.btnConfirmSave);
            this.grppDocOriginator.Controls.Add(this.lblAddDocName);
            this.grppDocOriginator.Controls.Add(this.lblSigningProcess);
            this.grppDocOriginator.Location = new System.Drawing.Point(6, 5);
            this.grppDocOriginator.Name = "grppDocOriginator";
            this.grppDocOriginator.Size = new System.Drawing.Size(585, 245);
            this.grppDocOriginator.TabIndex = 0;
            this.grppDocOriginator.TabStop = false;
            // 
            // txtAddDocName
            // 
            this.txtAddDocName.Location = new System.Drawing.Point(193, 33);
            this.txtAddDocName.Name = "txtAddDocName";
            this.txtAddDocName.Size = new System.Drawing.Size(216, 21);
            this.txtAddDocName.TabIndex = 29;
            this.txtAddDocName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddDocName_KeyPress);
            // 
            // grpFieldRequired
            // 
            this.grpFieldRequired.Controls.Add(this.lblRoomNumMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblLastNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblFirstNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.txtRoomNumber);
            this.grpFieldRequired.Controls.Add(this.lblRoomNumber);
            this.grpFieldRequired.Controls.Add(this.txtLastName);
            this.grpFieldRequired.Controls.Add(this.lblLastName);
            this.grpFieldRequired.Controls.Add(this.txtFirstName);
            this.grpFieldRequired.Controls.Add(this.lblFirstName);
            this.grpFieldRequired.Location = new System.Drawing.Point(6, 52);
            this.grpFieldRequired.Name = "grpFieldRequired";
            this.grpFieldRequired.Size = new System.Drawing.Size(573, 137);
            this.grpFieldRequired.TabIndex = 3;
            this.grpFieldRequired.TabStop = false;
            this.grpFieldRequired.Text = "Fields Required";
            // 
            // lblRoomNumMaxLimit
            // 
            this.lblRoomNumMaxLimit.AutoSize = true;
            this.lblRoomNumMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomNumMaxLimit.Location = new System.Drawing.Point(493, 104);
            this.lblRoomNumMaxLimit.Name = "lblRoomNumMaxLimit";
            this.lblRoomNumMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblRoomNumMaxLimit.TabIndex = 8;
            this.lblRoomNumMaxLimit.Text = "(max 50)";
            // 
            // lblLastNameMaxLimit
            // 
            this.lblLastNameMaxLimit.AutoSize = true;
            this.lblLastNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastNameMaxLimit.Location = new System.Drawing.Point(492, 66);
            this.lblLastNameMaxLimit.Name = "lblLastNameMaxLimit";
            this.lblLastNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblLastNameMaxLimit.TabIndex = 7;
            this.lblLastNameMaxLimit.Text = "(max 50)";
            // 
            // lblFirstNameMaxLimit
            // 
            this.lblFirstNameMaxLimit.AutoSize = true;
            this.lblFirstNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstNameMaxLimit.Location = new System.Drawing.Point(492, 27);
            this.lblFirstNameMaxLimit.Name = "lblFirstNameMaxLimit";
            this.lblFirstNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblFirstNameMaxLimit.TabIndex = 6;
            this.lblFirstNameMaxLimit.Text = "(max 50)";
            // 
            // txtRoomNumber
            // 
            this.txtRoomNumber.Location = new System.Drawing.Point(131, 100);
            this.txtRoomNumber.MaxLength = 50;
            this.txtRoomNumber.Name = "txtRoomNumber";
            this.txtRoomNumber.Size = new System.Drawing.Size(359, 21);
            this.txtRoomNumber.TabIndex = 3;
            this.txtRoomNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoomNumber_KeyPress);
            // 
            // lblRoomNumber
            // 
            this.lblRoomNumber.Location = new System.Drawing.Point(8, 104);
            this.lblRoomNumber.Name = "lblRoomNumber";
            this.lblRoomNumber.Size = new System.Drawing.Size(120, 13);
            this.lblRoomNumber.TabIndex = 4;
            this.lblRoomNumber.Text = "Room Number:";
            this.lblRoomNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(131, 62);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(359, 21);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(8, 66);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(120, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(131, 23);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(359, 21);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(8, 27);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(120, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTextMaxLength
            // 
            this.lblTextMaxLength.AutoSize = true;
            this.lblTextMaxLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextMaxLength.Location = new System.Drawing.Point(420, 36);
            this.lblTextMaxLength.Name = "lblTextMaxLength";
            this.lblTextMaxLength.Size = new System.Drawing.Size(59, 13);
            this.lblTextMaxLength.TabIndex = 30;
            this.lblTextMaxLength.Text = "(max 10)";
            // 
            // btnTerminateSession
            // 
            this.btnTerminateSession.Location = new System.Drawing.Point(345, 195);
            this.btnTerminateSession.Name = "btnTerminateSession";
            this.btnTerminateSession.Size = new System.Drawing.Size(180, 35);
            this.btnTerminateSession.TabIndex = 5;
            this.btnTerminateSession.Text = "Terminate Signing Session";
            this.btnTerminateSession.UseVisualStyleBackColor = true;
            this.btnTerminateSession.Click += new System.EventHandler(this.btnTerminateSession_Click);
            // 
            // btnConfirmSave
            // 
            this.btnConfirmSave.Location = new System.Drawing.Point(80, 195);
            this.btnConfirmSave.Name = "btnConfirmSave";
            this.btnConfirmSave.Size = new System.Drawing.Size(180, 35);
            this.btnConfirmSave.TabIndex = 4;
            this.btnConfirmSave.Text = "Confirm Save";
            this.btnConfirmSave.UseVisualStyleBackColor = true;
            this.btnConfirmSave.Click += new System.EventHandler(this.btnConfirmSave_Click);
            // 
            // lblAddDocName
            // 
            this.lblAddDocName.AutoSize = true;
            this.lblAddDocName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddDocName.Location = new System.Drawing.Point(6, 36);
            this.lblAddDocName.Name = "lblAddDocName";
            this.lblAddDocName.Size = new System.Drawing.Size(187, 13);
            this.lblAddDocName.TabIndex = 28;
            this.lblAddDocName.Text = "Text to Add to Document Name:";
            // 
            // lblSigningProcess
            // 
            this.lblSigningProcess.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSigningProcess.Location = new System.Drawing.Point(6, 17);
            this.lblSigningProcess.Name = "lblSigningProcess";
            this.lblSigningProcess.Size = new System.Drawing.Size(573, 16);
            this.lblSigningProcess.TabIndex = 0;
            this.lblSigningProcess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmpDocAutoOriginator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 262);
            this.Controls.Add(this.grppDocOriginator);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmpDocAutoOriginator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "pDoc Pro SDK Automatic Originator";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmpDocAutoOriginator_Load);
            this.Shown += new System.EventHandler(this.frmpDocAutoOriginator_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmpDocAutoOriginator_FormClosing);
            this.grppDocOriginator.ResumeLayout(false);
            this.grppDocOriginator.PerformLayout();
            this.grpFieldRequired.ResumeLayout(false);
            this.grpFieldRequired.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region form event handlers
        /// <summary>
        /// Runs start-up in a fixed order: caption, centring, settings, layout, authentication,
        /// client list, push. Any failure before a successful push closes the form while _isOpened
        /// is still false, so FormClosing skips the terminate prompt.
        /// </summary>
        private void frmpDocAutoOriginator_Load(object sender, EventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: In Form load"); }
                // Caption followed by the client identifier in brackets, e.g. caption "Desk" and
                // client "C1" give "Desk (C1)".
                Text = _caption + " (" + _client + ")";
                // Must exist before any printing, because PrintPDFDocument encodes a typed open
                // password with it.
                _encoding = new ASCIIEncoding();
                // Centring uses the designer height, before SetFileNamingOptions shrinks the form,
                // so a shrunk form keeps the same top-left point rather than re-centring.
                SetCenterToScreen();
                // Settings must load first: SetFileNamingOptions reads the naming fields filled
                // here, and a ClientUsage of "1" renames the Terminate button here.
                LoadConfigurationData();
                SetFileNamingOptions();
                // Save stays disabled until a client message enables it, and _saveClicked starts
                // false so an early close counts as abandoning the session.
                btnConfirmSave.Enabled = false;
                _saveClicked = false;

                // A null or empty ID stops start-up before any client call; GetAuthenticationID
                // may already have shown its own error box, in which case two boxes appear.
                _authID = GetAuthenticationID();
                if (string.IsNullOrEmpty(_authID))
                {
                    ShowMessage(MSG_AUTHID_FAILED, true);
                    Close();
                    return;
                }
                // Order matters: the event handler and client list must be in place before
                // PushPDF, which selects the client from _clientInfo and can be answered by the
                // client at any time afterwards.
                LoadClientsList();
                bool pushStatus = PushPDF();
                // PushPDF has already shown or set its error; closing here happens with _isOpened
                // false, so no terminate prompt follows.
                if (!pushStatus)
                {
                    Close();
                    return;
                }
                else
                {
                    // Marks a live session with no reply yet; from now on FormClosing asks before
                    // terminating on the client.
                    _statusReceived = false;
                    _isOpened = true;
                    _isClosed = false;
                    if (log.IsDebugEnabled) { log.Debug("AUTO :: Out Form load"); }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves _isOpened false and the form open, so a later close asks
                // nothing.
                if (log.IsDebugEnabled) { log.Debug("AUTO :: Form load :: EXCEPTION = " + ex.Message); }
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Picks one of four outcomes from the flags: close silently when nothing was pushed or the
        /// close was intended, discard unsaved files once a result exists, or ask and terminate the
        /// live client session, cancelling the close when termination fails or the operator answers
        /// No.
        /// </summary>
        private void frmpDocAutoOriginator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: in form closing"); }
                if (!_isOpened)
                {
                    return;
                }

                if (_saveClicked)
                {
                    return;
                }

                // A result arrived but Save was never taken: the output-folder PDF and XML and the
                // received PDF are deleted, and _isClosed tells a later receipt message to close
                // instead of enabling Save.
                if (_statusReceived)
                {
                    if (!_saveClicked)
                    {
                        // Path without extension, e.g. ...\Documents\Desk (C1)\Lease, so .pdf and
                        // .xml are appended for each file.
                        var outputPath = GetOutputFolderPath(_friendlyName);
                        if (File.Exists(outputPath + ".pdf"))
                        {
                            File.Delete(outputPath + ".pdf");
                            Thread.Sleep(200);
                        }
                        if (File.Exists(outputPath + ".xml"))
                        {
                            File.Delete(outputPath + ".xml");
                            Thread.Sleep(200);
                        }
                        if (File.Exists(_receivedPDFPath))
                        {
                            File.Delete(_receivedPDFPath);
                            Thread.Sleep(200);
                        }
                        _isClosed = true;
                    }
                    return;
                }
                // Reached only while a session is live with no reply: Yes terminates it on the
                // matching client, No cancels the close.
                DialogResult result = MessageBox.Show(MSG_CLOSE_ORIGINATOR, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    // When no entry matches _client, no terminate call is made and the form still
                    // closes.
                    foreach (ClientInfo client in _clientInfo)
                    {
                        if (client != null)
                        {
                            if (client.ClientIdentifier == _client)
                            {
                                _signingClient.SelectClient(client);
                                // A failed termination shows the client's raw error code and
                                // cancels the close, so the form stays open with the session still
                                // active.
                                if (!_signingClient.TerminateSigningSession(_authID))
                                {
                                    ShowMessage(_signingClient.ErrorCode, true);
                                    e.Cancel = true;
                                    return;
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // No keeps both the form and the client session as they are.
                    e.Cancel = true;
                }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: Out form closing"); }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and do not set Cancel, so the form closes.
                if (log.IsDebugEnabled) { log.Debug("AUTO :: form closing :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Acts by the button's current caption: with the Confirm Save caption it validates the
        /// name inputs, renames the received files, prints a temporary copy and closes; with either
        /// failure caption it just closes. Any exception is logged and leaves the form open.
        /// </summary>
        private void btnConfirmSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnConfirmSave.Text == CONFIRMSAVE_CAPTION_FOR_BTN)
                {
                    // Cleared on every attempt so values from a rejected attempt never reach
                    // UpdateReceivedPDFFile.
                    _firstName = string.Empty;
                    _lastName = string.Empty;
                    _roomNumber = string.Empty;
                    _textFileName = string.Empty;

                    if (_selectionOption == "1")
                    {
                        // Operator text only matters in standard-name mode with
                        // AddOperatorNameOption "1"; every other setting skips this validation.
                        if (_addOperatorNameOption == "1")
                        {
                            _textFileName = txtAddDocName.Text.Trim();
                            if (_showTextOnFileName == "1")
                            {
                                if (string.IsNullOrEmpty(txtAddDocName.Text.Trim()))
                                {
                                    ShowMessage(MSG_FIELDREQ_MISSING, true);
                                    return;
                                }
                            }

                            // Length is checked after trimming; with _maxLength 10, "ABCDEFGHIJK"
                            // (11 characters) is rejected and the form stays open for another try.
                            if (_showTextOnFileName == "1" || _showTextOnFileName == "2")
                            {
                                if (_maxLength > 0)
                                {
                                    if (_textFileName.Length > _maxLength)
                                    {
                                        ShowMessage(MSG_TEXT_LENGTH_SIZE_EXCEED, true);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    else if (_selectionOption == "2")
                    {
                        // Each field is required only when its label is configured; an empty label
                        // means the input is hidden and its value stays cleared.
                        if (!string.IsNullOrEmpty(_firstNameLabel))
                        {
                            if (string.IsNullOrEmpty(txtFirstName.Text.Trim()))
                            {
                                ShowMessage(MSG_FIELDREQ_MISSING, true);
                                return;
                            }
                            else
                            {
                                _firstName = txtFirstName.Text.Trim();
                            }
                        }

                        if (!string.IsNullOrEmpty(_lastNameLabel))
                        {
                            if (string.IsNullOrEmpty(txtLastName.Text.Trim()))
                            {
                                ShowMessage(MSG_FIELDREQ_MISSING, true);
                                return;
                            }
                            else
                            {
                                _lastName = txtLastName.Text.Trim();
                            }
                        }

                        if (!string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            if (string.IsNullOrEmpty(txtRoomNumber.Text.Trim()))
                            {
                                ShowMessage(MSG_FIELDREQ_MISSING, true);
                                return;
                            }
                            else
                            {
                                _roomNumber = txtRoomNumber.Text.Trim();
                            }
                        }
                    }
                    // Set before renaming so the Close calls below, including the failure path,
                    // skip FormClosing's terminate prompt and file cleanup.
                    _saveClicked = true;
                    string oldFileName = Path.GetFileNameWithoutExtension(_sentPDFFileName);
                    // UpdateReceivedPDFFile builds the final name from settings and the values
                    // gathered above, moves the files, and returns the new received-folder path or
                    // null on any failure.
                    string pdfPath = UpdateReceivedPDFFile(oldFileName, _friendlyName);
                    if (string.IsNullOrEmpty(pdfPath))
                    {
                        if (log.IsDebugEnabled) { log.Debug("AUTO :: ConfirmSave :: Unable to update the file name received from Client."); }
                        Close();
                        return;
                    }
                    //// copy temporary and then print the document
                    var printingPath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(pdfPath) + Environment.TickCount.ToString() + ".tmp";
                    // Printing works on a copy in the temp folder named base name plus tick count
                    // plus .tmp, e.g. Lease-A12 at tick 123456 gives Lease-A12123456.tmp, so the
                    // saved PDF is not the file being printed and repeated saves get different
                    // names.
                    File.Copy(pdfPath, printingPath, true);
                    Thread.Sleep(200);

                    // Whether anything prints depends on DocumentPrintOption; the form closes
                    // afterwards either way.
                    PrintPDFDocument(printingPath, _openPassword);
                    Thread.Sleep(200);
                    Close();
                }
                else if (btnConfirmSave.Text == ERROR_CAPTION_FOR_BTN || btnConfirmSave.Text == CANCEL_CAPTION_FOR_BTN)
                {
                    // Both failure captions have the same text; this path closes with _saveClicked
                    // set, so FormClosing neither prompts nor deletes files.
                    _saveClicked = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: btnConfirmSave_Click :: EXCEPTION =" + ex.Message); }
            }
        }

        /// <summary>
        /// Asks first, then terminates the client session only while no result has arrived; after a
        /// result UpdateDocumentStatus has disabled the button and this method does nothing past
        /// the question.
        /// </summary>
        private void btnTerminateSession_Click(object sender, EventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: in TerminateSession"); }
                DialogResult result = MessageBox.Show(MSG_TER_SIGNING_SESSION, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                // Terminating needs _signingClient and the client list; when either is missing
                // nothing is sent.
                if (!_statusReceived)
                {
                    if (_signingClient != null)
                    {
                        if (_clientInfo != null)
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // Selects the entry matching _client; if none matches, the client
                            // selected during PushPDF stays the target.
                            foreach (ClientInfo client in _clientInfo)
                            {
                                if (client != null)
                                {
                                    if (client.ClientIdentifier == _client)
                                    {
                                        _signingClient.SelectClient(client);
                                        break;
                                    }
                                }
                            }

                            if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: Before calling TerminateSigningSession"); }
                            // Success closes the form without a prompt; each failure code is
                            // turned into operator text by DisplayErrorMessage and the form stays
                            // open.
                            bool status = _signingClient.TerminateSigningSession(_authID);
                            if (status)
                            {
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: Session terminated successfully."); }
                                ShowMessage(MSG_TER_SIGNING_SESSION_SUCCESS, false);
                                _saveClicked = true;
                                Close();
                            }
                            else if (_signingClient.ErrorCode == "SIGNSESSIONNOTRUNNING")
                            {
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: Unable to terminate, as there is no active signing session."); }
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                            else if (_signingClient.ErrorCode == "CLIENTBUSY")
                            {
                                if (log.IsDebugEnabled)
                                { log.Debug("AUTO :: TerminateSession :: Unable to terminate, as the client is busy."); }
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                            else
                            {
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: Unable to terminate due to error = " + _signingClient.ErrorCode); }
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                            Cursor.Current = Cursors.Default;
                        }
                        else if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: Unable to get the ClientInfo object."); }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: TerminateSession :: EXCEPTION = " + ex.Message); }
                ShowMessage(ex.Message, true);
            }

        }

        /// <summary>
        /// Activates the window once it is first shown so it takes focus.
        /// </summary>
        private void frmpDocAutoOriginator_Shown(object sender, EventArgs e)
        {
            Activate();
        }
        #endregion

        #region KeyPress event handlers

        /// <summary>
        /// Lets through letters, digits, white space, control keys such as Backspace, and the
        /// listed punctuation; any other typed character, for example '/', ':', '*', '?', ';' or
        /// '~', is swallowed by setting Handled.
        /// </summary>
        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsLetter(e.KeyChar)) && (!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (!char.IsWhiteSpace(e.KeyChar)) && (e.KeyChar != '`') && (e.KeyChar != '!') && (e.KeyChar != '@') && (e.KeyChar != '#') && (e.KeyChar != '$') && (e.KeyChar != '%') && (e.KeyChar != '^') && (e.KeyChar != '&') && (e.KeyChar != '(') && (e.KeyChar != ')') && (e.KeyChar != '-') && (e.KeyChar != '_') && (e.KeyChar != '+') && (e.KeyChar != '=') && (e.KeyChar != '[') && (e.KeyChar != ']') && (e.KeyChar != '{') && (e.KeyChar != '}') && (e.KeyChar != '\'') && (e.KeyChar != ',') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same character filter as txtFirstName_KeyPress.
        /// </summary>
        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsLetter(e.KeyChar)) && (!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (!char.IsWhiteSpace(e.KeyChar)) && (e.KeyChar != '`') && (e.KeyChar != '!') && (e.KeyChar != '@') && (e.KeyChar != '#') && (e.KeyChar != '$') && (e.KeyChar != '%') && (e.KeyChar != '^') && (e.KeyChar != '&') && (e.KeyChar != '(') && (e.KeyChar != ')') && (e.KeyChar != '-') && (e.KeyChar != '_') && (e.KeyChar != '+') && (e.KeyChar != '=') && (e.KeyChar != '[') && (e.KeyChar != ']') && (e.KeyChar != '{') && (e.KeyChar != '}') && (e.KeyChar != '\'') && (e.KeyChar != ',') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same character filter as txtFirstName_KeyPress.
        /// </summary>
        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsLetter(e.KeyChar)) && (!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (!char.IsWhiteSpace(e.KeyChar)) && (e.KeyChar != '`') && (e.KeyChar != '!') && (e.KeyChar != '@') && (e.KeyChar != '#') && (e.KeyChar != '$') && (e.KeyChar != '%') && (e.KeyChar != '^') && (e.KeyChar != '&') && (e.KeyChar != '(') && (e.KeyChar != ')') && (e.KeyChar != '-') && (e.KeyChar != '_') && (e.KeyChar != '+') && (e.KeyChar != '=') && (e.KeyChar != '[') && (e.KeyChar != ']') && (e.KeyChar != '{') && (e.KeyChar != '}') && (e.KeyChar != '\'') && (e.KeyChar != ',') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter, applied to the operator text that becomes part of the saved file name.
        /// </summary>
        private void txtAddDocName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsLetter(e.KeyChar)) && (!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (!char.IsWhiteSpace(e.KeyChar)) && (e.KeyChar != '`') && (e.KeyChar != '!') && (e.KeyChar != '@') && (e.KeyChar != '#') && (e.KeyChar != '$') && (e.KeyChar != '%') && (e.KeyChar != '^') && (e.KeyChar != '&') && (e.KeyChar != '(') && (e.KeyChar != ')') && (e.KeyChar != '-') && (e.KeyChar != '_') && (e.KeyChar != '+') && (e.KeyChar != '=') && (e.KeyChar != '[') && (e.KeyChar != ']') && (e.KeyChar != '{') && (e.KeyChar != '}') && (e.KeyChar != '\'') && (e.KeyChar != ',') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Support methods
        /// <summary>
        /// Builds &lt;CommonApplicationData&gt;\&lt;_productMode&gt;\Input, the folder PushPDF
        /// copies the outgoing PDF and parameter file into; returns null only if building the path
        /// throws.
        /// </summary>
        private string GetApplicationPath()
        {
            try
            {
                String commonAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                return commonAppDataPath + "\\" + _productMode + "\\" + "Input";
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: GetApplicationPath :: EXCEPTION = " + ex.Message); }
                return null;
            }

        }

        private static void DisplayPushPDFInReadOnly(string localPDFPath, string filename)
        {

            try
            {
                System.Diagnostics.Process pDocSignerProcess = new System.Diagnostics.Process();

                pDocSignerProcess.StartInfo.FileName = Application.StartupPath + "\\pDoc Signer\\pDoc Signer.exe";
                pDocSignerProcess.StartInfo.Arguments = "\"" + localPDFPath + "\"" + " true " + "true " + "\"" + filename + "\"";
                pDocSignerProcess.Start();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: DisplayPushPDFInReadOnly :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Centres on the working area of Screen.AllScreens[0] with integer halves: a 1920x1040
        /// area and a 600x300 form give a location of (660, 370). Failures are only logged and the
        /// designer position is kept.
        /// </summary>
        private void SetCenterToScreen()
        {
            try
            {
                int screenWidth = Screen.AllScreens[0].WorkingArea.Width;
                int screenHeight = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Height;

                var mainScreenCenterWidth = screenWidth / 2 - this.Width / 2;
                var mainScreenCenterHeight = screenHeight / 2 - this.Height / 2;
                this.Location = new Point(mainScreenCenterWidth, mainScreenCenterHeight);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: SetCenterToScreen :: EXCEPTION =" + ex.Message); }
            }
        }

        /// <summary>
        /// Shows only the inputs the naming settings need and shrinks the window to match. Standard
        /// mode with operator text shows one text box; label mode shows one to three labelled rows.
        /// </summary>
        private void SetFileNamingOptions()
        {
            try
            {
                if (_selectionOption == "1")
                {

                    // Any other value of the option falls to the else branch and hides all input.
                    if (_standardDocNameOption == "1" || _standardDocNameOption == "2")
                    {
                        if (_addOperatorNameOption == "1")
                        {
                            grpFieldRequired.Visible = false;
                            txtAddDocName.Visible = true;
                            lblAddDocName.Visible = true;
                            lblTextMaxLength.Visible = true;
                            // The text box limit follows the setting, so typing stops at
                            // _maxLength characters; a TextBox limit of 0 lifts the typing limit.
                            lblTextMaxLength.Text = "(max " + _maxLength.ToString() + ")";
                            txtAddDocName.MaxLength = _maxLength;

                            // The buttons move up 80 pixels, from Y 195 to 115, and the label,
                            // text box and limit hint are then placed 45 above them at Y 70.
                            btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 80);
                            btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 80);
                            lblAddDocName.Location = new Point(lblAddDocName.Location.X, btnConfirmSave.Location.Y - 45);
                            txtAddDocName.Location = new Point(txtAddDocName.Location.X, btnConfirmSave.Location.Y - 45);
                            lblTextMaxLength.Location = new Point(lblTextMaxLength.Location.X, btnConfirmSave.Location.Y - 45);
                            Height = Height - 80;
                        }
                        else
                        {
                            txtAddDocName.Visible = false;
                            lblAddDocName.Visible = false;
                            lblTextMaxLength.Visible = false;

                            grpFieldRequired.Visible = false;
                            // Nothing to enter: the group box shrinks from 245 to 115 pixels and
                            // the buttons rise from 195 to 65.
                            btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 130);
                            btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 130);
                            grppDocOriginator.Height = grppDocOriginator.Height - 130;
                            Height = Height - 130;
                        }
                    }
                    else
                    {
                        txtAddDocName.Visible = false;
                        lblAddDocName.Visible = false;
                        lblTextMaxLength.Visible = false;

                        grpFieldRequired.Visible = false;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 130);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 130);
                        grppDocOriginator.Height = grppDocOriginator.Height - 130;
                        Height = Height - 130;
                    }
                }
                else if (_selectionOption == "2")
                {
                    txtAddDocName.Visible = false;
                    lblAddDocName.Visible = false;
                    lblTextMaxLength.Visible = false;

                    // Label mode: the combination of configured captions decides which rows stay;
                    // hidden rows are removed, the remaining ones move up, and everything below
                    // shrinks accordingly.
                    if (string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        grpFieldRequired.Visible = false;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 130);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 130);
                        grppDocOriginator.Height = grppDocOriginator.Height - 130;
                        Height = Height - 130;
                    }
                    else if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        // All three captions set: only the label texts change and the layout stays
                        // full size.
                        lblFirstName.Text = _firstNameLabel + ":";
                        lblLastName.Text = _lastNameLabel + ":";
                        lblRoomNumber.Text = _roomNumberLabel + ":";
                    }
                    else if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        // One row kept: the other two are hidden and everything below shrinks by
                        // 80 pixels, about two row spacings.
                        lblLastName.Visible = false;
                        txtLastName.Visible = false;
                        lblRoomNumber.Visible = false;
                        txtRoomNumber.Visible = false;
                        lblFirstName.Text = _firstNameLabel + ":";
                        grppDocOriginator.Height = grppDocOriginator.Height - 80;
                        grpFieldRequired.Height = grpFieldRequired.Height - 80;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 80);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 80);
                        Height = Height - 80;
                    }
                    else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        lblFirstName.Visible = false;
                        txtFirstName.Visible = false;
                        lblRoomNumber.Visible = false;
                        txtRoomNumber.Visible = false;
                        lblLastName.Text = _lastNameLabel + ":";
                        // The kept row takes the first row's position so no gap is left above it.
                        lblLastName.Location = lblFirstName.Location;
                        txtLastName.Location = txtFirstName.Location;
                        grppDocOriginator.Height = grppDocOriginator.Height - 80;
                        grpFieldRequired.Height = grpFieldRequired.Height - 80;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 80);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 80);
                        Height = Height - 80;
                    }
                    else if (string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        lblFirstName.Visible = false;
                        txtFirstName.Visible = false;
                        lblLastName.Visible = false;
                        txtLastName.Visible = false;
                        lblRoomNumber.Text = _roomNumberLabel + ":";
                        lblRoomNumber.Location = new Point(lblFirstName.Location.X, lblFirstName.Location.Y);
                        txtRoomNumber.Location = txtFirstName.Location;
                        grppDocOriginator.Height = grppDocOriginator.Height - 80;
                        grpFieldRequired.Height = grpFieldRequired.Height - 80;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 80);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 80);
                        Height = Height - 80;
                    }
                    else if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        // Two rows kept: one row spacing, 40 pixels, is removed.
                        lblRoomNumber.Visible = false;
                        txtRoomNumber.Visible = false;
                        lblFirstName.Text = _firstNameLabel + ":";
                        lblLastName.Text = _lastNameLabel + ":";
                        grppDocOriginator.Height = grppDocOriginator.Height - 40;
                        grpFieldRequired.Height = grpFieldRequired.Height - 40;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 40);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 40);
                        Height = Height - 40;
                    }
                    else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        lblFirstName.Visible = false;
                        txtFirstName.Visible = false;
                        lblLastName.Text = _lastNameLabel + ":";
                        lblRoomNumber.Text = _roomNumberLabel + ":";
                        // Order matters: room number takes the last-name position before last name
                        // moves up to the first row; in the other order both would land on the
                        // first row.
                        lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                        txtRoomNumber.Location = txtLastName.Location;
                        lblLastName.Location = lblFirstName.Location;
                        txtLastName.Location = txtFirstName.Location;
                        grppDocOriginator.Height = grppDocOriginator.Height - 40;
                        grpFieldRequired.Height = grpFieldRequired.Height - 40;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 40);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 40);
                        Height = Height - 40;
                    }
                    else if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        // The first row stays; room number moves into the emptied last-name row.
                        lblLastName.Visible = false;
                        txtLastName.Visible = false;
                        lblFirstName.Text = _firstNameLabel + ":";
                        lblRoomNumber.Text = _roomNumberLabel + ":";
                        lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                        txtRoomNumber.Location = txtLastName.Location;
                        grppDocOriginator.Height = grppDocOriginator.Height - 40;
                        grpFieldRequired.Height = grpFieldRequired.Height - 40;
                        btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 40);
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 40);
                        Height = Height - 40;
                    }

                }
                else
                {
                    txtAddDocName.Visible = false;
                    lblAddDocName.Visible = false;
                    lblTextMaxLength.Visible = false;

                    grpFieldRequired.Visible = false;
                    btnConfirmSave.Location = new Point(btnConfirmSave.Location.X, btnConfirmSave.Location.Y - 130);
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, btnTerminateSession.Location.Y - 130);
                    grppDocOriginator.Height = grppDocOriginator.Height - 130;
                    Height = Height - 130;
                }
            }
            catch (Exception ex)
            {

                if (log.IsDebugEnabled) { log.Debug("AUTO :: SetFileNamingOptions :: EXCEPTION =" + ex.Message); }
            }
        }

        /// <summary>
        /// Builds the final base name, asks about overwriting when needed, then renames the
        /// output-folder PDF and XML and moves the received PDF to that name. Returns the new
        /// received PDF path, or null when any step throws or an existing target in the received
        /// folder cannot be deleted.
        /// </summary>
        private string UpdateReceivedPDFFile(String textFileName, String friendlyName)
        {
            try
            {
                string completeFileName = string.Empty;
                string resultantPDFName = string.Empty;
                if (_selectionOption == "1")
                {

                    // Standard mode: the configured standard name is the base when
                    // StandardDocNameOption is "2" and a name is set; otherwise the sent file
                    // name.
                    if (_standardDocNameOption == "2")
                    {
                        if (!string.IsNullOrEmpty(_stdDocumentName))
                        {
                            completeFileName = _stdDocumentName;
                        }
                        else
                        {
                            completeFileName = _sentPDFFileName;
                        }
                    }
                    else
                    {
                        completeFileName = _sentPDFFileName;
                    }

                    if (_addOperatorNameOption == "1")
                    {
                        // With a positive limit and some text, e.g. base "Lease" and text "A12":
                        // position "0" gives "Lease-A12" and "1" gives "A12-Lease". The text box
                        // is cleared afterwards.
                        if (_maxLength > 0)
                        {
                            if (!string.IsNullOrEmpty(_textFileName))
                            {
                                if (_fileNamePosition == "0")
                                {
                                    completeFileName = completeFileName + "-" + _textFileName;
                                }
                                else if (_fileNamePosition == "1")
                                {
                                    completeFileName = _textFileName + "-" + completeFileName;
                                }
                                txtAddDocName.Text = string.Empty;
                            }
                        }
                        else
                        {
                            // A limit of zero or less resets the base to the sent file name, even
                            // when a standard name was chosen above.
                            completeFileName = _sentPDFFileName;
                        }
                    }
                }
                else if (_selectionOption == "2")
                {
                    // Label mode joins the non-empty values in the fixed order first, last, room
                    // with hyphens, e.g. "Alpha", empty, "7" gives "Alpha-7"; when all three are
                    // empty the sent file name is used.
                    string appendedFileName = string.Empty;
                    if (!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _firstName + "-" + _lastName + "-" + _roomNumber;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _firstName + "-" + _lastName;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _firstName;
                    }
                    else if (string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _lastName + "-" + _roomNumber;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _firstName + "-" + _roomNumber;
                    }
                    else if (string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _lastName;
                    }
                    else if (string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        appendedFileName = _roomNumber;
                    }
                    if (!string.IsNullOrEmpty(appendedFileName))
                    {
                        completeFileName = appendedFileName;
                    }
                    else
                    {
                        completeFileName = _sentPDFFileName;
                    }
                }
                else
                {
                    // Reached when no naming mode was configured.
                    completeFileName = _sentPDFFileName;
                }

                if (!_appendDateTime)
                {
                    // The overwrite question applies only without a date-time suffix and with
                    // confirmation dialogs on, and it looks for <name>.pdf beside the received
                    // PDF. Yes keeps the name and the moves below replace the old file; No asks
                    // for a new name in frmFileName.
                    if (_showOperatorConfirmDialog)
                    {
                        bool isFileExists = CheckForFileExists(completeFileName);

                        if (isFileExists)
                        {
                            DialogResult msgDialogResult = MessageBox.Show(MSG_FILEOVERWRITE, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msgDialogResult == DialogResult.No)
                            {
                                frmFileName fileNameObject = new frmFileName();
                                fileNameObject.storagePath = Path.GetDirectoryName(_receivedPDFPath);
                                fileNameObject._caption = _caption;
                                fileNameObject.ShowDialog(this);
                                completeFileName = fileNameObject.fileName;
                                fileNameObject = null;
                            }
                        }
                    }
                }
                else
                {
                    // In a custom format D and T are not specifiers, so they are copied as
                    // literals: the suffix is -D, eight date digits, T, then six time digits in
                    // 24-hour local time, e.g. Lease-A12-D<yyyyMMdd>T<HHmmss>.
                    string dateTimePattern = "DyyyyMMddTHHmmss";
                    string dateTime = System.DateTime.Now.ToString(dateTimePattern, System.Globalization.CultureInfo.InvariantCulture);
                    completeFileName = completeFileName + "-" + dateTime;
                }

                //// Rename xml and pdf under output folder path first and then move
                var oldOutputPath = GetOutputFolderPath(friendlyName);
                // The output folder holds the client's PDF and XML under the received file's base
                // name; both are renamed in that same folder first.
                var outputDir = Path.GetDirectoryName(oldOutputPath);
                resultantPDFName = outputDir + "\\" + completeFileName;

                //// if another file exists with the same name, delete and move the current file
                if (File.Exists(resultantPDFName + ".pdf")) File.Delete(resultantPDFName + ".pdf");
                // File.Move throws when the target exists, hence the delete just before it; a
                // missing source .pdf or .xml throws and the method returns null.
                File.Move(oldOutputPath + ".pdf", resultantPDFName + ".pdf");

                if (File.Exists(resultantPDFName + ".xml")) File.Delete(resultantPDFName + ".xml");
                File.Move(oldOutputPath + ".xml", resultantPDFName + ".xml");

                //// now rename in the received files path
                outputDir = Path.GetDirectoryName(_receivedPDFPath);
                // Then the received PDF is moved to the same base name in its own folder.
                resultantPDFName = outputDir + "\\" + completeFileName;

                if (File.Exists(resultantPDFName + ".pdf"))
                {
                    // If an existing file with the new name cannot be deleted, the received PDF
                    // itself is deleted and null is returned, so the caller closes without
                    // printing.
                    try
                    {
                        File.Delete(resultantPDFName + ".pdf");
                    }
                    catch (System.Exception ex)
                    {
                        //// delete the original files
                        File.Delete(_receivedPDFPath);
                        if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateReceivedPDFFile :: EXCEPTION:" + ex.Message); }
                        return null;
                    }
                }

                File.Move(_receivedPDFPath, resultantPDFName + ".pdf");

                // Callers print a temporary copy of this path; _receivedPDFPath still holds the
                // old name.
                return resultantPDFName + ".pdf";
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateReceivedPDFFile :: EXCEPTION = " + ex.Message); }
                return null;
            }

        }

        /// <summary>
        /// Tells whether &lt;name&gt;.pdf already exists beside the received PDF. Any exception
        /// counts as not existing, so no overwrite question is asked.
        /// </summary>
        private bool CheckForFileExists(string fileName)
        {

            try
            {
                //// check whether the file is already exists with the same name
                var completeFileName = Path.GetDirectoryName(_receivedPDFPath) + "\\" + fileName + ".pdf";

                if (File.Exists(completeFileName))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: CheckForFileExists :: EXCEPTION =" + ex.Message); }
                return false;
            }
        }

        /// <summary>
        /// Returns a path without extension:
        /// &lt;CommonApplicationData&gt;\&lt;_productMode&gt;\Documents\&lt;friendly&gt;
        /// (&lt;client&gt;)\&lt;received base name&gt;, e.g. friendly "Desk", client "C1" and a
        /// received Lease.pdf give ...\Documents\Desk (C1)\Lease. Without a friendly name the
        /// folder is just the client identifier.
        /// </summary>
        private string GetOutputFolderPath(string friendlyName)
        {
            try
            {
                String outputPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                if (!string.IsNullOrEmpty(friendlyName))
                {
                    outputPath = outputPath + "\\" + _productMode + "\\Documents\\" + friendlyName + " (" + _client + ")\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                }
                else
                {
                    outputPath = outputPath + "\\" + _productMode + "\\Documents\\" + _client + "\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                }

                return outputPath;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: GetOutputFolderPath :: EXCEPTION =" + ex.Message); }
                return null;
            }
        }

        /// <summary>
        /// Decides from DocumentPrintOption whether to print, opens the file with iTextSharp to
        /// handle an open password and read permissions and page count, then hands the file to
        /// Print. Missing settings, a cancelled password prompt, an unreadable file or a document
        /// that forbids printing end quietly with a log entry.
        /// </summary>
        private void PrintPDFDocument(string pdfPath, string openPwd)
        {
            try
            {
                if (_configValues != null && _configValues.ContainsKey("DocumentPrintOption"))
                {
                    String printOption = _configValues["DocumentPrintOption"].ToString();
                    string showPrintDialog = string.Empty;

                    if (_configValues.ContainsKey("DisplayPrintDialog"))
                    {
                        showPrintDialog = _configValues["DisplayPrintDialog"].ToString();
                    }

                    if (!string.IsNullOrEmpty(printOption))
                    {
                        // "1" never prints; "2" asks only when confirmation dialogs are on and
                        // otherwise prints without asking; "3" and any other non-empty value go
                        // straight on to print.
                        if (printOption == "1")
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Never print is selected."); }
                            return;
                        }
                        else if (printOption == "2")
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Ask operator before print is selected."); }
                            if (_showOperatorConfirmDialog)
                            {
                                if (MessageBox.Show(this, MSG_ASK_BEFORE_PRINT, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        else if (printOption == "3")
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Always print is selected."); }
                        }

                        // A first open without any password tells whether one is needed.
                        PdfReader reader = null;
                        try
                        {
                            reader = new PdfReader(pdfPath);
                        }
                        catch (System.Exception e1)
                        {
                            // Only the wrong-password message from PdfReader starts the prompt
                            // loop; any other open error leaves reader null and printing stops
                            // below.
                            if (e1.Message == "Bad user password")
                            {
                                // Repeats until the typed password opens the file or the prompt is
                                // cancelled. A wrong password shows an error and asks again; any
                                // other error ends the loop with reader still null.
                                while (true)
                                {
                                    SecureForm frm = new SecureForm();
                                    frm.MessageCaption = _caption;
                                    DialogResult result = frm.ShowDialog();
                                    Thread.Sleep(1000);
                                    if (result == DialogResult.OK)
                                    {
                                        openPwd = string.Empty;
                                        // The entered password replaces openPwd, so Print later
                                        // receives the one that worked rather than _openPassword.
                                        openPwd = frm.SecurePwd;
                                        try
                                        {
                                            reader = null;
                                            reader = new PdfReader(pdfPath, _encoding.GetBytes(openPwd));
                                            break;
                                        }
                                        catch (System.Exception ex)
                                        {
                                            if (ex.Message == "Bad user password")
                                            {
                                                ShowMessage(ERROR_MSG_AT_OPENPASSWORD, true);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Unable to get the open password. Hence printing is cancelled."); }
                                        return;
                                    }
                                }
                            }
                        }
                        if (reader == null)
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Unable to get the reader object. Hence printing is cancelled. "); }
                            return;
                        }
                        //// Check whether the PDF is encrypted and does not allow printing
                        if (reader.IsEncrypted())
                        {
                            // An encrypted file prints only when its permissions allow both full
                            // and degraded printing; if either is missing, the reader is closed
                            // and nothing prints.
                            if (!PdfEncryptor.IsPrintingAllowed(reader.Permissions) || !PdfEncryptor.IsDegradedPrintingAllowed(reader.Permissions))
                            {
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Printing not allowed for this document. "); }
                                reader.Close();
                                return;
                            }
                        }
                        // The page count is read, then the reader is closed before printing so
                        // this method keeps no handle open on the file.
                        var pageCount = reader.NumberOfPages;

                        if (reader != null)
                            reader.Close();

                        reader = null;

                        // The print dialog appears only when DisplayPrintDialog is "1" and
                        // confirmation dialogs are on; otherwise all pages print straight away.
                        if (showPrintDialog == "1")
                        {
                            if (_showOperatorConfirmDialog)
                            {
                                Print(pdfPath, true, pageCount, openPwd);
                            }
                            else
                            {
                                Print(pdfPath, false, pageCount, openPwd);
                            }
                        }
                        else
                        {
                            Print(pdfPath, false, pageCount, openPwd);
                        }
                    }
                }
                else if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: Unable to get document print option from the config file."); }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: PrintPDFDocument :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Prints through PdfPrint, either the range chosen in PrintForm or pages 1 to pageCount.
        /// Print errors are only logged, with the RPC-server-unavailable message logged as the
        /// printer-not-available text; the operator sees no message, and cancelling the dialog
        /// prints nothing.
        /// </summary>
        private void Print(string pdfPath, bool showPrintDialog, int pageCount, string openPwd)
        {
            try
            {
                if (showPrintDialog)
                {
                    if (log.IsDebugEnabled) { log.Debug("AUTO :: Print :: Show print dialog before printing the document."); }
                    PrintForm printFormObj = new PrintForm();
                    printFormObj._caption = _caption;
                    // The dialog opens at the top-left corner of the first screen's working area
                    // and receives the page count for its range.
                    printFormObj.Location = Screen.AllScreens[0].WorkingArea.Location;
                    printFormObj.PageCount = pageCount;
                    DialogResult result = printFormObj.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // FromPage and ToPage come from the dialog; only an OK result prints.
                        PdfPrint printDocObj = new PdfPrint(pdfPath, printFormObj.FromPage, printFormObj.ToPage, openPwd);
                        try
                        {
                            printDocObj.Print();
                        }
                        catch (System.Exception ex)
                        {
                            if (ex.Message == "The RPC server is unavailable")
                            {
                                if (log.IsDebugEnabled) { log.Debug(MSG_PRINTER_NOT_AVAILABLE); }
                            }
                            else
                            {
                                if (log.IsDebugEnabled) { log.Debug(ex.Message); }
                            }
                        }
                    }
                }
                else
                {
                    if (log.IsDebugEnabled) { log.Debug("AUTO :: Print :: Print document without print dialog."); }
                    PdfPrint printDocObj = new PdfPrint(pdfPath, 1, pageCount, openPwd);
                    try
                    {
                        printDocObj.Print();
                    }
                    catch (System.Exception ex)
                    {
                        if (ex.Message == "The RPC server is unavailable")
                        {
                            if (log.IsDebugEnabled) { log.Debug(MSG_PRINTER_NOT_AVAILABLE); }
                        }
                        else
                        {
                            if (log.IsDebugEnabled) { log.Debug(ex.Message); }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: Print :: EXCEPTION = " + ex.Message); }
            }
        }

        #endregion

        #region Thread Invoke methods
        /// <summary>
        /// Called directly on the UI thread or through BeginInvoke from the status setters.
        /// </summary>
        private void EnableConfirmSaveButton()
        {
            btnConfirmSave.Enabled = true;
        }

        /// <summary>
        /// Called for every client message, so Terminate cannot be used once a result exists.
        /// </summary>
        private void DisableTerminateButton()
        {
            btnTerminateSession.Enabled = false;
        }

        /// <summary>
        /// Shows the generic error status and enables Save, marshalling through BeginInvoke when
        /// called off the UI thread. The two queued calls run in order, so the button is enabled
        /// before the caption changes. Without a window handle nothing is shown and only a log
        /// entry is written.
        /// </summary>
        private void SetErrorStatus()
        {
            try
            {
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new InvokeEnableSaveButton(EnableConfirmSaveButton));
                        BeginInvoke(new UpdateFormControls(UpdateControls), ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                    }
                    else
                    {
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                    }
                }
                else if (log.IsDebugEnabled) { log.Debug("AUTO :: SetErrorStatus :: IsHandleCreated false for ERROR!!!!!!!!!!!! "); }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: SetErrorStatus :: EXCEPTION =" + ex.Message); }
            }
        }

        /// <summary>
        /// Same pattern as SetErrorStatus, with the duplicate-key status text.
        /// </summary>
        private void SetDuplicateKeyStatus()
        {
            try
            {
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new InvokeEnableSaveButton(EnableConfirmSaveButton));
                        BeginInvoke(new UpdateFormControls(UpdateControls), ERROR_CAPTION_FOR_BTN, MSG_DUPLICATE_KEY_STATUS);
                    }
                    else
                    {
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_DUPLICATE_KEY_STATUS);
                    }
                }
                else if (log.IsDebugEnabled) { log.Debug("AUTO :: SetDuplicateKeyStatus :: IsHandleCreated false for ERROR!!!!!!!!!!!! "); }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: SetDuplicateKeyStatus :: EXCEPTION =" + ex.Message); }
            }
        }
        /// <summary>
        /// Same pattern with the abort status text; unlike the other two it has no exception
        /// handler of its own.
        /// </summary>
        private void SetSignAbortStatus()
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new InvokeEnableSaveButton(EnableConfirmSaveButton));
                    BeginInvoke(new UpdateFormControls(UpdateControls), ERROR_CAPTION_FOR_BTN, MSG_SIGNABORT_STATUS);
                }
                else
                {
                    EnableConfirmSaveButton();
                    UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_SIGNABORT_STATUS);
                }
            }
            else if (log.IsDebugEnabled) { log.Debug("AUTO :: SetSignAbortStatus :: IsHandleCreated false for ERROR!!!!!!!!!!!! "); }
        }

        /// <summary>
        /// Sets the Save caption and status text, colouring success green and known failures red.
        /// With confirmation dialogs off, the final statuses listed collapse the window through
        /// ResizeAutoConfirmWindow instead, while other statuses such as an expired or terminated
        /// session update the controls normally.
        /// </summary>
        private void UpdateControls(String caption, String status)
        {
            try
            {

                //// if the signing options is selecte as no need for confirmation, form will be closed without showing any confirmation screens
                if (!_showOperatorConfirmDialog)
                {
                    // Comparison is by string value, so a status must be one of these constants to
                    // collapse the window.
                    if (status == MSG_DONE_STATUS || status == MSG_CANCEL_STATUS || status == MSG_SESSIONTIMEOUT_STATUS || status == MSG_ERROR_STATUS || status == MSG_DUPLICATE_KEY_STATUS || status == MSG_SIGNABORT_STATUS)
                    {
                        ResizeAutoConfirmWindow(status);
                    }
                    else
                    {
                        btnConfirmSave.Text = caption;
                        lblSigningProcess.Text = status;

                        // Statuses in neither list, such as MSG_SESSION_TERMINATED, keep the
                        // label's current colour.
                        if (status == MSG_DONE_STATUS)
                        {
                            lblSigningProcess.ForeColor = Color.Green;
                        }
                        else if (status == MSG_CANCEL_STATUS || status == MSG_ERROR_STATUS || status == MSG_PDOCEXPIRED_STATUS || status == MSG_CLIENT_NOT_SUPPORTED || status == MSG_DUPLICATE_KEY_STATUS)
                        {
                            lblSigningProcess.ForeColor = Color.Red;
                        }

                    }
                }
                else
                {
                    // With confirmation dialogs on, the same caption and colour rules apply and
                    // the window is never collapsed.
                    btnConfirmSave.Text = caption;
                    lblSigningProcess.Text = status;

                    if (status == MSG_DONE_STATUS)
                    {
                        lblSigningProcess.ForeColor = Color.Green;
                    }
                    else if (status == MSG_CANCEL_STATUS || status == MSG_ERROR_STATUS || status == MSG_PDOCEXPIRED_STATUS || status == MSG_CLIENT_NOT_SUPPORTED || status == MSG_DUPLICATE_KEY_STATUS)
                    {
                        lblSigningProcess.ForeColor = Color.Red;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateControls :: EXCEPTION =" + ex.Message); }
            }

        }

        /// <summary>
        /// Hides every input and both buttons and shrinks the form by a quarter, leaving only the
        /// status. With a height of 300, integer division makes the form 225, the group box 175,
        /// and moves the label to Y 56.
        /// </summary>
        private void ResizeAutoConfirmWindow(string status)
        {
            try
            {
                grpFieldRequired.Visible = false;
                txtAddDocName.Visible = false;
                lblAddDocName.Visible = false;
                lblTextMaxLength.Visible = false;
                btnConfirmSave.Visible = false;
                btnTerminateSession.Visible = false;
                this.Height = this.Height - (this.Height / 4);
                this.grppDocOriginator.Height = this.Height - 50;

                this.lblSigningProcess.Location = new Point(this.lblSigningProcess.Location.X, this.Height / 4);
                lblSigningProcess.Text = status;
                if (status == MSG_DONE_STATUS)
                {
                    lblSigningProcess.ForeColor = Color.Green;
                    // A done status is replaced by the longer automatic-save message.
                    lblSigningProcess.Text = MSG_DONE_STATUS_AUTO;
                }
                else if (status == MSG_CANCEL_STATUS || status == MSG_ERROR_STATUS)
                {
                    lblSigningProcess.ForeColor = Color.Red;
                }
                else
                {
                    lblSigningProcess.ForeColor = Color.Red;
                }
                // Refresh repaints at once, so the status is visible even while the caller then
                // sleeps on the UI thread before closing.
                this.Refresh();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: ResizeAutoConfirmWindow :: EXCEPTION =" + ex.Message); }
            }
        }
        #endregion

        #region Configuration methods

        /// <summary>
        /// Turns the flat settings map into the naming, date and client-usage fields. Returns false
        /// when the file gave no values or a value fails to convert; in the latter case settings
        /// after TextFldMaxLength are not read and keep their previous values.
        /// </summary>
        private bool LoadConfigurationData()
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: In Loading Configuration data from XML File"); }
                _configValues = ParseConfigurationData();

                if (_configValues != null && _configValues.Count > 0)
                {
                    if (_configValues.ContainsKey("SelectionOption"))
                    {
                        // Only "1" selects standard-name mode; any other present value selects
                        // label mode.
                        if (_configValues["SelectionOption"].ToString() == "1")
                        {
                            _selectionOption = "1";
                            if (_configValues.ContainsKey("StandardDocNameOption"))
                            {
                                // Anything other than "1" means use the configured standard name,
                                // which may still be missing.
                                if (_configValues["StandardDocNameOption"].ToString() == "1")
                                {
                                    _standardDocNameOption = "1";
                                }
                                else
                                {
                                    _standardDocNameOption = "2";
                                    if (_configValues.ContainsKey("StandardDocName"))
                                    {
                                        _stdDocumentName = _configValues["StandardDocName"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // A missing option defaults to "1".
                                _standardDocNameOption = "1";
                            }

                            if (_configValues.ContainsKey("AddOperatorNameOption"))
                            {
                                // "0" turns operator text off entirely; the dependent settings
                                // below are read only for "1".
                                if (_configValues["AddOperatorNameOption"].ToString() == "1")
                                {
                                    _addOperatorNameOption = "1";
                                    if (_configValues.ContainsKey("ShowTextOnFileName"))
                                    {
                                        if (_configValues["ShowTextOnFileName"].ToString() == "1")
                                        {
                                            _showTextOnFileName = "1";
                                        }
                                        else
                                        {
                                            _showTextOnFileName = "2";
                                        }
                                    }

                                    if (_configValues.ContainsKey("PositionInFileName"))
                                    {
                                        if (_configValues["PositionInFileName"].ToString() == "0")
                                        {
                                            _fileNamePosition = "0";
                                        }
                                        else
                                        {
                                            _fileNamePosition = "1";
                                        }
                                    }
                                    if (_configValues.ContainsKey("TextFldMaxLength"))
                                    {
                                        // Convert.ToInt32 throws on non-numeric text such as
                                        // "ten", and the catch then returns false. A blank or
                                        // missing value gives 10.
                                        String val = _configValues["TextFldMaxLength"].ToString();
                                        if (!string.IsNullOrEmpty(val))
                                        {
                                            _maxLength = Convert.ToInt32(val);
                                        }
                                        else
                                        {
                                            _maxLength = 10;
                                        }
                                    }
                                    else
                                    {
                                        _maxLength = 10;
                                    }
                                }
                                else
                                {
                                    _addOperatorNameOption = "0";
                                }

                            }
                            else
                            {
                                // A missing option defaults to "1".
                                _addOperatorNameOption = "1";
                            }

                        }
                        else
                        {
                            // Label mode reads the three captions; a missing key leaves that
                            // caption null, which hides its field.
                            _selectionOption = "2";
                            if (_configValues.ContainsKey("FirstNameLabel"))
                            {
                                _firstNameLabel = _configValues["FirstNameLabel"].ToString();
                            }
                            if (_configValues.ContainsKey("LastNameLabel"))
                            {
                                _lastNameLabel = _configValues["LastNameLabel"].ToString();
                            }
                            if (_configValues.ContainsKey("RoomNumberLabel"))
                            {
                                _roomNumberLabel = _configValues["RoomNumberLabel"].ToString();
                            }
                        }
                    }
                    // Without the key, _appendDateTime keeps whatever value was assigned from
                    // outside.
                    if (_configValues.ContainsKey("AppendDateAndTime"))
                    {
                        if (_configValues["AppendDateAndTime"].ToString() == "1")
                        {
                            _appendDateTime = true;
                        }
                        else
                        {
                            _appendDateTime = false;
                        }
                    }

                    // "1" switches to annotating and renames the Terminate button; a missing key
                    // or any other value means signing.
                    if (_configValues.ContainsKey("ClientUsage"))
                    {
                        if (_configValues["ClientUsage"].ToString() == "1")
                        {
                            _isSigning = false;
                            btnTerminateSession.Text = TER_ANNOT_SESSION;
                        }
                        else
                        {
                            _isSigning = true;
                        }
                    }
                    else
                    {
                        _isSigning = true;
                    }
                }
                else
                {
                    if (log.IsDebugEnabled) { log.Debug("AUTO :: Unable to load the configuration file data"); }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: LoadConfigurationData :: EXCEPTION = " + ex.Message); }
                return false;
            }

        }

        /// <summary>
        /// Flattens the settings file to one level: for each child of the root except
        /// DefaultClient, Clients, Images and DocumentsList, every child element becomes a key
        /// holding its inner text. For example
        /// &lt;Root&gt;&lt;Naming&gt;&lt;SelectionOption&gt;1&lt;/SelectionOption&gt;&lt;/Naming&gt;&lt;/Root&gt;
        /// yields SelectionOption = "1". Returns null if loading fails or a name occurs twice,
        /// since Dictionary.Add throws on a duplicate key.
        /// </summary>
        private Dictionary<string, object> ParseConfigurationData()
        {
            try
            {
                Dictionary<string, object> updatedConfigValues = new Dictionary<string, object>();

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_configurationFilePath);
                XmlElement root = xmlDoc.DocumentElement;
                if (log.IsDebugEnabled) { log.Debug("AUTO :: ParseConfigurationData :: Reading Configuration data from xml file"); }
                if (root != null)
                {
                    foreach (XmlNode childnode in root.ChildNodes)
                    {
                        if ((childnode.Name == "DefaultClient") || (childnode.Name == "Clients") || (childnode.Name == "Images") || (childnode.Name == "DocumentsList"))
                        {
                        }
                        else
                        {
                            foreach (XmlNode childSection in childnode.ChildNodes)
                            {
                                updatedConfigValues.Add(childSection.Name, childSection.InnerText);
                            }
                        }
                    }
                }
                return updatedConfigValues;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: ParseConfigurationData :: EXCEPTION = " + ex.Message); }
                return null;
            }


        }
        #endregion

        #region Client Info
        /// <summary>
        /// Reads the ID through UpdateRegistry; an exception is shown to the operator and returns
        /// null, which Load treats as a missing ID.
        /// </summary>
        private string GetAuthenticationID()
        {
            try
            {

                UpdateRegistry uReg = new UpdateRegistry();
                return uReg.GetAuthenticationID();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                return null;
            }
        }

        /// <summary>
        /// Hooks docReceived before fetching the client list so replies to the coming push have a
        /// handler. Exceptions are only logged and leave _clientInfo as it was, and PushPDF skips
        /// selection when it is null.
        /// </summary>
        private void LoadClientsList()
        {
            try
            {
                _signingClient.docReceived += new DocumentReceived(this.signingClient_DocumentReceived);
                _clientInfo = _signingClient.GetListOfClients(_authID, true);

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: LoadClientsList :: EXCEPTION:" + ex.Message); }
            }
        }

        /// <summary>
        /// Raised by the signing client outside the UI thread. When a handle exists and marshalling
        /// is needed, the arguments go to UpdateDocumentStatus through the form's BeginInvoke, which
        /// runs it on the form's thread without waiting. Without a window handle the event is only
        /// logged and dropped.
        /// </summary>
        private void signingClient_DocumentReceived(object sender, DocReceivedArgs args)
        {
            try
            {
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        UpdateDocumentList updateDocumentList = new UpdateDocumentList(UpdateDocumentStatus);
                        BeginInvoke(updateDocumentList, args.clientIdentifier, args.friendlyName, args.portNumber, args.sentPDFFileName, args.sentTime, args.receivedPDFFilePath, args.receivedParameterFilePath, args.receivedTime, args.docSignedStatus, args.receivedMessage);
                    }
                    else
                    {
                        if (log.IsDebugEnabled) { log.Debug("AUTO :: signingClient_DocumentReceived :: InvokeRequired false."); }
                        // Already on the UI thread, so the status is handled directly.
                        UpdateDocumentStatus(args.clientIdentifier, args.friendlyName, args.portNumber, args.sentPDFFileName, args.sentTime, args.receivedPDFFilePath, args.receivedParameterFilePath, args.receivedTime, args.docSignedStatus, args.receivedMessage);
                    }
                }
                else if (log.IsDebugEnabled) { log.Debug("AUTO :: signingClient_DocumentReceived :: IsHandleCreated is false."); }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: signingClient_DocumentReceived :: EXCEPTION =" + ex.Message); }
            }
        }
        /// <summary>
        /// Handles one client message on the UI thread. Every message disables Terminate and sets
        /// _statusReceived; SIGNSUCCESS records the returned file and acknowledges it, the receipt
        /// messages finish the save, and the failure messages show their status and, with
        /// confirmation dialogs off, close after two seconds with _saveClicked set so FormClosing
        /// does no cleanup.
        /// </summary>
        private void UpdateDocumentStatus(string clientIdentifier, string friendlyName, string portNumber, string sentPDFFileName, string sentTime, string receivedPDFPath, string receivedParameterFilePath, string receivedTime, string docSignedStatus, string receivedMessage)
        {
            try
            {


                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Client identifier = " + clientIdentifier); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Port number = " + portNumber); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Sent PDF file name = " + sentPDFFileName); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: PDF send time = " + sentTime); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: PDF file path = " + receivedPDFPath); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: parameter file path = " + receivedParameterFilePath); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: PDF received time = " + receivedTime); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: PDF document signed status = " + docSignedStatus); }
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Received Message = " + receivedMessage); }
                DisableTerminateButton();
                _statusReceived = true;
                // Stored for every message so FormClosing can find the output folder even when no
                // save follows.
                _friendlyName = friendlyName;
                switch (receivedMessage)
                {
                    // Success: keep the returned paths, tell the client the document was accepted,
                    // and show the done status with the Confirm Save caption. Save stays disabled
                    // here; the receipt messages either enable it or save on their own.
                    case "SIGNSUCCESS":

                        _receivedPDFPath = receivedPDFPath;
                        _sentPDFFileName = sentPDFFileName;
                        if (_signingClient != null)
                        {
                            // The acknowledgement is addressed by the identifier and port in the
                            // message. A non-numeric port makes Convert.ToInt32 throw, the outer
                            // catch logs it, and the status update below is skipped.
                            ClientInfo client = new ClientInfo();
                            client.ClientIdentifier = clientIdentifier;
                            client.PortNumber = System.Convert.ToInt32(portNumber);
                            _signingClient.SelectClient(client);
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Before sending accepted status to the Client " + clientIdentifier + " for SIGNSUCCESS"); }
                            // A failed acknowledgement is only logged; the done status is still
                            // shown.
                            if (!_signingClient.SetDocReceiptStatus(_authID, DocReceiptStatus.Accepted))
                            {
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus ::  " + _signingClient.ErrorCode); }
                            }
                        }
                        // The control update is queued through the form's BeginInvoke and runs
                        // once this handler returns.
                        BeginInvoke(new UpdateFormControls(UpdateControls), CONFIRMSAVE_CAPTION_FOR_BTN, MSG_DONE_STATUS);
                        break;
                    case "SIGNCANCELLED":
                        // The UI thread waits three seconds before showing the cancel status, and
                        // two more before closing when confirmation dialogs are off.
                        Thread.Sleep(3000);
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_CANCEL_STATUS);
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }

                        break;
                    case "SIGNERROR":
                        // Called on the UI thread here, so SetErrorStatus updates directly and a
                        // collapsed window is painted by Refresh before the two-second wait.
                        SetErrorStatus();
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "PDOCEXPIRED":
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_PDOCEXPIRED_STATUS);
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "SIGNINGTERMINATED":
                        EnableConfirmSaveButton();
                        // MSG_SESSION_TERMINATED is not in UpdateControls' collapse list, so even
                        // without confirmation dialogs the normal layout shows it before closing.
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_SESSION_TERMINATED);
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "SIGNINGTIMEDOUT":
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_SESSIONTIMEOUT_STATUS);
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "DUPLICATEKEY":
                        SetDuplicateKeyStatus();
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "SIGNABORT":
                        SetSignAbortStatus();
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    case "COMMUNICATIONERROR":
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                        if (!_showOperatorConfirmDialog)
                        {
                            Thread.Sleep(2000);
                            _saveClicked = true;
                            Close();
                        }
                        break;
                    // After a two-second wait: without confirmation dialogs the files are renamed
                    // and printed and the form closes; with them, Save is enabled unless
                    // FormClosing has already discarded the files.
                    case "RECEIPTRECEIVEDFAILED":
                        Thread.Sleep(2000);
                        if (!_showOperatorConfirmDialog)
                        {
                            // Nothing was typed in this path, so the name comes from the standard
                            // name or the sent file name, plus any date-time suffix.
                            string pdfPath = UpdateReceivedPDFFile(sentPDFFileName, friendlyName);
                            if (string.IsNullOrEmpty(pdfPath))
                            {
                                _saveClicked = true;
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Unable to update the file name received from Client."); }
                                Close();
                                return;
                            }
                            //// copy temporary and then print the document
                            var printingPath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(pdfPath) + Environment.TickCount.ToString() + ".tmp";
                            File.Copy(pdfPath, printingPath, true);
                            Thread.Sleep(200);

                            PrintPDFDocument(printingPath, _openPassword);
                            Thread.Sleep(200);
                            _saveClicked = true;
                            Close();
                        }
                        else
                        {
                            // _isClosed means the operator closed the form after the result and
                            // the files are already deleted, so it closes instead of offering
                            // Save.
                            if (_isClosed)
                            {
                                _saveClicked = true;
                                Close();
                                return;
                            }
                            EnableConfirmSaveButton();
                        }
                        break;
                    // Same handling as RECEIPTRECEIVEDFAILED.
                    case "RECEIPTRECEIVEDSUCCESS":
                        Thread.Sleep(2000);
                        if (!_showOperatorConfirmDialog)
                        {
                            string pdfPath = UpdateReceivedPDFFile(sentPDFFileName, friendlyName);
                            if (string.IsNullOrEmpty(pdfPath))
                            {
                                _saveClicked = true;
                                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Unable to update the file name received from Client."); }
                                Close();
                                return;
                            }
                            //// copy temporary and then print the document
                            var printingPath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(pdfPath) + Environment.TickCount.ToString() + ".tmp";
                            File.Copy(pdfPath, printingPath, true);
                            Thread.Sleep(200);

                            PrintPDFDocument(printingPath, _openPassword);
                            Thread.Sleep(200);
                            _saveClicked = true;
                            Close();
                        }
                        else
                        {
                            if (_isClosed)
                            {
                                _saveClicked = true;
                                Close();
                                return;
                            }
                            EnableConfirmSaveButton();
                        }
                        break;
                    default:
                        // Unknown codes show the generic error but never close the form on their
                        // own.
                        if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: Unknown message type received = " + receivedMessage); }
                        EnableConfirmSaveButton();
                        UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                        break;
                }

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: UpdateDocumentStatus :: EXCEPTION:" + ex.Message); }
            }
        }

        private void CloseForm()
        {
            Close();
        }

        /// <summary>
        /// Maps a client error code to operator text in an error box. ERRSTARTCONNECTION and
        /// CLIENTNOTAVAILABLE share the not-available text, and an unknown code is shown as the raw
        /// code.
        /// </summary>
        private void DisplayErrorMessage(String ErrorCode)
        {
            try
            {
                switch (ErrorCode)
                {
                    case "ERRDATACONSTRUCTION":
                        ShowMessage(MSG_DATA_CONSTRUCT_ERROR, true);
                        break;
                    case "ERRSTARTCONNECTION":
                        ShowMessage(MSG_CLIENT_NOT_AVAILABLE, true);
                        break;
                    case "ERRMSGNULL":
                        ShowMessage(MSG_ERR_MSG_NULL, true);
                        break;
                    case "ERRAUTHFAILED":
                        ShowMessage(MSG_ERR_AUTH_FAIL, true);
                        break;
                    case "ANOTHERTRANSRUNNING":
                        ShowMessage(MSG_ANOTHER_TRANS_RUNNING, true);
                        break;
                    case "PUSHPDFFAIL":
                        ShowMessage(MSG_PUSH_PDF_FAIL, true);
                        break;
                    case "SIGNSESSIONNOTRUNNING":
                        ShowMessage(MSG_TER_SIGNING_SESSION_NOT_RUNNING, true);
                        break;
                    case "TERMINATESIGNINGSESSIONFAIL":
                        ShowMessage(MSG_TER_SIGNING_SESSION_FAIL, true);
                        break;
                    case "CLIENTBUSY":
                        ShowMessage(MSG_CLIENT_BUSY, true);
                        break;
                    case "CLIENTNOTAVAILABLE":
                        ShowMessage(MSG_CLIENT_NOT_AVAILABLE, true);
                        break;
                    case "CLIENTNOTSUPPORTED":
                        ShowMessage(MSG_CLIENT_NOT_SUPPORTED, true);
                        break;
                    default:
                        ShowMessage(ErrorCode, true);
                        break;

                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO ORIGINATOR :: DisplayErrorMessage :: EXCEPTION =" + ex.Message); }
            }
        }

        /// <summary>
        /// Selects the target client, copies the source PDF and the default parameter file into the
        /// Input folder, and hands them to the client through _signingClient.PushPDF for signing or
        /// annotating. On success the source PDF, and the field-definition XML when configured, are
        /// deleted and true is returned.
        /// </summary>
        private bool PushPDF()
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: In PushPDF"); }
                String AppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The parameter file is always
                // <CommonApplicationData>\<_productMode>\DefaultParam.xml; if it is missing the
                // copy below throws and the push fails.
                AppDataPath = AppDataPath + "\\" + _productMode + "\\DefaultParam.xml";
                if (_clientInfo != null)
                {
                    foreach (ClientInfo client in _clientInfo)
                    {
                        if (client != null)
                        {
                            if (client.ClientIdentifier == _client)
                            {
                                _signingClient.SelectClient(client);
                                break;
                            }
                        }
                    }
                }

                var AppInputPath = GetApplicationPath();
                if (!Directory.Exists(AppInputPath))
                {
                    Directory.CreateDirectory(AppInputPath);
                }
                // Both copies share the source base name, e.g. Lease.pdf gives Input\Lease.pdf and
                // Input\Lease_param.xml; the copies overwrite files left from an earlier run.
                var sourcepdfName = Path.GetFileNameWithoutExtension(_pdfFilePath);
                var destPdfPath = AppInputPath + "\\" + sourcepdfName + ".pdf";
                var destParamPath = AppInputPath + "\\" + sourcepdfName + "_param.xml";

                File.Copy(_pdfFilePath, destPdfPath, true);
                File.Copy(AppDataPath, destParamPath, true);

                // The client object gets the copy paths, not the source path, so the source can be
                // deleted after the push.
                Thread.Sleep(1000);
                _signingClient.ParameterFilePath = destParamPath;
                _signingClient.PDFFilePath = destPdfPath;
                if (_isSigning)
                {
                    _signingClient.ClientAction = ClientActionType.Signing;
                }
                else
                {
                    _signingClient.ClientAction = ClientActionType.Annotating;
                }
                // This is the client's push call; the failure branch below reads its ErrorCode.
                if (_signingClient.PushPDF(_authID))
                {
                    //// Display document pushed message.
                    if (log.IsDebugEnabled) { log.Debug("AUTO :: Successfully pushed the PDF to the Client."); }
                    lblSigningProcess.Text = MSG_DOC_PUSHED;
                    //// delete the PDF from source folder
                    if (File.Exists(_pdfFilePath))
                    {
                        // Attributes are reset to Normal first because File.Delete throws on a
                        // read-only file.
                        File.SetAttributes(_pdfFilePath, FileAttributes.Normal);
                        File.Delete(_pdfFilePath);
                    }

                    //// for Auto Fields Insert changes
                    //// required if xml is not added to the file (_chkFldDefPath==false)
                    if (_enableAutoSignInsert && !_chkFldDefPath && File.Exists(_xmlfilePath))
                    {
                        var attribs = File.GetAttributes(_xmlfilePath);
                        // Make the file RW
                        if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            File.SetAttributes(_xmlfilePath, attribs & ~FileAttributes.ReadOnly);
                        }
                        File.Delete(_xmlfilePath);
                    }
                    return true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_signingClient.ErrorCode))
                    {
                        // A busy client returns at once, before the cleanup at the end, so the
                        // source PDF is kept.
                        if (_signingClient.ErrorCode == "CLIENTBUSY")
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PushPDF failed as the selected client is busy."); }
                            lblSigningProcess.Text = MSG_CLIENT_BUSY;
                            btnConfirmSave.Text = ERROR_CAPTION_FOR_BTN;
                            return false;
                        }
                        else if (_signingClient.ErrorCode == "CLIENTNOTSUPPORTED")
                        {
                            // Unsupported client and push failure also show a message box; these
                            // and any other code fall through to delete the source PDF and return
                            // false.
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PushPDF failed as the client is not supported."); }
                            DisplayErrorMessage(_signingClient.ErrorCode);
                            lblSigningProcess.Text = MSG_CLIENT_NOT_SUPPORTED;
                            btnConfirmSave.Text = ERROR_CAPTION_FOR_BTN;
                        }
                        else if (_signingClient.ErrorCode == "PUSHPDFFAIL")
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: Received PUSHPDFFAIL from client."); }
                            DisplayErrorMessage(_signingClient.ErrorCode);
                            lblSigningProcess.Text = "push pdf failed";
                            btnConfirmSave.Text = ERROR_CAPTION_FOR_BTN;
                        }
                        else
                        {
                            if (log.IsDebugEnabled) { log.Debug("AUTO :: PushPDF failed and the ErrorCode is  = " + _signingClient.ErrorCode); }
                            lblSigningProcess.Text = "Error is push pdf";
                            btnConfirmSave.Text = ERROR_CAPTION_FOR_BTN;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("AUTO :: PushPDF :: EXCEPTION:" + ex.Message); }
            }
            // Reached after exceptions and after any failure other than a busy client: the source
            // PDF is deleted.
            if (File.Exists(_pdfFilePath))
            {
                File.SetAttributes(_pdfFilePath, FileAttributes.Normal);
                File.Delete(_pdfFilePath);
            }
            return false;
        }
        #endregion

        #region Message Box
        //// shows the message on top of the originator window
        void ShowMessage(string message, bool isError)
        {
            // Error boxes get the error icon and others the information icon, both owned by this
            // window; any exception from showing the box is swallowed so callers carry on.
            try
            {
                if (isError)
                    MessageBox.Show(this, message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(this, message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch { }
        }
        #endregion
    }
}
