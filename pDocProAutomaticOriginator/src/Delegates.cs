/*
 * Delegate types, each returning void, for callbacks that update a form's controls and document
 * list, print a PDF, confirm a save, or enable, disable or close parts of the form.
 */
namespace pDocProAutomaticOriginator
{
    public delegate void UpdateFormControls(string buttonCaption, string status);
    public delegate void InvokePrint(string pdfPath);
    /// <summary>
    /// Every value, including port number and times, is passed as a string.
    /// </summary>
    public delegate void UpdateDocumentList(string clientIdentifier, string friendlyName, string portNumber, string sentPDFFileName, string sentTime, string receivedPDFPath, string receivedParameterFilePath, string receivedTime, string docSignedStatus, string receivedMessage);
    public delegate void InvokeSaveConfirm();
    public delegate void InvokeEnableSaveButton();
    public delegate void InvokeEnableTerminateButton();
    public delegate void InvokeCloseForm();
    public delegate void InvokeDisableTerminateButton();
}
