// Stand-in (stubs/): replaces the server SDK's SigningClient, which was not shipped. It talks
// to signing-client devices (here the device stand-in) over TCP in the format of Wire.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Topaz.pDocProServerSDK
{
    /// <summary>
    /// Sends requests to the selected client, each with the caller's authentication ID, and
    /// raises the client's later messages about a pushed document as <see cref="docReceived"/>.
    /// </summary>
    public class SigningClient
    {
        /// <summary>Where discovery looks: comma-separated loopback hosts (default 127.0.0.1).</summary>
        public const string DISCOVERY_HOSTS_SETTING = "PDOC_DISCOVERY_HOSTS";
        /// <summary>Where discovery looks: a port range "first-last" (default 5500-5504).</summary>
        public const string DISCOVERY_PORTS_SETTING = "PDOC_DISCOVERY_PORTS";

        private const int CONNECT_TIMEOUT = 1000;
        private const int REPLY_TIMEOUT = 15000;

        private ClientInfo _selectedClient;
        /// <summary>The thread that reads each client's open session, by client identifier.</summary>
        private readonly Dictionary<string, Thread> _sessions = new Dictionary<string, Thread>();

        public event ClientDiscovered clientDiscovered;
        public event DocumentReceived docReceived;

        public string ErrorCode { get; private set; }
        public string PDFFilePath { get; set; }
        public string ParameterFilePath { get; set; }
        public ClientActionType ClientAction { get; set; }
        /// <summary>Set by <see cref="PushPDF"/>; the client reports it back with every message.</summary>
        public string SendingTime { get; set; }

        private static string DataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "pDoc Pro App Server"); }
        }

        private static XElement LoadConfiguration()
        {
            string path = Path.Combine(DataFolder, "ConfigurationData.xml");
            return File.Exists(path) ? XDocument.Load(path).Root : new XElement("pDocProInformation");
        }

        /// <summary>The clients kept in ConfigurationData.xml, as the Administrator wrote them.</summary>
        /// <param name="reload">The list is read from the file on every call either way.</param>
        public ClientInfo[] GetListOfClients(string authenticationID, bool reload)
        {
            XElement clients = LoadConfiguration().Element("System")?.Element("Clients");
            if (clients == null)
            {
                return new ClientInfo[0];
            }
            return clients.Elements("Client").Select(client =>
            {
                int port;
                int.TryParse((string)client.Element("PortNumber"), out port);
                bool undetected;
                bool.TryParse((string)client.Element("UnDetectedClient"), out undetected);
                return new ClientInfo
                {
                    ClientIdentifier = (string)client.Element("Name"),
                    FriendlyName = (string)client.Element("FriendlyName") ?? "",
                    PortNumber = port,
                    UndetectedClient = undetected
                };
            }).ToArray();
        }

        public void SelectClient(ClientInfo client)
        {
            _selectedClient = client;
        }

        public ClientStatus GetClientStatus(string authenticationID)
        {
            Dictionary<string, string> reply = Request("STATUS", authenticationID, new Dictionary<string, string>());
            return reply == null ? ClientStatus.NotAvailable : (ClientStatus)Enum.Parse(typeof(ClientStatus), reply["status"]);
        }

        /// <summary>
        /// Sends the PDF and parameter file with the action. The connection stays open for the
        /// session: each later message of the client is raised as <see cref="docReceived"/>.
        /// </summary>
        public bool PushPDF(string authenticationID)
        {
            Dictionary<string, string> request;
            try
            {
                SendingTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                request = new Dictionary<string, string>
                {
                    { "name", Path.GetFileNameWithoutExtension(PDFFilePath) },
                    { "action", ClientAction.ToString() },
                    { "sentTime", SendingTime },
                    { "pdf", Convert.ToBase64String(File.ReadAllBytes(PDFFilePath)) },
                    { "param", Convert.ToBase64String(File.ReadAllBytes(ParameterFilePath)) }
                };
            }
            catch (Exception)
            {
                ErrorCode = SigningErrHandling.ERRDATACONSTRUCTION;
                return false;
            }
            TcpClient connection = Connect();
            if (connection == null)
            {
                return false;
            }
            StreamReader reader = new StreamReader(connection.GetStream(), Encoding.UTF8);
            if (Exchange(connection, reader, "PUSH", authenticationID, request) == null)
            {
                connection.Close();
                return false;
            }
            ClientInfo client = _selectedClient;
            connection.ReceiveTimeout = 0;
            Thread session = new Thread(() => ReadSession(connection, reader, client)) { IsBackground = true };
            lock (_sessions)
            {
                _sessions[client.ClientIdentifier] = session;
            }
            session.Start();
            return true;
        }

        /// <summary>
        /// The client sends SIGNINGTERMINATED and closes the session before it answers; the call
        /// returns once the session's reader has raised that message and ended.
        /// </summary>
        public bool TerminateSigningSession(string authenticationID)
        {
            if (Request("TERMINATE", authenticationID, new Dictionary<string, string>()) == null)
            {
                return false;
            }
            Thread session;
            lock (_sessions)
            {
                _sessions.TryGetValue(_selectedClient.ClientIdentifier, out session);
            }
            if (session != null)
            {
                session.Join(REPLY_TIMEOUT);
            }
            return true;
        }

        public bool SetDocReceiptStatus(string authenticationID, DocReceiptStatus status)
        {
            return Request("RECEIPT", authenticationID, new Dictionary<string, string> { { "status", status.ToString() } }) != null;
        }

        public bool SetupHomeScreen(ClientHomeScreen homeScreen, string authenticationID)
        {
            Dictionary<string, string> request;
            try
            {
                request = new Dictionary<string, string>
                {
                    { "password", homeScreen.Password },
                    { "videoBar", homeScreen.DisplayVideoPlayerBar.ToString() },
                    { "scrollBar", homeScreen.ScrollBarType.ToString() },
                    { "scrollBarWidth", homeScreen.ScrollBarWidth.ToString(CultureInfo.InvariantCulture) },
                    { "screenType", homeScreen.screenType.ToString() },
                    { "imageDuration", homeScreen.ImageDuration.ToString(CultureInfo.InvariantCulture) }
                };
                string[] files = homeScreen.screenType == HomeScreenType.image ? homeScreen.ImageList
                    : homeScreen.screenType == HomeScreenType.video ? new[] { homeScreen.VideoFile } : new string[0];
                for (int i = 0; i < files.Length; i++)
                {
                    request["file" + i] = Path.GetFileName(files[i]) + "|" + Convert.ToBase64String(File.ReadAllBytes(files[i]));
                }
            }
            catch (Exception)
            {
                ErrorCode = SigningErrHandling.ERRDATACONSTRUCTION;
                return false;
            }
            return Request("HOMESCREEN", authenticationID, request) != null;
        }

        public bool TerminateHomeScreen(string authenticationID)
        {
            return Request("ENDHOMESCREEN", authenticationID, new Dictionary<string, string>()) != null;
        }

        /// <summary>
        /// Asks every host and port of the discovery setting, on a worker thread; each client
        /// that answers raises <see cref="clientDiscovered"/>.
        /// </summary>
        public void DiscoverClients()
        {
            string hosts = Environment.GetEnvironmentVariable(DISCOVERY_HOSTS_SETTING);
            Discover(string.IsNullOrEmpty(hosts) ? new[] { "127.0.0.1" } : hosts.Split(','));
        }

        /// <summary>Asks the clients added by hand, at their identifier, over the discovery ports.</summary>
        public void DiscoverManualClients()
        {
            Discover(GetListOfClients(null, true).Where(client => client.UndetectedClient).Select(client => client.ClientIdentifier).ToArray());
        }

        private void Discover(string[] hosts)
        {
            string ports = Environment.GetEnvironmentVariable(DISCOVERY_PORTS_SETTING);
            string[] range = (string.IsNullOrEmpty(ports) ? "5500-5504" : ports).Split('-');
            int first = int.Parse(range[0]);
            int last = int.Parse(range[range.Length - 1]);
            new Thread(() =>
            {
                foreach (string host in hosts)
                {
                    for (int port = first; port <= last; port++)
                    {
                        SigningClient probe = new SigningClient();
                        probe.SelectClient(new ClientInfo { ClientIdentifier = host.Trim(), PortNumber = port });
                        Dictionary<string, string> reply = probe.Request("DISCOVER", null, new Dictionary<string, string>());
                        if (reply != null && clientDiscovered != null)
                        {
                            clientDiscovered(this, new ClientDiscoveredArgs
                            {
                                clientIdentifier = reply["identifier"],
                                portNumber = int.Parse(reply["port"]),
                                friendlyName = reply["friendlyName"],
                                deviceType = reply["deviceType"],
                                licenceKey = reply["licenceKey"],
                                signingSessionTimeOut = int.Parse(reply["sessionTimeout"]),
                                checkForSignaturePad = bool.Parse(reply["signaturePad"])
                            });
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private TcpClient Connect()
        {
            if (_selectedClient == null)
            {
                ErrorCode = SigningErrHandling.ERRSTARTCONNECTION;
                return null;
            }
            TcpClient connection = new TcpClient();
            try
            {
                if (connection.ConnectAsync(_selectedClient.ClientIdentifier, _selectedClient.PortNumber).Wait(CONNECT_TIMEOUT))
                {
                    connection.ReceiveTimeout = REPLY_TIMEOUT;
                    return connection;
                }
            }
            catch (Exception)
            {
            }
            connection.Close();
            ErrorCode = SigningErrHandling.CLIENTNOTAVAILABLE;
            return null;
        }

        /// <summary>One request on its own connection; null (with <see cref="ErrorCode"/> set) on failure.</summary>
        private Dictionary<string, string> Request(string command, string authenticationID, Dictionary<string, string> request)
        {
            TcpClient connection = Connect();
            if (connection == null)
            {
                return null;
            }
            using (connection)
            {
                return Exchange(connection, new StreamReader(connection.GetStream(), Encoding.UTF8), command, authenticationID, request);
            }
        }

        private Dictionary<string, string> Exchange(TcpClient connection, StreamReader reader, string command, string authenticationID, Dictionary<string, string> request)
        {
            Dictionary<string, string> reply;
            try
            {
                request["command"] = command;
                request["auth"] = authenticationID ?? "";
                Wire.Write(new StreamWriter(connection.GetStream(), new UTF8Encoding(false)), request);
                reply = Wire.Read(reader);
            }
            catch (IOException)
            {
                reply = null;
            }
            if (reply == null)
            {
                ErrorCode = SigningErrHandling.ERRMSGNULL;
                return null;
            }
            if (reply.ContainsKey("error"))
            {
                ErrorCode = reply["error"];
                return null;
            }
            ErrorCode = null;
            return reply;
        }

        /// <summary>Raises each message of a pushed document's session until the client closes it.</summary>
        private void ReadSession(TcpClient connection, StreamReader reader, ClientInfo client)
        {
            using (connection)
            {
                Dictionary<string, string> message;
                while ((message = ReadOrNull(reader)) != null)
                {
                    DocReceivedArgs args = new DocReceivedArgs
                    {
                        clientIdentifier = client.ClientIdentifier,
                        friendlyName = message["friendlyName"],
                        portNumber = client.PortNumber.ToString(CultureInfo.InvariantCulture),
                        sentPDFFileName = message["name"],
                        sentTime = message["sentTime"],
                        receivedTime = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss", CultureInfo.InvariantCulture),
                        docSignedStatus = message.ContainsKey("signedStatus") ? message["signedStatus"] : "",
                        receivedMessage = message["message"]
                    };
                    if (message.ContainsKey("pdf"))
                    {
                        StoreReceivedFiles(args, message);
                    }
                    if (docReceived != null)
                    {
                        docReceived(this, args);
                    }
                }
            }
        }

        private static Dictionary<string, string> ReadOrNull(StreamReader reader)
        {
            try
            {
                return Wire.Read(reader);
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the returned PDF and parameter file to Documents\&lt;FriendlyName&gt; (&lt;id&gt;)
        /// under the data folder, and a copy of the PDF to the storage folder.
        /// </summary>
        private static void StoreReceivedFiles(DocReceivedArgs args, Dictionary<string, string> message)
        {
            string clientFolder = string.IsNullOrEmpty(args.friendlyName) ? args.clientIdentifier : args.friendlyName + " (" + args.clientIdentifier + ")";
            string documents = Path.Combine(DataFolder, "Documents", clientFolder);
            string storage = (string)LoadConfiguration().Element("DocumentOptions")?.Element("StorageFolderPath");
            if (string.IsNullOrEmpty(storage))
            {
                storage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "pDoc Pro App Server");
            }
            storage = storage.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(documents);
            Directory.CreateDirectory(storage);
            byte[] pdf = Convert.FromBase64String(message["pdf"]);
            File.WriteAllBytes(Path.Combine(documents, args.sentPDFFileName + ".pdf"), pdf);
            args.receivedParameterFilePath = Path.Combine(documents, args.sentPDFFileName + ".xml");
            File.WriteAllBytes(args.receivedParameterFilePath, Convert.FromBase64String(message["param"]));
            args.receivedPDFFilePath = Path.Combine(storage, args.sentPDFFileName + ".pdf");
            File.WriteAllBytes(args.receivedPDFFilePath, pdf);
        }
    }
}
