// Stand-in (stubs/): a plain signing-client device, in place of the tablet app that the server
// SDK talks to. It listens on a loopback address, answers the SDK replacement's requests
// (Wire.cs) and prints each request it takes and each reply it sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Topaz.pDocProServerSDK;

namespace SigningClientDevice
{
    public class Program
    {
        private const string HELP = @"Signing-client device stand-in. Options (defaults in brackets):
  --id ADDRESS          loopback address to listen on, reported as the identifier [127.0.0.1]
  --port N              port to listen on [5500]
  --name TEXT           friendly name [Signing Client]
  --device-type N       1 Android, 2 iOS (these need --licence-key), 3 Windows [3]
  --licence-key KEY     licence key reported with the device type []
  --session-timeout N   signing-session timeout reported, in minutes [10]
  --signature-pad       report that an external signature pad is checked for
  --outcome CODE        reply to a pushed document: SIGNSUCCESS (sends the document back
                        as signed or annotated), SIGNCANCELLED, SIGNERROR, SIGNINGTIMEDOUT,
                        PDOCEXPIRED, DUPLICATEKEY, SIGNABORT, COMMUNICATIONERROR, or none
                        (never replies; the session runs until terminated) [SIGNSUCCESS]
  --delay MS            time before the reply [3000]
  --no-annotating       refuse documents pushed for annotating
  --auth ID             authentication ID [the AuthenticationID value under
                        HKLM\Software\pDoc Pro App Server]
  --help                print this text";

        private readonly Dictionary<string, string> _options = new Dictionary<string, string>
        {
            { "id", "127.0.0.1" }, { "port", "5500" }, { "name", "Signing Client" }, { "device-type", "3" },
            { "licence-key", "" }, { "session-timeout", "10" }, { "signature-pad", "False" },
            { "outcome", "SIGNSUCCESS" }, { "delay", "3000" }, { "no-annotating", "False" }
        };
        private readonly object _lock = new object();
        private TcpListener _listener;
        private Session _session;

        /// <summary>What the last home-screen set-up carried; empty when none is shown.</summary>
        public string HomeScreen { get; private set; } = "";

        private class Session
        {
            public TcpClient Connection;
            public StreamWriter Writer;
            public Dictionary<string, string> Push;
            public bool AwaitingReceipt;
        }

        public static void Main(string[] args)
        {
            if (args.Contains("--help"))
            {
                Console.WriteLine(HELP);
                return;
            }
            new Program(args).Start();
            Thread.Sleep(Timeout.Infinite);
        }

