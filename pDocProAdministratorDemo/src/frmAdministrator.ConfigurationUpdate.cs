/*
 * Reads and writes the administrator's XML configuration file at _configurationFilePath, and one
 * other settings file whose path is passed in. Each Update method loads a fresh XmlDocument,
 * overwrites only the elements named by the keys it is given (or by the form state it reads), and
 * saves the whole document back, so nothing is cached between calls and each call sees the edits
 * of the one before. Every method catches its own exceptions and reports failure by returning
 * false or null; UpdateDefaultClient only logs. Save is the last step in each method, so an error
 * before it leaves the file as it was. CreateConfigurationFile lays out the default element tree
 * that the update methods expect to find, because they skip any setting element that is missing
 * rather than create it. LoadSystemOptions goes the other way and pushes stored System values into
 * the form's controls.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using Topaz;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;

namespace pDocProAdministratorDemo
{
    public partial class frmAdministrator : Form
    {
        /// <summary>
        /// Flattens the HomeScreen section into a map from each child element's name to its inner
        /// text, stored as strings boxed in object. It returns an empty map when the section is
        /// absent and null when anything throws, so callers must tell null (failure) apart from
        /// empty (no section).
        /// </summary>
        private Dictionary<string, object> ParseHomeScreenData()
        {
            try
            {
                // The path is relative to the document node, so it matches only when
                // pDocProInformation is the root element; every other XPath in this file has the
                // same shape.
                string homeScreenXMLPath = "pDocProInformation/HomeScreen";

                Dictionary<string, object> homeScreenData = new Dictionary<string, object>();
                XmlDocument configurationData = new XmlDocument();
                configurationData.Load(_configurationFilePath);
                XmlNode homeScreenNode = configurationData.SelectSingleNode(homeScreenXMLPath);

                if (homeScreenNode != null)
                {

                    foreach (XmlNode childNode in homeScreenNode.ChildNodes)
                    {
                        // Images is skipped because it holds repeated Image children, whose
                        // InnerText would be all the image paths run together; UpdateImages
                        // manages that list on its own.
                        if (childNode.Name != "Images")
                        {                            
                            // Dictionary.Add throws on a repeated element name, which sends the
                            // whole call to the catch and returns null rather than a partial map.
                            // Non-element children are stored too, under their node names, for
                            // example "#comment" for an XML comment.
                            homeScreenData.Add(childNode.Name.ToString(), Convert.ToString(childNode.InnerText));
                        }
                    }
                }
                return homeScreenData;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept, and only when debug logging is on; the null
                // return is the caller's only signal.
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: ParseHomeScreenData :: EXCEPTION = " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes up to four System settings whose dictionary keys are the element names. An empty
        /// dictionary returns true without opening the file. Null applyValues, a null value
        /// (ToString throws) or a load or save error returns false.
        /// </summary>
        private bool UpdateSystemInfo(Dictionary<string, object> applyValues)
        {
            try
            {
                if (applyValues.Count > 0)
                {
                    // The section check below gates the save: if System is missing, nothing is
                    // written and the method still returns true.
                    string systemXmlPath = "pDocProInformation/System";
                    //clientusage

                    

                    string clientUsageXMLPath = "pDocProInformation/System/ClientUsage";
                    string originatorClientUsageXMLPath="pDocProInformation/System/OriginatorClientUsageOption";
                    string checkPingTimeXMLPath = "pDocProInformation/System/CheckPingTime";
                    string pingTimeXMLPath = "pDocProInformation/System/PingTime";
                    // Reloading here, rather than reusing a shared document, means edits saved by
                    // other Update methods since the form opened are kept.
                    XmlDocument configurationData = new XmlDocument();
                    configurationData.Load(_configurationFilePath);
                    XmlNode systemNode = configurationData.SelectSingleNode(systemXmlPath);
                    if (systemNode != null)
                    {
                        
                        if (applyValues.ContainsKey("OriginatorClientUsageOption"))
                        {
                            // A setting whose element is absent is skipped silently; it is never
                            // created, so the file must already hold the element, as
                            // CreateConfigurationFile writes it.
                            XmlNode OriginatorClientUsageValueNode = configurationData.SelectSingleNode(originatorClientUsageXMLPath);
                            if (OriginatorClientUsageValueNode != null)
                                OriginatorClientUsageValueNode.InnerText = applyValues["OriginatorClientUsageOption"].ToString();
                        }

                        if (applyValues.ContainsKey("ClientUsage"))
                        {
                            XmlNode modeNode = configurationData.SelectSingleNode(clientUsageXMLPath);
                            if (modeNode != null)
                                modeNode.InnerText = applyValues["ClientUsage"].ToString();
                        }

                        // The value is written through ToString, so its form matters:
                        // LoadSystemOptions checks the box only for the text "1", so a boxed bool
                        // true would be stored as "True" and read back as unchecked.
                        if (applyValues.ContainsKey("CheckPingTime"))
                        {
                            XmlNode checkPingTimeNode = configurationData.SelectSingleNode(checkPingTimeXMLPath);
                            if (checkPingTimeNode != null)
                                checkPingTimeNode.InnerText = applyValues["CheckPingTime"].ToString();
                        }

                        if (applyValues.ContainsKey("PingTime"))
                        {
                            XmlNode pingTimeNode = configurationData.SelectSingleNode(pingTimeXMLPath);
                            if (pingTimeNode != null)
                                pingTimeNode.InnerText = applyValues["PingTime"].ToString();
                        }

                        // Saving rewrites the whole file from the edited document, including
                        // elements this method did not touch.
                        configurationData.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateSystemInfo :: EXCEPTION = " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stores the combo box selection as the default client in the DefaultClient element's Name
        /// and FriendlyName children. It returns nothing and failures are only logged, so the
        /// caller cannot tell whether the save happened.
        /// </summary>
        private void UpdateDefaultClient()
        {
            try
            {
                //Updating the default client publicly
                if (cmbDefaultClient.SelectedItem != null)
                {
                    // The code handles three shapes of item text: "None", a bare client name, or
                    // "friendly name (client)".
                    string defaultClient = cmbDefaultClient.SelectedItem.ToString();
                    if (!string.IsNullOrEmpty(defaultClient))
                    {
                        string defaultclientXmlPath = "pDocProInformation/System/DefaultClient";

                        XmlDocument configurationData = new XmlDocument();
                        configurationData.Load(_configurationFilePath);
                        XmlNode defaultClientNode = configurationData.SelectSingleNode(defaultclientXmlPath);

                        if (defaultClientNode != null)
                        {
                            // When children exist, the writes below go by position: ChildNodes[0]
                            // must be Name and ChildNodes[1] must be FriendlyName.
                            if (defaultClientNode.HasChildNodes)
                            {
                                // Appending FriendlyName when it is missing makes index 1 exist
                                // for the writes below. A file made by CreateConfigurationFile
                                // starts with Name only, so the first update through this branch
                                // adds it.
                                XmlNode friendlyNameNode = configurationData.SelectSingleNode("pDocProInformation/System/DefaultClient/FriendlyName");
                                if (friendlyNameNode == null)
                                {
                                    XmlNode newNode = null;
                                    newNode = configurationData.CreateNode(XmlNodeType.Element, "FriendlyName", null);
                                    defaultClientNode.AppendChild(newNode);
                                }

                                // "None" goes into Name literally, and the friendly name is
                                // cleared in the else branch.
                                if (defaultClient != "None")
                                {
                                    if (!defaultClient.Contains("("))
                                    {
                                        // A bare client name clears the stored friendly name so
                                        // that an earlier one does not stay paired with the new
                                        // client.
                                        defaultClientNode.ChildNodes[1].InnerText = "";
                                    }

                                    if (defaultClient.Contains("("))
                                    {
                                        // Everything before the last "(" is the friendly name, for
                                        // example "Front Desk (PC01)" gives "Front Desk" after
                                        // Trim.
                                        defaultClientNode.ChildNodes[1].InnerText = defaultClient.Substring(0, defaultClient.LastIndexOf("(")).Trim();  //Updating the default client friendlyName publicly.
                                        // Split() with no arguments splits on whitespace, so the
                                        // bracketed client name must be the last token and contain
                                        // no spaces; "Front Desk (PC01)" yields "(PC01)".
                                        defaultClient = defaultClient.Split().Last();                           //Updating the default client publicly.
                                        // Strips the brackets: in "(PC01)" the ")" sits at index
                                        // 5, so Substring(1, 4) gives "PC01", which becomes the
                                        // Name text.
                                        defaultClient = defaultClient.Substring(1, defaultClient.IndexOf(")") - 1);
                                    }

                                    defaultClientNode.ChildNodes[0].InnerText = defaultClient;                          //Updating the default client privately.
                                }
                                else
                                {
                                    defaultClientNode.ChildNodes[0].InnerText = defaultClient;                          //Updating the default client privately.
                                    defaultClientNode.ChildNodes[1].InnerText = "";                                     //Updating the default client friendlyName publicly.
                                }
                            }
                            else
                            {
                                // With an empty DefaultClient element, only Name is created and it
                                // gets the raw selection text with no bracket parsing;
                                // FriendlyName is added by the branch above on a later call, once
                                // a child exists.
                                XmlNode nameNode = configurationData.CreateNode(XmlNodeType.Element, "Name", null);
                                nameNode.InnerText = defaultClient;
                                defaultClientNode.AppendChild(nameNode);
                            }
                        }

                        // This save runs even when DefaultClient is absent, in which case it
                        // writes back an unchanged document.
                        configurationData.Save(_configurationFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateDefaultClient :: EXCEPTION = " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as UpdateSystemInfo for the DocumentOptions section, covering eight keys
        /// that match their element names. It returns true for an empty dictionary or a missing
        /// section, and false on any exception.
        /// </summary>
        private bool UpdateDocumentOptions(Dictionary<string, object> applyValues)
        {
            try
            {
                if (applyValues.Count > 0)
                {
                    string documentXmlPath = "pDocProInformation/DocumentOptions";

                    string sourceFolderXMLPath = "pDocProInformation/DocumentOptions/StorageFolderPath";
                    string inputFolderXMLPath = "pDocProInformation/DocumentOptions/InputFolderPath";
                    string selectionFolderXMLPath = "pDocProInformation/DocumentOptions/SelectionFolderPath";
                    string defaultDocPathOriginator1XMLPath = "pDocProInformation/DocumentOptions/Originator1DefaultDocPath";
                    string defaultDocPathOriginator2XMLPath = "pDocProInformation/DocumentOptions/Originator2DefaultDocPath";
                    string displayDocPathOriginator1XMLPath = "pDocProInformation/DocumentOptions/DisplayDocFullPathForOriginator1";
                    string monitoringOptionXMLPath = "pDocProInformation/DocumentOptions/MonitoringOption";
                    string pollingTimeXMLPath = "pDocProInformation/DocumentOptions/PollingTime";

                    XmlDocument configurationData = new XmlDocument();
                    configurationData.Load(_configurationFilePath);
                    XmlNode documentOptionsNode = configurationData.SelectSingleNode(documentXmlPath);
                    if (documentOptionsNode != null)
                    {
                        // Folder paths are written as given; nothing here checks that they exist
                        // on disk.
                        if (applyValues.ContainsKey("StorageFolderPath"))
                        {
                            XmlNode srcFolderNode = configurationData.SelectSingleNode(sourceFolderXMLPath);
                            if (srcFolderNode != null)
                                srcFolderNode.InnerText = applyValues["StorageFolderPath"].ToString();
                        }

                        if (applyValues.ContainsKey("InputFolderPath"))
                        {
                            XmlNode inputFolderNode = configurationData.SelectSingleNode(inputFolderXMLPath);
                            if (inputFolderNode != null)
                                inputFolderNode.InnerText = applyValues["InputFolderPath"].ToString();
                        }

                        if (applyValues.ContainsKey("SelectionFolderPath"))
                        {
                            XmlNode selectionFolderNode = configurationData.SelectSingleNode(selectionFolderXMLPath);
                            if (selectionFolderNode != null)
                                selectionFolderNode.InnerText = applyValues["SelectionFolderPath"].ToString();
                        }

                        if (applyValues.ContainsKey("Originator1DefaultDocPath"))
                        {
                            XmlNode defaultOriginator1Node = configurationData.SelectSingleNode(defaultDocPathOriginator1XMLPath);
                            if (defaultOriginator1Node != null)
                                defaultOriginator1Node.InnerText = applyValues["Originator1DefaultDocPath"].ToString();
                        }

                        if (applyValues.ContainsKey("Originator2DefaultDocPath"))
                        {
                            XmlNode defaultOriginator2Node = configurationData.SelectSingleNode(defaultDocPathOriginator2XMLPath);
                            if (defaultOriginator2Node != null)
                                defaultOriginator2Node.InnerText = applyValues["Originator2DefaultDocPath"].ToString();
                        }

                        if (applyValues.ContainsKey("DisplayDocFullPathForOriginator1"))
                        {
                            XmlNode displayDocPathNode = configurationData.SelectSingleNode(displayDocPathOriginator1XMLPath);
                            if (displayDocPathNode != null)
                                displayDocPathNode.InnerText = applyValues["DisplayDocFullPathForOriginator1"].ToString();
                        }

                        // MonitoringOption and PollingTime are stored as text;
                        // CreateConfigurationFile's defaults are "1" and "3", and whatever reads
                        // them parses the text.
                        if (applyValues.ContainsKey("MonitoringOption"))
                        {
                            XmlNode monitoringOptionNode = configurationData.SelectSingleNode(monitoringOptionXMLPath);
                            if (monitoringOptionNode != null)
                                monitoringOptionNode.InnerText = applyValues["MonitoringOption"].ToString();
                        }

                        if (applyValues.ContainsKey("PollingTime"))
                        {
                            XmlNode pollingTimeNode = configurationData.SelectSingleNode(pollingTimeXMLPath);
                            if (pollingTimeNode != null)
                                pollingTimeNode.InnerText = applyValues["PollingTime"].ToString();
                        }

                        // Reached only when the DocumentOptions section exists, so a missing
                        // section means no write at all.
                        configurationData.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateDocumentOptions :: EXCEPTION = " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same pattern for the FileNaming section, covering eleven keys that match their element
        /// names. An empty dictionary or a missing section returns true without writing, and any
        /// exception returns false with the file unchanged.
        /// </summary>
        private bool UpdateFileNamingOptions(Dictionary<string, object> applyValues)
        {
            try
            {
                if (applyValues.Count > 0)
                {
                    string fileNamingXmlPath = "pDocProInformation/FileNaming";

                    string selectionOptionXMLPath = "pDocProInformation/FileNaming/SelectionOption";
                    string firstnamelabelXMLPath = "pDocProInformation/FileNaming/FirstNameLabel";
                    string lastnamelabelXMLPath = "pDocProInformation/FileNaming/LastNameLabel";
                    string roomNumberlabelXMLPath = "pDocProInformation/FileNaming/RoomNumberLabel";
                    string standarddocNameXMLPath = "pDocProInformation/FileNaming/StandardDocName";
                    string standarddocOptionXMLPath = "pDocProInformation/FileNaming/StandardDocNameOption";
                    string addoperatorNameOptionXMLPath = "pDocProInformation/FileNaming/AddOperatorNameOption";
                    string showOptionXMLPath = "pDocProInformation/FileNaming/ShowTextOnFileName";
                    string positionNameXMLPath = "pDocProInformation/FileNaming/PositionInFileName";
                    string textMaxLengthXMLPath = "pDocProInformation/FileNaming/TextFldMaxLength";
                    string appendDateTimeXMLPath = "pDocProInformation/FileNaming/AppendDateAndTime";

                    XmlDocument configurationData = new XmlDocument();
                    configurationData.Load(_configurationFilePath);
                    XmlNode fileNamingNode = configurationData.SelectSingleNode(fileNamingXmlPath);
                    if (fileNamingNode != null)
                    {
                        // Each block is independent and touches its own element, so the order of
                        // the blocks has no effect on the result.
                        if (applyValues.ContainsKey("SelectionOption"))
                        {
                            XmlNode selectionoptionNode = configurationData.SelectSingleNode(selectionOptionXMLPath);
                            if (selectionoptionNode != null)
                                selectionoptionNode.InnerText = applyValues["SelectionOption"].ToString();
                        }

                        if (applyValues.ContainsKey("FirstNameLabel"))
                        {
                            XmlNode firstNameLabelNode = configurationData.SelectSingleNode(firstnamelabelXMLPath);
                            if (firstNameLabelNode != null)
                                firstNameLabelNode.InnerText = applyValues["FirstNameLabel"].ToString();
                        }

                        if (applyValues.ContainsKey("LastNameLabel"))
                        {
                            XmlNode lastNameLabelNode = configurationData.SelectSingleNode(lastnamelabelXMLPath);
                            if (lastNameLabelNode != null)
                                lastNameLabelNode.InnerText = applyValues["LastNameLabel"].ToString();
                        }

                        if (applyValues.ContainsKey("RoomNumberLabel"))
                        {
                            XmlNode roomNumberNode = configurationData.SelectSingleNode(roomNumberlabelXMLPath);
                            if (roomNumberNode != null)
                                roomNumberNode.InnerText = applyValues["RoomNumberLabel"].ToString();
                        }

                        if (applyValues.ContainsKey("StandardDocName"))
                        {
                            XmlNode standardDocNameNode = configurationData.SelectSingleNode(standarddocNameXMLPath);
                            if (standardDocNameNode != null)
                                standardDocNameNode.InnerText = applyValues["StandardDocName"].ToString();
                        }

                        if (applyValues.ContainsKey("StandardDocNameOption"))
                        {
                            XmlNode standardDocNameOption = configurationData.SelectSingleNode(standarddocOptionXMLPath);
                            if (standardDocNameOption != null)
                                standardDocNameOption.InnerText = applyValues["StandardDocNameOption"].ToString();
                        }
                        if (applyValues.ContainsKey("AddOperatorNameOption"))
                        {
                            XmlNode addoperatornameOption = configurationData.SelectSingleNode(addoperatorNameOptionXMLPath);
                            if (addoperatornameOption != null)
                                addoperatornameOption.InnerText = applyValues["AddOperatorNameOption"].ToString();
                        }
                        if (applyValues.ContainsKey("ShowTextOnFileName"))
                        {
                            XmlNode showTextOption = configurationData.SelectSingleNode(showOptionXMLPath);
                            if (showTextOption != null)
                                showTextOption.InnerText = applyValues["ShowTextOnFileName"].ToString();
                        }

                        if (applyValues.ContainsKey("PositionInFileName"))
                        {
                            XmlNode positionFileName = configurationData.SelectSingleNode(positionNameXMLPath);
                            if (positionFileName != null)
                                positionFileName.InnerText = applyValues["PositionInFileName"].ToString();
                        }

                        // The maximum length is written as whatever text the caller supplies; no
                        // numeric check happens here.
                        if (applyValues.ContainsKey("TextFldMaxLength"))
                        {
                            XmlNode textMaxLength = configurationData.SelectSingleNode(textMaxLengthXMLPath);
                            if (textMaxLength != null)
                                textMaxLength.InnerText = applyValues["TextFldMaxLength"].ToString();
                        }

                        if (applyValues.ContainsKey("AppendDateAndTime"))
                        {
                            XmlNode appendDateTime = configurationData.SelectSingleNode(appendDateTimeXMLPath);
                            if (appendDateTime != null)
                                appendDateTime.InnerText = applyValues["AppendDateAndTime"].ToString();
                        }

                        // One save covers all keys applied above, so a batch of file-naming
                        // changes is written together or not at all.
                        configurationData.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateFileNamingOptions :: EXCEPTION = " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Updates the settings file at xmlFilePath, whose root is pDocProServer, across the
        /// PencilMarkups, DoneButton and SignatureCaptureData sections and two top-level elements.
        /// Unlike the other Update methods it has no section gate, so it saves whenever the
        /// dictionary is non-empty, even if no key matched an element.
        /// </summary>
        private bool UpdateParams(Dictionary<string, object> applyValues,string xmlFilePath)
        {
            try
            {
                if (applyValues.Count > 0)
                {
                    string lineColorXMLPath = "pDocProServer/PencilMarkups/LineColor";
                    string lineWidthXMLPath = "pDocProServer/PencilMarkups/LineWidth";
                    string showConfirmationMsgXMLPath = "pDocProServer/DoneButton/ShowConfirmationMsg";
                    string messageTextXMLPath = "pDocProServer/DoneButton/MessageText";
                    string displayTextBeforeSignXMLPath = "pDocProServer/DisplayTextBeforeSign";
                    string signPositionXMLPath = "pDocProServer/SignatureCaptureData/SignPosition";
                    string inkColorXMLPath = "pDocProServer/SignatureCaptureData/InkColor";
                    string inkThicknessXMLPath = "pDocProServer/SignatureCaptureData/InkThickness";
                    string signerPhotoXMLPath = "pDocProServer/SignatureCaptureData/SignerPhoto";
                    string signerLocationXMLPath = "pDocProServer/SignatureCaptureData/SignerLocation";
                    string onScreenKeyboardXMLPath = "pDocProServer/OnScreenKeyboard";
                    string checkSignatureSpotsXMLPath="pDocProServer/SignatureCaptureData/CheckSignatureSpots";
                    string autoConfirmXMLPath = "pDocProServer/SignatureCaptureData/AutomaticallyConfirmSigner";
                    
                    
                    XmlDocument configurationData = new XmlDocument();
                    // The file comes from the parameter, not _configurationFilePath, so this
                    // method never touches the administrator configuration file.
                    configurationData.Load(xmlFilePath);

                    // Each key is looked up by its element name and skipped when absent from the
                    // dictionary or when its element is missing from the file.
                    if (applyValues.ContainsKey("SignPosition"))
                    {
                        XmlNode signPositionNode = configurationData.SelectSingleNode(signPositionXMLPath);
                        if (signPositionNode != null)
                            signPositionNode.InnerText = applyValues["SignPosition"].ToString();
                    }

                    // Colours and thicknesses are stored as the caller's ToString text, so the
                    // reader of this file must parse the same format the caller produced.
                    if (applyValues.ContainsKey("InkColor"))
                    {
                        XmlNode inkColorNode = configurationData.SelectSingleNode(inkColorXMLPath);
                        if (inkColorNode != null)
                            inkColorNode.InnerText = applyValues["InkColor"].ToString();
                    }

                    if (applyValues.ContainsKey("InkThickness"))
                    {
                        XmlNode inkThicknessNode = configurationData.SelectSingleNode(inkThicknessXMLPath);
                        if (inkThicknessNode != null)
                            inkThicknessNode.InnerText = applyValues["InkThickness"].ToString();
                    }

                    if (applyValues.ContainsKey("LineColor"))
                    {
                        XmlNode lineColorNode = configurationData.SelectSingleNode(lineColorXMLPath);
                        if (lineColorNode != null)
                            lineColorNode.InnerText = applyValues["LineColor"].ToString();
                    }

                    if (applyValues.ContainsKey("LineWidth"))
                    {
                        XmlNode lineWidthNode = configurationData.SelectSingleNode(lineWidthXMLPath);
                        if (lineWidthNode != null)
                            lineWidthNode.InnerText = applyValues["LineWidth"].ToString();
                    }

                    if (applyValues.ContainsKey("ShowConfirmationMsg"))
                    {
                        XmlNode showConfirmationNode = configurationData.SelectSingleNode(showConfirmationMsgXMLPath);
                        if (showConfirmationNode != null)
                            showConfirmationNode.InnerText = applyValues["ShowConfirmationMsg"].ToString();
                    }

                    if (applyValues.ContainsKey("AutomaticallyConfirmSigner"))
                    {
                        XmlNode autoConfirmSigner = configurationData.SelectSingleNode(autoConfirmXMLPath);
                        if (autoConfirmSigner != null)
                            autoConfirmSigner.InnerText = applyValues["AutomaticallyConfirmSigner"].ToString();
                    }

                    if (applyValues.ContainsKey("MessageText"))
                    {
                        XmlNode messageTextNode = configurationData.SelectSingleNode(messageTextXMLPath);
                        if (messageTextNode != null)
                            messageTextNode.InnerText = applyValues["MessageText"].ToString();
                    }

                    if (applyValues.ContainsKey("DisplayTextBeforeSign"))
                    {
                        XmlNode displaytextBeforeSignNode = configurationData.SelectSingleNode(displayTextBeforeSignXMLPath);
                        if (displaytextBeforeSignNode != null)
                            displaytextBeforeSignNode.InnerText = applyValues["DisplayTextBeforeSign"].ToString();
                    }

                    if (applyValues.ContainsKey("OnScreenKeyboard"))
                    {
                        XmlNode onScreenKeyboard = configurationData.SelectSingleNode(onScreenKeyboardXMLPath);
                        if (onScreenKeyboard != null)
                            onScreenKeyboard.InnerText = applyValues["OnScreenKeyboard"].ToString();
                    }

                    if (applyValues.ContainsKey("SignerPhoto"))
                    {
                        XmlNode signerPhotoNode = configurationData.SelectSingleNode(signerPhotoXMLPath);
                        if (signerPhotoNode != null)
                            signerPhotoNode.InnerText = applyValues["SignerPhoto"].ToString();
                    }

                    if (applyValues.ContainsKey("SignerLocation"))
                    {
                        XmlNode signerLocationNode = configurationData.SelectSingleNode(signerLocationXMLPath);
                        if (signerLocationNode != null)
                            signerLocationNode.InnerText = applyValues["SignerLocation"].ToString();
                    }

                    if (applyValues.ContainsKey("CheckSignatureSpots"))
                    {
                        XmlNode checkSignatureSpots = configurationData.SelectSingleNode(checkSignatureSpotsXMLPath);
                        if (checkSignatureSpots != null)
                            checkSignatureSpots.InnerText = applyValues["CheckSignatureSpots"].ToString();
                    }

                    // Writes back to the same path it loaded from.
                    configurationData.Save(xmlFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateParams :: EXCEPTION = " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Validates the scroll bar radio choice, stores its code ("1" no scroll bar, "2" default
        /// width, "3" custom width) in _prevScrollOption, then writes the option and width into
        /// HomeScreen. A validation failure shows a message, focuses the width box and returns
        /// false before the file is opened. Exceptions are shown to the user rather than logged.
        /// </summary>
        private bool UpdateScrollBarInfo()
        {
            try
            {
                //Radio button Selection
                if (rdoNoScroll.Checked)
                {
                    // The restart message appears only when the option differs from the one last
                    // held, so saving the same choice again does not repeat it.
                    if (_prevScrollOption != "1")
                        ShowMessage(MSG_RESTART, false);
                    _prevScrollOption = "1";
                }
                else if (rdoScrollDefaultWidth.Checked)
                {
                    if (_prevScrollOption != "2")
                        ShowMessage(MSG_RESTART, false);
                    _prevScrollOption = "2";
                }
                else if (rdoScrollWidth.Checked)
                {

                    string width = txtScrollWidth.Text;

                    // An empty box and non-numeric text both get the same message; IsNumber must
                    // pass before int.Parse below is reached.
                    if (string.IsNullOrEmpty(txtScrollWidth.Text))
                    {

                        ShowMessage(MSG_SCROLL_WIDTH_NULL_EMPTY, true);
                        txtScrollWidth.Focus();
                        return false;
                    }

                    if (!IsNumber(width))
                    {
                        ShowMessage(MSG_SCROLL_WIDTH_NULL_EMPTY, true);
                        txtScrollWidth.Focus();
                        return false;
                    }

                    // The accepted range is 17 to 85 inclusive: "17" and "85" pass, while "16" or
                    // "86" shows the limits message.
                    if (int.Parse(width) < 17 || int.Parse(width) > 85)
                    {
                        ShowMessage(MSG_SCROLL_WIDTH_LIMITS, true);
                        txtScrollWidth.Focus();
                        return false;
                    }

                    // Only a change of option triggers the restart message; a new width under an
                    // already chosen custom option does not.
                    if (_prevScrollOption != "3")
                        ShowMessage(MSG_RESTART, false);

                    _prevScrollOption = "3";
                    // _prevScrollVal changes only here, so options 1 and 2 write back whatever
                    // width was held before, keeping the last custom or loaded width in the file.
                    _prevScrollVal = txtScrollWidth.Text;
                }

                string homeScreenScrollPath = "pDocProInformation/HomeScreen/DisplayScrollBarOption";
                string homeScreenWidthPath = "pDocProInformation/HomeScreen/ScrollBarWidth";

                // If no radio button is checked, both values are still written as currently held.
                XmlDocument homeScreenXML = new XmlDocument();
                homeScreenXML.Load(_configurationFilePath);
                XmlNode optionScrollNode = homeScreenXML.SelectSingleNode(homeScreenScrollPath);
                if (optionScrollNode != null)
                    optionScrollNode.InnerText = _prevScrollOption;

                XmlNode homeScreenWidthNode = homeScreenXML.SelectSingleNode(homeScreenWidthPath);
                if (homeScreenWidthNode != null)
                    homeScreenWidthNode.InnerText = _prevScrollVal;

                homeScreenXML.Save(_configurationFilePath);

                return true;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Same pattern for the HomeScreen settings, covering six keys that match their element
        /// names. An empty dictionary returns true without writing, and any exception returns
        /// false. Password is stored exactly as passed; nothing here hashes it, whereas
        /// CreateConfigurationFile stores a Base64 SHA-256 digest.
        /// </summary>
        private bool UpdateHomeScreenOptions(Dictionary<string,object> applyValues)
        {
            try
            {
                if (applyValues.Count > 0)
                {
                    string homeScreenXmlPath = "pDocProInformation/HomeScreen";

                    string idleDisplayTypeXMLPath = "pDocProInformation/HomeScreen/IdleDisplayType";
                    string displayVideoBarXMLPath = "pDocProInformation/HomeScreen/DisplayVideoBar";
                    string timeSpanXMLPath = "pDocProInformation/HomeScreen/TimeSpan";
                    string passwordRequiredXMLPath = "pDocProInformation/HomeScreen/PasswordRequired";
                    string passwordXMLPath = "pDocProInformation/HomeScreen/Password";
                    string videoPathXMLPath = "pDocProInformation/HomeScreen/VideoPath";

                    XmlDocument configurationData = new XmlDocument();
                    configurationData.Load(_configurationFilePath);
                    XmlNode homescreenNode = configurationData.SelectSingleNode(homeScreenXmlPath);
                    if (homeScreenXmlPath != null)
                    {
                        // IdleDisplayType, DisplayVideoBar and TimeSpan are stored as text; the
                        // defaults written by CreateConfigurationFile are "2", "1" and "5000".
                        if (applyValues.ContainsKey("IdleDisplayType"))
                        {
                            XmlNode idledisplayNode = configurationData.SelectSingleNode(idleDisplayTypeXMLPath);
                            if (idledisplayNode != null)
                                idledisplayNode.InnerText = applyValues["IdleDisplayType"].ToString();
                        }

                        if (applyValues.ContainsKey("DisplayVideoBar"))
                        {
                            XmlNode displayvideobarNode = configurationData.SelectSingleNode(displayVideoBarXMLPath);
                            if (displayvideobarNode != null)
                                displayvideobarNode.InnerText = applyValues["DisplayVideoBar"].ToString();
                        }

                        if (applyValues.ContainsKey("TimeSpan"))
                        {
                            XmlNode timespanNode = configurationData.SelectSingleNode(timeSpanXMLPath);
                            if (timespanNode != null)
                                timespanNode.InnerText = applyValues["TimeSpan"].ToString();
                        }

                         if (applyValues.ContainsKey("PasswordRequired"))
                        {
                            XmlNode passwordRequiredNode = configurationData.SelectSingleNode(passwordRequiredXMLPath);
                            if (passwordRequiredNode != null)
                                passwordRequiredNode.InnerText = applyValues["PasswordRequired"].ToString();
                        }

                         if (applyValues.ContainsKey("Password"))
                        {
                            XmlNode passwordNode = configurationData.SelectSingleNode(passwordXMLPath);
                            if (passwordNode != null)
                                passwordNode.InnerText = applyValues["Password"].ToString();
                        }

                         if (applyValues.ContainsKey("VideoPath"))
                        {
                            XmlNode videoPathNode = configurationData.SelectSingleNode(videoPathXMLPath);
                            if (videoPathNode != null)
                                videoPathNode.InnerText = applyValues["VideoPath"].ToString();
                        }

                        // One save covers all HomeScreen keys applied above.
                        configurationData.Save(_configurationFilePath);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateHomeScreenOptions :: EXCEPTION = " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Merges _lstImageItems into the Images element. Entries whose text is not already
        /// present, by exact case-sensitive comparison, are appended; existing Image nodes are
        /// never removed, so taking an item out of the list does not take it out of the file.
        /// </summary>
        private bool UpdateImages()
        {
            try
            {
                string idleImagesPath = "pDocProInformation/HomeScreen/Images";

                XmlDocument idleImagesXML = new XmlDocument();
                idleImagesXML.Load(_configurationFilePath);

                XmlNode imagesMainNode = idleImagesXML.SelectSingleNode(idleImagesPath);
                if (imagesMainNode != null)
                {
                    // With an empty list nothing is added, but the save below still runs whenever
                    // Images exists.
                    if (_lstImageItems.Count > 0)
                    {
                        if (imagesMainNode.HasChildNodes)
                        {
                            // Each list entry is compared against every existing child, which
                            // costs list size times child count. ChildNodes is a live list, so a
                            // node appended for one entry is seen by later comparisons, and an
                            // entry repeated in the list is added only once.
                            for (int i = 0; i < _lstImageItems.Count; i++)
                            {
                                bool ispresent = false;
                                for (int j = 0; j < imagesMainNode.ChildNodes.Count; j++)
                                {
                                    XmlNode childNode = imagesMainNode.ChildNodes[j];
                                    if (childNode.InnerText == _lstImageItems[i])
                                    {
                                        ispresent = true;
                                        break;
                                    }
                                }
                                if (!ispresent)
                                {
                                    XmlNode idleImages = idleImagesXML.CreateNode(XmlNodeType.Element, "Image", null);
                                    idleImages.InnerText = _lstImageItems[i];
                                    imagesMainNode.AppendChild(idleImages);
                                }
                            }
                        }
                        else
                        {
                            // An empty Images element takes every list entry in order, without any
                            // duplicate comparison.
                            for (int i = 0; i < _lstImageItems.Count; i++)
                            {
                                XmlNode idleImages = idleImagesXML.CreateNode(XmlNodeType.Element, "Image", null);
                                idleImages.InnerText = _lstImageItems[i];
                                imagesMainNode.AppendChild(idleImages);
                            }
                        }
                    }
                    // Saved whenever the Images element exists, even when nothing was appended.
                    idleImagesXML.Save(_configurationFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: UpdateImages :: EXCEPTION = " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Writes the full default configuration, overwriting any existing file at
        /// _configurationFilePath. The element layout here is what the Update methods and
        /// ParseHomeScreenData expect, since they never create missing setting elements. It returns
        /// false, after logging, if building or saving fails.
        /// </summary>
        private bool CreateConfigurationFile()
        {
            try
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR:: Creating Default ConfigurationData xml file");

                XmlDocument configurationData = new XmlDocument();
                StringBuilder sb = new StringBuilder();
                // The using block must end before sb.ToString() is read, because disposing the
                // writer flushes its buffered output into the StringBuilder.
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    writer.WriteStartDocument();
                    // The root name must match the first step of every XPath used in this file, or
                    // all of their lookups find nothing.
                    writer.WriteStartElement("pDocProInformation", string.Empty);

                    writer.WriteStartElement("System");
                    // All values are text; CheckPingTime "1" is the value LoadSystemOptions treats
                    // as checked, and PingTime "10" matches its fallback.
                    CreateNode("CheckPingTime", "1", writer);
                    CreateNode("PingTime", "10", writer);
                    CreateNode("OriginatorClientUsageOption", "0", writer);
                    CreateNode("ClientUsage", "0", writer);
                    // DefaultClient starts with only Name set to "None"; UpdateDefaultClient
                    // appends FriendlyName the first time it writes into this element.
                    writer.WriteStartElement("DefaultClient");
                    CreateNode("Name", "None", writer);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Clients");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("DocumentOptions");
                    // The folder defaults come from form fields that must already be set when this
                    // runs.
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
                    // The field definition folder is built from the machine-wide
                    // CommonApplicationData folder plus fixed subfolder names.
                    CreateNode("FieldDefinitionFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Pro App Server\\Field Definition Files", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("HomeScreen");
                    CreateNode("IdleDisplayType", "2", writer);
                    CreateNode("DisplayVideoBar", "1", writer);
                    CreateNode("TimeSpan", "5000", writer);
                    CreateNode("PasswordRequired", "1", writer);
                    // The default password is stored as the Base64 form of a SHA-256 digest of a
                    // fixed string; the 32-byte digest always encodes to 44 characters.
                    HashAlgorithm hash = SHA256.Create();
                    string encryptedPassword = Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes("pdocsigner")));
                    CreateNode("Password", encryptedPassword, writer);
                    // "2" is the default-width choice in UpdateScrollBarInfo's coding, and the
                    // width "34" lies inside its accepted 17 to 85 range.
                    CreateNode("DisplayScrollBarOption", "2", writer);
                    CreateNode("ScrollBarWidth", "34", writer);
                    writer.WriteStartElement("VideoPath");
                    writer.WriteEndElement();
                    // Images starts empty, so the first UpdateImages call appends every list entry
                    // without comparison.
                    writer.WriteStartElement("Images");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("DocumentsList");
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }

                // The text is parsed back into an XmlDocument and saved to disk.
                configurationData.LoadXml(sb.ToString());
                configurationData.Save(_configurationFilePath);

                return true;
            }
            catch (Exception ex)
            {
                if(log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR :: CreateConfigurationFile :: EXCEPTION:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one element holding a single text value; WriteString escapes characters such as
        /// &amp; and &lt;, and an empty string gives an empty element.
        /// </summary>
        private void CreateNode(string ElementName, string elementvalue, XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Fills the System tab controls from stored settings. The two Get calls run first because
        /// the selection steps below match against items already held in cmbDefaultClient and
        /// lstvwSignClients. When ParseSystemData returns null or an empty map, no control is
        /// changed.
        /// </summary>
        private void LoadSystemOptions()
        {
            GetClientInformation();             //Get Client Information.
            GetDefaultClientInformation(); //Get Default Client Information.
            Dictionary<string, object> systemData = ParseSystemData();
            if (systemData != null && systemData.Count > 0)
            {
                if (systemData.ContainsKey("DefaultClient"))
                {
                    string defaultClient = systemData["DefaultClient"].ToString();
                    if (!string.IsNullOrEmpty(defaultClient))
                    {
                        // The default client is selected by its exact text in the combo box; the
                        // list view loop then focuses and selects the first item with the same
                        // text and stops there.
                        cmbDefaultClient.SelectedItem = defaultClient;
                        for (int newI = 0; newI < lstvwSignClients.Items.Count; newI++)
                        {
                            string item = lstvwSignClients.Items[newI].Text;
                            if (item == defaultClient)
                            {
                                lstvwSignClients.Items[newI].Focused = true;
                                lstvwSignClients.Items[newI].Selected = true;
                                break;
                            }
                        }
                    }
                }

                // A missing PingTime falls back to "10", the same value CreateConfigurationFile
                // writes.
                if (systemData.ContainsKey("PingTime"))
                    txtPingTime.Text = systemData["PingTime"].ToString();
                else
                    txtPingTime.Text = "10";

                if (systemData.ContainsKey("CheckPingTime"))
                {
                    // Only the exact text "1" checks the box; "0", "True" or a missing key leave
                    // it unchecked.
                    if (systemData["CheckPingTime"].ToString() == "1")
                    {
                        chkCheckPingTime.Checked = true;
                    }
                    else
                    {
                        chkCheckPingTime.Checked = false;
                    }
                }
                else
                {
                    chkCheckPingTime.Checked = false; ;
                }

                if (systemData.ContainsKey("OriginatorClientUsageOption"))
                {
                    // Same rule as CheckPingTime: only the exact text "1" checks the box.
                    if (systemData["OriginatorClientUsageOption"].ToString() == "1")
                    {
                        chkOriginatorClientUsage.Checked = true;
                    }
                    else
                    {
                        chkOriginatorClientUsage.Checked = false;
                    }
                }
                else
                {
                    chkOriginatorClientUsage.Checked = false;
                }

                if (systemData.ContainsKey("ClientUsage"))
                {
                    // "1" selects annotating; any other value, or a missing key, selects signing.
                    if (systemData["ClientUsage"].ToString() == "1")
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

            }
        }
    }
}
