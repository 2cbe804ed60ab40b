/*
 * Sets up the administrator form that manages signing clients and the home screen. The constructor
 * fixes the storage, form, monitor, configuration and licence paths. The load handler then lays
 * out the controls, wires the context menus and reads the stored settings. When clients are
 * already listed, it starts a timer whose single tick asks the SigningClient SDK for each client's
 * status and writes it into the client list view. The context menus delete clients or home screen
 * images. Deleting a client removes it from the list view, the configuration XML and the encrypted
 * licence data, then rebuilds the client lists through UpdateExistingClients. Deleting an image
 * removes it from the configuration XML and the in-memory image lists that the browse handler also
 * maintains.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Configuration;
using System.Xml;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using Topaz.pDocProServerSDK;
using log4net;
using log4net.Config;



namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        /// <summary>
        /// Filled from GetIPAddress during load.
        /// </summary>
        string _ipAddress = string.Empty;
        /// <summary>
        /// Upper bound on rows in lstViewImages. The browse handler adds an image only while the
        /// count is below this value, so at most 10 images can be listed.
        /// </summary>
        int _maxImageCount = 10;
        /// <summary>
        /// Per-image limit in bytes, compared inclusively against FileInfo.Length when browsing
        /// (10485760 = 10 × 1024 × 1024).
        /// </summary>
        long _maxImageSize = 10485760;
        long _maxVideoSize = 209715200;
        uint _detectResetTimeout = 3000;
        uint _detectClientTimeout = 6000;
        /// <summary>
        /// Ink color chosen in btnInkColor_Click. It starts as blue until the user picks another.
        /// </summary>
        Color _inkBckColor = Color.Blue;

        /// <summary>
        /// Pairs keyed by client identifier. The client delete handler drops every pair whose key
        /// is one of the removed identifiers.
        /// </summary>
        List<KeyValuePair<string, string>> _list = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Full paths of images deleted through the image context menu. Browsing the same path
        /// again takes it back out of this list.
        /// </summary>
        List<string> _removedImagesList = new List<string>();

        /// <summary>
        /// Image paths added in this session. Load clears it, browsing appends to it, and the image
        /// delete handler prunes it.
        /// </summary>
        List<string> _lstImageItems = new List<string>();
        Dictionary<string, object> _pwds = new Dictionary<string, object>();

        /// <summary>
        /// Set in the constructor to the encrypted licence data file. The client delete handler
        /// decrypts this file, edits it and re-encrypts it in place.
        /// </summary>
        string _licenceKeyValidateFilePath = string.Empty;

        #region "Administrator initialization"
        /// <summary>
        /// Constructor - Initializing the form components and the default folder and file paths
        /// </summary>
        public frmAdministrator()
        {
            // InitializeComponent must run first so the controls exist before load touches them.
            // The storage folder is under the user's Personal folder and every other path is under
            // CommonApplicationData. Folder paths end with a backslash so file names can be
            // appended directly.
            InitializeComponent();
            _storagePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\pDoc Pro App Server\\";
            _selectionFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\";
            _inputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Monitor\\";
            _defaultDocPathforOriginator1 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\Sample Health History Form.pdf";
            _defaultDocPathforOriginator2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Standard Forms\\Sample Insurance Selection Form.pdf";
            _configurationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\ConfigurationData.xml";
            _licenceKeyValidateFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\LicenceKeyData.enc";
        }

        /// <summary>
        /// Blocks the calling thread for about one second, as ten sleeps of 100 ms.
        /// </summary>
        private void MethodToDoWork()
        {
            for (int i = 0; i < 10; i++)
            {                
                System.Threading.Thread.Sleep(100);
            }
        }
        
        private void MethodToUpdateControl()
        {
        }

        /// <summary>
        /// Administrator load event. Loads all the pDoc Client information, available clients,
        /// clients to close, default client, signProperties, watcherHotFolder location and session time out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAdministrator_Load(object sender, EventArgs e)
        {
            // Any exception here is only logged, and only when debug logging is on. The remaining
            // setup steps after the failing one are skipped, but the form still shows.
            try
            {
                this.Text = CAPTION;

                lblDefaultDocForDemo1.Text = DOC_ORG_LBL;
                chkDocFullPath.Text = DOC_FULLPATH;
                // The second originator document row is hidden. The document group is then shrunk
                // to 370 px, the full-path checkbox is placed 130 px above the group's bottom, and
                // the apply button moves up 60 px to close the gap.
                lblDefaultDocForDemo2.Visible = false;
                txtDefaultDocForDemo2.Visible = false;
                btnDefaultDocForDemo2.Visible = false;
                grpDocLocations.Height = 370;
                chkDocFullPath.Location = new Point(chkDocFullPath.Location.X, grpDocLocations.Height - 130);
                btnApplyDocumentOptions.Location = new Point(btnApplyDocumentOptions.Location.X, btnApplyDocumentOptions.Location.Y - 60);
                lblProductName.Text = FOLDER_NAME;

                linkpDocProSDKServer.Text = "pDoc Pro App Server User Manual";
                // The help links are restacked: the Windows link takes the Y of the hidden SDK
                // link, and the iOS and Android links go to fixed Y positions 100 and 130. The
                // help group then shrinks by 45 px.
                linkpDocProClientWindows.Location = new Point(linkpDocProClientWindows.Location.X, linkpDocServerSDK.Location.Y);
                linkpDocProClientIOS.Location = new Point(linkpDocProClientIOS.Location.X, 100);
                linkpDocProClientAndroid.Location = new Point(linkpDocProClientAndroid.Location.X, 130);                
                linkpDocServerSDK.Visible = false;
                grpHelp.Height = grpHelp.Height - 45;
                // The two monitoring radio buttons, the polling selector and its seconds label all
                // move up by the same 50 px, so they keep their alignment with one another.
                rdbAutomaticMonitoring.Location = new Point(rdbAutomaticMonitoring.Location.X, rdbAutomaticMonitoring.Location.Y - 50);
                rdbPolling.Location = new Point(rdbPolling.Location.X, rdbPolling.Location.Y - 50);
                pollingNumericDropDown.Location = new Point(pollingNumericDropDown.Location.X, pollingNumericDropDown.Location.Y - 50);
                lblSeconds.Location = new Point(lblSeconds.Location.X, lblSeconds.Location.Y - 50);


                _lstImageItems.Clear();

                _ipAddress = GetIPAddress();
                // Controls that act on one selected client start disabled. The client delete
                // handler re-enables them when it reselects a row.
                btnUpdateClient.Enabled = false;
                txtSessionTimeout.Enabled = false;
                chkCheckForExtDevice.Enabled = false;
                // "None" is always the first entry of cmbDefaultClient. The delete handler relies
                // on this by searching for the previous default from index 1.
                cmbDefaultClient.Items.Add("None");
                cmbDefaultClient.SelectedIndex = 0;
                _clientCount = 0;
                btnClear.Enabled = false;
                // Three context menus are built here and shown from the mouse click handlers. The
                // client and image menus share contextMnuStrip_clicked, which tells them apart by
                // comparing the clicked item with the stored _deleteClient and _deleteImage items.
                _contextMnuStrip = new ContextMenuStrip();
                _contextImageMnuStrip = new ContextMenuStrip();
                _contextUniqueIdentifierMnuStrip = new ContextMenuStrip();
                _deleteClient = _contextMnuStrip.Items.Add("Delete Client");
                _contextMnuStrip.ItemClicked += new ToolStripItemClickedEventHandler(contextMnuStrip_clicked);
                _deleteImage = _contextImageMnuStrip.Items.Add("Delete Image(s)");
                _contextImageMnuStrip.ItemClicked += new ToolStripItemClickedEventHandler(contextMnuStrip_clicked);

                _deleteUniqueIdentifier = _contextUniqueIdentifierMnuStrip.Items.Add("Delete");
                _contextUniqueIdentifierMnuStrip.ItemClicked += new ToolStripItemClickedEventHandler(_contextUniqueIdentifierMnuStrip_ItemClicked);
                // Same folder as _storagePath, with a trailing backslash. Because it is non-empty,
                // btnApplySystemInfo is enabled further down unless a later load step clears it.
                txtSaveFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\pDoc Pro App Server\\";
                cmbSignPosition.SelectedIndex = 2;
                chkOriginatorClientUsage.Focus();
                
                // These loads run before the checks below, so the confirmation checkbox state and
                // the lstClients count read afterwards reflect whatever they loaded.
                LoadConfigurationData();                
                LoadSignatureCaptureData();
                LoadAboutTabDetails();

                if (chkConfirmationMsg.Checked)
                {
                    txtConfirmationMsg.Enabled = true;
                }
                else
                {
                    txtConfirmationMsg.Enabled = false;
                }

                // When clients are listed, the detect, add and update buttons stay disabled while
                // a 200 ms timer is started. The timer fires after load returns, so the form can
                // appear before its first tick runs the blocking status query and re-enables those
                // buttons.
                if (lstClients.Items.Count > 0)
                {
                    btnSetUpHomeScreen.Enabled = true;
                    btnTerminateHomeScreen.Enabled = true;
                    btnGetClientStatus.Enabled = true;
                    btnDetectpDocClients.Enabled = false;
                    btnAddNewpDocProClient.Enabled = false;
                    btnUpdateClient.Enabled = false;
                    refreshTimer.Interval = 200;
                    refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
                    refreshTimer.Start();                    
                }
                else
                {
                    btnTerminateHomeScreen.Enabled = false;
                    btnSetUpHomeScreen.Enabled = false;
                    btnGetClientStatus.Enabled = false;
                }
                if (!string.IsNullOrEmpty(txtSaveFolder.Text.Trim()))
                {
                    btnApplySystemInfo.Enabled = true;
                }
                else
                {
                    btnApplySystemInfo.Enabled = false;
                }
                // Remembers the default client selected after loading, so later changes can be
                // compared against it.
                _prevSelDefaultClient = cmbDefaultClient.SelectedItem.ToString();

                PopulatePDFUniqueIdentifiers();
                // With OwnerDraw set, the list view's items are painted by its draw event handlers
                // rather than by the control itself.
                lstFielddefPairs.OwnerDraw = true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: Administrator_Load :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the status query once for the listed clients and shows a wait form while it works.
        /// </summary>
        void refreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so the query runs only once even though it blocks the
                // UI thread. Refresh forces the wait form to paint before
                // DetectAndUnDetectClientStatus runs synchronously on that same thread.
                refreshTimer.Stop();
                _frmSearchClient = new frmSearchClient();
                _frmSearchClient._waitCaption = "Please wait while pDoc Pro App Administrator queries the status of each client.";
                _frmSearchClient.BringToFront();
                _frmSearchClient.Show();
                _frmSearchClient.Refresh();
                DetectAndUnDetectClientStatus();
                _frmSearchClient.Close();
                // The buttons that load disabled are re-enabled only after the query and the wait
                // form have finished.
                btnDetectpDocClients.Enabled = true;
                btnAddNewpDocProClient.Enabled = true;
                btnUpdateClient.Enabled = true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("refreshTimer_Tick :: EXCEPTION =" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Date        :   03/03/2016
        /// Ticket      :   #pdoc500-1213
        /// Description :   Discovering and undiscovering Clients before loading ClientInfo[]
        /// </summary>
        private void DetectAndUnDetectClientStatus()
        {
            try
            {
                // The same authentication ID is passed to every SDK call below.
                string authenticationID = GetAuthenticationID();
                SigningClient signingClient = new SigningClient();
                // The handler is attached before DiscoverManualClients so that any
                // clientDiscovered events raised during that call reach it.
                signingClient.clientDiscovered += signClient_clientDiscovered;
                signingClient.DiscoverManualClients();

                ClientInfo[] lstClientInfo = signingClient.GetListOfClients(authenticationID, false);

                foreach (ClientInfo clientInfo in lstClientInfo)
                {
                    // The configuration file is loaded again for each client, so every check reads
                    // the file as it is on disk at that moment.
                    XDocument xDoc = XDocument.Load(_configurationFilePath);

                    // Matches Client elements whose Name equals the client identifier and whose
                    // UnDetectedClient element parses as true. A missing UnDetectedClient element
                    // counts as false. Text that Convert.ToBoolean cannot parse throws and ends
                    // the whole loop in the outer catch.
                    var undetectedClients = from client in xDoc.Descendants("Client")
                                where client.Element("Name").Value == clientInfo.ClientIdentifier 
                               && client.Element("UnDetectedClient") != null &&
                               Convert.ToBoolean(client.Element("UnDetectedClient").Value)
                                select client;

                    // For a client marked undetected, a NotAvailable result is shown as "Manual"
                    // and any other status is shown as returned. A detected client always shows
                    // the returned status.
                    if (undetectedClients.Count() > 0)  //client is undetected client
                    {
                        // SelectClient must come before GetClientStatus, because the status query
                        // is made for the selected client.
                        signingClient.SelectClient(clientInfo);
                        ClientStatus status = signingClient.GetClientStatus(authenticationID);
                        if (status == ClientStatus.NotAvailable)  //dont change status
                        {
                            UpdateClientStatus("Manual", clientInfo.ClientIdentifier);
                        }
                        else
                        {
                            UpdateClientStatus(Convert.ToString(status), clientInfo.ClientIdentifier);
                        }
                    }
                    else
                    {
                        signingClient.SelectClient(clientInfo);
                        ClientStatus status = signingClient.GetClientStatus(authenticationID);
                        UpdateClientStatus(Convert.ToString(status), clientInfo.ClientIdentifier);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("UnDetectAndDetectClients :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Date        :   03/03/2016
        /// Ticket      :   #pdoc500-1213
        /// Description :   Updating retrieved client status to list view
        /// </summary>
        /// <param name="status"></param>
        /// <param name="clientIdentifier"></param>
        private void UpdateClientStatus(string status, string clientIdentifier)
        {
            try
            {
                // The status text is written into the list view's second column.
                int colIndex = lstvwSignClients.Columns[1].Index;

                foreach (ListViewItem item in lstvwSignClients.Items)
                {
                    // Each row's text is reduced by GetClientName before it is compared with the
                    // identifier. Only the first matching row is updated, because the loop breaks
                    // on a match.
                    string name = GetClientName(item.Text);

                    if (name == clientIdentifier)
                    {
                        // Only the display text changes here. For example,
                        // ClientStatus.NotAvailable converts to "NotAvailable" and is shown as
                        // "Not Available".
                        if (status == "NotAvailable")
                        {
                            status = "Not Available";
                        }
                        item.SubItems[colIndex].Text = status;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("UpdateClientStatus :: EXCEPTION =" + ex.Message);
                }
            }
             
        }

        /// <summary>
        /// Deletes the selected PDF unique identifiers from the list view and from the identifiers
        /// XML file, after the user confirms with Yes.
        /// </summary>
        void _contextUniqueIdentifierMnuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem == _deleteUniqueIdentifier)
                {
                    // The client context menu is hidden before the confirmation box opens.
                    _contextMnuStrip.Visible = false;
                    List<string> deleteUniqueIdentifiers = new List<string>();

                    DialogResult result = MessageBox.Show(MSG_REMOVE_PDFIDENTIFIER, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (ListViewItem item in lstFielddefPairs.SelectedItems)
                        {
                            // Every selected identifier is then looked up in the file.
                            deleteUniqueIdentifiers.Add(item.Text);
                            lstFielddefPairs.Items.Remove(item);
                        }

                        // If the identifiers file does not exist, only the list view rows are
                        // removed.
                        string uniqueIdentifiersFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\pDocUniqueIdentifiers.xml";
                        if (File.Exists(uniqueIdentifiersFilePath))
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.Load(uniqueIdentifiersFilePath);
                            // Each identifier is compared with the trimmed text of the
                            // PDFUniqueIdentifier elements. On a match, the element's parent is
                            // removed from its own parent, so the whole entry that holds the
                            // identifier is deleted. Only the first match is removed for each
                            // identifier.
                            XmlNodeList nodeList = xDoc.GetElementsByTagName("PDFUniqueIdentifier");
                            foreach (string deleteUniqueIdentifier in deleteUniqueIdentifiers)
                            {
                                foreach (XmlNode node in nodeList)
                                {
                                    if (node.InnerText.Trim() == deleteUniqueIdentifier)
                                    {
                                        node.ParentNode.ParentNode.RemoveChild(node.ParentNode);
                                        break;
                                    }
                                }
                            }
                            // The file is saved once, after all removals.
                            xDoc.Save(uniqueIdentifiersFilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Context menu strip clicked :: EXCEPTION = " + ex.Message);
                }
            }
        }
        #endregion


        #region "Client Configuration"

        /// <summary>
        /// A right click opens the client menu only when it lands inside the focused row's bounds.
        /// </summary>
        private void lstvwSignClients_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (lstvwSignClients.FocusedItem.Bounds.Contains(e.Location))
                {
                    _contextMnuStrip.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Handles the context menus of the client list and the home screen image list:
        /// deletes the selected client or the selected images.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void contextMnuStrip_clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Client deletion runs in a fixed order: confirm, resolve the identifier and port,
                // refuse if the client is busy, remove the rows, edit the configuration file, edit
                // the licence data, then rebuild the client lists.
                if (e.ClickedItem == _deleteClient)
                {
                    _contextMnuStrip.Visible = false;
                    DialogResult result = MessageBox.Show(MSG_DELETE_CLIENT, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        string clientName = string.Empty;
                        // The identifiers of every row removed from the view below, so that each
                        // of them also leaves the files.
                        List<string> clientNames = new List<string>();
                        // This pass leaves clientName set to the identifier of the last selected
                        // row. The identifier is the text after the last "(" up to the following
                        // ")", trimmed; for example, "Front Desk (Desk01)" gives "Desk01". A row
                        // with no parentheses gives its whole text.
                        foreach (ListViewItem item in lstvwSignClients.SelectedItems)
                        {
                            clientName = item.Text.Split('(').Last();
                            if (clientName.Contains(")"))
                            {
                                clientName = clientName.Substring(0, clientName.IndexOf(")")).Trim();
                            }
                        }

                        // If no authentication ID is found, the handler returns before anything is
                        // removed.
                        string authenticationID = GetAuthenticationID();
                        if (string.IsNullOrEmpty(authenticationID))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ADMINISTRATOR :: DeleteClient :: Unable to retrieve AuthenticationID from the registry.");
                            }
                            return;
                        }

                        // The port is looked up by the identifier. When none is found, the
                        // selected rows are removed and their identifiers collected right away,
                        // and the status check below runs without a port.
                        string portNumber = GetPortNumber(clientName);
                        if (string.IsNullOrEmpty(portNumber))
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ADMINISTRATOR :: DeleteClient :: Unable to retrieve the port number from the config file.");
                            }
                            foreach (ListViewItem item in lstvwSignClients.SelectedItems)
                            {
                                clientName = item.Text.Split('(').Last();
                                if (clientName.Contains(")"))
                                {
                                    clientName = clientName.Substring(0, clientName.IndexOf(")")).Trim();
                                }
                                clientNames.Add(clientName);
                                lstvwSignClients.Items.Remove(item);
                                lstvwSignClients.Refresh();
                            }
                        }

                        // The status check targets only the client named by clientName. The port
                        // is set only when the lookup returned one.
                        ClientInfo clientInfo = new ClientInfo();
                        clientInfo.ClientIdentifier = clientName;
                        if (!string.IsNullOrEmpty(portNumber))
                        {
                            clientInfo.PortNumber = int.Parse(portNumber);
                        }

                        SigningClient signingClient = new SigningClient();
                        signingClient.SelectClient(clientInfo);
                        ClientStatus status = signingClient.GetClientStatus(authenticationID);
                        // A busy client stops the deletion before the rows in this pass and the
                        // file entries are removed.
                        if (status == ClientStatus.Busy)
                        {
                            ShowMessage(MSG_CLIENT_RUNNING, false);
                            return;
                        }

                        // Every selected row is removed here, and its identifier is added to
                        // clientNames for the file edits below.
                        foreach (ListViewItem item in lstvwSignClients.SelectedItems)
                        {
                            clientName = item.Text.Split('(').Last();
                            if (clientName.Contains(")"))
                            {
                                clientName = clientName.Substring(0, clientName.IndexOf(")")).Trim();
                            }
                            clientNames.Add(clientName);
                            lstvwSignClients.Items.Remove(item);
                            lstvwSignClients.Refresh();
                        }

                        // The current default is saved before the combo box is cleared, so it can
                        // be selected again after the lists are rebuilt.
                        string prevDefaultClient = cmbDefaultClient.SelectedItem.ToString();

                        if (!string.IsNullOrEmpty(clientName))
                        {
                            XmlDocument configDoc = new XmlDocument();
                            configDoc.Load(_configurationFilePath);

                            //Remove the client from the clients list.
                            XmlNode clientsNode = configDoc.SelectSingleNode("pDocProInformation/System/Clients");
                            if (clientsNode != null && clientsNode.HasChildNodes)
                            {
                                // The first child of each client element is taken as its name.
                                // Every client removed from the view is removed, and the client
                                // count is decremented for each.
                                for (int count = 0; count < clientsNode.ChildNodes.Count; count++)
                                {
                                    // Removing a node shifts the following siblings left in the
                                    // live ChildNodes list. Decrementing count makes the next pass
                                    // read the node that moved into the freed slot; for example,
                                    // after removing index 1, the next sibling is read at index 1.
                                    XmlNode clientNode = clientsNode.ChildNodes[count];
                                    if (clientNode != null && clientNode.HasChildNodes)
                                    {
                                        XmlNode nameNode = clientNode.ChildNodes[0];
                                        if (nameNode != null && clientNames.Contains(nameNode.InnerText.Trim()))
                                        {
                                            clientsNode.RemoveChild(clientNode);
                                            _clientCount--;
                                            count--;
                                        }
                                    }
                                }
                            }

                            //Remove the client if it is the default client.
                            XmlNode defaultClientNode = configDoc.SelectSingleNode("pDocProInformation/System/DefaultClient");
                            if (defaultClientNode != null && defaultClientNode.HasChildNodes)
                            {
                                XmlNode defaultNameNode = defaultClientNode.ChildNodes[0];
                                // XmlNodeList returns null for an index past its end, so the
                                // second child is null when DefaultClient has only one child. That
                                // case is guarded below.
                                XmlNode defaultSecondNode = defaultClientNode.ChildNodes[1];
                                // The default client entry is emptied only when its name matches a
                                // removed client. The DefaultClient element itself stays in the file.
                                if (defaultNameNode != null && clientNames.Contains(defaultNameNode.InnerText.Trim()))
                                {
                                    defaultClientNode.RemoveChild(defaultNameNode);
                                    if (defaultSecondNode != null)
                                    {
                                        defaultClientNode.RemoveChild(defaultSecondNode);
                                    }
                                }
                            }

                            // The configuration is saved before the licence data is touched, so a
                            // failure in the licence step leaves the configuration change in
                            // place.
                            configDoc.Save(_configurationFilePath);

                            //Remove the client from the licence data.
                            if (File.Exists(_licenceKeyValidateFilePath))
                            {
                                // The licence data is decrypted, and every Client element whose
                                // IPAddress text equals one of the removed identifiers is dropped.
                                ValidateLicenseKey validate = new ValidateLicenseKey();
                                string encryptedData = File.ReadAllText(_licenceKeyValidateFilePath);
                                string decryptedData = validate.DecryptData(encryptedData, true);
                                XDocument licenceDoc = XDocument.Parse(decryptedData);

                                licenceDoc.Descendants("Client")
                                    .Where(client => clientNames.Contains(client.Element("IPAddress").Value))
                                    .Remove();

                                // Re-encryption goes through a plain XML file beside the licence
                                // file: it is saved, read back, encrypted and written to the .enc
                                // path, which is the original file, and then the XML file is
                                // deleted.
                                string xmlFilePath = Path.ChangeExtension(_licenceKeyValidateFilePath, "xml");
                                licenceDoc.Save(xmlFilePath);
                                string xmlContent = File.ReadAllText(xmlFilePath);
                                string encrypted = validate.EncryptData(xmlContent, true);
                                string encryptedFilePath = Path.ChangeExtension(_licenceKeyValidateFilePath, "enc");
                                File.WriteAllText(encryptedFilePath, encrypted);
                                File.Delete(xmlFilePath);
                            }

                            // The three client controls are cleared, and "None" is restored as
                            // entry 0 before UpdateExistingClients refills them.
                            lstClients.Items.Clear();
                            cmbDefaultClient.Items.Clear();
                            cmbDefaultClient.Items.Add("None");
                            cmbDefaultClient.SelectedIndex = 0;
                            lstTerminateClients.Items.Clear();

                            for (int i = 0; i < _list.Count; i++)
                            {
                                if (clientNames.Contains(_list[i].Key))
                                {
                                    _list.RemoveAt(i);
                                }
                            }

                            // The lists are refilled from the SDK, so the removed clients appear
                            // again only if the SDK still reports them.
                            UpdateExistingClients();

                            if (cmbDefaultClient.Items.Count > 0)
                            {
                                // The search starts at index 1 to skip "None", so combo box entry
                                // index is list view row index - 1, which assumes both controls
                                // list the clients in the same order.
                                for (int index = 1; index < cmbDefaultClient.Items.Count; index++)
                                {
                                    string defaultClient = cmbDefaultClient.Items[index].ToString();
                                    if (defaultClient == prevDefaultClient)
                                    {
                                        cmbDefaultClient.SelectedIndex = index;
                                        lstvwSignClients.Items[index - 1].Focused = true;
                                        lstvwSignClients.Items[index - 1].Selected = true;
                                        btnUpdateClient.Enabled = true;
                                        txtSessionTimeout.Enabled = true;
                                        chkCheckForExtDevice.Enabled = true;
                                        break;
                                    }

                                    // These lines run for each entry that does not match. If no
                                    // entry matches the previous default, they leave "None"
                                    // selected and the first list view row selected.
                                    cmbDefaultClient.SelectedIndex = 0;
                                    lstvwSignClients.Items[0].Focused = true;
                                    lstvwSignClients.Items[0].Selected = true;
                                    btnUpdateClient.Enabled = true;
                                    txtSessionTimeout.Enabled = true;
                                    chkCheckForExtDevice.Enabled = true;
                                }
                            }

                            // Runs after the selection above has been restored.
                            UpdateDefaultClient();
                        }

                        // The status and terminate buttons follow whether any clients remain in
                        // lstClients.
                        if (lstClients.Items.Count > 0)
                        {
                            btnGetClientStatus.Enabled = true;
                            btnTerminateHomeScreen.Enabled = true;
                        }
                        else
                        {
                            btnGetClientStatus.Enabled = false;
                            btnTerminateHomeScreen.Enabled = false;
                        }
                    }
                }

                if (e.ClickedItem == _deleteImage)
                {
                    // For each selected image, the configuration is reloaded, the Images child
                    // whose trimmed text equals the row's path is removed, and the file is saved
                    // after each removal. The row is then removed, its path is recorded in
                    // _removedImagesList, and it is taken out of _lstImageItems.
                    _contextImageMnuStrip.Visible = false;
                    DialogResult result = MessageBox.Show(MSG_DELETE_IMAGE, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        string imageName = string.Empty;
                        foreach (ListViewItem item in lstViewImages.SelectedItems)
                        {
                            imageName = item.Text;

                            XmlDocument configDoc = new XmlDocument();
                            configDoc.Load(_configurationFilePath);
                            XmlNode imagesNode = configDoc.SelectSingleNode("pDocProInformation/HomeScreen/Images");
                            if (imagesNode != null && imagesNode.HasChildNodes)
                            {
                                for (int count = 0; count < imagesNode.ChildNodes.Count; count++)
                                {
                                    XmlNode imageNode = imagesNode.ChildNodes[count];
                                    if (imageNode != null && imageNode.InnerText.Trim() == imageName)
                                    {
                                        imagesNode.RemoveChild(imageNode);
                                        configDoc.Save(_configurationFilePath);
                                    }
                                }
                            }

                            lstViewImages.Items.Remove(item);
                            _removedImagesList.Add(imageName);
                            if (_lstImageItems.Contains(imageName))
                            {
                                _lstImageItems.Remove(imageName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: contextMnuStrip_clicked :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reloads the detected clients into the client lists and the default client selection.
        /// </summary>
        private void UpdateExistingClients()
        {
            // Fills lstTerminateClients, lstClients and cmbDefaultClient with the same entries in
            // the same order. The delete handler depends on that order.
            try
            {
                string authenticationID = GetAuthenticationID();
                if (string.IsNullOrEmpty(authenticationID))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: UpdateExistingClients :: Unable to retrieve AuthenticationID from the registry.");
                    }
                    return;
                }

                SigningClient signingClient = new SigningClient();
                // Clients flagged UndetectedClient are skipped. If the SDK returns null, nothing
                // is added.
                ClientInfo[] clients = signingClient.GetListOfClients(authenticationID, true);
                if (clients != null)
                {
                    foreach (ClientInfo client in clients)
                    {
                        if (!client.UndetectedClient)
                        {
                            if (!string.IsNullOrEmpty(client.FriendlyName))
                            {
                                // The "FriendlyName (Identifier)" form is what the delete handler
                                // parses back; for example, "Front Desk (Desk01)" yields "Desk01".
                                // A client without a friendly name is listed by its identifier
                                // alone.
                                string displayName = client.FriendlyName + " (" + client.ClientIdentifier + ")";
                                lstTerminateClients.Items.Add(displayName);
                                lstClients.Items.Add(displayName);
                                cmbDefaultClient.Items.Add(displayName);
                            }
                            else
                            {
                                lstTerminateClients.Items.Add(client.ClientIdentifier);
                                lstClients.Items.Add(client.ClientIdentifier);
                                cmbDefaultClient.Items.Add(client.ClientIdentifier);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: UpdateExistingClients :: EXCEPTION =" + ex.Message);
                }
            }
        }
        #endregion "Client Configuration"


        #region "Configuration Tab"
        private void btnBrowseSaveFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // A backslash is appended so the selected folder has the same form as the default
                // save folder. Cancelling keeps the current text, and the Apply button is enabled
                // whenever the text is non-empty.
                FolderBrowserDialog fBrowserDialog = new FolderBrowserDialog();
                DialogResult result = fBrowserDialog.ShowDialog();
        if (result == System.Windows.Forms.DialogResult.OK)
        {
            txtSaveFolder.Text = fBrowserDialog.SelectedPath + "\\";
        }

        if (!string.IsNullOrEmpty(txtSaveFolder.Text.Trim()))
        {
            btnApplySystemInfo.Enabled = true;
        }
        else
        {
            btnApplySystemInfo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnBrowseSaveFolder_Click :: EXCEPTION = " + ex.Message);
                }
            }
        }

        #endregion "Configuration Tab"



        private void btnInkColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling the dialog keeps the previous ink color. Choosing OK updates both the
                // field and the preview label.
                ColorDialog colDialog = new ColorDialog();
                DialogResult result = colDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _inkBckColor = colDialog.Color;
                    lblSignInkColor.BackColor = colDialog.Color;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnInkColor_Click :: EXCEPTION = " + ex.Message);
                }
            }
        }


        #region "HomeScreen Tab"
        private void txtImagesTimeInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace are allowed. Every other non-digit key is
            // swallowed, so typing adds only digits.
            if (Char.IsControl(e.KeyChar))
                return;

            if (!Char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        private void btnBrowseImages_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog's result is not checked. A cancelled dialog leaves FileName empty,
                // and nothing is added in that case.
                OpenFileDialog oFileDialog = new OpenFileDialog();
                oFileDialog.Filter = "Images (*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG;*.TIF;*.TIFF)|*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG;*.TIF;*.TIFF";
                oFileDialog.Title = "Select an Image file";
                oFileDialog.InitialDirectory = Application.StartupPath + "\\Images";
                oFileDialog.ShowDialog();
                if (!string.IsNullOrEmpty(oFileDialog.FileName))
                {
                    // The image is added only when fewer than _maxImageCount rows exist. For
                    // example, with a limit of 10, a ninth row allows one more image, but a tenth
                    // row triggers the count-exceeded message.
                    if (lstViewImages.Items.Count < _maxImageCount)
                    {
                        // A duplicate is an exact string match with a path already in the list.
                        for (int count = 0; count < lstViewImages.Items.Count; count++)
                        {
                            if (oFileDialog.FileName == lstViewImages.Items[count].Text)
                            {
                                ShowMessage(MSG_IMAGE_FILE_EXISTS, true);
                                return;
                            }
                        }

                        FileInfo fileInfo = new FileInfo(oFileDialog.FileName);

                        // A file exactly at the byte limit is accepted.
                        if (fileInfo.Length <= _maxImageSize)
                        {
                            // _imagesSize keeps a running total of the sizes of accepted images.
                            _imagesSize = _imagesSize + fileInfo.Length;

                            if (_removedImagesList.Count > 0)
                            {
                                // The path is taken off the removed list, because the image is
                                // being listed again.
                                for (int i = 0; i < _removedImagesList.Count; i++)
                                {
                                    if (_removedImagesList[i] == oFileDialog.FileName)
                                    {
                                        _removedImagesList.RemoveAt(i);
                                    }
                                }
                            }

                            _lstImageItems.Add(oFileDialog.FileName);
                            lstViewImages.FullRowSelect = true;
                            lstViewImages.Items.Add(oFileDialog.FileName);
                            // The columns are sized to their content first and then to their
                            // headers, so the header pass sets the final widths.
                            lstViewImages.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            lstViewImages.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        }
                        else
                        {
                            ShowMessage(MSG_IMAGE_FILE_SIZE_EXCEED, true);
                            return;
                        }
                    }
                    else
                    {
                        ShowMessage(MSG_IMAGE_FILES_COUNT_EXCEED, true);
                        return;
                    }
                }    
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnBrowseImages_Click :: EXCEPTION = " + ex.Message);
                }
            }
        }

        #endregion "HomeScreen Tab"

        /// <summary>
        /// Choosing the info screen disables the image list, and leaving that option enables it
        /// again.
        /// </summary>
        private void rdoInfoScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoInfoScreen.Checked)
            {
                lstViewImages.Enabled = false;
            }
            else
            {
                lstViewImages.Enabled = true;
            }
        }

        /// <summary>
        /// Choosing the video screen enables the video path, the browse button and the player bar
        /// option, and disables the image list. Leaving that option reverses all four.
        /// </summary>
        private void rdoVideoScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoVideoScreen.Checked)
            {
                lstViewImages.Enabled = false;
                btnBrowseVideo.Enabled = true;
                txtVideoPath.Enabled = true;
                chkDisplayVideoPlayerBar.Enabled = true;
            }
            else
            {
                lstViewImages.Enabled = true;
                txtVideoPath.Enabled = false;
                btnBrowseVideo.Enabled = false;
                chkDisplayVideoPlayerBar.Enabled = false;
            }
        }

        /// <summary>
        /// The image interval box and the image browse button are enabled only while the image
        /// screen option is chosen.
        /// </summary>
        private void rdoImageScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoImageScreen.Checked)
            {
                txtImagesTimeInterval.Enabled = true;
                btnBrowseImages.Enabled = true;
            }
            else
            {
                txtImagesTimeInterval.Enabled = false;
                btnBrowseImages.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same right-click rule as the client list: the image menu opens only when the
        /// click lands inside the focused row's bounds.
        /// </summary>
        private void lstViewImages_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (lstViewImages.FocusedItem.Bounds.Contains(e.Location))
                {
                    _contextImageMnuStrip.Show(Cursor.Position);
                }
            }

        }        
    }
}
