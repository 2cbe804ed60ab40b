/*
 * Runs the Automatic Originator's entry point and checks that each bad start-up setup stops it
 * with exactly one message. Every test starts from a reset data folder and runs Main once on the
 * untouched configuration. It then edits the configuration or deletes the parameter file and runs
 * Main again.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace pDocPro.Tests
{
    /// <summary>The Automatic Originator, through its Program class.</summary>
    public class AutomaticOriginatorTests
    {
        /// <summary>
        /// Program is not reached by name, so it is looked up in the assembly that holds
        /// UpdateRegistry.
        /// </summary>
        private static readonly Type Program = typeof(pDocProAutomaticOriginator.UpdateRegistry).Assembly.GetType("pDocProAutomaticOriginator.Program");

        public AutomaticOriginatorTests()
        {
            Suite.ResetDataFolder();
            Ui.Reset();
        }

        private static void Main()
        {
            Ui.Run(() => Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }

        [Theory]
        [InlineData("None", "", false, "Before running the Automatic Originator, you must select a client for it in the Administrator.")]
        [InlineData("127.0.0.1", "Missing\\", false, "The Input Folder Path specified in the pDoc Pro App Administrator does not exist.")]
        [InlineData("127.0.0.1", "", true, "Unable to locate the default parameter file.")]
        public void StartUpStopsWithItsMessage(string defaultClient, string monitorFolder, bool withoutParameterFile, string message)
        {
            Main();
            Assert.Single(Ui.Shown);
            Ui.Reset();
            Suite.EditConfiguration(root =>
            {
                root.Element("System").Element("DefaultClient").Element("Name").Value = defaultClient;
                // Appending "Missing\\" points the input folder at a subfolder never created;
                // appending an empty string leaves it unchanged.
                root.Element("DocumentOptions").Element("InputFolderPath").Value += monitorFolder;
            });
            if (withoutParameterFile)
            {
                File.Delete(Path.Combine(Suite.DataFolder, "DefaultParam.xml"));
            }

            Main();

            Assert.Single(Ui.Shown);
            Assert.StartsWith(message, Ui.Shown[0]);
        }
    }
}
