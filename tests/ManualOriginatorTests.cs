/*
 * Exercises the Manual Originator window end to end. Each test resets the data folder and writes
 * the sample PDF. Open then starts a signing device on loopback, writes clients and options into
 * the configuration and shows the form. Helpers find the form's controls by name, select a
 * document and client, click buttons and read back the client list and the history rows. The rows'
 * text and background colour show each session's outcome. Tests wait for the device's replies to
 * reach rows, stored files, printed output, messages and the activity log.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using pDocProOriginatorDemo;
using Xunit;

namespace pDocPro.Tests
{
    /// <summary>The Manual Originator window, created and shown as its Main does, with device stand-ins on loopback.</summary>
    public class ManualOriginatorTests : IDisposable
    {
        /// <summary>
        /// The document every push uses, written again before each test; it is the only entry in
        /// the recent list until a test browses another.
        /// </summary>
        private readonly string _document = Path.Combine(Suite.DataFolder, "Standard Forms", "Sample Health History Form.pdf");
        private frmOriginator1 _form;
        /// <summary>
        /// Set by Open with the port the device listens on; Dispose stops it, and some tests stop
        /// it early to make the client unavailable.
        /// </summary>
        private SigningClientDevice.Program _device;
        private int _port;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a freshly reset
        /// data folder and a newly written sample document.
        /// </summary>
        public ManualOriginatorTests()
        {
            Suite.ResetDataFolder();
            Ui.Reset();
            Pdf.Create(_document, 2);
        }

        public void Dispose()
        {
            // The device goes first, so that no message of its sessions reaches a disposed window.
            if (_device != null)
            {
                _device.Stop();
                System.Threading.Thread.Sleep(200);
            }
            // A test may already have closed the form, as
            // ClosingWithASessionInProgressTerminatesIt does, so disposing is skipped once
            // IsDisposed is true.
            if (_form != null && !_form.IsDisposed)
            {
                Ui.Run(() => _form.Dispose());
            }
            // Resetting here as well keeps the files one test wrote from reaching the next.
            Suite.ResetDataFolder();
        }

        /// <summary>
        /// Opens the window on a configuration whose clients are the started device ("Desk 1",
        /// 127.0.0.1, the Automatic Originator's default client) and any other given ports
        /// ("Desk i" at 127.0.0.i).
        /// </summary>
        private void Open(string[] deviceOptions, Action<XElement> edit, params int[] otherPorts)
        {
            // The caller's options come first, then "--name", "Desk 1", "--delay", "300" are
            // appended. The port the device gets is handed back through _port.
            _device = Suite.StartDevice(out _port, deviceOptions.Concat(new[] { "--name", "Desk 1", "--delay", "300" }).ToArray());
            // A first window is shown and disposed before any client is added or the configuration
            // edited. The edits below are therefore made to the configuration as it stands after
            // that opening, and only the second window is built on them.
            Ui.Run(() =>
            {
                frmOriginator1 first = new frmOriginator1();
                first.Show();
                first.Dispose();
            });
            Suite.AddClient("127.0.0.1", "Desk 1", _port);
            for (int i = 0; i < otherPorts.Length; i++)
            {
                Suite.AddClient("127.0.0." + (i + 2), "Desk " + (i + 2), otherPorts[i]);
            }
            // Desk 1 becomes the default client, and DocumentPrintOption is set to 1 before the
            // test's own edit runs. A test can therefore override it, as the signing test does
            // with 3.
            Suite.EditConfiguration(root =>
            {
                root.Element("System").Element("DefaultClient").Element("Name").Value = "127.0.0.1";
                root.Element("System").Element("DefaultClient").Add(new XElement("FriendlyName", "Desk 1"));
                root.Element("Operator").Element("DocumentPrintOption").Value = "1";
                edit(root);
            });
            // The window under test is created only after every edit, so it reads the final
            // configuration.
            _form = Ui.Run(() =>
            {
                frmOriginator1 form = new frmOriginator1();
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// Opens with the default configuration, passing only device options such as "--outcome".
        /// </summary>
        private void Open(params string[] deviceOptions)
        {
            Open(deviceOptions, root => { });
        }

        private T Control<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        /// <summary>What the ping timer's tick does, without waiting for it.</summary>
        private void Ping()
        {
            // Invoking the Timer's protected OnTick raises Tick at once, so a ping runs without
            // waiting for the timer's interval.
            Ui.Post(() => typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Control<System.Windows.Forms.Timer>("PingTime"), new object[] { EventArgs.Empty }));
        }

        private void Click(string button)
        {
            // Like Ping, the click goes through Ui.Post; tests then poll for its effects with
            // Ui.WaitFor.
            Ui.Post(() => Control<Button>(button).PerformClick());
        }

        private string[] Clients()
        {
            return Ui.Run(() => Control<ListView>("lstClients").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
        }

        private string[] History(int row)
        {
            // Gives an empty array while the row does not exist, so a condition such as
            // History(0).Length == 5 can be polled before any row appears instead of throwing.
            return Ui.Run(() => Control<ListView>("lvwDocuments").Items.Count <= row ? new string[0]
                : Control<ListView>("lvwDocuments").Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray());
        }

        private System.Drawing.Color RowColour(int row)
        {
            // Indexes the row directly, unlike History. Callers use it only after History has
            // shown the row, or behind && so that it is skipped while the row is missing.
            return Ui.Run(() => Control<ListView>("lvwDocuments").Items[row].BackColor);
        }

        /// <summary>Selects the first document and the first client, enters the text and pushes.</summary>
        private void Push(string text)
        {
            // Document, client and text are all set before the click. In the default naming the
            // text becomes the suffix: "Ann" gives "Sample Health History Form-Ann".
            Ui.Run(() =>
            {
                Control<ListBox>("lstDocuments").SelectedIndex = 0;
                Control<ListView>("lstClients").Items[0].Selected = true;
                Control<TextBox>("txtAddDocName").Text = text;
            });
            Click("btnPushDoc");
        }

        [Fact]
        public void OpenListsEachClientWithItsStatusAndTheRecentDocuments()
        {
            int busy;
            SigningClientDevice.Program busyDevice = Suite.StartDevice(out busy, "--id", "127.0.0.2", "--outcome", "none");
            try
            {
                Suite.MakeBusy("127.0.0.2", busy);
                Open(new string[0], root => { }, busy, busy + 100);

                // Clients appear in the order they were added, each with its status, and only the
                // default client carries the *.
                Assert.Equal(new[] { "Desk 1 (127.0.0.1) (Available)*", "Desk 2 (127.0.0.2) (Busy)", "Desk 3 (127.0.0.3) (Not available)" }, Clients());
                Assert.Equal(new object[] { "Sample Health History Form" }, Ui.Run(() => Control<ListBox>("lstDocuments").Items.Cast<object>().Select(item => item.ToString()).ToArray()));
                // Opening also records the sample document in DocumentsList as a full path, its
                // only entry.
                Assert.EndsWith("Sample Health History Form.pdf", (string)Suite.Configuration.Element("DocumentsList").Elements("Document").Single());
            }
            finally
            {
                // Stopped in finally so that a failed assertion does not leave the second device
                // running.
                busyDevice.Stop();
            }
        }

        /// <remarks>
        /// Run as its own process on a registry of its own (Mono's MONO_REGISTRY_PATH) that holds
        /// no authentication ID, since this process keeps its registry values once read. The
        /// message box is found and closed through the X display.
        /// </remarks>
        [Fact]
        public void WithoutAnAuthenticationIdItSaysSoAndCloses()
        {
            // The child runs the form's assembly as a program, so its own Main starts, not the
            // window Open builds.
            string registry = Path.Combine(Path.GetTempPath(), "RegistryWithoutAuthenticationID");
            Directory.CreateDirectory(registry);
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(frmOriginator1).Assembly.Location + "\"")
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (System.Diagnostics.Process originator = System.Diagnostics.Process.Start(start))
            {
                string messageBox = "";
                // xdotool prints the ids of windows whose title matches exactly. An empty result
                // means the box is not up yet, so WaitFor keeps polling; the output is kept for
                // the key step.
                Assert.True(Ui.WaitFor(() => (messageBox = Run("xdotool", "search --name \"^pDoc Pro App Manual Originator$\"")) != ""), "no message box");
                // The box may not take keys as soon as it is found: the key is sent until the program ends.
                Assert.True(Ui.WaitFor(() =>
                {
                    // Only the first id is used if several windows match. Each attempt then waits
                    // up to 500 ms for the program to exit before the key is sent again.
                    Run("xdotool", "key --window " + messageBox.Split('\n')[0] + " Return");
                    return originator.WaitForExit(500);
                }));
            }
        }

        /// <summary>
        /// Returns the trimmed standard output. It is read to the end before WaitForExit, so a full
        /// output pipe cannot hold the child back.
        /// </summary>
        private static string Run(string program, string arguments)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Background colours compared through RowColour. Green marks a signed return, Yellow an
        /// annotated one, and Red a cancelled, failed or timed-out reply.
        /// </summary>
        private static readonly System.Drawing.Color Green = System.Drawing.Color.FromArgb(113, 212, 69);
        private static readonly System.Drawing.Color Yellow = System.Drawing.Color.FromArgb(255, 255, 102);
        private static readonly System.Drawing.Color Red = System.Drawing.Color.FromArgb(243, 78, 78);

        private void Browse(string pdf)
        {
            // Ui.Pick is tried first with the PDF path. When it gives null, a MessageBoxForm is
            // answered OK and any other form gets null.
            Ui.Answer = (form, text) => Ui.Pick(form, pdf) ?? (form.GetType().Name == "MessageBoxForm" ? DialogResult.OK : (DialogResult?)null);
            Click("btnDocBrowse");
        }

        [Fact]
        public void BrowseAddsTheDocumentToTheRecentList()
        {
            Open();
            // A second PDF in the same folder; after browsing to it, it must come first, ahead of
            // the sample.
            string pdf = Pdf.Create(Path.Combine(Suite.DataFolder, "Standard Forms", "Consent.pdf"));

            Browse(pdf);

            // The click is posted, so the browse is awaited by the list reaching two items.
            Assert.True(Ui.WaitFor(() => Control<ListBox>("lstDocuments").Items.Count == 2));
            Assert.Equal("Consent", Ui.Run(() => Control<ListBox>("lstDocuments").Items[0].ToString()));
            Assert.Contains(pdf, Suite.Configuration.Element("DocumentsList").Elements("Document").Select(e => e.Value));
        }

        [Theory]
        [InlineData("Large", "The size of the selected document exceeds the maximum allowed size of 12 MB.")]
        [InlineData("ReadOnly", "The selected PDF file is read-only. Cannot proceed. Remove the read-only attributes and try again.")]
        [InlineData("Con~sent", "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.")]
        [InlineData("Listed", "The PDF document with path ")]
        public void BrowseRefusesALargeReadOnlyOddlyNamedOrListedDocument(string name, string message)
        {
            Open();
            string pdf = Pdf.Create(Path.Combine(Suite.DataFolder, "Standard Forms", name + ".pdf"));
            if (name == "Large")
            {
                // Overwrites the PDF with 12 * 1024 * 1024 = 12,582,912 zero bytes, a size the
                // browse must refuse.
                File.WriteAllBytes(pdf, new byte[12 * 1024 * 1024]);
            }
            else if (name == "ReadOnly")
            {
                File.SetAttributes(pdf, FileAttributes.ReadOnly);
            }
            else if (name == "Listed")
            {
                // The document is first browsed successfully, so the second browse finds it
                // already listed and must refuse it.
                Browse(pdf);
                Assert.True(Ui.WaitFor(() => Control<ListBox>("lstDocuments").Items.Count == 2));
                Ui.Reset();
            }
            // Counted after any preparation, so the refused browse must leave the list at exactly
            // this length.
            int listed = Ui.Run(() => Control<ListBox>("lstDocuments").Items.Count);

            Browse(pdf);

            Assert.True(Ui.WaitFor(() => Ui.Shown.Any(shown => shown.StartsWith(message))), string.Join(", ", Ui.Shown));
            Assert.Equal(listed, Ui.Run(() => Control<ListBox>("lstDocuments").Items.Count));
            // Attributes go back to Normal in every case, undoing the ReadOnly case before the
            // folder is reset.
            File.SetAttributes(pdf, FileAttributes.Normal);
        }

        [Fact]
        public void PushForSigningStoresTheSignedDocumentAndPrintsItAfterTheReceipt()
        {
            // Read before opening, so the last check sees exactly one new print from this push.
            // With option 3 the print follows the receipt without the test answering any question.
            int printed = Suite.PrintedCount();
            Open(new string[0], root => root.Element("Operator").Element("DocumentPrintOption").Value = "3");

            Push("Ann");

            // Five cells mean the row is complete. Cell 2 is left out of the comparison because
            // its value is not fixed by this test.
            Assert.True(Ui.WaitFor(() => History(0).Length == 5));
            Assert.Equal(new[] { "Sample Health History Form", "Desk 1 (127.0.0.1)", "Signing", "Sample Health History Form-Ann" }, History(0).Where((cell, i) => i != 2));
            // Once green, the first cell holds the stored name: the pushed name, then -D, eight
            // digits, T and six digits.
            Assert.True(Ui.WaitFor(() => RowColour(0) == Green, 20000));
            Assert.Matches(@"^Sample Health History Form-Ann-D\d{8}T\d{6}$", History(0)[0]);
            Assert.True(File.Exists(Path.Combine(Suite.Storage, History(0)[0] + ".pdf")));
            // After the receipt the client is Available again and still marked as the default.
            Assert.True(Ui.WaitFor(() => Clients()[0] == "Desk 1 (127.0.0.1) (Available)*"));
            // Printing follows the receipt, so it gets up to 30 seconds.
            Assert.True(Ui.WaitFor(() => Suite.PrintedCount() == printed + 1, 30000), "no PDF printed into " + Suite.Printed);
        }

        [Theory]
        [InlineData("", "A required field is empty. Please enter text to proceed.")]
        [InlineData("Longer than ten", "The length of the text field exceeds its maximum limit.")]
        public void PushRefusesAMissingOrTooLongText(string text, string message)
        {
            Open();

            // An empty text and the 15-character "Longer than ten" are both refused before any
            // session starts, so no history row appears.
            Push(text);

            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains(message)), string.Join(", ", Ui.Shown));
            Assert.Empty(History(0));
        }

        [Fact]
        public void PushWithTheOperatorFieldsNamesTheDocumentFromThem()
        {
            // SelectionOption 2 with both labels names the file from txtFirstName and txtLastName.
            // The first push, with only a first name, must be refused.
            Open(new string[0], root =>
            {
                root.Element("FileNaming").Element("SelectionOption").Value = "2";
                root.Element("FileNaming").Element("FirstNameLabel").Value = "First name";
                root.Element("FileNaming").Element("LastNameLabel").Value = "Last name";
            });
            Ui.Run(() =>
            {
                Control<ListBox>("lstDocuments").SelectedIndex = 0;
                Control<ListView>("lstClients").Items[0].Selected = true;
                Control<TextBox>("txtFirstName").Text = "Ann";
            });
            Click("btnPushDoc");
            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains("A required field is empty. Please enter text to proceed.")));

            Ui.Run(() =>
            {
                // Only the client is selected again; the document selection from the refused push
                // is still in place.
                Control<ListView>("lstClients").Items[0].Selected = true;
                Control<TextBox>("txtFirstName").Text = "Ann";
                Control<TextBox>("txtLastName").Text = "Lee";
            });
            Click("btnPushDoc");

            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Green, 20000));
            // The two fields are joined by - and the date-time suffix follows, so Ann and Lee give
            // Ann-Lee-D…T….
            Assert.Matches(@"^Ann-Lee-D\d{8}T\d{6}$", History(0)[0]);
        }

        [Theory]
        [InlineData("busy", "Connection with the selected client could not be established since the client is busy.")]
        [InlineData("stopped", "Connection with the selected client could not be established since the client is not available.")]
        [InlineData("--no-annotating", "The selected client does not support 'Annotating' the PDF document.")]
        public void PushToABusyAwayOrUnsupportingClientGivesItsMessage(string state, string message)
        {
            // Every case uses the annotating usage settings and a device giving no outcome.
            // "--no-annotating" reaches the device only in its own case.
            Open(state == "--no-annotating" ? new[] { "--outcome", "none", state } : new[] { "--outcome", "none" },
                root =>
                {
                    root.Element("System").Element("OriginatorClientUsageOption").Value = "1";
                    root.Element("System").Element("ClientUsage").Value = "1";
                });
            // The device is made busy or stopped only after the window has listed it as available,
            // so the failure shows up only at the push.
            if (state == "busy")
            {
                Suite.MakeBusy("127.0.0.1", _port);
            }
            else if (state == "stopped")
            {
                _device.Stop();
            }

            Push("Ann");

            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains(message)), string.Join(", ", Ui.Shown));
            Assert.Empty(History(0));
        }

        [Fact]
        public void PushForAnnotatingMarksTheReturnedDocumentAsAnnotated()
        {
            Open(new string[0], root =>
            {
                root.Element("System").Element("OriginatorClientUsageOption").Value = "1";
                root.Element("System").Element("ClientUsage").Value = "1";
            });
            // These two settings check rdoAnnotating and show grpClientUsage.
            Assert.True(Ui.Run(() => Control<RadioButton>("rdoAnnotating").Checked && Control<GroupBox>("grpClientUsage").Visible));

            Push("Ann");

            // An annotated return turns the row yellow and shows Annotating in cell 3.
            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Yellow, 20000));
            Assert.Equal("Annotating", History(0)[3]);
        }

        [Theory]
        [InlineData("SIGNCANCELLED", "(Cancelled)")]
        [InlineData("SIGNERROR", "(Error)")]
        [InlineData("SIGNINGTIMEDOUT", "(Timed Out)")]
        public void AnUnsignedReplyMarksTheRow(string outcome, string mark)
        {
            // The device is told which reply to give. Each reply turns the row red, adds its mark
            // to the document's name and stores no file.
            Open("--outcome", outcome);

            Push("Ann");

            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Red, 20000));
            Assert.Equal("Sample Health History Form " + mark, History(0)[0]);
            Assert.Empty(Suite.Stored(""));
        }

        [Fact]
        public void ATakenNameIsReplacedThroughTheFileNameDialog()
        {
            // With AppendDateAndTime 0 the stored name would be exactly Sample Health History
            // Form-Ann, which the file written below already takes.
            Open(new string[0], root => root.Element("FileNaming").Element("AppendDateAndTime").Value = "0");
            Directory.CreateDirectory(Suite.Storage);
            File.WriteAllText(Path.Combine(Suite.Storage, "Sample Health History Form-Ann.pdf"), "taken");
            // The message box is answered No. The file name dialog that follows gets Renamed and
            // is confirmed through btnOK, and returning null leaves that form to its own button.
            Ui.Answer = (form, text) =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    return DialogResult.No;
                }
                Ui.Get<TextBox>(form, "txtFileName").Text = "Renamed";
                Ui.Get<Button>(form, "btnOK").PerformClick();
                return null;
            };

            Push("Ann");

            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Green, 20000));
            Assert.Equal("Renamed", History(0)[0]);
            Assert.True(File.Exists(Path.Combine(Suite.Storage, "Renamed.pdf")));
            // The existing file keeps its content, so nothing was overwritten.
            Assert.Equal("taken", File.ReadAllText(Path.Combine(Suite.Storage, "Sample Health History Form-Ann.pdf")));
        }

        /// <remarks>
        /// The overwrite question is held open until the receipt has made the client available:
        /// the receipt that comes while it is open must not print the document stored before.
        /// </remarks>
        [Fact]
        public void AReceiptWhileTheOverwriteQuestionIsOpenPrintsNothing()
        {
            // Option 2 puts a question before printing. The print question always gets No; any
            // other question gets null until the first client row ends in (Available)*, and Yes
            // after that.
            const string askBeforePrint = "Print a copy of the completed document?";
            Open(new string[0], root =>
            {
                root.Element("FileNaming").Element("AppendDateAndTime").Value = "0";
                root.Element("Operator").Element("DocumentPrintOption").Value = "2";
            });
            Ui.Answer = (form, text) => text == askBeforePrint ? DialogResult.No
                : Control<ListView>("lstClients").Items[0].Text.EndsWith("(Available)*") ? DialogResult.Yes : (DialogResult?)null;
            // The first push stores Sample Health History Form-Ann and asks the print question.
            // The second push reuses that name, which brings up the overwrite question.
            Push("Ann");
            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains(askBeforePrint), 20000));

            Push("Ann");

            Assert.True(Ui.WaitFor(() => Ui.Shown.Any(shown => shown.StartsWith("File with the specified name already exists"))
                && History(1).Length == 5 && RowColour(0) == Green, 20000), string.Join(", ", Ui.Shown));
            // Only the first push may have asked about printing.
            Assert.Equal(1, Ui.Shown.Count(shown => shown == askBeforePrint));
        }

        [Fact]
        public void FieldsAreAddedBeforeThePush()
        {
            // With AddSignaturefields 1, the .XML file beside the PDF, with the same base name,
            // defines the field Signer on page 2.
            Open(new string[0], root => root.Element("AddFields").Element("AddSignaturefields").Value = "1");
            File.WriteAllText(Path.ChangeExtension(_document, ".XML"),
                "<FieldDefinitions><Field Name=\"Signer\" Page=\"2\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" /></FieldDefinitions>");

            Push("Ann");

            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Green, 20000));
            iTextSharp.text.pdf.PdfReader reader = Pdf.Open(Path.Combine(Suite.Storage, History(0)[0] + ".pdf"));
            // GetFieldPositions returns five floats per widget, page first, so [0] is the page: 2.
            Assert.Equal(2f, reader.AcroFields.GetFieldPositions("Signer")[0]);
            reader.Close();
            reader = Pdf.Open(_document);
            // The source PDF gets no Signer field; only the pushed copy is changed.
            Assert.Null(reader.AcroFields.GetFieldPositions("Signer"));
            reader.Close();
        }

        [Fact]
        public void RefreshAndPingUpdateTheClientStatus()
        {
            Open("--outcome", "none");
            // The device is made busy after opening, so the row still reads Available until it is
            // refreshed.
            Suite.MakeBusy("127.0.0.1", _port);
            Ui.Run(() => Control<ListView>("lstClients").Items[0].Selected = true);

            // OnItemClicked raises ItemClicked for the strip's first item, as a click on it would;
            // the test relies on that item being the refresh.
            Ui.Post(() =>
            {
                ContextMenuStrip strip = Ui.Get<ContextMenuStrip>(_form, "_contextMnuStrip");
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(strip.Items[0]) });
            });
            Assert.True(Ui.WaitFor(() => Clients()[0] == "Desk 1 (127.0.0.1) (Busy)*"), string.Join(", ", Clients()));

            // Stopping the device and ticking the ping timer turns the same row to Not available,
            // and the * stays.
            _device.Stop();
            Ping();
            Assert.True(Ui.WaitFor(() => Clients()[0] == "Desk 1 (127.0.0.1) (Not available)*"), string.Join(", ", Clients()));
        }

        [Fact]
        public void PingShowsEachStatusOnItsOwnClientRow()
        {
            int other;
            SigningClientDevice.Program otherDevice = Suite.StartDevice(out other, "--id", "127.0.0.2");
            try
            {
                // A client added by hand and not yet detected, between the two others.
                Open(new string[0], root => root.Element("System").Element("Clients").Element("Client").AddAfterSelf(new XElement("Client",
                    new XElement("Name", "127.0.0.9"), new XElement("FriendlyName", ""), new XElement("PortNumber", ""), new XElement("TimeOut", "10"),
                    new XElement("CheckForExternalDevice", "False"), new XElement("UnDetectedClient", "true"))), other);

                Ping();

                string[] expected = { "Desk 1 (127.0.0.1) (Available)*", "Desk 2 (127.0.0.2) (Available)", "127.0.0.9 (Not available)" };
                Assert.True(Ui.WaitFor(() => Clients().SequenceEqual(expected)), string.Join(", ", Clients()));
            }
            finally
            {
                otherDevice.Stop();
            }
        }

        [Fact]
        public void TerminateEndsTheSessionAndTheRowIsMarked()
        {
            // With no outcome the session stays open, leaving one to terminate.
            Open("--outcome", "none");
            Push("Ann");
            Assert.True(Ui.WaitFor(() => History(0).Length == 5));

            Ui.Run(() => Control<ListView>("lstClients").Items[0].Selected = true);
            Click("btnTerminateSession");

            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains("Client session has been terminated successfully.")), string.Join(", ", Ui.Shown));
            // The row's name gains (Terminated), allowing up to 15 seconds.
            Assert.True(Ui.WaitFor(() => History(0)[0] == "Sample Health History Form (Terminated)", 15000), History(0)[0]);
        }

        [Fact]
        public void ConfirmRemovesTheCheckedRowsAndLogsThem()
        {
            Open();
            Push("Ann");
            Assert.True(Ui.WaitFor(() => History(0).Length == 5 && RowColour(0) == Green, 20000));
            string stored = History(0)[0];

            // Only checked rows are removed. After the removal question, the day's activity log
            // must hold a single Confirm entry that names the stored file.
            Ui.Run(() => Control<ListView>("lvwDocuments").Items[0].Checked = true);
            Click("btnConfirm");

            Assert.True(Ui.WaitFor(() => History(0).Length == 0));
            Assert.Contains("Do you want to remove the document(s) from list?", Ui.Shown);
            // The log file's name carries the current date in yyyy-MM-dd form.
            string activityLog = Path.Combine(Suite.DataFolder, "ActivityLog." + DateTime.Now.ToString("yyyy-MM-dd") + ".xml");
            XElement activity = XDocument.Load(activityLog).Root.Elements().Single();
            Assert.Equal("Confirm", (string)activity.Attribute("Type"));
            Assert.Contains(stored, activity.ToString());
        }

        [Fact]
        public void ClosingWithASessionInProgressTerminatesIt()
        {
            Open("--outcome", "none");
            Push("Ann");
            Assert.True(Ui.WaitFor(() => History(0).Length == 5));

            // Close is posted because it raises a question that has to be answered.
            Ui.Post(() => _form.Close());

            Assert.True(Ui.WaitFor(() => _form.IsDisposed));
            Assert.Contains("Closing the Originator will delete all entries in the Documents History and terminate active sessions that are in progress. Do you wish to continue?", Ui.Shown);
            // The open session must be ended on close, so the device reports Available once the
            // form is disposed.
            Assert.Equal(Topaz.pDocProServerSDK.ClientStatus.Available, Suite.StatusOf(_port));
        }
    }
}
