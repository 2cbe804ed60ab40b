using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using log4net;
using System.IO;
using System.Drawing.Imaging;
using System.Threading;
using System.ComponentModel;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Security.AccessControl;

namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        #region Constants
        ///<summary>
        ///Message displayed to the user when the supplied pdf's unique identifier string already exists. 
        ///</summary>
        private const string MSG_PDFUNIQUEIDEN_REPLACE = "Unique identifier already exists for the selected field definition file. Do you want to replace it?";

        ///<summary>
        ///Message displayed to the user when no text is entered in pdf unique identifier text box. 
        ///</summary>
        private const string MSG_PDFUNIQUE_TEXT_EMPTY = "Unique identifier for PDF document cannot be empty.";

        ///<summary>
        ///Message displayed to the user when the field definition file path has not been selected.
        ///</summary>
        private const string MSG_FIELDDEFIN_PATH_EMPTY = "Field Definition File path cannot be empty. Please select it.";

        // Validation message strings
        ///<summary>
        /// Message displayed to the user when Pdf unique identifier is added/updated successfully
        ///</summary>
        private const string MSG_PDFUNIQUE_INFO_UPDATE = "Unique identifier for PDF document added successfully.";

        ///<summary>
        ///Message displayed to the user when the supplied pdf's unique identifier string already exists.
        ///</summary>
        private const string MSG_PDFUNIQUE_EXISTS = "Unique identifier for PDF document already exists. Please enter another identifier.";

        ///<summary>
        ///Message displayed to the user when an item in pdf unique identifiers list needs to be removed.
        ///</summary>
        private const string MSG_REMOVE_PDFIDENTIFIER = "Do you want to remove the selected unique identifier for a PDF document from the list?";

        ///<summary>
        ///Message displayed to the user when the field definition file is not from the selected folder.
        ///</summary>
        private const string MSG_FIELDDEFFILE_PATH_ERROR = "Please select field definition files for static PDF documents from selected folder.";

        ///<summary>
        ///Message displayed to the user when a client is busy. 
        ///</summary>
        private const string MSG_CLIENT_BUSY = "Connection with the selected client could not be established since the client is busy.";

        ///<summary>
        ///Message displayed to the user when a client is not available.
        ///</summary>
        private const string MSG_CLIENT_NOT_AVAILABLE = "Connection with the selected client could not be established since the client is not available.";

        ///<summary>
        ///Message displayed to the user when communication data could not be constructed.
        ///</summary>        
        private const string MSG_DATA_CONSTRUCT_ERROR = "An error occurred while preparing the data to be sent to the client. Please try again.";

        ///<summary>
        ///Message displayed to the user when no message is received from the client.
        ///</summary>
        private const string MSG_ERR_MSG_NULL = "Unable to receive a response from the selected client. Please try again.";

        ///<summary>
        ///Message displayed to the user when there is another transaction running on the client.
        ///</summary>
        private const string MSG_ANOTHER_TRANS_RUNNING = "Another transaction is running on the selected client. Cannot proceed.";

        ///<summary>
        ///Message displayed to the user when the authentication identifier supplied does not match with the client authentication identifier.
        ///</summary>
        private const string MSG_ERR_AUTH_FAIL = "The authentication identifier supplied does not match with the client authentication identifier.";

        ///<summary>
        ///Message displayed to the user when the home screen is successfully applied.
        ///</summary>
        private const string MSG_SETUP_HOME_SCREEN_SUCCESS = "Home screen for the selected client setup successfully.";

        ///<summary>
        ///Message displayed to the user when the home screen is not successfully applied.
        ///</summary>
        private const string MSG_SETUP_HOME_SCREEN_FAIL = "The home screen for the selected client could not be setup because of an error.";

        ///<summary>
        ///Message displayed to the user when the home screen is successfully terminated.
        ///</summary>
        private const string MSG_TER_HOME_SCREEN_SUCCESS = "Successfully terminated the home screen on the selected client.";

        ///<summary>
        ///Message displayed to the user when the home screen is not currently running.
        ///</summary>
        private const string MSG_TER_HOME_SCREEN_NOT_RUNNING = "Could not terminate the home screen as it is not currently active on the selected client.";

        ///<summary>
        ///Message displayed to the user when the home screen is not successfully terminated.
        ///</summary>
        private const string MSG_TER_HOME_SCREEN_FAIL = "The home screen for the selected client could not be terminated because of an error.";

        ///<summary>
        ///Message displayed to the user when the functionality is not supported by the client.
        ///</summary>
        private const string MSG_NOTSUPPORTED = "This functionality is not supported by selected client.";

        ///<summary>
        ///Message displayed to the user when the password is empty
        ///</summary>
        private const string MSG_CURRENT_PWD_NULL_EMPTY = "Current password cannot be empty.";

        ///<summary>
        ///Message displayed to the user when the new password is empty
        ///</summary>
        private const string MSG_NEW_PWD_NULL_EMPTY = "New password cannot be empty.";

        ///<summary>
        ///Message displayed to the user when the confirm password is empty
        ///</summary>
        private const string MSG_CONFIRM_PWD_NULL_EMPTY = "Confirm password cannot be empty.";

        ///<summary>
        ///Message displayed to the user when the timespan value is empty or not in the correct format.
        ///</summary>
        private const string MSG_TIME_SPAN_NULL_EMPTY = "Time span is either not specified or not in a correct format.";

        ///<summary>
        ///Message displayed to the user when an item added to the list already exists.
        ///</summary>
        private const string MSG_IMAGE_FILE_EXISTS = "The selected image already exists in the list.";

        ///<summary>
        ///Message displayed to the user when the file size of the image selected for adding the images list exceeds the maximum allowed size of 10 MB.
        ///</summary>
        private const string MSG_IMAGE_FILE_SIZE_EXCEED = "The size of the selected image exceeds the maximum allowed size of 10MB.";

        ///<summary>
        ///Message displayed to the user when the image count exceed the maximum number of images.
        ///</summary>
        private const string MSG_IMAGE_FILES_COUNT_EXCEED = "The number of images exceed the maximum number of images. Cannot add the image.";

        ///<summary>
        ///Message displayed to the user when the file size of the video exceeds the maximum allowed value.
        ///</summary>
        private const string MSG_VIDEO_FILE_SIZE_EXCEED = "The size of the video exceeds the maximum allowed size of 200MB.";

        ///<summary>
        ///Message displayed to the user when the video file path is not provided.
        ///</summary>
        private const string MSG_VIDEO_FILE_PATH_EMPTY = "Please provide the video file path and try again.";

        ///<summary>
        ///Message displayed to the user when the time interval specified does not fall between the maximum and minimum limits.
        ///</summary>
        private const string MSG_TIME_INTERVAL_LIMITS = "Time interval should be in between 1 and 300.";

        ///<summary>
        ///Message displayed to the user when neither selects images display nor any image is added to the list. 
        ///</summary>
        private const string MSG_NO_DISPLAY_IMAGES = "Please select image(s) to proceed.";

        ///<summary>
        ///Message displayed to the user when server has successfully changed the password.
        ///</summary>
        private const string MSG_PWD_CHANGED_SUCCESS = "Password changed successfully.";

        ///<summary>
        ///Message displayed to the user when server has a problem while updating the password information.
        ///</summary>
        private const string MSG_PWD_UPDATE_ERROR = "Unable to update the password information.";

        ///<summary>
        ///Message displayed to the user when the user supplies a wrong password to change the password.
        ///</summary>
        private const string MSG_WRONG_PASSWORD = "Invalid password. Please enter correct password.";

        ///<summary>
        ///Message displayed to the user when the confirm and new password of the user are not same while changing the password.
        ///</summary>
        private const string MSG_WRONG_CONFIRM_PASSWORD = "Password mismatch. Make sure that the new password and confirm password are same.";

        ///<summary>
        ///Message displayed to the user when there is no selection for the video to be displayed on the client.
        ///</summary>
        private const string MSG_VIDEO_PATH_NULL_EMPTY = "Please select a video to proceed.";

        ///<summary>
        ///Message displayed to the user when no client is been selected from the client list.
        ///</summary>
        private const string MSG_CLIENT_SELECT_ERROR = "Select a client from the list and try again.";

        ///<summary>
        ///Message displayed to the user when user going to terminate the running home screen
        ///</summary>
        private const string MSG_TER_HOME_SCREEN = "This operation will terminate the home screen on the client, and revert it to normal use. Continue?";

        ///<summary>
        ///Message displayed to the user when the selected client is available
        ///</summary>
        private const string MSG_CLIENT_STATUS_AVAILABLE = "Selected client is available.";

        ///<summary>
        ///Message displayed to the user when the selected client is not available
        ///</summary>
        private const string MSG_CLIENT_STATUS_NOT_AVAILABLE = "Selected client is not available.";

        ///<summary>
        ///Message displayed to the user when the selected client is busy.
        ///</summary>
        private const string MSG_CLIENT_STATUS_BUSY = "Selected client is busy.";

        ///<summary>
        ///Returns message if the time period for checking client status does not fall between the maximum and minimum limits.
        ///</summary>
        private const string MSG_PING_TIME_INTERVAL_LIMITS = "Time period for checking client status should be between 5 and 60.";

        ///<summary>
        ///Returns message if the session timeout period does not fall between the maximum and minimum limits.
        ///</summary>
        private const string MSG_TIMEOUT_INTERVAL_LIMITS = "Session timeout period should be between 5 and 300.";

        ///<summary>
        ///Returns message if the length of the text to be added to the standard name is not within limits.
        ///</summary>
        private const string MSG_TEXT_LENGTH_LIMIT = "Length of text to add to document name should be between 1 and 50.";
        
        ///<summary>
        ///Returns message if the time period for checking client status is an empty string or not in correct format.
        ///</summary>
        private const string MSG_PING_TIME_NULL_EMPTY = "Time period for checking client status is either not specified or not in a correct format.";

        ///<summary>
        ///Returns message if the session timeout period is an empty string or not in correct format.
        ///</summary>
        private const string MSG_TIMEOUT_NULL_EMPTY = "Session timeout period is either not specified or not in a correct format.";

        ///<summary>
        ///Returns message if the length of the text to be added to the standard name is an empty string or not in correct format.
        ///</summary>
        private const string MSG_TEXT_LENGTH_NULL_EMPTY = "Length of text to add to file name is either not specified or not in a correct format.";

        ///<summary>
        ///Message displayed to the user when no document has been selected
        ///</summary>
        private const string MSG_DOC_NAME_EMPTY = "Document name is not specified. Please provide document name and try again.";

        ///<summary>
        ///Message displayed to the user when the client needs to be restarted for the changes to take effect.
        ///</summary>
        private const string MSG_RESTART = "Changing the scroll bar width requires the client home screen to be setup and client device rebooted.";

        ///<summary>
        ///Message displayed to the user when default parameters xml file does not exist
        ///</summary>
        private const string MSG_PARAM_FILE_MISSING = @"Unable to locate the default parameter file. Please make sure that the file named DefaultParam.xml file exists in ProgramData\pDoc Pro App Server folder.";

        ///<summary>
        ///Message displayed to the user when an entury is added/updated successfully in xml file
        ///</summary>
        private const string MSG_INFO_UPDATE_SUCCESS = "Information updated successfully.";

        ///<summary>
        ///Message displayed to the user when an entry could not be updated in the xml file
        ///</summary>
        private const string MSG_INFO_UPDATE_ERROR = "Unable to update the information.";

        ///<summary>
        ///Message displayed to the user when a client needs to be deleted from the client list.
        ///</summary>
        private const string MSG_DELETE_CLIENT = "Do you want to remove the client from list?";

        ///<summary>
        ///Message displayed to the user when a client is busy in serving a request and it cannot be deleted.
        ///</summary>
        private const string MSG_CLIENT_RUNNING = "The selected client is busy in serving a request and cannot be deleted. Please try after some time.";

        ///<summary>
        ///Message displayed to the user when an item in images list needs to be removed.
        ///</summary>
        private const string MSG_DELETE_IMAGE = "Do you want to remove the selected image(s) from the list?";

        ///<summary>
        ///Message displayed to the user when scroll bar width is not supplied.
        ///</summary>
        private const string MSG_SCROLL_WIDTH_NULL_EMPTY = "Scroll bar width is either not specified or not in correct format.";

        ///<summary>
        ///Message displayed to the user when the scroll bar width does not fall between the maximum and minimum limits.
        ///</summary>
        private const string MSG_SCROLL_WIDTH_LIMITS = "Scroll bar width should be between 17 and 85.";

        ///<summary>
        ///Message displayed to the user when the default client is busy with serving a request.
        ///</summary>
        private const string MSG_DEFAULT_CLIENT_RUNNING = "The selected client is busy with serving a request. The default client cannot be changed now.";

        ///<summary>
        ///Message displayed to the user when the no client is available in the clients list.
        ///</summary>
        private const string MSG_NO_CLIENT = "No client found.";

        ///<summary>
        ///Message displayed to the user when no new client is available for addition.
        ///</summary>
        private const string MSG_NO_NEW_CLIENT = "No new clients found.";

        ///<summary>
        ///Message displayed to the user when two folders are matched while selecting the folder.
        ///</summary>
        private const string MSG_FOLDERMATCH_ERROR = "Please select different folders for document storage, input for automatic operation and document selection.";

        /// <summary>
        /// The two literals are joined at compile time, so the result is still a single constant
        /// string. The folder named here is the one holding the default document, as distinct from
        /// the input folder for automatic operation.
        /// </summary>
        private const string MSG_INPUTFOLDERMATCH_ERROR = "The folder containing the default document is same as the input folder for" +
                " automatic operation. Select a different input folder or default document from a another folder.";

        /// <summary>
        /// Help document address for the server SDK. Each help address is a compile-time constant,
        /// so changing one requires a rebuild rather than a configuration edit.
        /// </summary>
        private const string PDOCPROSERVERSDKURL = "http://www.vendor.example/software/_pdoc/pdocproserver_integration.pdf";
        /// <summary>
        /// Help document address for the Windows client manual.
        /// </summary>
        private const string PDOCPROCLIENTURL = "http://www.vendor.example/software/_pdoc/pdocproclient_manual.pdf";
        /// <summary>
        /// Help document address for the iOS client manual.
        /// </summary>
        private const string PDOCPROIOSCLIENTURL = "http://www.vendor.example/software/_pdoc/pdocproclient_ios_manual.pdf";
        /// <summary>
        /// Help document address for the Android client manual.
        /// </summary>
        private const string PDOCPROANDROIDCLIENTURL = "http://www.vendor.example/software/_pdoc/pDocProClient_Android_Manual.pdf";
        /// <summary>
        /// The embedded \n starts a new line inside the message box text. This string is a
        /// question, so it suits a dialog that offers a choice, not a plain notice.
        /// </summary>
        private const string MSG_APPENDDATETIME_UNSELECTED = "Deselecting the option to append the date and time to the file name" +
                " may cause previous files to be overwritten. \n Do you want to continue?";
        ///<summary>
        ///License key constant.
        ///</summary>		
        private const string TRIAL_PERIOD_KEY_ANDROID = "<ANDROID-TRIAL-LICENSE-KEY>";
        ///<summary>
        ///License key constant.
        ///</summary>
        private const string FULLADDITION_KEY_ANDROID = "<ANDROID-FULL-LICENSE-KEY>";

        ///<summary>
        ///License key constant.
        ///</summary>
        private const string FULLADDITION_KEY_IOS = "<IOS-FULL-LICENSE-KEY>";

        ///<summary>
        ///Message displayed to the user when invalid client id or port number is added. 
        ///</summary>
        private const string INVALID_CLIENT_IDENTIFIER = "Invalid Client identifier. Enter valid Client identifier.";

        ///<summary>
        ///Message used when client port number is out of ranage.
        ///</summary>
        private const string PORTNUMBER_RANGE = "Port number range from 1 to 65535.";
                
        ///<summary>
        ///Message displayed to the user when new client is already exist.
        ///</summary>
        private const string CLIENT_ALREADY_EXISTS = " already exists. Please enter new client identifier.";

        ///<summary>
        ///Message displayed to the user when new client is added Successfully.
        ///</summary>
        private const string ADD_NEW_CLIENT = "New client added successfully.";

        /// <summary>
        /// Message used when client identifier is blank.
        /// </summary>
        private const string CLIENT_IDENTIFIER_PORT_NUMBER_BLANK = "Client identifier cannot be blank.";

        ///<summary>
        ///Constant holding regular expression for an IP address.
        ///</summary>
        private const string IPADDRESS_REGULAR_EXPRESSION = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";

        ///<summary>
        ///Name of the server folder in ProgramData.
        ///</summary>
        private const string FOLDER_NAME = "pDoc Pro App Server";

        ///<summary>
        ///Caption of the message boxes.
        ///</summary>
        private const string CAPTION = "pDoc Pro App Administrator";

        ///<summary>
        ///Message displayed to the user when an operation fails.
        ///</summary>
        private const string MSG_FAILED = "pDoc Pro App Server is unable to complete this operation. The problem is ";

        ///<summary>
        ///Label text for the default document of the manual originator.
        ///</summary>
        private const string DOC_ORG_LBL = "Default document for Manual Originator";

        ///<summary>
        ///Text for the option to display the full path of the document.
        ///</summary>
        private const string DOC_FULLPATH = "Display full path of the document in the Manual Originator";

        /// <summary>
        /// Help document address for the server manual. It is kept in the constants region with the
        /// other help addresses.
        /// </summary>
        private const string PDOCPROSERVERURL = "http://vendor.example/software/_pdoc/pdocproappserver_manual.pdf";
        #endregion

        #region Member Variables
        /// <summary>
        /// Fields whose names start with _prev or _onload are strings, so any comparison against
        /// them is a text comparison, not a numeric one.
        /// </summary>
        private string _onloadFileNamingOpt;
        /// <summary>
        /// Stored as text, not as a number. The scroll width limits of 17 to 85 in
        /// MSG_SCROLL_WIDTH_LIMITS only apply once the value has been parsed.
        /// </summary>
        private string _prevScrollVal;
        private string _prevScrollOption;
        /// <summary>
        /// Holds the default client as a string, in the same form as the other remembered
        /// selections.
        /// </summary>
        private string _prevSelDefaultClient;
        private string _displayTextBeforeSign;
        /// <summary>
        /// Path fields default to null until they are assigned, so code reading them must allow for
        /// null before using them as a path.
        /// </summary>
        private string _configurationFilePath;
        /// <summary>
        /// The storage, input and selection folders must differ from one another, as
        /// MSG_FOLDERMATCH_ERROR states. Keep this path distinct from _inputFolderPath and
        /// _selectionFolderPath.
        /// </summary>
        private string _storagePath;
        /// <summary>
        /// The input folder for automatic operation must not be the folder that holds the default
        /// document, as MSG_INPUTFOLDERMATCH_ERROR states.
        /// </summary>
        private string _inputFolderPath;
        private string _selectionFolderPath;
        /// <summary>
        /// There is one default document path per originator text box, matching
        /// txtDefaultDocForDemo1 and txtDefaultDocForDemo2.
        /// </summary>
        private string _defaultDocPathforOriginator1;
        private string _defaultDocPathforOriginator2;
        /// <summary>
        /// Defaults to false until it is set.
        /// </summary>
        private bool _customScrollWidth;
        /// <summary>
        /// The count fields default to 0. With _prevClientCount, a previous value can be compared
        /// against the current one.
        /// </summary>
        private int _clientCount;
        private int _prevClientCount;
        /// <summary>
        /// Declared as long, the same type .NET uses for file lengths, so summing sizes in the same
        /// type avoids int overflow. As a worked figure, ten images of 10 MB each come to
        /// 104,857,600 bytes.
        /// </summary>
        private long _imagesSize;
        /// <summary>
        /// System.Threading.Timer callbacks run on thread-pool threads, not the UI thread. Any
        /// control touched from these callbacks must be reached through Invoke or BeginInvoke.
        /// </summary>
        private System.Threading.Timer _resetTimer;
        /// <summary>
        /// Same threading rule as _resetTimer: the callback is not on the UI thread. This timer
        /// also holds unmanaged resources until Dispose is called on it.
        /// </summary>
        private System.Threading.Timer _detectTimer;      
        /// <summary>
        /// Context menu items are kept as fields so the matching menu and its handler can refer to
        /// them after construction.
        /// </summary>
        private ToolStripItem _deleteClient;
        private ToolStripItem _deleteImage;
        private ToolStripItem _deleteUniqueIdentifier;
        private ContextMenuStrip _contextMnuStrip;
        private ContextMenuStrip _contextImageMnuStrip;
        private ContextMenuStrip _contextUniqueIdentifierMnuStrip;
        /// <summary>
        /// A single field holds the search window, so only one instance is reachable through it at
        /// a time.
        /// </summary>
        private frmSearchClient _frmSearchClient;
        /// <summary>
        /// Container that designer-created components register with. Disposing it disposes
        /// everything it holds. It stays null when none are created, which the check in Dispose
        /// allows for.
        /// </summary>
        IContainer components;
        /// <summary>
        /// Fields declared without an access modifier are private by default in C#, the same as the
        /// fields marked private explicitly.
        /// </summary>
        TabPage tabSignClientAdmin;
        TabPage tabSysAdmin;
        Label lblTimePeriodMinutes;
        Label lblSigningSession;
        Label lblMinutes;
        TextBox txtSessionTimeout;
        CheckBox chkCheckForExtDevice;
        ColumnHeader clnSessionTimeout;
        ColumnHeader clnSignaturePad;
        CheckBox chkDisplayVideoPlayerBar;
        GroupBox grpClients;
        Label lblSelectedClients;
        TabControl tabAdministrator;
        OpenFileDialog dlgBrowseDocument;
        ListView lstvwSignClients;
        ColumnHeader clnClientName;
        ColumnHeader clnPortNumber;
        TabPage tabHomeScreen;
        GroupBox grpDisplay;
        RadioButton rdoInfoScreen;
        RadioButton rdoImageScreen;
        RadioButton rdoVideoScreen;
        Button btnBrowseImages;
        Button btnBrowseVideo;
        TextBox txtVideoPath;
        Label lblDisplayTimePeriod;
        TextBox txtImagesTimeInterval;
        Label lblSelectClientHomeScreen;
        Button btnSetUpHomeScreen;
        GroupBox grpHomeScreenSetup;
        ListView lstViewImages;
        ColumnHeader clnImagePath;
        ListBox lstClients;
        Button btnTerminateHomeScreen;
        ListBox lstTerminateClients;
        Label lblSelectClientTerHomeScreen;
        Button btnApplyHomeScreen;
        GroupBox grpTerminateHomeScreen;
        Button btnGetClientStatus;
        TabPage tabFileNaming;
        Button btnApplyFileNamingOptions;
        TabPage tabDocumentOptions;
        GroupBox grpDocLocations;
        CheckBox chkDocFullPath;
        Label lblDefaultDocForDemo2;
        Label lblDefaultDocForDemo1;
        Label lblSelectionFolder;
        TextBox txtDefaultDocForDemo2;
        Button btnDefaultDocForDemo2;
        TextBox txtDefaultDocForDemo1;
        Button btnDefaultDocForDemo1;        
        TextBox txtSelectionFolder;
        Button btnBrowseSelectFolder;        
        Label lblStorageFolder;
        TextBox txtSaveFolder;
        Button btnBrowseSaveFolder;
        TabPage tabSigner;
        GroupBox grpPassword;
        GroupBox grpChangePassword;
        Button btnChangePassword;
        TextBox txtConfirmPassword;
        Label lblConfirmPassword;
        TextBox txtNewPassword;
        Label lblNewPassword;
        TextBox txtCurrentPassword;
        Label lblCurrentPassword;
        CheckBox chkPasswordRequired;
        Button btnApplyDocumentOptions;
        Button btnApplyParams;
        Label lblInputFolder;
        TextBox txtInputFolder;
        Button btnBrowseChkAutoOperation;
        GroupBox grpAutoOriginator;
        ComboBox cmbDefaultClient;
        Label lblDefaultClient;
        Button btnApplySystemInfo;
        TextBox txtPingTime;
        Label lblTimePeriod;
        Button btnDetectpDocClients;
        CheckBox chkCheckPingTime;
        Button btnUpdateClient;
        GroupBox grpStandardName;
        GroupBox grpTextToAdd;
        GroupBox grpPositionInFileName;
        RadioButton rdoPrepend;
        RadioButton rdoAppend;
        TextBox txtFieldLength;
        Label lblTextBoxLength;
        RadioButton rdoOptional;
        RadioButton rdoRequired;
        CheckBox chkAddOperatorText;
        RadioButton rdoDocName;
        RadioButton rdoOrgDocName;
        Label lblDocNameMaxLimit;
        TextBox txtDocName;
        Label lblRoomNumMaxLimit;
        Label lblLastNameMaxLimit;
        Label lblFirstNameMaxLimit;
        Label lblFieldRequired;
        TextBox txtRoomNumber;
        TextBox txtLastName;
        TextBox txtFirstName;
        RadioButton rdoStandardName;
        RadioButton rdoOperatorEnter;
        GroupBox grpSignCaptureParameters;
        GroupBox grpOSK;
        RadioButton rdoOSKNotAvailable;
        RadioButton rdoOSKAvailable;
        NumericUpDown numUpDownInkThickness;
        Label lblInkThickness;
        Button btnSignInkColor;
        Label lblSignInkColor;
        Label label2;
        ComboBox cmbSignPosition;
        Label label3;
        GroupBox grpConfirmation;
        TextBox txtConfirmationMsg;
        CheckBox chkConfirmationMsg;
        GroupBox grpPencil;
        NumericUpDown numUpDownLineWidth;
        Label lblLineWidth;
        Button btnPencilLineColor;
        Label lblLineInkColor;
        Label lblLineColor;
        /// <summary>
        /// The fields from here on are marked private explicitly. This has the same effect as the
        /// unmarked fields above.
        /// </summary>
        private GroupBox grpClientUsage;
        private CheckBox chkOriginatorClientUsage;
        private RadioButton rdoAnnotating;
        private RadioButton rdoSigning;
        private Label lblDefaultUsage;
        private Label lblField2;
        private Label lblField3;
        private Label lblField1;
        private GroupBox grpScrollBarOptions;
        private RadioButton rdoNoScroll;
        private TextBox txtScrollWidth;
        private RadioButton rdoScrollWidth;
        private RadioButton rdoScrollDefaultWidth;
        TabPage tabAbout;
        GroupBox grpVersionDetails;
        Label lblVersion;
        Label lblCopyRight;
        Label lblProductName;
        GroupBox grpHelp;
        LinkLabel linkpDocServerSDK;
        LinkLabel linkpDocProSDKServer;
        LinkLabel linkpDocProClientWindows;
        TabPage tabOperator;
        TabPage tabAddFields;
        GroupBox grpDocPrinting;
        CheckBox chkDisplayPrintDialog;
        RadioButton rdoPrintAlways;
        RadioButton rdoPrintAsk;
        RadioButton rdoPrintNever;
        GroupBox grpOptConfirmation;
        RadioButton rdoOptConfirmDontDisplay;
        RadioButton rdoOptConfirmManual;
        Label label7;
        Button btnApplyOperator;
        Button btnApplyAddFields;
        GroupBox grpLookupXml;
        Button btnBrowseFileName;
        ListView lstFielddefPairs;
        ColumnHeader clnUniqueIdentifier;
        ColumnHeader clnFielddefinitionFile;
        Button btnClear;
        Button btnBrowseFieldDefFile;
        TextBox txtStaticxmlpath;
        Button btnAdd;
        TextBox txtuniqueIdentifier;
        Label label1;
        Label label4;
        GroupBox grpAutoSignOptions;
        Button btnBrowseFieldDefFolder;
        TextBox txtFieldDefFolder;
        Label label5;
        CheckBox chkAddSignField;
        GroupBox grpReqSigFieldsSign;
        CheckBox chkReqSign;
        GroupBox grpSignerPhoto;
        RadioButton rdoSignerPhotoAbsent;
        RadioButton rdoSignerPhotoOptional;
        RadioButton rdoSignerPhotoRequired;
        RadioButton rdoOptConfirmAuto;
        LinkLabel linkpDocProClientIOS;
        LinkLabel linkpDocProClientAndroid;
        CheckBox chkAppendDateAndTime;
        Label lblAvailability;
        Label label6;
        Label label8;
        CheckBox chkAutomaticConfirmSign;
        GroupBox grpBxSignerLocation;
        RadioButton rdbSignerLocationAbsent;
        RadioButton rdbSignerLocationOptional;
        RadioButton rdbSignerLocationRequired;
        Label label9;
        TextBox txtClientIdentifier;
        Button btnAddNewpDocProClient;
        Label lblSeconds;
        /// <summary>
        /// NumericUpDown clamps its value between its Minimum and Maximum properties, so values
        /// read from it stay within those bounds.
        /// </summary>
        NumericUpDown pollingNumericDropDown;
        RadioButton rdbPolling;
        RadioButton rdbAutomaticMonitoring;
        Label label10;  
        ColumnHeader clnStatus;
        /// <summary>
        /// This is a Windows Forms timer, unlike the two System.Threading timers above. Its Tick
        /// event is raised on the UI thread, so controls can be updated directly from its handler.
        /// </summary>
        System.Windows.Forms.Timer refreshTimer;
        # endregion

        #region Overrides
        /// <summary>
        /// Dispose managed resources on closing the window
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only set when the designer registers components. The null check avoids
            // a NullReferenceException when there are none. Managed objects are released only when
            // disposing is true, that is, when Dispose is called explicitly and not from a
            // finalizer.
            if (disposing && (components != null))
            {
                // Releases every component added to the container, such as menus or designer
                // timers, along with their handles.
                components.Dispose();
            }

            // Must always run, whatever the branch above decides. It releases the form's window
            // handle and child controls. Skipping it would leak the window and its controls.
            base.Dispose(disposing);
        }
        #endregion
    }
}