        public Program(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string key = args[i].TrimStart('-');
                bool flag = key == "signature-pad" || key == "no-annotating";
                if (!_options.ContainsKey(key) && key != "auth")
                {
                    throw new ArgumentException("Unknown option " + args[i] + "; see --help.");
                }
                _options[key] = flag ? "True" : args[++i];
            }
            if (!_options.ContainsKey("auth"))
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\pDoc Pro App Server", false))
                {
                    _options["auth"] = key == null ? "" : (string)key.GetValue("AuthenticationID") ?? "";
                }
            }
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Parse(_options["id"]), int.Parse(_options["port"]));
            _listener.Start();
            Log("listening on " + _options["id"] + ":" + _options["port"] + " as \"" + _options["name"] + "\"");
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient connection = _listener.AcceptTcpClient();
                        new Thread(() => Serve(connection)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_lock)
            {
                EndSession();
            }
        }

        private void Serve(TcpClient connection)
        {
            StreamReader reader = new StreamReader(connection.GetStream(), Encoding.UTF8);
            StreamWriter writer = new StreamWriter(connection.GetStream(), new UTF8Encoding(false));
            Dictionary<string, string> request;
            try
            {
                request = Wire.Read(reader);
            }
            catch (IOException)
            {
                request = null;
            }
            if (request == null)
            {
                connection.Close();
                return;
            }
            Dictionary<string, string> reply;
            bool keepOpen = false;
            lock (_lock)
            {
                Log("request " + request["command"] + Describe(request));
                reply = Answer(request, connection, writer, ref keepOpen);
                Log("reply   " + (reply.ContainsKey("error") ? "error " + reply["error"] : "OK") + Describe(reply));
                try
                {
                    Wire.Write(writer, reply);
                }
                catch (IOException)
                {
                }
            }
            if (!keepOpen)
            {
                connection.Close();
            }
        }

        private Dictionary<string, string> Answer(Dictionary<string, string> request, TcpClient connection, StreamWriter writer, ref bool keepOpen)
        {
            string command = request["command"];
            if (command == "DISCOVER")
            {
                return new Dictionary<string, string>
                {
                    { "identifier", _options["id"] }, { "port", _options["port"] }, { "friendlyName", _options["name"] },
                    { "deviceType", _options["device-type"] }, { "licenceKey", _options["licence-key"] },
                    { "sessionTimeout", _options["session-timeout"] }, { "signaturePad", _options["signature-pad"] }
                };
            }
            if (request["auth"] != _options["auth"])
            {
                return Error(SigningErrHandling.ERRAUTHFAILED);
            }
            switch (command)
            {
                case "STATUS":
                    return new Dictionary<string, string> { { "status", (_session == null ? ClientStatus.Available : ClientStatus.Busy).ToString() } };
                case "PUSH":
                    if (_session != null)
                    {
                        return Error(SigningErrHandling.CLIENTBUSY);
                    }
                    if (request["action"] == ClientActionType.Annotating.ToString() && _options["no-annotating"] == "True")
                    {
                        return Error(SigningErrHandling.CLIENTNOTSUPPORTED);
                    }
                    Session session = new Session { Connection = connection, Writer = writer, Push = request };
                    _session = session;
                    keepOpen = true;
                    if (_options["outcome"] != "none")
                    {
                        new Thread(() => Reply(session)) { IsBackground = true }.Start();
                    }
                    return new Dictionary<string, string>();
                case "TERMINATE":
                    if (_session == null)
                    {
                        return Error(SigningErrHandling.SIGNSESSIONNOTRUNNING);
                    }
                    Send("SIGNINGTERMINATED", null);
                    EndSession();
                    return new Dictionary<string, string>();
                case "RECEIPT":
                    if (_session == null || !_session.AwaitingReceipt)
                    {
                        return Error(SigningErrHandling.SIGNSESSIONNOTRUNNING);
                    }
                    Send("RECEIPTRECEIVEDSUCCESS", null);
                    EndSession();
                    return new Dictionary<string, string>();
                case "HOMESCREEN":
                    if (_session != null)
                    {
                        return Error(SigningErrHandling.CLIENTBUSY);
                    }
                    HomeScreen = Describe(request).Trim();
                    return new Dictionary<string, string>();
                case "ENDHOMESCREEN":
                    if (HomeScreen.Length == 0)
                    {
                        return Error("HOMESCREENNOTRUNNING");
                    }
                    HomeScreen = "";
                    return new Dictionary<string, string>();
                default:
                    return Error(SigningErrHandling.ERRDATACONSTRUCTION);
            }
        }

        /// <summary>After the delay, sends the outcome of a pushed document; a signed one then waits for its receipt.</summary>
        private void Reply(Session session)
        {
            Thread.Sleep(int.Parse(_options["delay"]));
            lock (_lock)
            {
                if (_session != session)
                {
                    return;
                }
                if (_options["outcome"] == "SIGNSUCCESS")
                {
                    Send("SIGNSUCCESS", new Dictionary<string, string>
                    {
                        { "pdf", session.Push["pdf"] }, { "param", session.Push["param"] },
                        { "signedStatus", session.Push["action"] == ClientActionType.Signing.ToString() ? "1" : "0" }
                    });
                    session.AwaitingReceipt = true;
                }
                else
                {
                    Send(_options["outcome"], null);
                    EndSession();
                }
            }
        }

        private void Send(string message, Dictionary<string, string> content)
        {
            Dictionary<string, string> sent = content ?? new Dictionary<string, string>();
            sent["message"] = message;
            sent["name"] = _session.Push["name"];
            sent["sentTime"] = _session.Push["sentTime"];
            sent["friendlyName"] = _options["name"];
            Log("send    " + message + Describe(sent));
            try
            {
                Wire.Write(_session.Writer, sent);
            }
            catch (IOException)
            {
            }
        }

        private void EndSession()
        {
            if (_session != null)
            {
                _session.Connection.Close();
                _session = null;
            }
        }

        private static Dictionary<string, string> Error(string code)
        {
            return new Dictionary<string, string> { { "error", code } };
        }

        /// <summary>The fields of a message, with file contents shown by their size only.</summary>
        private static string Describe(Dictionary<string, string> message)
        {
            return string.Concat(message.Where(pair => pair.Key != "command" && pair.Key != "auth" && pair.Key != "message" && pair.Key != "error")
                .Select(pair => " " + pair.Key + "=" + (pair.Value.Length > 80 ? "<" + (pair.Value.Contains("|") ? pair.Value.Split('|')[0] + ", " : "") + pair.Value.Length + " chars>" : pair.Value)));
        }

        private static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + " " + text);
        }
    }
}
