/*
 * Runs a Windows Forms originator that sends PDF documents to signing clients and follows each one
 * to its outcome. Load reads a shared XML configuration file, fills a recent-documents list and a
 * client list whose item text ends in a status suffix, and can start a timer that re-polls the
 * clients. A push checks the inputs, builds an output name, copies the PDF and a parameter
 * template to an input folder, may insert signature fields, and then calls the signing client.
 * Replies come back through an event marshalled to the UI thread, which recolours the matching
 * history row and files the returned document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using log4net;
using System.Reflection;
using iTextSharp.text.pdf;
using Topaz.pDocProServerSDK;

using pDocAutoFieldsInsert;
using pDocProAutomaticOriginator;

namespace pDocProOriginatorDemo
{
    public partial class frmOriginator1 : Form
    {

        #region Constructor

        /// <summary>
        /// The constructor only builds path strings. Nothing is read from disk until the form
        /// loads.
        /// </summary>
        public frmOriginator1()
        {
            // Designer controls are created first. The path fields below do not depend on them,
            // but every later handler reads both.
            InitializeComponent();

            // This is the default storage folder written into a new configuration file. It sits
            // under the user's Documents folder, while every other path sits under the
            // machine-wide ProgramData folder.
            _storagePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\pDoc Pro App Server\\";
            // The Browse dialog opens here by default. CreateConfigurationFile writes this value
            // as SelectionFolderPath, and btnDocBrowse_Click reads it back from that key rather
            // than from this field.
            _selectionFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\";
            // This value is written as InputFolderPath in a new configuration. The push handler
            // copies files to the Input folder returned by GetApplicationPath, which is a
            // different folder from this one.
            _inputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Monitor\\";

            // This path is seeded as Originator1DefaultDocPath in a new configuration file.
            // LoadDocumentsList adds it to the document list whenever the saved list is empty, and
            // then saves it, so it stays in the list on later loads.
            _defaultDocPathforOriginator1 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\Sample Health History Form.pdf";
            // This path is written as Originator2DefaultDocPath when CreateConfigurationFile
            // builds a new file. The path string is built the same way as the Originator 1 default
            // above.
            _defaultDocPathforOriginator2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\Sample Insurance Selection Form.pdf";

            // LoadConfigurationData, GetDefaultClient and the document-list methods all read and
            // rewrite this one XML file, so its element layout must stay in step with
            // CreateConfigurationFile.
            _configurationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\ConfigurationData.xml";
        }

        #endregion Constructor

        #region Variables

        /// <summary>
        /// One log4net logger is named after this form's type. Every debug call below is wrapped in
        /// IsDebugEnabled, so the concatenated message strings are built only when debug logging is
        /// switched on.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These are the texts shown to the user, through ShowMessage directly or through
        /// DisplayErrorMessage, which maps the signing client's error codes onto several of them. A
        /// code with no mapping is shown as raw text.
        /// </summary>
        private const string MSG_CLIENT_BUSY = "Connection with the selected client could not be established since the client is busy.";
        private const string MSG_CLIENT_NOT_AVAILABLE = "Connection with the selected client could not be established since the client is not available.";
        private const string MSG_DATA_CONSTRUCT_ERROR = "An error occurred while preparing the data to be sent to the client. Please try again.";
        private const string MSG_ERR_MSG_NULL = "Unable to receive a response from the selected client. Please try again.";
        private const string MSG_ERR_AUTH_FAIL = "The authentication identifier supplied does not match with the client authentication identifier.";
        private const string MSG_PUSH_PDF_FAIL = "An error occurred while trying to push the selected document to the selected client. Please try again.";
        private const string MSG_ANOTHER_TRANS_RUNNING = "Another transaction is running on the selected client. Cannot proceed.";
        private const string MSG_TER_SIGNING_SESSION_NOT_RUNNING = "Could not terminate the session as there is no active session on the selected client.";
        private const string MSG_TER_SIGNING_SESSION_FAIL = "An error occurred while trying to terminate the session on the selected client. Please try again.";
        private const string MSG_TER_SIGNING_SESSION_SUCCESS = "Client session has been terminated successfully.";
        /// <summary>
        /// The '~' test runs only when a file is added through Browse. Paths that are already saved
        /// in the configuration are not checked again at push time.
        /// </summary>
        private const string MSG_DOCUMENT_NAME_SPECIAL_CHAR = "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.";
        private const string MSG_CLIENT_SELECT_NULL = "Select the client from the list and try again.";
        private const string MSG_DOCUMENT_SELECT_NULL = "Select the document from the list and try again.";
        private const string MSG_NOT_EXIST_DOCUMENT_PATH = "Unable to locate the selected PDF file.";
        private const string MSG_NOT_EXIST_PARAMETER_FILE = "Unable to locate the default parameter file. Please make sure that the file named DefaultParam.xml file exists in ProgramData\\pDoc Pro App Server folder.";
        private const string MSG_SELECT_ENTRY_ERROR = "Please select an entry in the Documents History to confirm.";
        private const string MSG_TER_SIGNING_SESSION = "This operation will terminate the current active session on the client. Continue?";
        /// <summary>
        /// The 12 MB stated here must stay in step with _maxDocumentSize. Both Browse and push
        /// compare the file length against that field.
        /// </summary>
        private const string MSG_DOCUMENT_FILE_SIZE_EXCEED = "The size of the selected document exceeds the maximum allowed size of 12 MB.";        
        private const string MSG_TEXT_LENGTH_SIZE_EXCEED = "The length of the text field exceeds its maximum limit.";
        private const string MSG_FIELDREQ_MISSING = "A required field is empty. Please enter text to proceed.";
        /// <summary>
        /// These suffixes are appended to the client list text. The starred forms mark the client
        /// named in System/DefaultClient. Other code looks for the '*' with Contains('*') to decide
        /// which form to rewrite, so the star must stay the last character.
        /// </summary>
        private const string CLIENT_STATUS_AVAILABLE = " (Available)";
        private const string CLIENT_STATUS_BUSY = " (Busy)";
        private const string CLIENT_STATUS_NOTAVAILABLE = " (Not available)";
        /// <summary>
        /// UpdateClientStatus builds the starred form by adding "*" after a plain suffix. The plain
        /// and starred constants must therefore keep differing only by that final star, or the two
        /// ways of building the text would disagree.
        /// </summary>
        private const string CLIENT_AUTO_STATUS_AVAILABLE = " (Available)*";
        private const string CLIENT_AUTO_STATUS_BUSY = " (Busy)*";
        private const string CLIENT_AUTO_STATUS_NOTAVAILABLE = " (Not available)*";
        /// <summary>
        /// FormClosing shows this text only when at least one history row still has an in-progress
        /// colour. A history that is empty or fully finished closes without asking.
        /// </summary>
        private const string MSG_CLOSE_DOCLIST = "Closing the Originator will delete all entries in the Documents History and terminate active sessions that are in progress. Do you wish to continue?";
        private const string MSG_DOCUMENT_READONLY = "The selected PDF file is read-only. Cannot proceed. Remove the read-only attributes and try again.";
        private const string MSG_DOCUMENT_HIDDEN = "The selected PDF file is hidden. Cannot Proceed. Remove the hidden attributes and try again.";
        /// <summary>
        /// btnConfirm_Click asks this before it writes each checked row to the activity log and
        /// removes it. Answering No leaves the rows and their check marks unchanged.
        /// </summary>
        private const string MSG_DELETE_DOCUMENTS = "Do you want to remove the document(s) from list?";
        /// <summary>
        /// This question is used when DocumentPrintOption is "2". PrintPDFDocument returns without
        /// printing when the answer is No.
        /// </summary>
        private const string MSG_ASK_BEFORE_PRINT = "Print a copy of the completed document?";
        private const string MSG_PRINTER_NOT_AVAILABLE = "Document cannot be printed as the selected printer is not available.";
        /// <summary>
        /// Load shows this text and closes the form when GetAuthenticationID returns null or an
        /// empty string, before any client is contacted.
        /// </summary>
        private const string MSG_AUTHID_FAILED = "Could not read the Authentication ID from the pDoc Pro App Server registry. Cannot proceed.";
        /// <summary>
        /// The password loops in PrintPDFDocument and CheckForSecurityAttributes show this text
        /// after each rejected password and then open the password dialog again.
        /// </summary>
        private const string ERROR_MSG_AT_OPENPASSWORD = "The password provided is incorrect. Please provide correct password and try again.";        
        private const string MSG_CLIENT_NOT_SUPPORTED = "The selected client does not support 'Annotating' the PDF document.";
        /// <summary>
        /// This text is asked only when AppendDateAndTime is off and a PDF with the target name
        /// already exists in the folder of the received file. With timestamps on, names are made
        /// unique instead.
        /// </summary>
        private const string MSG_FILEOVERWRITE = "File with the specified name already exists in the storage folder specified in the pDoc Pro App Administrator. Do you want to overwrite it?";
        /// <summary>
        /// Push shows this when field insertion fails and the field adder gives no error message of
        /// its own.
        /// </summary>
        private const string MSG_UNEXPECTED_ERROR = "Unable to process the transaction. If this issue persists, please contact technical support.";
        private const string MSG_OPEN_PWD_INVALID = "The password provided is incorrect. Please provide correct password and try again.";        
        /// <summary>
        /// CheckForSecurityAttributes shows this when the certification level is not zero. The push
        /// then stops after the temporary copy was made but before any field is added to it.
        /// </summary>
        private const string MSG_DOCUMENT_CERTIFIED = "Cannot add signature fields as the selected PDF file is certified.";
        private const string MSG_DOCUMENT_SECURED = "Cannot add signature fields as the selected PDF file is secured.";
        /// <summary>
        /// This caption is used for every message box raised by the form and is also set as the
        /// form title at load.
        /// </summary>
        private const string CAPTION = "pDoc Pro App Manual Originator";
        /// <summary>
        /// LoadUniqueIdentifiers builds its path from this folder name. Other paths in the form
        /// spell the same folder out as a literal, so a rename must change both.
        /// </summary>
        private const string FOLDER_NAME = "pDoc Pro App Server";
        /// <summary>
        /// This value is the XML namespace of every element in the activity log. Appending looks up
        /// the root with GetElementsByTagName in this namespace, so the value must match what
        /// earlier entries were written with.
        /// </summary>
        private const string PROJECT_LINK = "http://www.vendor.example/pDocProAppServer";
        private const string FILE_EXISTS = "App Administrator";

        /// <summary>
        /// LoadClientsList creates this object and attaches the docReceived handler to it. Handlers
        /// that find it null create a new instance without that handler. Each call addresses
        /// whichever client was last passed to SelectClient, so a call must be preceded by
        /// SelectClient for the intended client.
        /// </summary>
        private SigningClient _signingClient;
        /// <summary>
        /// This array comes from GetListOfClients and is replaced on every ping tick. Entries can
        /// be null, so every loop over it tests for null before reading an entry.
        /// </summary>
        private ClientInfo[] _clientInfo;
        /// <summary>
        /// The ID is read once at load and is passed to every status, push, terminate and receipt
        /// call made through the signing client.
        /// </summary>
        private string _authID;
        private string _configurationFilePath;
        private string _storagePath;
        private string _inputFolderPath;
        private string _selectionFolderPath;
        private string _defaultDocPathforOriginator1;
        private string _defaultDocPathforOriginator2;
        /// <summary>
        /// "1" keeps the PDF's own file name as the base of the output name. "2" uses
        /// _stdDocumentName instead, but only when that name is non-empty.
        /// </summary>
        private string _standardDocNameOption;
        /// <summary>
        /// "1" shows the added-text box under the document list and lets its text join the output
        /// name. "0" hides the box and ignores it.
        /// </summary>
        private string _addOperatorNameOption;
        /// <summary>
        /// "1" makes the added text required and "2" keeps it optional. Both values still apply the
        /// _maxLength limit at push time.
        /// </summary>
        private string _showTextOnFileName;
        /// <summary>
        /// "0" puts the added text after the base name and "1" puts it before. Example: base
        /// "Intake" and text "Ann" give "Intake-Ann" or "Ann-Intake".
        /// </summary>
        private string _fileNamePosition;
        /// <summary>
        /// The labels configured for option "2". An empty label hides its field in
        /// SetSelectionOptions and skips the required-field check for it at push time.
        /// </summary>
        private string _firstNameLabel;
        private string _lastNameLabel;
        private string _roomNumberLabel;
        /// <summary>
        /// These hold the values last typed in the option "2" fields. A push overwrites each one
        /// whose label is configured, and the others stay null.
        /// </summary>
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        /// <summary>
        /// StandardDocName from the configuration. It is read only when StandardDocNameOption is
        /// not "1".
        /// </summary>
        private string _stdDocumentName;
        /// <summary>
        /// This holds the stored path of the last accepted signed PDF. UpdateDocSignedList sets it
        /// on SIGNSUCCESS, and a later receipt message prints a copy of that file.
        /// </summary>
        private string _updatedReceivedFileName;        
        /// <summary>
        /// This comes from TextFldMaxLength and defaults to 10. SetSelectionOptions applies it as
        /// the text box MaxLength, and push uses it as a limit. A value of 0 turns off the check
        /// and also keeps the text out of the output name.
        /// </summary>
        private int _maxLength;
        /// <summary>
        /// A flat map from element name to element text, built by ParseConfigurationData. It is
        /// null when parsing failed, so every reader tests for null before looking up a key.
        /// </summary>
        private Dictionary<string, object> _configValues;
        /// <summary>
        /// This encoding turns a typed open password into bytes for PdfReader in PrintPDFDocument.
        /// It is created during Load, after the lists are filled.
        /// </summary>
        private ASCIIEncoding _encoding;
        /// <summary>
        /// This flag comes from AddSignaturefields. When it is true, push tries to add signature
        /// fields to the temporary copy before sending it.
        /// </summary>
        private bool _enableAutoSignInsert;
        /// <summary>
        /// This flag comes from AppendDateAndTime. It chooses between a timestamp suffix and an
        /// overwrite prompt when a signed file is renamed.
        /// </summary>
        private bool _appendDateTime;
        /// <summary>
        /// This is the folder searched for definition files that are matched by a file-name
        /// fragment when no definition file sits beside the PDF.
        /// </summary>
        private string _fieldDefinitionFolderPath;
        /// <summary>
        /// The right-click menu of the client list holds a single item. The click handler compares
        /// the clicked item with _refreshClientStatus to know what was chosen.
        /// </summary>
        private ContextMenuStrip _contextMnuStrip;
        private ToolStripItem _refreshClientStatus;

        /// <summary>
        /// This map is filled by LoadUniqueIdentifiers before each prefix lookup. Keys are
        /// file-name fragments and values are field definition file names.
        /// </summary>
        public static Dictionary<string, string> _uniqueIdentifiers = null;

        #endregion Variables

        #region Eventhandlers

        /// <summary>
        /// Load order matters. The configuration must be parsed before the document list, because
        /// the list reads DisplayDocFullPathForOriginator1. The authentication ID must be read
        /// before LoadClientsList, because every status call passes it.
        /// </summary>
        private void frmOriginator_Load(object sender, EventArgs e)
        {
            // Every exception in the steps below is only logged, so the form can still open with a
            // partly loaded state, for example with no clients listed.
            try
            {
                this.Text = CAPTION;
                // This call creates the configuration file with defaults when it is absent, then
                // fills _configValues and the naming and usage option fields.
                LoadConfigurationData();
                // The saved list is shown newest first. When it is empty, the configured default
                // document is added to the list box and saved.
                LoadDocumentsList();
                _authID = GetAuthenticationID();
                _contextMnuStrip = new ContextMenuStrip();
                _refreshClientStatus = _contextMnuStrip.Items.Add("Refresh Client Status");
                // lstClients_MouseClick shows this menu only for a right click inside the focused
                // item's bounds.
                _contextMnuStrip.ItemClicked += new ToolStripItemClickedEventHandler(_contextMnuStrip_ItemClicked);

                // Without an authentication ID no client call can succeed, so the form closes
                // before any client is contacted.
                if (string.IsNullOrEmpty(_authID))
                {
                    ShowMessage(MSG_AUTHID_FAILED, true);
                    this.Close();
                    return;
                }
                // LoadClientsList asks every client for its status one at a time, so the wait form
                // stays up until the whole list is built.
                Cursor = Cursors.WaitCursor;
                // The wait form is shown and repainted before the client poll starts, because
                // LoadClientsList runs on the UI thread and holds it until every client has
                // answered.
                frmWait frmwait = new frmWait();

                frmwait.Show();
                frmwait.Refresh();
                LoadClientsList();
                frmwait.Close();

                // SetSelectionOptions moves controls and shrinks the form height. It must run once
                // only, after the lists exist, or the height reductions add up.
                SetSelectionOptions();

                Cursor = Cursors.Default;

                // With no history rows at load, select all and confirm start disabled.
                // UpdateSignedDocumentsList enables select all once a push adds a row.
                if (lvwDocuments.Items.Count == 0)
                {
                    chkboxSelectAll.Enabled = false;
                    btnConfirm.Enabled = false;
                }
                else
                {
                    chkboxSelectAll.Enabled = true;
                }

                // This encoding is used when a typed password is turned into bytes for reopening a
                // protected PDF at print time.
                _encoding = new ASCIIEncoding();

                // LoadClientsList has already re-enabled these buttons, so this check disables
                // them again when no client was listed. CheckClientStatus enables them later when
                // it adds the first client to an empty list.
                if (lstClients.Items.Count == 0)
                {
                    btnPushDoc.Enabled = false;
                    btnTerminateSession.Enabled = false;
                }
                else
                {
                    btnPushDoc.Enabled = true;
                    btnTerminateSession.Enabled = true;
                }

                #region Ping Time

                // PingTime is entered in minutes. For example, 5 gives 5 * 60000 = 300000 ms. A
                // value of 0 or an empty value falls back to 600000 ms, which is 10 minutes. If
                // the CheckPingTime key is missing, the timer keeps its designer state, which is
                // disabled. A non-numeric value throws and is caught by the outer handler, so the
                // rest of Load is skipped.
                if (_configValues != null && _configValues.ContainsKey("CheckPingTime"))
                {
                    // Only the exact text "1" enables the timer. Any other value, including "0" or
                    // an empty string, disables it even if the designer had enabled it.
                    if (_configValues["CheckPingTime"].ToString() == "1")
                    {
                        if (_configValues.ContainsKey("PingTime"))
                        {
                            // PingTime is read only when CheckPingTime is "1". When the key is
                            // absent, the timer keeps its designer state.
                            string pingTime = _configValues["PingTime"].ToString();

                            if (!string.IsNullOrEmpty(pingTime))
                            {
                                int time = Convert.ToInt32(pingTime);

                                // A value of 0 would give a zero interval, so it is replaced by
                                // the same 10-minute default used for an empty value.
                                if (time != 0)
                                {
                                    PingTime.Interval = time * 60000;
                                    PingTime.Enabled = true;
                                }
                                else
                                {
                                    PingTime.Interval = 600000;
                                    PingTime.Enabled = true;
                                }
                            }
                            else
                            {
                                PingTime.Interval = 600000;
                                PingTime.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        PingTime.Enabled = false;
                    }
                }

                #endregion Ping Time

                // When full paths are shown, the document list box shows a horizontal scroll bar.
                // On systems where that bar is taller than the 17 pixels assumed by the layout,
                // the list is grown by the bar height, and every control below it and the form
                // itself are pushed down by the same amount.
                if (_displayFullPath)
                {
                    if (SystemInformation.HorizontalScrollBarHeight > 17)
                    {
                        lstDocuments.Height = lstDocuments.Height + SystemInformation.HorizontalScrollBarHeight;

                        lblTextAddDocName.Location = new Point(lblTextAddDocName.Location.X, (lblTextAddDocName.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        txtAddDocName.Location = new Point(txtAddDocName.Location.X, (txtAddDocName.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lblSelectClient.Location = new Point(lblSelectClient.Location.X, (lblSelectClient.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lstClients.Location = new Point(lstClients.Location.X, (lstClients.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        grpClientUsage.Location = new Point(grpClientUsage.Location.X, (grpClientUsage.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lblTextMaxLength.Location = new Point(lblTextMaxLength.Location.X, (lblTextMaxLength.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lblAutoClientStatus.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        grpFieldRequired.Location = new Point(grpFieldRequired.Location.X, (grpFieldRequired.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        btnPushDoc.Location = new Point(btnPushDoc.Location.X, (btnPushDoc.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (btnTerminateSession.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (lblDocumentsBeingSigned.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        btnConfirm.Location = new Point(btnConfirm.Location.X, (btnConfirm.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (chkboxSelectAll.Location.Y + SystemInformation.HorizontalScrollBarHeight));
                        lvwDocuments.Location = new Point(lvwDocuments.Location.X, (lvwDocuments.Location.Y + SystemInformation.HorizontalScrollBarHeight));

                        this.Height += SystemInformation.HorizontalScrollBarHeight;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: frmOriginator_Load :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Refreshes the status text and colour of the selected client only. The client is looked
        /// up by the identifier parsed from its list text.
        /// </summary>
        void _contextMnuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // These are filled from the matching ClientInfo below. When no entry matches,
            // friendlyName stays empty and the text is rebuilt as the bare identifier with its
            // suffix.
            string friendlyName = string.Empty;
            bool isdefaultClient = false;

            if (e.ClickedItem == _refreshClientStatus)
            {
                if (_signingClient == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: Refresh Client Status :: SigningClient object is empty. Hence created new SigningClient object and proceed.");
                    }
                    _signingClient = new SigningClient();
                }
                // The context menu is shown only when the right click lands on an item, but
                // SelectedItems[0] still assumes a selection. With none, this throws.
                string selClient = GetClientName(lstClients.SelectedItems[0].Text);
                
                // The first ClientInfo whose identifier equals the one parsed from the item text
                // is selected, so the status call that follows goes to that client.
                foreach (ClientInfo _client in _clientInfo)
                {
                    if (_client != null && _client.ClientIdentifier == selClient)
                    {
                        // The star is decided from the configured default client here, not from
                        // the existing text as in other handlers.
                        if (_client.ClientIdentifier == _defaultClient)
                        {
                            isdefaultClient = true;
                        }
                        friendlyName = _client.FriendlyName;
                        _signingClient.SelectClient(_client);
                        break;
                    }
                }

                // A status other than the three handled below leaves the item's text and colour
                // unchanged.
                ClientStatus clientStatus = _signingClient.GetClientStatus(_authID);

                // Example: friendly name "Desk" and identifier "PC1" on the default client give
                // "Desk (PC1) (Available)*" in black. The same client when not the default gives
                // "Desk (PC1) (Available)".
                if (clientStatus == ClientStatus.Available)
                {
                    if (isdefaultClient)
                    {
                        if (!string.IsNullOrEmpty(friendlyName))
                        {
                            lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_AVAILABLE;
                        }
                    }
                    else if (!string.IsNullOrEmpty(friendlyName))
                    {
                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_AVAILABLE;
                    }
                    else
                    {
                        lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_AVAILABLE;
                    }
                    // Black marks available, red marks not available, and grey marks busy.
                    // CheckClientBusyStatus treats only grey as possibly busy, so these three
                    // colours must stay consistent across all handlers.
                    lstClients.SelectedItems[0].ForeColor = Color.Black;
                }
                else if (clientStatus == ClientStatus.NotAvailable)
                {
                    if (isdefaultClient)
                    {
                        if (!string.IsNullOrEmpty(friendlyName))
                        {
                            lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                        }
                    }
                    else if (!string.IsNullOrEmpty(friendlyName))
                    {
                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_NOTAVAILABLE;
                    }
                    else
                    {
                        lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_NOTAVAILABLE;
                    }
                    lstClients.SelectedItems[0].ForeColor = Color.Red;
                }
                else if (clientStatus == ClientStatus.Busy)
                {
                    if (isdefaultClient)
                    {
                        if (!string.IsNullOrEmpty(friendlyName))
                        {
                            lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_BUSY;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_BUSY;
                        }
                    }
                    else if (!string.IsNullOrEmpty(friendlyName))
                    {
                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_BUSY;
                    }
                    else
                    {
                        lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_BUSY;
                    }
                    lstClients.SelectedItems[0].ForeColor = Color.Gray;
                }
            }

        }

        /// <summary>
        /// Rows whose background is not yellow, green or red are sessions still in progress. Only
        /// those prompt the user and are terminated on close.
        /// </summary>
        private void frmOriginator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // count holds the number of in-progress rows. Only a non-zero count leads to the
                // confirmation prompt.
                int count = 0;
                // With an empty history there is nothing to terminate, so the form closes without
                // asking.
                if (lvwDocuments.Items.Count > 0)
                {
                    foreach (ListViewItem item in lvwDocuments.Items)
                    {
                        // Yellow (255,255,102) and green (113,212,69) are set for a received
                        // signed document, according to docSignedStatus "0" and "1". Red
                        // (243,78,78) is set for every failure, cancel or error outcome. These
                        // three colours are the only record of a row's state, so they must match
                        // UpdateDocSignedList exactly.
                        if (item.BackColor != Color.FromArgb(255, 255, 102) && item.BackColor != Color.FromArgb(113, 212, 69) && item.BackColor != Color.FromArgb(243, 78, 78))
                        {
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        DialogResult dialogresult = MessageBox.Show(MSG_CLOSE_DOCLIST, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (dialogresult == DialogResult.Yes)
                        {
                            foreach (ListViewItem item in lvwDocuments.Items)
                            {
                                if (item.BackColor != Color.FromArgb(255, 255, 102) && item.BackColor != Color.FromArgb(113, 212, 69) && item.BackColor != Color.FromArgb(243, 78, 78))
                                {
                                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;

                                    if (subItems.Count > 0)
                                    {
                                        // Column 1 holds "friendly (identifier)" or the bare
                                        // identifier. GetClientName reduces either form to the
                                        // identifier used to match ClientInfo.
                                        string clientIdentifier = GetClientName(subItems[1].Text);

                                        if (string.IsNullOrEmpty(clientIdentifier))
                                        {
                                            if (log.IsDebugEnabled)
                                            {
                                                log.Debug("ORIGINATOR :: formClosing :: Unable to retrieve the client name from the list");
                                            }
                                            // This return leaves the close unaffected. The
                                            // remaining in-progress rows are skipped and the form
                                            // still closes.
                                            return;
                                        }

                                        // The session is ended for the first ClientInfo whose
                                        // identifier matches. A row whose client is no longer in
                                        // _clientInfo is passed over without a termination call.
                                        foreach (ClientInfo clientInfo in _clientInfo)
                                        {
                                            if (clientInfo != null && clientInfo.ClientIdentifier == clientIdentifier)
                                            {
                                                _signingClient.SelectClient(clientInfo);

                                                // If one termination fails, the message is shown and
                                                // the method returns. Later rows are not terminated,
                                                // and the close goes ahead because Cancel is not
                                                // set.
                                                bool docterminated = _signingClient.TerminateSigningSession(_authID);

                                                if (docterminated)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    ShowMessage(_signingClient.ErrorCode, true);

                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Choosing No keeps the form open and leaves every session running.
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Adds a chosen PDF to the top of the recent-documents list and saves that list to the
        /// configuration file. The list holds at most 25 entries, and the oldest is dropped when a
        /// new one arrives at the limit.
        /// </summary>
        private void btnDocBrowse_Click(object sender, EventArgs e)
        {
            // Every failure in this handler, from the dialog, the file checks or the XML writes,
            // is shown to the user as the raw exception text.
            try
            {
                string selectionFolderPath = string.Empty;
                if (_configValues != null && _configValues.ContainsKey("SelectionFolderPath"))
                {
                    selectionFolderPath = _configValues["SelectionFolderPath"].ToString();
                }

                OpenFileDialog openfiledialog = new OpenFileDialog();
                // Only .pdf files are offered in the dialog. The extension is not checked again
                // after a file is chosen.
                openfiledialog.Filter = "PDF Files|*.pdf";
                openfiledialog.Title = "Select a file";
                // If SelectionFolderPath is empty, GetFullPath throws on the empty string. The
                // catch below then shows the exception text and no dialog opens.
                openfiledialog.InitialDirectory = Path.GetFullPath(selectionFolderPath);
                DialogResult dialogResult = openfiledialog.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    FileInfo fi = new FileInfo(openfiledialog.FileName);

                    // The check is ">=". A file of exactly 12582912 bytes (12 * 1024 * 1024) is
                    // already rejected.
                    if (fi.Length >= _maxDocumentSize)
                    {
                        ShowMessage(MSG_DOCUMENT_FILE_SIZE_EXCEED, true);
                        return;
                    }

                    // FileInfo.IsReadOnly is tested when the file is added. Hidden files are
                    // refused only later, at push time.
                    if (fi.IsReadOnly)
                    {
                        ShowMessage(MSG_DOCUMENT_READONLY, true);
                        return;
                    }

                    // The list is reloaded from the configuration file so that the duplicate test
                    // and the 25-entry limit work on what is actually saved, not only on what the
                    // list box shows.
                    _lstItems = GetDocuments();

                    // The name without extension is what the '~' test runs on, so a '~' in a
                    // folder name does not block the file.
                    string fileName = Path.GetFileNameWithoutExtension(openfiledialog.FileName);

                    // A '~' in the file name is refused before the document is added to the list.
                    if (fileName.Contains("~"))
                    {
                        ShowMessage(MSG_DOCUMENT_NAME_SPECIAL_CHAR, false);
                        return;
                    }

                    // The first entry is added at the end and later entries are inserted at index
                    // 0, so the newest file is always shown first.
                    if (lstDocuments.Items.Count == 0)
                    {
                        // With full paths on, the list shows the whole path. Otherwise it shows
                        // only the name without extension. In both cases itemValue keeps the full
                        // path that push later reads.
                        if (_displayFullPath)
                        {
                            pListBoxItem listBoxItem = new pListBoxItem();
                            listBoxItem.itemText = openfiledialog.FileName;
                            listBoxItem.itemValue = openfiledialog.FileName;
                            lstDocuments.Items.Add(listBoxItem);
                        }
                        else
                        {
                            string filename = Path.GetFileNameWithoutExtension(openfiledialog.FileName);
                            pListBoxItem listBoxItem = new pListBoxItem();
                            listBoxItem.itemText = filename;
                            listBoxItem.itemValue = openfiledialog.FileName;
                            lstDocuments.Items.Add(listBoxItem);
                        }

                        // Key and value are both the full path. UpdateDocumentsList writes only
                        // the key into the XML, and GetDocuments copies each saved path into both
                        // fields.
                        string updatedFilename = openfiledialog.FileName;
                        _lstItems.Add(new KeyValuePair<string, string>(updatedFilename, openfiledialog.FileName));

                        // UpdateDocumentsList appends every path that is not yet present as a new
                        // Document element and saves the file.
                        UpdateDocumentsList(_lstItems);

                        lstDocuments.SelectedIndex = 0;
                    }

                    else
                    {
                        if (_lstItems != null)
                        {
                            foreach (KeyValuePair<string, string> item in _lstItems)
                            {
                                // Duplicates are detected by exact, case-sensitive comparison of
                                // the full path.
                                if (openfiledialog.FileName == item.Key)
                                {
                                    ShowMessage("The PDF document with path " + openfiledialog.FileName + " already exists in the document list.", false);

                                    return;
                                }
                            }

                            // The two branches test different collections, _lstItems.Count and
                            // lstDocuments.Items.Count. They are meant to stay the same length,
                            // and with exactly 25 entries the second branch evicts the last one.
                            if (_lstItems.Count < 25)
                            {
                                // The display rule is the same as for the first entry. Only the
                                // insertion point differs, so the newest file appears at the top.
                                if (_displayFullPath)
                                {
                                    pListBoxItem listBoxItem = new pListBoxItem();
                                    listBoxItem.itemText = openfiledialog.FileName;
                                    listBoxItem.itemValue = openfiledialog.FileName;
                                    lstDocuments.Items.Insert(0, listBoxItem);
                                }
                                else
                                {
                                    string filename = Path.GetFileNameWithoutExtension(openfiledialog.FileName);
                                    pListBoxItem listBoxItem = new pListBoxItem();
                                    listBoxItem.itemText = filename;
                                    listBoxItem.itemValue = openfiledialog.FileName;
                                    lstDocuments.Items.Insert(0, listBoxItem);
                                }

                                string updatedFilename = openfiledialog.FileName;
                                _lstItems.Insert(0, new KeyValuePair<string, string>(updatedFilename, openfiledialog.FileName));

                                // The XML gains the new path as its last child, so the file keeps
                                // the oldest entry first while the in-memory list keeps the newest
                                // first. GetDocuments reverses the order when it reads.
                                UpdateDocumentsList(_lstItems);

                                lstDocuments.SelectedIndex = 0;
                            }
                            else if (lstDocuments.Items.Count >= 25)
                            {
                                // The oldest entry is dropped from both the in-memory list and the
                                // list box before the new path is inserted. UpdateMaxDocumentsList
                                // then removes the first XML child, which is the oldest saved
                                // entry.
                                _lstItems.RemoveAt(_lstItems.Count - 1);
                                string updatedFilename = openfiledialog.FileName;
                                _lstItems.Insert(0, new KeyValuePair<string, string>(updatedFilename, openfiledialog.FileName));
                                lstDocuments.Items.RemoveAt(lstDocuments.Items.Count - 1);

                                if (_displayFullPath)
                                {
                                    pListBoxItem listBoxItem = new pListBoxItem();
                                    listBoxItem.itemText = openfiledialog.FileName;
                                    listBoxItem.itemValue = openfiledialog.FileName;
                                    lstDocuments.Items.Insert(0, listBoxItem);
                                }
                                else
                                {
                                    string filename = Path.GetFileNameWithoutExtension(openfiledialog.FileName);
                                    pListBoxItem listBoxItem = new pListBoxItem();
                                    listBoxItem.itemText = filename;
                                    listBoxItem.itemValue = openfiledialog.FileName;
                                    lstDocuments.Items.Insert(0, listBoxItem);
                                }

                                // Example: with 25 saved paths, the new path is appended as the
                                // 26th child and the first child is removed, so the saved list
                                // stays at 25 entries.
                                UpdateMaxDocumentsList(_lstItems);

                                lstDocuments.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Checks for availability of changes list change and client busy status. 
        /// If all the checks are passed the document and paramater file is copied to temporary path.
        /// Pushes documents to the client to start the signing session.
        /// </summary>
        private void btnPushDoc_Click(object sender, EventArgs e)
        {
            // An exception at any step ends the push and shows its message. Steps already done,
            // such as the file copies or cleared text fields, are not undone.
            try
            {
                string name = string.Empty;
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: in PushDoc");
                }

                // addDocName is filled only for option "1" with added text enabled. It stays empty
                // otherwise, and an empty value adds nothing to the name.
                string addDocName = string.Empty;

                #region Textbox Checks
                // Option "1" uses an optional text added to a standard or original name. Option
                // "2" uses up to three labelled fields. A field is required only when its label is
                // configured.
                if (_selectionOption == "1")
                {
                    #region Originator 1

                    if (_addOperatorNameOption == "1")
                    {
                        // The trimmed text is the value that is length-checked and joined into the
                        // output name. Leading and trailing spaces never reach the file name.
                        addDocName = txtAddDocName.Text.Trim();

                        // ShowTextOnFileName "1" makes the text mandatory. "2" keeps it optional
                        // but still length-checked.
                        if (_showTextOnFileName == "1")
                        {
                            if (string.IsNullOrEmpty(txtAddDocName.Text.Trim()))
                            {
                                ShowMessage(MSG_FIELDREQ_MISSING, true);
                                return;
                            }
                        }

                        if ((_showTextOnFileName == "1" || _showTextOnFileName == "2"))
                        {
                            // A _maxLength of 0 turns off the length check. It also stops the text
                            // being added to the name further down.
                            if (_maxLength > 0 && addDocName.Length > _maxLength)
                            {   
                                ShowMessage(MSG_TEXT_LENGTH_SIZE_EXCEED, true);
                                return;
                            }
                        }
                    }

                    #endregion Originator 1
                }
                else if (_selectionOption == "2")
                {
                    #region Originator 2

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

                    #endregion Originator 2
                }
                #endregion Textbox Checks

                // The client and document checks come after the text checks, so a missing
                // selection is reported only once the name fields pass.
                if (lstClients.SelectedItems.Count == 0)
                {
                    ShowMessage(MSG_CLIENT_SELECT_NULL, false);
                    return;
                }

                if (lstDocuments.SelectedItem == null)
                {
                    ShowMessage(MSG_DOCUMENT_SELECT_NULL, false);
                    return;
                }

                // itemValue holds the full path even when the list box shows only the file name.
                pListBoxItem lstboxitem = lstDocuments.SelectedItem as pListBoxItem;
                string docPath = lstboxitem.itemValue;
                // A missing file also clears the client selection, so the user must pick a client
                // again after choosing another document.
                if (!File.Exists(docPath))
                {
                    ShowMessage(MSG_NOT_EXIST_DOCUMENT_PATH, false);
                    lstClients.SelectedItems.Clear();
                    return;
                }
                else
                {
                    // Read-only and hidden files are refused here, even if they were accepted
                    // earlier through Browse, because their attributes may have changed since.
                    bool isFileReadOnly = (File.GetAttributes(docPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

                    if (isFileReadOnly)
                    {
                        ShowMessage(MSG_DOCUMENT_READONLY, false);
                        lstDocuments.SelectedItems.Clear();
                        return;
                    }
                }

                bool isFileHidden = (File.GetAttributes(docPath) & FileAttributes.Hidden) == FileAttributes.Hidden;

                if (isFileHidden)
                {
                    ShowMessage(MSG_DOCUMENT_HIDDEN, false);
                    lstDocuments.SelectedItems.Clear();
                    return;
                }

                FileInfo fi = new FileInfo(docPath);

                // The size is checked again here because the file may have grown since it was
                // added through Browse.
                if (fi.Length >= _maxDocumentSize)
                {
                    ShowMessage(MSG_DOCUMENT_FILE_SIZE_EXCEED, true);
                    return;
                }

                // DefaultParam.xml is the parameter template sent with every document. It is
                // copied beside the PDF as <name>_param.xml.
                string paramPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                paramPath += "\\pDoc Pro App Server\\DefaultParam.xml";
                if (!File.Exists(paramPath))
                {
                    ShowMessage(MSG_NOT_EXIST_PARAMETER_FILE, false);
                    lstClients.SelectedItems.Clear();
                    return;
                }

                // A grey client counts as busy only if a row still in progress names it. See
                // CheckClientBusyStatus.
                bool isClientBusyToSend = CheckClientBusyStatus();

                // A busy client has its selection hidden and deselected before the message is
                // shown, which leaves the same state as the end of a normal push.
                if (isClientBusyToSend)
                {
                    lstClients.HideSelection = true;
                    lstClients.SelectedItems[0].Selected = false;
                    lstClients.Invalidate();
                    lstClients.Update();
                    lstClients.Refresh();

                    DisplayErrorMessage("CLIENTBUSY");

                    return;
                }

                // This instance is created only when LoadClientsList never ran to that point. An
                // instance made here has no docReceived handler attached.
                if (_signingClient == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: PushDoc :: SigningClient object is empty. Hence created new SigningClient object and proceed.");
                    }
                    _signingClient = new SigningClient();
                }

                // The selection is shown again explicitly because HideSelection was set to true at
                // the end of the previous push.
                lstClients.Focus();
                lstClients.HideSelection = false;
                lstClients.SelectedItems[0].Selected = true;
                lstClients.Invalidate();
                lstClients.Update();
                lstClients.Refresh();
                Cursor.Current = Cursors.WaitCursor;

                // Example: the item text "Desk (PC1) (Busy)*" reduces to "PC1". An empty result
                // ends the push without a message, with only a log entry.
                string selClient = GetClientName(lstClients.SelectedItems[0].Text);

                if (string.IsNullOrEmpty(selClient))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: PushDoc :: Unable to retrieve client name from the list.");
                    }
                    return;
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: PushDoc :: Set file name according to the options selected.");
                }

                // This name is kept in column 4 of the history row. It later becomes the stored
                // file name for a signed document.
                string updatedFileName = string.Empty;
                if (_selectionOption == "1")
                {
                    // Standard name option "2" with an empty StandardDocName falls back to the
                    // PDF's own name, the same result as option "1".
                    if (_standardDocNameOption == "2")
                    {
                        if (!string.IsNullOrEmpty(_stdDocumentName))
                        {
                            updatedFileName = _stdDocumentName;
                        }
                        else
                        {
                            updatedFileName = Path.GetFileNameWithoutExtension(docPath);
                        }
                    }
                    else
                    {
                        updatedFileName = Path.GetFileNameWithoutExtension(docPath);
                    }

                    // Example: a standard name "Intake" with the text "Room12" gives
                    // "Intake-Room12" at position "0" and "Room12-Intake" at position "1". When
                    // _maxLength is 0, the original file name replaces even the standard name.
                    if (_addOperatorNameOption == "1")
                    {
                        if (_maxLength > 0)
                        {
                            if (!string.IsNullOrEmpty(addDocName))
                            {
                                if (_fileNamePosition == "0")
                                {
                                    updatedFileName = updatedFileName + "-" + addDocName;
                                }
                                else if (_fileNamePosition == "1")
                                {
                                    updatedFileName = addDocName + "-" + updatedFileName;
                                }
                                // The added text is cleared only when it was joined into the name.
                                // When the box was empty, there is nothing to clear.
                                txtAddDocName.Text = string.Empty;
                            }
                        }
                        else
                        {
                            updatedFileName = Path.GetFileNameWithoutExtension(docPath);
                        }
                    }
                }
                else if (_selectionOption == "2")
                {
                    string fileName = string.Empty;
                    // Only five of the possible field combinations are joined. For example, first
                    // "Ann", last "Lee", room "4" gives "Ann-Lee-4". A last name entered on its
                    // own matches no branch, so the original file name is used.
                    if (!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        fileName = _firstName + "-" + _lastName + "-" + _roomNumber;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber))
                    {
                        fileName = _firstName + "-" + _lastName;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber))
                    {
                        fileName = _firstName;
                    }
                    else if (string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        fileName = _lastName + "-" + _roomNumber;
                    }
                    else if (!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber))
                    {
                        fileName = _firstName + "-" + _roomNumber;
                    }

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        updatedFileName = fileName;
                    }
                    else
                    {
                        updatedFileName = Path.GetFileNameWithoutExtension(docPath);
                    }
                    // The fields are cleared before the push is attempted. A failed push therefore
                    // needs them typed again.
                    txtFirstName.Text = string.Empty;
                    txtLastName.Text = string.Empty;
                    txtRoomNumber.Text = string.Empty;                    
                }
                else
                {
                    updatedFileName = Path.GetFileNameWithoutExtension(docPath);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: PushDoc :: Before getting client information");
                }

                // Get the Client Info from the Client Display name from ClientInfo array
                foreach (ClientInfo clientInfo in _clientInfo)
                {
                    // name stays empty when no entry matches. Later client text is then rebuilt
                    // without a friendly name, and the history row shows the bare identifier.
                    if (clientInfo != null && clientInfo.ClientIdentifier == selClient)
                    {
                        name = clientInfo.FriendlyName;
                        _signingClient.SelectClient(clientInfo);
                        break;
                    }
                }

                #region Copying files to Temp

                // The copies go to ProgramData\pDoc Pro App Server\Input under the source file
                // name. A second push of a file with the same name overwrites the earlier copy.
                string tempFilePath = GetApplicationPath();

                if (!Directory.Exists(tempFilePath))
                {
                    Directory.CreateDirectory(tempFilePath);
                }

                // The copies keep the source file's base name, not updatedFileName. The chosen
                // name is applied only when the signed file comes back.
                string sFileName = Path.GetFileNameWithoutExtension(docPath);

                string tempPdfFilePath = tempFilePath + "\\" + sFileName + ".pdf";

                string tempParamFilePath = tempFilePath + "\\" + sFileName + "_param.xml";
                // The PDF is copied before the parameter file. Both copies overwrite any earlier
                // files with the same names in the Input folder.
                File.Copy(docPath, tempPdfFilePath, true);
                File.Copy(paramPath, tempParamFilePath, true);

                // These two properties tell PushPDF which files to send, so they must be set
                // before PushPDF is called.
                _signingClient.ParameterFilePath = tempParamFilePath;
                _signingClient.PDFFilePath = tempPdfFilePath;

                #endregion Copying files to Temp

                string action = string.Empty;

                // Load sets one of the two radio buttons from ClientUsage. The action text stored
                // in the history row matches the action sent to the client.
                if (rdoSigning.Checked)
                {
                    _signingClient.ClientAction = ClientActionType.Signing;
                    action = "Signing";
                }
                else
                {
                    _signingClient.ClientAction = ClientActionType.Annotating;
                    action = "Annotating";
                }
                

                #region Auto Sig Insert

                // Fields are added only when the client reports as available, so a busy or absent
                // client is refused before the PDF is modified.
                if (_enableAutoSignInsert)
                {
                    ClientStatus clientStatus = _signingClient.GetClientStatus(_authID);
                    if (clientStatus == ClientStatus.Available)
                    {
                        #region Auto signature insert
                        
                        #region Check to add from XML and compile fields
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Before adding signature field:" + DateTime.Now);
                        }
                        // The definition file is looked for first beside the source PDF, with the
                        // same base name and an .XML extension. Example: C:\Forms\Intake.pdf looks
                        // for C:\Forms\Intake.XML.
                        string defFolderPath = Path.GetDirectoryName(docPath) + "\\";
                        string fieldDefinitionFilePath = defFolderPath + sFileName + ".XML";
                        // The folder passed to the field adder is the Input folder that holds the
                        // temporary copy, so any files it writes stay beside that copy.
                        string tempFolderPath = Path.GetDirectoryName(tempPdfFilePath) + "\\";
                        
                        if (!File.Exists(fieldDefinitionFilePath))
                        {
                            // The code waits one second and checks again once, in case the
                            // definition file is still being written.
                            Thread.Sleep(1000); //Wait for one second if file not available at first time
                        }

                        if (!File.Exists(fieldDefinitionFilePath))
                        {
                            #region Add field using Prefix
                            
                            // The map is rebuilt from disk on every push that needs it, so changes
                            // to the identifiers file take effect without restarting the form.
                            LoadUniqueIdentifiers();

                            Dictionary<string, string> identifiers = _uniqueIdentifiers;

                            // The match is a case-insensitive substring test on the file name.
                            // When several keys match, the first in dictionary order wins.
                            List<KeyValuePair<string, string>> matches = identifiers.Where(
                                i => sFileName.ToUpper().Contains(i.Key.ToUpper())).ToList();

                            // Where clauses never return null, so the decision rests on Count. An
                            // empty identifiers map gives no matches.
                            if (matches != null && matches.Count > 0)
                            {
                                // Example: a PDF named "ER-Intake-2" matches the key "intake",
                                // because both sides are upper-cased before the substring test.
                                // The mapped file name is then looked up in
                                // _fieldDefinitionFolderPath.
                                fieldDefinitionFilePath = _fieldDefinitionFolderPath + "\\" + matches[0].Value;
                            }
                            // With no match, fieldDefinitionFilePath still points at the missing file
                            // beside the PDF. The test fails and the document is pushed without
                            // added fields.
                            if (File.Exists(fieldDefinitionFilePath))
                            {
                                //Check for signatures
                                if (!CheckForSecurityAttributes(docPath))
                                {
                                    // CheckForSecurityAttributes has already shown a message, or
                                    // the user cancelled the password prompt. In either case
                                    // nothing is pushed.
                                    return;
                                }
                                // The security check runs before this object is created, and it
                                // also sets _openPassword, which the field adder uses to open a
                                // protected copy.
                                AddFieldsToPDF _addField = new AddFieldsToPDF();

                                // Fields are written into the temporary copy, never into the
                                // source document.
                                if (!_addField.AddFieldToPDF(tempPdfFilePath, fieldDefinitionFilePath, tempFolderPath, _openPassword))
                                {
                                    if (!string.IsNullOrEmpty(_addField.logMessage))
                                    {
                                        LogSkippedFlds(_addField.logMessage);
                                    }
                                    else
                                    {
                                        if (log.IsDebugEnabled)
                                        {
                                            log.Debug(@"Unable add the signature fields to selected PDF document");
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(_addField.ErrorMessage))
                                    {
                                        ShowMessage(_addField.ErrorMessage, false);
                                    }
                                    else
                                    {
                                        ShowMessage(MSG_UNEXPECTED_ERROR, false);
                                    }
                                    return;
                                }

                                // fldAddFailMsg lists fields that could not be placed, while the
                                // call as a whole still succeeded.
                                if (!string.IsNullOrEmpty(_addField.fldAddFailMsg))
                                {
                                    LogSkippedFlds(_addField.fldAddFailMsg);
                                }
                                // Partial success still continues to the push. Fields that could
                                // not be added are only logged.
                                _listSignatureProperties = _addField._SignatureFieldsList;
                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug(@"Could not find  field definition file in specified path");
                                }
                            }
                            #endregion Add field using Prefix
                        }
                        else //To read field details from file
                        {
                            //Check for signatures
                            if (!CheckForSecurityAttributes(docPath))
                            {
                                return;
                            }
                            AddFieldsToPDF _addField = new AddFieldsToPDF();

                            if (!_addField.AddFieldToPDF(tempPdfFilePath, fieldDefinitionFilePath, tempFolderPath, _openPassword))
                            {
                                if (!string.IsNullOrEmpty(_addField.logMessage))
                                {
                                    LogSkippedFlds(_addField.logMessage);
                                }
                                if (!string.IsNullOrEmpty(_addField.ErrorMessage))
                                {
                                    ShowMessage(_addField.ErrorMessage, false);
                                }
                                else
                                {
                                    ShowMessage(MSG_UNEXPECTED_ERROR, false);
                                }

                                return;
                            }
                            _listSignatureProperties = _addField._SignatureFieldsList;

                            if (!string.IsNullOrEmpty(_addField.fldAddFailMsg))
                            {
                                LogSkippedFlds(_addField.fldAddFailMsg);
                            }
                        }

                        #endregion Check to add from XML and compile fields

                        #endregion Auto Signature Insert                        
                    }
                    else if (clientStatus == ClientStatus.NotAvailable)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + "ERRSTARTCONNECTION ");
                        }

                        // A message text is passed here instead of an error code. It matches no
                        // case in DisplayErrorMessage and is shown unchanged through the default
                        // branch.
                        DisplayErrorMessage(MSG_CLIENT_NOT_AVAILABLE);
                        return;
                    }
                    else if (clientStatus == ClientStatus.Busy)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + "CLIENTBUSY ");
                        }

                        DisplayErrorMessage(MSG_CLIENT_BUSY);
                        return;
                    }
                }
                #endregion Auto Sig Insert

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: PushDoc :: Before calling PushPDF");
                }

                // Call SigningClient.PushPDF to push the pdf to the client for signing
                if (_signingClient.PushPDF(_authID))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: PushDoc :: Successfully pushed the PDF to the Client.");
                    }

                    // This must run before the selection is cleared below, because it reads the
                    // selected client's text.
                    UpdateSignedDocumentsList(docPath, name, _signingClient.SendingTime, updatedFileName, action);

                    // The existing '*' decides which suffix form is used, so the default-client
                    // mark is kept across status changes.
                    if (lstClients.SelectedItems[0].Text.Contains('*'))
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_AUTO_STATUS_BUSY;
                        }                        
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_BUSY;
                        }
                    }
                    else if (!string.IsNullOrEmpty(name))
                    {
                        lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_STATUS_BUSY;
                    }
                    else
                    {
                        lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_BUSY;
                    }
                    // Grey marks the client as busy until a reply, a terminate or a ping tick
                    // changes it. CheckClientBusyStatus then uses the in-progress rows to decide
                    // whether the grey is current.
                    lstClients.SelectedItems[0].ForeColor = Color.Gray;
                }
                else
                {
                    // The error code decides the state shown afterwards. A busy client goes grey,
                    // a push failure or unsupported action leaves it black and available, and any
                    // other code marks it red as not available.
                    if (_signingClient.ErrorCode == "CLIENTBUSY")
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + _signingClient.ErrorCode);
                        }

                        DisplayErrorMessage(_signingClient.ErrorCode);

                        // The same star rule as after a successful push decides which suffix form
                        // is written.
                        if (lstClients.SelectedItems[0].Text.Contains('*'))
                        {
                            if (!string.IsNullOrEmpty(name))
                            {
                                lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_AUTO_STATUS_BUSY;
                            }                            
                            else
                            {
                                lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_BUSY;
                            }
                        }
                        else if (!string.IsNullOrEmpty(name))
                        {
                            lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_STATUS_BUSY;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_BUSY;
                        }
                        lstClients.SelectedItems[0].ForeColor = Color.Gray;
                    }
                    else if (_signingClient.ErrorCode == "PUSHPDFFAIL")
                    {
                        // A push failure keeps the client shown as available, because the client
                        // was reached but the document was not delivered.
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + _signingClient.ErrorCode);
                        }
                        DisplayErrorMessage(_signingClient.ErrorCode);

                        if (lstClients.SelectedItems[0].Text.Contains('*'))
                        {
                            if (!string.IsNullOrEmpty(name))
                            {
                                lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                            }                            
                            else
                            {
                                lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_AVAILABLE;
                            }
                        }
                        else if (!string.IsNullOrEmpty(name))
                        {
                            lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_STATUS_AVAILABLE;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_AVAILABLE;
                        }
                        lstClients.SelectedItems[0].ForeColor = Color.Black;
                    }
                    else if (_signingClient.ErrorCode == "CLIENTNOTSUPPORTED")
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + _signingClient.ErrorCode);
                        }

                        DisplayErrorMessage(_signingClient.ErrorCode);

                        if (lstClients.SelectedItems[0].Text.Contains('*'))
                        {
                            if (!string.IsNullOrEmpty(name))
                            {
                                lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                            }
                            else
                            {
                                lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_AVAILABLE;
                            }
                        }
                        else if (!string.IsNullOrEmpty(name))
                        {
                            lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_STATUS_AVAILABLE;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_AVAILABLE;
                        }
                        lstClients.SelectedItems[0].ForeColor = Color.Black;
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: PushDoc :: PushPDF failed and the ErrorCode is  = " + _signingClient.ErrorCode);
                        }

                        DisplayErrorMessage(_signingClient.ErrorCode);

                        if (lstClients.SelectedItems[0].Text.Contains('*'))
                        {
                            if (!string.IsNullOrEmpty(name))
                            {
                                lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                            }
                            else
                            {
                                lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                            }
                        }
                        else if (!string.IsNullOrEmpty(name))
                        {
                            lstClients.SelectedItems[0].Text = name + " (" + selClient + ")" + CLIENT_STATUS_NOTAVAILABLE;
                        }
                        else
                        {
                            lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_NOTAVAILABLE;
                        }
                        lstClients.SelectedItems[0].ForeColor = Color.Red;
                    }
                }
                // The selection is dropped so the next push must pick a client again.
                lstClients.HideSelection = true;
                lstClients.SelectedItems[0].Selected = false;
                lstClients.Invalidate();
                lstClients.Update();
                lstClients.Refresh();
                Cursor.Current = Cursors.Default;

                // Set to default after push pdf
                lstClients.SelectedItems.Clear();

                // Select all is enabled again because the history may have gained a row. The
                // confirm button keeps its previous state.
                if (lvwDocuments.Items.Count > 0)
                {
                    chkboxSelectAll.Enabled = true;
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: Out PushDoc");
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: PushDoc :: EXCEPTION = " + ex.Message);
                }

                ShowMessage(ex.Message, true);
            }
        }

        void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {

        }

        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {

        }

        /// <summary>
        /// Event that is raised when the client signed document is received.
        /// Updates the documents list on the main thread of the application.
        /// </summary>
        void signingClient_DocumentReceived(object sender, DocReceivedArgs args)
        {
            // BeginInvoke queues UpdateDocSignedList on the form's UI thread and returns at once,
            // so the event source is not held while the row is updated. The arguments must follow
            // the UpdateDocumentList delegate's parameter order.
            this.BeginInvoke(new UpdateDocumentList(UpdateDocSignedList), args.clientIdentifier, args.friendlyName, args.portNumber, args.sentPDFFileName, args.sentTime, args.receivedPDFFilePath, args.receivedParameterFilePath, args.receivedTime, args.docSignedStatus, args.receivedMessage);
        }

        /// <summary>
        /// Select all checks only rows that have a final colour, meaning signed or failed. Rows
        /// still in progress cannot be confirmed.
        /// </summary>
        private void chkboxSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking select all marks only finished rows. Confirm is enabled only when at
                // least one finished row exists.
                if (chkboxSelectAll.Checked)
                {
                    foreach (ListViewItem item in lvwDocuments.Items)
                    {
                        if (item.BackColor != Color.FromArgb(255, 255, 102) && item.BackColor != Color.FromArgb(113, 212, 69) && item.BackColor != Color.FromArgb(243, 78, 78))
                        {
                            item.Checked = false;
                        }
                        else
                        {
                            item.Checked = true;
                        }
                    }

                    // CheckedItems reflects the new check states, so the count decides whether
                    // confirm can be used.
                    ListView.CheckedListViewItemCollection checkItems = lvwDocuments.CheckedItems;

                    if (checkItems.Count > 0)
                    {
                        btnConfirm.Enabled = true;
                    }
                    else
                    {
                        btnConfirm.Enabled = false;
                    }
                }
                else
                {
                    foreach (ListViewItem item in lvwDocuments.Items)
                    {
                        item.Checked = false;
                    }

                    btnConfirm.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: chkboxSelectAll :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Each checked row is written to the daily activity log and then removed. If logging
        /// throws for anything other than an XmlException, the catch below stops the loop part way.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwDocuments.Items.Count > 0)
                {
                    ListView.CheckedListViewItemCollection checkItems = lvwDocuments.CheckedItems;

                    if (checkItems.Count > 0)
                    {
                        DialogResult dialogresult = MessageBox.Show(MSG_DELETE_DOCUMENTS, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogresult == DialogResult.Yes)
                        {
                            foreach (ListViewItem item in checkItems)
                            {
                                // Type "Confirm" is logged with the row's first three columns. The
                                // data array is ignored when an item is given.
                                WriteActivityLogFile(item, "Confirm", null);
                                item.Remove();
                            }

                            // Confirm stays disabled until a row is checked again.
                            btnConfirm.Enabled = false;

                            // Select all stays enabled only while at least one finished row
                            // remains.
                            int count = 0;
                            foreach (ListViewItem item in lvwDocuments.Items)
                            {
                                if (item.BackColor == Color.FromArgb(255, 255, 102) || item.BackColor == Color.FromArgb(113, 212, 69) || item.BackColor == Color.FromArgb(243, 78, 78))
                                {
                                    count = 1;
                                }
                            }

                            if (count > 0)
                            {
                                chkboxSelectAll.Checked = false;
                                chkboxSelectAll.Enabled = true;
                            }
                            else
                            {
                                chkboxSelectAll.Checked = false;
                                chkboxSelectAll.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        ShowMessage(MSG_SELECT_ENTRY_ERROR, false);
                        return;
                    }
                }
                else
                {
                    btnConfirm.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: btnConfirm :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Checking a row that is still in progress is reverted at once, so only finished rows can
        /// be checked.
        /// </summary>
        private void lvwDocuments_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Setting Checked inside this handler raises ItemChecked again. The second pass finds
            // the row unchecked, skips this block and only refreshes the confirm button.
            if (e.Item.Checked)
            {
                if (e.Item.BackColor != Color.FromArgb(255, 255, 102) && e.Item.BackColor != Color.FromArgb(113, 212, 69) && e.Item.BackColor != Color.FromArgb(243, 78, 78))
                {
                    e.Item.Checked = false;
                }
                else
                {
                    e.Item.Checked = true;
                }
            }
            // The confirm button follows the checked count after every change, including changes
            // made by select all.
            ListView.CheckedListViewItemCollection checkItems = lvwDocuments.CheckedItems;
            if (checkItems.Count > 0)
                btnConfirm.Enabled = true;
            else
                btnConfirm.Enabled = false;
        }

        /// <summary>
        /// Terminates the active session on the client selected in the Client list.
        /// </summary>
        private void btnTerminateSession_Click(object sender, EventArgs e)
        {
            try
            {
                string friendlyName = string.Empty;
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: in TerminateSession");
                }
                if (lstClients.SelectedItems.Count == 0)
                {
                    ShowMessage(MSG_CLIENT_SELECT_NULL, false);
                    return;
                }

                // Answering No leaves the session, the client text and the selection unchanged.
                DialogResult result = MessageBox.Show(MSG_TER_SIGNING_SESSION, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    return;
                }

                // These tests fail only when client loading never ran or returned nothing. The
                // user then sees no message, and only a debug entry is written.
                if (_signingClient != null)
                {
                    if (_clientInfo != null)
                    {
                        lstClients.Focus();
                        lstClients.HideSelection = false;
                        lstClients.SelectedItems[0].Selected = true;
                        lstClients.Invalidate();
                        lstClients.Update();
                        lstClients.Refresh();
                        string selClient = GetClientName(lstClients.SelectedItems[0].Text);

                        if (string.IsNullOrEmpty(selClient))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: TerminateSession :: Unable to retrieve client name from the list.");
                            }
                            return;
                        }

                        // Terminating can wait on the client, so the wait cursor is shown until
                        // the text is updated.
                        Cursor.Current = Cursors.WaitCursor;

                        // Termination of current signing session
                        foreach (ClientInfo clientInfo in _clientInfo)
                        {
                            // Identifiers are compared trimmed here, unlike the push path.
                            if (clientInfo != null && clientInfo.ClientIdentifier.Trim() == selClient.Trim())
                            {
                                friendlyName = clientInfo.FriendlyName;
                                _signingClient.SelectClient(clientInfo);
                                break;
                            }
                        }

                        // The first in-progress row for this client supplies the PDF path and
                        // sending time that the termination call reports.
                        foreach (ListViewItem item in lvwDocuments.Items)
                        {
                            if (item.BackColor != Color.FromArgb(255, 255, 102) && item.BackColor != Color.FromArgb(113, 212, 69) && item.BackColor != Color.FromArgb(243, 78, 78))
                            {
                                if (!string.IsNullOrEmpty(friendlyName))
                                {
                                    // The ".Trim()" applies only to the ")" literal. The
                                    // comparison is against "friendly (id)" with the row text
                                    // trimmed.
                                    if (item.SubItems[1].Text.Trim() == friendlyName + " (" + selClient + ")".Trim())
                                    {
                                        // Column 0 holds the name without extension as added by
                                        // UpdateSignedDocumentsList, and column 2 holds the
                                        // sending time shown in the row.
                                        _signingClient.PDFFilePath = item.SubItems[0].Text;
                                        _signingClient.SendingTime = item.SubItems[2].Text;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (item.SubItems[1].Text.Trim() == selClient.Trim())
                                    {
                                        _signingClient.PDFFilePath = item.SubItems[0].Text;
                                        _signingClient.SendingTime = item.SubItems[2].Text;
                                        break;
                                    }
                                }
                            }
                        }

                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: TerminateSession :: Before calling TerminateSigningSession");
                        }

                        // Success and each failure code choose the client text below, using the
                        // same star rule as the push handler.
                        bool sessionTerminated = _signingClient.TerminateSigningSession(_authID);

                        if (sessionTerminated)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: TerminateSession :: TerminateSigningSession successful");
                            }
                            if (lstClients.SelectedItems[0].Text.Contains('*'))
                            {
                                if (!string.IsNullOrEmpty(friendlyName))
                                {
                                    lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                                }
                                else
                                {
                                    lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_AVAILABLE;
                                }
                            }
                            else if (!string.IsNullOrEmpty(friendlyName))
                            {
                                lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_AVAILABLE;
                            }
                            else
                            {
                                lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_AVAILABLE;
                            }
                            lstClients.SelectedItems[0].ForeColor = Color.Black;
                            ShowMessage(MSG_TER_SIGNING_SESSION_SUCCESS, false);
                        }
                        else
                        {
                            // SIGNSESSIONNOTRUNNING means the client has no session, so it is
                            // shown as available. CLIENTBUSY shows it grey, and any other code
                            // shows it red.
                            if (_signingClient.ErrorCode == "SIGNSESSIONNOTRUNNING")
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("ORIGINATOR :: TerminateSession :: TerminateSigningSession failed and the error code = " + _signingClient.ErrorCode);
                                }

                                if (lstClients.SelectedItems[0].Text.Contains('*'))
                                {
                                    if (!string.IsNullOrEmpty(friendlyName))
                                    {
                                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                                    }
                                    else
                                    {
                                        lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_AVAILABLE;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(friendlyName))
                                {
                                    lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_AVAILABLE;
                                }
                                else
                                {
                                    lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_AVAILABLE;
                                }
                                lstClients.SelectedItems[0].ForeColor = Color.Black;
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                            else if (_signingClient.ErrorCode == "CLIENTBUSY")
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("ORIGINATOR :: TerminateSession :: TerminateSigningSession failed and the error code = " + _signingClient.ErrorCode);
                                }

                                if (lstClients.SelectedItems[0].Text.Contains('*'))
                                {
                                    if (!string.IsNullOrEmpty(friendlyName))
                                    {
                                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_BUSY;
                                    }
                                    else
                                    {
                                        lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_BUSY;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(friendlyName))
                                {
                                    lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_BUSY;
                                }
                                else
                                {
                                    lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_BUSY;
                                }
                                lstClients.SelectedItems[0].ForeColor = Color.Gray;
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("ORIGINATOR :: TerminateSession :: TerminateSigningSession failed and the error code = " + _signingClient.ErrorCode);
                                }

                                if (lstClients.SelectedItems[0].Text.Contains('*'))
                                {
                                    if (!string.IsNullOrEmpty(friendlyName))
                                    {
                                        lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                    }
                                    else
                                    {
                                        lstClients.SelectedItems[0].Text = selClient + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(friendlyName))
                                {
                                    lstClients.SelectedItems[0].Text = friendlyName + " (" + selClient + ")" + CLIENT_STATUS_NOTAVAILABLE;
                                }
                                else
                                {
                                    lstClients.SelectedItems[0].Text = selClient + CLIENT_STATUS_NOTAVAILABLE;
                                }
                                lstClients.SelectedItems[0].ForeColor = Color.Red;
                                DisplayErrorMessage(_signingClient.ErrorCode);
                            }
                        }
                        // The client selection is hidden and cleared on every path that reaches
                        // here, as after a push, so the next action must pick a client again.
                        lstClients.HideSelection = true;
                        lstClients.SelectedItems[0].Selected = false;
                        lstClients.Invalidate();
                        lstClients.Update();
                        lstClients.Refresh();

                        // Set to default after terminate
                        lstClients.SelectedItems.Clear();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: TerminateSession :: Unable to get the ClientInfo object.");
                        }
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: TerminateSession :: Unable to get the SigningClient object.");
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: TerminateSession :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Keystrokes are limited to letters, digits, white space, control keys and the listed
        /// punctuation. Characters such as \ / : * ? " &lt; &gt; | and ~ are blocked, so typed text
        /// stays usable in a file name. Pasted text is not filtered.
        /// </summary>
        private void txtTextToAddToFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !Char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+' && e.KeyChar != '=' 
                && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ',' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each tick runs a full client refresh on the UI thread. The interval is set in Load from
        /// PingTime in minutes.
        /// </summary>
        void PingTime_Tick(object sender, EventArgs e)
        {
            CheckClientStatus();
        }

        /// <summary>
        /// This handler uses the same allowed-character list as the other name text boxes, so every
        /// part of a generated file name accepts the same characters.
        /// </summary>
        private void txtAddDocName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !Char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+' && e.KeyChar != '='
                && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ',' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !Char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+' && e.KeyChar != '='
                && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ',' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !Char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+' && e.KeyChar != '='
                && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ',' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !Char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+' && e.KeyChar != '='
                && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ',' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void lstClients_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click inside the focused item's bounds shows the menu. Clicks on empty
            // space in the list do nothing.
            if (e.Button == MouseButtons.Right)
            {
                if (lstClients.FocusedItem != null && lstClients.FocusedItem.Bounds.Contains(e.Location))
                {
                    _contextMnuStrip.Show(Cursor.Position);
                }
            }
        }

        #endregion Eventhandlers

        #region Methods

        /// <summary>
        /// These are the in-memory recent documents, newest first. Both the key and the value of
        /// each pair hold the full path.
        /// </summary>
        private List<KeyValuePair<string, string>> _lstItems = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// This stays empty until the configuration sets it to "1" or "2". While it is empty, no
        /// text checks run, SetSelectionOptions changes nothing, and push uses the PDF's own name.
        /// </summary>
        private string _selectionOption = string.Empty;
        /// <summary>
        /// The identifier from System/DefaultClient. A client whose identifier equals this value
        /// gets the starred suffix in LoadClientsList and in the refresh menu.
        /// </summary>
        private string _defaultClient = string.Empty;
        /// <summary>
        /// This starts true. LoadDocumentsList changes it only when
        /// DisplayDocFullPathForOriginator1 is present in the configuration.
        /// </summary>
        private bool _displayFullPath = true;
        /// <summary>
        /// 12 * 1024 * 1024 = 12582912 bytes.
        /// </summary>
        private long _maxDocumentSize = 12582912; //12MB
        private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// This holds the password typed during CheckForSecurityAttributes. It is reset at each
        /// check and then passed to the field adder.
        /// </summary>
        private string _openPassword = string.Empty;

        /// <summary>
        /// The field adder's list of signature fields is stored here after a successful insertion.
        /// </summary>
        private List<string> _listSignatureProperties = new List<string>();

        #region Load Configuration Details

        /// <summary>
        /// Loads configuration data such as folder paths, value set for the options in forms.
        /// </summary>
        private void LoadConfigurationData()
        {
            // Every exception is only logged. The fields set before the failure keep their values,
            // and the rest keep their defaults.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: In Loading Configuration data from XML File");
                }

                // A missing file is created with defaults first, so the parse below always has a
                // file to read.
                if (!File.Exists(_configurationFilePath))
                {
                    CreateConfigurationFile();
                }

                // A missing or unreadable file gives null here. Every later lookup is guarded by
                // the null test, so the defaults set by field initialisers remain in effect.
                _configValues = ParseConfigurationData();

                if (_configValues != null && _configValues.Count > 0)
                {
                    // Without SelectionOption, _selectionOption stays empty and neither naming
                    // option is applied.
                    if (_configValues.ContainsKey("SelectionOption"))
                    {
                        if (_configValues["SelectionOption"].ToString() == "1")
                        {
                            _selectionOption = "1";

                            // StandardDocNameOption "1" keeps the original file name. Any other
                            // value uses StandardDocName.
                            if (_configValues.ContainsKey("StandardDocNameOption"))
                            {
                                // Only "1" keeps the original name. Any other text, including an
                                // empty one, selects option "2".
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
                                _standardDocNameOption = "1";
                            }

                            // If AddOperatorNameOption is missing, added text is enabled but
                            // _maxLength stays 0, so the text is never added to the name.
                            if (_configValues.ContainsKey("AddOperatorNameOption"))
                            {
                                // Any value other than "1" turns added text off. The related keys
                                // are then not read, and _maxLength stays 0.
                                if (_configValues["AddOperatorNameOption"].ToString() == "1")
                                {
                                    _addOperatorNameOption = "1";

                                    if (_configValues.ContainsKey("ShowTextOnFileName"))
                                    {
                                        // Any ShowTextOnFileName other than "1" makes the added
                                        // text optional. When the key is missing, the field stays
                                        // null, and push then applies neither the required check
                                        // nor the length check.
                                        if (_configValues["ShowTextOnFileName"].ToString() == "1")
                                        {
                                            _showTextOnFileName = "1";
                                        }
                                        else
                                        {
                                            _showTextOnFileName = "2";
                                        }
                                    }
                                    // Any value other than "0" places the text before the name.
                                    // When the key is missing, the position stays null and the
                                    // text is not joined at all.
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
                                    // Example: a value of "15" lets up to 15 characters be typed
                                    // and pushed. A missing key or an empty value gives 10.
                                    if (_configValues.ContainsKey("TextFldMaxLength"))
                                    {
                                        string maxlen = _configValues["TextFldMaxLength"].ToString();

                                        if (!string.IsNullOrEmpty(maxlen))
                                        {
                                            // A non-numeric value throws, and the whole
                                            // configuration load stops at this point.
                                            _maxLength = Convert.ToInt32(maxlen);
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
                                _addOperatorNameOption = "1";
                            }
                        }
                        else
                        {
                            // Any SelectionOption other than "1" is treated as option "2".
                            _selectionOption = "2";

                            // An element that is present but empty gives an empty label, which
                            // hides that field just as a missing key does.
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

                    // ParseConfigurationData adds this key when it is missing, so after a
                    // successful parse the key is present and only "1" turns timestamps on.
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

                    if (_configValues.ContainsKey("OriginatorClientUsageOption"))
                    {
                        // The usage choice is shown only when OriginatorClientUsageOption is "1".
                        // Otherwise the radio buttons stay hidden, and ClientUsage alone decides
                        // the action.
                        if (_configValues["OriginatorClientUsageOption"].ToString() == "1")
                        {
                            grpClientUsage.Visible = true;
                        }
                        else
                        {
                            grpClientUsage.Visible = false;
                        }
                    }
                    else
                    {
                        grpClientUsage.Visible = false;
                    }

                    // ClientUsage "1" preselects annotating. Any other value, or a missing key,
                    // selects signing.
                    if (_configValues.ContainsKey("ClientUsage"))
                    {
                        if (_configValues["ClientUsage"].ToString() == "1")
                        {
                            rdoAnnotating.Checked = true;
                        }
                        else
                        {
                            rdoSigning.Checked = true;
                        }
                    }
                    else
                    {
                        rdoSigning.Checked = true;
                    }

                    // Example: "1" gives true and "0" gives false. Any non-zero number also gives
                    // true.
                    if (_configValues.ContainsKey("AddSignaturefields"))
                    {
                        // "0" or "1" from the file becomes a bool. A non-numeric value throws.
                        _enableAutoSignInsert = Convert.ToBoolean(Convert.ToInt32(_configValues["AddSignaturefields"]));
                        // The folder is read together with the flag, since ParseConfigurationData
                        // creates both in the same AddFields section.
                        _fieldDefinitionFolderPath = Convert.ToString(_configValues["FieldDefinitionFolderPath"]);
                    }                    
                }
                // GetDefaultClient reads the XML directly, so it still runs when parsing produced
                // no map.
                GetDefaultClient();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: LoadConfigurationData :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the client configured with Auto signing.
        /// </summary>
        private void GetDefaultClient()
        {
            try
            {
                // The file is created here too, so this method also works when it is called on its
                // own.
                if (!File.Exists(_configurationFilePath))
                {
                    CreateConfigurationFile();
                }
                // The path is absolute from the document root, so DefaultClient must sit directly
                // under System.
                string path = @"pDocProInformation/System/DefaultClient";
                XmlDocument _xmldocument = new XmlDocument();
                // A null XmlResolver stops the loader from fetching external DTDs or entities.
                // Every XmlDocument load in this form sets it the same way.
                _xmldocument.XmlResolver = null;
                _xmldocument.Load(_configurationFilePath);
                XmlNode _xmlNode = _xmldocument.SelectSingleNode(path);

                if (_xmlNode != null)
                {
                    if (_xmlNode.HasChildNodes)
                    {
                        // Exactly two child elements are required, and the first one's text is
                        // taken as the identifier. A file made by CreateConfigurationFile has only
                        // the Name child, so _defaultClient stays empty and no client gets a star.
                        if (_xmlNode.ChildNodes.Count == 2)
                        {
                            _defaultClient = _xmlNode.ChildNodes[0].InnerText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: GetDefaultClient :: EXCEPTION:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads the documents list box with the documents stored in the configuration file.
        /// </summary>
        private void LoadDocumentsList()
        {
            try
            {
                // A read failure returns null, and then neither branch below runs, leaving the
                // list box as the designer built it.
                _lstItems = GetDocuments();

                // Display mode is decided before any item is built, because every item's text
                // depends on it.
                if (_configValues != null && _configValues.ContainsKey("DisplayDocFullPathForOriginator1"))
                {
                    if (_configValues["DisplayDocFullPathForOriginator1"].ToString() == "1")
                    {
                        _displayFullPath = true;
                    }
                    else
                    {
                        _displayFullPath = false;
                    }
                }

                // The list box is cleared only when saved entries exist, so designer items survive
                // when the list is empty.
                if (_lstItems != null && _lstItems.Count > 0)
                {
                    lstDocuments.Items.Clear();
                    foreach (var item in _lstItems)
                    {
                        if (_displayFullPath)
                        {
                            pListBoxItem listBoxItem = new pListBoxItem();
                            listBoxItem.itemText = item.Key;
                            listBoxItem.itemValue = item.Value;
                            lstDocuments.Items.Add(listBoxItem);
                        }
                        else
                        {
                            string fileName = Path.GetFileNameWithoutExtension(item.Key);
                            pListBoxItem listBoxItem = new pListBoxItem();                            
                            listBoxItem.itemText = fileName;
                            listBoxItem.itemValue = item.Value;
                            lstDocuments.Items.Add(listBoxItem);
                        }
                    }
                    if (lstDocuments.Items.Count > 0)
                    {
                        // The newest entry is selected, so push has a document without a click.
                        lstDocuments.SelectedIndex = 0;
                    }
                }
                else if (_lstItems != null && _lstItems.Count == 0)
                {
                    string defaultDocPath = string.Empty;

                    // The default path is used only for an empty saved list. It is saved at once,
                    // so it appears on every later load until it is evicted.
                    if (_configValues != null && _configValues.ContainsKey("Originator1DefaultDocPath"))
                    {
                        defaultDocPath = _configValues["Originator1DefaultDocPath"].ToString();
                    }

                    if (!string.IsNullOrEmpty(defaultDocPath))
                    {
                        if (_displayFullPath)
                        {
                            pListBoxItem listBoxItem = new pListBoxItem();
                            listBoxItem.itemText = defaultDocPath;
                            listBoxItem.itemValue = defaultDocPath;
                            lstDocuments.Items.Add(listBoxItem);
                        }
                        else
                        {
                            string fileName = Path.GetFileNameWithoutExtension(defaultDocPath);
                            pListBoxItem listBoxItem = new pListBoxItem();
                            listBoxItem.itemText = fileName;
                            listBoxItem.itemValue = defaultDocPath;
                            lstDocuments.Items.Add(listBoxItem);
                        }

                        // The default enters the in-memory list too, keeping _lstItems and the
                        // list box the same length.
                        _lstItems.Add(new KeyValuePair<string, string>(defaultDocPath, defaultDocPath));
                        UpdateDocumentsList(_lstItems);

                        lstDocuments.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: LoadDocumentsList :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Updates the document name in ConfigurationData.xml
        /// </summary>
        private bool UpdateMaxDocumentsList(List<KeyValuePair<string, string>> lstItems)
        {
            try
            {
                string path = @"pDocProInformation/DocumentsList";
                XmlDocument _xmldocument = new XmlDocument();
                _xmldocument.XmlResolver = null;
                _xmldocument.Load(_configurationFilePath);
                XmlNode _xmlNode = _xmldocument.SelectSingleNode(path);

                if (_xmlNode != null)
                {
                    if (lstItems.Count > 0)
                    {
                        if (_xmlNode.HasChildNodes)
                        {
                            // Every path in the list that is not yet in the XML is appended. In
                            // normal use that is only the newly added file.
                            for (int i = 0; i < lstItems.Count; i++)
                            {
                                bool isNodeAvailable = false;

                                for (int j = 0; j < _xmlNode.ChildNodes.Count; j++)
                                {
                                    XmlNode _xmlChildNode = _xmlNode.ChildNodes[j];
                                    if (_xmlChildNode.InnerText == lstItems[i].Key)
                                    {
                                        isNodeAvailable = true;
                                        break;
                                    }
                                }

                                if (!isNodeAvailable)
                                {
                                    XmlNode childNode = _xmldocument.CreateNode(XmlNodeType.Element, "Document", null);
                                    childNode.InnerText = lstItems[i].Key;
                                    _xmlNode.AppendChild(childNode);
                                }
                            }

                            // Removing ChildNodes[0] after the append keeps the saved count
                            // unchanged, provided exactly one path was appended.
                            XmlNode firstChildNode = _xmlNode.ChildNodes[0];

                            if (firstChildNode != null)
                            {
                                _xmlNode.RemoveChild(firstChildNode);
                            }
                        }
                    }

                    _xmldocument.Save(_configurationFilePath);
                }
                // True is returned even when DocumentsList is missing, because then nothing is
                // changed. Only an exception gives false.
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateMaxDocumentsList :: EXCEPTION = " + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Updates the document name in ConfigurationData.xml
        /// </summary>
        private bool UpdateDocumentsList(List<KeyValuePair<string, string>> lstItems)
        {
            // This only appends entries. Paths already in the XML but missing from lstItems are
            // never removed here.
            try
            {
                string path = @"pDocProInformation/DocumentsList";
                XmlDocument _xmldocument = new XmlDocument();
                _xmldocument.XmlResolver = null;
                _xmldocument.Load(_configurationFilePath);
                XmlNode _xmlNode = _xmldocument.SelectSingleNode(path);

                if (_xmlNode != null)
                {
                    if (lstItems.Count > 0)
                    {
                        if (_xmlNode.HasChildNodes)
                        {
                            // Each new path is compared with every saved child, so the cost grows
                            // with both list sizes. That stays small with at most 25 entries.
                            for (int i = 0; i < lstItems.Count; i++)
                            {
                                bool isNodeAvailable = false;

                                for (int j = 0; j < _xmlNode.ChildNodes.Count; j++)
                                {
                                    XmlNode _xmlChildNode = _xmlNode.ChildNodes[j];
                                    // The comparison is exact and case-sensitive, the same as the
                                    // duplicate test in Browse.
                                    if (_xmlChildNode.InnerText == lstItems[i].Key)
                                    {
                                        isNodeAvailable = true;
                                        break;
                                    }
                                }

                                if (!isNodeAvailable)
                                {
                                    XmlNode childNode = _xmldocument.CreateNode(XmlNodeType.Element, "Document", null);
                                    childNode.InnerText = lstItems[i].Key;
                                    _xmlNode.AppendChild(childNode);
                                }
                            }
                        }
                        else
                        {
                            // An empty DocumentsList receives every entry in list order, so the
                            // first item of lstItems becomes the first child.
                            for (int v = 0; v < lstItems.Count; v++)
                            {
                                XmlNode childNode = _xmldocument.CreateNode(XmlNodeType.Element, "Document", null);
                                childNode.InnerText = lstItems[v].Key;
                                _xmlNode.AppendChild(childNode);
                            }
                        }
                    }

                    // The save rewrites the whole configuration file, so the other sections are
                    // written back as they were loaded.
                    _xmldocument.Save(_configurationFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocumentsList :: EXCEPTION = " + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the list of all the PDF documents stored in the configuration file.
        /// </summary>
        private List<KeyValuePair<string, string>> GetDocuments()
        {
            try
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                String path = @"pDocProInformation/DocumentsList";
                XmlDocument _xmldocument = new XmlDocument();
                _xmldocument.XmlResolver = null;
                _xmldocument.Load(_configurationFilePath);
                XmlNode _xmlNode = _xmldocument.SelectSingleNode(path);

                if (_xmlNode != null)
                {
                    if (_xmlNode.HasChildNodes)
                    {
                        // Children are read from last to first, so the most recently appended path
                        // becomes index 0, the top of the list box.
                        for (int i = _xmlNode.ChildNodes.Count - 1; i >= 0; i--)
                        {
                            list.Add(new KeyValuePair<string, string>(_xmlNode.ChildNodes[i].InnerText, _xmlNode.ChildNodes[i].InnerText));
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: GetDocuments :: EXCEPTION = " + ex.Message);
                }
                // Null signals a read failure. Callers test for null, while an empty list means
                // there are no saved documents.
                return null;
            }
        }

        /// <summary>
        /// Parses the Configuration xml file.
        /// </summary>
        private Dictionary<string, object> ParseConfigurationData()
        {
            // Keys are element names from every section except the skipped ones, and values are
            // element texts stored as objects.
            Dictionary<string, object> configValues = new Dictionary<string, object>();
            try
            {
                String pathOperator = @"pDocProInformation/Operator";
                String pathFileNaming = @"pDocProInformation/FileNaming/AppendDateAndTime";
                String pathAddFields = @"pDocProInformation/AddFields";
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(_configurationFilePath);
                XmlElement root = document.DocumentElement;
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: Reading Configuration data from xml file");
                }

                // Files without an Operator section are upgraded in place. Operator is added after
                // FileNaming with fixed default values, and the old print settings are removed
                // from DocumentOptions rather than copied.
                XmlNode operatorNode = document.SelectSingleNode(pathOperator);

                if (operatorNode == null)
                {
                    XmlNode _xmlOperatorNode = document.CreateNode(XmlNodeType.Element, "Operator", null);

                    XmlElement docPrintOption = document.CreateElement("DocumentPrintOption");
                    docPrintOption.InnerText = "2";
                    XmlElement displayDialog = document.CreateElement("DisplayPrintDialog");
                    displayDialog.InnerText = "0";
                    XmlElement operatorConfirm = document.CreateElement("OperatorConfirmation");
                    operatorConfirm.InnerText = "1";                    

                    _xmlOperatorNode.AppendChild(docPrintOption);
                    _xmlOperatorNode.AppendChild(displayDialog);
                    _xmlOperatorNode.AppendChild(operatorConfirm);

                    XmlNode _xmlNodeFileNaming = document.SelectSingleNode("pDocProInformation/FileNaming");

                    document.DocumentElement.InsertAfter(_xmlOperatorNode, _xmlNodeFileNaming);

                    // The old copies are removed so that the flattening below does not meet the
                    // same key twice. A repeated key throws on Add, and the whole parse would then
                    // return null.
                    XmlElement docPrintOldOption = (XmlElement)document.SelectSingleNode("pDocProInformation/DocumentOptions/DocumentPrintOption");
                    XmlElement displayOldDialog = (XmlElement)document.SelectSingleNode("pDocProInformation/DocumentOptions/DisplayPrintDialog");

                    if (docPrintOldOption != null)
                    {
                        docPrintOldOption.ParentNode.RemoveChild(docPrintOldOption);
                    }

                    if (displayOldDialog != null)
                    {
                        displayOldDialog.ParentNode.RemoveChild(displayOldDialog);
                    }


                    document.Save(_configurationFilePath);
                }

                // When AppendDateAndTime is missing it is added with "1", so timestamped names are
                // on for files upgraded this way.
                XmlNode fileNamingNode = document.SelectSingleNode(pathFileNaming);

                if (fileNamingNode == null)
                {
                    XmlNode _xmlNodeFileNaming = document.SelectSingleNode("pDocProInformation/FileNaming");
                    XmlElement xmlAppendNode = (XmlElement)document.SelectSingleNode("pDocProInformation/FileNaming/AppendDateAndTime");
                    if (xmlAppendNode == null)
                    {
                        XmlElement appendDateTime = document.CreateElement("AppendDateAndTime");
                        appendDateTime.InnerText = "1";

                        _xmlNodeFileNaming.AppendChild(appendDateTime);

                        document.Save(_configurationFilePath);
                    }
                }

                // A missing AddFields section is added with insertion off and the default field
                // definition folder, and it is placed after Operator.
                XmlNode addFieldsNode = document.SelectSingleNode(pathAddFields);

                if (addFieldsNode == null)
                {
                    XmlNode _xmlNodeAddFields = document.CreateNode(XmlNodeType.Element, "AddFields", null);

                    XmlElement addSignFlds = document.CreateElement("AddSignaturefields");
                    addSignFlds.InnerText = "0";
                    XmlElement xmlDefFilesPath = document.CreateElement("FieldDefinitionFolderPath");
                    // The default definition folder sits under the same ProgramData folder as the
                    // configuration file.
                    xmlDefFilesPath.InnerText = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Field Definition Files";


                    _xmlNodeAddFields.AppendChild(addSignFlds);
                    _xmlNodeAddFields.AppendChild(xmlDefFilesPath);

                    XmlNode _xmlNodeOperator = document.SelectSingleNode("pDocProInformation/Operator");

                    document.DocumentElement.InsertAfter(_xmlNodeAddFields, _xmlNodeOperator);

                    document.Save(_configurationFilePath);
                }

                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        // All other sections are flattened into one dictionary keyed by element
                        // name. The same element name in two sections throws on Add, and the catch
                        // then returns null for the whole configuration.
                        if (node.Name != "Clients" && node.Name != "Images" && node.Name != "DocumentsList")
                        {
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                // Values are plain text. Readers call ToString and compare with
                                // strings such as "1". Nested elements give one key whose value is
                                // all their text joined.
                                configValues.Add(childNode.Name, childNode.InnerText);
                            }
                        }
                    }
                }

                return configValues;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: ParseConfigurationData :: EXCEPTION = " + ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the configuration file with the values selected during installation.
        /// </summary>
        private bool CreateConfigurationFile()
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: In Creating ConfigurationData xml file");
                }
                // The document is first written with XmlWriter into a string, then parsed and
                // saved, so the saved file is produced by XmlDocument.Save.
                XmlDocument document = new XmlDocument();
                StringBuilder sb = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("pDocProInformation", string.Empty);

                    // System holds the ping and client settings. PingTime "10" becomes 10 * 60000
                    // = 600000 ms in Load.
                    writer.WriteStartElement("System");
                    CreateNode("CheckPingTime", "1", writer);
                    CreateNode("PingTime", "10", writer);
                    CreateNode("OriginatorClientUsageOption", "0", writer);
                    CreateNode("ClientUsage", "0", writer);
                    // DefaultClient starts with a single Name child, which GetDefaultClient does
                    // not use because it requires two children.
                    writer.WriteStartElement("DefaultClient");
                    CreateNode("Name", "None", writer);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Clients");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    // DocumentOptions takes the paths built in the constructor, so a new file
                    // points at the per-user storage folder and the shared ProgramData folders.
                    writer.WriteStartElement("DocumentOptions");

                    CreateNode("StorageFolderPath", _storagePath, writer);
                    CreateNode("InputFolderPath", _inputFolderPath, writer);
                    CreateNode("SelectionFolderPath", _selectionFolderPath, writer);
                    CreateNode("Originator1DefaultDocPath", _defaultDocPathforOriginator1, writer);
                    CreateNode("Originator2DefaultDocPath", _defaultDocPathforOriginator2, writer);
                    // Full paths are off in a new file. _displayFullPath itself starts true until
                    // LoadDocumentsList reads this key.
                    CreateNode("DisplayDocFullPathForOriginator1", "0", writer);

                    writer.WriteEndElement();

                    // A new file uses option "1" with the original name, a required added text
                    // placed after the name, at most 10 characters, and a timestamp suffix.
                    writer.WriteStartElement("FileNaming");
                    CreateNode("SelectionOption", "1", writer);
                    CreateNode("FirstNameLabel", "File name", writer);
                    CreateNode("LastNameLabel", "", writer);
                    CreateNode("RoomNumberLabel", "", writer);
                    CreateNode("StandardDocName", "", writer);
                    CreateNode("StandardDocNameOption", "1", writer);
                    CreateNode("AddOperatorNameOption", "1", writer);
                    CreateNode("ShowTextOnFileName", "1", writer);
                    CreateNode("PositionInFileName", "0", writer);
                    CreateNode("TextFldMaxLength", "10", writer);
                    CreateNode("AppendDateAndTime", "1", writer);
                    writer.WriteEndElement();

                    // DocumentPrintOption "2" asks before printing, and DisplayPrintDialog "0"
                    // prints all pages without the page-range dialog.
                    writer.WriteStartElement("Operator");
                    CreateNode("DocumentPrintOption", "2", writer);
                    CreateNode("DisplayPrintDialog", "0", writer);
                    CreateNode("OperatorConfirmation", "3", writer);                    
                    writer.WriteEndElement();

                    // Field insertion is off in a new file, so pushes send documents unchanged
                    // until AddSignaturefields is set to "1".
                    writer.WriteStartElement("AddFields");
                    CreateNode("AddSignaturefields", "0", writer);
                    CreateNode("FieldDefinitionFolderPath", Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Field Definition Files", writer);

                    writer.WriteEndElement();

                    writer.WriteStartElement("HomeScreen");
                    CreateNode("IdleDisplayType", "1", writer);
                    CreateNode("DisplayVideoBar", "1", writer);
                    CreateNode("TimeSpan", "5000", writer);
                    CreateNode("PasswordRequired", "1", writer);
                    // The stored password is a Base64 SHA-256 hash of a fixed default, not the
                    // text itself.
                    System.Security.Cryptography.HashAlgorithm crypt = System.Security.Cryptography.SHA256.Create();
                    string hash = Convert.ToBase64String(crypt.ComputeHash(System.Text.Encoding.UTF8.GetBytes("pdocsigner")));
                    CreateNode("Password", hash, writer);
                    CreateNode("DisplayScrollBarOption", "2", writer);
                    CreateNode("ScrollBarWidth", "34", writer);

                    writer.WriteStartElement("VideoPath");
                    writer.WriteEndElement();

                    writer.WriteStartElement("Images");
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    // DocumentsList starts empty. LoadDocumentsList then adds the default document
                    // on the first load.
                    writer.WriteStartElement("DocumentsList");
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                // Parsing the written text back checks that it is well-formed before anything is
                // saved to disk.
                document.LoadXml(sb.ToString());
                document.Save(_configurationFilePath);
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: CreateConfigurationFile :: EXCEPTION:" + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Creates individual node in the Configuration xml file.
        /// </summary>
        /// <param name="ElementName">Element Name</param>
        /// <param name="elementvalue">Element value</param>
        void CreateNode(string ElementName, string elementvalue, XmlWriter writer)
        {
            // This writes one element with escaped text content. It must be called between its
            // parent's start and end calls for the nesting to come out right.
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        #endregion Load Configuration Details

        /// <summary>
        /// Display error messages based on the error code
        /// </summary>
        /// <param name="ErrorCode">ErrorCode</param>
        private void DisplayErrorMessage(string ErrorCode)
        {
            // Known codes map to fixed texts. Any other string, including a ready-made message, is
            // shown unchanged. Every branch shows the error icon.
            switch (ErrorCode)
            {
                case "ERRDATACONSTRUCTION":
                    ShowMessage(MSG_DATA_CONSTRUCT_ERROR, true);
                    break;
                // ERRSTARTCONNECTION and CLIENTNOTAVAILABLE show the same not-available text.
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

        /// <summary>
        /// Loads a List box with all the clients connected to the Server
        /// </summary>
        private void LoadClientsList()
        {
            try
            {
                // The buttons are disabled while clients are polled, so no push or terminate
                // starts against a half-built list.
                btnDocBrowse.Enabled = false;
                btnPushDoc.Enabled = false;
                btnTerminateSession.Enabled = false;
                lblAutoClientStatus.Visible = false;

                // This instance owns the docReceived subscription. Replacing _signingClient
                // elsewhere would stop received documents from being handled.
                _signingClient = new SigningClient();

                // Replies to pushes are delivered through this handler to
                // signingClient_DocumentReceived, which queues the update on the UI thread.
                _signingClient.docReceived += new DocumentReceived(signingClient_DocumentReceived);

                // The returned array can hold null entries and undetected clients, and the loop
                // below skips both.
                _clientInfo = _signingClient.GetListOfClients(_authID, false);

                if (_clientInfo != null && _clientInfo.Length > 0)
                {
                    bool isDisplayAutoStatus = false;
                    // j counts only the rows actually added, so Items[j] is always the row for the
                    // current _clientInfo[i] even when earlier entries were skipped.
                    int j = 0;
                    for (int i = 0; i < _clientInfo.Length; i++)
                    {
                        // Undetected clients are left out here, but CheckClientStatus adds them
                        // later. List positions and array positions can therefore differ.
                        if (_clientInfo[i] != null && !_clientInfo[i].UndetectedClient)
                        {
                            if (!string.IsNullOrEmpty(_clientInfo[i].FriendlyName))
                            {
                                lstClients.Items.Add(_clientInfo[i].FriendlyName + " (" + _clientInfo[i].ClientIdentifier + ")");
                            }
                            else
                            {
                                lstClients.Items.Add(_clientInfo[i].ClientIdentifier);
                            }
                            // A client is shown red until its status reply arrives. A status call
                            // that throws leaves it red.
                            lstClients.Items[j].ForeColor = Color.Red;
                            _signingClient.SelectClient(_clientInfo[i]);
                            // The repaint makes the new red row visible before its status call, so
                            // the user can see progress while each client is asked.
                            this.Refresh();
                            ClientStatus clientStatus = _signingClient.GetClientStatus(_authID);
                            
                            if (clientStatus == ClientStatus.Available)
                            {
                                if (_clientInfo[i].ClientIdentifier == _defaultClient)
                                {
                                    isDisplayAutoStatus = true;
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_AUTO_STATUS_AVAILABLE;                                    
                                }
                                else
                                {
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_STATUS_AVAILABLE;
                                }
                                lstClients.Items[j].ForeColor = Color.Black;
                            }
                            else if (clientStatus == ClientStatus.Busy)
                            {
                                if (_clientInfo[i].ClientIdentifier == _defaultClient)
                                {
                                    isDisplayAutoStatus = true;
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_AUTO_STATUS_BUSY;
                                }
                                else
                                {
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_STATUS_BUSY;
                                }
                                lstClients.Items[j].ForeColor = Color.Gray;
                            }
                            else if (clientStatus == ClientStatus.NotAvailable)
                            {
                                if (_clientInfo[i].ClientIdentifier == _defaultClient)
                                {
                                    isDisplayAutoStatus = true;
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                }
                                else
                                {
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_STATUS_NOTAVAILABLE;
                                }
                                lstClients.Items[j].ForeColor = Color.Red;
                            }
                            else
                            {
                                if (_clientInfo[i].ClientIdentifier == _defaultClient)
                                {
                                    isDisplayAutoStatus = true;
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                }
                                else
                                {
                                    lstClients.Items[j].Text = lstClients.Items[j].Text + CLIENT_STATUS_NOTAVAILABLE;
                                }
                                lstClients.Items[j].ForeColor = Color.Red;
                            }
                            this.Refresh();
                            j++;
                        }
                    }

                    // The note about the starred client is shown only when the configured default
                    // client was found among the listed clients.
                    if (isDisplayAutoStatus)
                    {
                        lblAutoClientStatus.Visible = true;
                    }
                    else
                    {
                        lblAutoClientStatus.Visible = false;
                    }
                }

                // The buttons are re-enabled even when no client was listed. Load then disables
                // push and terminate again if the list is empty.
                btnDocBrowse.Enabled = true;
                btnPushDoc.Enabled = true;
                btnTerminateSession.Enabled = true;
            }
            catch (Exception ex)
            {
                this.Refresh();
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: LoadClientsList :: EXCEPTION:" + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Gets the application path.
        /// </summary>
        private string GetApplicationPath()
        {
            // The Input folder path under CommonApplicationData is returned without a trailing
            // separator, so callers add "\\" before file names.
            string appPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return appPath + "\\pDoc Pro App Server\\Input";
            
        }

        /// <summary>
        /// Updates the Documents Signed list with the parameters sent from Originator and the updated file name.
        /// </summary>
        private void UpdateSignedDocumentsList(string sendingPDFFilePath, string friendlyName, string sendingTime, string updatedFileName, string clientAction)
        {
            // Columns are, in order: sent name, client, time, action, and the output name used
            // when the document is returned.
            ListViewItem item = new ListViewItem();
            try
            {
                //Retrieve and update the file name in the proper format.
                string name = Path.GetFileNameWithoutExtension(sendingPDFFilePath);
                // Example: name "Intake", friendly name "Desk" and identifier "PC1" give columns
                // "Intake", "Desk (PC1)", the sending time, "Signing" and the output name.
                string selClient = GetClientName(lstClients.SelectedItems[0].Text);

                if (!string.IsNullOrEmpty(friendlyName))
                {
                    item = new ListViewItem(new string[] { name, friendlyName + " (" + selClient + ")", sendingTime, clientAction, updatedFileName });
                }
                else
                {
                    item = new ListViewItem(new string[] { name, selClient, sendingTime, clientAction, updatedFileName });
                }
                // New rows go to the top with the default background, which every handler reads as
                // in progress.
                lvwDocuments.Items.Insert(0, item).Checked = false;

                // The count is at least one after the insert, so this always ends with select all
                // enabled.
                if (lvwDocuments.Items.Count == 0)
                {
                    chkboxSelectAll.Enabled = false;
                    btnConfirm.Enabled = false;
                }
                else
                {
                    chkboxSelectAll.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Updates the Documents Signed list from the Originator thread by calling actual delegate in the main thread of the application
        /// </summary>
        /// <param name="friendlyName">friendlyName</param>
        /// <param name="portNumber">portNumber</param>
        /// <param name="sentPDFFileName">sentPDFFileName</param>
        /// <param name="sentTime">sentTime</param>
        /// <param name="receivedPDFPath">receivedPDFPath</param>
        /// <param name="receivedParameterFilePath">receivedParameterFilePath</param>
        /// <param name="receivedTime">receivedTime</param>
        /// <param name="docSignedStatus">docSignedStatus</param>
        /// <param name="receivedMessage">receivedMessage</param>
        private void UpdateDocSignedList(string clientIdentifier, string friendlyName, string portNumber, string sentPDFFileName, string sentTime, string receivedPDFPath, string receivedParameterFilePath, string receivedTime, string docSignedStatus, string receivedMessage)
        {
            // Handles every reply from a client, on the UI thread. A receipt message triggers
            // printing of the last stored file. A signing outcome updates the matching history
            // row. An unmatched success is rejected and its received folders are deleted.
            try
            {
                // Times arrive with '.' separators and are shown with ':'.
                receivedTime = receivedTime.Replace(".", ":");

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: Client identifier = " + clientIdentifier);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: Port number = " + portNumber);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: Sent PDF file name = " + sentPDFFileName);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: PDF send time = " + sentTime);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: PDF file path = " + receivedPDFPath);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: parameter file path = " + receivedParameterFilePath);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: PDF received time = " + receivedTime);
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: Message type = " + receivedMessage);
                }
                if (receivedMessage == "RECEIPTRECEIVEDSUCCESS" || receivedMessage == "RECEIPTRECEIVEDFAILED")
                {
                    // Any receipt reply frees the client in the list, whether the receipt
                    // succeeded or failed, before printing is considered.
                    UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                    
                    if (!string.IsNullOrEmpty(_updatedReceivedFileName))
                    {
                        // A copy with the tick count in its name is printed, so the stored PDF is
                        // not held open. For example, "Form-Ann" becomes "Form-Ann12345678.tmp" in
                        // the temp folder.
                        string fileToBePrinted = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(_updatedReceivedFileName) + Environment.TickCount.ToString() + ".tmp";
                        File.Copy(_updatedReceivedFileName, fileToBePrinted, true);
                        // The 200 ms pause follows the copy, before the print code opens the
                        // temporary file.
                        Thread.Sleep(200);
                        PrintPDFDocument(fileToBePrinted);
                        
                    }
                    return;
                }

                // Update the file name in the proper format if the signing process is success.
                bool rowFound = false;

                foreach (ListViewItem item in lvwDocuments.Items)
                {
                    // A row matches on its name, ignoring case, and on its exact sent time. The
                    // client column may be either "friendly (id)", ignoring case, or the bare
                    // identifier.
                    if ((item.SubItems[0].Text.ToLower() == sentPDFFileName.ToLower() && item.SubItems[1].Text.ToLower() == (friendlyName + " (" + clientIdentifier + ")").ToLower() && item.SubItems[2].Text == sentTime) || (item.SubItems[0].Text.ToLower() == sentPDFFileName.ToLower() && item.SubItems[1].Text.Trim() == clientIdentifier.Trim() && item.SubItems[2].Text == sentTime))
                    {
                        rowFound = true;

                        // Each outcome appends a label to column 0, stamps the receive time in
                        // column 2 and sets a final colour. SIGNSUCCESS also sends a receipt and
                        // moves the file.
                        switch (receivedMessage)
                        {
                            case "SIGNSUCCESS":
                                #region Send receipt to client and update signature in pdf

                                if (_signingClient != null)
                                {
                                    // A new ClientInfo built from the reply's identifier and port
                                    // is enough to address the client for the receipt.
                                    ClientInfo clientInfo = new ClientInfo();
                                    clientInfo.ClientIdentifier = clientIdentifier;
                                    clientInfo.FriendlyName = friendlyName;
                                    // A non-numeric port makes Convert.ToInt32 throw. The outer
                                    // catch only logs it, and the row stays in progress.
                                    clientInfo.PortNumber = Convert.ToInt32(portNumber);
                                    _signingClient.SelectClient(clientInfo);

                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("ORIGINATOR :: UpdateDocSignedList :: Before sending accepted status to the Client " + clientIdentifier + " for SIGNSUCCESS");
                                    }
                                    // The client is told the document was accepted before the file
                                    // is moved. If moving fails, the row turns red, but the
                                    // acceptance has already been sent.
                                    bool docreceiptStatus = _signingClient.SetDocReceiptStatus(_authID, DocReceiptStatus.Accepted);

                                    if (!docreceiptStatus)
                                    {
                                        ShowMessage(_signingClient.ErrorCode, true);
                                    }
                                }

                                //Move the received file in the OutputFolder with respective naming specified in the PDF folder and copy the XML file to the PDF folder.
                                _updatedReceivedFileName = string.Empty;
                                // Column 4 supplies the name chosen at push time.
                                _updatedReceivedFileName = UpdateReceivedPDFFile(sentPDFFileName, receivedPDFPath, clientIdentifier, item.SubItems[4].Text, friendlyName);

                                // A null or empty result means a move or delete failed. The row is
                                // marked as an error and stays confirmable, because red is a final
                                // colour.
                                if (string.IsNullOrEmpty(_updatedReceivedFileName))
                                {
                                    item.SubItems[0].Text = item.SubItems[0].Text + " (Error)";
                                    item.SubItems[2].Text = receivedTime;
                                    item.BackColor = Color.FromArgb(243, 78, 78);

                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("ORIGINATOR :: UpdateDocSignedList :: Unable to update the received PDF file.");
                                    }

                                    return;
                                }

                                // Column 0 now shows the final stored name, including any
                                // timestamp suffix, instead of the name that was sent.
                                item.SubItems[0].Text = Path.GetFileNameWithoutExtension(_updatedReceivedFileName);

                                // Update time if signing process is success.
                                item.SubItems[2].Text = receivedTime;

                                // Only "0" and "1" colour the row. Any other status leaves it in
                                // progress, so it cannot be confirmed.
                                if (docSignedStatus == "0")
                                {
                                    // Status "0" gives yellow and "1" gives green, and both make
                                    // the row confirmable. The meaning of each value comes from
                                    // the client's reply.
                                    item.BackColor = Color.FromArgb(255, 255, 102);
                                }
                                else if (docSignedStatus == "1")
                                {
                                    item.BackColor = Color.FromArgb(113, 212, 69);
                                }
                                #endregion Send receipt to client and update signature in pdf
                                break;
                            case "SIGNCANCELLED":
                                // Update the file name in the proper format if the signing process is cancelled.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Cancelled)";

                                // Update the time if signing process is cancelled.
                                item.SubItems[2].Text = receivedTime;

                                // Red marks every failure outcome and, like yellow and green,
                                // makes the row confirmable and excludes it from the close prompt.
                                item.BackColor = Color.FromArgb(243, 78, 78);

                                // Cancel, error, expired, duplicate key and abort free the client
                                // at once. Terminated, timed out and communication error poll the
                                // client further down instead.
                                UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                                break;
                            case "SIGNERROR":
                                // Update the file name in the proper format if signing process failed.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Error)";

                                // Update the time if signing process failed.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);

                                UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                                break;
                            case "PDOCEXPIRED":
                                // Update the file name in the proper format if the signing process is pDoc Expired.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (License Expired)";

                                // Update the time if signing process is pDoc Expired.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);

                                UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                                break;
                            // No client update is made in this case. The status poll below decides
                            // how the client is shown.
                            case "SIGNINGTERMINATED":
                                // Update the file name in the proper format if signing process is terminated.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Terminated)";

                                // Update the time if signing process is terminated.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);
                                break;
                            case "SIGNINGTIMEDOUT":
                                // Update the file name in the proper format if signing process is timed out.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Timed Out)";

                                // Update the time if signing process is timed out.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);
                                break;
                            case "COMMUNICATIONERROR":
                                // Update the file name in the proper format if signing process has communication issues.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Error)";

                                // Update the time if signing process has communication issues.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);
                                break;
                            case "DUPLICATEKEY":
                                // Update the file name in the proper format if the signing process has duplicated key existing in the PDF.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Duplicate Key)";

                                // Update the time if signing process has duplicated key existing in the PDF.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);

                                UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                                break;

                            // SIGNABORT is labelled as missing location information in the history
                            // row.
                            case "SIGNABORT":
                                // Update the file name in the proper format if the signing process is aborted.
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Location Information not available)";

                                // Update the time if signing process is aborted.
                                item.SubItems[2].Text = receivedTime;

                                item.BackColor = Color.FromArgb(243, 78, 78);

                                UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                                break;
                        }

                        // For these three outcomes the client reports no status of its own. After
                        // a 3-second pause, the status is asked for and shown. Sleeping here
                        // blocks the UI thread.
                        if (receivedMessage == "SIGNINGTIMEDOUT" || receivedMessage == "COMMUNICATIONERROR" || receivedMessage == "SIGNINGTERMINATED")
                        {
                            Thread.Sleep(3000);
                            if (_signingClient != null)
                            {
                                // The reply's identifier, friendly name and port are enough to
                                // address the client, so no lookup in _clientInfo is needed.
                                ClientInfo clientInfo = new ClientInfo();
                                clientInfo.ClientIdentifier = clientIdentifier;
                                clientInfo.FriendlyName = friendlyName;
                                clientInfo.PortNumber = Convert.ToInt32(portNumber);
                                _signingClient.SelectClient(clientInfo);

                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: Before getting client status for Client " + clientIdentifier + " when " + receivedMessage);
                                }
                                ClientStatus clientStatus = _signingClient.GetClientStatus(_authID);
                                

                                // Every client row whose identifier matches, compared without
                                // case, is rewritten from the polled status.
                                foreach (ListViewItem _item in lstClients.Items)
                                {
                                    string selectedClient = GetClientName(_item.Text);
                                    if (selectedClient.ToUpper() == clientIdentifier.ToUpper())
                                    {
                                        if (clientStatus == ClientStatus.Available)
                                        {
                                            if (log.IsDebugEnabled)
                                            {
                                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: CLIENT AVAILABLE status received for Client " + clientIdentifier + " when " + receivedMessage);
                                            }
                                            if (_item.Text.Contains('*'))
                                            {
                                                if (!string.IsNullOrEmpty(friendlyName))
                                                {
                                                    _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                                                }
                                                else
                                                {
                                                    _item.Text = selectedClient + CLIENT_AUTO_STATUS_AVAILABLE;
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(friendlyName))
                                            {
                                                _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_STATUS_AVAILABLE;
                                            }
                                            else
                                            {
                                                _item.Text = selectedClient + CLIENT_STATUS_AVAILABLE;
                                            }
                                            _item.ForeColor = Color.Black;
                                        }
                                        else if (clientStatus == ClientStatus.Busy)
                                        {
                                            if (log.IsDebugEnabled)
                                            {
                                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: CLIENT BUSY status received for Client " + clientIdentifier + " when " + receivedMessage);
                                            }
                                            if (_item.Text.Contains('*'))
                                            {
                                                if (!string.IsNullOrEmpty(friendlyName))
                                                {
                                                    _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_AUTO_STATUS_BUSY;
                                                }
                                                else
                                                {
                                                    _item.Text = selectedClient + CLIENT_AUTO_STATUS_BUSY;
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(friendlyName))
                                            {
                                                _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_STATUS_BUSY;
                                            }
                                            else
                                            {
                                                _item.Text = selectedClient + CLIENT_STATUS_BUSY;
                                            }
                                            _item.ForeColor = Color.Gray;
                                        }
                                        else
                                        {
                                            if (log.IsDebugEnabled)
                                            {
                                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: CLIENT NOTAVAILABLE status received for Client " + clientIdentifier + " when " + receivedMessage);
                                            }
                                            if (_item.Text.Contains('*'))
                                            {
                                                if (!string.IsNullOrEmpty(friendlyName))
                                                {
                                                    _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                                }
                                                else
                                                {
                                                    _item.Text = selectedClient + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(friendlyName))
                                            {
                                                _item.Text = friendlyName + " (" + selectedClient + ")" + CLIENT_STATUS_NOTAVAILABLE;
                                            }
                                            else
                                            {
                                                _item.Text = selectedClient + CLIENT_STATUS_NOTAVAILABLE;
                                            }
                                            _item.ForeColor = Color.Red;
                                        }
                                    }
                                }
                            }
                        }
                        // Any matched reply enables select all, since the row may now have a final
                        // colour.
                        chkboxSelectAll.Enabled = true;
                    }
                }

                if (!rowFound)
                {
                    // A cancel for an unknown row only frees the client.
                    if (receivedMessage == "SIGNCANCELLED")
                    {
                        // A cancel for an unknown row only frees the client. No row is added and
                        // no file is touched.
                        UpdateClientStatus(clientIdentifier, friendlyName, Color.Black, CLIENT_STATUS_AVAILABLE);
                    }
                    else if (receivedMessage == "SIGNSUCCESS")
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: UpdateDocSignedList :: Signing success received from Client " + clientIdentifier + ". But unable update the PDF file entry as the document is not listed.");
                        }

                        // A success with no matching row is rejected. The folders holding the
                        // received PDF and the parameter file are deleted whole, including
                        // anything else in them.
                        if (_signingClient != null)
                        {
                            // No friendly name is set here. The identifier and port alone address
                            // the reject.
                            ClientInfo clientInfo = new ClientInfo();
                            clientInfo.ClientIdentifier = clientIdentifier;
                            clientInfo.PortNumber = Convert.ToInt32(portNumber);
                            _signingClient.SelectClient(clientInfo);

                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: Before sending reject status to the Client " + clientInfo + " for SIGNSUCCESS");
                            }
                            bool docreceiptStatus = _signingClient.SetDocReceiptStatus(_authID, DocReceiptStatus.Rejected);

                            if (!docreceiptStatus)
                            {
                                ShowMessage(_signingClient.ErrorCode, true);
                            }
                        }

                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: UpdateDocSignedList :: storagePath = " + receivedPDFPath);
                        }
                        if (Directory.Exists(Path.GetDirectoryName(receivedPDFPath)))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: Before deleting the storage path directory");
                            }
                            // Deleting with recursive true removes the whole folder of the
                            // received PDF, not just the file.
                            Directory.Delete(Path.GetDirectoryName(receivedPDFPath), true);
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: Unable to find the storagePath directory.");
                            }
                        }

                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ORIGINATOR :: UpdateDocSignedList :: temp path = " + receivedParameterFilePath);
                        }
                        if (Directory.Exists(Path.GetDirectoryName(receivedParameterFilePath)))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: Before deleting the temp path directory");
                            }
                            // The folder of the received parameter file is removed the same way.
                            // If both paths share one folder, the first delete already removed it
                            // and this test fails.
                            Directory.Delete(Path.GetDirectoryName(receivedParameterFilePath), true);
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: UpdateDocSignedList :: Unable to find the temp path directory.");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateDocSignedList :: EXCEPTION:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Updates the file name of the received document in the PDF file storage folder.
        /// </summary>
        /// <param name="sentPDFFileName">sentPDFFileName</param>
        /// <param name="receivedPDFPath">receivedPDFPath</param>
        /// <param name="clientIdentifier">Selected client identifier</param>
        /// <param name="updatedFileName">updatedFileName</param>
        /// <param name="friendlyName">friendlyName</param>
        /// <returns>Success - Updated received file name, Failure - Null</returns>
        private string UpdateReceivedPDFFile(string sentPDFFileName, string receivedPDFPath, string clientIdentifier, string updatedFileName, string friendlyName)
        {
            // Any exception returns null, and the caller then marks the row as an error.
            try
            {
                // Without the timestamp, a name clash asks the user. Yes overwrites, and No asks
                // for a new name through frmFileName. With the timestamp, the name becomes, for
                // example, "Form-Ann-D" followed by yyyyMMdd, "T" and HHmmss, so names clash only
                // within the same second.
                if (!_appendDateTime)
                {
                    // The clash test looks in the folder of the received PDF, which is also where
                    // the final stored copy goes.
                    if (CheckForFileExists(updatedFileName, Path.GetDirectoryName(receivedPDFPath)))
                    {
                        DialogResult dialogresult = MessageBox.Show(MSG_FILEOVERWRITE, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogresult == DialogResult.No)
                        {
                            frmFileName _fileName = new frmFileName();
                            _fileName._caption = CAPTION;
                            _fileName.storagePath = Path.GetDirectoryName(receivedPDFPath);
                            _fileName.ShowDialog(this);
                            // The name typed in frmFileName replaces updatedFileName for every
                            // move below, in both the client's output folder and the storage
                            // folder.
                            updatedFileName = _fileName.fileName;
                        }
                    }
                }
                else
                {
                    var time = DateTime.Now.ToString("DyyyyMMddTHHmmss",
                       CultureInfo.InvariantCulture);
                    updatedFileName = updatedFileName + "-" + time;
                }

                #region copy received signed file from temp to output folder of client

                // GetOutputFolderPath returns a path without extension in the client's Documents
                // folder. The .pdf and .xml files there carry the received file's base name.
                string receivedOutputPath = GetOutputFolderPath(receivedPDFPath, clientIdentifier, friendlyName);

                string outputPath = Path.GetDirectoryName(receivedOutputPath);

                // Example: for client "Desk (PC1)", a received file Intake.pdf and the name
                // "Intake-Ann", the files ...\Documents\Desk (PC1)\Intake.pdf and .xml become
                // Intake-Ann.pdf and .xml in that folder.
                string outputFilePath = outputPath + "\\" + updatedFileName;

                // Existing files with the target name are deleted before each Move, because
                // File.Move throws when the destination exists.
                if (File.Exists(outputFilePath + ".pdf"))
                {
                    File.Delete(outputFilePath + ".pdf");
                }

                // Rename the pdf file to updated name
                File.Move(receivedOutputPath + ".pdf", outputFilePath + ".pdf");

                // Rename the xml file to updated name
                if (File.Exists(outputFilePath + ".xml"))
                {
                    File.Delete(outputFilePath + ".xml");
                }

                // The returned XML is renamed the same way. Its source must exist, or Move throws
                // and null is returned.
                File.Move(receivedOutputPath + ".xml", outputFilePath + ".xml");

                #endregion copy received signed file from temp to output folder of client

                // The second step renames the received PDF inside its own folder to the same
                // chosen name.
                outputPath = Path.GetDirectoryName(receivedPDFPath);

                string storagePath = outputPath + "\\" + updatedFileName;

                if (File.Exists(storagePath + ".pdf"))
                {
                    try
                    {
                        File.Delete(storagePath + ".pdf");
                    }
                    catch (Exception ie)
                    {
                        // If the old stored copy cannot be deleted, the newly received PDF is
                        // deleted instead and null is returned. The row is then marked as an
                        // error.
                        File.Delete(receivedPDFPath);

                        if (log.IsDebugEnabled)
                        {
                            log.Debug("UpdateReceivedPDFFile :: EXCEPTION = " + ie.Message);
                        }
                        return null;
                    }
                }

                // Rename the input pdf file to updated name
                File.Move(receivedPDFPath, storagePath + ".pdf");

                // The returned path is what a later receipt message prints and what column 0 shows
                // without its extension.
                return storagePath + ".pdf";
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("UpdateReceivedPDFFile :: EXCEPTION = " + ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Checks for the file with specified name exists in the specified storage folder.
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="storageFolderPath">storageFolderPath</param>
        /// <returns>True: If file exists, False: If the file is not available</returns>
        private bool CheckForFileExists(string fileName, string storageFolderPath)
        {
            // Only the .pdf name is tested. An .xml file with the same name does not count as a
            // clash.
            string fullPath = storageFolderPath + "\\" + fileName + ".pdf";

            if (File.Exists(fullPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the Client Specific Output folder path
        /// </summary>
        /// <param name="receivedPDFPath">receivedPDFPath</param>
        /// <param name="clientIdentifier">Selected client identifier</param>
        private string GetOutputFolderPath(string receivedPDFPath, string clientIdentifier, string friendlyName)
        {
            // The folder part must match the one the client's files were written to. The "friendly
            // (identifier)" form is used whenever a friendly name is set.
            string clientOutputFolderFormat = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            if (!string.IsNullOrEmpty(friendlyName))
            {
                clientOutputFolderFormat = clientOutputFolderFormat + "\\pDoc Pro App Server\\Documents\\" + friendlyName + " (" + clientIdentifier + ")" + "\\" + Path.GetFileNameWithoutExtension(receivedPDFPath);
            }
            else
            {
                clientOutputFolderFormat = clientOutputFolderFormat + "\\pDoc Pro App Server\\Documents\\" + clientIdentifier + "\\" + Path.GetFileNameWithoutExtension(receivedPDFPath);
            }

            return clientOutputFolderFormat;
        }

        /// <summary>
        /// Gets the Authentication ID from the Common Application Data registry folder.
        /// </summary>
        private string GetAuthenticationID()
        {
            try
            {
                // Any exception is shown and null is returned, which Load then treats as a missing
                // ID before it closes the form.
                UpdateRegistry _updateRegistry = new UpdateRegistry();
                return _updateRegistry.GetAuthenticationID();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                return null;
            }
        }

        /// <summary>
        /// Writes activities performed by the user in the application to log files.
        /// </summary>
        private void WriteActivityLogFile(ListViewItem item, string type, string[] data)
        {
            string fileName = string.Empty;
            string clientName = string.Empty;
            string time = string.Empty;

            // A given row supplies its first three columns. Otherwise the first three elements of
            // data are used.
            if (item != null)
            {
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                fileName = subItems[0].Text;
                clientName = subItems[1].Text;
                time = subItems[2].Text;
            }
            else if (data != null)
            {
                // The null tests on clientName and time check the local strings, which are never
                // null, so data[1] and data[2] are always read. data needs at least three
                // elements.
                if (data[0] != null)
                {
                    fileName = data[0];
                }
                if (clientName != null)
                {
                    clientName = data[1];
                }
                if (time != null)
                {
                    time = data[2];
                }
            }

            // There is one log file per day, named from the current date in yyyy-MM-dd form, so
            // entries from different days go to separate files.
            string logFileName = "ActivityLog." + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            logFilePath = logFilePath + "\\pDoc Pro App Server\\" + logFileName;
            
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                // A new file holds the root and one Activity. Disposing the writer closes the
                // elements that are still open.
                if (!File.Exists(logFilePath))
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        using (XmlWriter xmlwriter = XmlWriter.Create(sw))
                        {
                            xmlwriter.WriteStartDocument();
                            // Root and child elements share the PROJECT_LINK namespace, and
                            // appends look up the root by that namespace.
                            xmlwriter.WriteStartElement("OriginatorActivity", PROJECT_LINK);

                            xmlwriter.WriteStartElement("Activity");
                            xmlwriter.WriteAttributeString("Type", type);
                            xmlwriter.WriteStartElement("DocumentName");
                            xmlwriter.WriteString(fileName);
                            xmlwriter.WriteEndElement();
                            xmlwriter.WriteStartElement("ClientName");
                            xmlwriter.WriteString(clientName);
                            xmlwriter.WriteEndElement();
                            xmlwriter.WriteStartElement("TimeStamp");
                            xmlwriter.WriteString(time);
                            xmlwriter.WriteEndElement();
                            xmlwriter.WriteStartElement("ActivityTimeStamp");
                            xmlwriter.WriteString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            xmlwriter.WriteEndElement();
                        }
                        xmlDoc.LoadXml(sw.ToString());
                        xmlDoc.Save(logFilePath);
                    }
                }
                else
                {
                    xmlDoc.Load(logFilePath);
                    XmlNodeList nodeList = xmlDoc.GetElementsByTagName("OriginatorActivity", PROJECT_LINK);
                    // When no root in that namespace is found, nothing is appended and the call
                    // returns without a message.
                    XmlNode activityRoot = nodeList[0];              
                    
                    if (activityRoot != null)
                    {
                        XmlElement activityElement = xmlDoc.CreateElement("Activity",PROJECT_LINK);
                        XmlAttribute attribute = xmlDoc.CreateAttribute("Type");
                        // The type is set through InnerXml, so it is parsed as markup text.
                        // Confirm passes the plain word "Confirm".
                        attribute.InnerXml = type;
                        activityElement.Attributes.Append(attribute);

                        XmlElement elementFileName = xmlDoc.CreateElement("DocumentName",PROJECT_LINK);
                        elementFileName.InnerText = fileName;

                        XmlElement elementClientName = xmlDoc.CreateElement("ClientName", PROJECT_LINK);
                        elementClientName.InnerText = clientName;

                        XmlElement elementTimestamp = xmlDoc.CreateElement("TimeStamp", PROJECT_LINK);
                        elementTimestamp.InnerText = time;

                        XmlElement elementActivitytimestamp = xmlDoc.CreateElement("ActivityTimeStamp", PROJECT_LINK);
                        elementActivitytimestamp.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        activityElement.AppendChild(elementFileName);
                        activityElement.AppendChild(elementClientName);
                        activityElement.AppendChild(elementTimestamp);
                        activityElement.AppendChild(elementActivitytimestamp);
                        // Each new Activity goes at the end of the root, so the file lists entries
                        // in the order they were confirmed.
                        activityRoot.AppendChild(activityElement);

                        xmlDoc.Save(logFilePath);
                    }
                }
            }
            catch (XmlException ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Displays messages to the user with the specified message.
        /// </summary>
        /// <param name="message">Message specified to be displayed to the user</param>
        /// <param name="isError">True: if its a Error message, False: Information </param>
        private void ShowMessage(string message, bool isError)
        {
            // Exceptions from MessageBox are swallowed, so showing a message never changes the
            // caller's flow.
            try
            {
                if (isError)
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Performs timer periodically check for client availability.
        /// </summary>
        private void CheckClientStatus()
        {
            // This placeholder row is replaced by each FindItemWithText result. A null result
            // means the client is not yet listed.
            ListViewItem _originatorItem = new ListViewItem();
            try
            {
                if (_signingClient != null)
                {
                    // _clientInfo is replaced with the fresh list on every tick, so later lookups
                    // in push and terminate use the newest array.
                    _clientInfo = _signingClient.GetListOfClients(_authID, false);

                    if (_clientInfo != null && _clientInfo.Length > 0)
                    {
                        int j;
                        // The first pass adds a row for every client not yet listed, including
                        // undetected clients that LoadClientsList skipped.
                        for (j = 0; j < _clientInfo.Length; j++)
                        {
                            if (_clientInfo[j] != null)
                            {
                                if (lstClients.Items.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                    {
                                        // FindItemWithText with a start index does a prefix
                                        // search, so the text "Desk (PC1) (Busy)" is found by
                                        // "Desk (PC1)".
                                        _originatorItem = lstClients.FindItemWithText(_clientInfo[j].FriendlyName + " (" + _clientInfo[j].ClientIdentifier + ")", true, 0);
                                    }
                                    else
                                    {
                                        _originatorItem = lstClients.FindItemWithText(_clientInfo[j].ClientIdentifier, true, 0);
                                    }

                                    if (_originatorItem == null)
                                    {
                                        if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                        {
                                            lstClients.Items.Add(_clientInfo[j].FriendlyName + " (" + _clientInfo[j].ClientIdentifier + ")");
                                        }
                                        else
                                        {
                                            lstClients.Items.Add(_clientInfo[j].ClientIdentifier);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                    {
                                        lstClients.Items.Add(_clientInfo[j].FriendlyName + " (" + _clientInfo[j].ClientIdentifier + ")");
                                    }
                                    else
                                    {
                                        lstClients.Items.Add(_clientInfo[j].ClientIdentifier);
                                    }
                                    // When the list goes from empty to one client, push and
                                    // terminate are enabled again.
                                    btnPushDoc.Enabled = true;
                                    btnTerminateSession.Enabled = true;
                                }
                            }
                        }

                        #region Update client status

                        bool hasDocumentInProgress = false;
                        // i is the list position of the client at array position j. The two differ
                        // once an undetected client, left out at load, has been added at the end.
                        int i = 0; // Index of List view

                        for (j = 0; j < _clientInfo.Length; j++)
                        {
                            if (_clientInfo[j] != null)
                            {
                                // The client's row is found by its label, as when it was added above.
                                i = lstClients.FindItemWithText(string.IsNullOrEmpty(_clientInfo[j].FriendlyName) ? _clientInfo[j].ClientIdentifier : _clientInfo[j].FriendlyName + " (" + _clientInfo[j].ClientIdentifier + ")", true, 0).Index;
                                hasDocumentInProgress = false;
                                foreach (ListViewItem item in lvwDocuments.Items)
                                {
                                    // Rows with A, G and B all 255 are in-progress rows with the
                                    // default background. Yellow has B = 102 and is excluded. Both
                                    // sides of the client comparison are lowered.
                                    if ((item.BackColor.A == 255) && (item.BackColor.B == 255) && (item.BackColor.G == 255) && item.SubItems[1].Text.ToLower() == (_clientInfo[j].FriendlyName + " (" + _clientInfo[j].ClientIdentifier + ")").ToLower())
                                    {
                                        hasDocumentInProgress = true;
                                        break;
                                    }
                                }

                                // Clients with a matching in-progress row are not polled on this
                                // tick, so their busy text stays until a reply arrives.
                                if (!hasDocumentInProgress)
                                {
                                    _signingClient.SelectClient(_clientInfo[j]);
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("ORIGINATOR :: CheckClientStatus :: Before checking Client status for client " + _clientInfo[j].ClientIdentifier.ToLower() + " at PING Time = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture) );
                                    }
                                    this.Refresh();
                                    ClientStatus clientStatus = _signingClient.GetClientStatus(_authID);

                                    if (clientStatus == ClientStatus.Available)
                                    {
                                        // The star already in the text is kept. The default client
                                        // is not read again during a ping.
                                        if (lstClients.Items[i].Text.Contains('*'))
                                        {
                                            if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                            {
                                                // The identifier is parsed again from the current
                                                // row text, so the rebuilt text keeps the identifier
                                                // that was shown.
                                                lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_AUTO_STATUS_AVAILABLE;
                                            }
                                            else
                                            {
                                                lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_AUTO_STATUS_AVAILABLE;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                        {
                                            lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_STATUS_AVAILABLE;
                                        }
                                        else
                                        {
                                            lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_STATUS_AVAILABLE;
                                        }
                                        lstClients.Items[i].ForeColor = Color.Black;
                                    }
                                    else if (clientStatus == ClientStatus.Busy)
                                    {
                                        if (lstClients.Items[i].Text.Contains('*'))
                                        {
                                            if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                            {
                                                lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_AUTO_STATUS_BUSY;
                                            }
                                            else
                                            {
                                                lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_AUTO_STATUS_BUSY;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                        {
                                            lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_STATUS_BUSY;
                                        }
                                        else
                                        {
                                            lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_STATUS_BUSY;
                                        }
                                        lstClients.Items[i].ForeColor = Color.Gray;
                                    }
                                    else if (clientStatus == ClientStatus.NotAvailable)
                                    {
                                        if (lstClients.Items[i].Text.Contains('*'))
                                        {
                                            if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                            {
                                                lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                            }
                                            else
                                            {
                                                lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                        {
                                            lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_STATUS_NOTAVAILABLE;
                                        }
                                        else
                                        {
                                            lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_STATUS_NOTAVAILABLE;
                                        }
                                        lstClients.Items[i].ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        if (lstClients.Items[i].Text.Contains('*'))
                                        {
                                            if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                            {
                                                lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                            }
                                            else
                                            {
                                                lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_AUTO_STATUS_NOTAVAILABLE;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(_clientInfo[j].FriendlyName))
                                        {
                                            lstClients.Items[i].Text = _clientInfo[j].FriendlyName + " (" + GetClientName(lstClients.Items[i].Text) + ")" + CLIENT_STATUS_NOTAVAILABLE;
                                        }
                                        else
                                        {
                                            lstClients.Items[i].Text = GetClientName(lstClients.Items[i].Text) + CLIENT_STATUS_NOTAVAILABLE;
                                        }
                                        lstClients.Items[i].ForeColor = Color.Red;
                                    }
                                    this.Refresh();
                                }
                            }
                        }
                        #endregion Update client status
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: CheckClientStatus :: EXCEPTION = " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Retrieves the client name from the list by splitting off the client change and status.
        /// </summary>
        /// <param name="clientName">Selected client name in the form Client Name (Client Identifier) (Available / Busy / Not available)</param>
        /// <returns>Returns client name specified in the selected list item</returns>
        private string GetClientName(string clientName)
        {
            // Null or empty input, or an exception while parsing, gives an empty string.
            string clientIdentifier = string.Empty;
            List<string> list = new List<string>();
            try
            {
                if (!string.IsNullOrEmpty(clientName))
                {
                    if (clientName.Contains("("))
                    {
                        // Example: "Desk (PC1) (Busy)*" splits into three parts. The
                        // second-to-last part, "PC1) ", is cut at ')' and gives "PC1".
                        string[] data = clientName.Split('(');

                        // Taking the second-to-last part also handles a '(' inside a friendly
                        // name. Example: "Desk (A) (PC1) (Busy)" splits into four parts and still
                        // gives "PC1".
                        if (data.Count() >= 3)
                        {
                            clientName = clientName.Split('(')[(data.Count() - 2)];
                        }
                        else if (data.Count() == 2)
                        {
                            // With two parts, a '.' in the first part means it is a bare
                            // identifier followed by a status. Example: "desk.01 (Available)"
                            // gives "desk.01". Without a '.', the second part is taken, so "Desk
                            // (PC1)" gives "PC1".
                            if (data[0].Contains('.'))
                            {
                                clientName = clientName.Split('(')[(data.Count() - 2)];
                            }
                            else
                            {
                                clientName = clientName.Split('(')[(data.Count() - 1)];
                            }
                        }

                        // A part without ')' is used whole and then trimmed in the return
                        // statement.
                        if (clientName.Contains(")"))
                        {
                            clientIdentifier = clientName.Substring(0, clientName.IndexOf(")")).Trim();
                        }
                        else
                        {
                            clientIdentifier = clientName;
                        }
                    }
                    else
                    {
                        clientIdentifier = clientName;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: GetClientName :: EXCEPTION = " + ex.Message);
                }
            }
            return clientIdentifier.Trim();
        }

        #region Set selection options form flds

        /// <summary>
        /// Sets all the selection Options for the document name according to the selections in Originator 1 and Originator 2
        /// </summary>
        private void SetSelectionOptions()
        {
            // The layout reflows the client and history sections under whatever is visible.
            // Positions are computed from controls placed just before, so the assignments must run
            // in this order.
            if (_selectionOption == "1")
            {
                // Both standard name options give the same layout. Only whether added text is
                // enabled changes it.
                if (_standardDocNameOption == "1" || _standardDocNameOption == "2")
                {
                    if (_addOperatorNameOption == "1")
                    {
                        grpFieldRequired.Visible = false;
                        txtAddDocName.Visible = true;
                        lblTextAddDocName.Visible = true;
                        lblTextMaxLength.Visible = true;

                        // Example: a _maxLength of 10 shows "(max 10)" and limits typing to 10
                        // characters.
                        lblTextMaxLength.Text = "(max " + _maxLength + ")";
                        txtAddDocName.MaxLength = _maxLength;
                        // The added-text row sits 15 pixels below the document list, and every
                        // later control is placed relative to the one above it.
                        lblTextAddDocName.Location = new Point(lblTextAddDocName.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 16));
                        txtAddDocName.Location = new Point(txtAddDocName.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 15));
                        lblTextMaxLength.Location = new Point(lblTextMaxLength.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 15));
                        lblSelectClient.Location = new Point(lblSelectClient.Location.X, (lblTextAddDocName.Location.Y + lblTextAddDocName.Height + 15));
                        lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                        lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                        grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                        btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                        btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                        lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                        chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                        lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));                        

                        // The form shrinks by 80 pixels when the text row is shown, and by 110
                        // when the whole name area is hidden.
                        this.Height -= 80;
                    }
                    else
                    {
                        txtAddDocName.Visible = false;
                        lblTextAddDocName.Visible = false;
                        lblTextMaxLength.Visible = false;
                        grpFieldRequired.Visible = false;

                        lblSelectClient.Location = new Point(lblSelectClient.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 15));
                        lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                        lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                        grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                        btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                        btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                        btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                        lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                        chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                        lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));                        

                        this.Height -= 110;
                    }

                }
                else
                {
                    // Any other standard name option hides the name area, the same as when added
                    // text is off.
                    txtAddDocName.Visible = false;
                        lblTextAddDocName.Visible = false;
                        lblTextMaxLength.Visible = false;
                        grpFieldRequired.Visible = false;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 15));
                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));                    

                    this.Height -= 110;
                }
            }
            else if (_selectionOption == "2")
            {
                // Option "2" never uses the added-text box, so it is hidden before the labelled
                // fields are arranged.
                txtAddDocName.Visible = false;
                                lblTextAddDocName.Visible = false;
                                lblTextMaxLength.Visible = false;
                // With no labels configured, the field group is hidden and the layout matches
                // option "1" without the text box.
                if (string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                {
                    grpFieldRequired.Visible = false;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (lstDocuments.Location.Y + lstDocuments.Height + 15));
                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));                    

                    this.Height -= 110;
                }
                else if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblFirstName.Text = _firstNameLabel + ":";
                    lblLastName.Text = _lastNameLabel + ":";
                    lblRoomNumber.Text = _roomNumberLabel + ":";
                }
                else if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblLastName.Visible = false;
                    txtLastName.Visible = false;
                    lblRoomNumber.Visible = false;
                    txtRoomNumber.Visible = false;

                    lblFirstName.Text = _firstNameLabel + ":";

                    // For option "2" the field group loses 40 pixels per hidden row. Two hidden
                    // rows take off 80, and one takes off 40. Visible rows are moved up into the
                    // freed positions.
                    grpFieldRequired.Height = grpFieldRequired.Height - 80;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));

                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));
                    
                    // One visible field shrinks the form by 50 pixels, and two visible fields
                    // shrink it by 10.
                    this.Height -= 50;
                }
                else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblFirstName.Visible = false;
                    txtFirstName.Visible = false;
                    lblRoomNumber.Visible = false;
                    txtRoomNumber.Visible = false;

                    lblLastName.Text = _lastNameLabel + ":";
                    // The single visible field takes the first row's position, so the shortened
                    // group has no gap at the top.
                    lblLastName.Location = lblFirstName.Location;
                    txtLastName.Location = txtFirstName.Location;
                    
                    grpFieldRequired.Height = grpFieldRequired.Height - 80;
                    
                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));
                    
                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));
                    
                    this.Height -= 50;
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

                    grpFieldRequired.Height = grpFieldRequired.Height - 80;
                    
                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));

                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));
                    
                    this.Height -= 50;
                }
                else if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblRoomNumber.Visible = false;
                    txtRoomNumber.Visible = false;

                    lblFirstName.Text = _firstNameLabel + ":";
                    lblLastName.Text = _lastNameLabel + ":";

                    grpFieldRequired.Height = grpFieldRequired.Height - 40;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));

                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));
                    
                    this.Height -= 10;
                }
                else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblFirstName.Visible = false;
                    txtFirstName.Visible = false;

                    lblLastName.Text = _lastNameLabel + ":";
                    lblRoomNumber.Text = _roomNumberLabel + ":";
                    // Room number moves to the last-name row before last name moves to the first
                    // row. The order matters because each move reads the other control's old
                    // location.
                    lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                    txtRoomNumber.Location = txtLastName.Location;

                    lblLastName.Location = lblFirstName.Location;
                    txtLastName.Location = txtFirstName.Location;

                    grpFieldRequired.Height = grpFieldRequired.Height - 40;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));

                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));

                    this.Height -= 10;
                }
                else if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                {
                    lblLastName.Visible = false;
                    txtLastName.Visible = false;

                    lblFirstName.Text = _firstNameLabel + ":";
                    lblRoomNumber.Text = _roomNumberLabel + ":";
                    lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                    txtRoomNumber.Location = txtLastName.Location;

                    grpFieldRequired.Height = grpFieldRequired.Height - 40;

                    lblSelectClient.Location = new Point(lblSelectClient.Location.X, (grpFieldRequired.Location.Y + grpFieldRequired.Height + 15));

                    lstClients.Location = new Point(lstClients.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    lblAutoClientStatus.Location = new Point(lblAutoClientStatus.Location.X, (lstClients.Location.Y + lstClients.Height + 10));
                    grpClientUsage.Location = new Point(grpClientUsage.Location.X, (lblSelectClient.Location.Y + lblSelectClient.Height + 10));
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnTerminateSession.Location = new Point(btnTerminateSession.Location.X, (lblAutoClientStatus.Location.Y + lblAutoClientStatus.Height + 20));
                    btnConfirm.Location = new Point(btnConfirm.Location.X, (btnTerminateSession.Location.Y + btnTerminateSession.Height + 35));
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, (btnPushDoc.Location.Y + btnPushDoc.Height + 20));
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, (lblDocumentsBeingSigned.Location.Y + lblDocumentsBeingSigned.Height + 10));
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, (chkboxSelectAll.Location.Y + chkboxSelectAll.Height + 10));
                   
                    this.Height -= 10;
                }
            }
        }

        #endregion Set selection options form flds

        /// <summary>
        /// Updates the client status after the document is being signed.
        /// </summary>
        private bool UpdateClientStatus(string selClient, string friendlyName, Color clr, string status)
        {
            string selectedClient;

            try
            {
                // Every row is checked, so a client listed twice would have each matching row
                // updated.
                foreach (ListViewItem item in lstClients.Items)
                {
                    selectedClient = GetClientName(item.Text);

                    // The identifiers are compared without case, matching how UpdateDocSignedList
                    // compares them.
                    if (selectedClient.ToUpper() == selClient.ToUpper())
                    {
                        // Example: status " (Available)" on a starred row gives "Desk (PC1)
                        // (Available)*".
                        if (item.Text.Contains('*'))
                        {
                            if (!string.IsNullOrEmpty(friendlyName))
                            {
                                item.Text = friendlyName + " (" + selectedClient + ")" + status + "*";
                            }
                            else
                            {
                                item.Text = selectedClient + status + "*";
                            }
                        }
                        else if(!string.IsNullOrEmpty(friendlyName))
                        {
                            item.Text = friendlyName + " (" + selectedClient + ")" + status;
                        }
                        else
                        {
                            item.Text = selectedClient + status;
                        }
                        item.ForeColor = clr;
                    }
                }

                // True is returned even when no row matched. Only an exception gives false.
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: UpdateClientStatus :: EXCEPTION = " + ex.Message);
                }

                return false;
            }
        }

        /// <summary>
        /// Checks for the client busy status of the selected list client
        /// </summary>
        /// <returns>If client Busy - True, Else - False</returns>
        private bool CheckClientBusyStatus()
        {
            bool isClientBusy = false;

            // This reads SelectedItems[0], so the caller must have checked that a client is
            // selected, as push does before calling it.
            if (lstClients.SelectedItems[0].ForeColor == Color.Gray)
            {
                foreach (ListViewItem item in lvwDocuments.Items)
                {
                    // Both sides are reduced with GetClientName and compared without case, so the
                    // history column and the client text can use different forms.
                    if (item.BackColor.A == 255 && item.BackColor.B == 255 && item.BackColor.G == 255 && GetClientName(item.SubItems[1].Text).ToLower() == GetClientName(lstClients.SelectedItems[0].Text).ToLower())
                    {
                        isClientBusy = true;
                        break;
                    }
                }
                return isClientBusy;
            }

            return isClientBusy;
        }

        /// <summary>
        /// Prints PDF Documents based on the options in config xml
        /// </summary>
        /// <param name="pdfPath">Generated PDF Full Path</param>
        private void PrintPDFDocument(string pdfPath)
        {
            try
            {
                // Printing needs DocumentPrintOption. Without it, or without a parsed map, nothing
                // is printed and only a debug line is logged.
                if (_configValues != null && _configValues.ContainsKey("DocumentPrintOption"))
                {
                    string docPrintOption = _configValues["DocumentPrintOption"].ToString();
                    string showPrintDialog = string.Empty;

                    if (_configValues.ContainsKey("DisplayPrintDialog"))
                    {
                        showPrintDialog = _configValues["DisplayPrintDialog"].ToString();
                    }
                    // Option "1" never prints, "2" asks first, and "3" always prints. Any other
                    // non-empty value prints without asking.
                    if (!string.IsNullOrEmpty(docPrintOption))
                    {
                        if (docPrintOption == "1") //printing is disabled
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: PrintPDFDocument :: Print Option NEVER PRINT selected. Hence printing is not allowed.");
                            }
                            return;
                        }
                        else if (docPrintOption == "2") //Printing with user comfirmation for printing
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: PrintPDFDocument :: Print Option ASK BEFORE PRINT selected.");
                            }
                            if (MessageBox.Show(this, MSG_ASK_BEFORE_PRINT, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else if (docPrintOption == "3")  //Printing always
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: PrintPDFDocument :: Print Option ALWAYS PRINT selected.");
                            }
                        }

                        // pwd stays empty for an unprotected file. It is passed to Print so the
                        // printer can open a protected copy.
                        string pwd = string.Empty;

                        PdfReader reader = null;

                        try
                        {
                            // The file is opened here only to check permissions and count pages.
                            // The reader is closed before printing starts.
                            reader = new PdfReader(pdfPath);
                        }
                        catch (Exception ex)
                        {                            
                            // A wrong password is recognised only by iTextSharp's exception
                            // message text. Any other open failure leaves reader null and ends the
                            // print.
                            if (ex.Message == "Bad user password")
                            {
                                // The prompt repeats until a password opens the file or the user
                                // cancels.
                                while (true)
                                {
                                    SecureForm frm = new SecureForm();
                                    frm.MessageCaption = CAPTION;
                                    DialogResult dialogResult = frm.ShowDialog();
                                    // A one-second pause follows each password dialog before the
                                    // file is opened again.
                                    Thread.Sleep(1000);
                                    if (dialogResult == DialogResult.OK)
                                    {
                                        pwd = frm.SecurePwd;
                                        try
                                        {
                                            reader = null;

                                            // The password is turned into bytes with ASCII
                                            // encoding, so any non-ASCII character becomes '?'.
                                            reader = new PdfReader(pdfPath, _encoding.GetBytes(pwd));
                                            break;
                                        }
                                        catch(Exception exc)
                                        {
                                            if (exc.Message == "Bad user password")
                                            {
                                                ShowMessage(ERROR_MSG_AT_OPENPASSWORD, true);
                                                continue;
                                            }
                                            // Any other failure ends the loop with reader null,
                                            // and the null test below then ends printing.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (log.IsDebugEnabled)
                                        {
                                            log.Debug("ORIGINATOR :: PrintPDFDocument :: User has cancelled the open password dialog. Hence printing is cancelled.");
                                        }
                                        return;
                                    }
                                }
                            }
                        }

                        if (reader == null)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ORIGINATOR :: PrintPDFDocument :: PdfReader object is empty. Hence return from Print!!!!!!!!!!!!. ");
                            }
                            return;
                        }

                        if (reader.IsEncrypted())
                        {
                            // Printing is refused unless both full and degraded printing are
                            // allowed.
                            if (!PdfEncryptor.IsPrintingAllowed(reader.Permissions) || !PdfEncryptor.IsDegradedPrintingAllowed(reader.Permissions))
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("ORIGINATOR :: PrintPDFDocument :: Printing not allowed. ");
                                }
                                reader.Close();
                                return;
                            }
                        }

                        // The page count sets the default range of 1 to pageCount and the limits
                        // of the page dialog.
                        int pageCount = reader.NumberOfPages;

                        if (reader != null)                        
                        {
                            reader.Close();
                        }

                        // DisplayPrintDialog "1" shows the page-range dialog. Any other value
                        // prints all pages.
                        if (showPrintDialog == "1")
                        {
                            Print(pdfPath, true, pageCount, pwd);
                        }
                        else
                        {
                            Print(pdfPath, false, pageCount, pwd);
                        }
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: PrintPDFDocument :: Unable to get document print option from the config file!!!!!!!!!.");
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ORIGINATOR :: PrintPDFDocument :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Prints PDF document in selected pages
        /// </summary>
        /// <param name="pdfPath">PDF path</param>
        private void Print(string pdfPath, bool showPrintDialog, int pageCount, string openPwd)
        {
            try
            {
                if (showPrintDialog)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: Print :: Show print dialog before printing the document.");
                    }

                    PrintForm frm = new PrintForm();
                    frm._caption = CAPTION;
                    // The dialog opens at the top-left corner of the first screen's working area.
                    frm.Location = Screen.AllScreens[0].WorkingArea.Location;
                    frm.PageCount = pageCount;
                    DialogResult dialogResult = frm.ShowDialog();

                    if (dialogResult == DialogResult.OK)
                    {
                        // The range comes from the dialog. Cancelling the dialog prints nothing.
                        PdfPrint pdfPrint = new PdfPrint(pdfPath, frm.FromPage, frm.ToPage, openPwd);
                        try
                        {
                            pdfPrint.Print();
                        }
                        catch (Exception ex)
                        {
                            // A failure with this RPC message is logged with the
                            // printer-unavailable text. No message box is shown in either case.
                            if (ex.Message == "The RPC server is unavailable")
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug(MSG_PRINTER_NOT_AVAILABLE);
                                }
                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug(ex.Message);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ORIGINATOR :: Print :: Do not show print dialog before printing the document.");
                    }

                    // The range 1 to pageCount prints every page.
                    PdfPrint pdfPrint = new PdfPrint(pdfPath, 1, pageCount, openPwd);
                    try
                    {
                        pdfPrint.Print();
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message == "The RPC server is unavailable")
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug(MSG_PRINTER_NOT_AVAILABLE);
                            }
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug(ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Print :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Checks for the PDF document for security attributes
        /// </summary>
        /// <param name="pdfFilePath">PDF file path</param>
        /// <returns>True: If file doesn't have any security, False: If the file has security setings</returns>
        private bool CheckForSecurityAttributes(string pdfFilePath)
        {
            PdfReader pdfReader = null;
            // The password is reset on every call, so one from an earlier document is never
            // reused.
            _openPassword = string.Empty;
            
            try
            {
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();

                //Check if Document has certified or secured.
                try
                {
                    pdfReader = new PdfReader(pdfFilePath);
                }
                catch (Exception ex)
                {
                    // Only iTextSharp's bad-password exception starts the prompt loop. Other open
                    // failures leave pdfReader null.
                    if (ex.Message == "Bad user password")
                    {
                        while (true)
                        {
                            SecureForm frm = new SecureForm();
                            DialogResult dialogResult = frm.ShowDialog();
                            Thread.Sleep(1000);
                            if (dialogResult == DialogResult.OK)
                            {
                                _openPassword = frm.SecurePwd;
                                try
                                {
                                    pdfReader = null;

                                    pdfReader = new PdfReader(pdfFilePath, asciiEncoding.GetBytes(_openPassword));
                                    break;
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message == "Bad user password")
                                    {
                                        ShowMessage(ERROR_MSG_AT_OPENPASSWORD, false);
                                        continue;
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("User cancelled the Open password dialog.");
                                }
                                // Cancelling returns false, and push stops without a further
                                // message.
                                return false;
                            }
                        }
                    }
                }

                // Any certification level other than 0, which means not certified, refuses the
                // document.
                if (pdfReader.GetCertificationLevel() != 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The document has been certified.");
                    }
                    ShowMessage(MSG_DOCUMENT_CERTIFIED, false);
                    return false;
                }

                // An encrypted file passes only when modify-contents, fill-in and
                // modify-annotations are all allowed. Every other combination is refused,
                // including one where all four tested permissions are denied.
                if (pdfReader.IsEncrypted())
                {
                    bool modifyContentsallowed = PdfEncryptor.IsModifyContentsAllowed(pdfReader.Permissions);
                    bool allowAssembly = PdfEncryptor.IsAssemblyAllowed(pdfReader.Permissions);
                    bool copyPermission = PdfEncryptor.IsCopyAllowed(pdfReader.Permissions);
                    bool allowFillIn = PdfEncryptor.IsFillInAllowed(pdfReader.Permissions);
                    bool modifyAnnotation = PdfEncryptor.IsModifyAnnotationsAllowed(pdfReader.Permissions);
                    bool screenReader = PdfEncryptor.IsScreenReadersAllowed(pdfReader.Permissions);
                    if (!modifyContentsallowed && !allowAssembly && !allowFillIn && !modifyAnnotation)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("The document has been secured.");
                        }
                        ShowMessage(MSG_DOCUMENT_SECURED, false);
                        return false;
                    }
                    else if (modifyContentsallowed && allowFillIn && modifyAnnotation)
                    {
                    }
                    else
                    {
                        // This branch covers encrypted files that allow some of the four tested
                        // permissions but not all of contents, fill-in and annotations.
                        if (modifyContentsallowed || allowAssembly || allowFillIn || modifyAnnotation)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("The document has been secured.");
                            }
                            ShowMessage(MSG_DOCUMENT_SECURED, false);
                            return false;
                        }
                    }
                }

                if (pdfReader != null)
                {
                    pdfReader.Close();
                }
                // True means the fields can be added. The finally block closes the reader on every
                // exit.
                return true;
            }
            finally
            {
                if (pdfReader != null)
                {
                    pdfReader.Close();
                }
            }
        }

        /// <summary>
        /// Loads the record of the Unique Identifiers to the _uniqueIdentifiers global variable.
        /// </summary>
        private void LoadUniqueIdentifiers()
        {
            #region Initial Load of unique
            // A new map is built on each call, so entries removed from the file disappear.
            _uniqueIdentifiers = new Dictionary<string, string>();

            string appPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            appPath += "\\" + FOLDER_NAME;

            string outputFilePath = appPath + "\\pDocUniqueIdentifiers.xml";
            // With no identifiers file, the map stays empty and no prefix match is possible.
            if (File.Exists(outputFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(outputFilePath);
                // The first child of each PDFDocument element is the fragment and the second is
                // the definition file name.
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("PDFDocument");

                foreach (XmlNode node in nodeList)
                {
                    if (node.ChildNodes[0] != null && node.ChildNodes[1] != null)
                    {
                        // A node with fewer than two children is skipped, because ChildNodes
                        // returns null for an index out of range. A repeated fragment keeps the
                        // last file name.
                        _uniqueIdentifiers[node.ChildNodes[0].InnerText] = node.ChildNodes[1].InnerText;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Logs fields for which signature was not added
        /// </summary>
        /// <param name="logs">Log messages</param>
        private void LogSkippedFlds(string logs)
        {
            if (!string.IsNullOrEmpty(logs))
            {
                logs = logs.Trim();
            }
            // Messages are split on '\n' and each line is logged trimmed, so a '\r' left before
            // each '\n' is removed. Callers check for empty text before calling.
            string[] logMsg = logs.Split('\n');
            if (logMsg.Length > 0)
            {
                for (int i = 0; i < logMsg.Length; i++)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(logMsg[i].Trim());
                    }
                }
            }
        }
        #endregion
    }
}
