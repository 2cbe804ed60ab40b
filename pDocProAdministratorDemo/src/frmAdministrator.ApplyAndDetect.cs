/*
 * Turns the administrator form's tabs into saved settings and finds signing clients on the
 * network. Each Apply handler checks its inputs, turns controls into string flags in a
 * Dictionary<string, object>, and passes it to an Update method that writes the settings, showing
 * success only if that call returns true. Client discovery starts one-shot System.Threading timers
 * and a SigningClient search, then shows a modal search form. Discovery callbacks and timer
 * callbacks reach the UI through BeginInvoke, and the detect-timeout callback closes the form and
 * reports how many clients are new. Keystroke filters, colour and file pickers, link handlers and
 * list view drawing complete the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Topaz.pDocProServerSDK;
using Microsoft.Win32;
using System.IO;
using log4net;
using System.Threading;
using System.Drawing;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
namespace pDocProAdministratorDemo
{
    /// <summary>
    /// This class implements administrative options for 
    /// signing documents using pDoc Pro clients.
    /// </summary> 
    #region frmAdministrator class
    public partial class frmAdministrator : Form
    {
        /// <summary>
        /// Display ok button click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>  
        private void btnApplyDocumentOptions_Click(object sender, EventArgs e)
        {
            // Every early return below leaves the saved settings unchanged, because nothing is
            // written until UpdateDocumentOptions runs at the end.
            try
            {
                //check for default folders
                if ((txtSaveFolder.Text == txtInputFolder.Text) || (txtSaveFolder.Text == txtSelectionFolder.Text) || (txtInputFolder.Text == txtSelectionFolder.Text))
                {
                    // The three folders must all differ: any matching pair, e.g. save and input
                    // both "C:\Docs\", stops here. The check compares the raw text,
                    // case-sensitively, before any trimming.
                    ShowMessage(MSG_FOLDERMATCH_ERROR, false);
                    return;
                }

                // check for default doc is existing in input folder
                if (!string.IsNullOrEmpty(txtDefaultDocForDemo1.Text))
                {
                    // GetDirectoryName drops the file name and the trailing separator, so
                    // "C:\In\a.pdf" gives "C:\In", and the backslash added next makes "C:\In\".
                    // Only that form equals an input folder text that ends in a backslash.
                    string path = Path.GetDirectoryName(txtDefaultDocForDemo1.Text.Trim());
                    path += @"\";
                    if (path == txtInputFolder.Text)
                    {
                        // A default document must not sit directly in the input folder. The check
                        // is an exact string match on the parent folder, so a file in a subfolder
                        // of the input folder passes.
                        ShowMessage(MSG_INPUTFOLDERMATCH_ERROR, false);
                        return;
                    }
                }

                // check for default doc is existing in input folder
                if (!string.IsNullOrEmpty(txtDefaultDocForDemo2.Text))
                {
                    // Same parent-folder check as for the first default document, applied to the
                    // second one.
                    string path = Path.GetDirectoryName(txtDefaultDocForDemo2.Text.Trim());
                    path += @"\";
                    if (path == txtInputFolder.Text)
                    {
                        ShowMessage(MSG_INPUTFOLDERMATCH_ERROR, false);
                        return;
                    }
                }

                //build dictionary
                Dictionary<string, object> inputProps = new Dictionary<string, object>();
                // Paths are trimmed here even though the checks above used the untrimmed text.
                inputProps["StorageFolderPath"] = txtSaveFolder.Text.Trim();
                inputProps["InputFolderPath"] = txtInputFolder.Text.Trim();
                inputProps["SelectionFolderPath"] = txtSelectionFolder.Text.Trim();
                inputProps["Originator1DefaultDocPath"] = txtDefaultDocForDemo1.Text.Trim();
                inputProps["Originator2DefaultDocPath"] = txtDefaultDocForDemo2.Text.Trim();
                // Booleans are stored as the strings "1" and "0", not as bool, which is the form
                // the update methods receive throughout this file.
                if (chkDocFullPath.Checked)
                {
                    inputProps["DisplayDocFullPathForOriginator1"] = "1";
                }
                else
                {
                    inputProps["DisplayDocFullPathForOriginator1"] = "0";
                }
                // Never, Ask and Always map to "1", "2" and "3". If none of the three radios is
                // checked, no DocumentPrintOption key is added at all.
                if (rdoPrintNever.Checked)
                {
                    inputProps["DocumentPrintOption"] = "1";
                }
                else if (rdoPrintAsk.Checked)
                {
                    inputProps["DocumentPrintOption"] = "2";
                }
                else if (rdoPrintAlways.Checked)
                {
                    inputProps["DocumentPrintOption"] = "3";
                }

                if (chkDisplayPrintDialog.Checked)
                {
                    inputProps["DisplayPrintDialog"] = "1";
                }
                else
                {
                    inputProps["DisplayPrintDialog"] = "0";
                }

                // PollingTime holds NumericUpDown.Value as a decimal object rather than a string,
                // which is one reason the dictionary values are typed object. Both monitoring
                // modes store the same polling value, and with neither radio checked both keys are
                // left out.
                if (rdbAutomaticMonitoring.Checked)
                {
                    inputProps["MonitoringOption"] = "1";
                    inputProps["PollingTime"] = pollingNumericDropDown.Value;
                }
                else if (rdbPolling.Checked)
                {
                    inputProps["MonitoringOption"] = "2";
                    inputProps["PollingTime"] = pollingNumericDropDown.Value;
                }
                // update to xml file 

                if (!UpdateDocumentOptions(inputProps))
                {
                    // A false result from UpdateDocumentOptions is shown as an error, and the
                    // handler stops before the success message.
                    ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                    return;
                }

                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged at debug level; the user sees no message, unlike
                // btnApplyHomeScreen_Click.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnApplyDocumentoptions :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Key press event handler for document name text box.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param> 
        private void txtDocName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key. Letters, digits, whitespace, control keys such as
            // Backspace, and the listed punctuation pass, while characters such as * / \ : ? " < >
            // | ; and ~ are refused. Only typed characters go through this check.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) || e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%' || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_' || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}' || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key press event handler for first name text box.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter as the document name box, for the first name.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) || e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%' || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_' || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}' || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Key press event handler for last name text box.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter again, for the last name.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) || e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%' || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_' || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}' || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key press event handler for room number text box.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter for the room number, so letters and punctuation are accepted
            // here as well as digits.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) || e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%' || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_' || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}' || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Apply button click event handler for display parameters.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnApplyHomeScreen_Click(object sender, EventArgs e)
        {
            // The work runs in a fixed order: check inputs, save the images list when needed, save
            // home screen options, then save scroll bar info. Any failure stops the later steps,
            // and success is shown only after all three saves.
            try
            {
                Dictionary<string, object> inputProps = new Dictionary<string, object>();
                // IdleDisplayType is "1" for the info screen, "2" for images, and "3" for video,
                // which covers every case where neither of the first two radios is checked.
                if (rdoInfoScreen.Checked)
                {
                    inputProps["IdleDisplayType"] = "1";
                }
                else if (rdoImageScreen.Checked)
                {
                    inputProps["IdleDisplayType"] = "2";
                    // Blank and non-numeric interval text both bring up the same
                    // MSG_TIME_SPAN_NULL_EMPTY message.
                    if (string.IsNullOrEmpty(txtImagesTimeInterval.Text.Trim()))
                    {
                        ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                        return;
                    }
                    else
                    {
                        // IsNumber's verdict gates the int.Parse calls below; if int.Parse still
                        // throws, the catch at the end shows the exception text.
                        if (!IsNumber(txtImagesTimeInterval.Text.Trim()))
                        {
                            ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                            return;
                        }
                        //2nd check to verify the given time interval number should be between 1 and 300 seconds
                        if (!Enumerable.Range(1, 300).Contains(int.Parse(txtImagesTimeInterval.Text.Trim())))
                        {
                            ShowMessage(MSG_TIME_INTERVAL_LIMITS, true);
                            return;
                        }
                    }
                    // Seconds become milliseconds and are stored as a string: an entry of 15 gives
                    // "15000".
                    int time = int.Parse(txtImagesTimeInterval.Text.Trim());
                    //convert seconds to milli seconds
                    inputProps["TimeSpan"] = (1000 * time).ToString();
                    // The images mode needs at least one image in lstViewImages before anything is
                    // saved.
                    if (lstViewImages.Items.Count == 0)
                    {
                        ShowMessage(MSG_NO_DISPLAY_IMAGES, true);
                        return;
                    }
                    // UpdateImages runs before the home screen options are written, so a failure
                    // here leaves both unsaved. The failure is only logged; no message is shown.
                    bool displayImageStatus = UpdateImages();
                    if (!displayImageStatus)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("ADMINISTRATOR :: Unable to update the image files to the config xml file.");
                        }
                        return;
                    }
                }
                else
                {
                    // In video mode only VideoPath is added alongside the type; an empty path is
                    // refused before it is stored.
                    inputProps["IdleDisplayType"] = "3";
                    if (string.IsNullOrEmpty(txtVideoPath.Text.Trim()))
                    {
                        ShowMessage(MSG_VIDEO_FILE_PATH_EMPTY, true);
                        return;
                    }
                    inputProps["VideoPath"] = txtVideoPath.Text.Trim();
                }
                // DisplayVideoBar is written for every display type, not just video.
                if (chkDisplayVideoPlayerBar.Checked)
                {
                    inputProps["DisplayVideoBar"] = "1";
                }
                else
                {
                    inputProps["DisplayVideoBar"] = "0";
                }
                // UpdateHomeScreenOptions receives the dictionary built above; a false result is
                // logged but not shown to the user.
                bool homeScreenOptionsStatus = UpdateHomeScreenOptions(inputProps);
                if (!homeScreenOptionsStatus)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: Unable to update the home screen options to the config xml file.");
                    }
                    return;
                }

                // Scroll bar settings are saved separately and last, and they take nothing from
                // inputProps.
                bool flag = UpdateScrollBarInfo();
                if (!flag)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: btnApplyHomeScreen :: Unable to update the ScrollBar information.");
                    }
                    return;
                }
                

                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                // Unlike most handlers in this file, an exception here is shown to the user with
                // its own message.
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Apply button click event handler for system information.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnApplySystemInfo_Click(object sender, EventArgs e)
        {
            // With the ping check on, the ping time must be a number from 5 to 60 seconds. With it
            // off, the text box is reset to "10" and that value is saved.
            try
            {
                //check for ping time
                string pingTime = string.Empty;
                if (chkCheckPingTime.Checked)
                {
                    // An empty ping box with the check on goes to the else branch below and is
                    // refused with the limits message.
                    if (!string.IsNullOrEmpty(txtPingTime.Text))
                    {
                        //1st check to accept only numbers
                        if (!IsNumber(txtPingTime.Text))
                        {
                            ShowMessage(MSG_PING_TIME_NULL_EMPTY, true);
                            return;
                        }
                        // TrimEnd().TrimStart() removes surrounding whitespace, the same as
                        // Trim().
                        pingTime = txtPingTime.Text.TrimEnd().TrimStart();
                        //2nd check to verify the given ping time should be between 5 and 60 seconds
                        if (!string.IsNullOrEmpty(pingTime) && !Enumerable.Range(5, 56).Contains(int.Parse(pingTime)))
                        {
                            ShowMessage(MSG_PING_TIME_INTERVAL_LIMITS, true);
                            return;
                        }
                    }
                    else
                    {
                        // This branch is only reached while the ping check is on, so an empty ping
                        // time always ends here with the limits message.
                        if (chkCheckPingTime.Checked)
                        {
                            ShowMessage(MSG_PING_TIME_INTERVAL_LIMITS, true);
                            return;
                        }
                        //set default value 
                        txtPingTime.Text = "10";
                    }
                }
                else
                {
                    //set default value
                    txtPingTime.Text = "10";
                }
                //build the dictionary
                Dictionary<string, object> inputProps = new Dictionary<string, object>();
                if (chkCheckPingTime.Checked)
                {
                    inputProps["CheckPingTime"] = "1";
                }
                else
                {
                    inputProps["CheckPingTime"] = "0";
                }
                // PingTime is read from the text box after the checks above, so it holds either
                // the validated entry or the "10" default.
                inputProps["PingTime"] = txtPingTime.Text.TrimEnd().TrimStart();
                if (chkOriginatorClientUsage.Checked)
                {
                    inputProps["OriginatorClientUsageOption"] = "1";
                }
                else
                {
                    inputProps["OriginatorClientUsageOption"] = "0";
                }
                // ClientUsage is "0" when signing mode is selected and "1" otherwise.
                if (rdoSigning.Checked)
                {
                    inputProps["ClientUsage"] = "0";
                }
                else
                {
                    inputProps["ClientUsage"] = "1";
                }

                //update the default client
                if (cmbDefaultClient.Items.Count > 0)
                {
                    // The default client is saved before the system info, and its result is not
                    // checked, so it is not undone if UpdateSystemInfo fails. With an empty combo
                    // box it is skipped.
                    UpdateDefaultClient();
                }
                //update the system info to xml file
                if (!UpdateSystemInfo(inputProps))
                {
                    ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                    return;
                }
                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnApplySystemInfo :: EXCEPTION = " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Apply button click event handler for parameters.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void btnApplyParams_Click(object sender, EventArgs e)
        {
            try
            {
                // The parameter file lives under the common application data folder, e.g.
                // C:\ProgramData\pDoc Pro App Server\DefaultParam.xml on a typical install, and
                // must already exist; this handler will not create it.
                string paramXmlPath = Environment.GetFolderPath
                (Environment.SpecialFolder.CommonApplicationData) +
                @"\pDoc Pro App Server\DefaultParam.xml";
                if (!System.IO.File.Exists(paramXmlPath))
                {
                    ShowMessage(MSG_PARAM_FILE_MISSING, true);
                    return;
                }
                Dictionary<string, object> inputProps = new Dictionary<string, object>();

                // The cast gives null when items exist but none is selected, and that null is
                // stored as SignPosition.
                if (cmbSignPosition.Items.Count > 0)
                {
                    inputProps["SignPosition"] = (string)cmbSignPosition.SelectedItem;
                }

                // Ink colour comes from the label's BackColor, which the colour picker sets. It is
                // stored exactly as HexFromRGB returns it.
                string inkHexcode = HexFromRGB(lblSignInkColor.BackColor.R, lblSignInkColor.BackColor.G, lblSignInkColor.BackColor.B);
                inputProps["InkColor"] = inkHexcode as string;
                inputProps["InkThickness"] = numUpDownInkThickness.Value.ToString();


                // Unlike InkColor, the line colour gets a "#" prefix before it is stored.
                string lineColorHexcode = HexFromRGB(lblLineInkColor.BackColor.R, lblLineInkColor.BackColor.G, lblLineInkColor.BackColor.B);
                inputProps["LineColor"] = "#" + lineColorHexcode;
                inputProps["LineWidth"] = numUpDownLineWidth.Value.ToString();
                // MessageText is added only when the confirmation message is on; otherwise the key
                // is absent from the dictionary.
                if (chkConfirmationMsg.Checked)
                {
                    inputProps["ShowConfirmationMsg"] = "1";
                    inputProps["MessageText"] = txtConfirmationMsg.Text.Trim();
                }
                else
                {
                    inputProps["ShowConfirmationMsg"] = "0";
                }

                if (chkAutomaticConfirmSign.Checked)
                {
                    inputProps["AutomaticallyConfirmSigner"] = "1";
                }
                else
                {
                    inputProps["AutomaticallyConfirmSigner"] = "0";
                }

                //on screen keyboard
                if (rdoOSKAvailable.Checked)
                {
                    inputProps["OnScreenKeyboard"] = "1";
                }
                else
                {
                    inputProps["OnScreenKeyboard"] = "0";
                }
                //signer photo
                if (rdoSignerPhotoRequired.Checked)
                {
                    inputProps["SignerPhoto"] = "0";
                }
                else if (rdoSignerPhotoOptional.Checked)
                {
                    inputProps["SignerPhoto"] = "1";
                }
                else
                {
                    inputProps["SignerPhoto"] = "2";
                }

                //signer location
                if (rdbSignerLocationRequired.Checked)
                {
                    inputProps["SignerLocation"] = "0";
                }
                else if (rdbSignerLocationOptional.Checked)
                {
                    inputProps["SignerLocation"] = "1";
                }
                else
                {
                    inputProps["SignerLocation"] = "2";
                }

                //Display the prior to sign text in all clients
                _displayTextBeforeSign = "To sign, tap a blue signature spot with the attached pen.";
                // The prompt text is fixed in code and reassigned to _displayTextBeforeSign on
                // each apply, so the field always holds this value after a save.
                inputProps["DisplayTextBeforeSign"] = _displayTextBeforeSign;
                if (chkReqSign.Checked)
                {
                    inputProps["CheckSignatureSpots"] = "1";
                }
                else
                {
                    inputProps["CheckSignatureSpots"] = "0";
                }

                //update to xml file 
                bool status = UpdateParams(inputProps, paramXmlPath);
                // An UpdateParams failure is logged and shown.
                if (!status)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: btnApplyParams :: Unable to update the paramter xml file.");
                    }
                    // Unlike the other failures in this handler, an UpdateParams failure is also
                    // shown to the user.
                    ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                    return;
                }

                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed file check, are only logged at debug level, with
                // no message to the user.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnApplyParams :: EXCEPTION = " + ex.Message);
                }
            }
        }
        /// <summary>
        /// signature ink color button click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnSignInkColor_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves both the field and the label unchanged. The label's
            // BackColor is what btnApplyParams_Click later reads.
            ColorDialog colorDlg = new ColorDialog();
            DialogResult result = colorDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                _inkBckColor = colorDlg.Color;
                lblSignInkColor.BackColor = colorDlg.Color;
            }
        }

        /// <summary>
        /// line ink color button click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnPencilLineColor_Click(object sender, EventArgs e)
        {
            // The line colour picker writes the same _inkBckColor field as the signature ink
            // picker, so the field holds whichever colour was picked last. btnApplyParams_Click
            // reads the label instead.
            ColorDialog colorDlg = new ColorDialog();
            DialogResult result = colorDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                _inkBckColor = colorDlg.Color;
                lblLineInkColor.BackColor = colorDlg.Color;
            }
        }

        /// <summary>
        /// Retrieve the information for selected client.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void lstvwSignClients_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Subitem 3 holds the session timeout and subitem 4 holds "True" or "False" for the
            // signature pad check; btnUpdateClient_Click reads the same columns.
            if (lstvwSignClients.Items.Count > 0)
            {
                // Editing is on only when exactly one row is selected. Zero or several selected
                // rows disable the update controls and keep the old text in them.
                if (lstvwSignClients.SelectedItems.Count == 1)
                {
                    btnUpdateClient.Enabled = true;
                    txtSessionTimeout.Enabled = true;
                    chkCheckForExtDevice.Enabled = true;
                    if (lstvwSignClients.SelectedItems[0].SubItems.Count > 0)
                    {
                        txtSessionTimeout.Text = lstvwSignClients.SelectedItems[0].SubItems[3].Text;
                        // Only the exact text "True" ticks the box; any other value clears it.
                        if (lstvwSignClients.SelectedItems[0].SubItems[4].Text == "True")
                        {
                            chkCheckForExtDevice.Checked = true;
                        }
                        else
                        {
                            chkCheckForExtDevice.Checked = false;
                        }
                    }
                }
                else
                {
                    btnUpdateClient.Enabled = false;
                    txtSessionTimeout.Enabled = false;
                    chkCheckForExtDevice.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Update button click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnUpdateClient_Click(object sender, EventArgs e)
        {

            // Nothing happens unless exactly one client row is selected, which matches when
            // lstvwSignClients_SelectedIndexChanged enables the button.
            if (lstvwSignClients.Items.Count > 0)
            {
                if (lstvwSignClients.SelectedItems.Count == 1)
                {
                    string signingTimeOut = string.Empty;
                    if (!string.IsNullOrEmpty(txtSessionTimeout.Text))
                    {
                        // Non-numeric text is cleared and focused so the user can type again. An
                        // out-of-range value below is only focused, not cleared.
                        if (!IsNumber(txtSessionTimeout.Text))
                        {
                            ShowMessage(MSG_TIMEOUT_NULL_EMPTY, true);
                            txtSessionTimeout.Clear();
                            txtSessionTimeout.Focus();
                            return;
                        }
                        signingTimeOut = txtSessionTimeout.Text.TrimEnd().TrimStart();
                        if (!string.IsNullOrEmpty(signingTimeOut))
                        {
                            // The session timeout must be 5 to 300 inclusive: "4" and "301" are
                            // refused, "5" and "300" accepted.
                            if (int.Parse(signingTimeOut) < 5 || int.Parse(signingTimeOut) > 300)
                            {
                                ShowMessage(MSG_TIMEOUT_INTERVAL_LIMITS, true);
                                txtSessionTimeout.Focus();
                                return;
                            }
                        }
                    }

                    else
                    {
                        // An empty timeout box is refused with the limits message.
                        ShowMessage(MSG_TIMEOUT_INTERVAL_LIMITS, true);
                        txtSessionTimeout.Focus();
                        return;
                    }
                    string signingPadPresence = string.Empty;
                    if (chkCheckForExtDevice.Checked)
                    {
                        signingPadPresence = "True";
                    }
                    else
                    {
                        signingPadPresence = "False";
                    }
                    // The client is updated only when something changed. With the row showing "30"
                    // and "False", entering 30 with the box unticked does nothing and shows no
                    // message; entering 45 updates it.
                    if ((signingTimeOut != lstvwSignClients.SelectedItems[0].SubItems[3].Text) || (signingPadPresence != lstvwSignClients.SelectedItems[0].SubItems[4].Text))
                    {
                        // Subitem 0 holds the client identifier that UpdateClient uses to find the
                        // entry. The row text is changed before that call.
                        string clientID = lstvwSignClients.SelectedItems[0].SubItems[0].Text;
                        lstvwSignClients.SelectedItems[0].SubItems[3].Text = signingTimeOut;
                        lstvwSignClients.SelectedItems[0].SubItems[4].Text = signingPadPresence;
                        bool flag = UpdateClient(clientID, signingTimeOut, signingPadPresence);
                        if (flag)
                        {
                            ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Updates the list view item in  UI thread.
        /// </summary>
        /// <param name="clientIdentifer">Client identifier</param>
        /// <param name="portNumber">Port number</param>
        /// <param name="friendlyName">Friendly name</param>
        /// <param name="deviceType">Device Type</param>
        /// <param name="licenceKey">Licence Key</param>
        /// <param name="signingSessionTimeOut">Session time out</param>
        /// <param name="checkForSignaturePad">True/False</param>
        private void DataReceivedUI(string clientIdentifer, int portNumber,
            string friendlyName, string deviceType, string licenceKey,
            int signingSessionTimeOut, bool checkForSignaturePad)
        {

            // Runs on the UI thread because signClient_clientDiscovered reaches it only through
            // BeginInvoke, so AddClients can touch controls directly.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: In DataReceivedUI");
                }
                AddClients(clientIdentifer,
                  portNumber, friendlyName, deviceType, licenceKey,
                  signingSessionTimeOut, checkForSignaturePad);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: In DataReceivedUI :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Click event handler for Detect button
        /// to detect the number of clients,
        /// which are running currently.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void btnDetectpDocClients_Click(object sender, EventArgs e)
        {
            try
            {
                // The client count is saved before discovery so OnDetectClientTimeout can work out
                // how many clients are new.
                _prevClientCount = _clientCount;

                _detectTimer = null;
                if (_detectClientTimeout != 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("DETECT CLIENT TIMER STARTING TIME = "
                            + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    // The timer fires once after _detectClientTimeout milliseconds; a period of -1
                    // means no repeat. A timeout of 0 starts no timer, so nothing calls
                    // OnDetectClientTimeout.
                    _detectTimer = new System.Threading.Timer(OnDetectClientTimeout, null, _detectClientTimeout, -1);
                }
                _resetTimer = null;
                if (_detectResetTimeout != 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("RESET TIMER STARTING TIME = "
                            + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    // A second one-shot timer, after _detectResetTimeout milliseconds, starts
                    // another discovery round in OnDetectResetTimeout. A value of 0 disables it.
                    _resetTimer = new System.Threading.Timer(OnDetectResetTimeout, null, _detectResetTimeout, -1);
                }
                //sign client instance
                SigningClient signClient = new SigningClient();
                //detect client call and event registration
                signClient.clientDiscovered += new ClientDiscovered(signClient_clientDiscovered);
                // Discovery starts before the dialog opens. Found clients arrive through
                // signClient_clientDiscovered, which queues work with BeginInvoke, and that work
                // runs while the modal dialog below keeps the message loop going.
                signClient.DiscoverClients();
                this.Cursor = Cursors.WaitCursor;
                _frmSearchClient = new frmSearchClient();
                _frmSearchClient._waitCaption = "Searching for pDoc Pro Clients, please wait.";
                // ShowDialog blocks this handler until the search form closes, normally through
                // the BeginInvoke in OnDetectClientTimeout, and only then does
                // DetectAndUnDetectClientStatus run.
                _frmSearchClient.ShowDialog();
                DetectAndUnDetectClientStatus();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: DetectClient :: EXCEPTION = " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Event handler to capture client information.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="args">event data</param>
        private void signClient_clientDiscovered(object sender, ClientDiscoveredArgs args)
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("in signClient_clientDiscovered");
                }
                // BeginInvoke queues DataReceivedUI on the form's thread and returns without
                // waiting, so the discovery callback is never held up by list view work. The
                // lambda captures args so each client's values go with it.
                this.BeginInvoke((Action)(() => this.DataReceivedUI(args.clientIdentifier, args.portNumber, args.friendlyName, args.deviceType, args.licenceKey, args.signingSessionTimeOut, args.checkForSignaturePad)));

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("in signClient_clientDiscovered :: EXCEPTION =" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Handler event for timer event to reset.
        /// </summary>
        /// <param name="obj">MSDN specified to not use (keep null)</param>
        private void OnDetectResetTimeout(object obj)
        {
            // Runs on a thread-pool thread, since it is a System.Threading.Timer callback. It
            // disposes the one-shot timer and starts a fresh SigningClient discovery with the same
            // handler, so clients that answer this round are added the same way.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("in OnDetectResetTimeout");
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("RESET TIMER OUT TIME = "
                        + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                if (_resetTimer != null)
                {
                    _resetTimer.Dispose();
                }
                SigningClient signClient = new SigningClient();
                //detect client call and event registration
                signClient.clientDiscovered += new ClientDiscovered(signClient_clientDiscovered);
                signClient.DiscoverClients();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("OnDetectResetTimeout :: Exception = " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Handler event for timer event to execute.
        /// </summary>
        /// <param name="obj">MSDN specified to not use (keep null)</param>
        private void OnDetectClientTimeout(object obj)
        {
            // Runs on a thread-pool thread. It closes the search form and shows a summary through
            // BeginInvoke, because controls may only be touched on the UI thread.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("in OnDetectClientTimeout");
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("DETECT CLIENT TIMER OUT TIME = "
                        + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                if (_detectTimer != null)
                {
                    _detectTimer.Dispose();
                }
                if (_frmSearchClient != null)
                {
                    // Closing the search form lets the blocked ShowDialog in
                    // btnDetectpDocClients_Click return, and that handler then continues.
                    this.BeginInvoke(new InvokeCloseSearchForm(CloseSearchForm));
                }
                string msg = string.Empty;
                // Compares the count now against the one saved at the start: with 2 before and 5
                // now the message is "3 new client(s) found."; with 0 it is MSG_NO_CLIENT; with no
                // change it is MSG_NO_NEW_CLIENT. If the count fell, msg stays empty.
                if (_clientCount == 0)
                {
                    msg = MSG_NO_CLIENT;
                }
                else if (_clientCount == _prevClientCount)
                {
                    msg = MSG_NO_NEW_CLIENT;
                }
                else if (_clientCount > _prevClientCount)
                {
                    int diffCount = _clientCount - _prevClientCount;
                    msg = diffCount + " new client(s) found.";
                }
                // Sleeping 500 ms here holds the pool thread before the summary is queued, after
                // the close request was posted.
                Thread.Sleep(500);
                this.BeginInvoke(new InvokeShowMessage(ShowInvokeMessage), msg);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("OnDetectClientTimeout :: Exception = " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Default client selection change event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void cmbDefaultClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected there is nothing to check or record.
            if (cmbDefaultClient.SelectedItem == null)
            {
                // Leaving early also keeps _prevSelDefaultClient unchanged.
                return;
            }
            // The busy check runs only when a previous client was recorded, it is not "None", and
            // the new choice differs from it. Going from "A" to "B" checks A; choosing "A" again
            // or starting with no record just records the choice.
            if (!((cmbDefaultClient.SelectedItem.ToString() == _prevSelDefaultClient) ||
                        string.IsNullOrEmpty(_prevSelDefaultClient)) &&
                        (_prevSelDefaultClient != "None"))
            {
                // The status query needs the authentication ID and the previous client's port; if
                // either is missing the method returns and the new choice is not recorded.
                string authenID = GetAuthenticationID();
                if (string.IsNullOrEmpty(authenID))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: DefaultClient_SelectionChange :: Unable to retrieve AuthenticationID from the registry.");
                    }
                    return;
                }
                string portNumber = GetPortNumber(_prevSelDefaultClient);
                if (string.IsNullOrEmpty(portNumber))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("ADMINISTRATOR :: DefaultClient_SelectionChange :: Unable to retrieve the port number from the config file.");
                    }
                    return;
                }
                ClientInfo clientInfo = new ClientInfo();
                clientInfo.ClientIdentifier = GetClientName(_prevSelDefaultClient);
                // int.Parse throws if the stored port is not a whole number, and this handler has
                // no catch.
                clientInfo.PortNumber = int.Parse(portNumber);
                SigningClient signingClient = new SigningClient();
                signingClient.SelectClient(clientInfo);
                ClientStatus clientStatus = signingClient.GetClientStatus(authenID);
                // If the previous default client is Busy, the choice is reverted. Setting
                // SelectedItem fires this handler again, and because the item now equals
                // _prevSelDefaultClient the check is skipped and "A" is recorded once more.
                if (clientStatus == ClientStatus.Busy)
                {
                    ShowMessage(MSG_DEFAULT_CLIENT_RUNNING, false);
                    cmbDefaultClient.SelectedItem = _prevSelDefaultClient;
                    return;
                }
            }
            // Recording the choice here gives the next selection change the client whose status it
            // should check.
            _prevSelDefaultClient = cmbDefaultClient.SelectedItem.ToString();
        }

        /// <summary>
        /// PDoc Pro server SDK link click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void linkpDocProSDKServer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a URL string opens it through the shell's default handler; the
            // four link handlers below work the same way with their own constants.
            System.Diagnostics.Process.Start(PDOCPROSERVERURL);
        }

        /// <summary>
        /// PDoc Pro server SDK provider link click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void linkpDocServerSDK_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(PDOCPROSERVERSDKURL);
        }

        /// <summary>
        /// PDoc Pro Windows client link click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void linkpDocProClientWindows_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(PDOCPROCLIENTURL);
        }

        /// <summary>
        /// PDoc Pro iOS client link click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void linkpDocProClientIOS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(PDOCPROIOSCLIENTURL);
        }

        /// <summary>
        /// PDoc Pro Android client link click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event data</param>
        private void linkpDocProClientAndroid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(PDOCPROANDROIDCLIENTURL);
        }

        /// <summary>
        /// Apply button click event handler for operator options.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void btnApplyOperator_Click(object sender, EventArgs e)
        {
            // Shares the print radios and print dialog box with btnApplyDocumentOptions_Click and
            // fills the same keys with the same values, but saves them through
            // UpdateOperatorOptions.
            try
            {
                //prepare the display options
                Dictionary<string, object> inputProps = new Dictionary<string, object>();
                if (rdoPrintNever.Checked)
                {
                    inputProps["DocumentPrintOption"] = "1";
                }
                else if (rdoPrintAsk.Checked)
                {
                    inputProps["DocumentPrintOption"] = "2";
                }
                else if (rdoPrintAlways.Checked)
                {
                    inputProps["DocumentPrintOption"] = "3";
                }
                if (chkDisplayPrintDialog.Checked)
                {
                    inputProps["DisplayPrintDialog"] = "1";
                }
                else
                {
                    inputProps["DisplayPrintDialog"] = "0";
                }
                // OperatorConfirmation is "1" for manual, "2" for automatic and "3" for not
                // displayed; with none checked the key is left out.
                if (rdoOptConfirmManual.Checked)
                {
                    inputProps["OperatorConfirmation"] = "1";
                }
                else if (rdoOptConfirmAuto.Checked)
                {
                    inputProps["OperatorConfirmation"] = "2";
                }
                else if (rdoOptConfirmDontDisplay.Checked)
                {
                    inputProps["OperatorConfirmation"] = "3";
                }

                // update to xml file 
                if (!UpdateOperatorOptions(inputProps))
                {
                    ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                    return;
                }

                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged at debug level, with no message to the user.
                if (log.IsDebugEnabled)
                {
                    log.Debug("ADMINISTRATOR :: btnApplyOperator :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Clear button click event handler.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only these two fields are cleared; the field definition folder is kept.
            txtuniqueIdentifier.Text = string.Empty;
            txtStaticxmlpath.Text = string.Empty;
        }

        /// <summary>
        /// Mouse click event handler for fields definition pairs list view.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void lstFielddefPairs_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right click inside the focused item's bounds, at
            // the screen cursor position, so a right click on empty space or a row that is not
            // focused shows nothing.
            if (e.Button == MouseButtons.Right)
            {
                if (lstFielddefPairs.FocusedItem != null && lstFielddefPairs.FocusedItem.Bounds.Contains(e.Location))
                {
                    _contextUniqueIdentifierMnuStrip.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Event Handler to Custom draw the column header.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void lstFielddefPairs_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Each GDI object is created and disposed on every header paint by the using blocks.
            using (StringFormat st = new StringFormat())
            {
                using (Font fnt_listItem = new Font("Tahoma", 9f, FontStyle.Underline))
                {

                    using (var sfc = new SolidBrush(Color.FromArgb(250, 250, 250)))
                    {
                        // Fills the header with an almost-white background, then draws the text in
                        // underlined Tahoma 9 with a default StringFormat.
                        e.Graphics.FillRectangle(sfc, e.Bounds);
                    }
                    e.Graphics.DrawString(e.Header.Text, fnt_listItem, Brushes.Black, e.Bounds, st);
                    // Both end points share the same x, so this draws a light gray vertical line
                    // along the header's left edge as a column divider.
                    e.Graphics.DrawLine(Pens.LightGray, e.Bounds.X, e.Bounds.Y, e.Bounds.Left, e.Bounds.Bottom);
                }
            }
        }

        /// <summary>
        /// With owner drawing on, subitems still need this handler; it uses the default background
        /// and text drawing, so only headers look custom.
        /// </summary>
        private void lstFielddefPairs_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawText();
        }

        /// <summary>
        /// Browse button click event handler
        /// for fields definition path.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        /// 
        private void btnBrowseFieldDefFolder_Click(object sender, EventArgs e)
        {
            // A cancelled dialog changes nothing.
            FolderBrowserDialog _folderBrowserDialog = new FolderBrowserDialog();
            DialogResult _result = _folderBrowserDialog.ShowDialog();
            if (_result == DialogResult.OK)
            {
                // Picking a different folder clears the static XML path, while picking the same
                // folder again keeps it.
                if (txtFieldDefFolder.Text != _folderBrowserDialog.SelectedPath)
                {

                    txtStaticxmlpath.Text = string.Empty;
                }
                txtFieldDefFolder.Text = _folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Browse button click event handler
        /// for unique identifier.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        /// 
        private void btnBrowseFileName_Click(object sender, EventArgs e)
        {
            // The OpenFileDialog to get the file name. 
            OpenFileDialog opnfd = new OpenFileDialog();
            // Only .PDF files are offered. The identifier is the bare file name, so
            // "C:\Docs\Form12.pdf" gives "Form12".
            opnfd.Filter = "PDF Files|*.PDF";
            opnfd.Title = "Select a PDF file";
            DialogResult result = opnfd.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtuniqueIdentifier.Text = Path.GetFileNameWithoutExtension(opnfd.FileName);
            }
        }
    }
    #endregion
}
