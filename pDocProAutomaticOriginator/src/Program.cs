/*
 * Runs a tray-only Windows Forms process that watches an input folder for PDF files and hands each
 * one to a signing client through the server SDK's SigningClient. A System.Timers timer polls the
 * folder, and each tick picks one PDF for ProcessDocument. ProcessDocument checks the file's
 * attributes and resolves the target client, optionally adding signature fields described by an
 * XML file, and SignPDF then either opens an operator confirmation form or pushes a working copy
 * straight to the client. Replies arrive through the client's docReceived event and are handled on
 * worker threads, which acknowledge the receipt, rename the returned files and may print the
 * result. Most settings live in static fields loaded from ConfigurationData.xml at start, and the
 * tray's Exit item ends open sessions and can clear the input folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using log4net;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Printing;
using System.Xml;
using System.Security.Cryptography;
using System.Timers;
using System.Reflection;
using pDocProAutomaticOriginator.Properties;
using Topaz.pDocProServerSDK;
using pDocAutoFieldsInsert;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Diagnostics;

namespace pDocProAutomaticOriginator
{
    static class Program
    {
        /// <summary>
        /// Logger named after Program, found through reflection. Every log call in this class is
        /// wrapped in IsDebugEnabled, so no message text is built unless debug logging is turned on
        /// by the XmlConfigurator call in Main.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static FileSystemWatcher _pDocWatcher = new FileSystemWatcher();
        public static System.Collections.Queue _pdfQueue = new System.Collections.Queue();
        /// <summary>
        /// Tray icon created by DisplayNotificationIcon. It is the only interface the process shows
        /// between documents, and Main disposes it once the message loop ends.
        /// </summary>
        public static NotifyIcon _notify = null;

        /// <summary>
        /// Set from AddFields/AddSignaturefields each time LoadFieldDefFilesFolderPath runs, which
        /// is once per document. It chooses between the field-insertion path and the plain path in
        /// ProcessDocument. If the node is missing, the value from the previous document is kept.
        /// </summary>
        private static bool _enableAutoSignInsert = false;

        #region Members
        /// <summary>
        /// Folder of shared field definition XML files, read for each document. A match from
        /// pDocUniqueIdentifiers.xml is joined to it with a backslash. Files taken from here are
        /// never deleted after a push or a failed field insertion, unlike XML files taken from the
        /// input folder.
        /// </summary>
        private static string _fieldDefinitionFolderPath;
        private static string _pdfFileName;
        /// <summary>
        /// Open password typed for the current document. It is reset to empty at the start of every
        /// security check and then passed on to field insertion, the confirmation form and
        /// printing, so it always holds the value of the last document checked.
        /// </summary>
        private static string _openPassword = string.Empty;
        
        /// <summary>
        /// Rebuilt from pDocUniqueIdentifiers.xml whenever a PDF has no XML of its own in the input
        /// folder. Each key is text searched for, ignoring case, inside the PDF file name. Each
        /// value is the file name of a definition in the field definition folder.
        /// </summary>
        public static Dictionary<string, string> _uniqueIdentifiers = null;

        private static string _file = string.Empty;
        private static string _caption;
        private static string _productMode;

        /// <summary>
        /// Both flags come from OperatorConfirmation (see LoadConfigurationData). Only
        /// _hideOperatorConfirmDialog decides whether SignPDF opens the confirmation form.
        /// _showOperatorConfirmDialog is only handed to that form.
        /// </summary>
        private static bool _showOperatorConfirmDialog = false;
        private static bool _hideOperatorConfirmDialog = false;
        /// <summary>
        /// When true, UpdateReceivedPDFFile adds a dash and a date-time stamp to the name of each
        /// returned document.
        /// </summary>
        private static bool _appendDateTime = false;

        private static string _msgAnotherInstanceRunning;
        private static string _msgDirMissing;

        /// <summary>
        /// The monitor folder. File paths are joined to it by plain concatenation (folder + name +
        /// ".XML"), so it is expected to end with a backslash, as the default from SetProductMode
        /// does.
        /// </summary>
        private static string _inputFolderPath;
        
        /// <summary>
        /// Client identifier taken from the first child of System/DefaultClient. The value "None"
        /// means no client has been chosen, and Main stops on it. It is the fallback target for
        /// every document without a usable TargetClient, and it names the output folder when a
        /// reply carries no identifier.
        /// </summary>
        private static string _defaultClient;
        /// <summary>
        /// Cleared at the start of each ProcessDocument. ReadTargetClient sets it only when the
        /// XML's TargetClient matches a configured client; otherwise ProcessDocument sets it to
        /// _defaultClient.
        /// </summary>
        private static string _targetClient;
        
        /// <summary>
        /// Full path of ConfigurationData.xml under common application data. LoadConfigurationData
        /// and ReadTargetClient read it, and LoadConfigurationData also writes missing nodes back
        /// to it.
        /// </summary>
        private static string _configurationFilePath;

        /// <summary>
        /// Default folders and sample documents. They are used only when CreateConfigurationFile
        /// writes a new configuration, and they end with a backslash where they name folders.
        /// </summary>
        private static string _selectionFolderPath;
        private static string _defaultDocPathforOriginator1;
        private static string _defaultDocPathforOriginator2;
        private static string _storagePath;

        /// <summary>
        /// Authentication identifier read from the registry for each document and sent with every
        /// SDK call. Receipts and session termination reuse the value read for the last document.
        /// </summary>
        private static string _authID;
        private static bool _pushStatus = false;

        // Set and read while one reply is handled, on the worker thread of that reply, so that
        // replies of several clients handled at once do not overwrite each other's paths.
        [ThreadStatic]
        private static string _receivedPDFPath;
        [ThreadStatic]
        private static string _sentPDFFileName;
        /// <summary>
        /// ASCII encoder created in Main. It turns a password typed while printing into bytes for
        /// PdfReader, and characters outside ASCII become '?'.
        /// </summary>
        private static ASCIIEncoding _encoding = null;

        /// <summary>
        /// DocumentPrintOption text. "1" never prints, "2" and "3" both print every page without a
        /// dialog, and an empty or missing value skips printing.
        /// </summary>
        private static string _printOption;
        private static string _openPwd;

        /// <summary>
        /// "1" keeps the sent file name for a returned document, and "2" uses _stdDocumentName when
        /// that is not empty. It is left null when the node is missing, which behaves like "1".
        /// </summary>
        private static string _standardDocNameOption;
        private static string _stdDocumentName;
        private static string _textFileName;
        /// <summary>
        /// False only when System/ClientUsage is "1". It makes every push use
        /// ClientActionType.Annotating instead of Signing.
        /// </summary>
        private static bool _isSigning = true;
        /// <summary>
        /// Set by a Yes answer to the leftover-files prompt at exit. OnProcessExit reads it and
        /// then deletes every file left in the input folder.
        /// </summary>
        private static bool _deleteFiles = false;
        /// <summary>
        /// Guard for the exit prompt. It is false while the prompt is open, so a second Exit click
        /// returns without opening a second dialog. Main sets it true just before the message loop
        /// starts.
        /// </summary>
        private static bool _showExitMenu = false;

        /// <summary>
        /// List of clients from the SDK, fetched again for each document. The exit menu also walks
        /// it to find the clients whose sessions are still open.
        /// </summary>
        private static ClientInfo[] _clientInfo = null;
        /// <summary>
        /// The first SigningClient ever created. Each document gets its own instance, but this
        /// shared one sends receipts and terminates sessions after the relevant client is selected
        /// on it, which is why UpdateDocumentStatus locks it.
        /// </summary>
        private static SigningClient _signingClient = null;

        /// <summary>
        /// Polling interval in seconds. When MonitoringOption is "1", Main forces it to 3 whatever
        /// PollingTime says; otherwise the configured PollingTime is used. Example: PollingTime "5"
        /// with option "2" gives a 5000 ms timer.
        /// </summary>
        private static string _monitoringOption;
        private static double _pollingTime = 3;
        private static System.Timers.Timer _timerFileMonitor = null;

        /// <summary>
        /// Selection state for the timer. While _byOrder is true, the oldest PDF by creation time
        /// is taken. After a document is skipped (client busy or absent, security check failed),
        /// _byOrder turns false and _fileCounter advances, so the next tick tries the next file in
        /// listing order instead of the same one.
        /// </summary>
        private static bool _byOrder = true;
        private static int _fileCounter = 0;
        /// <summary>
        /// Documents pushed without the confirmation form, keyed by client identifier, kept from
        /// the push until the reply arrives. The exit menu terminates one session per key, and
        /// UpdateDocumentStatus removes the key whatever the reply was. Adding a second document
        /// for a key still present throws, and SignPDF's catch logs it.
        /// </summary>
        private static Dictionary<string, SigningClient> _signingClients = new Dictionary<string, SigningClient>();
        #endregion

        #region Error Messages
        /// <summary>
        /// Also becomes _productMode. Paths built from FOLDER_NAME (field definitions, unique
        /// identifiers) and from _productMode (configuration, parameter file, Input, Documents)
        /// therefore land in the same folder under common application data.
        /// </summary>
        private const string FOLDER_NAME = "pDoc Pro App Server";
        private const string MSG_UNEXPECTED_ERROR = "Unable to process the transaction. If this issue persists, please contact technical support.";
        private const string MSG_OPEN_PWD_INVALID = "The password provided is incorrect. Please provide correct password and try again.";
        private const string MSG_DOCUMENT_CERTIFIED = "Cannot add signature fields as the selected PDF file is certified.";
        private const string MSG_DOCUMENT_SECURED = "Cannot add signature fields as the selected PDF file is secured.";
        private const string MSG_TABLETDISPLAY_SUPPORT = "The monitor you have selected in the Tablet Display Manager as the Tablet Display is incorrect. Select the correct one and try again.";
        private const string MSG_NOT_EXIST_DOCUMENT_PATH = "Unable to locate the selected PDF file.";
        private const string MSG_DOCUMENT_READONLY = "The selected PDF file is read-only. Remove the read-only attributes and try again.";
        private const string MSG_DOCUMENT_HIDDEN = "The selected PDF file is hidden. Remove the hidden attributes and try again.";
        private const string MSG_DOCUMENT_NAME_SPECIAL_CHAR = "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.";
        private const string MSG_CLIENT_NOT_SELECTED = "Unable to find the default client in the configuration file.";
        private const string MSG_SELECT_CLIENT = "Before running the Automatic Originator, you must select a client for it in the Administrator.";
        private const string MSG_PRINTER_NOT_AVAILABLE = "Document cannot be printed as the selected printer is not available.";
        private const string MSG_DATA_CONSTRUCT_ERROR = "An error occurred while preparing the data to be sent to the client. Please try again.";
        private const string MSG_CLIENT_NOT_AVAILABLE = "Connection with the selected client could not be established since the client is not available.";
        private const string MSG_ERR_MSG_NULL = "Unable to receive a response from the selected client. Please try again.";
        private const string MSG_ERR_AUTH_FAIL = "The authentication identifier supplied does not match with the client authentication identifier.";
        private const string MSG_ANOTHER_TRANS_RUNNING = "Another transaction is running on the selected client. Cannot proceed.";
        private const string MSG_PUSH_PDF_FAIL = "An error occurred while trying to push the selected document to the selected client. Please try again.";
        private const string MSG_TER_SIGNING_SESSION_NOT_RUNNING = "Could not terminate the session as there is no active session on the selected client.";  
        private const string MSG_TER_SIGNING_SESSION_FAIL = "An error occurred while trying to terminate the session on the selected client. Please try again.";
        private const string MSG_TER_SIGNING_SESSION_BUSY = "is busy in serving the request. Please try again.";
        private const string MSG_CLIENT_BUSY = "Connection with the selected client could not be established since the client is busy.";
        private const string MSG_CLIENT_NOT_SUPPORTED = "The selected client does not support 'Annotating' the PDF document.";
        private const string MSG_CLOSE_ORIGINATOR = "Closing the Originator will terminate session(s) that is in progress.  Do you wish to continue?";
        private const string MSG_NOT_EXIST_PARAMETER_FILE = "Unable to locate the default parameter file. Please make sure that the file named DefaultParam.xml file exists in ProgramData\\pDoc Pro App Server folder.";
        private const string MSG_FILE_IN_MONITOR_FOLDER = "There are still files in the monitor folder.  Do you want the Automatic Originator to delete them before closing?";

        /// <summary>
        /// Reply status texts, written only to the debug log by UpdateDocumentStatus, one for each
        /// message type a client can return.
        /// </summary>
        private const string MSG_CANCEL_STATUS = "User has tapped the CANCEL button";
        private const string MSG_ERROR_STATUS = "An error occurred during the process.";
        private const string MSG_PDOCEXPIRED_STATUS = "Session has expired";
        private const string MSG_SESSION_TERMINATED = "Session terminated successfully";
        private const string MSG_SESSIONTIMEOUT_STATUS = "The session has timed out.";
        private const string ERROR_MSG_AT_OPENPASSWORD = "The password provided is incorrect. Please provide correct password and try again.";       
        private const string MSG_DUPLICATE_KEY_STATUS = "Duplicate key entered.";
        private const string MSG_SIGNABORT_STATUS = "Location Information not available";
        #endregion

        #region Main method
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// 
        [STAThread]
        static void Main()
        {       
            // Any failure during start-up ends here and is only logged, so the process exits
            // without a message and without a tray icon.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // OnProcessExit runs as the process ends, after the message loop. That is where
                // input folder files are deleted if the exit prompt asked for it.
                AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);

                log4net.Config.XmlConfigurator.Configure();

                Form form = new Form();

                //Set the product installation mode
                SetProductMode();

                _encoding = new ASCIIEncoding();

                // Counts processes with the entry assembly's file name. The current process is one
                // of them, so a count above one means another copy is already running. Example:
                // two running copies give Count() == 2, and this instance shows the message and
                // leaves.
                bool isApplicationRunning = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1;

                if (isApplicationRunning)
                {
                    ShowMessage(_msgAnotherInstanceRunning, false);
                    return;
                }

                // Needs _configurationFilePath and the default paths that SetProductMode set
                // above. When the configuration file does not exist yet, it creates one from those
                // defaults.
                LoadConfigurationData();
                if (string.IsNullOrEmpty(_inputFolderPath) || !Directory.Exists(_inputFolderPath))
                {
                    ShowMessage(_msgDirMissing, true);
                    Application.Exit();
                    return;
                }

                // An empty value means the DefaultClient node was missing or empty. A freshly
                // created configuration holds "None" instead, which the next check catches.
                if (string.IsNullOrEmpty(_defaultClient))
                {
                    ShowMessage(MSG_CLIENT_NOT_SELECTED, false);
                    return;
                }

                if (_defaultClient == "None")
                {
                    ShowMessage(MSG_SELECT_CLIENT, false);
                    Application.Exit();
                    return;
                }

                // PushPDF copies DefaultParam.xml next to every pushed document, so its absence
                // stops start-up here rather than failing each push later.
                string paramFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                paramFilePath = paramFilePath + @"\" + _productMode + @"\DefaultParam.xml";
                if (!File.Exists(paramFilePath))
                {
                    ShowMessage(MSG_NOT_EXIST_PARAMETER_FILE, false);
                    return;
                }

                _fileCounter = 0;

                // Option "1" pins the interval to 3 seconds. Any other value keeps the PollingTime
                // read from the configuration, or the initial 3 if that node is missing.
                if (_monitoringOption == "1")
                {
                    _pollingTime = 3;
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: Main :: Automatic Monitoring is selected with time interval = " + _pollingTime.ToString());
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: Main :: Polling is selected with time interval = " + _pollingTime.ToString());
                    }
                }

                // The timer starts before the tray icon exists, so the first tick can already
                // process a document. Ticks run on thread pool threads, not on this UI thread.
                StartTimer();

                DisplayNotificationIcon();
                _deleteFiles = false;
                _showExitMenu = true;
                // Runs a message loop with no main form. It ends only when the Exit menu calls
                // Application.Exit, after which the tray icon is disposed below.
                Application.Run();
                // The tray icon is removed while the message loop can still take it down; left to
                // its finalizer, it outlives the display connection under Mono and the process
                // does not end.
                _notify.Dispose();
            }
            catch (Exception e)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: Main :: EXCEPTION =" + e.Message);
                }
            }
        }
        #endregion

        #region Exit Events
        /// <summary>
        /// Acts only when the exit prompt answered Yes. It reads _deleteFiles and _inputFolderPath
        /// as they stand when the process ends.
        /// </summary>
        private static void OnProcessExit(object sender, EventArgs e)
        {
            if (_deleteFiles)
            {
                DirectoryInfo directory = new DirectoryInfo(_inputFolderPath);
                // "*.*" takes every file, including XML definition files and anything that is not
                // a PDF.
                FileInfo[] files = directory.GetFiles("*.*");
                if (files.Count() > 0)
                {
                    foreach (FileInfo file in files)
                    {
                        File.Delete(file.FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Tray Exit handler whose steps depend on the confirmation mode. Without the form, it
        /// first settles leftover input files through FindFilesInputFolder; then, if pushed
        /// documents still await replies, it asks whether to end them and terminates each session
        /// before exiting. With the form, it only settles leftover files. A Cancel or No answer, or
        /// a failed termination, leaves the application running.
        /// </summary>
        private static void _mnuExitApplication_Click(object sender, EventArgs e)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(_inputFolderPath);
                // Cleared first, so a Yes from an earlier exit attempt that went no further cannot
                // delete files on a later exit.
                _deleteFiles = false;
                // Sessions still in progress are asked about only when operator confirmation is
                // off. Only in that mode does _signingClients gather pushed documents.
                if (_hideOperatorConfirmDialog) // Do not show the operator confirmation dialog
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: Exit Click ::Hide operator confirmation dialog!");
                    }
                    FileInfo[] files = directory.GetFiles("*.*");                                  
                    bool validExit = FindFilesInputFolder(directory, files);
                    if (validExit)
                    {
                        // Entries exist only for documents pushed without the form whose reply has
                        // not arrived yet.
                        if (_signingClients.Count() > 0)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: Exit Click ::Client(s) running!");
                            }
                            DialogResult diaRes = MessageBox.Show(MSG_CLOSE_ORIGINATOR, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (diaRes == DialogResult.Yes)
                            {
                                System.Threading.Thread.Sleep(500);
                                // Matches each listed client against the open-session keys and
                                // terminates through the shared _signingClient after selecting
                                // that client on it. Example: keys A and B, with A first in the
                                // client list and busy, stops at A, shows the busy message and
                                // returns without exiting, leaving B's session untouched.
                                foreach (ClientInfo client in _clientInfo)
                                {
                                    foreach (var sigClient in _signingClients.ToList())
                                    {
                                        if (sigClient.Key == client.ClientIdentifier)
                                        {
                                            if (_signingClient != null)
                                            {
                                                _signingClient.SelectClient(client);

                                                if (!_signingClient.TerminateSigningSession(_authID))
                                                {
                                                    if (log.IsDebugEnabled)
                                                    {
                                                        log.Debug("AUTO ORIGINATOR :: Exit Click ::Unable to terminate the signing session due to following error:" + _signingClient.ErrorCode);
                                                    }
                                                    ShowMessage("The client (" + client.ClientIdentifier + ") is busy in serving the request. Please try again.", false);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                Application.Exit();
                                return;
                            }
                            return;
                        }
                        Application.Exit();
                        return;
                    }
                    return;
                }
                else // Show the operator confirmation dialog
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ::Exit Click :: Before exit!");
                    }
                    FileInfo[] files = directory.GetFiles("*.*");
                    // In this mode no sessions are tracked here, so only leftover files are asked
                    // about, and an empty folder exits at once.
                    if (files.Count() > 0)
                    {
                        bool validExit = FindFilesInputFolder(directory, files);
                        if (!validExit)
                        {
                            return;
                        }

                        Application.Exit();
                        return;
                    }
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO ORIGINATOR :: _mnuExitApplication_Click : EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks what to do with files still in the input folder and returns whether exit may go on.
        /// Yes sets _deleteFiles and returns true, No keeps the files and returns true, Cancel
        /// returns false. An empty array returns true without a prompt, and an exception is logged
        /// and also returns true.
        /// </summary>
        private static bool FindFilesInputFolder(DirectoryInfo directory, FileInfo[] files)
        {
            try
            {
                _deleteFiles = false;
                if (files.Count() > 0)
                {
                    // False means this prompt is already open; MessageBox runs a modal loop, so
                    // the tray menu can be clicked again. The second call then refuses the exit.
                    if (!_showExitMenu)
                    {
                        return false;
                    }
                    _showExitMenu = false;
                    DialogResult diaRes = MessageBox.Show(MSG_FILE_IN_MONITOR_FOLDER, _caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    if (diaRes == DialogResult.Yes)
                    {
                        _showExitMenu = true;
                        _deleteFiles = true;
                        return true;
                    }
                    else if (diaRes == DialogResult.No)
                    {
                        _showExitMenu = true;
                        return true;
                    }
                    _showExitMenu = true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO ORIGINATOR :: ExitApplication : EXCEPTION =" + ex.Message);
                }
            }
            return true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get the client identifier from the configuration file for the target client named in the xml file.
        /// </summary>
        /// <param name="xmlfilePath">Contains the path of the xml file that needs to be parsed to get the target client</param>
        private static void ReadTargetClient(string xmlfilePath)
        {
            try
            {
                string targetClient = string.Empty;
                // A missing XML file gets one second to appear before the method gives up. An
                // empty path, meaning no definition was found, also waits here.
                if (!File.Exists(xmlfilePath))
                {
                    Thread.Sleep(1000);
                }
                if (!File.Exists(xmlfilePath))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to find the xml file = " + xmlfilePath);
                    }
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlfilePath);

                if (xmlDoc != null)
                {
                    XmlElement fieldDefinitions = xmlDoc.DocumentElement;
                    if (fieldDefinitions != null)
                    {
                        // Only direct children of the root element are searched, and the first
                        // element named TargetClient wins.
                        foreach (XmlNode definitionNode in fieldDefinitions.ChildNodes)
                        {
                            if (definitionNode.Name == "TargetClient")
                            {
                                targetClient = definitionNode.InnerText;
                                break;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(targetClient))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to find the target client");
                    }
                    return;
                }

                if (!File.Exists(_configurationFilePath))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to find the configuration data file.");
                    }
                    return;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(_configurationFilePath);
                if (xmldoc == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to read the configuration data file.");
                    }
                    return;
                }
                // Clients are matched by identifier only. _targetClient stays empty when the named
                // client is not configured, and ProcessDocument then falls back to the default
                // client.
                XmlNode clientList = xmldoc.SelectSingleNode("pDocProInformation/System/Clients");
                if (clientList == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to get the clients information from the configuration data file.");
                    }
                    return;
                }
                if (clientList.HasChildNodes)
                {
                    for (int i = 0; i < clientList.ChildNodes.Count; i++)
                    {
                        XmlNode node = clientList.ChildNodes[i];
                        // A client entry counts only with exactly five children. Child 0 is the
                        // identifier.
                        if ((node != null) && (node.HasChildNodes) && (node.ChildNodes.Count == 5))
                        {
                            // The comparison is exact and case-sensitive: "Desk1" does not match
                            // "desk1".
                            if (targetClient == node.ChildNodes[0].InnerText)
                            {
                                _targetClient = node.ChildNodes[0].InnerText;                              
                                break;
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(_targetClient))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO ORIGINATOR :: ReadTargetClient : Unable to get the target client information from the configuration data file.");
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO ORIGINATOR :: ReadTargetClient :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Display the error based on the message from the client
        /// </summary>
        /// <param name="ErrorCode">Error code of the error</param>
        private static void DisplayErrorMessage(string ErrorCode)
        {
            // Maps SDK error codes to the dialog texts above, all shown with the error icon. A
            // code outside the list is shown to the user as it stands.
            try
            {
                switch (ErrorCode)
                {
                    case SigningErrHandling.ERRDATACONSTRUCTION:
                        ShowMessage(Program.MSG_DATA_CONSTRUCT_ERROR, true);
                        break;
                    case SigningErrHandling.ERRSTARTCONNECTION:
                        ShowMessage(Program.MSG_CLIENT_NOT_AVAILABLE, true);
                        break;
                    case SigningErrHandling.ERRMSGNULL:
                        ShowMessage(Program.MSG_ERR_MSG_NULL, true);
                        break;
                    case SigningErrHandling.ERRAUTHFAILED:
                        ShowMessage(Program.MSG_ERR_AUTH_FAIL, true);
                        break;
                    case SigningErrHandling.ANOTHERTRANSRUNNING:
                        ShowMessage(Program.MSG_ANOTHER_TRANS_RUNNING, true);
                        break;
                    case SigningErrHandling.PUSHPDFFAIL:
                        ShowMessage(Program.MSG_PUSH_PDF_FAIL, true);
                        break;
                    case SigningErrHandling.SIGNSESSIONNOTRUNNING:
                        ShowMessage(Program.MSG_TER_SIGNING_SESSION_NOT_RUNNING, true);
                        break;
                    case SigningErrHandling.TERMINATESIGNINGSESSIONFAIL:
                        ShowMessage(Program.MSG_TER_SIGNING_SESSION_FAIL, true);
                        break;
                    case SigningErrHandling.CLIENTBUSY:
                        ShowMessage(Program.MSG_CLIENT_BUSY, true);
                        break;
                    case SigningErrHandling.CLIENTNOTAVAILABLE:
                        ShowMessage(Program.MSG_CLIENT_NOT_AVAILABLE, true);
                        break;
                    case SigningErrHandling.CLIENTNOTSUPPORTED:
                        ShowMessage(Program.MSG_CLIENT_NOT_SUPPORTED, true);
                        break;                  
                    default:
                        ShowMessage(ErrorCode, true);
                        break;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTOORIGINATOR :: DisplayErrorMessage :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Re-reads ConfigurationData.xml on every document, so changes to AddSignaturefields and
        /// the definition folder take effect with the next document without a restart. Its path,
        /// built from FOLDER_NAME, is the same file as _configurationFilePath.
        /// </summary>
        private static void LoadFieldDefFilesFolderPath()
        {
            try
            {
                string productDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                productDataFolderPath += "\\" + FOLDER_NAME;
                string configurationFile = productDataFolderPath + "\\ConfigurationData.xml";
                bool chkFold = File.Exists(configurationFile);
                if (chkFold)
                {

                    XmlDocument docConfigData = new XmlDocument();
                    docConfigData.Load(configurationFile);

                    string strFieldDefFileFolderPath = "pDocProInformation/AddFields/FieldDefinitionFolderPath";
                    string strAddSignField = "pDocProInformation/AddFields/AddSignaturefields";

                    XmlNode addSignFieldNode = docConfigData.SelectSingleNode(strAddSignField);
                    if (addSignFieldNode != null)
                    {
                        // The node holds a number: "0" gives false and any other integer gives
                        // true, e.g. "1" → 1 → true. Non-numeric text throws, and the catch then
                        // also skips reading the folder path below.
                        _enableAutoSignInsert = Convert.ToBoolean(Convert.ToInt32(addSignFieldNode.InnerText));
                    }

                    XmlNode fieldDefFolderNode = docConfigData.SelectSingleNode(strFieldDefFileFolderPath);
                    if (fieldDefFolderNode != null)
                    {
                        _fieldDefinitionFolderPath = fieldDefFolderNode.InnerText;
                    }   
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: LoadFieldDefFilesFolderPath :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Always starts from an empty dictionary, so a missing or unreadable file leaves no
        /// identifiers, and the name match in ProcessDocument then finds nothing.
        /// </summary>
        private static void LoadUniqueIdentifiers()
        {
            try
            {
                _uniqueIdentifiers = new Dictionary<string, string>();
                string uniqueIdentifiersFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                uniqueIdentifiersFilePath += "\\" + FOLDER_NAME + "\\pDocUniqueIdentifiers.xml";
                if (File.Exists(uniqueIdentifiersFilePath))
                {
                    
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(uniqueIdentifiersFilePath);

                    XmlNodeList pdfList = xmlDoc.GetElementsByTagName("PDFDocument");
                    foreach (XmlNode pdf in pdfList)
                    {
                        // XmlNodeList returns null for an index past its end, so PDFDocument
                        // elements with fewer than two children are skipped. A repeated key keeps
                        // the last value read.
                        if (pdf.ChildNodes[0] != null && pdf.ChildNodes[1] != null)
                        {
                            _uniqueIdentifiers[pdf.ChildNodes[0].InnerText] = pdf.ChildNodes[1].InnerText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: LoadUniqueIdentifiers :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the PDF with iTextSharp and decides whether signature fields may be added. It
        /// returns false when the file cannot be opened, when the password prompt is cancelled (the
        /// PDF is then deleted), when the document is certified, or when encryption withholds
        /// rights. A password that opens the file is kept in _openPassword for the steps that
        /// follow.
        /// </summary>
        private static bool CheckForSecurityAttributes(string pdfFilePath)
        {
            PdfReader reader = null;
            _openPassword = string.Empty;
            try
            {
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                try
                {
                    reader = new PdfReader(pdfFilePath);
                }
                catch (Exception exr)
                {

                    // iTextSharp reports a missing or wrong open password only through this
                    // message text, so the text is compared. Any other open failure leaves reader
                    // null, and the check fails below.
                    if (exr.Message == "Bad user password")
                    {
                        while (true)
                        {
                            // Loops until a password opens the file or the user cancels. A wrong
                            // password shows a message and asks again; an error of another kind
                            // ends the loop with reader still null.
                            var invalidPwdDlg = new SecureForm();
                            DialogResult secureRes = invalidPwdDlg.ShowDialog();
                            Thread.Sleep(1000);
                            if (secureRes == DialogResult.OK)
                            {

                                _openPassword = invalidPwdDlg.SecurePwd;
                                try
                                {
                                    reader = null;
                                    reader = new PdfReader(pdfFilePath, asciiEncoding.GetBytes(_openPassword));
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    if (ex.Message == "Bad user password")
                                    {
                                        ShowMessage(ERROR_MSG_AT_OPENPASSWORD, false);
                                        continue;
                                    }
                                    else
                                        break;
                                }

                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("User cancelled the Open password dialog.");
                                }
                                // Cancelling removes the PDF from the input folder, so later ticks
                                // no longer pick it up and ask again.
                                File.Delete(pdfFilePath);
                                return false;
                            }
                        }
                    }
                }

                // A PDF that could not be opened fails the check.
                if (reader == null)
                {
                    return false;
                }

                //Check for certified PDF
                if (reader.GetCertificationLevel() != 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: CheckForSecurityAttributes :: Cannot add signature fields as the selected PDF file is certified.");
                    }
                    return false;
                }

                if (reader.IsEncrypted())
                {
                    // Taken together, the two rules below let an encrypted file pass only when
                    // content modification, form fill-in and annotation changes are all allowed.
                    // The assembly right only changes which rule rejects, not the outcome.
                    // Example: fill-in and annotations allowed but content modification denied →
                    // the second rule rejects. The copy and screen reader rights do not enter the
                    // result, and unencrypted files pass.
                    bool modifyContents = PdfEncryptor.IsModifyContentsAllowed(reader.Permissions);
                    bool assembly = PdfEncryptor.IsAssemblyAllowed(reader.Permissions);
                    bool copy = PdfEncryptor.IsCopyAllowed(reader.Permissions);
                    bool fillIn = PdfEncryptor.IsFillInAllowed(reader.Permissions);
                    bool modifyAnnotations = PdfEncryptor.IsModifyAnnotationsAllowed(reader.Permissions);
                    bool screenReaders = PdfEncryptor.IsScreenReadersAllowed(reader.Permissions);

                    if (!modifyContents && !assembly && !fillIn && !modifyAnnotations)
                    {
                        //Cannot add signature fields to the PDF as this PDF is certified
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: CheckForSecurityAttributes :: Cannot add signature fields as the selected PDF file is certified.");
                        }
                        return false;
                    }

                    if (!modifyContents || !fillIn || !modifyAnnotations)
                    {
                        //Cannot add signature fields to the PDF as this PDF restricts modification
                        if ((modifyContents) || (assembly) || (fillIn) || (modifyAnnotations))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: CheckForSecurityAttributes :: Cannot add signature fields as the selected PDF file is certified.");
                            }
                            return false;
                        }
                    }
                }
                if (reader != null)
                    reader.Close();
                return true;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// System timer event handler to check the selected folder for documents
        /// </summary>
        /// <param name="source">Event source</param>
        /// <param name="e">Event object</param>
        private static void OnPDFCopiedTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Timer tick: lists the PDFs in the input folder and hands exactly one of them to
            // ProcessDocument. Nothing happens when the folder holds none.
            try
            {
                DirectoryInfo directory = new DirectoryInfo(_inputFolderPath); 
                FileInfo[] files = directory.GetFiles("*.pdf");            
                if (files.Count() > 0)
                {
                    // The timer is stopped while a document is handled so a slow push or a dialog
                    // cannot let the next Elapsed tick start a second ProcessDocument on the same
                    // files. It is restarted once ProcessDocument returns or throws.
                    _timerFileMonitor.Stop();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: OnPDFCopiedTimedEvent :: Document picked up. Timer paused.");
                    }
                    if (_byOrder)
                    {
                        // The folder is listed again and sorted by creation time, so the oldest
                        // PDF goes first. OrderBy is stable, so files with equal times keep their
                        // listing order.
                        FileInfo oldestFile = directory.GetFiles("*.pdf").OrderBy(f => f.CreationTime).First();
                        ProcessDocument(oldestFile.FullName);
                    }
                    else
                    {
                        // Round-robin after a skip, wrapping to 0 past the end. Example: three
                        // PDFs and _fileCounter 3 → reset to 0, and the first listed file is
                        // tried; with _fileCounter 1 the second listed file is tried.
                        if (_fileCounter > files.Count() - 1)
                        {
                            _fileCounter = 0;
                        }
                        string filepath = files[_fileCounter].FullName;
                        ProcessDocument(filepath);
                    }
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: OnPDFCopiedTimedEvent :: Timer started. Start searching for another document.");
                    }
                    _timerFileMonitor.Start();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: OnPDFCopiedTimedEvent :: EXCEPTION =" + ex.Message);
                }
                // Restarts the timer even when ProcessDocument threw, so one failing document does
                // not stop monitoring.
                _timerFileMonitor.Start();
            }
        }

        /// <summary>
        /// Creates the notification icon which is added to the system tray for the pDoc Pro App Automatic Originator.
        /// </summary>
        private static void DisplayNotificationIcon()
        {
            // Builds the tray icon with two menu items, Open Monitor Folder and Exit. Exit is the
            // only way the shown code ends the message loop, and failures here are only logged.
            try
            {
                _notify = new NotifyIcon();
                _notify.Icon = Resources.pDoc_Pro;

                ContextMenuStrip notifyStrip = new ContextMenuStrip();

                ToolStripMenuItem _mnuExitApplication = new ToolStripMenuItem();

                ToolStripMenuItem _mnuOpenMonitorFolder = new ToolStripMenuItem();
                _mnuOpenMonitorFolder.Text = "Open Monitor Folder";
                _mnuOpenMonitorFolder.Click += new EventHandler(_mnuOpenMonitorFolder_Click);
                notifyStrip.Items.Add(_mnuOpenMonitorFolder);

                _mnuExitApplication.Text = "Exit pDoc Pro Auto";
                _mnuExitApplication.Click += new EventHandler(_mnuExitApplication_Click);
                notifyStrip.Items.Add(_mnuExitApplication);

                _notify.ContextMenuStrip = notifyStrip;
                // The icon appears only once Visible is set, and the balloon tip is shown once at
                // start.
                _notify.Visible = true;
                _notify.BalloonTipText = "pDoc Pro Auto";
                _notify.ShowBalloonTip(20);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTOORIGINATOR :: DisplayNotificationIcon :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Notify icon menu item click event to open the Monitor input folder
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event object</param>
        private static void _mnuOpenMonitorFolder_Click(Object sender, EventArgs e)
        {
            // Hands the folder path to Process.Start, which opens it through the shell. An empty
            // path does nothing.
            if (!string.IsNullOrEmpty(_inputFolderPath))
            {                
                Process.Start(_inputFolderPath);
            }
        }

        /// <summary>
        /// Process the selected document
        /// </summary>
        /// <param name="pdfFilePath">Selected document</param>
        private static void ProcessDocument(string pdfFilePath)
        {
            // Handles one PDF from the input folder. After attribute and name checks, it fetches
            // the client list and takes the field-insertion path when AddSignaturefields is on, or
            // the plain path otherwise; both wait for the target client before calling SignPDF.
            // Skips caused by client state or a failed security check advance _fileCounter and
            // clear _byOrder. Only IOException is caught here, and anything else reaches the catch
            // of the timer handler.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: In ProcessDocument.");
                }
                if (!File.Exists(pdfFilePath))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(MSG_NOT_EXIST_DOCUMENT_PATH);
                    }
                    return;
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: ProcessDocument :: PDF file path = " + pdfFilePath);
                }

                // Read-only, hidden and ~-named files are reported and left in place with the
                // counters unchanged, so the same file can be chosen again on later ticks. SignPDF
                // repeats these checks for its own path.
                bool readOnly = (File.GetAttributes(pdfFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (readOnly)
                {
                    ShowMessage(MSG_DOCUMENT_READONLY, false);
                    return;
                }

                bool isHidden = (File.GetAttributes(pdfFilePath) & FileAttributes.Hidden) == FileAttributes.Hidden;
                if (isHidden)
                {
                    ShowMessage(MSG_DOCUMENT_HIDDEN, false);
                    return;
                }

                string docName = Path.GetFileNameWithoutExtension(pdfFilePath);
                if (docName.Contains("~"))
                {
                    ShowMessage(MSG_DOCUMENT_NAME_SPECIAL_CHAR, false);
                    return;
                }

                _targetClient = string.Empty;
                // Each document gets a fresh SigningClient with its own selected client and event
                // subscription. Only the very first one is also kept in _signingClient.
                SigningClient signingClient = new SigningClient();
                if (_signingClient == null)
                {

                    _signingClient = signingClient;
                }
                _authID = GetAuthenticationID();
                _clientInfo = null;
                // The client list is fetched again for each document, using the authentication
                // identifier just read.
                _clientInfo = signingClient.GetListOfClients(_authID, true);
                string xmlfilePath = string.Empty;
                bool chkForFldDefPath = false;
                // Must run before the branch below, because it sets _enableAutoSignInsert and the
                // definition folder.
                LoadFieldDefFilesFolderPath();

                if (_enableAutoSignInsert)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: ProcessDocument :: AUTO SIGN FIELD INSERT.");
                    }
                    string filename = Path.GetFileNameWithoutExtension(pdfFilePath);
                    // A definition file beside the PDF with the same name is preferred, e.g.
                    // Monitor\Form12.pdf → Monitor\Form12.XML.
                    xmlfilePath = _inputFolderPath + filename + ".XML";

                    if (!File.Exists(xmlfilePath))
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: ProcessDocument :: Unable to find the xml file in the input folder path. Check for xml file in the Field Definition Folder path.");
                        }
                        // Marks that the XML belongs to the shared definition folder, so neither
                        // failure handling here nor PushPDF deletes it.
                        chkForFldDefPath = true;
                        xmlfilePath = string.Empty;
                        LoadUniqueIdentifiers();
                        // Looks for identifier keys contained in the file name, ignoring case, and
                        // uses the first match. Example: file "Invoice_A7" and key "invoice" →
                        // definition folder + "\" + the mapped file name. With no match,
                        // xmlfilePath stays empty and ReadTargetClient finds no file.
                        var matchValue = _uniqueIdentifiers.Where(i => filename.ToUpper().Contains(i.Key.ToUpper())).ToList();
                        if (matchValue != null && matchValue.Count > 0)
                            xmlfilePath = _fieldDefinitionFolderPath + "\\" + matchValue[0].Value;
                    }

                    // Fills _targetClient from the XML's TargetClient when that client is
                    // configured. With an empty or missing path, it leaves _targetClient empty
                    // after a one-second wait.
                    ReadTargetClient(xmlfilePath);
                    if (string.IsNullOrEmpty(_targetClient))
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: ProcessDocument :: Unable to retrieve the target client. Hence push document to default client ( " + _defaultClient + " ).");
                        }
                        _targetClient = _defaultClient;
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: ProcessDocument :: Target client from the xml = " + _targetClient);
                        }
                    }


                    // Selects the target on this document's client object. If no listed identifier
                    // matches, SelectClient is not called.
                    foreach (ClientInfo client in _clientInfo)
                    {
                        if (client != null)
                        {
                            if (client.ClientIdentifier == _targetClient)
                            {
                                signingClient.SelectClient(client);
                                break;
                            }
                        }
                    }

                    // Status loop in which index counts checks. NotAvailable is tried three times
                    // with one-second pauses before the document is skipped. Trace: check 1 →
                    // index 2, wait; check 2 → index 3, wait; check 3 → index 4, skip. Busy skips
                    // at once, and any other status breaks out to the SignPDF call after the
                    // branch.
                    int index = 1;
                    while (true)
                    {
                        ClientStatus clientStatus = signingClient.GetClientStatus(_authID);
                        if (clientStatus == ClientStatus.Available)
                        {
                            // An available client sets selection back to oldest-first for the next
                            // tick.
                            _byOrder = true;

                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: ProcessDocument :: The selected client " + _targetClient + " is AVAILABLE");
                            }

                            // Fields are added only when the definition file exists. Otherwise the
                            // loop breaks, and the document goes to SignPDF without fields.
                            if (File.Exists(xmlfilePath))
                            {
                                bool valid = CheckForSecurityAttributes(pdfFilePath);
                                if (!valid)
                                {
                                    _fileCounter++;
                                    _byOrder = false;
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: ProcessDocument :: Unable to proceed, as the document security check failed. Hence check for next document.");
                                    }
                                    return;
                                }
                                // Reset only after the security check passes, so a rejected file
                                // keeps the round-robin moving.
                                _fileCounter = 0;

                                AddFieldsToPDF addField = new AddFieldsToPDF();
                                // AddFieldToPDF gets the input folder and the open password from
                                // the security check. On success, SignPDF gets the same XML path
                                // and the flag that decides whether that XML is later deleted.
                                bool fieldAdd = addField.AddFieldToPDF(pdfFilePath, xmlfilePath, _inputFolderPath, _openPassword);
                                if (fieldAdd)
                                {
                                    SignPDF(signingClient, _targetClient, pdfFilePath, xmlfilePath, chkForFldDefPath, _enableAutoSignInsert);
                                    return;
                                }
                                // When fields cannot be added, the PDF is deleted, and so is its
                                // XML if it came from the input folder; the read-only attribute is
                                // cleared first because File.Delete throws on read-only files. A
                                // shared definition file is kept. The user then sees the
                                // component's own error text, or the generic one when it gives
                                // none.
                                if (File.Exists(pdfFilePath))
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: ProcessDocument :: Unable to add the signature fields. Hence deleting the " + Path.GetFileName(pdfFilePath) + " file from the " + Path.GetDirectoryName(pdfFilePath) + " folder path.");
                                    }
                                    File.Delete(pdfFilePath);
                                }
                                if (!chkForFldDefPath && File.Exists(xmlfilePath))
                                {
                                    FileAttributes attribs = File.GetAttributes(xmlfilePath);
                                    if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                    {
                                        File.SetAttributes(xmlfilePath, attribs & ~FileAttributes.ReadOnly);
                                    }
                                    
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: ProcessDocument :: Unable to add the signature fields. Hence deleting the " + Path.GetFileName(xmlfilePath) + " file from the " + Path.GetDirectoryName(xmlfilePath) + " folder path.");
                                    }
                                    File.Delete(xmlfilePath);
                                }
                                if (!string.IsNullOrEmpty(addField.logMessage))
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug(addField.logMessage);
                                    }
                                }
                                else
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: ProcessDocument :: Unable add the signature fields to selected PDF document");
                                    }
                                }

                                if (!string.IsNullOrEmpty(addField.ErrorMessage))
                                {
                                    ShowMessage(addField.ErrorMessage, false);
                                }
                                else
                                {
                                    ShowMessage(MSG_UNEXPECTED_ERROR, false);
                                }
                                return;
                            }
                            else
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("AUTO :: ProcessDocument :: Unable to locate the XML file in Field Definition folder path = " + xmlfilePath);
                                }
                            }
                            break;
                        }
                        else if (clientStatus == ClientStatus.NotAvailable)
                        {
                            index++;
                            if (index >= 4)
                            {
                                _fileCounter++;
                                _byOrder = false;
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("AUTO :: ProcessDocument :: The selected client " + _targetClient + " is NOT AVAILABLE. Searching for the next document.");
                                }
                                return;
                            }
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: ProcessDocument :: The selected client " + _targetClient + " is NOT AVAILABLE, hence check status for " + index + " time.");
                            }
                            Thread.Sleep(1000);
                        }
                        else if (clientStatus == ClientStatus.Busy)
                        {
                            _fileCounter++;
                            _byOrder = false;
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: ProcessDocument :: THE SELECTED CLIENT " + _targetClient + " IS BUSY. Searching for the next document.");
                            }
                            return;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Plain path: no fields are added and no definition file is involved, so
                    // xmlfilePath stays empty.
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: ProcessDocument :: NORMAL DOCUMENTS.");
                    }

                    // _targetClient was cleared at the top of this method, so plain documents go
                    // to the default client, and "None" or empty then stops with a prompt to
                    // choose a client.
                    if (string.IsNullOrEmpty(_targetClient))
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: ProcessDocument :: No target client for normal documents. Hence the document is pushed to the default client ( " + _defaultClient + " ).");
                        }
                        _targetClient = _defaultClient;
                    }

                    if (string.IsNullOrEmpty(_targetClient) || _targetClient == "None")
                    {
                        ShowMessage(MSG_SELECT_CLIENT, false);
                        return;
                    }
                    
                    foreach (ClientInfo client in _clientInfo)
                    {
                        if (client != null)
                        {
                            if (client.ClientIdentifier == _targetClient)
                            {
                                signingClient.SelectClient(client);
                                break;
                            }
                        }
                    }

                    // Same three-check wait as on the field path. Here, though, any status other
                    // than NotAvailable or Busy, including Available, resets the counter and goes
                    // on to SignPDF.
                    int index = 1;
                    while (true)
                    {        
                        ClientStatus clientStatus = signingClient.GetClientStatus(_authID);
                        if (clientStatus == ClientStatus.NotAvailable)
                        {
                            index++;
                            if (index >= 4)
                            {
                                _fileCounter++;
                                _byOrder = false;
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("AUTO :: ProcessDocument :: The selected client " + _targetClient + " is NOT AVAILABLE. Searching for the next document.");
                                }
                                return;
                            }
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: ProcessDocument :: The selected client " + _targetClient + " is NOT AVAILABLE, hence check status for " + index + " time.");
                            }
                            Thread.Sleep(1000);
                        }
                        else if (clientStatus == ClientStatus.Busy)
                        {
                            _fileCounter++;
                            _byOrder = false;
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: ProcessDocument :: THE SELECTED CLIENT " + _targetClient + " IS BUSY. Searching for the next document.");
                            }
                            return;
                        }
                        else
                        {
                            _fileCounter = 0;
                            break;
                        }
                    }
                }                
                // Reached from the plain path, and from the field path when the definition file
                // was missing or the status was none of Available, NotAvailable and Busy.
                SignPDF(signingClient, _targetClient, pdfFilePath, xmlfilePath, chkForFldDefPath, _enableAutoSignInsert);
            }
            catch (System.IO.IOException ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: ProcessDocument :: EXCEPTION = " + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Based on the operator confirmation setting, prompt in an confirmation dialog or push to the target client
        /// </summary>
        /// <param name="signingClient">Reference to the signing client object</param>
        /// <param name="targetClient">The target client identifier</param>
        /// <param name="timerPdfFilePath">Path to the selected PDF document</param>
        private static void SignPDF(SigningClient signingClient, string targetClient, string timerPdfFilePath, string xmlfilePath, bool chkForFldDefPath, bool enableAutoSignInsert)
        {
            // Sends the document on, either through the operator confirmation form or directly.
            // With the form, the form receives every path and setting it needs and handles the
            // rest. Without it, this method subscribes to replies, pushes, and records the client
            // in _signingClients on success.
            try
            {
                string pdfPath = string.Empty;
                // An empty path falls back to _inputFolderPath + _pdfFileName. ProcessDocument
                // only gets here with a path that existed, so from there it is never empty.
                if (string.IsNullOrEmpty(timerPdfFilePath))
                {
                    pdfPath = _inputFolderPath + _pdfFileName;
                }
                else
                {
                    pdfPath = timerPdfFilePath;
                }

                // These checks repeat those of ProcessDocument for the path actually sent, because
                // status polling and field insertion happen in between.
                if (!File.Exists(pdfPath))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: SignPDF :: Unable to locate the selected PDF file.");
                    }
                    return;
                }

                bool readOnly = (File.GetAttributes(pdfPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (readOnly)
                {
                    ShowMessage(MSG_DOCUMENT_READONLY, false);
                    return;
                }

                bool isHidden = (File.GetAttributes(pdfPath) & FileAttributes.Hidden) == FileAttributes.Hidden;
                if (isHidden)
                {
                    ShowMessage(MSG_DOCUMENT_HIDDEN, false);
                    return;
                }

                string docName = Path.GetFileNameWithoutExtension(pdfPath);
                if (docName.Contains("~"))
                {
                    ShowMessage(MSG_DOCUMENT_NAME_SPECIAL_CHAR, false);
                    return;
                }

                if (!_hideOperatorConfirmDialog)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: SignPDF :: Display operator confirmation window.");
                    }

                    frmpDocAutoOriginator frmpDocOrg = new frmpDocAutoOriginator();
                    // The form is placed at the top-left of the first screen's working area.
                    frmpDocOrg.Location = Screen.AllScreens[0].WorkingArea.Location;
                    frmpDocOrg._caption = _caption;
                    frmpDocOrg._productMode = _productMode;
                    frmpDocOrg._pdfFilePath = pdfPath;
                    frmpDocOrg._configurationFilePath = _configurationFilePath;
                    frmpDocOrg._showOperatorConfirmDialog = _showOperatorConfirmDialog;
                    frmpDocOrg._client = targetClient;
                    frmpDocOrg._inputFolderPath = _inputFolderPath;
                    frmpDocOrg._signingClient = signingClient;
                    frmpDocOrg._xmlfilePath = xmlfilePath;
                    frmpDocOrg._chkFldDefPath = chkForFldDefPath;
                    frmpDocOrg._enableAutoSignInsert = enableAutoSignInsert;
                    frmpDocOrg._openPassword = _openPassword;

                    // ShowDialog runs on a thread pool thread with its own modal loop. SignPDF
                    // therefore returns at once, and the timer restarts while the form may still
                    // be open.
                    ThreadPool.QueueUserWorkItem((x) =>
                    {
                        frmpDocOrg.ShowDialog();
                    });
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: SignPDF :: Do not display operator confirmation window.");
                    }
                    // The handler is attached before the push, so a reply that comes back quickly
                    // still reaches it. Each document's client object gets its own subscription.
                    signingClient.docReceived += new DocumentReceived(signingClient_DocumentReceived);
                    _pushStatus = PushPDF(signingClient, pdfPath, xmlfilePath, chkForFldDefPath, enableAutoSignInsert);
                    if (!_pushStatus)
                        return;
		
                    // Recorded only after a successful push, keyed by the target client
                    // identifier. UpdateDocumentStatus removes the entry when that client replies.
                    _signingClients.Add(targetClient, signingClient);				
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: SignPDF :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Get the application data storage path
        /// </summary>
        /// <returns>Application data storage path</returns>
        private static string GetApplicationPath()
        {
            // Working folder for pushed copies: <common application data>\<product folder>\Input.
            // Its return value has no trailing backslash, so callers add one.
            try     
            {
                string productDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return productDataFolderPath + @"\" + _productMode + @"\Input";
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTOORIGINATOR :: GetApplicationPath :: Exception = " + ex.Message);
                }
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Copy the selected document and parameter file into a directory path of its own and push the path to the signing clients
        /// </summary>
        /// <param name="signingClient">Reference to the signing client object</param>
        /// <param name="pdfFilePath">Path to the selected PDF document</param>
        /// <returns></returns>
        private static bool PushPDF(SigningClient signingClient, string pdfFilePath, string xmlfilePath, bool chkForFldDefPath, bool enableAutoSignInsert)
        {
            // Copies the PDF and DefaultParam.xml into the Input working folder under matching
            // names, removes the originals from the monitor folder, and pushes the copies through
            // the SDK. Example: Monitor\Form12.pdf → Input\Form12.pdf and Input\Form12_param.xml.
            // Returns true only when the SDK accepts the push; every failure is logged and returns
            // false.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: In PushPDF");
                }

                string paramFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                paramFilePath = paramFilePath + @"\" + _productMode + @"\DefaultParam.xml";

                string workingDir = GetApplicationPath();
                if (!Directory.Exists(workingDir))
                {
                    System.IO.Directory.CreateDirectory(workingDir);
                }
                string fileName = Path.GetFileNameWithoutExtension(pdfFilePath);
                string updatedPdfFilePath = workingDir + @"\" + fileName + ".pdf";
                string updatedParamFilePath = workingDir + @"\" + fileName + "_param.xml";

                // Both copies overwrite, so an earlier working copy with the same name is
                // replaced.
                File.Copy(pdfFilePath, updatedPdfFilePath, true);

                File.Copy(paramFilePath, updatedParamFilePath, true);

                System.Threading.Thread.Sleep(1000);
                // The source is deleted before the push, so after a failed push the document
                // remains only as the working copy in Input.
                if (File.Exists(pdfFilePath))
                {
                    // Attributes are reset to Normal first, because File.Delete throws on a
                    // read-only file.
                    File.SetAttributes(pdfFilePath, FileAttributes.Normal);
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: Document processed successfully. Hence delete the " + Path.GetFileName(pdfFilePath) + " file from the " + Path.GetDirectoryName(pdfFilePath) + " folder path.");
                    }
                    File.Delete(pdfFilePath);
                }

                // Only an XML that came from the input folder is deleted, because a file from the
                // shared definition folder serves other documents too.
                if (enableAutoSignInsert && !chkForFldDefPath && File.Exists(xmlfilePath))
                {
                    FileAttributes attribs = File.GetAttributes(xmlfilePath);
                    if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(xmlfilePath, attribs & ~FileAttributes.ReadOnly);
                    }   
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: Document processed successfully. Hence deleting the " + Path.GetFileName(xmlfilePath) + " file from the " + Path.GetDirectoryName(xmlfilePath) + " folder path.");
                    }
                    File.Delete(xmlfilePath);
                }

                // The SDK sends the working copies, not the originals, with the action chosen by
                // ClientUsage.
                signingClient.ParameterFilePath = updatedParamFilePath;
                signingClient.PDFFilePath = updatedPdfFilePath;
                if (_isSigning)
                {
                    signingClient.ClientAction = ClientActionType.Signing;
                }
                else
                {
                    signingClient.ClientAction = ClientActionType.Annotating;
                }

                if (signingClient.PushPDF(_authID))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: Successfully pushed the PDF document to the Client.");
                    }    
                    return true;
                }

                // The error code only changes the log text; none of these failures is shown to the
                // user here.
                if (signingClient.ErrorCode == SigningErrHandling.CLIENTBUSY)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: PushPDF failed as the selected client is BUSY.");
                    }
                }
                else if (signingClient.ErrorCode == SigningErrHandling.CLIENTNOTSUPPORTED)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: PushPDF failed and the ErrorCode is  = " + signingClient.ErrorCode);
                    }
                }
                else if (signingClient.ErrorCode == SigningErrHandling.PUSHPDFFAIL)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: PushPDF failed and the ErrorCode is  = " + signingClient.ErrorCode);
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PushPDF :: PushPDF failed and the ErrorCode is  = " + signingClient.ErrorCode);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: PushPDF :: EXCEPTION:" + ex.Message);
                }
               
            }
            return false;
        }

        /// <summary>
        /// Event handler for the signing completion event. Facilitates to print, update UI and close the app
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="args">Details of the document sent back by the signing client</param>
        private static void signingClient_DocumentReceived(object sender, DocReceivedArgs args)
        {
            // Raised by the SDK for each reply. It hands every reply field to UpdateDocumentStatus
            // through the delegate's BeginInvoke, so the reply is processed on a thread pool
            // thread and this handler returns at once. Several replies can therefore be processed
            // at the same time.
            try
            {
                UpdateDocumentList upDocList = new UpdateDocumentList(UpdateDocumentStatus);
                upDocList.BeginInvoke(args.clientIdentifier, args.friendlyName, args.portNumber, args.sentPDFFileName, args.sentTime, args.receivedPDFFilePath, args.receivedParameterFilePath, args.receivedTime, args.docSignedStatus, args.receivedMessage, null, null);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: signingClient_DocumentReceived :: EXCEPTION =" + ex.Message);
                }
            }
        }

        private static void UpdateDocumentStatus(string clientIdentifier, string friendlyName, string portNumber, string sentPDFFileName, string sentTime, string receivedPDFPath, string receivedParameterFilePath, string receivedTime, string docSignedStatus, string receivedMessage)
        {
            // Handles one client reply by message type. Only SIGNSUCCESS does real work: it
            // confirms receipt to the client, moves the returned files to their final names and
            // prints a temporary copy. Every other type is only logged. The finally block removes
            // the client from _signingClients whatever the reply, so exit no longer tries to
            // terminate its session.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: Client identifier = " + clientIdentifier);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: Port number = " + portNumber);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: Sent PDF file name = " + sentPDFFileName);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: PDF send time = " + sentTime);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: PDF file path = " + receivedPDFPath);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: parameter file path = " + receivedParameterFilePath);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: PDF received time = " + receivedTime);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: PDF document signed status = " + docSignedStatus);
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: Message type = " + receivedMessage);
                }

                switch (receivedMessage)
                {
                    case "SIGNSUCCESS":
                        try
                        {
                            // These fields are thread-static, so GetOutputFolderPath and
                            // UpdateReceivedPDFFile, which read _receivedPDFPath, see this reply's
                            // path even when other replies are handled at the same time.
                            _receivedPDFPath = receivedPDFPath;
                            _sentPDFFileName = sentPDFFileName;
                            if (_signingClient != null)
                            {                               
                                ClientInfo clientInfo = new ClientInfo();
                                clientInfo.ClientIdentifier = clientIdentifier;
                                // The port arrives as text. A value that is not a number throws,
                                // and the catch below logs it without sending a receipt.
                                clientInfo.PortNumber = Convert.ToInt32(portNumber);
                                // The shared instance is held while this reply's client is
                                // selected, so that a reply of another client handled at the same
                                // time cannot send its receipt elsewhere.
                                lock (_signingClient)
                                {
                                    _signingClient.SelectClient(clientInfo);
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: UpdateDocumentStatus :: Before sending accepted status to the Client " + clientIdentifier + " for SIGNSUCCESS");
                                    }
                                    // A failed receipt is only logged; the files are still renamed
                                    // and printed.
                                    if (!(_signingClient.SetDocReceiptStatus(_authID, DocReceiptStatus.Accepted)))
                                    {
                                        if (log.IsDebugEnabled)
                                        {
                                            log.Debug("AUTO :: UpdateDocumentStatus :: " + _signingClient.ErrorCode);
                                        }
                                    }
                                }

                                // Runs after the receipt is sent. A null result skips printing,
                                // but the document has already been accepted.
                                string outPDFPath = UpdateReceivedPDFFile(sentPDFFileName, friendlyName, clientIdentifier);
                                if (string.IsNullOrEmpty(outPDFPath))
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: UpdateDocumentStatus :: Unable to update the received PDF file.");
                                    }
                                    break;
                                }
                                // Printing uses a copy in the temp folder with
                                // Environment.TickCount appended to its name. Two documents with
                                // the same name printed close together therefore get different
                                // files, and the stored output itself is not the file printed.
                                string tempFilePath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(outPDFPath) + Environment.TickCount + ".tmp";
                                File.Copy(outPDFPath, tempFilePath, true);
                                Thread.Sleep(200);
                                // PrintPDFDocument first opens the copy without a password and
                                // asks for one only if needed. The password passed here reaches
                                // the printer only when no prompt replaced it.
                                PrintPDFDocument(tempFilePath, _openPassword);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: SIGNSUCCESS = " + ex.Message);
                            }                          
                        }
                        break;
                    case "SIGNCANCELLED":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: SIGNCANCELLED = " + MSG_CANCEL_STATUS);
                        }
                        break;
                    case "SIGNERROR":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: SIGNERROR = " + MSG_ERROR_STATUS);
                        }
                        break;
                    case "PDOCEXPIRED":                        
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: PDOCEXPIRED = " + MSG_PDOCEXPIRED_STATUS);
                        }
                        break;
                    case "SIGNINGTERMINATED":                    
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: SIGNINGTERMINATED = " + MSG_SESSION_TERMINATED);
                        }
                        break;
                    case "SIGNINGTIMEDOUT":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: SIGNINGTIMEDOUT = " + MSG_SESSIONTIMEOUT_STATUS);
                        }
                        break;
                    case "DUPLICATEKEY":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: DUPLICATEKEY = " + MSG_DUPLICATE_KEY_STATUS);
                        }
                        break;
                    case "SIGNABORT":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: SIGNABORT = " + MSG_SIGNABORT_STATUS);
                        }
                        break;
                    case "COMMUNICATIONERROR":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: COMMUNICATIONERROR = " + MSG_ERROR_STATUS);
                        }
                        break;
                    case "RECEIPTRECEIVEDFAILED":
                        // Receipt acknowledgements pause two seconds before logging. This thread
                        // is a worker, so the pause holds up only this reply.
                        System.Threading.Thread.Sleep(2000);
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: RECEIPTRECEIVEDFAILED");
                        }
                        break;
                    case "RECEIPTRECEIVEDSUCCESS":
                        System.Threading.Thread.Sleep(2000);
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: RECEIPTRECEIVEDSUCCESS");
                        }
                        break;
                    default:
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateDocumentStatus :: Unknown message type received = " + receivedMessage);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateDocumentStatus :: EXCEPTION:" + ex.Message);
                }
            }
            finally
            {
                // Removed for every reply, including failures and cancellations, using the
                // identifier the reply carries.
                if (_signingClients.ContainsKey(clientIdentifier))
                {
                    _signingClients.Remove(clientIdentifier);
                }
            }
        }

        /// <summary>
        /// Based on the selection type, get the updated(signed or annotated) PDF file and parameter file into a folder path of its own path and update the file name to options.
        /// </summary>
        /// <param name="sentPDFFileName">Name of the PDF document that was sent to the client</param>
        /// <param name="friendlyName">Name of the client</param>
        /// <param name="clientIdentifier">Identifier of the client that sent the document back</param>
        /// <returns>Returns path of the updated(signed or annotated) PDF document</returns>
        private static string UpdateReceivedPDFFile(string sentPDFFileName, string friendlyName, string clientIdentifier)
        {
            // Chooses the final file name and moves three files to it: the PDF and XML in the
            // client's Documents folder, and the received PDF within its own folder. Returns the
            // path of the last of these, or null on any failure.
            try
            {
                string dateTimeStamp = string.Empty;
                string outputFileName = string.Empty;
                // Option "2" with a non-empty standard name uses that name; every other case keeps
                // the sent file name. Example: option "2", standard name "Consent", sent "Form12"
                // → "Consent".
                if (_standardDocNameOption == "2")
                {
                    if (!string.IsNullOrEmpty(_stdDocumentName))
                    {
                        outputFileName = _stdDocumentName;
                    }
                    else
                    {
                        outputFileName = sentPDFFileName;
                    }
                }
                else
                {
                    outputFileName = sentPDFFileName;                    
                }
                if (_appendDateTime)
                {
                    // In this custom format, D and T are not format letters and are copied as they
                    // are, so the suffix is -D, eight digits of year, month and day, T, and six
                    // digits of 24-hour time. The invariant culture keeps the digits the same
                    // whatever the machine's locale.
                    dateTimeStamp = DateTime.Now.ToString("DyyyyMMddTHHmmss", CultureInfo.InvariantCulture);
                    outputFileName = outputFileName + "-" + dateTimeStamp;
                }

                // A file path without extension: the client's Documents folder plus the received
                // file's base name. ".pdf" and ".xml" are appended to it below.
                string path = GetOutputFolderPath(friendlyName, clientIdentifier);

                string folderPath = Path.GetDirectoryName(path);

                string outputFilePath = folderPath + @"\" + outputFileName;

                // An existing target is deleted first because File.Move fails when the destination
                // exists. A later document with the same output name therefore replaces the
                // earlier one.
                if (File.Exists(outputFilePath + ".pdf"))
                {
                    File.Delete(outputFilePath + ".pdf");
                }
                File.Move(path + ".pdf", outputFilePath + ".pdf");

                if (File.Exists(outputFilePath + ".xml"))
                {
                    File.Delete(outputFilePath + ".xml");
                }
                File.Move(path + ".xml", outputFilePath + ".xml");

                // The received PDF is renamed inside its own folder, taken from this reply's
                // thread-static _receivedPDFPath.
                folderPath = Path.GetDirectoryName(_receivedPDFPath);
                outputFilePath = folderPath + @"\" + outputFileName;
                if (File.Exists(outputFilePath + ".pdf"))
                {
                    // When the existing target cannot be deleted, the received file is deleted
                    // instead and null is returned, so nothing is printed.
                    try
                    {
                        File.Delete(outputFilePath + ".pdf");
                    }
                    catch (Exception ex)
                    {
                        File.Delete(_receivedPDFPath);
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: UpdateReceivedPDFFile :: EXCEPTION1:" + ex.Message);
                        }
                        return null;
                    }
                }
                File.Move(_receivedPDFPath, outputFilePath + ".pdf");
                return (outputFilePath + ".pdf");
                
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: UpdateReceivedPDFFile :: EXCEPTION2:" + ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Get the output folder path for the received document
        /// </summary>
        /// <param name="friendlyName">Name of the client</param>
        /// <param name="clientIdentifier">Identifier of the client that sent the document back</param>
        /// <returns>Returns the output folder path</returns>
        private static string GetOutputFolderPath(string friendlyName, string clientIdentifier)
        {
            // Builds <common application data>\<product folder>\Documents\<client
            // folder>\<received base name>. The client folder is "friendly (id)" when a friendly
            // name exists and just the id otherwise; a missing id is replaced by _defaultClient.
            // Example: friendly "Front Desk", id "C1", received ...\Form12.pdf →
            // ...\Documents\Front Desk (C1)\Form12.
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // This names the folder of the client that sent the document back, which need not
                // be the client of the most recent document.
                if (!string.IsNullOrEmpty(clientIdentifier))
                {
                    if (!string.IsNullOrEmpty(friendlyName))
                    {
                        path = path + "\\" + _productMode + "\\Documents\\" + friendlyName + " (" + clientIdentifier + ")" + "\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                    }
                    else
                    {
                        path = path + "\\" + _productMode + "\\Documents\\" + clientIdentifier + "\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                    }

                }
                else
                {
                    if (!string.IsNullOrEmpty(friendlyName))
                    {
                        path = path + "\\" + _productMode + "\\Documents\\" + friendlyName + " (" + _defaultClient + ")" + "\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                    }
                    else
                    {
                        path = path + "\\" + _productMode + "\\Documents\\" + _defaultClient + "\\" + Path.GetFileNameWithoutExtension(_receivedPDFPath);
                    }
                    
                }            
                return path;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: GetOutputFolderPath :: EXCEPTION =" + ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Initiate to print the selected PDF document
        /// </summary>
        /// <param name="pdfPath">Path of the PDF file to print</param>
        /// <param name="openPwd">Open password for encryption(if any)</param>
        private static void PrintPDFDocument(string pdfPath, string openPwd)
        {
            // Applies the print option to a returned document. It opens the file to learn the page
            // count, asking for an open password if one is required, and stops when encryption
            // forbids printing; otherwise it prints all pages through Print.
            try
            {
                if (_printOption == "1")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: PrintPDFDocument :: Print Option NEVER PRINT selected. Hence printing is not allowed.");
                    }
                    return;
                }
                // Any non-empty option other than "1" opens the file, but only "2" and "3" go on
                // to print. An unknown value opens and closes the file without printing.
                if (!string.IsNullOrEmpty(_printOption))
                {                    
                    PdfReader reader = null;

                    try
                    {                        
                        reader = new PdfReader(pdfPath);
                    }
                    catch (Exception exr)
                    {
                        if (exr.Message == "Bad user password")
                        {
                            while (true)
                            {
                                var invalidPwdDlg = new SecureForm();
                                invalidPwdDlg.MessageCaption = _caption;
                                DialogResult secureRes = invalidPwdDlg.ShowDialog();
                                System.Threading.Thread.Sleep(1000);
                                if (secureRes == DialogResult.OK)
                                {
                                    openPwd = invalidPwdDlg.SecurePwd;
                                
                                    try
                                    {
                                        reader = null;
                                        reader = new PdfReader(pdfPath, _encoding.GetBytes(openPwd));
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.Message == "Bad user password")
                                        {
                                            ShowMessage(MSG_OPEN_PWD_INVALID, true);
                                            continue;
                                        }
                                        else
                                            break;
                                    }
                                }
                                else
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("AUTO :: PrintPDFDocument :: User has cancelled the open password dialog. Hence printing is cancelled.");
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
                            log.Debug("AUTO :: PrintPDFDocument :: PdfReader object is empty. Hence return from Print!!!!!!!!!!!!. ");
                        }
                        return;
                    }

                    if (reader.IsEncrypted())
                    {
                        // An encrypted file needs both full and degraded printing rights; if
                        // either is missing, nothing prints.
                        if (!(PdfEncryptor.IsPrintingAllowed(reader.Permissions) && PdfEncryptor.IsDegradedPrintingAllowed(reader.Permissions)))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("AUTO :: PrintPDFDocument :: Printing not allowed. ");
                            }
                            reader.Close();
                            return;
                        }
                    }
                    // The page count is read before the reader is closed, so that Print can print
                    // pages 1 to that number.
                    int pageCount = reader.NumberOfPages;
                    if (reader != null)
                        reader.Close();

                    // Both options pass false for the dialog, so each prints pages 1 to pageCount
                    // directly.
                    if (_printOption == "2")
                    {                        
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: PrintPDFDocument :: Print Option ASK BEFORE PRINT selected.");
                        }
                        Print(pdfPath, false, pageCount, openPwd);
                    }
                    else if (_printOption == "3")
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("AUTO :: PrintPDFDocument :: Print Option ALWAYS PRINT selected.");
                        }
                        Print(pdfPath, false, pageCount, openPwd);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: PrintPDFDocument :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the print dialog, allows the user to set print properties and perform printing the PDF document
        /// </summary>
        /// <param name="pdfPath">Path of the PDF file to print</param>
        /// <param name="openPwd">Open password for encryption(if any)</param>
        private static void Print(string pdfPath, bool showPrintDialog, int pageCount, string openPwd)
        {
            // Prints the file through PdfPrint, either for a page range chosen in PrintForm or for
            // pages 1 to pageCount. Failures are only logged, and the message text "The RPC server
            // is unavailable" is logged as the printer-not-available message.
            try
            {
                if (showPrintDialog)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: Print :: Show print dialog before printing the document.");
                    }
                    PrintForm prt = new PrintForm();
                    prt._caption = _caption;
                    prt.Location = Screen.AllScreens[0].WorkingArea.Location;
                    prt.PageCount = pageCount;
                    DialogResult res = prt.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        PdfPrint printProc = new PdfPrint(pdfPath, prt.FromPage, prt.ToPage, openPwd);
                        try
                        {
                            printProc.Print();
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
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AUTO :: Print :: Do not show print dialog before printing the document.");
                    }

                    PdfPrint printProc = new PdfPrint(pdfPath, 1, pageCount, openPwd);
                    try
                    {
                        printProc.Print();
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
                    log.Debug("AUTO :: Print :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Get the valid authentication identifier from registry
        /// </summary>
        /// <returns>Authentication identifier from registry</returns>
        private static string GetAuthenticationID()
        {
            // Reads the identifier through UpdateRegistry. On failure, the exception text is shown
            // to the user and null is returned, and that null is then passed as the identifier to
            // the SDK calls that follow.
            try
            {
                UpdateRegistry updReg = new UpdateRegistry();
                return updReg.GetAuthenticationID();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                return null;
            }
        }

        /// <summary>
        /// If not already created, create a configuration file with default values
        /// </summary>
        /// <returns>Returns true or false</returns>
        private static bool CreateConfigurationFile()
        {
            // Writes a default configuration: no clients, default client "None" (which stops Main
            // until a client is chosen), OperatorConfirmation "3" (no confirmation form), print
            // option "2", monitoring option "1" with 3-second polling, field insertion off, and
            // the paths set by SetProductMode. The XML is built in memory, loaded into an
            // XmlDocument and saved to _configurationFilePath; the method returns false on
            // failure.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: In CreateConfigurationFile");
                }
                XmlDocument doc = new XmlDocument();
                StringBuilder xmlString = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(xmlString))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("pDocProInformation", string.Empty);

                    writer.WriteStartElement("System");
                    CreateNode("CheckPingTime", "1", writer);
                    CreateNode("PingTime", "10", writer);
                    CreateNode("OriginatorClientUsageOption", "0", writer);
                    CreateNode("ClientUsage", "0", writer);
                    writer.WriteStartElement("DefaultClient");
                    CreateNode("Name", "None", writer);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Clients");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("DocumentOptions");
                    CreateNode("StorageFolderPath", _storagePath, writer);
                    CreateNode("InputFolderPath", _inputFolderPath, writer);
                    CreateNode("SelectionFolderPath", _selectionFolderPath, writer);
                    CreateNode("Originator1DefaultDocPath", _defaultDocPathforOriginator1, writer);
                    CreateNode("Originator2DefaultDocPath", _defaultDocPathforOriginator2, writer);
                    CreateNode("DisplayDocFullPathForOriginator1", "0", writer);
                    CreateNode("MonitoringOption", "1", writer);
                    CreateNode("PollingTime", "3", writer);
                    writer.WriteEndElement();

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

                    writer.WriteStartElement("Operator");
                    CreateNode("DocumentPrintOption", "2", writer);
                    CreateNode("DisplayPrintDialog", "0", writer);
                    CreateNode("OperatorConfirmation", "3", writer);
                    writer.WriteEndElement();
                    
                    writer.WriteStartElement("AddFields");
                    CreateNode("AddSignaturefields", "0", writer);
                    CreateNode("FieldDefinitionFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\Field Definition Files", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("HomeScreen");
                    CreateNode("IdleDisplayType", "1", writer);
                    CreateNode("DisplayVideoBar", "1", writer);
                    CreateNode("TimeSpan", "5000", writer);
                    CreateNode("PasswordRequired", "1", writer);
                    SHA256 sha = System.Security.Cryptography.SHA256.Create();
                    // The home screen password is stored here as the Base64 text of a SHA-256 hash
                    // of a fixed default value.
                    string passwordHash = Convert.ToBase64String(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes("pdocsigner")));
                    CreateNode("Password", passwordHash, writer);
                    CreateNode("DisplayScrollBarOption", "2", writer);
                    CreateNode("ScrollBarWidth", "34", writer);
                    writer.WriteStartElement("VideoPath");
                    writer.WriteEndElement();
                    writer.WriteStartElement("Images");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("DocumentsList");
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                doc.LoadXml(xmlString.ToString());
                doc.Save(_configurationFilePath);
                return true;

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: CreateConfigurationFile :: EXCEPTION:" + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Create a basic Xml node
        /// </summary>
        /// <param name="ElementName">Name of the node element</param>
        /// <param name="elementvalue">Value for the node element</param>
        /// <param name="writer">Xml writer object</param>
        private static void CreateNode(string ElementName, string elementvalue, XmlWriter writer)
        {
            // Writes <ElementName>value</ElementName>. WriteString escapes markup characters, and
            // a null value gives an empty element.
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        /// <summary>        
        /// Set the product mode with the default installation paths
        /// </summary>
        private static void SetProductMode()
        {
            // Sets the caption, the messages and all default paths from FOLDER_NAME. It must run
            // before LoadConfigurationData, which reads _configurationFilePath and may write these
            // defaults into a new file. Folder paths end with a backslash because other code joins
            // names onto them directly.
            try
            {
                _caption = "pDoc Pro App Automatic Originator";                
                _productMode = FOLDER_NAME;
                _msgDirMissing = "The Input Folder Path specified in the pDoc Pro App Administrator does not exist.";
                _msgAnotherInstanceRunning = "Another instance of " + _caption + " is already running. Please close the existing instance and try again.";
                _storagePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + _productMode + @"\";
                _selectionFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + _productMode + @"\Standard Forms\";
                _inputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + _productMode + @"\Monitor\";
                _defaultDocPathforOriginator1 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + _productMode + @"\Standard Forms\Sample Health History Form.pdf";
                _defaultDocPathforOriginator2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + _productMode + @"\Standard Forms\Sample Insurance Selection Form.pdf";
                _configurationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + _productMode + @"\ConfigurationData.xml";
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTOORIGINATOR :: SetProductMode :: EXCEPTION:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Load data from configuration file
        /// </summary>
        private static void LoadConfigurationData()
        {
            // Reads settings from the configuration file into static fields, creating the file
            // first if it is missing. It adds Operator, AppendDateAndTime or AddFields nodes when
            // they are absent, saving the file each time. An exception at any step stops the
            // remaining reads, and fields not yet reached keep their earlier values.
            try
            {
                if (!File.Exists(_configurationFilePath))
                {
                    CreateConfigurationFile();
                }
                string strinputFolderPath = "pDocProInformation/DocumentOptions/InputFolderPath";
                string strDefaultClient = "pDocProInformation/System/DefaultClient";
                string strOperatorConfirmation = "pDocProInformation/Operator/OperatorConfirmation";
                string strClientUsage = "pDocProInformation/System/ClientUsage";
                string strPrintOption = "pDocProInformation/Operator/DocumentPrintOption";
                string strAppendDateAndTime = "pDocProInformation/FileNaming/AppendDateAndTime";
                string strStdDocName = "pDocProInformation/FileNaming/StandardDocName";
                string strStdDocNameOption = "pDocProInformation/FileNaming/StandardDocNameOption";
                string strAddField = "pDocProInformation/AddFields";
                string strMonitoringOption = "pDocProInformation/DocumentOptions/MonitoringOption";
                string strPollingTime = "pDocProInformation/DocumentOptions/PollingTime";

                XmlDocument docConfigData = new XmlDocument();
                docConfigData.Load(_configurationFilePath);

                XmlNode inputFolderNode = docConfigData.SelectSingleNode(strinputFolderPath);
                if (inputFolderNode != null)
                {
                    _inputFolderPath = inputFolderNode.InnerText;
                }

                XmlNode monitoringOptionNode = docConfigData.SelectSingleNode(strMonitoringOption);
                if (monitoringOptionNode != null)
                {
                    _monitoringOption = monitoringOptionNode.InnerText;
                }

                XmlNode pollingTimeNode = docConfigData.SelectSingleNode(strPollingTime);
                if (pollingTimeNode != null)
                {
                    // Seconds; StartTimer multiplies the value by 1000 for the timer interval.
                    _pollingTime = Convert.ToDouble(pollingTimeNode.InnerText);
                }

                XmlNode defaultClientNode = docConfigData.SelectSingleNode(strDefaultClient);
                if (defaultClientNode != null && defaultClientNode.HasChildNodes)
                {
                    // The client name is the text of the first child of DefaultClient, which
                    // CreateConfigurationFile writes as Name.
                    _defaultClient = defaultClientNode.ChildNodes[0].InnerText;
                }

                XmlNode clientUsageNode = docConfigData.SelectSingleNode(strClientUsage);
                if (clientUsageNode != null)
                {
                    // Only "1" selects annotating; any other value, or a missing node, means
                    // signing.
                    if (clientUsageNode.InnerText == "1")
                    {
                        _isSigning = false;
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

                XmlNode printOptionNode = docConfigData.SelectSingleNode(strPrintOption);
                if (printOptionNode != null)
                {
                    _printOption = printOptionNode.InnerText;
                }

                XmlNode operatorConfirmationNode = docConfigData.SelectSingleNode(strOperatorConfirmation);
                if (operatorConfirmationNode != null)
                {
                    // "1" shows the form with the show flag set, and "2" shows it with the flag
                    // cleared. Any other value, such as the "3" written by
                    // CreateConfigurationFile, sets the hide flag, so SignPDF pushes directly.
                    if (operatorConfirmationNode.InnerText == "1")
                    {
                        _showOperatorConfirmDialog = true;
                    }
                    else if (operatorConfirmationNode.InnerText == "2")
                    {
                        _showOperatorConfirmDialog = false;
                    }
                    else
                    {
                        _hideOperatorConfirmDialog = true;
                    }
                }
                else
                {
                    // A file without an Operator node gets a new one (print option "2",
                    // confirmation "1") inserted after FileNaming, and DocumentPrintOption and
                    // DisplayPrintDialog are removed from DocumentOptions. _printOption was read
                    // before this, so it stays unset for this run and nothing prints until the
                    // next start.
                    XmlNode operatorNode = docConfigData.CreateNode(XmlNodeType.Element, "Operator", null);
                    XmlElement printOptionElement = docConfigData.CreateElement("DocumentPrintOption");
                    printOptionElement.InnerText = "2";
                    XmlElement displayPrintDia = docConfigData.CreateElement("DisplayPrintDialog");
                    displayPrintDia.InnerText = "0";
                    XmlElement operatorConfirm = docConfigData.CreateElement("OperatorConfirmation");
                    operatorConfirm.InnerText = "1";
                    operatorNode.AppendChild(printOptionElement);
                    operatorNode.AppendChild(displayPrintDia);
                    operatorNode.AppendChild(operatorConfirm);
                    XmlNode filenaming = docConfigData.SelectSingleNode("pDocProInformation/FileNaming");
                    docConfigData.DocumentElement.InsertAfter(operatorNode, filenaming);
                    XmlElement printOptModified = (XmlElement)docConfigData.SelectSingleNode("pDocProInformation/DocumentOptions/DocumentPrintOption");
                    XmlElement dispPrintDiaModified = (XmlElement)docConfigData.SelectSingleNode("pDocProInformation/DocumentOptions/DisplayPrintDialog");
                    if (printOptModified != null)
                    {
                        printOptModified.ParentNode.RemoveChild(printOptModified);
                    }
                    if (dispPrintDiaModified != null)
                    {
                        dispPrintDiaModified.ParentNode.RemoveChild(dispPrintDiaModified);
                    }
                    docConfigData.Save(_configurationFilePath);
                }

                XmlNode appendDateTimeNode = docConfigData.SelectSingleNode(strAppendDateAndTime);
                if (appendDateTimeNode != null)
                {
                    if (appendDateTimeNode.InnerText == "1")
                    {
                        _appendDateTime = true;
                    }
                    else
                    {
                        _appendDateTime = false;
                    }
                }
                else
                {
                    // A missing AppendDateAndTime is added with "1" and saved, but _appendDateTime
                    // stays false for this run. Without a FileNaming node, AppendChild throws, and
                    // the catch ends loading here.
                    XmlNode fileNamingNode = docConfigData.SelectSingleNode("pDocProInformation/FileNaming");
                    XmlElement appendTimeNode = (XmlElement)docConfigData.SelectSingleNode("pDocProInformation/FileNaming/AppendDateAndTime");
                    if (appendTimeNode == null)
                    {
                        XmlElement appendTime = docConfigData.CreateElement("AppendDateAndTime");
                        appendTime.InnerText = "1";
                        fileNamingNode.AppendChild(appendTime);
                        docConfigData.Save(_configurationFilePath);
                    }
                }

                XmlNode stdDocNameNode = docConfigData.SelectSingleNode(strStdDocName);
                if (stdDocNameNode != null)
                {
                    _stdDocumentName = stdDocNameNode.InnerText;
                }
                XmlNode stdDocNameOptionNode = docConfigData.SelectSingleNode(strStdDocNameOption);
                if (stdDocNameOptionNode != null)
                {
                    // Only "1" keeps option "1"; every other text maps to "2".
                    if (stdDocNameOptionNode.InnerText == "1")
                    {
                        _standardDocNameOption = "1";
                    }
                    else
                    {
                        _standardDocNameOption = "2";
                    }
                }

                XmlNode addField = docConfigData.SelectSingleNode(strAddField);
                // A missing AddFields node is added after Operator, with insertion off and the
                // default definition folder.
                if (addField == null)
                {
                    XmlNode addSigField = docConfigData.CreateNode(XmlNodeType.Element, "AddFields", null);
                    XmlNode addSigFieldOpt = docConfigData.CreateElement("AddSignaturefields");
                    addSigFieldOpt.InnerText = "0";
                    XmlNode addSigFieldDefPath = docConfigData.CreateElement("FieldDefinitionFolderPath");
                    addSigFieldDefPath.InnerText = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\Field Definition Files";
                    addSigField.AppendChild(addSigFieldOpt);
                    addSigField.AppendChild(addSigFieldDefPath);
                    XmlNode operatorNode = docConfigData.SelectSingleNode("pDocProInformation/Operator");
                    docConfigData.DocumentElement.InsertAfter(addSigField, operatorNode);
                    docConfigData.Save(_configurationFilePath);
                }


                
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO ORIGINATOR :: LoadConfigurationData :: EXCEPTION:" + ex.Message);
                }

            }
        }

        /// <summary>
        /// Shows a modal message box with the product caption and an error or information icon. Any
        /// exception from showing it is swallowed, so callers carry on as if the user had closed
        /// it.
        /// </summary>
        private static void ShowMessage(string message, bool isError)
        {
            try
            {
                if (isError)
                    MessageBox.Show(message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }
        #endregion      

        /// <summary>
        /// Creates and starts the polling timer. File.Exists is false for a directory, so an input
        /// path that names a folder takes the first branch. The interval is _pollingTime seconds in
        /// milliseconds, e.g. 3 → 3000 ms, and AutoReset repeats it until OnPDFCopiedTimedEvent
        /// pauses it.
        /// </summary>
        private static void StartTimer()
        {
            try
            {
                if (!File.Exists(_inputFolderPath))
                {
                    _timerFileMonitor = new System.Timers.Timer(_pollingTime * 1000);
                    _timerFileMonitor.Elapsed += new ElapsedEventHandler(OnPDFCopiedTimedEvent);
                    _timerFileMonitor.AutoReset = true;
                    _timerFileMonitor.Enabled = false;
                    _timerFileMonitor.Start();
                }
                else
                {
                    _timerFileMonitor.Stop();
                    _timerFileMonitor.Dispose();
                }
            }
            catch (Exception e)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AUTO :: StartTimer :: EXCEPTION = " + e.Message);
                }
            }
        }
    }
}
