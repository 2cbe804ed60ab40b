using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using pDocProAdministratorDemo;
using Xunit;

namespace pDocPro.Tests
{
    /// <summary>The Administrator window, created and shown as its Main does.</summary>
    public class AdministratorTests : IDisposable
    {
        private frmAdministrator _form;

        public AdministratorTests()
        {
            Suite.ResetDataFolder();
            Ui.Reset();
        }

        public void Dispose()
        {
            if (_form != null)
            {
                Ui.Run(() => _form.Dispose());
            }
        }

        private void Open()
        {
            _form = Ui.Run(() =>
            {
                frmAdministrator form = new frmAdministrator();
                form.Show();
                return form;
            });
        }

        private T Control<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        [Fact]
        public void FirstStartCreatesTheConfigurationAndFillsTheTabs()
        {
            Open();

            XElement system = Suite.Configuration.Element("System");
            Assert.Equal("10", (string)system.Element("PingTime"));
            Assert.Equal("None", (string)system.Element("DefaultClient").Element("Name"));
            Assert.Equal("3", (string)Suite.Configuration.Element("Operator").Element("OperatorConfirmation"));
            Assert.Equal("File name", (string)Suite.Configuration.Element("FileNaming").Element("FirstNameLabel"));
            Ui.Run(() =>
            {
                Assert.Equal("10", Control<TextBox>("txtPingTime").Text);
                Assert.Equal("None", Control<ComboBox>("cmbDefaultClient").SelectedItem);
                Assert.EndsWith("Monitor\\", Control<TextBox>("txtInputFolder").Text);
                Assert.True(Control<RadioButton>("rdoStandardName").Checked);
                Assert.Equal("File name", Control<TextBox>("txtFirstName").Text);
                Assert.True(Control<RadioButton>("rdoOptConfirmDontDisplay").Checked);
                Assert.True(Control<RadioButton>("rdoImageScreen").Checked);
                Assert.Equal("Image Only", Control<ComboBox>("cmbSignPosition").SelectedItem);
                Assert.StartsWith("Version ", Control<Label>("lblVersion").Text);
                Assert.True(Control<Label>("lblVersion").Text.Length > "Version ".Length);
            });
            Assert.Empty(Ui.Shown);
        }
    }
}
