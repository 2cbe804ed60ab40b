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
        private static int _nextPort = 5600;

        public static string AuthenticationID
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\pDoc Pro App Server", false))
                {
                    return (string)key.GetValue("AuthenticationID");
                }
            }
        }

        /// <summary>Empties the data folder's files and sub-folders as setup leaves them, keeping DefaultParam.xml.</summary>
        public static void ResetDataFolder()
        {
            foreach (string file in Directory.GetFiles(DataFolder))
            {
                if (Path.GetFileName(file) != "DefaultParam.xml")
                {
                    File.Delete(file);
                }
            }
            foreach (string folder in Directory.GetDirectories(DataFolder))
            {
                Directory.Delete(folder, true);
            }
            foreach (string folder in new[] { "Monitor", "Input", "Standard Forms", "Documents", "Field Definition Files" })
            {
                Directory.CreateDirectory(Path.Combine(DataFolder, folder));
            }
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

        /// <summary>Starts a device stand-in on a port of its own, which discovery is pointed at.</summary>
        public static SigningClientDevice.Program StartDevice(out int port, params string[] options)
        {
            port = _nextPort++;
            Environment.SetEnvironmentVariable("PDOC_DISCOVERY_PORTS", port + "-" + port);
            string[] args = new string[options.Length + 2];
            options.CopyTo(args, 0);
            args[options.Length] = "--port";
            args[options.Length + 1] = port.ToString();
            SigningClientDevice.Program device = new SigningClientDevice.Program(args);
            device.Start();
            return device;
        }
    }
}
