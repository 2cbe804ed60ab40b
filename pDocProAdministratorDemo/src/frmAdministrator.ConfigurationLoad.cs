/*
 * Fills the administrator form's controls from the XML configuration file and writes some settings
 * back to it. The Load methods take a dictionary from a Parse method and turn stored code strings
 * such as "1", "2" and "3" into checked radio buttons, check boxes and enabled states;
 * LoadHomeScreenOptions also reads the image list straight from the file. Clients under
 * System/Clients are read by child position, and the display text "friendly name (name)" built
 * there is the key that GetDefaultClientInformation, UpdateClient and GetClientName rely on, so
 * GetClientInformation has to fill the lists before the default client is chosen. Each Update
 * method reloads the file, changes the inner text of nodes that already exist and saves, returning
 * false after a debug log when anything throws. ParseAddFieldData and GetTargetClientInformation
 * also add a missing section with default values and save the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using log4net;
using Microsoft.Win32;
using Topaz;

namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        /// <summary>
        ///     Loads tha pdf document selection options.
        /// </summary>
        private void LoadDocumentOptions()
        {
            // A null or empty dictionary skips the whole block, so none of the fallback values
            // below are applied either and the controls keep their designer values.
            Dictionary<string, object> retDocOptionDictionary = ParseDocumentOptionsData();

            if (retDocOptionDictionary != null && retDocOptionDictionary.Count > 0)
            {
                // Each path box takes the stored value when its key is present and otherwise falls
                // back to the matching form field, so a missing key still fills the box with a
                // default.
                if (retDocOptionDictionary.ContainsKey("StorageFolderPath"))
                {
                    txtSaveFolder.Text = retDocOptionDictionary["StorageFolderPath"].ToString();
                }
                else
                {
                    txtSaveFolder.Text = _storagePath;
                }

                if (retDocOptionDictionary.ContainsKey("InputFolderPath"))
                {
                    txtInputFolder.Text = retDocOptionDictionary["InputFolderPath"].ToString();
                }
                else
                {
                    txtInputFolder.Text = _inputFolderPath;
                }

                if (retDocOptionDictionary.ContainsKey("SelectionFolderPath"))
                {
                    txtSelectionFolder.Text = retDocOptionDictionary["SelectionFolderPath"].ToString();
                }
                else
                {
                    txtSelectionFolder.Text = _selectionFolderPath;
                }

                if (retDocOptionDictionary.ContainsKey("Originator1DefaultDocPath"))
                {
                    txtDefaultDocForDemo1.Text = retDocOptionDictionary["Originator1DefaultDocPath"].ToString();
                }
                else
                {
                    txtDefaultDocForDemo1.Text = _defaultDocPathforOriginator1;
                }

                if (retDocOptionDictionary.ContainsKey("Originator2DefaultDocPath"))
                {
                    txtDefaultDocForDemo2.Text = retDocOptionDictionary["Originator2DefaultDocPath"].ToString();
                }
                else
                {
                    txtDefaultDocForDemo2.Text = _defaultDocPathforOriginator2;
                }

                //Demo1 display full path
                if (retDocOptionDictionary.ContainsKey("DisplayDocFullPathForOriginator1"))
                {
                    // Only the exact string "1" checks the box; any other stored value, such as
                    // "0" or "true", unchecks it, and a missing key leaves the box as it was.
                    if (retDocOptionDictionary["DisplayDocFullPathForOriginator1"].ToString() == "1")
                    {
                        chkDocFullPath.Checked = true;
                    }
                    else
                    {
                        chkDocFullPath.Checked = false;
                    }
                }


                if (retDocOptionDictionary.ContainsKey("MonitoringOption"))
                {
                    // Code "1" is automatic monitoring: the spinner still receives the stored
                    // polling time but is disabled. This branch reads PollingTime without checking
                    // the key, so automatic mode expects that key to be stored.
                    if (retDocOptionDictionary["MonitoringOption"].ToString() == "1") // Automatic
                    {
                        rdbAutomaticMonitoring.Checked = true;
                        // Convert.ToDecimal turns a stored "30" into 30; a value outside the
                        // spinner's Minimum and Maximum makes the Value setter throw
                        // ArgumentOutOfRangeException.
                        pollingNumericDropDown.Value = Convert.ToDecimal(retDocOptionDictionary["PollingTime"]);
                        pollingNumericDropDown.Enabled = false;
                    }
                    // Code "2" selects polling and enables the spinner only when PollingTime is
                    // present; a code other than "1" or "2" leaves both radio buttons in their
                    // designer state.
                    if (retDocOptionDictionary["MonitoringOption"].ToString() == "2") // Polling
                    {
                        rdbPolling.Checked = true;
                        if (retDocOptionDictionary.ContainsKey("PollingTime"))
                        {
                            pollingNumericDropDown.Value = Convert.ToDecimal(retDocOptionDictionary["PollingTime"]);
                            pollingNumericDropDown.Enabled = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        ///     Loads file Naming options
        /// </summary>
        private void LoadFileNamingOptions()
        {
            // Same pattern as the document options: a null or empty dictionary leaves every
            // file-naming control untouched.
            Dictionary<string, object> retFileNamingOptionDictionary = ParseFileNamingData();

            if (retFileNamingOptionDictionary != null && retFileNamingOptionDictionary.Count > 0)
            {
                if (retFileNamingOptionDictionary.ContainsKey("SelectionOption"))
                {
                    // The loaded option is stored in a form field rather than a local, so its
                    // value outlives this call. The cast needs a string value and throws
                    // InvalidCastException for any other type.
                    _onloadFileNamingOpt = (string)retFileNamingOptionDictionary["SelectionOption"];
                    // Option "1" is the standard name: its group is enabled and the three
                    // operator-entry label boxes are disabled. Option "2" reverses this, and any
                    // other value changes nothing.
                    if (_onloadFileNamingOpt == "1")
                    {
                        rdoStandardName.Checked = true;
                        grpStandardName.Enabled = true;
                        txtFirstName.Enabled = false;
                        txtLastName.Enabled = false;
                        txtRoomNumber.Enabled = false;
                    }
                    else if (_onloadFileNamingOpt == "2")
                    {
                        rdoOperatorEnter.Checked = true;
                        txtFirstName.Enabled = true;
                        txtLastName.Enabled = true;
                        txtRoomNumber.Enabled = true;
                        grpStandardName.Enabled = false;
                    }
                }

                // A label box is only overwritten by a non-empty value; Convert.ToString turns a
                // null value into an empty string, so null and empty both keep the current text.
                if (retFileNamingOptionDictionary.ContainsKey("FirstNameLabel") &&
                    !string.IsNullOrEmpty(Convert.ToString(retFileNamingOptionDictionary["FirstNameLabel"])))
                {
                    txtFirstName.Text = retFileNamingOptionDictionary["FirstNameLabel"].ToString();
                }
                if (retFileNamingOptionDictionary.ContainsKey("LastNameLabel") &&
                    !string.IsNullOrEmpty(Convert.ToString(retFileNamingOptionDictionary["LastNameLabel"])))
                {
                    txtLastName.Text = retFileNamingOptionDictionary["LastNameLabel"].ToString();
                }
                if (retFileNamingOptionDictionary.ContainsKey("RoomNumberLabel") &&
                    !string.IsNullOrEmpty(Convert.ToString(retFileNamingOptionDictionary["RoomNumberLabel"])))
                {
                    txtRoomNumber.Text = retFileNamingOptionDictionary["RoomNumberLabel"].ToString();
                }
                if (retFileNamingOptionDictionary.ContainsKey("StandardDocName") &&
                    !string.IsNullOrEmpty(Convert.ToString(retFileNamingOptionDictionary["StandardDocName"])))
                {
                    txtDocName.Text = retFileNamingOptionDictionary["StandardDocName"].ToString();
                }

                if (retFileNamingOptionDictionary.ContainsKey("StandardDocNameOption"))
                {
                    // "1" keeps the source document name and locks the custom-name box; "2" uses
                    // the custom name in txtDocName and unlocks it.
                    if (retFileNamingOptionDictionary["StandardDocNameOption"].ToString() == "1")
                    {
                        rdoOrgDocName.Checked = true;
                        txtDocName.Enabled = false;
                    }
                    else if (retFileNamingOptionDictionary["StandardDocNameOption"].ToString() == "2")
                    {
                        rdoDocName.Checked = true;
                        txtDocName.Enabled = true;
                    }
                }

                if (retFileNamingOptionDictionary.ContainsKey("AddOperatorNameOption"))
                {
                    // The text-to-add group follows this check box, so with any value other than
                    // "1" the required, position and length options below are still loaded but
                    // stay disabled.
                    if (retFileNamingOptionDictionary["AddOperatorNameOption"].ToString() == "1")
                    {
                        chkAddOperatorText.Checked = true;
                        grpTextToAdd.Enabled = true;
                    }
                    else
                    {
                        chkAddOperatorText.Checked = false;
                        grpTextToAdd.Enabled = false;
                    }
                }

                if (retFileNamingOptionDictionary.ContainsKey("ShowTextOnFileName"))
                {
                    // Required ("1") and optional ("2") both enable the length box; the value only
                    // decides which radio button is checked.
                    if (retFileNamingOptionDictionary["ShowTextOnFileName"].ToString() == "1")
                    {
                        rdoRequired.Checked = true;
                        txtFieldLength.Enabled = true;
                    }
                    else if (retFileNamingOptionDictionary["ShowTextOnFileName"].ToString() == "2")
                    {
                        rdoOptional.Checked = true;
                        txtFieldLength.Enabled = true;
                    }
                }

                if (retFileNamingOptionDictionary.ContainsKey("PositionInFileName"))
                {
                    // These codes start at zero: "0" appends the operator text and "1" prepends
                    // it; any other value leaves both radio buttons unchanged.
                    if (retFileNamingOptionDictionary["PositionInFileName"].ToString() == "0")
                    {
                        rdoAppend.Checked = true;
                    }
                    else if (retFileNamingOptionDictionary["PositionInFileName"].ToString() == "1")
                    {
                        rdoPrepend.Checked = true;
                    }
                }

                if (retFileNamingOptionDictionary.ContainsKey("TextFldMaxLength"))
                {
                    // The maximum length is copied as text with no numeric check, so whatever is
                    // stored is shown as it is.
                    txtFieldLength.Text = retFileNamingOptionDictionary["TextFldMaxLength"].ToString();
                }

                if (retFileNamingOptionDictionary.ContainsKey("AppendDateAndTime"))
                {
                    // Only "1" turns on appending the date and time; any other stored value turns
                    // it off.
                    if (retFileNamingOptionDictionary["AppendDateAndTime"].ToString() == "1")
                    {
                        chkAppendDateAndTime.Checked = true;
                    }
                    else
                    {
                        chkAppendDateAndTime.Checked = false;
                    }
                }
            }
        }


        /// <summary>
        ///     Load the Operator Options
        /// </summary>
        private void LoadOperatorOptions()
        {
            // The keys are read with no null or empty check, so ParseOperatorData has to return a
            // dictionary for this method to complete.
            Dictionary<string, object> retOperatorOptionDictionary = ParseOperatorData();



            if (retOperatorOptionDictionary.ContainsKey("DocumentPrintOption"))
            {
                // "1" means never print, so the print-dialog check box is disabled; "2" (ask) and
                // "3" (always) leave its enabled state as it was.
                if (retOperatorOptionDictionary["DocumentPrintOption"].ToString() == "1")
                {
                    rdoPrintNever.Checked = true;
                    chkDisplayPrintDialog.Enabled = false;
                }
                else if (retOperatorOptionDictionary["DocumentPrintOption"].ToString() == "2")
                {
                    rdoPrintAsk.Checked = true;
                }
                else if (retOperatorOptionDictionary["DocumentPrintOption"].ToString() == "3")
                {
                    rdoPrintAlways.Checked = true;
                }
            }

            // The stored check state is applied even when the "1" case above has disabled the box,
            // so the box shows the stored choice while it cannot be edited.
            if (retOperatorOptionDictionary.ContainsKey("DisplayPrintDialog"))
            {
                if (retOperatorOptionDictionary["DisplayPrintDialog"].ToString() == "1")
                {
                    chkDisplayPrintDialog.Checked = true;
                }
                else
                {
                    chkDisplayPrintDialog.Checked = false;
                }
            }

            if (retOperatorOptionDictionary.ContainsKey("OperatorConfirmation"))
            {
                // Codes "1" to "3" select manual, automatic and do-not-display confirmation; any
                // other value leaves all three radio buttons as they are.
                if (retOperatorOptionDictionary["OperatorConfirmation"].ToString() == "1")
                {
                    rdoOptConfirmManual.Checked = true;
                }
                else if (retOperatorOptionDictionary["OperatorConfirmation"].ToString() == "2")
                {
                    rdoOptConfirmAuto.Checked = true;
                }
                else if (retOperatorOptionDictionary["OperatorConfirmation"].ToString() == "3")
                {
                    rdoOptConfirmDontDisplay.Checked = true;
                }
            }
        }


        /// <summary>
        ///     Load the Home Screen Options
        /// </summary>
        private void LoadHomeScreenOptions()
        {
            // The home-screen values come as a dictionary; null or empty skips every step below,
            // the image list included.
            Dictionary<string, object> retHomeScreenDictionary = ParseHomeScreenData();

            if (retHomeScreenDictionary != null && retHomeScreenDictionary.Count > 0)
            {
                if (retHomeScreenDictionary.ContainsKey("IdleDisplayType"))
                {
                    // Only "1" and "2" are named; any other value, an empty one included, falls
                    // through to the video screen, the only mode that enables the video player bar
                    // option.
                    string _displayImages = retHomeScreenDictionary["IdleDisplayType"].ToString();

                    if (_displayImages == "1")
                    {
                        rdoInfoScreen.Checked = true;
                        chkDisplayVideoPlayerBar.Enabled = false;
                    }
                    else if (_displayImages == "2")
                    {
                        rdoImageScreen.Checked = true;
                        chkDisplayVideoPlayerBar.Enabled = false;
                    }
                    else
                    {
                        rdoVideoScreen.Checked = true;
                        chkDisplayVideoPlayerBar.Enabled = true;
                    }
                }

                // The video bar check state is set even when the idle type above has disabled the
                // box.
                if (retHomeScreenDictionary.ContainsKey("DisplayVideoBar"))
                {
                    if (retHomeScreenDictionary["DisplayVideoBar"].ToString() == "1")
                    {
                        chkDisplayVideoPlayerBar.Checked = true;
                    }
                    else
                    {
                        chkDisplayVideoPlayerBar.Checked = false;
                    }
                }

                if (retHomeScreenDictionary.ContainsKey("TimeSpan"))
                {
                    // The stored interval is divided by 1000 with integer division, so "5000"
                    // shows 5 and "2500" shows 2; text that is not a whole number makes int.Parse
                    // throw.
                    int _timeSpan = int.Parse(retHomeScreenDictionary["TimeSpan"].ToString());
                    txtImagesTimeInterval.Text = (_timeSpan / 1000).ToString();
                }

                if (retHomeScreenDictionary.ContainsKey("PasswordRequired"))
                {
                    if (retHomeScreenDictionary["PasswordRequired"].ToString() == "1")
                    {
                        chkPasswordRequired.Checked = true;
                    }
                    else
                    {
                        chkPasswordRequired.Checked = false;
                    }
                }

                // The width is loaded before the scroll option so that the branches below can copy
                // the just-loaded width into _prevScrollVal.
                if (retHomeScreenDictionary.ContainsKey("ScrollBarWidth"))
                {
                    txtScrollWidth.Text = retHomeScreenDictionary["ScrollBarWidth"].ToString();
                }

                if (retHomeScreenDictionary.ContainsKey("DisplayScrollBarOption"))
                {
                    // _prevScrollOption and _prevScrollVal keep the loaded option and width in
                    // form fields, so they outlive this method.
                    _prevScrollOption = retHomeScreenDictionary["DisplayScrollBarOption"].ToString();

                    // "1" is no scroll bar, "2" the default width and "3" a custom width; only the
                    // custom width leaves the width box editable. The empty-string assignment is
                    // replaced at once by the width text.
                    if (retHomeScreenDictionary["DisplayScrollBarOption"].ToString() == "1")
                    {
                        _prevScrollVal = string.Empty;
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoNoScroll.Checked = true;
                        txtScrollWidth.Enabled = false;
                    }
                    else if (retHomeScreenDictionary["DisplayScrollBarOption"].ToString() == "2")
                    {
                        _prevScrollVal = string.Empty;
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoScrollDefaultWidth.Checked = true;
                        txtScrollWidth.Enabled = false;
                    }
                    else if (retHomeScreenDictionary["DisplayScrollBarOption"].ToString() == "3")
                    {
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoScrollWidth.Checked = true;
                        txtScrollWidth.Enabled = true;
                    }
                }
                else
                {
                    // With no stored scroll option the default width is selected and the width box
                    // locked, as for code "2", but _prevScrollOption and _prevScrollVal are not
                    // set.
                    rdoScrollDefaultWidth.Checked = true;
                    txtScrollWidth.Enabled = false;
                }

                if (retHomeScreenDictionary.ContainsKey("VideoPath"))
                {
                    txtVideoPath.Text = retHomeScreenDictionary["VideoPath"].ToString();
                }

                // The image list is read straight from the file: the configuration is loaded again
                // and each child of HomeScreen/Images gives one list row of its inner text.
                string _xpathExpression = "pDocProInformation/HomeScreen/Images";

                var xDocument = new XmlDocument();
                xDocument.Load(_configurationFilePath);
                XmlNode xNode = xDocument.SelectSingleNode(_xpathExpression);


                if (xNode != null)
                {
                    if (xNode.HasChildNodes)
                    {
                        for (int i = 0; i < xNode.ChildNodes.Count; i++)
                        {
                            // Rows are appended without clearing the list first, so each call adds
                            // every image again.
                            lstViewImages.Items.Add(xNode.ChildNodes[i].InnerText);
                            // Column 0 is stretched to the full list width and full-row selection
                            // turned on; repeating this on every row has the same effect as doing
                            // it once.
                            lstViewImages.Columns[0].Width = lstViewImages.Width;
                            lstViewImages.FullRowSelect = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        ///     Get Client Information
        /// </summary>
        private void GetClientInformation()
        {
            // Reads every Clients child into the lstvwSignClients grid and, for the five- and
            // four-child layouts, also into lstClients, lstTerminateClients and cmbDefaultClient.
            string _xpathExpression = "pDocProInformation/System/Clients";
            string _clientName;
            string _friendlyName;
            string _portNumber;
            string _sessionTimeOut;
            string _checkSignPad = string.Empty;

            var xDocument = new XmlDocument();
            xDocument.Load(_configurationFilePath);
            XmlNode xNode = xDocument.SelectSingleNode(_xpathExpression);

            if (xNode != null)
            {
                if (xNode.HasChildNodes)
                {
                    // _clientCount holds the number of child nodes, entries skipped below for an
                    // empty name or an unknown child count included.
                    _clientCount = xNode.ChildNodes.Count;

                    for (int i = 0; i < xNode.ChildNodes.Count; i++)
                    {
                        // Every per-client string is reset on each pass, so a value from the
                        // previous client cannot carry into a client whose element lacks it.
                        var listViewDataGridItem = new ListViewItem();
                        _clientName = string.Empty;
                        _friendlyName = string.Empty;
                        _portNumber = string.Empty;
                        _sessionTimeOut = string.Empty;
                        _checkSignPad = string.Empty;

                        // A client element without children is skipped, and so is one whose child
                        // count is not 4, 5 or 6.
                        if (xNode.ChildNodes[i].HasChildNodes)
                        {
                            // A client element is read by position, not by name, so its child
                            // count picks the layout: 5 children hold name, friendly name, port
                            // number, session timeout and sign-pad check; 4 children lack the
                            // friendly name; 6 children are read like 5 with the sixth ignored.
                            if (xNode.ChildNodes[i].ChildNodes.Count == 5)
                            {
                                // Each value is trimmed; an empty element leaves its field as
                                // string.Empty, and that empty string still goes into the grid
                                // columns.
                                XmlNode xClientNameNode = xNode.ChildNodes[i].ChildNodes[0];
                                if (xClientNameNode != null && !string.IsNullOrEmpty(xClientNameNode.InnerText))
                                {
                                    _clientName = xClientNameNode.InnerText.Trim();
                                }

                                XmlNode xFriendlyNameNode = xNode.ChildNodes[i].ChildNodes[1];
                                if (xFriendlyNameNode != null && !string.IsNullOrEmpty(xFriendlyNameNode.InnerText))
                                {
                                    _friendlyName = xFriendlyNameNode.InnerText.Trim();
                                }

                                XmlNode xPortNumberNode = xNode.ChildNodes[i].ChildNodes[2];
                                if (xPortNumberNode != null && !string.IsNullOrEmpty(xPortNumberNode.InnerText))
                                {
                                    _portNumber = xPortNumberNode.InnerText.Trim();
                                }

                                XmlNode xSessionTimeNode = xNode.ChildNodes[i].ChildNodes[3];
                                if (xSessionTimeNode != null && !string.IsNullOrEmpty(xSessionTimeNode.InnerText))
                                {
                                    _sessionTimeOut = xSessionTimeNode.InnerText.Trim();
                                }

                                XmlNode xCheckSPNode = xNode.ChildNodes[i].ChildNodes[4];
                                if (xCheckSPNode != null && !string.IsNullOrEmpty(xCheckSPNode.InnerText))
                                {
                                    _checkSignPad = xCheckSPNode.InnerText.Trim();
                                }

                                // A client whose name is empty is left out of every list, even
                                // when its other fields are filled.
                                if (!string.IsNullOrEmpty(_clientName))
                                {
                                    if (!string.IsNullOrEmpty(_friendlyName))
                                    {
                                        // The grid text for a client with a friendly name is
                                        // "friendly name (name)", for example "Desk1 (PC-22)";
                                        // GetClientName and GetDefaultClientInformation match this
                                        // exact format.
                                        listViewDataGridItem = new ListViewItem(new[]
                                        {
                                            _friendlyName + " (" + _clientName + ")", "", _portNumber,
                                            _sessionTimeOut, _checkSignPad
                                        });
                                    }
                                    else
                                    {
                                        // Column 1 of the grid row is left blank; columns 2 to 4
                                        // hold the port, the session timeout and the sign-pad
                                        // check.
                                        listViewDataGridItem = new ListViewItem(new[]
                                        {
                                            _clientName, "", _portNumber,
                                            _sessionTimeOut, _checkSignPad
                                        });
                                    }

                                    // The list boxes get the same display text as the grid row, so
                                    // a lookup by text gives the same result in each control.
                                    if (!string.IsNullOrEmpty(_friendlyName))
                                    {
                                        lstClients.Items.Add(_friendlyName + " (" + _clientName + ")");
                                    }
                                    else
                                    {
                                        lstClients.Items.Add(_clientName);
                                    }

                                    if (!string.IsNullOrEmpty(_friendlyName))
                                    {
                                        lstTerminateClients.Items.Add(_friendlyName + " (" + _clientName + ")");
                                        cmbDefaultClient.Items.Add(_friendlyName + " (" + _clientName + ")");
                                    }
                                    else
                                    {
                                        lstTerminateClients.Items.Add(_clientName);
                                        cmbDefaultClient.Items.Add(_clientName);
                                    }

                                    // The combo is set back to its first entry after every add, so
                                    // it shows the first client until GetDefaultClientInformation
                                    // selects the stored default.
                                    cmbDefaultClient.SelectedIndex = 0;
                                    lstvwSignClients.Items.Add(listViewDataGridItem);
                                }
                            }
                            else if (xNode.ChildNodes[i].ChildNodes.Count == 4)
                            {
                                // In the four-child layout there is no friendly name and the
                                // fields shift down by one: port at index 1, timeout at 2 and
                                // sign-pad check at 3.
                                XmlNode xClientNameNode = xNode.ChildNodes[i].ChildNodes[0];
                                if (xClientNameNode != null && !string.IsNullOrEmpty(xClientNameNode.InnerText))
                                {
                                    _clientName = xClientNameNode.InnerText.Trim();
                                }

                                XmlNode xPortNumberNode = xNode.ChildNodes[i].ChildNodes[1];
                                if (xPortNumberNode != null && !string.IsNullOrEmpty(xPortNumberNode.InnerText))
                                {
                                    _portNumber = xPortNumberNode.InnerText.Trim();
                                }

                                XmlNode xSessionTimeNode = xNode.ChildNodes[i].ChildNodes[2];
                                if (xSessionTimeNode != null && !string.IsNullOrEmpty(xSessionTimeNode.InnerText))
                                {
                                    _sessionTimeOut = xSessionTimeNode.InnerText.Trim();
                                }

                                XmlNode xCheckSPNode = xNode.ChildNodes[i].ChildNodes[3];
                                if (xCheckSPNode != null && !string.IsNullOrEmpty(xCheckSPNode.InnerText))
                                {
                                    _checkSignPad = xCheckSPNode.InnerText.Trim();
                                }

                                if (!string.IsNullOrEmpty(_clientName))
                                {
                                    listViewDataGridItem = new ListViewItem(new[]
                                    {
                                            _clientName, "", _portNumber,
                                            _sessionTimeOut, _checkSignPad
                                        });

                                    lstClients.Items.Add(_clientName);
                                    lstTerminateClients.Items.Add(_clientName);
                                    cmbDefaultClient.Items.Add(_clientName);
                                    cmbDefaultClient.SelectedIndex = 0;
                                    lstvwSignClients.Items.Add(listViewDataGridItem);
                                }
                            }
                            else if (xNode.ChildNodes[i].ChildNodes.Count == 6)
                            {
                                // The six-child layout is read at the same positions as the
                                // five-child one; the sixth child is never read.
                                XmlNode xClientNameNode = xNode.ChildNodes[i].ChildNodes[0];
                                if (xClientNameNode != null && !string.IsNullOrEmpty(xClientNameNode.InnerText))
                                {
                                    _clientName = xClientNameNode.InnerText.Trim();
                                }

                                XmlNode xFriendlyNameNode = xNode.ChildNodes[i].ChildNodes[1];
                                if (xFriendlyNameNode != null && !string.IsNullOrEmpty(xFriendlyNameNode.InnerText))
                                {
                                    _friendlyName = xFriendlyNameNode.InnerText.Trim();
                                }

                                XmlNode xPortNumberNode = xNode.ChildNodes[i].ChildNodes[2];
                                if (xPortNumberNode != null && !string.IsNullOrEmpty(xPortNumberNode.InnerText))
                                {
                                    _portNumber = xPortNumberNode.InnerText.Trim();
                                }

                                XmlNode xSessionTimeNode = xNode.ChildNodes[i].ChildNodes[3];
                                if (xSessionTimeNode != null && !string.IsNullOrEmpty(xSessionTimeNode.InnerText))
                                {
                                    _sessionTimeOut = xSessionTimeNode.InnerText.Trim();
                                }

                                XmlNode xCheckSPNode = xNode.ChildNodes[i].ChildNodes[4];
                                if (xCheckSPNode != null && !string.IsNullOrEmpty(xCheckSPNode.InnerText))
                                {
                                    _checkSignPad = xCheckSPNode.InnerText.Trim();
                                }
                                if (!string.IsNullOrEmpty(_clientName))
                                {
                                   
                                        // Clients with 6 children go only into the signing-client
                                        // grid, not into the client, terminate or default-client
                                        // lists, and their friendly name is not shown in the
                                        // grid text.
                                        listViewDataGridItem = new ListViewItem(new[]
                                            {
                                                _clientName, "", _portNumber,
                                                _sessionTimeOut, _checkSignPad
                                            });

                                        cmbDefaultClient.SelectedIndex = 0;
                                        lstvwSignClients.Items.Add(listViewDataGridItem);
                                    
                                }
                            }
                        }
                    }

                    // After loading, the first grid row is focused and selected, so the grid
                    // always starts with a selection once any client is shown.
                    if (lstvwSignClients.Items.Count > 0)
                    {
                        lstvwSignClients.Items[0].Focused = true;
                        lstvwSignClients.Items[0].Selected = true;
                    }
                }
            }
            else
            {
                // A missing Clients node is only logged at debug level; the lists stay empty and
                // _clientCount keeps its earlier value. A Clients node without children logs
                // nothing.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: GetClientInformation :: Unable to retrieve the client information from the configuration file.");
                }
            }
        }


        /// <summary>
        ///     Gets the Default Client
        /// </summary>
        private void GetDefaultClientInformation()
        {
            // The DefaultClient node holds the name as its first child and the friendly name as
            // its second.
            string _xpathExpression = "pDocProInformation/System/DefaultClient";
            string _defaultClient = string.Empty;
            string _friendlyName = string.Empty;

            // GetClientInformation has to run first, because the combo selection and the grid
            // search below only find entries it already added.
            var xDocument = new XmlDocument();
            xDocument.Load(_configurationFilePath);
            XmlNode xNode = xDocument.SelectSingleNode(_xpathExpression);
            if (xNode != null)
            {
                if (xNode.HasChildNodes)
                {
                    // HasChildNodes ensures a first child; its trimmed text is the client name
                    // used in both lookups.
                    _defaultClient = xNode.ChildNodes[0].InnerText.Trim();
                    // ChildNodes[1] is null on a default-client node with a single child.
                    if (xNode.ChildNodes[1] != null && !string.IsNullOrEmpty(xNode.ChildNodes[1].InnerText.Trim()))
                        _friendlyName = xNode.ChildNodes[1].InnerText.Trim();

                    // The combo is selected by the same "friendly name (name)" text that
                    // GetClientInformation added, for example "Desk1 (PC-22)", or by the bare name
                    // when no friendly name is stored.
                    if (!string.IsNullOrEmpty(_friendlyName))
                    {
                        cmbDefaultClient.SelectedItem = _friendlyName + " (" + _defaultClient + ")";
                    }
                    else
                    {
                        cmbDefaultClient.SelectedItem = _defaultClient;
                    }

                    // Walks the grid rows by first-column text and stops at the first match, so at
                    // most one row is selected here. Six-child clients are shown with the bare
                    // name and so match through the second branch.
                    for (int i = 0; i < lstvwSignClients.Items.Count; i++)
                    {
                        string _strListViewSelectedText = lstvwSignClients.Items[i].Text;
                        // The combined form is tried first, so with an empty friendly name it compares
                        // against " (name)" and then falls back to the bare name.
                        if (_strListViewSelectedText == _friendlyName + " (" + _defaultClient + ")")
                        {
                            lstvwSignClients.Items[i].Focused = true;
                            lstvwSignClients.Items[i].Selected = true;
                            break;
                        }
                        else if (_strListViewSelectedText == _defaultClient)
                        {
                            lstvwSignClients.Items[i].Focused = true;
                            lstvwSignClients.Items[i].Selected = true;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        ///     Gets the value of the Target Client Node
        /// </summary>
        private void GetTargetClientInformation()
        {
            //Get the xml as an XDocument object
            XDocument xdDocument = XDocument.Load(_configurationFilePath);

            //Check to see if the target client node exists
            bool bTargetClientNodeExists = xdDocument.Descendants("TargetClient").Any();

            //If it doesn't exists, create it
            if (!bTargetClientNodeExists)
            {
                //Create the node
                XElement xTargetClient =
                    XElement.Parse(@"<TargetClient><Name>None</Name><FriendlyName>None</FriendlyName><PortNumber>None</PortNumber><TimeOut>10</TimeOut><CheckForExternalDevice>False</CheckForExternalDevice></TargetClient>");

                //Insert the node
                //Preferably after ClientUsage Node
                XElement xClientUsage = xdDocument.Descendants("ClientUsage").FirstOrDefault();
                // Without a ClientUsage element the new element is never attached, so the save
                // below writes the file back without a TargetClient.
                if (xClientUsage != null)
                    xClientUsage.AddAfterSelf(xTargetClient);

                //Save the xml
                xdDocument.Save(_configurationFilePath);
            }
        }


        /// <summary>
        ///     Update updateClient value in the Configuration xml file
        /// </summary>
        /// <param name="clientName"> Client name to be updated </param>
        /// <param name="sessionTimeOut"> Session Time out value to be updated </param>
        /// <param name="checkSignPad"> Check Sign Pad to be updated </param>
        /// <returns> "true"/"false" </returns>
        private bool UpdateClient(string clientName, string sessionTimeOut, string checkSignPad)
        {
            // Reloads the file, finds the first five-child client whose "friendly name (name)"
            // text equals clientName, overwrites its timeout and sign-pad values and saves.
            try
            {
                var xDocument = new XmlDocument();
                xDocument.Load(_configurationFilePath);
                XmlNode xNode = xDocument.SelectSingleNode("pDocProInformation/System/Clients");
                if (xNode != null && xNode.HasChildNodes)
                {
                    for (int i = 0; i < xNode.ChildNodes.Count; i++)
                    {
                        XmlNode xChildNode = xNode.ChildNodes[i];
                        // Only the five-child layout is searched, since the fixed indexes below
                        // assume its positions; four- and six-child clients are never matched.
                        if (xChildNode != null && xChildNode.HasChildNodes && xChildNode.ChildNodes.Count == 5)
                        {
                            // The key is built as "friendly name (name)", so clientName must be
                            // in that exact form; a client without a friendly name only matches "
                            // (name)".
                            string _updateClientName = xChildNode.ChildNodes[1].InnerText + " (" +
                                                       xChildNode.ChildNodes[0].InnerText + ")";
                            if (_updateClientName == clientName)
                            {
                                // Children 3 and 4 hold the timeout and the sign-pad check.
                                xChildNode.ChildNodes[3].InnerText = sessionTimeOut;
                                xChildNode.ChildNodes[4].InnerText = checkSignPad;
                                // The file is saved only on a match, and the loop stops at the
                                // first one, so when display names repeat only the first entry is
                                // updated.
                                xDocument.Save(_configurationFilePath);
                                break;
                            }
                        }
                    }
                }

                // True also covers a missing Clients node and a client name that matched nothing.
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: UpdateClient :: EXCEPTION = " + ex.Message);
                }

                // Any exception, an unreadable file or a failed save included, is logged at debug
                // level only and reported as false.
                return false;
            }
        }

        /// <summary>
        ///     Updates the port number for a client in the XML file.
        /// </summary>
        /// <param name="clientIdentifier">Client IP Address.</param>
        /// <param name="portNumber">Port Number.</param>
        /// <returns>Flag indicating success or failure.</returns>
        private bool UpdatePortNumber(string clientIdentifier, string portNumber)
        {
            // Same flow as UpdateClient, but the key is the bare client name in child 0, such as
            // "PC-22", compared untrimmed, and only child 2, the port, is changed.
            try
            {
                var xDocument = new XmlDocument();
                xDocument.Load(_configurationFilePath);
                XmlNode xNode = xDocument.SelectSingleNode("pDocProInformation/System/Clients");
                if (xNode != null && xNode.HasChildNodes)
                {
                    for (int i = 0; i < xNode.ChildNodes.Count; i++)
                    {
                        XmlNode xChildNode = xNode.ChildNodes[i];
                        if (xChildNode != null && xChildNode.HasChildNodes && xChildNode.ChildNodes.Count == 5)
                        {
                            // The raw inner text is compared without trimming, so surrounding
                            // spaces in the file stop an otherwise equal name from matching.
                            string _clientIdentifier = xChildNode.ChildNodes[0].InnerText;
                            if (_clientIdentifier == clientIdentifier)
                            {
                                // Child 2 holds the port number.
                                xChildNode.ChildNodes[2].InnerText = portNumber;
                                xDocument.Save(_configurationFilePath);
                                break;
                            }
                        }
                    }
                }

                // True also when no five-child client has this name; nothing is written in that
                // case.
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: UpdatePortNumber :: EXCEPTION = " + ex.Message);
                }

                // Any exception is logged at debug level and returned as false; the file is left
                // as it was if the save did not complete.
                return false;
            }
        }

        /// <summary>
        ///     Gets the IP Address of the current system
        /// </summary>
        /// <returns> string - IP address </returns>
        private string GetIPAddress()
        {
            // Resolves the local host name and returns the first entry of its address list; on a
            // host with several addresses, the resolver's order decides which one is returned.
            string hostName = System.Net.Dns.GetHostName();
            return System.Net.Dns.GetHostByName(hostName).AddressList[0].ToString();
        }

        /// <summary>
        ///     Gets the AuthenticationID configured
        /// </summary>
        /// <returns>AuthenticationID</returns>
        private string GetAuthenticationID()
        {
            string authenticationID = string.Empty;
            try
            {
                // The ID comes from UpdateRegistry; on any exception it is logged at debug level
                // and the empty default is returned, so an empty result covers both failure and an
                // unset ID.
                var updateRegistry = new UpdateRegistry();
                authenticationID = updateRegistry.GetAuthenticationID();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: GetAuthenticationID :: EXCEPTION = " + ex.Message);
                }
            }

            return authenticationID;
        }

        /// <summary>
        ///     Gets the client name
        /// </summary>
        /// <param name="clientName">HostName</param>
        /// <returns>HostName</returns>
        private string GetClientName(string clientName)
        {
            string parseClientName = string.Empty;

            try
            {
                // Reverses the display format: "Desk1 (PC-22)" is split on '(' into "Desk1 " and
                // "PC-22)", the last piece is cut before its first ')' and trimmed, giving
                // "PC-22". Null or empty input returns an empty string.
                if (!string.IsNullOrEmpty(clientName))
                {
                    if (clientName.Contains("("))
                    {
                        // Taking the last '(' piece lets a friendly name with its own parentheses,
                        // such as "Desk (A) (PC-22)", still give "PC-22".
                        string[] clientNameCount = clientName.Split('(');
                        clientName = clientName.Split('(')[clientNameCount.Count() - 1];
                        // If the last piece has no ')', IndexOf returns -1 and Substring throws;
                        // the catch logs this and an empty string is returned.
                        parseClientName = clientName.Substring(0, clientName.IndexOf(")")).Trim();
                    }
                    else
                    {
                        // Text without '(' is taken as a bare name and returned as it is,
                        // untrimmed.
                        parseClientName = clientName;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: GetClientName :: EXCEPTION = " + ex.Message);
                }
            }

            return parseClientName;
        }

        /// <summary>
        ///     Closes the search form
        /// </summary>
        private void CloseSearchForm()
        {
            // _frmSearchClient has to be set before this is called; after it closes, the cursor is
            // set back to the default.
            _frmSearchClient.Close();
            Cursor = Cursors.Default;
        }

        /// <summary>
        ///     Loads the About tab
        /// </summary>
        private void LoadAboutTabDetails()
        {
            try
            {
                RegistryKey registryKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey registryKeySoftware = registryKeyLocalMachine.OpenSubKey(@"Software\pDoc Pro App Server", false);

                if (registryKeySoftware == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: LoadAboutTabDetails :: Unable to find the LocalMachine registry entries.");
                    }
                    return;
                }

                lblCopyRight.Text = Convert.ToString(registryKeySoftware.GetValue("Copyright"));
                lblVersion.Text = lblVersion.Text + (string)registryKeySoftware.GetValue("Version");
                registryKeySoftware.Close();
                // The product label comes from the FOLDER_NAME constant, not from the registry.
                lblProductName.Text = FOLDER_NAME;
            }
            catch (Exception ex)
            {
                // Any failure here, a registry access error for example, is shown to the user in
                // an error box.
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        ///     Shows an information message box owned by this form.
        /// </summary>
        /// <param name="message">Message to be shown</param>
        private void ShowInvokeMessage(string message)
        {
            // Passing the form as owner ties the box to this window, so it opens in front of the
            // form.
            MessageBox.Show(this, message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        ///     Generic Action Method to Show Message Box with appropriate Icon.
        /// </summary>
        /// <param name="message">The message string.</param>
        /// <param name="isError">Determines if its an error.</param>
        private void ShowMessage(string message, bool isError)
        {
            // Unlike ShowInvokeMessage, the box has no owner. Any exception from showing it is
            // swallowed, so a failed message never reaches the caller.
            try
            {
                if (isError)
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Updates Operator Option
        /// </summary>
        /// <param name="applyValues"> Details of the Operator option to be updated</param>
        /// <returns> "true"/"false" </returns>
        private bool UpdateOperatorOptions(Dictionary<string, object> applyValues)
        {
            // An empty dictionary writes nothing and still returns true; a null dictionary throws
            // on Count and the catch returns false.
            try
            {
                if (applyValues.Count > 0)
                {
                    const string _xpathOperatorOption = "pDocProInformation/Operator";
                    const string _xpathOptPrint = "pDocProInformation/Operator/DocumentPrintOption";
                    const string _xpathOptDisplyPrint = "pDocProInformation/Operator/DisplayPrintDialog";
                    const string _xpathOptEntryMethod = "pDocProInformation/Operator/OperatorConfirmation";

                    var xDocument = new XmlDocument();
                    xDocument.Load(_configurationFilePath);
                    XmlNode node = xDocument.SelectSingleNode(_xpathOperatorOption);

                    // A value is written only when its key is in the dictionary and its element
                    // already exists; missing elements are not created.
                    if (node != null)
                    {
                        if (applyValues.ContainsKey("DocumentPrintOption"))
                        {
                            XmlNode optnNode = xDocument.SelectSingleNode(_xpathOptPrint);
                            if (optnNode != null)
                            {
                                optnNode.InnerText = applyValues["DocumentPrintOption"].ToString();
                            }
                        }
                        if (applyValues.ContainsKey("DisplayPrintDialog"))
                        {
                            XmlNode dispPrintNode = xDocument.SelectSingleNode(_xpathOptDisplyPrint);
                            if (dispPrintNode != null)
                            {
                                dispPrintNode.InnerText = applyValues["DisplayPrintDialog"].ToString();
                            }
                        }
                        if (applyValues.ContainsKey("OperatorConfirmation"))
                        {
                            XmlNode methodNode = xDocument.SelectSingleNode(_xpathOptEntryMethod);
                            if (methodNode != null)
                            {
                                methodNode.InnerText = applyValues["OperatorConfirmation"].ToString();
                            }
                        }


                        // The file is saved whenever the Operator section exists, even if no key
                        // matched anything.
                        xDocument.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: UpdateOperatorOptions :: EXCEPTION = " + ex.Message);
                }
                // Any load, select or save failure is logged at debug level and returned as false.
                return false;
            }
        }

        /// <summary>
        /// Rebuilds lstFielddefPairs from the unique-identifier XML file in the common application
        /// data folder, pairing each PDFUniqueIdentifier element with its next sibling, whose text
        /// is read as a file path.
        /// </summary>
        private void PopulatePDFUniqueIdentifiers()
        {
            string uniqueIdentifiersFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                        "\\pDoc Pro App Server\\pDocUniqueIdentifiers.xml";
            // When the file does not exist the list and both text boxes keep whatever they showed
            // before.
            if (File.Exists(uniqueIdentifiersFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(uniqueIdentifiersFilePath);
                // The list is cleared before reading, so repeated calls do not duplicate rows.
                lstFielddefPairs.Items.Clear();

                XmlNodeList list = doc.GetElementsByTagName("PDFUniqueIdentifier");
                txtStaticxmlpath.Text = string.Empty;
                txtuniqueIdentifier.Text = string.Empty;

                foreach (XmlNode uniqueIdentifiernode in list)
                {
                    // A pair is added only when both the identifier and its sibling's text are
                    // non-empty; each identifier element must have a following sibling node.
                    if (!string.IsNullOrEmpty(uniqueIdentifiernode.InnerText) &&
                        !string.IsNullOrEmpty(uniqueIdentifiernode.NextSibling.InnerText))
                    {
                        var pair = new ListViewItem();
                        pair.Text = uniqueIdentifiernode.InnerText.Trim();
                        // Only the file name of the path is shown: "C:\Defs\form.xml" becomes
                        // "form.xml".
                        string filepath = Path.GetFileName(uniqueIdentifiernode.NextSibling.InnerText.Trim());
                        pair.SubItems.Add(filepath);
                        lstFielddefPairs.Items.Add(pair);
                    }
                }
            }
        }

        /// <summary>
        ///     Updates Add Field details to configuration xml
        /// </summary>
        /// <param name="applyValues"> Details of the Add Field  option to be updated</param>
        /// <returns> "true"/"false" </returns>
        private bool UpdateAddFields(Dictionary<string, object> applyValues)
        {
            // Same write pattern as UpdateOperatorOptions, applied to the AddFields section.
            const string _xpathAddFieldsOption = "pDocProInformation/AddFields";
            const string _xpathAddSignFields = "pDocProInformation/AddFields/AddSignaturefields";
            const string _xpathFieldDefFolder = "pDocProInformation/AddFields/FieldDefinitionFolderPath";
            try
            {
                // An empty dictionary writes nothing and returns true; a null one throws and
                // returns false.
                if (applyValues.Count > 0)
                {
                    var xDocument = new XmlDocument();
                    xDocument.Load(_configurationFilePath);
                    XmlNode node = xDocument.SelectSingleNode(_xpathAddFieldsOption);

                    // Each key is written only if its element already exists, and the file is
                    // saved whenever AddFields exists, even with no key matched.
                    if (node != null)
                    {
                        if (applyValues.ContainsKey("AddSignaturefields"))
                        {
                            XmlNode addNode = xDocument.SelectSingleNode(_xpathAddSignFields);
                            if (addNode != null)
                            {
                                addNode.InnerText = applyValues["AddSignaturefields"].ToString();
                            }
                        }
                        if (applyValues.ContainsKey("FieldDefinitionFolderPath"))
                        {
                            XmlNode fieldFolderPath = xDocument.SelectSingleNode(_xpathFieldDefFolder);
                            if (fieldFolderPath != null)
                            {
                                fieldFolderPath.InnerText = applyValues["FieldDefinitionFolderPath"].ToString();
                            }
                        }

                        xDocument.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: UpdateAddFields :: EXCEPTION = " + ex.Message);
                }
                // Any failure is logged at debug level and returned as false.
                return false;
            }
        }

        /// <summary>
        ///     Load Add Field details from configuration XML
        /// </summary>
        private void LoadAddFields()
        {
            // ParseAddFieldData may create the AddFields section and save the file first, so
            // loading this tab can write the configuration.
            Dictionary<string, object> retAddFieldDictionary = ParseAddFieldData();
            // Nothing is loaded unless AddSignaturefields is present; a null result from the
            // parser also leaves both controls unchanged.
            if (retAddFieldDictionary != null && retAddFieldDictionary.Count > 0 &&
                retAddFieldDictionary.ContainsKey("AddSignaturefields"))
            {
                // The stored text is converted to an int and then to bool, so "0" unchecks and any
                // other integer checks; text that is not a number throws FormatException.
                if (retAddFieldDictionary.ContainsKey("AddSignaturefields"))
                    chkAddSignField.Checked = Convert.ToBoolean(Convert.ToInt32(retAddFieldDictionary["AddSignaturefields"]));
                if (retAddFieldDictionary.ContainsKey("FieldDefinitionFolderPath"))
                    txtFieldDefFolder.Text =
                        Convert.ToString(retAddFieldDictionary["FieldDefinitionFolderPath"]);
            }
        }

        /// <summary>
        ///     To add the AddFields Comment node to Configuration File.
        /// </summary>
        private Dictionary<string, object> ParseAddFieldData()
        {
            // Returns the AddFields children keyed by element name with their text; if the section
            // is missing, it is built with default values, saved and then read back.
            try
            {
                //Get value from AddField node of Configuration file
                string _addFieldsXpathExpression = "pDocProInformation/AddFields";
                var retAddFieldDictionary = new Dictionary<string, object>();

                var xDocument = new XmlDocument();
                xDocument.Load(_configurationFilePath);
                XmlNode xAddnode = xDocument.SelectSingleNode(_addFieldsXpathExpression);
                if (xAddnode != null)
                {
                    foreach (XmlNode innerNode in xAddnode.ChildNodes)
                    {
                        // Dictionary.Add throws on a repeated element name, and the catch below
                        // turns that into a null result.
                        retAddFieldDictionary.Add(innerNode.Name, Convert.ToString(innerNode.InnerText));
                    }
                    return retAddFieldDictionary;
                }
                // Defaults: signature fields off ("0") and a field-definition folder under the
                // common application data folder.
                XmlNode xAddfieldNode = xDocument.CreateNode(XmlNodeType.Element, "AddFields", null);

                //create the new child node for AddSignatureField and FieldDef Path
                XmlElement addSignatureFields = xDocument.CreateElement("AddSignaturefields");
                addSignatureFields.InnerText = "0";
                XmlElement fieldDefFolderPath = xDocument.CreateElement("FieldDefinitionFolderPath");
                fieldDefFolderPath.InnerText = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                               "\\pDoc Pro App Server\\Field Definition Files";
                xAddfieldNode.AppendChild(addSignatureFields);
                xAddfieldNode.AppendChild(fieldDefFolderPath);
                XmlNode xOpNode = xDocument.SelectSingleNode("pDocProInformation/Operator");
                // InsertAfter places the section right after Operator, which has to be a direct
                // child of the root element; when Operator is missing, the null reference node
                // puts AddFields first under the root.
                xDocument.DocumentElement.InsertAfter(xAddfieldNode, xOpNode);
                xDocument.Save(_configurationFilePath);

                // The section is selected again after the save, so the dictionary is filled the
                // same way as for a section that already existed.
                xAddnode = xDocument.SelectSingleNode(_addFieldsXpathExpression);
                if (xAddnode != null)
                {
                    foreach (XmlNode innerNode in xAddnode.ChildNodes)
                    {
                        retAddFieldDictionary.Add(innerNode.Name, Convert.ToString(innerNode.InnerText));
                    }
                }

                return retAddFieldDictionary;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: ParseAddFieldData :: EXCEPTION = " + ex.Message);
                }

                // On any exception null is returned, which LoadAddFields takes to mean there is
                // nothing to load.
                return null;
            }
        }








        /// <summary>
        /// One logger for the whole class, named after the declaring type found by reflection;
        /// every debug message in this file goes through it behind an IsDebugEnabled check.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True when the client element has a FriendlyName element at any depth, even an empty one.
        /// </summary>
        private static bool HasFriendlyName(XElement client)
        {
            return client.Descendants("FriendlyName").Any();
        }

        #region ClientNameMatcher

        private sealed partial class ClientNameMatcher
        {
            /// <summary>
            /// The client name to look for; it has to be set before IsUndetectedClient is called.
            /// </summary>
            public string clientIdentifier;

            public bool IsUndetectedClient(XElement client)
            {
                // Matches only when Name equals clientIdentifier exactly and an UnDetectedClient
                // element reads as true through Convert.ToBoolean, as "True" or "true" do. A
                // missing Name element throws, and text such as "1" throws FormatException.
                return client.Element("Name").Value == clientIdentifier &&
                       client.Element("UnDetectedClient") != null &&
                       Convert.ToBoolean(client.Element("UnDetectedClient").Value);
            }
        }

        #endregion
    }
}
