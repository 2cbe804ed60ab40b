/*
 * Lets an administrator map PDF document identifiers to field definition files, register signing
 * clients by hand, and load signature capture defaults into the form. The browse and add handlers
 * work as a pair: browse accepts only an XML file inside the configured field definition folder,
 * and add stores that file's name with the identifier in pDocUniqueIdentifiers.xml under the
 * shared application data folder, creating the file if needed, then refreshes the list. The manual
 * client handler checks the typed address, appends a Client entry to the configuration file, adds
 * a matching list row and starts discovery. LoadSignatureCaptureData reads DefaultParam.xml with
 * XPath and sets each control, falling back to defaults where nodes are missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Topaz.pDocProServerSDK;
using System.Security.AccessControl;
using System.Security.Principal;
using log4net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        #region eventHandlers

        /// <summary>
        /// Browse Button event to open the folder browser dialog box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowseFieldDefFile_Click(object sender, EventArgs e)
        {
            // The dialog opens in the folder typed in the field definition box when there is one,
            // otherwise in the server's folder under the shared application data directory.
            OpenFileDialog ofdStatic = new OpenFileDialog(); ;
            ofdStatic.Filter = "XML Files|*.xml";
            ofdStatic.Title = "Select a file";
            if (!string.IsNullOrEmpty(txtFieldDefFolder.Text.Trim()))
            {
                ofdStatic.InitialDirectory = txtFieldDefFolder.Text.Trim();
            }
            else
            {
                ofdStatic.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server";
            }
            DialogResult drResult = ofdStatic.ShowDialog();
            if (drResult == DialogResult.OK)
            {
                // The file is accepted only if its directory equals the folder text exactly, as an
                // ordinal, case-sensitive match on the untrimmed text. GetDirectoryName drops any
                // trailing backslash, so a folder typed as "C:\Defs\" never matches a file chosen
                // in "C:\Defs".
                if (txtFieldDefFolder.Text == Path.GetDirectoryName(ofdStatic.FileName))
                {
                    // The full path is kept in the box, but the add handler stores only the file
                    // name part.
                    txtStaticxmlpath.Text = ofdStatic.FileName;
                }
                else
                {
                    ShowMessage(MSG_FIELDDEFFILE_PATH_ERROR, true);
                }

            }
        }

        /// <summary>
        /// This code will add a new PDF document identifier with field definition file name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            try
            {
                bool replaceExistingFile = false;
                // The identifier list always lives at this fixed location, whatever field
                // definition folder is configured.
                path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\pDocUniqueIdentifiers.xml";

                // A whitespace-only identifier is rejected here; the trimmed text is what gets
                // stored and compared further down.
                if (string.IsNullOrEmpty(txtuniqueIdentifier.Text.Trim()))
                {
                    ShowMessage(MSG_PDFUNIQUE_TEXT_EMPTY, true);
                    txtuniqueIdentifier.Text = string.Empty;
                    txtuniqueIdentifier.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtStaticxmlpath.Text))
                {
                    ShowMessage(MSG_FIELDDEFIN_PATH_EMPTY, true);
                    txtStaticxmlpath.Text = string.Empty;
                    txtStaticxmlpath.Focus();
                    return;
                }
                if (File.Exists(path))
                {
                    XmlDocument xmlAdminInfo = new XmlDocument();
                    // With no resolver, external references in the file are not fetched while it
                    // loads.
                    xmlAdminInfo.XmlResolver = null;
                    xmlAdminInfo.Load(path);
                    XmlElement root = xmlAdminInfo.DocumentElement;
                    if (root != null)
                    {
                        // This is the element new entries are appended to later on, so it is
                        // looked up before any change to the document.
                        XmlNodeList xmlNodeAdminFileName = xmlAdminInfo.GetElementsByTagName("pDocUniqueIdentifierInformation");
                        XmlNodeList xmlUniqueIdentifierList = xmlAdminInfo.GetElementsByTagName("PDFUniqueIdentifier");
                        foreach (XmlNode nodeUniqueIden in xmlUniqueIdentifierList)
                        {
                            // The duplicate check ignores case. "inv-01" matches an existing
                            // "INV-01", and the add stops with nothing saved.
                            if (nodeUniqueIden.InnerText.ToUpper() == txtuniqueIdentifier.Text.Trim().ToUpper())
                            {
                                ShowMessage(MSG_PDFUNIQUE_EXISTS, false);
                                txtuniqueIdentifier.Focus();
                                return;
                            }
                        }
                        // Only the file name is compared, with case significant, so a file of the
                        // same name in another folder counts as the same definition file.
                        XmlNodeList xmlFileDefNameList = xmlAdminInfo.GetElementsByTagName("FieldDefinitionFile");
                        foreach (XmlNode nodeFileDefName in xmlFileDefNameList)
                        {
                            if (nodeFileDefName.InnerText == Path.GetFileName(txtStaticxmlpath.Text))
                            {
                                // Yes overwrites the identifier of the existing entry for this
                                // file. No returns at once, and nothing is saved or refreshed.
                                DialogResult drFileDefNameConfirm = System.Windows.Forms.MessageBox.Show(MSG_PDFUNIQUEIDEN_REPLACE, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                if (drFileDefNameConfirm == DialogResult.Yes)
                                {
                                    // The identifier is taken to be the first child of its
                                    // PDFDocument, the order every entry gets when it is created
                                    // below. The break means only the first entry naming this file
                                    // is changed.
                                    nodeFileDefName.ParentNode.ChildNodes[0].InnerText = txtuniqueIdentifier.Text.Trim();
                                    replaceExistingFile = true;
                                    break;
                                }
                                return;
                            }
                        }

                        // Without a replacement, a new PDFDocument is built with the identifier
                        // first and the file name second, keeping the child order the replace path
                        // relies on.
                        if (!replaceExistingFile)
                        {
                            XmlElement child = xmlAdminInfo.CreateElement("PDFDocument");
                            XmlNode element = xmlAdminInfo.CreateElement("PDFUniqueIdentifier");
                            element.InnerText = txtuniqueIdentifier.Text.Trim();
                            child.AppendChild(element);
                            element = xmlAdminInfo.CreateElement("FieldDefinitionFile");
                            element.InnerText = Path.GetFileName(txtStaticxmlpath.Text);
                            child.AppendChild(element);
                            // New entries are appended under the first
                            // pDocUniqueIdentifierInformation element. If the root has a different
                            // name, this throws and the add fails with a message.
                            xmlNodeAdminFileName[0].AppendChild(child);
                        }
                        //Save the document
                        xmlAdminInfo.Save(path);
                        // The confirmation message appears only on this branch. When the file is
                        // created from scratch, the list refresh below is the only feedback.
                        ShowMessage(MSG_PDFUNIQUE_INFO_UPDATE, false);
                    }
                }
                else
                {
                    // When no list file exists yet, the whole document with its single entry is
                    // written to a string and then loaded and saved, so the file starts with the
                    // same root and child order the other branch expects.
                    XmlDocument xmlAdminInfo = new XmlDocument();
                    StringBuilder envelopeBuilder = new StringBuilder();
                    // Leaving the using block disposes the writer, which flushes everything into
                    // the builder before ToString reads it.
                    using (XmlWriter xml = XmlWriter.Create(envelopeBuilder))
                    {
                        xml.WriteStartDocument();
                        xml.WriteStartElement("pDocUniqueIdentifierInformation", string.Empty);
                        xml.WriteStartElement("PDFDocument", string.Empty);
                        CreateNode("PDFUniqueIdentifier", txtuniqueIdentifier.Text.Trim(), xml);
                        CreateNode("FieldDefinitionFile", System.IO.Path.GetFileName(txtStaticxmlpath.Text), xml);
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                    }
                    xmlAdminInfo.LoadXml(envelopeBuilder.ToString());
                    xmlAdminInfo.Save(path);
                }
                // Reached after a new entry, a replacement or a new file. Every early return above
                // skips the refresh.
                PopulatePDFUniqueIdentifiers();
            }
            catch (Exception ex)
            {
                // Failures while loading, parsing or saving are written to the log only when debug
                // logging is on. The user always sees the message with the exception text
                // appended.
                if (log.IsDebugEnabled)
                {
                    log.Debug("Add field definition :: EXCEPTION = " + ex.Message);
                }
                ShowMessage(MSG_FAILED + ex.Message, true);
            }
        }

        /// <summary>
        /// Event handler invoked when the user clicks the "Apply" button for adding static signature fields.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyAddFields_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> updateData = new Dictionary<string, object>();
            // The bool becomes 1 or 0, so the stored flag is numeric rather than True or False.
            updateData["AddSignaturefields"] = Convert.ToInt32(chkAddSignField.Checked);
            // The folder is passed exactly as typed, untrimmed, the same text the browse handler
            // compares against.
            updateData["FieldDefinitionFolderPath"] = txtFieldDefFolder.Text;
            if (!UpdateAddFields(updateData))
            {
                ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                return;
            }
            ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
        }
        /// <summary>
        /// This event handler will show the warning message if the user will uncheck the checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAppendDateAndTime_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking asks for confirmation. If the user answers No, setting Checked back
            // to true raises this handler again, and it does nothing because the box is now
            // checked. Answering Yes sets a value the box already has, so no further event
            // follows.
            if (!chkAppendDateAndTime.Checked)
            {
                if (MessageBox.Show(this, MSG_APPENDDATETIME_UNSELECTED, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    chkAppendDateAndTime.Checked = false;
                }
                else
                {
                    chkAppendDateAndTime.Checked = true;
                }
            }
        }
        #endregion

        #region methods

        private void txtuniqueIdentifier_TextChanged(object sender, EventArgs e)
        {
            // Clear is enabled while either box holds any text, even spaces. The handler for the
            // other box applies the same rule, so the button state does not depend on which box
            // changed last.
            if (!string.IsNullOrEmpty(txtuniqueIdentifier.Text) || !string.IsNullOrEmpty(txtStaticxmlpath.Text))
            {
                btnClear.Enabled = true;
            }
            else
            {
                btnClear.Enabled = false;
            }
        }

        private void txtStaticxmlpath_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtuniqueIdentifier.Text) || !string.IsNullOrEmpty(txtStaticxmlpath.Text))
            {
                btnClear.Enabled = true;
            }
            else
            {
                btnClear.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for value change of add button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNewpDocProClient_Click(object sender, EventArgs e)
        {
            try
            {
                string strClientIdentifier = string.Empty;
                if (!string.IsNullOrEmpty(txtClientIdentifier.Text))
                {
                    var match = Regex.Match(txtClientIdentifier.Text, IPADDRESS_REGULAR_EXPRESSION);
                    string[] str = txtClientIdentifier.Text.Split('.');
                    if (match.Success && str.Length <= 4)
                    {
                        // The configuration file is read fresh on every click, so the duplicate
                        // check sees entries saved earlier in the session.
                        var doc = XDocument.Load(this._configurationFilePath);
                        IEnumerable<XElement> clients = from item in doc.Descendants("Client") select (item);
                        // The match against existing Name values is exact and case-sensitive, on
                        // the untrimmed text.
                        IEnumerable<XElement> matchingClients = clients.Where(client => client.Element("Name").Value == txtClientIdentifier.Text);
                        if (matchingClients.Count() > 0)
                        {
                            MessageBox.Show((txtClientIdentifier.Text + CLIENT_ALREADY_EXISTS), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        // The new client goes into the last Clients element, with an empty
                        // friendly name and port, a timeout of 10, external device checking off,
                        // and a flag marking it as not detected.
                        doc.Descendants("Clients").LastOrDefault().Add(
                                new XElement("Client",
                                new XElement("Name", txtClientIdentifier.Text),
                                new XElement("FriendlyName", string.Empty),
                                new XElement("PortNumber", ""),
                                new XElement("TimeOut", "10"),
                                new XElement("CheckForExternalDevice", "False"),
                                new XElement("UnDetectedClient","true")
                                   )
                                );
                        doc.Save(this._configurationFilePath);
                        // The row mirrors what was just saved: the address, the type "Manual", an
                        // empty port, timeout "10" and "False" for external device checking.
                        ListViewItem manualClientItem = new ListViewItem(new string[] { txtClientIdentifier.Text.Trim(), "Manual", "", "10", "False"});

                        lstvwSignClients.Items.Add(manualClientItem);
                        strClientIdentifier = txtClientIdentifier.Text.Trim();
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("SIGNINGCLIENT :: DiscoverClients :: Before calling SendMessageToSpecificIP");
                        }

                        // Each click creates its own SigningClient. The discovery event is
                        // connected before DiscoverManualClients runs, so results raised during
                        // that call reach signClient_clientDiscovered.
                        SigningClient clientDetect = new SigningClient();
                        clientDetect.clientDiscovered += new ClientDiscovered(signClient_clientDiscovered);
                        clientDetect.DiscoverManualClients();
                        MessageBox.Show(ADD_NEW_CLIENT, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The input box is cleared only after the client has been saved and
                        // discovery started. The rejection paths leave the text for the user to
                        // correct.
                        txtClientIdentifier.Text = string.Empty;
                    }
                    else
                    {
                        MessageBox.Show(INVALID_CLIENT_IDENTIFIER, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(CLIENT_IDENTIFIER_PORT_NUMBER_BLANK, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception exp)
            {
                // Errors here are only logged, and only when debug logging is on. No message tells
                // the user that the add failed.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnAddNewpDocProClient_Click :: EXCEPTION = " + exp.Message);
                }
            }
        }


        /// <summary>
        /// This code will allow IP address only.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClientIdentifier_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, dots and control keys such as Backspace get through. Ctrl+V is a
            // control key, so pasted text skips this filter, and the pattern check in the add
            // handler still applies to it.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This code will allow port number only.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPortNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys are accepted, so a port cannot be typed with a sign,
            // separator or letter.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void rdbPolling_CheckedChanged(object sender, EventArgs e)
        {
            // The polling interval can be changed only while polling is the selected mode.
            if (rdbPolling.Checked)
            {
                pollingNumericDropDown.Enabled = true;
            }
            else
            {
                pollingNumericDropDown.Enabled = false;
            }
        }

        private void LoadSignatureCaptureData()
        {
            try
            {
                string defaultParamFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\DefaultParam.xml";

                string signatureCaptureAttribute = @"pDocProServer/SignatureCaptureData/SignPosition";
                string signInkColorAttribute = @"pDocProServer/SignatureCaptureData/InkColor";

                string penLinewidthAttribute = @"pDocProServer/PencilMarkups/LineWidth";
                string penLineColorAttribute = @"pDocProServer/PencilMarkups/LineColor";
                string inkThicknessAttribute = @"pDocProServer/SignatureCaptureData/InkThickness";
                string signerPhotoElement = @"pDocProServer/SignatureCaptureData/SignerPhoto";

                string signerLocationElement = @"pDocProServer/SignatureCaptureData/SignerLocation";
                string showConfirmationMsgElement = @"pDocProServer/DoneButton/ShowConfirmationMsg";
                string confirmationMsgElement = @"pDocProServer/DoneButton/MessageText";
                // This text fills the confirmation box when the file has no MessageText node.
                string confirmationMsgText = "Do you agree that the information you have provided is complete and correct, and that you want to conduct business electronically?";

                string osk = @"pDocProServer/OnScreenKeyboard";
                string isReqSign = @"pDocProServer/SignatureCaptureData/CheckSignatureSpots";
                string automaticallyConfirmSigner = @"pDocProServer/SignatureCaptureData/AutomaticallyConfirmSigner";

                if (File.Exists(defaultParamFilePath))
                {
                    XmlDocument xmlAdminInfo = new XmlDocument();
                    xmlAdminInfo.XmlResolver = null;
                    xmlAdminInfo.Load(defaultParamFilePath);

                    XmlNode signatureCaptureNode = xmlAdminInfo.SelectSingleNode(signatureCaptureAttribute);
                    if (signatureCaptureNode != null)
                    {
                        // Each known position maps to a fixed index in the combo. Any other text,
                        // including an empty node, selects index 3, and so does a missing node.
                        switch (signatureCaptureNode.InnerText)
                        {
                            case ("Behind"):
                                cmbSignPosition.SelectedIndex = 0;
                                break;
                            case ("Beside"):
                                cmbSignPosition.SelectedIndex = 1;
                                break;
                            case ("Image Only"):
                                cmbSignPosition.SelectedIndex = 2;
                                break;
                            default:
                                cmbSignPosition.SelectedIndex = 3;
                                break;
                        }
                    }
                    else
                    {
                        cmbSignPosition.SelectedIndex = 3;
                    }

                    XmlNode inkColorNode = xmlAdminInfo.SelectSingleNode(signInkColorAttribute);
                    if (inkColorNode != null)
                    {
                        // The ink color is stored without a leading '#' and one is added here, so
                        // "0000FF" becomes "#0000FF", which is blue. The line color below is
                        // passed on as stored, with nothing added.
                        Color bkColor = System.Drawing.ColorTranslator.FromHtml("#" + inkColorNode.InnerText);
                        lblSignInkColor.BackColor = bkColor;
                    }
                    else
                    {
                        Color bkColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                        lblSignInkColor.BackColor = bkColor;
                    }

                    XmlNode nodeSignInkColor = xmlAdminInfo.SelectSingleNode(inkThicknessAttribute);
                    if (nodeSignInkColor != null)
                    {
                        // The thickness must be an integer within the control's range. Text that
                        // does not parse, or a value out of range, throws, and the catch below
                        // then skips every setting after this one. If the node is missing, the
                        // current value stays.
                        numUpDownInkThickness.Value = (decimal)Convert.ToInt32(nodeSignInkColor.InnerText);
                    }

                    XmlNode signatureCapturePhoto = xmlAdminInfo.SelectSingleNode(signerPhotoElement);
                    if (signatureCapturePhoto != null)
                    {
                        // "0" means required and "1" optional; any other text selects absent. If
                        // the node is missing, the radio buttons keep whatever state they had.
                        if (signatureCapturePhoto.InnerText == "0")
                        {
                            rdoSignerPhotoRequired.Checked = true;
                        }
                        else if (signatureCapturePhoto.InnerText == "1")
                        {
                            rdoSignerPhotoOptional.Checked = true;
                        }
                        else
                        {
                            rdoSignerPhotoAbsent.Checked = true;
                        }
                    }
                    XmlNode signatureCaptureLocation = xmlAdminInfo.SelectSingleNode(signerLocationElement);
                    if (signatureCaptureLocation != null)
                    {
                        // This uses the same 0, 1 or other scheme as the signer photo setting, and
                        // it likewise leaves the buttons alone when the node is missing.
                        if (signatureCaptureLocation.InnerText == "0")
                        {
                            rdbSignerLocationRequired.Checked = true;
                        }
                        else if (signatureCaptureLocation.InnerText == "1")
                        {
                            rdbSignerLocationOptional.Checked = true;
                        }
                        else
                        {
                            rdbSignerLocationAbsent.Checked = true;
                        }
                    }

                    XmlNode lineColorNode = xmlAdminInfo.SelectSingleNode(penLineColorAttribute);
                    if (lineColorNode != null)
                    {
                        // Unlike the ink color, this value must already be in a form FromHtml
                        // accepts, such as "#FF0000" or a named color.
                        Color bkColor = System.Drawing.ColorTranslator.FromHtml(lineColorNode.InnerText);
                        lblLineInkColor.BackColor = bkColor;
                    }
                    else
                    {
                        Color bkColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                        lblLineInkColor.BackColor = bkColor;
                    }

                    XmlNode nodeLinewidth = xmlAdminInfo.SelectSingleNode(penLinewidthAttribute);
                    if (nodeLinewidth != null)
                    {
                        // As with ink thickness, the width must parse as an integer within the
                        // control's range. If the node is missing, the width falls back to 2.
                        numUpDownLineWidth.Value = (decimal)Convert.ToInt32(nodeLinewidth.InnerText);
                    }
                    else
                    {
                        numUpDownLineWidth.Value = 2;
                    }

                    XmlNode showConfirmationMsgnode = xmlAdminInfo.SelectSingleNode(showConfirmationMsgElement);
                    if (showConfirmationMsgnode != null)
                    {
                        // Only the exact text "1" turns the confirmation on. Any other value, or a
                        // missing node, turns it off.
                        if (showConfirmationMsgnode.InnerText == "1")
                        {
                            chkConfirmationMsg.Checked = true;
                        }
                        else
                        {
                            chkConfirmationMsg.Checked = false;
                        }
                    }
                    else
                    {
                        chkConfirmationMsg.Checked = false;
                    }
                    XmlNode showConfirmationMsgTextNode = xmlAdminInfo.SelectSingleNode(confirmationMsgElement);
                    if (showConfirmationMsgTextNode != null)
                    {
                        // The stored text is shown as is, even when it is empty. The built-in
                        // wording is used only when the node is missing.
                        txtConfirmationMsg.Text = showConfirmationMsgTextNode.InnerText;
                    }
                    else
                    {
                        txtConfirmationMsg.Text = confirmationMsgText;
                    }
                    XmlNode confirmAutomaticallySignerElement = xmlAdminInfo.SelectSingleNode(automaticallyConfirmSigner);
                    if (confirmAutomaticallySignerElement != null)
                    {
                        // Only "1" checks the box. If the node is missing, the box keeps its
                        // current state.
                        if (confirmAutomaticallySignerElement.InnerText == "1")
                        {
                            chkAutomaticConfirmSign.Checked = true;
                        }
                        else
                        {
                            chkAutomaticConfirmSign.Checked = false;
                        }

                    }

                    XmlNode oskNode = xmlAdminInfo.SelectSingleNode(osk);
                    if (oskNode != null)
                    {
                        // Only "1" selects the available option. Any other value, or a missing
                        // node, selects not available.
                        if (oskNode.InnerText == "1")
                        {
                            rdoOSKAvailable.Checked = true;
                        }
                        else
                        {
                            rdoOSKNotAvailable.Checked = true;
                        }
                    }
                    else
                    {
                        rdoOSKNotAvailable.Checked = true;
                    }

                    XmlNode isReqSignNode = xmlAdminInfo.SelectSingleNode(isReqSign);
                    if (isReqSignNode != null)
                    {
                        // Only "1" checks the box. If the node is missing, the box keeps its
                        // current state.
                        if (isReqSignNode.InnerText == "1")
                        {
                            chkReqSign.Checked = true;
                        }
                        else
                        {
                            chkReqSign.Checked = false;
                        }
                    }
                }
                else
                {
                    // Without the file, only these three controls get fallback values and all
                    // others keep their current state. The position here is index 2, whereas a
                    // missing position node inside an existing file selects index 3.
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: Unable to find the default parameter file.");
                    }
                    chkCheckForExtDevice.Checked = false;
                    cmbSignPosition.SelectedIndex = 2;
                    Color bkColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                    lblSignInkColor.BackColor = bkColor;
                }
            }
            catch (Exception exp)
            {
                // Any failure ends loading at that setting. Controls already set keep their new
                // values, later ones keep their previous ones, and the user is not told.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: LoadSignatureCaptureData :: EXCEPTION = " + exp.Message);
                }
            }
        }


        #endregion

    }
}
