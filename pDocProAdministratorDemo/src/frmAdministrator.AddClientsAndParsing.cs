/*
 * Adds or updates a signing client in the grid, the three client lists and the XML configuration
 * file, and reads sections of that file into name-to-text dictionaries. Each method reloads the
 * file from _configurationFilePath and saves its edits straight back, so the file on disk is the
 * state they share. Client labels have the form "friendly (id)", or the bare id, and the id is
 * recovered by taking the text after the last '(' up to the next ')'. Editing a Client element
 * relies on its children being in the order Name, FriendlyName, PortNumber, the order in which a
 * new element is written. The other parsers copy a section's child elements by name, and some
 * first write a default element when one is missing.
 */
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Topaz.pDocProServerSDK;

namespace pDocProAdministratorDemo
{
	public partial class frmAdministrator : Form
	{
        /// <summary>
        /// This method is used to add new client to the user interface and clients collection.
        /// </summary>
        private bool AddClients(string clientIdentifier, int portNumber, string friendlyName, string deviceType, string strCDKey, int signingSessionTimeOut, bool checkForSignaturePad)
		{
			// flag is false on every early return and on an exception, and becomes true only when
			// the try block reaches its end.
			bool flag;
            ListViewItem listItem = new ListViewItem();
            cmbDefaultClient.Refresh();
            
            if (log.IsDebugEnabled)
            {
                log.Debug("ADMINISTRATOR :: In AddClients");
            }

			try
			{
				flag = false;


				// found records that an existing flagged entry was taken over; it stops a second
				// Client element with the same Name from being appended further down.
				bool found = false;
				// iresult receives the license result by ref. 1 lets the add go ahead, 2 removes
				// the client, and it stays 0 when deviceType is neither 1 nor 2.
				int iresult = 0;
				// The client's label in the grid and the three lists: "friendly (id)", or the bare
				// id when there is no friendly name.
				string clientLabel = string.IsNullOrEmpty(friendlyName) ? clientIdentifier : friendlyName + " (" + clientIdentifier + ")";


                // doc is the snapshot used by the three queries below and by the friendly-name
                // check in the relabel step. The later edits reload the file separately, so
                // changes saved through one object are not seen by the other.
                XDocument doc = XDocument.Load(_configurationFilePath);

				// The queries are lazy and run again on each Count() or foreach. A Client without
				// a Name child throws NullReferenceException, and flag text other than true or
				// false makes Convert.ToBoolean throw FormatException; both end in the catch.
				var clientsFound = from c in doc.Descendants("Client")
								   where c.Element("Name").Value == clientIdentifier && c.Element("UnDetectedClient") != null && Convert.ToBoolean(c.Element("UnDetectedClient").Value) == true
								   select c;

				var clientNotFound = from c in doc.Descendants("Client")
					                 where c.Element("Name").Value == clientIdentifier && c.Element("UnDetectedClient") != null && Convert.ToBoolean(c.Element("UnDetectedClient").Value) == true
					                 select c;

                // This matches every Client with this Name whatever its flag. If any exists, no
                // new Client element is appended at the end.
                IEnumerable<XElement> emptyClientNameFound = from c in doc.Descendants("Client")
                                                            where c.Element("Name").Value == clientIdentifier
                                                             select c;
                
                
                // A flagged entry is taken over: the flag is dropped, the port is replaced, and
                // the friendly name is overwritten only when a new one is given.
                if (clientsFound.Count() > 0)
				{
					found = true;
                    foreach (XElement client in clientsFound)
					{
						// Once the flag is removed, later calls no longer match this entry as
						// flagged.
						client.Element("UnDetectedClient").Remove();
                        if (!string.IsNullOrEmpty(friendlyName))
                        {
                            // A flagged Client with no FriendlyName child throws
                            // NullReferenceException here, so the method shows the message and
                            // returns false.
                            client.Element("FriendlyName").Value = friendlyName;
                        }

						client.Element("PortNumber").Value = portNumber.ToString();
					}
					// The file is saved before the SDK calls below, so these edits stay on disk
					// even if one of those calls throws.
					doc.Save(_configurationFilePath);

					// Each row is matched against the clients the SDK reports. An External status
					// is shown as "Manual" in column 1 of the added client's row, and any other
					// status goes through UpdateClientStatus.
					foreach (ListViewItem item in this.lstvwSignClients.Items)
					{
						// For every grid row, the authentication ID and the client list are
						// fetched again. Each reported client is selected before GetClientStatus
						// is called for the one whose identifier matches.
						string authenticationID = GetAuthenticationID();
						SigningClient sc = new SigningClient();
						ClientInfo[] cInfo = sc.GetListOfClients(authenticationID, false);
						foreach (ClientInfo info in cInfo)
						{
							sc.SelectClient(info);
							if (clientIdentifier == info.ClientIdentifier)
							{
								ClientStatus status = sc.GetClientStatus(authenticationID);
								if (status == ClientStatus.External)
								{
									// Only the row whose name, as returned by GetClientName,
									// equals the id gets "Manual".
									if (GetClientName(item.Text) == clientIdentifier)
									{
										item.SubItems[1].Text = "Manual";
									}
								}
								else
								{
									UpdateClientStatus(status.ToString(), info.ClientIdentifier);
								}
							}
						}
					}
				}
				else if (clientNotFound.Count() > 0)
				{
					return false;
				}

				if (_resetTimer != null)
					_resetTimer.Dispose();

                // For a null deviceType, Convert.ToInt32 returns 0, so the license check is
                // skipped and the null test below lets the add through. An empty or non-numeric
                // string throws FormatException and ends in the catch.
                if (Convert.ToInt32(deviceType) == 1 || Convert.ToInt32(deviceType) == 2)
                {
                    // The key is upper-cased before it is compared with the three fixed keys,
                    // which are let through with iresult set to 1. A null key throws here.
                    strCDKey = strCDKey.ToUpper();
                    if (strCDKey != TRIAL_PERIOD_KEY_ANDROID && strCDKey != FULLADDITION_KEY_ANDROID && strCDKey != FULLADDITION_KEY_IOS)
                    {
                        LicenseKeyInfo _licenseKeyInfo = new LicenseKeyInfo();
                        // The trial period is read from the key itself and passed, with the id and
                        // the key, to CreateAndValidateLicenseKeyDataFile, which reports its
                        // result through iresult.
                        int licenceTrialPeriod = _licenseKeyInfo.ExtractTrialPeriod(strCDKey);

                        Topaz.pDocProServerSDK.ValidateLicenseKey _validateLicenseKey = new Topaz.pDocProServerSDK.ValidateLicenseKey();
                        _validateLicenseKey.CreateAndValidateLicenseKeyDataFile(clientIdentifier, strCDKey, licenceTrialPeriod, ref iresult);
                    }
                    else
                    {
                        iresult = 1;
                    }
                }
				


				// For example, deviceType "1" with iresult left at 0 matches neither this branch
				// nor iresult == 2, so nothing changes and the method still returns true.
				if (iresult == 1 || Convert.ToInt32(deviceType) == 3 || (string.IsNullOrEmpty(deviceType)))
				{
				// When the grid is empty, the search for an existing row is skipped and the client
				// goes straight to being added.
				if (lstvwSignClients.Items.Count > 0)
				{
					// The search text always includes " (", so an empty friendly name searches for
					// " (id)". FindItemWithText matches by prefix and ignores case, and with true
					// it also searches sub-items.
					ListViewItem existingItem = lstvwSignClients.FindItemWithText(friendlyName + " (" + clientIdentifier + ")", true, 0);
					if (existingItem != null)
					{
						// When the full label is already present, only a changed port is written,
						// to the grid and through UpdatePortNumber. false here means that no new
						// row was added.
						foreach (ListViewItem Item in lstvwSignClients.Items)
						{
                            if (Item.SubItems[0].Text == friendlyName + " (" + clientIdentifier + ")" && Item.SubItems[2].Text != portNumber.ToString())
							{
								Item.SubItems[2].Text = portNumber.ToString();
                                UpdatePortNumber(clientIdentifier, portNumber.ToString());
							}
						}

						return false;
					}
					else
					{
						// No row carries the full label, so each row's id is parsed back out; for
						// example "Front Desk (A12)" gives "A12". A row with a matching id gets
						// the new label and port instead of a new row being added.
						foreach (ListViewItem Item in this.lstvwSignClients.Items)
						{
							string newClient = string.Empty;
							if (Item.SubItems[0].Text.Contains("("))
							{
								string strClientName = Item.SubItems[0].Text.Split('(').Last();
								// If the text after the last '(' has no ')', IndexOf returns -1
								// and Substring throws ArgumentOutOfRangeException, which is
								// caught below.
								newClient = strClientName.Substring(0, strClientName.IndexOf(")")).Trim();
							}
							else
							{
								newClient = Item.SubItems[0].Text;
							}
							if (newClient == clientIdentifier)
							{
                                Item.SubItems[0].Text = clientLabel;

								if (Item.SubItems[2].Text != portNumber.ToString())
								{
									Item.SubItems[2].Text = portNumber.ToString();
								}

                                // The Client is edited by child position, with Name first. The
                                // first Client whose Name matches is updated, and the break
                                // further down ends the loop.
                                XmlDocument conFile = new XmlDocument();
                                conFile.Load(_configurationFilePath);

                                XmlNode conPath = conFile.SelectSingleNode("pDocProInformation/System/Clients");

                                if ((conPath != null && (conPath.HasChildNodes)))
                                {
                                    for (int count = 0; count < conPath.ChildNodes.Count; count++)
                                    {
                                        XmlNode conClient = conPath.ChildNodes[count];

                                        if (conClient != null && conClient.HasChildNodes)
                                        {
                                            if (conClient.ChildNodes[0].InnerText.Trim() == clientIdentifier)
                                            {
                                                // This reads the doc snapshot, not conFile. Single()
                                                // throws InvalidOperationException when no Client,
                                                // or more than one, has this Name.
                                                IEnumerable<XElement> emptyFriendlyNameClient = from c in doc.Descendants("Client")
                                                                                                where c.Element("Name").Value == clientIdentifier.ToString(CultureInfo.InvariantCulture)
                                                                                                select c;

                                                // friendlyNameFound is true when the Client has a
                                                // FriendlyName element at any depth.
                                                var friendlyNameFound = emptyFriendlyNameClient.Select(client => client.Descendants("FriendlyName").Any()).Single();

                                                if (!friendlyNameFound)
                                                {
                                                    // It is inserted right after Name, even when empty,
                                                    // so that PortNumber stays at index 2.
                                                    XmlNode friendlyNameElement = conFile.CreateNode(XmlNodeType.Element, "FriendlyName", null);
                                                    friendlyNameElement.InnerText = friendlyName;
                                                    conClient.InsertAfter(friendlyNameElement, conClient.FirstChild);
                                                }
                                                else
                                                {
                                                    // This assumes that an existing FriendlyName is the
                                                    // second child.
                                                    conClient.ChildNodes[1].InnerText = friendlyName;
                                                }

                                                conClient.ChildNodes[2].InnerText = portNumber.ToString();
                                                conFile.Save(_configurationFilePath);

                                                // Each counter counts the items passed before the
                                                // match in its own list, so RemoveAt and Insert at
                                                // that index replace the entry in place and keep the
                                                // list order.
                                                int comboBoxIndex = 0;
                                                int defaultClientIndex = 0;
                                                int terminateClientIndex = 0;
                                                string defaultClientName = string.Empty;
                                                // A null SelectedItem throws NullReferenceException
                                                // here. The default's id is parsed the same way as
                                                // the items so the selection can be restored after
                                                // the entry is replaced.
                                                if (cmbDefaultClient.SelectedItem.ToString().Contains("("))
                                                {
                                                    defaultClientName = cmbDefaultClient.SelectedItem.ToString().Split('(').Last();
                                                    defaultClientName = defaultClientName.Substring(0, defaultClientName.IndexOf(')')).Trim();
                                                }
                                                else
                                                {
                                                    defaultClientName = Convert.ToString(cmbDefaultClient.SelectedItem);
                                                }

                                                foreach (var item in cmbDefaultClient.Items)
                                                {
                                                    string comboClientIdentifier = string.Empty;

                                                    if (item.ToString().Contains("("))
                                                    {
                                                        comboClientIdentifier = item.ToString().Split('(').Last();
                                                        comboClientIdentifier = comboClientIdentifier.Substring(0, comboClientIdentifier.IndexOf(')')).Trim();
                                                    }
                                                    else
                                                    {
                                                        comboClientIdentifier = item.ToString();
                                                    }
                                                    if (comboClientIdentifier == clientIdentifier.ToString())
                                                    {
                                                        // The collection is changed inside the foreach, so
                                                        // the break right after is what stops the enumerator
                                                        // from being advanced over a modified collection.
                                                        cmbDefaultClient.Items.RemoveAt(comboBoxIndex);
                                                        cmbDefaultClient.Items.Insert(comboBoxIndex, clientLabel);
                                                        if (defaultClientName == comboClientIdentifier)
                                                        {
                                                            cmbDefaultClient.SelectedItem = clientLabel;
                                                        }
                                                        UpdateDefaultClient();

                                                        break;
                                                    }
                                                    comboBoxIndex++;
                                                }

                                                // If no entry matched, the label is appended, so
                                                // every list ends up holding the client; the same
                                                // applies to the two lists below.
                                                if (!cmbDefaultClient.Items.Contains(clientLabel))
                                                {
                                                    cmbDefaultClient.Items.Add(clientLabel);
                                                }

                                                // This uses the same parse, replace-in-place and
                                                // break pattern as the combo box, on the client
                                                // list.
                                                foreach (var item in lstClients.Items)
                                                {
                                                    string clientName = string.Empty;

                                                    if (item.ToString().Contains("("))
                                                    {
                                                        clientName = item.ToString().Split('(').Last();
                                                        clientName = clientName.Substring(0, clientName.IndexOf(')')).Trim();
                                                    }
                                                    else
                                                    {
                                                        clientName = item.ToString();
                                                    }
                                                    if (clientName == clientIdentifier.ToString())
                                                    {
                                                        lstClients.Items.RemoveAt(defaultClientIndex);
                                                        lstClients.Items.Insert(defaultClientIndex, clientLabel);

                                                        break;
                                                    }
                                                    defaultClientIndex++;
                                                }

                                                if (!lstClients.Items.Contains(clientLabel))
                                                {
                                                    lstClients.Items.Add(clientLabel);
                                                }

                                                // This uses the same pattern again, on the terminate
                                                // list.
                                                foreach (var item in lstTerminateClients.Items)
                                                {
                                                    string Client = string.Empty;

                                                    if (item.ToString().Contains("("))
                                                    {
                                                        Client = item.ToString().Split('(').Last();
                                                        Client = Client.Substring(0, Client.IndexOf(')')).Trim();
                                                    }
                                                    else
                                                    {
                                                        Client = item.ToString();
                                                    }
                                                    if (Client == clientIdentifier.ToString())
                                                    {
                                                        lstTerminateClients.Items.RemoveAt(terminateClientIndex);
                                                        lstTerminateClients.Items.Insert(terminateClientIndex, clientLabel);

                                                        break;
                                                    }
                                                    terminateClientIndex++;
                                                }

                                                if (!lstTerminateClients.Items.Contains(clientLabel))
                                                {
                                                    lstTerminateClients.Items.Add(clientLabel);
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }

								// false is returned after relabeling, even when no Client element
								// matched. The new row, the list additions and the _clientCount
								// increment below are skipped.
								return false;


							}
						}
						
					}
				}


				// The grid columns are label, status (empty until a status is set), port, session
				// timeout and the signature pad flag. Column 2 is the port column compared in the
				// checks above.
				listItem = new ListViewItem(new string[] { clientLabel, "", portNumber.ToString(), signingSessionTimeOut.ToString(), checkForSignaturePad.ToString() });

				lstvwSignClients.Items.Add(listItem);
                lstClients.Items.Add(clientLabel);
                lstTerminateClients.Items.Add(clientLabel);
                cmbDefaultClient.Items.Add(clientLabel);
                // The stored value takes the timeout and the check box from the form, not from the
                // parameters. For example, port 9000, box "30" and checked give "9000;30;True".
                // Non-numeric box text throws here, after the lists have already been updated.
                int sessionTimeout = Convert.ToInt32(txtSessionTimeout.Text);
                string value = portNumber + ";" + sessionTimeout + ";" + chkCheckForExtDevice.Checked;

                _list.Add(new KeyValuePair<string, string>(clientIdentifier, value));
				
				// The new Client is written with its children in the order Name, FriendlyName,
				// PortNumber, TimeOut, CheckForExternalDevice. The positional reads in the relabel
				// step and in GetPortNumber depend on that order.
				if (!found && emptyClientNameFound.Count() == 0)
				{
                    XmlDocument doc2 = new XmlDocument();
                    doc2.Load(_configurationFilePath);
                    
                    XmlElement root = doc2.DocumentElement;
                    if (root != null)
                    {
                        XmlNode parentElement = root.SelectSingleNode("System/Clients");

                        if (parentElement != null)
                        {
                            XmlNode client = doc2.CreateNode(XmlNodeType.Element, "Client", null);
                            XmlNode name = doc2.CreateNode(XmlNodeType.Element, "Name", null);
                            name.InnerText = clientIdentifier;
                            client.AppendChild(name);
                            XmlNode friendlyname = doc2.CreateNode(XmlNodeType.Element, "FriendlyName", null);
                            friendlyname.InnerText = friendlyName;
                            client.AppendChild(friendlyname);
                            XmlNode port = doc2.CreateNode(XmlNodeType.Element, "PortNumber", null);
                            port.InnerText = portNumber.ToString();
                            client.AppendChild(port);
                            XmlNode signingTimeOut = doc2.CreateNode(XmlNodeType.Element, "TimeOut", null);
                            signingTimeOut.InnerText = signingSessionTimeOut.ToString();
                            client.AppendChild(signingTimeOut);
                            XmlNode checkForSignaturePadElement = doc2.CreateNode(XmlNodeType.Element, "CheckForExternalDevice", null);
                            checkForSignaturePadElement.InnerText = checkForSignaturePad.ToString();
                            client.AppendChild(checkForSignaturePadElement);
                            parentElement.AppendChild(client);
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("ADMINISTRATOR :: Add Clients :: Unable to update client information to the config file.");
                            }
                        }

                        // The file is saved even when the Clients node is missing, in which case
                        // it is written back unchanged.
                        doc2.Save(_configurationFilePath);
                    }
				}

				// _clientCount is incremented only on this path; relabeling, port-only updates and
				// removals leave it unchanged.
				btnSetUpHomeScreen.Enabled = true;
				btnTerminateHomeScreen.Enabled = true;
				btnGetClientStatus.Enabled = true;
				_clientCount++;
				}
				else if (iresult == 2)
				{
                    // When the license result is 2, every Client with this Name is dropped from
                    // the file, along with the grid rows whose parsed name matches.
                    XDocument deleteNode = XDocument.Load(_configurationFilePath);
                    IEnumerable<XElement> Node = from c in deleteNode.Descendants("Client")
                                                 where c.Element("Name").Value == clientIdentifier
                                                 select c; 

                    // The LINQ to XML Remove extension copies the matched sequence before
                    // removing, so the lazy query is not changed while it is being enumerated.
                    Node.
                    Remove();
                    deleteNode.Save(_configurationFilePath);

                    foreach (ListViewItem item in lstvwSignClients.Items)
                    {
                        // A row is labelled "friendly (id)" or, when added by hand, with the bare id.
                        string lstViewItem = GetClientName(item.Text);
                        if (lstViewItem == clientIdentifier)
                        {
                            lstvwSignClients.Items.Remove(item);
                        }
                    }

				}

				// true is also returned when nothing changed, for example when iresult is neither
				// 1 nor 2.
				flag = true;
			}

          
			catch (Exception exp)
			{
				// Any exception is shown to the user and the method returns false. File saves made
				// before the throw stay on disk.
				ShowMessage(exp.Message, true);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// This method is used to convert RGB values to a Hex value.
		/// </summary>
		private string HexFromRGB(int r, int g, int b)
		{
			// Six lower-case hex digits, RRGGBB. For example, 255, 128, 0 returns "ff8000".
			return String.Format("{0:x2}{1:x2}{2:x2}", r, g, b);
		}

        /// <summary>
        /// Check for input numbers only.
        /// </summary>
        private bool IsNumber(string input)
        {
            int number;
            // TryParse uses NumberStyles.Integer with the current culture, so " -5" is accepted,
            // while null, "" and "2147483648" (out of range) give false.
            return Int32.TryParse(input, out number);
        }

        /// <summary>
        /// This method is used to display error messages.
        /// </summary>
        private void DisplayErrorMessage(string ErrorCode)
        {
            //Display error Message.
            switch (ErrorCode)
            {
                // Codes are matched exactly and are case-sensitive. ERRSTARTCONNECTION and
                // CLIENTNOTAVAILABLE show the same message.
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
                case "SETUPHOMESCREENFAIL":
                    ShowMessage(MSG_SETUP_HOME_SCREEN_FAIL, true);
                    break;
                case "HOMESCREENNOTRUNNING":
                    ShowMessage(MSG_TER_HOME_SCREEN_NOT_RUNNING, true); 
                    break;
                case "TERMINATEHOMESCREENFAIL":
                    ShowMessage(MSG_TER_HOME_SCREEN_FAIL, true);
                    break;
                case "CLIENTBUSY":
                    ShowMessage(MSG_CLIENT_BUSY, true);
                    break;
                case "CLIENTNOTAVAILABLE":
                    ShowMessage(MSG_CLIENT_NOT_AVAILABLE, true);
                    break;
                case "NOTSUPPORTED":
                    ShowMessage(MSG_NOTSUPPORTED, true);
                    break;
                default:
                    // An unknown code is shown as it is, as the message text.
                    ShowMessage(ErrorCode, true);
                    break;
            }
        }

        /// <summary>
        /// This method is used to get a port number of the client.
        /// </summary>
        private string GetPortNumber(string clientName)
        {
            try
            {
                // The id is found from either the bare id or the "friendly (id)" label, and the
                // trimmed PortNumber, taken as the third child, is returned. The result is null
                // when nothing matches or on any exception.
                string strPath = "pDocProInformation/System/Clients";

                XmlDocument conFile = new XmlDocument();
                conFile.Load(_configurationFilePath);
                XmlNode conPath = conFile.SelectSingleNode(strPath);

                if ((conPath != null && (conPath.HasChildNodes)))
                {
                    for (int count = 0; count < conPath.ChildNodes.Count; count++)
                    {
                        if (conPath.ChildNodes[count].HasChildNodes)
                        {
                            for (int subcount = 0; subcount < conPath.ChildNodes[count].ChildNodes.Count; subcount++)
                            {
                                // When a Client's Name does not match, children 1 and 2 are read.
                                // A Client with fewer children gives a null node, and the
                                // NullReferenceException ends the search with null.
                                if (conPath.ChildNodes[count].ChildNodes[0].InnerText.Trim() == clientName)
                                {
                                    return conPath.ChildNodes[count].ChildNodes[2].InnerText.Trim();
                                }
                                else if (conPath.ChildNodes[count].ChildNodes[1].InnerText.Trim() + " (" + conPath.ChildNodes[count].ChildNodes[0].InnerText.Trim() + ")" == clientName)
                                {
                                    return conPath.ChildNodes[count].ChildNodes[2].InnerText.Trim();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: GetPortNumber :: EXCEPTION = " + ex.Message);
                }
            }
            return null;
        }
        /// <summary>
        /// Checks the text length for null, empty and limit.
        /// </summary>

        private bool CheckTextFieldLength(string txtLength)
        {
            // Only whole numbers from 1 to 50 pass. "abc" or "" gets the null or empty message,
            // while "0" and "51" both get the limit message.
            if (!IsNumber(txtLength))
            {
                ShowMessage(MSG_TEXT_LENGTH_NULL_EMPTY, true);
                return false;
            }
            // int.Parse cannot throw here, because IsNumber already checked the same text with the
            // same culture.
            if (int.Parse(txtLength) > 50)
            {
                ShowMessage(MSG_TEXT_LENGTH_LIMIT, true);
                return false;
            }
            if (int.Parse(txtLength) <= 0)
            {
                ShowMessage(MSG_TEXT_LENGTH_LIMIT, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method is used to load application configuration data from XML File.
        /// </summary>
        private void LoadConfigurationData()
        {
            // Load System, Document Options and File Naming options from xml file.
            try
            {

                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: Loading Configuration data from XML File");
                }

                //create the configuration file if it does not exist.
                if (!File.Exists(_configurationFilePath))                 
                    CreateConfigurationFile();

                // The loads run in this order; an exception in one skips the rest and is shown as
                // a message.
                LoadSystemOptions(); 
                LoadDocumentOptions();
				LoadFileNamingOptions();
				LoadOperatorOptions();
                LoadHomeScreenOptions();
                LoadAddFields();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// This method is used to parse system options.
        /// </summary>
        private Dictionary<string, dynamic> ParseSystemData()
        {
            try
            {
                string strPath = "pDocProInformation/System";

                // Every System child except Clients and DefaultClient is stored by element name,
                // with its trimmed text as a string.
                Dictionary<string, dynamic> dictSystem = new Dictionary<string, dynamic>();

                XmlDocument conFile = new XmlDocument();
                conFile.Load(_configurationFilePath);
                XmlNode conPath = conFile.SelectSingleNode(strPath);

                if ((conPath != null))
                {
                    // Two children with the same name make Add throw ArgumentException, so the
                    // method returns null.
                    foreach (XmlNode subnode in conPath.ChildNodes)
                    {
                        if (subnode.Name != "Clients" && subnode.Name != "DefaultClient")
                        {
                            dictSystem.Add(subnode.Name.ToString(), Convert.ToString(subnode.InnerText.Trim()));
                        }
                    }
                }

                return dictSystem;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: ParseSystemData :: EXCEPTION = " + ex.Message);
                }
                // Callers get null on an error but an empty dictionary when the System node is
                // missing.
                return null;
            }
        }

        /// <summary>
        /// This method is used to parse document options.
        /// </summary>
        private Dictionary<string, dynamic> ParseDocumentOptionsData()
        {
            // All DocumentOptions children are copied with trimmed text. A missing
            // MonitoringOption or PollingTime is then written to the file with "1" or "3" and
            // added to the dictionary, so later loads read it from the file.
            Dictionary<string, dynamic> dictDocOptions = new Dictionary<string, dynamic>();
            try
            {
                string strPath = "pDocProInformation/DocumentOptions";

                XmlDocument conFile = new XmlDocument();
                conFile.Load(_configurationFilePath);
                XmlNode conPath = conFile.SelectSingleNode(strPath);
                XmlElement root = conFile.DocumentElement;

                if ((conPath != null))
                {
                    // Get all the child nodes
                    foreach (XmlNode subnode in conPath.ChildNodes)
                    {
                        dictDocOptions.Add(subnode.Name.ToString(), Convert.ToString(subnode.InnerText.Trim()));
                    }

                    if (!dictDocOptions.ContainsKey("MonitoringOption"))
                    {
                        XmlElement pdfNameNode = (XmlElement)root.SelectSingleNode("DocumentOptions");

                        if (pdfNameNode != null)
                        {
                            XmlElement monitoringOption = (XmlElement)pdfNameNode.SelectSingleNode("MonitoringOption");

                            if (monitoringOption == null)
                            {
                                XmlElement newRecord = conFile.CreateElement("MonitoringOption");
                                newRecord.InnerText = "1";
                                pdfNameNode.AppendChild(newRecord);
                                // Each missing default is saved at once, so the first default is
                                // kept on disk even if adding the second fails.
                                conFile.Save(_configurationFilePath);
                                dictDocOptions.Add("MonitoringOption", "1");
                            }
                        }
                    }

                    if (!dictDocOptions.ContainsKey("PollingTime"))
                    {
                        XmlElement pdfNameNode = (XmlElement)root.SelectSingleNode("DocumentOptions");
                        if (pdfNameNode != null)
                        {
                            XmlElement monitoringOption = (XmlElement)pdfNameNode.SelectSingleNode("PollingTime");

                            if (monitoringOption == null)
                            {
                                XmlElement newRecord = conFile.CreateElement("PollingTime");
                                newRecord.InnerText = "3";
                                pdfNameNode.AppendChild(newRecord);
                                conFile.Save(_configurationFilePath);
                                dictDocOptions.Add("PollingTime", "3");
                            }
                        }
                    }

                }
                return dictDocOptions;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: ParseDocumentOptionsData :: EXCEPTION = " + ex.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// The Operator children are copied without trimming, unlike the System and DocumentOptions
        /// values.
        /// </summary>
        private Dictionary<string, dynamic> ParseOperatorData()
        {
            Dictionary<string, dynamic> dictDocOptions = new Dictionary<string, dynamic>();
            try
            {
                string strPath = "pDocProInformation/Operator";

                XmlDocument conFile = new XmlDocument();
                conFile.Load(_configurationFilePath);
                XmlNode conPath = conFile.SelectSingleNode(strPath);
                XmlElement root = conFile.DocumentElement;

                if ((conPath != null))
                {
                    foreach (XmlNode subnode in conPath.ChildNodes)
                    {
                        dictDocOptions.Add(subnode.Name.ToString(), Convert.ToString(subnode.InnerText));
                    }
                }
                else
                {
                    // When the section is missing, it is created with DocumentPrintOption "2",
                    // DisplayPrintDialog "0" and OperatorConfirmation "1". Any elements of the
                    // same name under DocumentOptions are then deleted rather than copied over.
                    XmlNode OperatorNode = conFile.CreateNode(XmlNodeType.Element, "Operator", null);
                    XmlElement PrintOption = conFile.CreateElement("DocumentPrintOption");
                    PrintOption.InnerText = "2";
                    OperatorNode.AppendChild(PrintOption);
                    XmlElement PrintPreview = conFile.CreateElement("DisplayPrintDialog");
                    PrintPreview.InnerText = "0";
                    OperatorNode.AppendChild(PrintPreview);
                    XmlElement confirmation = conFile.CreateElement("OperatorConfirmation");
                    confirmation.InnerText = "1";
                    OperatorNode.AppendChild(confirmation);

                    XmlNode filenode = conFile.SelectSingleNode("pDocProInformation/FileNaming");
                    // If FileNaming is missing, filenode is null and InsertAfter places Operator
                    // first under the root.
                    conFile.DocumentElement.InsertAfter(OperatorNode, filenode);

                    XmlNode documentPrintOptionNode = conFile.SelectSingleNode("pDocProInformation/DocumentOptions/DocumentPrintOption");
                    XmlNode displayPrintDialogNode = conFile.SelectSingleNode("pDocProInformation/DocumentOptions/DisplayPrintDialog");
                    if (documentPrintOptionNode != null)
                        documentPrintOptionNode.ParentNode.RemoveChild(documentPrintOptionNode);
                    if (displayPrintDialogNode != null)
                        displayPrintDialogNode.ParentNode.RemoveChild(displayPrintDialogNode);
                    conFile.Save(_configurationFilePath);
                    // The section is selected again after saving, so the dictionary holds exactly
                    // what was written.
                    conPath = conFile.SelectSingleNode(strPath);

                    if ((conPath != null))
                    {
                        foreach (XmlNode subnode in conPath.ChildNodes)
                        {
                            dictDocOptions.Add(subnode.Name.ToString(), Convert.ToString(subnode.InnerText));
                        }
                    }
                }
                
                return dictDocOptions;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: ParseOperatorData :: EXCEPTION = " + ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// This method is used to parse file naming options.
        /// </summary>
        private Dictionary<string, dynamic> ParseFileNamingData()
        {
            // Returns an empty dictionary when FileNaming is missing and null on an exception.
            Dictionary<string, dynamic> dictDocOptions = new Dictionary<string, dynamic>();
            try
            {
                string strPath = "pDocProInformation/FileNaming"; 

                XmlDocument conFile = new XmlDocument();
                conFile.Load(_configurationFilePath);
                XmlNode conPath = conFile.SelectSingleNode(strPath);


                if ((conPath != null))
                {
                    // A missing AppendDateAndTime is written with "1" before the children are
                    // copied, so the new value is included in the returned dictionary.
                    XmlElement AppendDateAndTime = (XmlElement)conFile.SelectSingleNode("pDocProInformation/FileNaming/AppendDateAndTime");
                    if (AppendDateAndTime == null)
                    {
                        XmlElement AppendDateAndTimeNode = conFile.CreateElement("AppendDateAndTime");
                        AppendDateAndTimeNode.InnerText = "1";
                        conPath.AppendChild(AppendDateAndTimeNode);
                        conFile.Save(_configurationFilePath);
                    }
                    
                    // Get all the child nodes
                    foreach (XmlNode subnode in conPath.ChildNodes)
                    {
                        dictDocOptions.Add(subnode.Name.ToString(), Convert.ToString(subnode.InnerText));
                    }

                   

                }
                return dictDocOptions;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: ParseFileNamingData :: EXCEPTION = " + ex.Message);
                }
                return null;
            }
        }
       
    }
}
