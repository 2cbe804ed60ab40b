/*
 * Runs the frmAdministrator window end to end, the way a user works it. Each test resets the data
 * folder and Ui, opens the form, fills controls by name, presses buttons on their tabs, and waits
 * until the expected text appears in Ui.Shown. It then checks the list views and the saved
 * configuration read through Suite.Configuration or the XML files in Suite.DataFolder. Tests that
 * need an answering client start a SigningClientDevice.Program on a port and stop it in a finally
 * block. To change the stored configuration, a test opens the window once, disposes it, edits the
 * configuration, and opens the window again so the edit is loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using pDocProAdministratorDemo;
using Xunit;

namespace pDocPro.Tests
{
    /// <summary>The Administrator window, created and shown as its Main does.</summary>
    public class AdministratorTests : IDisposable
    {
        /// <summary>
        /// Stays null until Open assigns it; every later Open replaces it, so tests that reopen
        /// dispose the old window first.
        /// </summary>
        private frmAdministrator _form;

        /// <summary>
        /// Runs before every test, so no configuration or recorded messages carry over from an
        /// earlier test and the first Open starts from a fresh configuration.
        /// </summary>
        public AdministratorTests()
        {
            Suite.ResetDataFolder();
            Ui.Reset();
        }

        public void Dispose()
        {
            // Tests that fail before Open leave _form null, and those have no window to dispose.
            if (_form != null)
            {
                Ui.Run(() => _form.Dispose());
            }
        }

        private void Open()
        {
            // The window is built and shown inside the lambda passed to Ui.Run, and the lambda's
            // return value becomes _form.
            _form = Ui.Run(() =>
            {
                frmAdministrator form = new frmAdministrator();
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// Finds a control of the current _form by name, so it is only valid after Open.
        /// </summary>
        private T Control<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        /// <summary>Opens the window on a configuration that holds these clients, and waits for the status sweep.</summary>
        /// <remarks>Client i (from 1) is "Desk i" at 127.0.0.i.</remarks>
        private void OpenWithClients(params int[] ports)
        {
            // The first Open creates the configuration, as
            // FirstStartCreatesTheConfigurationAndFillsTheTabs shows; the window is disposed so
            // Suite.AddClient can write into that configuration before it is loaded.
            Open();
            Ui.Run(() => _form.Dispose());
            for (int i = 0; i < ports.Length; i++)
            {
                Suite.AddClient("127.0.0." + (i + 1), "Desk " + (i + 1), ports[i]);
            }
            Open();
            // The Detect button becoming enabled is taken as the end of the status sweep; if it
            // never happens within WaitFor's time the test fails here.
            Assert.True(Ui.WaitFor(() => Control<Button>("btnDetectpDocClients").Enabled));
        }

        private void ClickMenu(string menu)
        {
            // Ui.Post is used rather than Ui.Run, as in Click, so that a confirmation the handler
            // raises does not hold the test.
            Ui.Post(() =>
            {
                // What a click on the menu's only item raises.
                ContextMenuStrip strip = Ui.Get<ContextMenuStrip>(_form, menu);
                // OnItemClicked is protected on ToolStrip, so reflection calls it with the strip's
                // first item; the menu must hold at least one item.
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(strip.Items[0]) });
            });
        }

        /// <summary>Clicks a button as a user does, on its tab, without waiting for the dialogs it opens.</summary>
        private void Click(string button)
        {
            Ui.Post(() =>
            {
                Control control = Control<Button>(button);
                // Walks up the parent chain to the TabPage that holds the button; every button
                // passed in must lie inside a TabPage of the form.
                while (!(control is TabPage))
                {
                    control = control.Parent;
                }
                // PerformClick only clicks a button that can be selected, and a button on a tab
                // that is not showing cannot be, so its tab is selected first.
                Control<TabControl>("tabAdministrator").SelectedTab = (TabPage)control;
                Control<Button>(button).PerformClick();
            });
        }

        /// <summary>
        /// Passes once the exact text is in Ui.Shown; the default wait is 15000 ms, enough for
        /// network round trips to a device.
        /// </summary>
        private bool WaitForMessage(string text, int milliseconds = 15000)
        {
            return Ui.WaitFor(() => Ui.Shown.Contains(text), milliseconds);
        }

        private string[] Rows()
        {
            return Ui.Run(() => Control<ListView>("lstvwSignClients").Items.Cast<ListViewItem>()
                .Select(row => string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray());
        }

        /// <summary>Detects clients with the search window left open, as the user sees it, until the count message.</summary>
        private void Detect(string expectedMessage)
        {
            // frmSearchClient gets null and stays open, while every other dialog along the way,
            // such as the count message box, is answered OK.
            Ui.Answer = (form, text) => form is frmSearchClient ? (DialogResult?)null : DialogResult.OK;
            Click("btnDetectpDocClients");
            // On a timeout the failure message lists every text shown so far.
            Assert.True(WaitForMessage(expectedMessage), string.Join(", ", Ui.Shown));
        }

        [Fact]
        public void FirstStartCreatesTheConfigurationAndFillsTheTabs()
        {
            Open();

            // Defaults written on first start: PingTime 10, no default client ("None"),
            // OperatorConfirmation 3 and the "File name" label.
            XElement system = Suite.Configuration.Element("System");
            Assert.Equal("10", (string)system.Element("PingTime"));
            Assert.Equal("None", (string)system.Element("DefaultClient").Element("Name"));
            Assert.Equal("3", (string)Suite.Configuration.Element("Operator").Element("OperatorConfirmation"));
            Assert.Equal("File name", (string)Suite.Configuration.Element("FileNaming").Element("FirstNameLabel"));
            Ui.Run(() =>
            {
                Assert.Equal("10", Control<TextBox>("txtPingTime").Text);
                Assert.Equal("None", Control<ComboBox>("cmbDefaultClient").SelectedItem);
                // The C# literal "Monitor\\" is Monitor followed by one backslash; folder paths
                // are kept with a trailing separator.
                Assert.EndsWith("Monitor\\", Control<TextBox>("txtInputFolder").Text);
                Assert.True(Control<RadioButton>("rdoStandardName").Checked);
                Assert.Equal("File name", Control<TextBox>("txtFirstName").Text);
                Assert.True(Control<RadioButton>("rdoOptConfirmDontDisplay").Checked);
                Assert.True(Control<RadioButton>("rdoImageScreen").Checked);
                Assert.Equal("Image Only", Control<ComboBox>("cmbSignPosition").SelectedItem);
                Assert.StartsWith("Version ", Control<Label>("lblVersion").Text);
                // The version label must carry something after "Version ", not just the prefix.
                Assert.True(Control<Label>("lblVersion").Text.Length > "Version ".Length);
                Assert.StartsWith("Copyright", Control<Label>("lblCopyRight").Text);
            });
            // A first start must not raise any message box.
            Assert.Empty(Ui.Shown);
        }

        [Theory]
        [InlineData("Front Desk", "Front Desk (127.0.0.1)")]
        [InlineData("", "127.0.0.1")]
        public void DetectAddsTheClientsThatAnswerEverywhere(string friendlyName, string label)
        {
            int port;
            // The device is started with a friendly name, a session timeout of 20 and a signature
            // pad, which must show up as "20" and "True" in the row.
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--name", friendlyName, "--session-timeout", "20", "--signature-pad");
            try
            {
                Open();
                Detect("1 new client(s) found.");

                Assert.Equal(new[] { label + "|Available|" + port + "|20|True" }, Rows());
                XElement client = Suite.Configuration.Element("System").Element("Clients").Element("Client");
                // The stored Client children, in order: Name (the address), FriendlyName,
                // PortNumber, TimeOut, CheckForExternalDevice.
                Assert.Equal(new[] { "127.0.0.1", friendlyName, port.ToString(), "20", "True" }, client.Elements().Select(e => e.Value));
                AssertListed(label);

                // A second detect finds the same address again, so it reports no new client and
                // the list keeps one row.
                Detect("No new clients found.");
                Assert.Single(Rows());
            }
            finally
            {
                // Stopping the device in finally frees its port even when an assertion fails.
                device.Stop();
            }
        }

        [Fact]
        public void DetectRenamesTheDefaultClientEverywhere()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--name", "Front Desk");
            try
            {
                Open();
                Detect("1 new client(s) found.");
                // The choice in the combo box is only saved by the Apply click that follows.
                Ui.Run(() => Control<ComboBox>("cmbDefaultClient").SelectedItem = "Front Desk (127.0.0.1)");
                Click("btnApplySystemInfo");
                Assert.True(WaitForMessage("Information updated successfully."));
                device.Stop();
                // The device comes back under a new name on a port that may differ; Ui.Reset
                // clears Ui.Shown, so the next check sees only what the second detect shows.
                device = Suite.StartDevice(out port, "--name", "Reception");
                Ui.Reset();

                Detect("No new clients found.");

                // The rename raises no message of its own; only the count message is shown.
                Assert.Equal(new[] { "No new clients found." }, Ui.Shown);
                // The existing row takes the new name and port; 10 and False are the timeout and
                // pad flag of a device started without those options.
                Assert.Equal(new[] { "Reception (127.0.0.1)|Available|" + port + "|10|False" }, Rows());
                AssertListed("Reception (127.0.0.1)");
                Assert.Equal("Reception (127.0.0.1)", Ui.Run(() => Control<ComboBox>("cmbDefaultClient").SelectedItem));
                Assert.Equal(new[] { "127.0.0.1", "Reception" }, Suite.Configuration.Element("System").Element("DefaultClient").Elements().Select(e => e.Value));
            }
            finally
            {
                device.Stop();
            }
        }

        /// <summary>The client lists of the Home Screen tab and the default-client choice.</summary>
        private void AssertListed(params string[] labels)
        {
            Ui.Run(() =>
            {
                // Both Home Screen list boxes hold exactly these labels in order, and the
                // default-client combo holds "None" followed by the same labels.
                Assert.Equal(labels, Control<ListBox>("lstClients").Items.Cast<object>());
                Assert.Equal(labels, Control<ListBox>("lstTerminateClients").Items.Cast<object>());
                Assert.Equal(new[] { "None" }.Concat(labels), Control<ComboBox>("cmbDefaultClient").Items.Cast<object>());
            });
        }

        [Fact]
        public void DetectGivesAnOlderClientEntryItsFriendlyNameBeforeThePort()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--name", "");
            try
            {
                Open();
                Ui.Run(() => _form.Dispose());
                // This entry has no FriendlyName element, as a configuration of the older layout
                // has.
                Suite.EditConfiguration(root => root.Element("System").Element("Clients").Add(new XElement("Client",
                    new XElement("Name", "127.0.0.1"), new XElement("PortNumber", port), new XElement("TimeOut", "10"), new XElement("CheckForExternalDevice", "False"))));
                Open();
                Assert.True(Ui.WaitFor(() => Control<Button>("btnDetectpDocClients").Enabled));
                Detect("No new clients found.");

                XElement client = Suite.Configuration.Element("System").Element("Clients").Element("Client");
                // Detect inserts FriendlyName straight after Name, ahead of PortNumber, rather
                // than appending it.
                Assert.Equal(new[] { "Name", "FriendlyName", "PortNumber", "TimeOut", "CheckForExternalDevice" }, client.Elements().Select(e => e.Name.LocalName));
                // The device was started with an empty name, so the inserted FriendlyName is empty
                // while the other values stay as written.
                Assert.Equal(new[] { "127.0.0.1", "", port.ToString(), "10", "False" }, client.Elements().Select(e => e.Value));
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void StartShowsTheStatusOfEachClient()
        {
            int available, busy;
            SigningClientDevice.Program first = Suite.StartDevice(out available);
            SigningClientDevice.Program second = Suite.StartDevice(out busy, "--id", "127.0.0.2", "--outcome", "none");
            Suite.MakeBusy("127.0.0.2", busy);
            try
            {
                OpenWithClients(available, busy, busy + 100);

                // Column 1 of each row is the status, so the three clients read as available, busy
                // and unreachable.
                Assert.Equal(new[] { "Available", "Busy", "Not Available" }, Rows().Select(row => row.Split('|')[1]));
            }
            finally
            {
                first.Stop();
                second.Stop();
            }
        }

        [Theory]
        [InlineData(null, "Selected client is available.")]
        [InlineData("none", "Selected client is busy.")]
        [InlineData("stopped", "Selected client is not available.")]
        public void GetStatusTellsWhetherTheClientIsAvailableBusyOrNot(string outcome, string message)
        {
            int port;
            // The busy and stopped cases both start a device with "--outcome none"; the stopped
            // case stops it after the window has opened, so the client is listed but no longer
            // answers.
            SigningClientDevice.Program device = outcome == null ? Suite.StartDevice(out port) : Suite.StartDevice(out port, "--outcome", "none");
            try
            {
                OpenWithClients(port);
                if (outcome == "none")
                {
                    Suite.MakeBusy("127.0.0.1", port);
                }
                else if (outcome == "stopped")
                {
                    device.Stop();
                }
                // The only client is selected in lstTerminateClients before the status button is
                // clicked.
                Ui.Run(() => Control<ListBox>("lstTerminateClients").SelectedIndex = 0);
                Click("btnGetClientStatus");

                Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void UpdateClientSavesTheTimeoutAndThePadFlag()
        {
            // No device listens on 5599, so the client is "Not Available", yet updating it must
            // still work.
            OpenWithClients(5599);
            Ui.Run(() =>
            {
                Control<ListView>("lstvwSignClients").Items[0].Selected = true;
                // Selecting the row fills the edit controls with the stored timeout of 10 and the
                // pad flag off.
                Assert.Equal("10", Control<TextBox>("txtSessionTimeout").Text);
                Assert.False(Control<CheckBox>("chkCheckForExtDevice").Checked);
                Control<TextBox>("txtSessionTimeout").Text = "25";
            });
            Click("btnUpdateClient");
            Assert.True(WaitForMessage("Information updated successfully."));
            // Ui.Shown is cleared between the two updates, so the second wait cannot pass on the
            // first update's message.
            Ui.Reset();
            Ui.Run(() => Control<CheckBox>("chkCheckForExtDevice").Checked = true);
            Click("btnUpdateClient");
            Assert.True(WaitForMessage("Information updated successfully."));

            // After both updates the row shows timeout 25 and pad flag True.
            Assert.Equal("Desk 1 (127.0.0.1)|Not Available|5599|25|True", Rows()[0]);
            XElement client = Suite.Configuration.Element("System").Element("Clients").Element("Client");
            Assert.Equal(new[] { "25", "True" }, new[] { (string)client.Element("TimeOut"), (string)client.Element("CheckForExternalDevice") });
            Ui.Run(() =>
            {
                // Deselecting and reselecting fills the edit controls again from the row, which
                // shows the flag was kept.
                Control<ListView>("lstvwSignClients").Items[0].Selected = false;
                Control<ListView>("lstvwSignClients").Items[0].Selected = true;
                Assert.True(Control<CheckBox>("chkCheckForExtDevice").Checked);
            });
        }

        /// <summary>
        /// The accepted timeout range is 5 to 300; empty, 4 and 301 all get the same message, and
        /// the stored value stays 10.
        /// </summary>
        [Theory]
        [InlineData("", "Session timeout period should be between 5 and 300.")]
        [InlineData("4", "Session timeout period should be between 5 and 300.")]
        [InlineData("301", "Session timeout period should be between 5 and 300.")]
        public void UpdateClientRefusesATimeoutOutOfRange(string timeout, string message)
        {
            OpenWithClients(5599);
            Ui.Run(() =>
            {
                Control<ListView>("lstvwSignClients").Items[0].Selected = true;
                Control<TextBox>("txtSessionTimeout").Text = timeout;
            });
            Click("btnUpdateClient");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            Assert.Equal("10", (string)Suite.Configuration.Element("System").Element("Clients").Element("Client").Element("TimeOut"));
        }

        [Fact]
        public void DeleteClientRemovesItUnlessItIsBusy()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--outcome", "none");
            try
            {
                // Four clients; only Desk 1 has a device, which is made busy, and Desk 4 is chosen
                // as default.
                OpenWithClients(port, 5599, 5598, 5597);
                Ui.Run(() => Control<ComboBox>("cmbDefaultClient").SelectedItem = "Desk 4 (127.0.0.4)");
                Suite.MakeBusy("127.0.0.1", port);
                Ui.Run(() => Control<ListView>("lstvwSignClients").Items[0].Selected = true);
                // Deleting the busy client through the context menu is refused, and all four rows
                // remain.
                ClickMenu("_contextMnuStrip");
                Assert.True(WaitForMessage("The selected client is busy in serving a request and cannot be deleted. Please try after some time."), string.Join(", ", Ui.Shown));
                Assert.Equal(4, Rows().Length);

                Ui.Run(() =>
                {
                    // Desk 2 and Desk 3 are then selected together, so one menu click deletes
                    // both.
                    Control<ListView>("lstvwSignClients").Items[0].Selected = false;
                    Control<ListView>("lstvwSignClients").Items[1].Selected = true;
                    Control<ListView>("lstvwSignClients").Items[2].Selected = true;
                });
                ClickMenu("_contextMnuStrip");

                Assert.True(Ui.WaitFor(() => Rows().Length == 2));
                Assert.StartsWith("Desk 1 (127.0.0.1)|", Rows()[0]);
                // Only the busy client's port and Desk 4's 5597 remain in the configuration, in
                // their original order.
                Assert.Equal(new[] { port.ToString(), "5597" }, Suite.Configuration.Element("System").Element("Clients").Elements("Client").Select(c => (string)c.Element("PortNumber")));
                // The default client stays chosen, and its row is selected.
                Assert.True(Ui.WaitFor(() => Control<ListView>("lstvwSignClients").Items[1].Selected));
                // The stored default is still Desk 4's address after the rows above it were
                // removed.
                Assert.Equal("Desk 4 (127.0.0.4)", Ui.Run(() => Control<ComboBox>("cmbDefaultClient").SelectedItem));
                Assert.Equal("127.0.0.4", (string)Suite.Configuration.Element("System").Element("DefaultClient").Element("Name"));
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void ApplySystemOptionsSavesThemWithTheDefaultClient()
        {
            OpenWithClients(5599);
            Ui.Run(() =>
            {
                Control<TextBox>("txtPingTime").Text = "20";
                Control<CheckBox>("chkOriginatorClientUsage").Checked = true;
                Control<RadioButton>("rdoAnnotating").Checked = true;
                Control<ComboBox>("cmbDefaultClient").SelectedItem = "Desk 1 (127.0.0.1)";
            });
            Click("btnApplySystemInfo");

            Assert.True(WaitForMessage("Information updated successfully."));
            XElement system = Suite.Configuration.Element("System");
            // Values in the order of the names: CheckPingTime 1, PingTime 20,
            // OriginatorClientUsageOption 1 from the checkbox, and ClientUsage 1 from
            // rdoAnnotating.
            Assert.Equal(new[] { "1", "20", "1", "1" }, new[] { "CheckPingTime", "PingTime", "OriginatorClientUsageOption", "ClientUsage" }.Select(name => (string)system.Element(name)));
            // The default client is stored as its address and friendly name.
            Assert.Equal(new[] { "127.0.0.1", "Desk 1" }, system.Element("DefaultClient").Elements().Select(e => e.Value));
        }

        /// <summary>
        /// The ping time must be 5 to 60; an empty box gets the range message, while "1a" gets the
        /// format message.
        /// </summary>
        [Theory]
        [InlineData("4", "Time period for checking client status should be between 5 and 60.")]
        [InlineData("61", "Time period for checking client status should be between 5 and 60.")]
        [InlineData("", "Time period for checking client status should be between 5 and 60.")]
        [InlineData("1a", "Time period for checking client status is either not specified or not in a correct format.")]
        public void ApplySystemOptionsRefusesAPingTimeOutOfRange(string pingTime, string message)
        {
            Open();
            Ui.Run(() => Control<TextBox>("txtPingTime").Text = pingTime);
            Click("btnApplySystemInfo");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            // A refused value leaves the stored ping time at its default of 10.
            Assert.Equal("10", (string)Suite.Configuration.Element("System").Element("PingTime"));
        }

        [Fact]
        public void TheDefaultClientStaysWhileItIsBusy()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--outcome", "none");
            try
            {
                OpenWithClients(port, 5599);
                Ui.Run(() => Control<ComboBox>("cmbDefaultClient").SelectedItem = "Desk 1 (127.0.0.1)");
                Suite.MakeBusy("127.0.0.1", port);

                // Posted rather than run, because the selection change raises a message box that
                // the test must not wait on.
                Ui.Post(() => Control<ComboBox>("cmbDefaultClient").SelectedItem = "Desk 2 (127.0.0.2)");

                Assert.True(WaitForMessage("The selected client is busy with serving a request. The default client cannot be changed now."), string.Join(", ", Ui.Shown));
                // The combo box returns to Desk 1 while that client is busy.
                Assert.True(Ui.WaitFor(() => (string)Control<ComboBox>("cmbDefaultClient").SelectedItem == "Desk 1 (127.0.0.1)"));
            }
            finally
            {
                device.Stop();
            }
        }

        /// <summary>Browses for an image on the Home Screen tab, as the user picks it in the file dialog.</summary>
        private string BrowseImage()
        {
            // An 8 by 8 bitmap is written into Standard Forms so there is a real image file to
            // pick.
            string image = Path.Combine(Suite.DataFolder, "Standard Forms", "Welcome.png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(8, 8))
            {
                bitmap.Save(image);
            }
            // Image mode is switched on before browsing.
            Ui.Run(() => Control<RadioButton>("rdoImageScreen").Checked = true);
            // Each dialog opened by the Browse click is answered through Ui.Pick with the image's
            // path.
            Ui.Answer = (form, text) => Ui.Pick(form, image);
            Click("btnBrowseImages");
            Assert.True(Ui.WaitFor(() => Control<ListView>("lstViewImages").Items.Count == 1));
            // Ui.Reset is called before the caller acts, so its own message checks start empty.
            Ui.Reset();
            return image;
        }

        [Fact]
        public void ApplyHomeScreenSavesTheImagesIntervalAndScrollBar()
        {
            Open();
            string image = BrowseImage();
            Ui.Run(() =>
            {
                Control<TextBox>("txtImagesTimeInterval").Text = "7";
                Control<RadioButton>("rdoScrollWidth").Checked = true;
                Control<TextBox>("txtScrollWidth").Text = "40";
            });
            Click("btnApplyHomeScreen");

            Assert.True(WaitForMessage("Information updated successfully."));
            Assert.Contains("Changing the scroll bar width requires the client home screen to be setup and client device rebooted.", Ui.Shown);
            XElement home = Suite.Configuration.Element("HomeScreen");
            // IdleDisplayType 2 for images; TimeSpan is the 7-second interval in milliseconds, 7 ×
            // 1000 = 7000; DisplayScrollBarOption 3 for a custom width of 40.
            Assert.Equal(new[] { "2", "7000", "3", "40" }, new[] { "IdleDisplayType", "TimeSpan", "DisplayScrollBarOption", "ScrollBarWidth" }.Select(name => (string)home.Element(name)));
            Assert.Equal(new[] { image }, home.Element("Images").Elements("Image").Select(e => e.Value));

            Ui.Run(() => Control<ListView>("lstViewImages").Items[0].Selected = true);
            // Removing the selected image asks for confirmation first, then empties both the list
            // and the stored Images element.
            ClickMenu("_contextImageMnuStrip");
            Assert.True(Ui.WaitFor(() => Control<ListView>("lstViewImages").Items.Count == 0));
            Assert.Contains("Do you want to remove the selected image(s) from the list?", Ui.Shown);
            Assert.Empty(Suite.Configuration.Element("HomeScreen").Element("Images").Elements());
        }

        /// <summary>
        /// The interval must be 1 to 300 and the scroll bar width 17 to 85; a refused value leaves
        /// DisplayScrollBarOption at 2.
        /// </summary>
        [Theory]
        [InlineData("0", "40", "Time interval should be in between 1 and 300.")]
        [InlineData("301", "40", "Time interval should be in between 1 and 300.")]
        [InlineData("5", "16", "Scroll bar width should be between 17 and 85.")]
        [InlineData("5", "86", "Scroll bar width should be between 17 and 85.")]
        public void ApplyHomeScreenRefusesAnIntervalOrWidthOutOfRange(string interval, string width, string message)
        {
            Open();
            BrowseImage();
            Ui.Run(() =>
            {
                Control<TextBox>("txtImagesTimeInterval").Text = interval;
                Control<RadioButton>("rdoScrollWidth").Checked = true;
                Control<TextBox>("txtScrollWidth").Text = width;
            });
            Click("btnApplyHomeScreen");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            Assert.Equal("2", (string)Suite.Configuration.Element("HomeScreen").Element("DisplayScrollBarOption"));
        }

        [Fact]
        public void SetUpAndTerminateTheHomeScreenOnAClient()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port);
            try
            {
                OpenWithClients(port);
                BrowseImage();
                Ui.Run(() =>
                {
                    Control<TextBox>("txtImagesTimeInterval").Text = "6";
                    Control<ListBox>("lstClients").SelectedIndex = 0;
                });
                // Every dialog is answered OK, including the window titled with the
                // administrator's name.
                Ui.Answer = (form, text) => DialogResult.OK;
                Click("btnSetUpHomeScreen");

                Assert.True(WaitForMessage("Home screen for the selected client setup successfully."), string.Join(", ", Ui.Shown));
                Assert.Contains("pDoc Pro App Administrator", Ui.Shown);
                // The request the device received names image mode, the default scroll bar, 6
                // seconds as 6000 ms and the picked file under file0.
                Assert.Contains("screenType=image", device.HomeScreen);
                Assert.Contains("scrollBar=Default", device.HomeScreen);
                Assert.Contains("imageDuration=6000", device.HomeScreen);
                Assert.Contains("file0=<Welcome.png", device.HomeScreen);

                Ui.Reset();
                Ui.Run(() => Control<ListBox>("lstTerminateClients").SelectedIndex = 0);
                Click("btnTerminateHomeScreen");
                Assert.True(WaitForMessage("Successfully terminated the home screen on the selected client."), string.Join(", ", Ui.Shown));
                // Terminating clears what the device holds; a second terminate is refused because
                // no home screen is active any more.
                Assert.Equal("", device.HomeScreen);

                Click("btnTerminateHomeScreen");
                Assert.True(WaitForMessage("Could not terminate the home screen as it is not currently active on the selected client."), string.Join(", ", Ui.Shown));
            }
            finally
            {
                device.Stop();
            }
        }

        /// <summary>
        /// Cases: right password with matching confirmation, wrong current password, and mismatched
        /// confirmation; only the first case replaces the stored password.
        /// </summary>
        [Theory]
        [InlineData("pdocsigner", "s3cret", "s3cret", "Password changed successfully.", "s3cret")]
        [InlineData("wrong", "s3cret", "s3cret", "Invalid password. Please enter correct password.", "pdocsigner")]
        [InlineData("pdocsigner", "s3cret", "other", "Password mismatch. Make sure that the new password and confirm password are same.", "pdocsigner")]
        public void ChangePasswordStoresTheHashOfTheNewOne(string current, string newPassword, string confirm, string message, string stored)
        {
            Open();
            Ui.Run(() =>
            {
                Control<TextBox>("txtCurrentPassword").Text = current;
                Control<TextBox>("txtNewPassword").Text = newPassword;
                Control<TextBox>("txtConfirmPassword").Text = confirm;
            });
            Click("btnChangePassword");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            // The expected value is the Base64 text of the SHA-256 of the UTF-8 bytes of the
            // password that should remain stored.
            string hash = Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(stored)));
            Assert.Equal(hash, (string)Suite.Configuration.Element("HomeScreen").Element("Password"));
        }

        [Fact]
        public void ApplyFileNamingSavesTheOperatorFields()
        {
            Open();
            Ui.Run(() =>
            {
                Control<RadioButton>("rdoOperatorEnter").Checked = true;
                Control<TextBox>("txtFirstName").Text = "Patient";
                Control<TextBox>("txtLastName").Text = "Ward";
                Control<TextBox>("txtRoomNumber").Text = "";
            });
            // Unchecking chkAppendDateAndTime raises exactly one question, which is answered Yes
            // before the box is changed.
            Ui.Answer = (form, text) => DialogResult.Yes;
            Ui.Run(() => Control<CheckBox>("chkAppendDateAndTime").Checked = false);
            Assert.Single(Ui.Shown);
            Click("btnApplyFileNamingOptions");

            Assert.True(WaitForMessage("Information updated successfully."));
            XElement naming = Suite.Configuration.Element("FileNaming");
            // SelectionOption 2 for rdoOperatorEnter; the empty room label is stored as an empty
            // element, and AppendDateAndTime as 0.
            Assert.Equal(new[] { "2", "Patient", "Ward", "", "0" }, new[] { "SelectionOption", "FirstNameLabel", "LastNameLabel", "RoomNumberLabel", "AppendDateAndTime" }.Select(name => (string)naming.Element(name)));
        }

        /// <summary>
        /// rdoDocName with an empty name reports the missing name; rdoOrgDocName with lengths 0 or
        /// 51 reports the 1 to 50 range; either way TextFldMaxLength stays 10.
        /// </summary>
        [Theory]
        [InlineData(false, "", "Document name is not specified. Please provide document name and try again.")]
        [InlineData(true, "0", "Length of text to add to document name should be between 1 and 50.")]
        [InlineData(true, "51", "Length of text to add to document name should be between 1 and 50.")]
        public void ApplyFileNamingRefusesAMissingNameOrALengthOutOfRange(bool originalName, string length, string message)
        {
            Open();
            Ui.Run(() =>
            {
                Control<RadioButton>(originalName ? "rdoOrgDocName" : "rdoDocName").Checked = true;
                Control<TextBox>("txtFieldLength").Text = length;
            });
            Click("btnApplyFileNamingOptions");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            Assert.Equal("10", (string)Suite.Configuration.Element("FileNaming").Element("TextFldMaxLength"));
        }

        [Fact]
        public void ApplyDocumentOptionsSavesTheFoldersAndPolling()
        {
            Open();
            string storage = Path.Combine(Path.GetTempPath(), "Stored documents");
            // Ui.Pick answers the folder dialog; when it gives null for another dialog, the ??
            // answers OK instead.
            Ui.Answer = (form, text) => Ui.Pick(form, storage) ?? DialogResult.OK;
            Click("btnBrowseSaveFolder");
            // The picked folder is shown with a trailing backslash added.
            Assert.True(Ui.WaitFor(() => Control<TextBox>("txtSaveFolder").Text == storage + "\\"));
            Ui.Reset();
            Ui.Run(() =>
            {
                Control<CheckBox>("chkDocFullPath").Checked = true;
                Control<RadioButton>("rdbPolling").Checked = true;
                Control<NumericUpDown>("pollingNumericDropDown").Value = 5;
            });
            Click("btnApplyDocumentOptions");

            Assert.True(WaitForMessage("Information updated successfully."));
            XElement options = Suite.Configuration.Element("DocumentOptions");
            // Stored values: the folder with its backslash, 1 from the full-path checkbox,
            // MonitoringOption 2 for polling, and a polling time of 5.
            Assert.Equal(new[] { storage + "\\", "1", "2", "5" }, new[] { "StorageFolderPath", "DisplayDocFullPathForOriginator1", "MonitoringOption", "PollingTime" }.Select(name => (string)options.Element(name)));
        }

        [Fact]
        public void ApplyDocumentOptionsRefusesTheSameFolderTwice()
        {
            Open();
            // Copying the input folder into the selection folder makes two of the three folders
            // equal.
            Ui.Run(() => Control<TextBox>("txtSelectionFolder").Text = Control<TextBox>("txtInputFolder").Text);
            Click("btnApplyDocumentOptions");

            Assert.True(WaitForMessage("Please select different folders for document storage, input for automatic operation and document selection."));
            // The refusal leaves the stored selection folder at its default under Standard Forms.
            Assert.EndsWith("Standard Forms\\", (string)Suite.Configuration.Element("DocumentOptions").Element("SelectionFolderPath"));
        }

        [Fact]
        public void ApplySignatureParametersWritesDefaultParamThatLoadsAgain()
        {
            Open();
            // The colour dialog gets red 0x12, green 0x34, blue 0x56; the wait ends once the
            // label's blue component is 0x56.
            Ui.Answer = (form, text) => Ui.Pick(form, System.Drawing.Color.FromArgb(0x12, 0x34, 0x56)) ?? DialogResult.OK;
            Click("btnPencilLineColor");
            Assert.True(Ui.WaitFor(() => Control<Label>("lblLineInkColor").BackColor.B == 0x56));
            Ui.Reset();
            Ui.Run(() =>
            {
                Control<ComboBox>("cmbSignPosition").SelectedIndex = 1;
                Control<NumericUpDown>("numUpDownInkThickness").Value = 3;
                Control<CheckBox>("chkConfirmationMsg").Checked = true;
                Control<TextBox>("txtConfirmationMsg").Text = "Agreed?";
                Control<RadioButton>("rdoSignerPhotoRequired").Checked = true;
                Control<RadioButton>("rdoOSKAvailable").Checked = true;
                Control<CheckBox>("chkReqSign").Checked = true;
            });
            Click("btnApplyParams");

            Assert.True(WaitForMessage("Information updated successfully."));
            XElement parameters = XDocument.Load(Path.Combine(Suite.DataFolder, "DefaultParam.xml")).Root;
            XElement capture = parameters.Element("SignatureCaptureData");
            // Values in the order of the names; InkColor keeps "000000" because only the pencil
            // line colour was changed.
            Assert.Equal(new[] { "Beside", "000000", "3", "0", "2", "1" }, new[] { "SignPosition", "InkColor", "InkThickness", "SignerPhoto", "SignerLocation", "CheckSignatureSpots" }.Select(name => (string)capture.Element(name)));
            // The pencil colour is written as #RRGGBB: 0x12, 0x34, 0x56 gives "#123456".
            Assert.Equal("#123456", (string)parameters.Element("PencilMarkups").Element("LineColor"));
            // DoneButton holds the confirmation flag 1 followed by its text.
            Assert.Equal(new[] { "1", "Agreed?" }, parameters.Element("DoneButton").Elements().Select(e => e.Value));
            Assert.Equal("1", (string)parameters.Element("OnScreenKeyboard"));

            // The window is reopened so the checks below see values read back from
            // DefaultParam.xml.
            Ui.Run(() => _form.Dispose());
            Ui.Reset();
            Open();
            Ui.Run(() =>
            {
                // ToArgb carries alpha in its top byte, and masking with 0xFFFFFF leaves 0x123456.
                Assert.Equal(0x123456, Control<Label>("lblLineInkColor").BackColor.ToArgb() & 0xFFFFFF);
                Assert.Equal(3, Control<NumericUpDown>("numUpDownInkThickness").Value);
                Assert.True(Control<RadioButton>("rdoSignerPhotoRequired").Checked);
                Assert.True(Control<RadioButton>("rdoOSKAvailable").Checked);
                Assert.Equal("Agreed?", Control<TextBox>("txtConfirmationMsg").Text);
            });
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public void ApplyOperatorOptionsSavesPrintingAndConfirmation()
        {
            Open();
            Ui.Run(() =>
            {
                Control<RadioButton>("rdoPrintAlways").Checked = true;
                Control<CheckBox>("chkDisplayPrintDialog").Checked = true;
                Control<RadioButton>("rdoOptConfirmAuto").Checked = true;
            });
            Click("btnApplyOperator");

            Assert.True(WaitForMessage("Information updated successfully."));
            // The Operator children hold 3, 1 and 2, in document order.
            Assert.Equal(new[] { "3", "1", "2" }, Suite.Configuration.Element("Operator").Elements().Select(e => e.Value));
        }

        [Fact]
        public void ApplyAddFieldsSavesTheOptionAndFolder()
        {
            Open();
            string folder = Path.Combine(Suite.DataFolder, "Field Definition Files");
            Ui.Answer = (form, text) => Ui.Pick(form, folder) ?? DialogResult.OK;
            Click("btnBrowseFieldDefFolder");
            // Unlike the save folder, this folder is shown without a trailing backslash.
            Assert.True(Ui.WaitFor(() => Control<TextBox>("txtFieldDefFolder").Text == folder));
            Ui.Reset();
            Ui.Run(() => Control<CheckBox>("chkAddSignField").Checked = true);
            Click("btnApplyAddFields");

            Assert.True(WaitForMessage("Information updated successfully."));
            Assert.Equal(new[] { "1", folder }, Suite.Configuration.Element("AddFields").Elements().Select(e => e.Value));
        }

        [Fact]
        public void MapAndDeleteAPdfIdentifier()
        {
            Open();
            string folder = Path.Combine(Suite.DataFolder, "Field Definition Files");
            string definition = Path.Combine(folder, "Consent.xml");
            // A definition file with an empty root is enough for mapping.
            File.WriteAllText(definition, "<FieldDefinitions />");
            string unique = Path.Combine(Suite.DataFolder, "pDocUniqueIdentifiers.xml");
            Ui.Run(() => Control<TextBox>("txtFieldDefFolder").Text = folder);
            string pdf = Pdf.Create(Path.Combine(Suite.DataFolder, "Standard Forms", "Consent Form.pdf"));
            Ui.Answer = (form, text) => Ui.Pick(form, pdf);
            Click("btnBrowseFileName");
            // The identifier is taken from the PDF's file name without its extension: "Consent
            // Form.pdf" gives "Consent Form".
            Assert.True(Ui.WaitFor(() => Control<TextBox>("txtuniqueIdentifier").Text == "Consent Form"));
            // MessageBoxForm questions get Yes, and any other dialog gets the definition file
            // picked.
            Ui.Answer = (form, text) => form.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : Ui.Pick(form, definition);
            Click("btnBrowseFieldDefFile");
            Assert.True(Ui.WaitFor(() => Control<TextBox>("txtStaticxmlpath").Text == definition));
            Click("btnAdd");
            Assert.True(Ui.WaitFor(() => Control<ListView>("lstFielddefPairs").Items.Count == 1));

            Ui.Run(() =>
            {
                // "CONSENT FORM" differs from the stored identifier only in case and is still
                // refused, so identifiers match regardless of case.
                Control<TextBox>("txtuniqueIdentifier").Text = "CONSENT FORM";
                Control<TextBox>("txtStaticxmlpath").Text = definition;
            });
            Click("btnAdd");
            Assert.True(WaitForMessage("Unique identifier for PDF document already exists. Please enter another identifier."));
            Ui.Run(() =>
            {
                Control<TextBox>("txtuniqueIdentifier").Text = "Consent";
                Control<TextBox>("txtStaticxmlpath").Text = definition;
            });
            // The same definition under the new identifier "Consent" asks whether to replace the
            // old one; Yes replaces it instead of adding a second pair.
            Click("btnAdd");
            Assert.True(WaitForMessage("Unique identifier for PDF document added successfully."));
            Assert.Contains("Unique identifier already exists for the selected field definition file. Do you want to replace it?", Ui.Shown);
            XElement mapping = XDocument.Load(unique).Root.Element("PDFDocument");
            // The mapping stores the identifier with the definition's file name only, not its full
            // path.
            Assert.Equal(new[] { "Consent", "Consent.xml" }, mapping.Elements().Select(e => e.Value));
            File.WriteAllText(Path.Combine(folder, "Invoice.xml"), "<FieldDefinitions />");
            Ui.Run(() =>
            {
                Control<TextBox>("txtuniqueIdentifier").Text = "Invoice";
                Control<TextBox>("txtStaticxmlpath").Text = Path.Combine(folder, "Invoice.xml");
            });
            Click("btnAdd");
            // Invoice makes the second pair, so the replacement above left just one.
            Assert.True(Ui.WaitFor(() => Control<ListView>("lstFielddefPairs").Items.Count == 2));

            Ui.Run(() =>
            {
                Control<ListView>("lstFielddefPairs").Items[0].Selected = true;
                Control<ListView>("lstFielddefPairs").Items[1].Selected = true;
            });
            // Both selected pairs are deleted, which also leaves the identifiers file with an
            // empty root.
            ClickMenu("_contextUniqueIdentifierMnuStrip");
            Assert.True(Ui.WaitFor(() => Control<ListView>("lstFielddefPairs").Items.Count == 0));
            Assert.Empty(XDocument.Load(unique).Root.Elements());

            // A file of another kind is not changed, and the user is told so.
            File.WriteAllText(unique, "<Identifiers />");
            // Ui.Shown is cleared so the search below only finds what this add shows.
            Ui.Reset();
            Ui.Run(() =>
            {
                Control<TextBox>("txtuniqueIdentifier").Text = "Consent";
                Control<TextBox>("txtStaticxmlpath").Text = definition;
            });
            Click("btnAdd");
            Assert.True(Ui.WaitFor(() => Ui.Shown.Any(text => text.StartsWith("pDoc Pro App Server is unable to complete this operation."))), string.Join(", ", Ui.Shown));
            // The file must still hold exactly the text written above.
            Assert.Equal("<Identifiers />", File.ReadAllText(unique));
        }

        /// <remarks>
        /// Mono here cannot hand a URL to a browser (its shell execute finds xdg-open but refuses
        /// the URL), so each click ends in Process.Start's Win32Exception, which the handler does
        /// not catch.
        /// </remarks>
        [Fact]
        public void HelpLinksHandTheirManualToProcessStart()
        {
            Open();
            foreach (string link in new[] { "linkpDocProSDKServer", "linkpDocProClientWindows", "linkpDocProClientIOS", "linkpDocProClientAndroid" })
            {
                // Reflection wraps the handler's exception in a TargetInvocationException, and its
                // inner exception is returned; a click that throws nothing returns null.
                Exception clicked = Ui.Run(() =>
                {
                    try
                    {
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(Control<LinkLabel>(link), new object[] { new LinkLabelLinkClickedEventArgs(Control<LinkLabel>(link).Links[0]) });
                        return null;
                    }
                    catch (TargetInvocationException ex)
                    {
                        return ex.InnerException;
                    }
                });
                Assert.IsType<System.ComponentModel.Win32Exception>(clicked);
                // The stack trace must show that Process.Start was called with a file name from
                // the link's own LinkClicked handler.
                Assert.Contains("System.Diagnostics.Process.Start (System.String fileName)", clicked.StackTrace);
                Assert.Contains(link + "_LinkClicked", clicked.StackTrace);
            }
        }

        [Fact]
        public void LoadingAnOlderConfigurationAddsTheMissingSections()
        {
            Open();
            Ui.Run(() => _form.Dispose());
            // Sections and options missing from the older layout are removed, and two print
            // options are added under DocumentOptions.
            Suite.EditConfiguration(root =>
            {
                root.Element("Operator").Remove();
                root.Element("AddFields").Remove();
                root.Element("FileNaming").Element("AppendDateAndTime").Remove();
                root.Element("DocumentOptions").Element("MonitoringOption").Remove();
                root.Element("DocumentOptions").Element("PollingTime").Remove();
                root.Element("DocumentOptions").Add(new XElement("DocumentPrintOption", "3"), new XElement("DisplayPrintDialog", "1"));
            });

            Open();

            XElement configuration = Suite.Configuration;
            // Operator is recreated with the values 2, 0 and 1, while the print options placed
            // under DocumentOptions are removed.
            Assert.Equal(new[] { "2", "0", "1" }, configuration.Element("Operator").Elements().Select(e => e.Value));
            Assert.Null(configuration.Element("DocumentOptions").Element("DocumentPrintOption"));
            // The missing monitoring options come back as MonitoringOption 1 and PollingTime 3.
            Assert.Equal(new[] { "1", "3" }, new[] { "MonitoringOption", "PollingTime" }.Select(name => (string)configuration.Element("DocumentOptions").Element(name)));
            Assert.Equal("1", (string)configuration.Element("FileNaming").Element("AppendDateAndTime"));
            Assert.Equal("0", (string)configuration.Element("AddFields").Element("AddSignaturefields"));
            // The recreated Operator section sits straight after FileNaming.
            Assert.Equal("Operator", ((XElement)configuration.Element("FileNaming").NextNode).Name.LocalName);
        }

        /// <summary>
        /// Device types 1 and 2, which send a licence key, are not kept; type 3 without a key is
        /// added; when none is kept the message is "No client found.".
        /// </summary>
        [Theory]
        [InlineData("1", "ANDROID-KEY-30", 0)]
        [InlineData("2", "IOS-KEY", 0)]
        [InlineData("3", "", 1)]
        public void DetectKeepsOnlyClientsThatNeedNoLicenceKey(string deviceType, string licenceKey, int kept)
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--device-type", deviceType, "--licence-key", licenceKey);
            try
            {
                Open();
                Detect(kept == 0 ? "No client found." : "1 new client(s) found.");

                Assert.Equal(kept, Rows().Length);
                Assert.Equal(kept, Suite.Configuration.Element("System").Element("Clients").Elements("Client").Count());
            }
            finally
            {
                device.Stop();
            }
        }

        [Theory]
        [InlineData("Ward", "Ward (127.0.0.2)")]
        [InlineData("", "127.0.0.2")]
        public void AddClientByAddressIsFoundWhenItsDeviceAnswers(string friendlyName, string label)
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--id", "127.0.0.2", "--name", friendlyName);
            try
            {
                Open();
                Ui.Run(() => Control<TextBox>("txtClientIdentifier").Text = "127.0.0.2");
                Click("btnAddNewpDocProClient");

                Assert.True(WaitForMessage("New client added successfully."));
                // The row may appear after the message, so the row check also waits.
                Assert.True(Ui.WaitFor(() => Rows().SequenceEqual(new[] { label + "|Available|" + port + "|10|False" })), string.Join(", ", Rows()));
                XElement client = Suite.Configuration.Element("System").Element("Clients").Element("Client");
                Assert.Equal(new[] { "127.0.0.2", friendlyName, port.ToString(), "10", "False" }, client.Elements().Select(e => e.Value));
                AssertListed(label);
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void AddClientByAddressIsRemovedWhenItsLicenceIsRefused()
        {
            int port;
            SigningClientDevice.Program device = Suite.StartDevice(out port, "--id", "127.0.0.3", "--device-type", "1", "--licence-key", "ANDROID-KEY-30");
            try
            {
                Open();
                Ui.Run(() => Control<TextBox>("txtClientIdentifier").Text = "127.0.0.3");
                Click("btnAddNewpDocProClient");

                Assert.True(WaitForMessage("New client added successfully."));
                Assert.True(Ui.WaitFor(() => Rows().Length == 0), string.Join(", ", Rows()));
                Assert.Empty(Suite.Configuration.Element("System").Element("Clients").Elements("Client"));
                // The removal shows no message of its own.
                Assert.Equal(new[] { "New client added successfully." }, Ui.Shown);
            }
            finally
            {
                device.Stop();
            }
        }

        /// <summary>
        /// Cases: blank, three parts, five parts, and the identifier added just before.
        /// </summary>
        [Theory]
        [InlineData("", "Client identifier cannot be blank.")]
        [InlineData("127.0.0", "Invalid Client identifier. Enter valid Client identifier.")]
        [InlineData("10.1.1.1.1", "Invalid Client identifier. Enter valid Client identifier.")]
        [InlineData("127.0.0.9", "127.0.0.9 already exists. Please enter new client identifier.")]
        public void AddClientRefusesABlankInvalidOrKnownIdentifier(string identifier, string message)
        {
            Open();
            Ui.Run(() => Control<TextBox>("txtClientIdentifier").Text = "127.0.0.9");
            Click("btnAddNewpDocProClient");
            Assert.True(WaitForMessage("New client added successfully."));
            Assert.True(Ui.WaitFor(() => Control<TextBox>("txtClientIdentifier").Text == ""));
            Ui.Reset();

            Ui.Run(() => Control<TextBox>("txtClientIdentifier").Text = identifier);
            Click("btnAddNewpDocProClient");

            Assert.True(WaitForMessage(message), string.Join(", ", Ui.Shown));
            // A refused identifier adds no row, leaving only 127.0.0.9.
            Assert.Single(Rows());
        }
    }
}
