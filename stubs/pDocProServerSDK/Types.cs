// Stand-in (stubs/): the types of the server SDK that the three programs use. The SDK itself
// was not shipped; these hold only the members that the programs call.
using System;

namespace Topaz.pDocProServerSDK
{
    public enum ClientStatus { Available, Busy, NotAvailable, External }

    public enum ClientActionType { Signing, Annotating }

    public enum DocReceiptStatus { Accepted, Rejected }

    public enum ScrollBarOptions { Default, None, Custom }

    public enum HomeScreenType { information, image, video }

    /// <summary>The error codes that <see cref="SigningClient.ErrorCode"/> takes; each value is its name.</summary>
    public static class SigningErrHandling
    {
        public const string ERRDATACONSTRUCTION = "ERRDATACONSTRUCTION";
        public const string ERRSTARTCONNECTION = "ERRSTARTCONNECTION";
        public const string ERRMSGNULL = "ERRMSGNULL";
        public const string ERRAUTHFAILED = "ERRAUTHFAILED";
        public const string ANOTHERTRANSRUNNING = "ANOTHERTRANSRUNNING";
        public const string PUSHPDFFAIL = "PUSHPDFFAIL";
        public const string SIGNSESSIONNOTRUNNING = "SIGNSESSIONNOTRUNNING";
        public const string TERMINATESIGNINGSESSIONFAIL = "TERMINATESIGNINGSESSIONFAIL";
        public const string CLIENTBUSY = "CLIENTBUSY";
        public const string CLIENTNOTAVAILABLE = "CLIENTNOTAVAILABLE";
        public const string CLIENTNOTSUPPORTED = "CLIENTNOTSUPPORTED";
    }

    public class ClientInfo
    {
        public string ClientIdentifier { get; set; }
        public string FriendlyName { get; set; }
        public int PortNumber { get; set; }
        public bool UndetectedClient { get; set; }
    }

    public class ClientHomeScreen
    {
        public string Password { get; set; }
        public bool DisplayVideoPlayerBar { get; set; }
        public ScrollBarOptions ScrollBarType { get; set; }
        public int ScrollBarWidth { get; set; }
        public HomeScreenType screenType { get; set; }
        public string[] ImageList { get; set; }
        /// <summary>Milliseconds each image is shown.</summary>
        public int ImageDuration { get; set; }
        public string VideoFile { get; set; }
    }

    public delegate void ClientDiscovered(object sender, ClientDiscoveredArgs args);

    public class ClientDiscoveredArgs : EventArgs
    {
        public string clientIdentifier;
        public int portNumber;
        public string friendlyName;
        public string deviceType;
        public string licenceKey;
        public int signingSessionTimeOut;
        public bool checkForSignaturePad;
    }

    public delegate void DocumentReceived(object sender, DocReceivedArgs args);

    /// <summary>One message from a client about a pushed document; every field is text.</summary>
    public class DocReceivedArgs : EventArgs
    {
        public string clientIdentifier;
        public string friendlyName;
        public string portNumber;
        /// <summary>The pushed file's name without folder and extension.</summary>
        public string sentPDFFileName;
        public string sentTime;
        public string receivedPDFFilePath;
        public string receivedParameterFilePath;
        /// <summary>Time of the message, with '.' between hours, minutes and seconds.</summary>
        public string receivedTime;
        /// <summary>"1" for a signed document, "0" for an annotated one.</summary>
        public string docSignedStatus;
        public string receivedMessage;
    }
}
