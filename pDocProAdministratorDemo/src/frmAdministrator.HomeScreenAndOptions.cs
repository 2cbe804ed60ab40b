using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;

using Topaz.pDocProServerSDK;


using log4net;
using log4net.Config;

namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        #region Events

        private void btnBrowseVideo_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browse = new OpenFileDialog();
                browse.Filter = "Video(*.mp4;*.mpeg;*.mpg;*.3gp;*.asf;*.m4v;*.mkv;*.mov;*.wmv)|*.mp4;*.mpeg;*.mpg;*.3gp;*.asf;*.m4v;*.mkv;*.mov;*.wmv";
                browse.Title = "Select a Video file";

                //To open the dialog box in the Videos folder of the exe startup directory
                browse.InitialDirectory = Application.StartupPath + "\\Videos";
                browse.ShowDialog();

                // FileName stays empty when the dialog is cancelled, so cancelling leaves the
                // current path unchanged.
                if (!string.IsNullOrEmpty(browse.FileName))
                {
                    FileInfo fi = new FileInfo(browse.FileName);
                    //check whether the video file size is within the allowed limit
                    if (fi.Length <= _maxVideoSize)
                        txtVideoPath.Text = browse.FileName;
                    else
                    {
                        ShowMessage(MSG_VIDEO_FILE_SIZE_EXCEED, true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: btnBrowseVideo_Click :: EXCEPTION = " + ex.Message);
            }
        }

        /// <summary>
        /// This event is fired when the button change password is clicked.
        /// This will parse the config xml and change the corresponding password.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                // Verify that the Current Password is not empty
                if (string.IsNullOrEmpty(txtCurrentPassword.Text))
                {
                    ShowMessage(MSG_CURRENT_PWD_NULL_EMPTY, true);
                    txtCurrentPassword.Focus();
                    return;
                }

                // Verify that the New Password is not empty
                if (string.IsNullOrEmpty(txtNewPassword.Text))
                {
                    ShowMessage(MSG_NEW_PWD_NULL_EMPTY, true);
                    txtNewPassword.Focus();
                    return;
                }

                // Verify that the Confirm Password is not empty
                if (string.IsNullOrEmpty(txtConfirmPassword.Text))
                {
                    ShowMessage(MSG_CONFIRM_PWD_NULL_EMPTY, true);
                    txtConfirmPassword.Focus();
                    return;
                }

                // Parse the config xml and retrieve the home screen data
                Dictionary<string, object> dictHomeScreenData = ParseHomeScreenData();
                if (dictHomeScreenData != null)
                {
                    if (dictHomeScreenData.Count > 0)
                    {
                        // Without a Password entry the change is abandoned with only a debug log
                        // entry and no message to the user.
                        if (dictHomeScreenData.ContainsKey("Password"))
                        {
                            // Hash the plain text current password and convert it into a base-64 string.
                            string actualPassword = dictHomeScreenData["Password"].ToString();
                            // The same hash instance is reused for the new and confirm passwords
                            // below; ComputeHash starts fresh on each call.
                            HashAlgorithm algorithm = SHA256.Create();
                            // The stored password is compared as the Base64 of the SHA-256 hash of
                            // the UTF-8 text, so the config never needs the plain password, and
                            // both sides must use this exact encoding.
                            string strCurrentPwd = Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(txtCurrentPassword.Text)));

                            // Check whether the entered current password matches with the config file password
                            if (actualPassword == strCurrentPwd)
                            {
                                // Hash the plain text new password and convert it into a base-64 string.
                                string strNewPwd = Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(txtNewPassword.Text)));

                                // Hash the plain text confirm password and convert it into a base-64 string.
                                string strConfirmPwd = Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(txtConfirmPassword.Text)));

                                // Check whether the new password and confirm password matches.
                                if (strNewPwd == strConfirmPwd)
                                {
                                    Dictionary<string, object> dictNewPwd = new Dictionary<string, object>();
                                    // Only the Password key is passed, so UpdateHomeScreenOptions
                                    // receives just the new hash and no other option.
                                    dictNewPwd["Password"] = strNewPwd;

                                    // Update the new password
                                    bool result = UpdateHomeScreenOptions(dictNewPwd);

                                    if (!result)
                                    {
                                        ShowMessage(MSG_PWD_UPDATE_ERROR, true);
                                        return;
                                    }
                                    ShowMessage(MSG_PWD_CHANGED_SUCCESS, false);

                                    txtCurrentPassword.Text = string.Empty;
                                    txtNewPassword.Text = string.Empty;
                                    txtConfirmPassword.Text = string.Empty;
                                }
                                else
                                {
                                    ShowMessage(MSG_WRONG_CONFIRM_PASSWORD, true);
                                    txtConfirmPassword.Text = string.Empty;
                                    txtConfirmPassword.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                ShowMessage(MSG_WRONG_PASSWORD, true);
                                txtCurrentPassword.Text = string.Empty;
                                txtCurrentPassword.Focus();
                                return;
                            }
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("ADMINISTRATOR :: btnChangePassword :: Unable to find the Password entry in the config file.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: btnChangePassword :: EXCEPTION = " + ex.Message);
            }
        }

        /// <summary>
        /// This event is fired when the button setup home screen is clicked.
        /// This will parse the config xml and call the set up home screen method.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void btnSetUpHomeScreen_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstClients.SelectedItem == null)
                {
                    ShowMessage(MSG_CLIENT_SELECT_ERROR, false);
                    return;
                }

                // Check whether the time span is null (or) empty
                if (string.IsNullOrEmpty(txtImagesTimeInterval.Text))
                {
                    ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                    return;
                }

                // Check whether the video path is null (or) empty if video radio button is selected
                if (rdoVideoScreen.Checked && string.IsNullOrEmpty(txtVideoPath.Text))
                {
                    ShowMessage(MSG_VIDEO_PATH_NULL_EMPTY, true);
                    return;
                }

                // Check whether the number of images are zero if Image screen is selected
                if (rdoImageScreen.Checked && lstViewImages.Items.Count == 0)
                {
                    ShowMessage(MSG_NO_DISPLAY_IMAGES, true);
                    return;
                }

                // Ask from the user whether they want to save the changes, else return
                DialogResult result = DialogResult.None;
                using (frmMessageBox saveChanges = new frmMessageBox()
                {
                    mMessage = "Do you want to save the changes?",
                    mContinue = "&Continue",
                    mCancel = "&Cancel",
                    mCaption = CAPTION
                })
                {
                    result = saveChanges.ShowDialog();
                }

                // Any result other than Cancel, including closing the dialog, counts as consent to
                // save.
                if (result != DialogResult.Cancel)
                {
                    Dictionary<string, object> dictHomescreenOptions = new Dictionary<string, object>();

                    // Information Screen
                    if (rdoInfoScreen.Checked)
                    {
                        // Update the selected option in the config file
                        dictHomescreenOptions["IdleDisplayType"] = "1";
                    }
                    else if (rdoImageScreen.Checked) // Image Screen
                    {
                        // Update the selected option in the config file
                        dictHomescreenOptions["IdleDisplayType"] = "2";

                        // Verify the time interval is not empty
                        if (string.IsNullOrEmpty(txtImagesTimeInterval.Text.Trim()))
                        {
                            ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                            return;
                        }

                        // Check whether the time interval is an integer
                        if (!IsNumber(txtImagesTimeInterval.Text.Trim()))
                        {
                            ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                            return;
                        }                        

                        // The slideshow interval is entered in whole seconds and must lie in
                        // 1..300; IsNumber is checked first so that int.Parse here only fails on
                        // values too large for an int.
                        if (!Enumerable.Range(1, 300).Contains(int.Parse(txtImagesTimeInterval.Text.Trim())))
                        {
                            ShowMessage(MSG_TIME_INTERVAL_LIMITS, true);
                            return;
                        }

                        int timeInterval = int.Parse(txtImagesTimeInterval.Text.Trim());
                        // The config stores the interval in milliseconds, so 5 seconds is written
                        // as "5000"; the largest accepted value, 300, becomes "300000".
                        dictHomescreenOptions["TimeSpan"] = (timeInterval * 1000).ToString();

                        // Also checked before the confirmation dialog; kept so the image branch
                        // never writes an empty list.
                        if (lstViewImages.Items.Count == 0)
                        {
                            ShowMessage(MSG_NO_DISPLAY_IMAGES, true);
                            return;
                        }

                        // Update the image(s) to the config file
                        bool updateImages = UpdateImages();

                        // Check whether the image(s) has been updated in the config xml.
                        if (!updateImages)
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("ADMINISTRATOR :: Unable to update the image files to the config xml file.");
                            return;
                        }
                    }
                    else // Video Screen
                    {
                        // Update the selected option in the config file
                        dictHomescreenOptions["IdleDisplayType"] = "3";

                        if (string.IsNullOrEmpty(txtVideoPath.Text.Trim()))
                        {
                            ShowMessage(MSG_VIDEO_FILE_PATH_EMPTY, true);
                            return;
                        }

                        // Update video path
                        dictHomescreenOptions["VideoPath"] = txtVideoPath.Text.Trim();
                    }

                    // Check whether display video player bar is checked
                    if (chkDisplayVideoPlayerBar.Checked)
                    {
                        dictHomescreenOptions["DisplayVideoBar"] = "1";
                    }
                    else
                    {
                        dictHomescreenOptions["DisplayVideoBar"] = "0";
                    }

                    // Update the home screen options to the config xml
                    bool updateHomeOptions = UpdateHomeScreenOptions(dictHomescreenOptions);

                    // Check whether the home screen selection has been updated in the config xml
                    if (!updateHomeOptions)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: Unable to update the home screen options to the config xml file.");
                        return;
                    }

                    // Update the scroll bar information to xml
                    updateHomeOptions = UpdateScrollBarInfo();

                    if (!updateHomeOptions)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: btnSetupHomeScreen :: Unable to update the ScrollBar information.");
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    // Create a new signing client object
                    SigningClient signClient = new SigningClient();
                    // The array is sized from the list view before the branch, so for the
                    // information and video screens it stays full of nulls and is never assigned
                    // to the screen object.
                    string[] imgPaths = new string[lstViewImages.Items.Count];
                    string strAdminPassword = string.Empty;
                    bool hasVideo = false;
                    bool setupResult = false;

                    // Get Password and Time Interval from the parsed xml
                    Dictionary<string, object> dictHomeScreenData = ParseHomeScreenData();
                    if (dictHomeScreenData != null)
                    {
                        if (dictHomeScreenData.ContainsKey("Password"))
                            strAdminPassword = dictHomeScreenData["Password"].ToString();

                        if (dictHomeScreenData.ContainsKey("TimeSpan"))
                            int.Parse((string)dictHomeScreenData["TimeSpan"]);

                        if (dictHomeScreenData.ContainsKey("DisplayVideoBar"))
                        {
                            string hasVideoPlayer = (string)dictHomeScreenData["DisplayVideoBar"];
                            if (hasVideoPlayer == "1")
                                hasVideo = true;
                            else
                                hasVideo = false;
                        }
                    }

                    // Initialize the home screen object
                    ClientHomeScreen clientHomeScreen = new ClientHomeScreen();
                    clientHomeScreen.Password = strAdminPassword;

                    clientHomeScreen.DisplayVideoPlayerBar = hasVideo;

                    // Choose scrollbar option
                    if (dictHomeScreenData != null && dictHomeScreenData.ContainsKey("DisplayScrollBarOption"))
                    {
                        // Check for display of a default scrollbar option
                        if (dictHomeScreenData["DisplayScrollBarOption"].ToString() == "1")
                        {
                            clientHomeScreen.ScrollBarType = ScrollBarOptions.None;

                        }
                        else if (dictHomeScreenData["DisplayScrollBarOption"].ToString() == "2")
                        {

                            clientHomeScreen.ScrollBarType = ScrollBarOptions.Default;
                            // The default scrollbar width is a fixed 17.
                            clientHomeScreen.ScrollBarWidth = 17;
                        }
                        else if (dictHomeScreenData["DisplayScrollBarOption"].ToString() == "3")
                        {
                            clientHomeScreen.ScrollBarType = ScrollBarOptions.Custom;
                            if (dictHomeScreenData.ContainsKey("ScrollBarWidth"))
                            {
                                string scrollBarWidthValue = dictHomeScreenData["ScrollBarWidth"].ToString();
                                if (!string.IsNullOrEmpty(scrollBarWidthValue))
                                {
                                    // Convert.ToInt32 throws on a non-numeric stored width, which
                                    // ends the whole setup in the outer catch.
                                    clientHomeScreen.ScrollBarWidth = Convert.ToInt32(scrollBarWidthValue);
                                }
                            }
                        }
                    }
                    // Check whether the information screen option has been checked
                    if (rdoInfoScreen.Checked)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetupHomeScreen :: Information Screen Selected");

                        clientHomeScreen.screenType = HomeScreenType.information;

                        // Update the selected option in the config file
                        dictHomescreenOptions["IdleDisplayType"] = "1";
                        // IdleDisplayType was already saved before the station call; this writes
                        // the same options again, so the config reflects the choice even if
                        // SetupHomeScreen later fails.
                        UpdateHomeScreenOptions(dictHomescreenOptions);

                    }
                    else if (rdoImageScreen.Checked)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetupHomeScreen :: Images Selected");

                        // Load the image(s) in the list view to the array
                        if (lstViewImages.Items.Count > 0)
                        {
                            for (int i = 0; i < lstViewImages.Items.Count; i++)
                            {
                                // Every listed image must still exist at send time; the first
                                // missing file stops the setup after the config has already been
                                // saved.
                                imgPaths[i] = lstViewImages.Items[i].Text;

                                // check whether the image still exists in the given location
                                if (!File.Exists(imgPaths[i]))
                                {
                                    ShowMessage("The image " + lstViewImages.Items[i].Text + " could not be found. It might have been deleted. Please check and try again.", true);
                                    return;
                                }
                            }
                        }

                        // Choose image screen
                        clientHomeScreen.ImageList = imgPaths;

                        // Set time interval
                        if (!string.IsNullOrEmpty(txtImagesTimeInterval.Text))
                        {
                            // The interval is parsed again from the text box rather than read back
                            // from the config, which already holds it in milliseconds; 10 seconds
                            // gives an ImageDuration of 10000.
                            clientHomeScreen.ImageDuration = int.Parse(txtImagesTimeInterval.Text) * 1000;
                        }

                        clientHomeScreen.screenType = HomeScreenType.image;

                        // Update the selected option in the config file
                        dictHomescreenOptions["IdleDisplayType"] = "2";
                        UpdateHomeScreenOptions(dictHomescreenOptions);
                    }
                    else
                    {
                        // Check whether the video file path is not empty
                        if (!string.IsNullOrEmpty(txtVideoPath.Text))
                        {
                            // check whether the video still exists in the given location
                            if (!File.Exists(txtVideoPath.Text))
                            {
                                ShowMessage("The video " + txtVideoPath.Text + " could not be found. It might have been deleted. Please check and try again.", true);
                                return;
                            }

                            if (log.IsDebugEnabled)
                                log.Debug("ADMINISTRATOR :: SetupHomeScreen :: Video Selected");

                            clientHomeScreen.VideoFile = txtVideoPath.Text;
                            clientHomeScreen.screenType = HomeScreenType.video;

                            // Update the selected option in the config file
                            dictHomescreenOptions["IdleDisplayType"] = "3";
                            UpdateHomeScreenOptions(dictHomescreenOptions);
                        }
                        else
                        {
                            ShowMessage(MSG_VIDEO_PATH_NULL_EMPTY, true);
                            return;
                        }
                    }



                    // Get the authentication ID
                    string authID = GetAuthenticationID();
                    if (string.IsNullOrEmpty(authID))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetUpHomeScreen :: Unable to retrieve AuthenticationID from the registry.");
                        return;
                    }

                    // Get the client name
                    string clientName = GetClientName(lstClients.SelectedItem.ToString());
                    if (string.IsNullOrEmpty(clientName))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetUpHomeScreen :: Unable to retrieve the client name from the selected item.");
                        return;
                    }

                    // Get port number
                    string portNo = GetPortNumber(clientName);
                    if (string.IsNullOrEmpty(portNo))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetUpHomeScreen :: Unable to retrieve the port number from the config file.");
                        return;
                    }

                    ClientInfo clientInfo = new ClientInfo();
                    clientInfo.ClientIdentifier = clientName;
                    // int.Parse throws on a non-numeric port from the config; the outer catch
                    // reports it.
                    clientInfo.PortNumber = int.Parse(portNo);

                    signClient.SelectClient(clientInfo);

                    Cursor.Current = Cursors.WaitCursor;
                    if (log.IsDebugEnabled)
                        log.Debug("ADMINISTRATOR :: SetupHomeScreen :: Before calling SetupHomeScreen");

                    setupResult = signClient.SetupHomeScreen(clientHomeScreen, authID);

                    if (log.IsDebugEnabled)
                        log.Debug("ADMINISTRATOR :: SetupHomeScreen :: After calling SetupHomeScreen");

                    if (setupResult)
                    {
                        ShowMessage(MSG_SETUP_HOME_SCREEN_SUCCESS, false);
                        // The wait cursor is reset only on success or exception; on a failed call
                        // it is left to the error message path.
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: SetupHomeScreen ::SetupHomeScreen failed with ErrorCode = " + signClient.ErrorCode);
                        DisplayErrorMessage(signClient.ErrorCode);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: SetupHomeScreen :: EXCEPTION = " + ex.Message);
                ShowMessage(MSG_FAILED + ex.Message, true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This event is fired when the button terminate home screen is clicked.
        /// This will call the terminate home screen method.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void btnTerminateHomeScreen_Click(object sender, EventArgs e)
        {
            if (lstTerminateClients.SelectedItem == null)
            {
                ShowMessage(MSG_CLIENT_SELECT_ERROR, false);
                return;
            }
            if (MessageBox.Show(MSG_TER_HOME_SCREEN, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Get the authentication ID
                    string authID = GetAuthenticationID();
                    if (string.IsNullOrEmpty(authID))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: Unable to retrieve AuthenticationID from the registry.");
                        return;
                    }

                    // Get the client name
                    string clientName = GetClientName(lstTerminateClients.SelectedItem.ToString());
                    if (string.IsNullOrEmpty(clientName))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: Unable to retrieve the client name from the selected item.");
                        return;
                    }

                    // Get port number
                    string portNo = GetPortNumber(clientName);
                    if (string.IsNullOrEmpty(portNo))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: Unable to retrieve the port number from the config file.");
                        return;
                    }

                    ClientInfo clientInfo = new ClientInfo();
                    clientInfo.ClientIdentifier = clientName;
                    clientInfo.PortNumber = int.Parse(portNo);

                    SigningClient signClient = new SigningClient();
                    signClient.SelectClient(clientInfo);

                    if (log.IsDebugEnabled)
                        log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: Before calling TerminateHomeScreen");

                    if (signClient.TerminateHomeScreen(authID))
                    {
                        ShowMessage(MSG_TER_HOME_SCREEN_SUCCESS, false);
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: TerminateHomeScreen failed with ErrorCode = " + signClient.ErrorCode);
                        DisplayErrorMessage(signClient.ErrorCode);                       
                    }

                    // The cursor is only reset after a station call; the early returns above leave
                    // the wait cursor set.
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("ADMINISTRATOR :: TerminateHomeScreen :: EXCEPTION = " + ex.Message);
                    ShowMessage(MSG_FAILED + ex.Message, true);
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void btnGetClientStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty station list the click does nothing, not even a message.
                if (lstTerminateClients.Items.Count > 0)
                {
                    if (lstTerminateClients.SelectedItem == null)
                    {
                        ShowMessage(MSG_CLIENT_SELECT_ERROR, false);
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    // Get the client name
                    string clientName = GetClientName(lstTerminateClients.SelectedItem.ToString());
                    if (string.IsNullOrEmpty(clientName))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: GetClientStatus :: Unable to retrieve the client name from the selected item.");
                        return;
                    }

                    // Get the authentication ID
                    string authID = GetAuthenticationID();
                    if (string.IsNullOrEmpty(authID))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: GetClientStatus :: Unable to retrieve AuthenticationID from the registry.");
                        return;
                    }

                    // Get port number
                    string portNo = GetPortNumber(clientName);
                    if (string.IsNullOrEmpty(portNo))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("ADMINISTRATOR :: GetClientStatus :: Unable to retrieve the port number from the config file.");
                        return;
                    }

                    ClientInfo clientInfo = new ClientInfo();
                    clientInfo.ClientIdentifier = clientName;
                    clientInfo.PortNumber = int.Parse(portNo);

                    SigningClient signClient = new SigningClient();
                    signClient.SelectClient(clientInfo);

                    ClientStatus status = signClient.GetClientStatus(authID);

                    if (status == ClientStatus.Available)
                    {
                        ShowMessage(MSG_CLIENT_STATUS_AVAILABLE, false);
                    }
                    else if (status == ClientStatus.Busy)
                    {
                        ShowMessage(MSG_CLIENT_STATUS_BUSY, false);
                    }
                    else if (status == ClientStatus.NotAvailable)
                    {
                        ShowMessage(MSG_CLIENT_STATUS_NOT_AVAILABLE, false);
                    }
                    else
                    {
                        ShowMessage(MSG_CLIENT_STATUS_NOT_AVAILABLE, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(MSG_FAILED + ex.Message, true);
                Cursor.Current = Cursors.Default;
            }
        }        

        private void btnBrowseSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folBrowser = new FolderBrowserDialog();
            DialogResult result = folBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A trailing backslash is added so that a file name can be joined directly to the
                // folder path.
                txtSelectionFolder.Text = folBrowser.SelectedPath + "\\";
            }            
        }

        /// <summary>
        /// This event is fired when a key is pressed in the text box for field length.
        /// This will check the key press for non number values.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void txtFieldLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace are let through so the text can still be
            // edited.
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }

            // Setting Handled drops the key, so only digits can be typed; pasted text is not
            // filtered here.
            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This event is fired when a key is pressed in the session timeout text box.
        /// This will check only for number values.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void txtSessionTimeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }

            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This event is fired when a key is pressed in the text box for Ping Time.
        /// This will check only for number values.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void txtPingTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }

            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This event is fired when a key is pressed in the text box for Scroll Width.
        /// This will check only for number values.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void txtScrollWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }

            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This event is fired when the check box "Check for required Ping Time" check state is changed.
        /// This will enable Text box for Ping Time if the check box is checked. 
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void chkCheckPingTime_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCheckPingTime.Checked)
            {
                txtPingTime.Enabled = true;
            }
            else
            {
                txtPingTime.Enabled = false;
            }
        }

        /// <summary>
        /// This event is fired when the print option radio button state is changed
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void rdoPrintAsk_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPrintAsk.Checked)
            {
                chkDisplayPrintDialog.Enabled = true;
            }
            else
            {
                chkDisplayPrintDialog.Enabled = false;
            }
        }

        private void rdoPrintAlways_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPrintAlways.Checked)
            {
                // The print dialog checkbox is enabled for both the ask and always print options,
                // because each of these handlers enables it when its own button is checked.
                chkDisplayPrintDialog.Enabled = true;
            }
            else
            {
                chkDisplayPrintDialog.Enabled = false;
            }
        }

        private void btnApplyFileNamingOptions_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, object> dicFileNameOptions = new Dictionary<string, object>();

                // Standard File Name Option
                if (rdoStandardName.Checked)
                {
                    dicFileNameOptions["SelectionOption"] = "1";

                    // Update the document file name option
                    if (rdoOrgDocName.Checked)
                    {
                        dicFileNameOptions["StandardDocNameOption"] = "1";
                    }
                    else
                    {
                        dicFileNameOptions["StandardDocNameOption"] = "2";

                        if (string.IsNullOrEmpty(txtDocName.Text.Trim()))
                        {
                            ShowMessage(MSG_DOC_NAME_EMPTY, true);
                            return;
                        }

                        dicFileNameOptions["StandardDocName"] = txtDocName.Text.Trim();
                    }

                    // Check whether an operator name text has to be appended to the file name
                    if (chkAddOperatorText.Checked)
                    {
                        // Add operator name
                        dicFileNameOptions["AddOperatorNameOption"] = "1";
                        
                        // Whether the field is required or optional
                        if (rdoRequired.Checked)
                            dicFileNameOptions["ShowTextOnFileName"] = "1";
                        else
                            dicFileNameOptions["ShowTextOnFileName"] = "2";

                        // Verify the field length is not empty if the field is "required"
                        if (rdoRequired.Checked)
                        {
                            // A required field must have a length; an optional field's length is
                            // checked only when one is given, and an empty one is saved as empty.
                            if (!string.IsNullOrEmpty(txtFieldLength.Text))
                            {
                                // Check whether the field length has a valid value.
                                bool result = CheckTextFieldLength(txtFieldLength.Text);
                                if (!result)
                                {
                                    txtFieldLength.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                ShowMessage(MSG_TEXT_LENGTH_NULL_EMPTY, true);
                                txtFieldLength.Focus();
                                return;
                            }
                        }

                        // Validate the field length if it is given and the field is "optional"
                        if (rdoOptional.Checked && !string.IsNullOrEmpty(txtFieldLength.Text))
                        {
                            // Check whether the field length has a valid value.
                            bool result = CheckTextFieldLength(txtFieldLength.Text);
                            if (!result)
                            {
                                txtFieldLength.Focus();
                                return;
                            }
                        }

                        // Saved even when it is empty, so an optional field with no length stores
                        // an empty string.
                        dicFileNameOptions["TextFldMaxLength"] = txtFieldLength.Text.Trim();

                        // Get the options to add the text
                        if (rdoAppend.Checked)
                            dicFileNameOptions["PositionInFileName"] = "0";
                        else
                            dicFileNameOptions["PositionInFileName"] = "1";
                    }
                    else
                    {
                        dicFileNameOptions["AddOperatorNameOption"] = "0";
                    }

                }
                else// Case where the operator enters the file name details
                {
                    // In operator-entry mode only the three labels are saved; the standard name
                    // keys are not written, so their earlier values stay in the config.
                    dicFileNameOptions["SelectionOption"] = "2";

                    dicFileNameOptions["FirstNameLabel"] = txtFirstName.Text.Trim();
                    dicFileNameOptions["LastNameLabel"] = txtLastName.Text.Trim();
                    dicFileNameOptions["RoomNumberLabel"] = txtRoomNumber.Text.Trim();

                }

                // Check whether the date and time stamp has to be added to the filename
                if (!chkAppendDateAndTime.Checked)
                    dicFileNameOptions["AppendDateAndTime"] = "0";
                else
                    dicFileNameOptions["AppendDateAndTime"] = "1";

                // Update the file naming options into the config xml
                if (!UpdateFileNamingOptions(dicFileNameOptions))
                {
                    ShowMessage(MSG_INFO_UPDATE_ERROR, true);
                    return;
                }

                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: btnApplyFileNamingOptions_Click :: EXCEPTION = " + ex.Message);
            }
        }

        private void rdoOrgDocName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOrgDocName.Checked)
            {
                txtDocName.Enabled = false;
            }
            else
            {
                txtDocName.Enabled = true;
            }
        }

        private void chkAddOperatorText_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAddOperatorText.Checked)
            {
                grpTextToAdd.Enabled = true;
            }
            else
            {
                grpTextToAdd.Enabled = false;
            }
        }

        private void rdoOperatorEnter_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOperatorEnter.Checked)
            {
                grpStandardName.Enabled = false;
                txtFirstName.Enabled = true;
                txtLastName.Enabled = true;
                txtRoomNumber.Enabled = true;
            }
        }

        private void rdoStandardName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoStandardName.Checked)
            {
                txtFirstName.Enabled = false;
                txtLastName.Enabled = false;
                txtRoomNumber.Enabled = false;
                grpStandardName.Enabled = true;
            }
        }

        /// <summary>
        /// This event sets the scroll width textbox to be enabled to allow the user to specify
        /// custom width.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoScrollWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoScrollWidth.Checked)
            {
                txtScrollWidth.Enabled = true;
                // The flag is only ever set here, never cleared in this handler, so it stays true
                // after switching to another scroll option.
                _customScrollWidth = true;
            }
            else
            {
                txtScrollWidth.Enabled = false;
            }
        }

        /// <summary>
        /// This event disables the custom scroll width textbox to allow the default scrollbar width
        /// and restores the previous scroll width value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoScrollDefaultWidth_CheckedChanged(object sender, EventArgs e)
        {
            
            txtScrollWidth.Enabled = false;
            // Selecting the default or no-scroll option throws away any unsaved custom width and
            // shows _prevScrollVal again.
            txtScrollWidth.Text = _prevScrollVal;
        }

        /// <summary>
        /// This event disables the custom scroll width textbox when no scrollbar is selected
        /// and restores the previous scroll width value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoNoScroll_CheckedChanged(object sender, EventArgs e)
        {
            txtScrollWidth.Enabled = false;
            txtScrollWidth.Text = _prevScrollVal;
        }

        private void chkConfirmationMsg_CheckedChanged(object sender, EventArgs e)
        {
            if (chkConfirmationMsg.Checked)
            {
                txtConfirmationMsg.Enabled = true;
            }
            else
            {
                txtConfirmationMsg.Enabled = false;
            }
        }

        #endregion Events

        private void btnBrowseChkAutoOperation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folBrowser = new FolderBrowserDialog();
            DialogResult result = folBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A trailing backslash is added so that a file name can be joined directly to the
                // folder path.
                txtInputFolder.Text = folBrowser.SelectedPath + "\\";
            }
        }

        private void btnDefaultDocForDemo1_Click(object sender, EventArgs e)
        {
            OpenFileDialog folBrowser = new OpenFileDialog();
            folBrowser.Filter = "PDF Files|*.pdf";
            folBrowser.Title = "Select a file";
            // The dialog opens in the folder of the current document if one is set, and otherwise
            // in the shared standard forms folder under the common application data folder.
            if (!string.IsNullOrEmpty(txtDefaultDocForDemo1.Text.Trim()))
                folBrowser.InitialDirectory = Path.GetDirectoryName(txtDefaultDocForDemo1.Text.Trim());
            else
                folBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\Standard Forms\";
            DialogResult result = folBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtDefaultDocForDemo1.Text = folBrowser.FileName;
            }

        }



        private void btnDefaultDocForDemo2_Click(object sender, EventArgs e)
        {
            OpenFileDialog folBrowser = new OpenFileDialog();
            folBrowser.Filter = "PDF Files|*.pdf";
            folBrowser.Title = "Select a file";
            // The dialog opens in the folder of the current document if one is set, and otherwise
            // in the shared standard forms folder under the common application data folder.
            if (!string.IsNullOrEmpty(txtDefaultDocForDemo2.Text.Trim()))
                folBrowser.InitialDirectory = Path.GetDirectoryName(txtDefaultDocForDemo2.Text.Trim());
            else
                folBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Pro App Server\Standard Forms\";
            DialogResult result = folBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtDefaultDocForDemo2.Text = folBrowser.FileName;
            }
        }
    }
}
