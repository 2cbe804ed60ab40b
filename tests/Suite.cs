using System;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;

namespace pDocPro.Tests
{
    /// <summary>The shared data folder, the registry's authentication ID and device stand-ins on loopback.</summary>
    public static class Suite
    {
        public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "pDoc Pro App Server");
        public static readonly string ConfigurationFile = Path.Combine(DataFolder, "ConfigurationData.xml");
        /// <summary>The storage folder of the default configuration, where returned documents are kept.</summary>
        public static readonly string Storage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "pDoc Pro App Server");
        /// <summary>Where the CUPS-PDF printer writes each job of this user.</summary>
        public static readonly string Printed = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        private static int _nextPort = 5600;

        /// <summary>The registry's authentication ID, read once: Mono's registry is not safe to read from many threads at once.</summary>
        public static readonly string AuthenticationID = ReadAuthenticationID();

        private static string ReadAuthenticationID()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\pDoc Pro App Server", false))
            {
                return (string)key.GetValue("AuthenticationID");
            }
        }

        /// <summary>
        /// Leaves the data folder as setup does (its folders, empty, and the shipped
        /// DefaultParam.xml) and the storage folder absent.
        /// </summary>
        public static void ResetDataFolder()
        {
            if (Directory.Exists(Storage))
            {
                Directory.Delete(Storage, true);
            }
            foreach (string file in Directory.GetFiles(DataFolder))
            {
                File.Delete(file);
            }
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Suite).Assembly.Location), "DefaultParam.xml"), Path.Combine(DataFolder, "DefaultParam.xml"));
            foreach (string folder in Directory.GetDirectories(DataFolder))
            {
                Directory.Delete(folder, true);
            }
            foreach (string folder in new[] { "Monitor", "Input", "Standard Forms", "Documents", "Field Definition Files" })
            {
                Directory.CreateDirectory(Path.Combine(DataFolder, folder));
            }
        }

        public static string[] Stored(string name)
        {
            return Directory.Exists(Storage) ? Directory.GetFiles(Storage, name + "*.pdf") : new string[0];
        }

        public static int PrintedCount()
        {
            return Directory.Exists(Printed) ? Directory.GetFiles(Printed).Length : 0;
        }

        public static XElement Configuration
        {
            get { return XDocument.Load(ConfigurationFile).Root; }
        }

        /// <summary>Changes ConfigurationData.xml, keeping its encoding.</summary>
        public static void EditConfiguration(Action<XElement> edit)
        {
            XDocument document = XDocument.Load(ConfigurationFile);
            edit(document.Root);
            document.Save(ConfigurationFile);
        }

        /// <summary>Adds a client to ConfigurationData.xml as detection writes it.</summary>
        public static void AddClient(string identifier, string friendlyName, int port, string timeOut = "10", string checkForExternalDevice = "False")
        {
            EditConfiguration(root => root.Element("System").Element("Clients").Add(new XElement("Client",
                new XElement("Name", identifier), new XElement("FriendlyName", friendlyName), new XElement("PortNumber", port),
                new XElement("TimeOut", timeOut), new XElement("CheckForExternalDevice", checkForExternalDevice))));
        }

        /// <summary>Opens a signing session on a device started with "--outcome none", so that it is busy.</summary>
        public static void MakeBusy(string identifier, int port)
        {
            string pdf = Pdf.Create(Path.Combine(Path.GetTempPath(), "Busy" + port + ".pdf"));
            Topaz.pDocProServerSDK.SigningClient client = new Topaz.pDocProServerSDK.SigningClient();
            client.SelectClient(new Topaz.pDocProServerSDK.ClientInfo { ClientIdentifier = identifier, PortNumber = port });
            client.PDFFilePath = pdf;
            client.ParameterFilePath = Path.Combine(DataFolder, "DefaultParam.xml");
            if (!client.PushPDF(AuthenticationID))
            {
                throw new InvalidOperationException("The device did not take the document: " + client.ErrorCode);
            }
        }

        /// <summary>What the device at 127.0.0.1 on this port answers for its status.</summary>
        public static Topaz.pDocProServerSDK.ClientStatus StatusOf(int port)
        {
            Topaz.pDocProServerSDK.SigningClient client = new Topaz.pDocProServerSDK.SigningClient();
            client.SelectClient(new Topaz.pDocProServerSDK.ClientInfo { ClientIdentifier = "127.0.0.1", PortNumber = port });
            return client.GetClientStatus(AuthenticationID);
        }

        /// <summary>Starts a device stand-in on a port of its own, which discovery is pointed at.</summary>
        public static SigningClientDevice.Program StartDevice(out int port, params string[] options)
        {
            port = _nextPort++;
            Environment.SetEnvironmentVariable("PDOC_DISCOVERY_PORTS", port + "-" + port);
            string[] args = new string[options.Length + 4];
            options.CopyTo(args, 0);
            args[options.Length] = "--port";
            args[options.Length + 1] = port.ToString();
            args[options.Length + 2] = "--auth";
            args[options.Length + 3] = AuthenticationID;
            SigningClientDevice.Program device = new SigningClientDevice.Program(args);
            device.Start();
            return device;
        }
    }
}
