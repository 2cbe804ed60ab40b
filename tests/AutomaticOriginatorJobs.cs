/*
 * Drives the originator's Program class through reflection, starting it as Main would but without
 * the tray. Each test starts a signing device as the default client, edits the configuration and
 * arms the monitor timer, then drops PDFs into the monitor folder. It then waits on what follows:
 * an operator window, stored files, the printed count or the dialog texts collected in Ui.Shown,
 * in the order they were shown. Program's private statics are read, set and called by name through
 * Static and Call, so a renamed member fails only at run time. Dispose stops the timer, closes any
 * operator window, stops the devices, clears the signing client and resets the folder, because
 * those statics outlive each test instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace pDocPro.Tests
{
    /// <summary>
    /// The Automatic Originator's jobs, through its Program class as Main starts it (without the
    /// tray), with the monitor folder polled every 3 seconds ("Automatic" monitoring) and a
    /// device stand-in as the default client.
    /// </summary>
    public class AutomaticOriginatorJobs : IDisposable
    {
        /// <summary>
        /// Program is not public, so it is looked up by name in the assembly holding
        /// UpdateRegistry; if that name stops matching, GetType returns null and every Static or
        /// Call throws.
        /// </summary>
        private static readonly Type Program = typeof(pDocProAutomaticOriginator.UpdateRegistry).Assembly.GetType("pDocProAutomaticOriginator.Program");
        private static readonly string Monitor = Path.Combine(Suite.DataFolder, "Monitor");
        private SigningClientDevice.Program _device;
        private SigningClientDevice.Program _otherDevice;
        private int _port;

        public AutomaticOriginatorJobs()
        {
            // The folder is reset before anything loads the configuration, and the reset answer is
            // wrapped so that the operator window is never answered automatically.
            Suite.ResetDataFolder();
            Ui.Reset();
            Answer(Ui.Answer);
        }

        public void Dispose()
        {
            // Null when the test never called Start, because StartTimer is what creates the timer.
            System.Timers.Timer timer = (System.Timers.Timer)Static("_timerFileMonitor");
            if (timer != null)
            {
                // Disposed, so a tick still running cannot restart it into the next test.
                timer.Stop();
                timer.Dispose();
            }
            // An operator window still open is closed as after its Confirm button, once it is shown.
            foreach (Form window in Ui.Run(() => Application.OpenForms.Cast<Form>().Where(form => form is pDocProAutomaticOriginator.frmpDocAutoOriginator).ToArray()))
            {
                // Invoke needs a window handle, so a window whose handle does not appear within 5
                // seconds is skipped.
                if (Ui.WaitFor(() => window.IsHandleCreated, 5000))
                {
                    window.Invoke((Action)(() =>
                    {
                        window.GetType().GetField("_saveClicked", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, true);
                        window.Close();
                    }));
                    // Waits until the window is gone, so the devices below are not stopped under
                    // an open session.
                    Closed(window);
                }
            }
            foreach (SigningClientDevice.Program device in new[] { _device, _otherDevice })
            {
                if (device != null)
                {
                    device.Stop();
                }
            }
            // The client reference is static and would otherwise reach the next test; the folder
            // is reset last, once nothing polls it.
            Static("_signingClient", null);
            Suite.ResetDataFolder();
        }

        /// <summary>Answers the dialogs, leaving the operator window (also modal) to the test.</summary>
        private static void Answer(Func<Form, string, DialogResult?> answer)
        {
            // A later call replaces the whole wrapper rather than adding to it, so each test's
            // answer sees every dialog except the operator window.
            Ui.Answer = (form, text) => form is pDocProAutomaticOriginator.frmpDocAutoOriginator ? null : answer(form, text);
        }

        private static object Static(string name)
        {
            return Program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static void Static(string name, object value)
        {
            Program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        private static object Call(string name, params object[] arguments)
        {
            // Reflection wraps anything the method throws in TargetInvocationException; event
            // handlers are called with a null sender and EventArgs.Empty.
            return Program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        /// <summary>
        /// Starts a device as the default client, writes the options, and starts what Main starts
        /// after its checks: the configuration, the monitor timer and the exit menu's flags.
        /// </summary>
        private void Start(string operatorConfirmation, string printOption, params string[] deviceOptions)
        {
            Start(operatorConfirmation, printOption, root => { }, deviceOptions);
        }

        private void Start(string operatorConfirmation, string printOption, Action<XElement> edit, params string[] deviceOptions)
        {
            // The test's device options come first, and the name and a 300 ms reply delay are
            // appended; the port comes back through out for AddClient and StatusOf.
            _device = Suite.StartDevice(out _port, deviceOptions.Concat(new[] { "--name", "Front Desk", "--delay", "300" }).ToArray());
            Call("SetProductMode");
            // Loaded once before editing and again after the edits, so Program's statics end up
            // holding the edited values.
            Call("LoadConfigurationData");
            Suite.AddClient("127.0.0.1", "Front Desk", _port);
            Suite.EditConfiguration(root =>
            {
                // The default client is named by its address. From the tests, confirmation "1"
                // waits for the operator, "2" opens a window that closes on its own, and "3" opens
                // none. Print option "3" prints, while "1" never does.
                root.Element("System").Element("DefaultClient").Element("Name").Value = "127.0.0.1";
                root.Element("Operator").Element("OperatorConfirmation").Value = operatorConfirmation;
                root.Element("Operator").Element("DocumentPrintOption").Value = printOption;
                // The test's edit runs last, so it can override any of the values set above.
                edit(root);
            });
            // Statics from an earlier test are reset to the values Main starts with.
            Static("_showOperatorConfirmDialog", false);
            Static("_hideOperatorConfirmDialog", false);
            Static("_byOrder", true);
            Static("_fileCounter", 0);
            Call("LoadConfigurationData");
            // Set before StartTimer so the timer starts with a 3-second interval; the tests' 4–7
            // second sleeps cover at least one tick.
            Static("_pollingTime", 3.0);
            Call("StartTimer");
            // Set after the timer starts, as the exit path reads them; _deleteFiles starts false,
            // so files are removed only when the exit asks.
            Static("_deleteFiles", false);
            Static("_showExitMenu", true);
        }

        private static string Drop(string name)
        {
            // Two pages, so the definition's field on page 2 exists; returns the full path.
            return Pdf.Create(Path.Combine(Monitor, name + ".pdf"), 2);
        }

        /// <summary>The operator window opened for a document, on its own thread, once its load has pushed the document.</summary>
        private static Form Window()
        {
            Form window = null;
            Assert.True(Ui.WaitFor(() => (window = Application.OpenForms.OfType<pDocProAutomaticOriginator.frmpDocAutoOriginator>()
                .FirstOrDefault(form => form.IsHandleCreated && form.Visible)) != null, 20000));
            // Mono may run an Invoke while the load still lays the window out, before it disables Confirm Save.
            Assert.True(Ui.WaitFor(() => Ui.Get<bool>(window, "_isOpened"), 20000));
            return window;
        }

        private static T On<T>(Form window, Func<T> work)
        {
            // Runs work on the window's own thread and waits for its result.
            return (T)window.Invoke(work);
        }

        private static bool Closed(Form window)
        {
            // Counts as closed when either disposed or dropped from OpenForms.
            return Ui.WaitFor(() => window.IsDisposed || !Application.OpenForms.Cast<Form>().Contains(window), 20000);
        }

        private static bool ConfirmEnabled(Form window)
        {
            // Polls for up to 20 seconds until Confirm Save is enabled again after the load
            // disabled it.
            return Ui.WaitFor(() => On(window, () => Ui.Get<Button>(window, "btnConfirmSave").Enabled), 20000);
        }

        [Fact]
        public void ManualConfirmationStoresUnderTheOperatorTextAndPrintsWithTheDialog()
        {
            // Counted before starting, so the assertion below expects exactly one more print.
            int printed = Suite.PrintedCount();
            // DisplayPrintDialog "1" with print option "3" makes a PrintForm appear after the
            // save.
            Start("1", "3", root => root.Element("Operator").Element("DisplayPrintDialog").Value = "1");
            Drop("Invoice");
            Form window = Window();
            Assert.True(ConfirmEnabled(window));
            Assert.True(Ui.WaitFor(() => On(window, () => Ui.Get<Label>(window, "lblSigningProcess").Text.Trim()) == "User has tapped the DONE button."));
            bool askedForPages = false;
            // `|=` keeps the flag true once a PrintForm has been seen; only that form gets OK, and
            // every other dialog gets null.
            Answer((form, text) => (askedForPages |= form is pDocProAutomaticOriginator.PrintForm) ? DialogResult.OK : (DialogResult?)null);

            // BeginInvoke leaves the test thread free to wait on Closed while the click runs its
            // dialogs on the window's thread.
            window.BeginInvoke((Action)(() =>
            {
                Ui.Get<TextBox>(window, "txtAddDocName").Text = "Ann";
                Ui.Get<Button>(window, "btnConfirmSave").PerformClick();
            }));

            Assert.True(Closed(window));
            // Source name, operator text, then D followed by eight digits, T and six digits.
            Assert.Matches(@"^Invoice-Ann-D\d{8}T\d{6}\.pdf$", Path.GetFileName(Suite.Stored("Invoice").Single()));
            Assert.True(askedForPages);
            Assert.True(Ui.WaitFor(() => Suite.PrintedCount() == printed + 1, 30000), "no PDF printed into " + Suite.Printed);
        }

        [Fact]
        public void ManualConfirmationAsksForANewNameWhenTheStoredOneIsTaken()
        {
            // Without date and time, the stored name is exactly Invoice-Ann, which collides with
            // the file written next.
            Start("1", "1", root => root.Element("FileNaming").Element("AppendDateAndTime").Value = "0");
            Directory.CreateDirectory(Suite.Storage);
            File.WriteAllText(Path.Combine(Suite.Storage, "Invoice-Ann.pdf"), "taken");
            Drop("Invoice");
            Form window = Window();
            Assert.True(ConfirmEnabled(window));
            // The message box gets No; the other dialog gets the new name typed and OK clicked,
            // and returns null because its button closes it.
            Answer((form, text) =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    return DialogResult.No;
                }
                Ui.Get<TextBox>(form, "txtFileName").Text = "Invoice-Ann-2";
                Ui.Get<Button>(form, "btnOK").PerformClick();
                return null;
            });

            window.BeginInvoke((Action)(() =>
            {
                Ui.Get<TextBox>(window, "txtAddDocName").Text = "Ann";
                Ui.Get<Button>(window, "btnConfirmSave").PerformClick();
            }));

            Assert.True(Closed(window));
            // The existing file is left untouched.
            Assert.Equal("taken", File.ReadAllText(Path.Combine(Suite.Storage, "Invoice-Ann.pdf")));
            Assert.True(File.Exists(Path.Combine(Suite.Storage, "Invoice-Ann-2.pdf")));
            Assert.StartsWith("File with the specified name already exists in the storage folder", Ui.Shown.First());
        }

        [Fact]
        public void ManualConfirmationStoresUnderTheOperatorFields()
        {
            Start("1", "1", root =>
            {
                // SelectionOption "2" names the stored file from the first-name and room fields
                // instead of the source name.
                root.Element("FileNaming").Element("SelectionOption").Value = "2";
                root.Element("FileNaming").Element("FirstNameLabel").Value = "First name";
                root.Element("FileNaming").Element("RoomNumberLabel").Value = "Room";
            });
            Drop("Invoice");
            Form window = Window();
            Assert.True(ConfirmEnabled(window));

            window.BeginInvoke((Action)(() =>
            {
                Ui.Get<TextBox>(window, "txtFirstName").Text = "Ann";
                Ui.Get<TextBox>(window, "txtRoomNumber").Text = "12";
                Ui.Get<Button>(window, "btnConfirmSave").PerformClick();
            }));

            Assert.True(Closed(window));
            Assert.Matches(@"^Ann-12-D\d{8}T\d{6}\.pdf$", Path.GetFileName(Suite.Stored("Ann").Single()));
        }

        [Fact]
        public void AutoConfirmationStoresWithoutTheOperator()
        {
            // Mode "2" still opens the window, but it closes with no input.
            Start("2", "1");
            Drop("Invoice");
            Form window = Window();

            Assert.True(Closed(window));
            Assert.Matches(@"^Invoice-D\d{8}T\d{6}\.pdf$", Path.GetFileName(Suite.Stored("Invoice").Single()));
        }

        [Theory]
        [InlineData("SIGNCANCELLED", "User has tapped the CANCEL button")]
        [InlineData("SIGNERROR", "An error occurred during the process.")]
        public void ACancelledOrFailedDocumentIsConfirmedAndNotStored(string outcome, string status)
        {
            // The device replies with the given outcome; the button then reads "Confirm Cancel"
            // and the label shows the matching status.
            Start("1", "1", "--outcome", outcome);
            Drop("Invoice");
            Form window = Window();
            Assert.True(ConfirmEnabled(window));
            Assert.True(Ui.WaitFor(() => On(window, () => Ui.Get<Button>(window, "btnConfirmSave").Text) == "Confirm Cancel"));
            Assert.True(Ui.WaitFor(() => On(window, () => Ui.Get<Label>(window, "lblSigningProcess").Text.Trim()) == status));

            window.BeginInvoke((Action)(() => Ui.Get<Button>(window, "btnConfirmSave").PerformClick()));

            Assert.True(Closed(window));
            Assert.Empty(Suite.Stored("Invoice"));
        }

        [Theory]
        [InlineData("btnTerminateSession", "Client session has been terminated successfully.")]
        [InlineData(null, "Closing the Originator will terminate session that is in progress.  Do you wish to continue?")]
        public void TerminatingOrClosingEndsTheSessionOnTheClient(string button, string message)
        {
            // With outcome none the device never replies; the file leaving the monitor folder
            // shows the push happened.
            Start("1", "1", "--outcome", "none");
            Drop("Invoice");
            Form window = Window();
            Assert.True(Ui.WaitFor(() => !File.Exists(Path.Combine(Monitor, "Invoice.pdf"))));

            window.BeginInvoke((Action)(() =>
            {
                // A null button means closing the window directly, which asks the question given
                // as the message.
                if (button == null)
                {
                    window.Close();
                }
                else
                {
                    Ui.Get<Button>(window, button).PerformClick();
                }
            }));

            Assert.True(Closed(window));
            Assert.Contains(message, Ui.Shown);
            // The session was ended on the device, so the client is Available again.
            Assert.Equal(Topaz.pDocProServerSDK.ClientStatus.Available, Suite.StatusOf(_port));
        }

        private static string Definition(string path, string targetClient)
        {
            // TargetClient picks the client by address, and an empty value leaves the default. The
            // Signer field goes on page 2, spanning 72–272 across and 90–130 up.
            File.WriteAllText(path, "<FieldDefinitions><TargetClient>" + targetClient + "</TargetClient>"
                + "<Field Name=\"Signer\" Page=\"2\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" /></FieldDefinitions>");
            return path;
        }

        /// <summary>Starts a second device, "Ward" at 127.0.0.2, replying after the delay, as a client.</summary>
        private void AddWard(string delay)
        {
            int otherPort;
            // Replies after the given delay in ms, so a test can make this client slow.
            _otherDevice = Suite.StartDevice(out otherPort, "--id", "127.0.0.2", "--name", "Ward", "--delay", delay);
            Suite.AddClient("127.0.0.2", "Ward", otherPort);
        }

        private static void AddFields(XElement root)
        {
            root.Element("AddFields").Element("AddSignaturefields").Value = "1";
        }

        [Fact]
        public void FieldsAreAddedBeforeThePushAndTheDefinitionChoosesTheClient()
        {
            Start("3", "1", AddFields);
            AddWard("300");
            // The definition sits beside the PDF under the same name and sends it to Ward.
            string definition = Definition(Path.Combine(Monitor, "Invoice.XML"), "127.0.0.2");
            Drop("Invoice");

            Assert.True(Ui.WaitFor(() => Suite.Stored("Invoice-D").Length == 1, 20000));
            // Each client's documents go into a folder named "name (address)".
            Assert.True(Directory.Exists(Path.Combine(Suite.DataFolder, "Documents", "Ward (127.0.0.2)")));
            iTextSharp.text.pdf.PdfReader reader = Pdf.Open(Suite.Stored("Invoice-D")[0]);
            // The first value of a field position is its page number, so 2 means page 2.
            Assert.Equal(2f, reader.AcroFields.GetFieldPositions("Signer")[0]);
            reader.Close();
            // The definition file is consumed once used.
            Assert.False(File.Exists(definition));
        }

        [Fact]
        public void AProtectedPdfMappedByItsNameAsksForItsPassword()
        {
            Start("3", "1", AddFields);
            // The definition is kept in the shared folder, and the identifiers file maps INV to
            // it. The PDF below is named Inv_0042 and is still expected to pick it up.
            Definition(Path.Combine(Suite.DataFolder, "Field Definition Files", "Invoices.xml"), "");
            File.WriteAllText(Path.Combine(Suite.DataFolder, "pDocUniqueIdentifiers.xml"),
                "<pDocUniqueIdentifierInformation><PDFDocument><PDFUniqueIdentifier>INV</PDFUniqueIdentifier><FieldDefinitionFile>Invoices.xml</FieldDefinitionFile></PDFDocument></pDocUniqueIdentifierInformation>");
            // Every dialog here is the password prompt, answered with the user password.
            Answer((form, text) =>
            {
                Ui.Get<TextBox>(form, "txtPassword").Text = "secret";
                return DialogResult.OK;
            });
            // Created with the user password "secret" and an owner password.
            Pdf.Create(Path.Combine(Monitor, "Inv_0042.pdf"), 2, "secret", -1, "ownerpw");

            Assert.True(Ui.WaitFor(() => Suite.Stored("Inv_0042-D").Length == 1, 20000));
            iTextSharp.text.pdf.PdfReader reader = Pdf.Open(Suite.Stored("Inv_0042-D")[0], "secret");
            Assert.NotNull(reader.AcroFields.GetFieldPositions("Signer"));
            reader.Close();
            // The password prompt is the only dialog shown.
            Assert.Equal(new[] { "Open Password" }, Ui.Shown);
        }

        [Fact]
        public void AReplyIsFiledForItsOwnClientAfterALaterDocumentWentToAnother()
        {
            Start("3", "1", AddFields);
            // Ward replies after 8 seconds, so First's reply arrives after Second has already gone
            // to Front Desk and been stored.
            AddWard("8000");
            Definition(Path.Combine(Monitor, "First.XML"), "127.0.0.2");
            Drop("First");
            // Second is dropped only once First has been pushed.
            Assert.True(Ui.WaitFor(() => !File.Exists(Path.Combine(Monitor, "First.pdf")), 20000));
            Drop("Second");

            Assert.True(Ui.WaitFor(() => Suite.Stored("Second-D").Length == 1, 20000));
            Assert.True(Ui.WaitFor(() => Suite.Stored("First-D").Length == 1, 20000));
        }

        [Fact]
        public void AnUnreadablePdfIsLeftAndTheNextDocumentIsPushed()
        {
            Start("3", "1", AddFields);
            Definition(Path.Combine(Monitor, "Broken.XML"), "");
            File.WriteAllText(Path.Combine(Monitor, "Broken.pdf"), "not a PDF");
            // Four seconds is longer than one 3-second poll, so the broken file is met before
            // Invoice arrives.
            System.Threading.Thread.Sleep(4000);
            Drop("Invoice");

            Assert.True(Ui.WaitFor(() => Suite.Stored("Invoice-D").Length == 1, 20000));
            // The unreadable file stays in the monitor folder.
            Assert.True(File.Exists(Path.Combine(Monitor, "Broken.pdf")));
        }

        [Fact]
        public void MonitoringGoesOnAfterAnUnreadableConfiguration()
        {
            Start("3", "1");
            byte[] configuration = File.ReadAllBytes(Suite.ConfigurationFile);
            // An unclosed root makes the file unreadable for at least one tick before the original
            // bytes are restored.
            File.WriteAllText(Suite.ConfigurationFile, "<pDocProInformation>");
            Drop("Invoice");
            System.Threading.Thread.Sleep(4000);
            File.WriteAllBytes(Suite.ConfigurationFile, configuration);

            Assert.True(Ui.WaitFor(() => Suite.Stored("Invoice-D").Length == 1, 20000));
        }

        [Fact]
        public void ACertifiedPdfIsNotPushed()
        {
            Start("3", "1", AddFields);
            Definition(Path.Combine(Monitor, "Invoice.XML"), "");
            // Certified outside the folder and moved in, so the timer never sees the uncertified
            // file.
            string pdf = Pdf.Create(Path.Combine(Path.GetTempPath(), "Invoice.pdf"), 2);
            Pdf.Certify(pdf);
            File.Move(pdf, Path.Combine(Monitor, "Invoice.pdf"));

            // About two polls.
            System.Threading.Thread.Sleep(7000);

            Assert.True(File.Exists(Path.Combine(Monitor, "Invoice.pdf")));
            Assert.Empty(Suite.Stored("Invoice"));
        }

        [Fact]
        public void ExitTerminatesSessionsInProgressAndDeletesLeftFilesWhenAsked()
        {
            Start("3", "1", "--outcome", "none");
            Drop("Invoice");
            Assert.True(Ui.WaitFor(() => Directory.GetFiles(Monitor).Length == 0, 20000));
            // One session is in progress.
            Assert.True(Ui.WaitFor(() => ((System.Collections.IDictionary)Static("_signingClients")).Count == 1));
            // Ensures a file is still in the monitor folder at exit.
            Drop("Second");

            // Posted, not waited on, because the handler shows dialogs on the UI thread.
            Ui.Post(() => Call("_mnuExitApplication_Click", null, EventArgs.Empty));

            Assert.True(Ui.WaitFor(() => Ui.Shown.Length == 2), string.Join(" / ", Ui.Shown));
            // The delete question comes before the terminate question.
            Assert.Equal(new[] { "There are still files in the monitor folder.  Do you want the Automatic Originator to delete them before closing?",
                "Closing the Originator will terminate session(s) that is in progress.  Do you wish to continue?" }, Ui.Shown);
            Assert.True(Ui.WaitFor(() => Suite.StatusOf(_port) == Topaz.pDocProServerSDK.ClientStatus.Available));
            // Called directly, since the process does not really exit here; the monitor folder is
            // empty after it.
            Call("OnProcessExit", null, EventArgs.Empty);
            Assert.Empty(Directory.GetFiles(Monitor));
        }

        [Fact]
        public void OpenMonitorFolderHandsTheFolderToProcessStart()
        {
            Start("3", "1");

            Exception opened = Ui.Run(() =>
            {
                try
                {
                    Call("_mnuOpenMonitorFolder_Click", null, EventArgs.Empty);
                    return null;
                }
                catch (TargetInvocationException ex)
                {
                    // Unwraps what Call's reflection wrapped.
                    return ex.InnerException;
                }
            });

            Assert.IsType<System.ComponentModel.Win32Exception>(opened);
            // The stack trace shows the folder went to Process.Start with a file name.
            Assert.Contains("System.Diagnostics.Process.Start (System.String fileName)", opened.StackTrace);
        }

        [Fact]
        public void HeadlessPushesStoresAndPrintsEachDocument()
        {
            int printed = Suite.PrintedCount();
            Start("3", "3");
            Drop("Invoice");

            Assert.True(Ui.WaitFor(() => Suite.Stored("Invoice-D").Length == 1, 20000));
            Assert.Matches(@"^Invoice-D\d{8}T\d{6}\.pdf$", Path.GetFileName(Suite.Stored("Invoice")[0]));
            string documents = Path.Combine(Suite.DataFolder, "Documents", "Front Desk (127.0.0.1)");
            // The client's folder holds exactly one PDF and one XML.
            Assert.Equal(new[] { ".pdf", ".xml" }, Directory.GetFiles(documents).Select(Path.GetExtension).OrderBy(e => e));
            Assert.Empty(Directory.GetFiles(Monitor));
            Assert.True(Ui.WaitFor(() => Suite.PrintedCount() == printed + 1, 30000), "no PDF printed into " + Suite.Printed);
            Assert.Empty(Ui.Shown);
        }

        /// <summary>
        /// Option "2" with a name and date gives Consent-D…; option "2" with an empty name keeps
        /// the source name; option "1" ignores the name. No date and time is added when appending
        /// is "0".
        /// </summary>
        [Theory]
        [InlineData("2", "Consent", "1", @"^Consent-D\d{8}T\d{6}\.pdf$")]
        [InlineData("2", "", "0", @"^Invoice\.pdf$")]
        [InlineData("1", "Consent", "0", @"^Invoice\.pdf$")]
        public void HeadlessNamesTheStoredDocumentAndNeverPrintsWithOption1(string standardNameOption, string standardName, string appendDateAndTime, string pattern)
        {
            int printed = Suite.PrintedCount();
            Start("3", "1", root =>
            {
                root.Element("FileNaming").Element("StandardDocNameOption").Value = standardNameOption;
                root.Element("FileNaming").Element("StandardDocName").Value = standardName;
                root.Element("FileNaming").Element("AppendDateAndTime").Value = appendDateAndTime;
            });
            Drop("Invoice");

            // Stored("") lists every stored file, shown in the message on failure.
            Assert.True(Ui.WaitFor(() => Suite.Stored("").Any(stored => System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileName(stored), pattern)), 20000),
                string.Join(", ", Suite.Stored("")));
            // Three more seconds to let any print arrive before asserting that none did.
            System.Threading.Thread.Sleep(3000);
            Assert.Equal(printed, Suite.PrintedCount());
        }

        [Theory]
        [InlineData("none")]
        [InlineData("stopped")]
        public void HeadlessLeavesTheDocumentWhileTheClientIsBusyOrAway(string state)
        {
            Start("3", "1", "--outcome", "none");
            if (state == "none")
            {
                // "none" keeps the client busy; "stopped" takes it away.
                Suite.MakeBusy("127.0.0.1", _port);
            }
            else
            {
                _device.Stop();
            }
            string pdf = Drop("Invoice");

            // Two polls, during which the document must stay in place.
            System.Threading.Thread.Sleep(6000);

            Assert.True(File.Exists(pdf));
            Assert.Empty(Suite.Stored("Invoice"));
        }

        /// <summary>
        /// Cases: a ~ in the name, a name starting with a dot (reported as hidden), and the
        /// read-only attribute.
        /// </summary>
        [Theory]
        [InlineData("~Invoice", false, "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.")]
        [InlineData(".Invoice", false, "The selected PDF file is hidden. Remove the hidden attributes and try again.")]
        [InlineData("Invoice", true, "The selected PDF file is read-only. Remove the read-only attributes and try again.")]
        public void HeadlessRefusesSpecialFilesWithAMessage(string name, bool readOnly, string message)
        {
            Start("3", "1");
            string pdf = Path.Combine(Monitor, name + ".pdf");
            Pdf.Create(pdf);
            if (readOnly)
            {
                File.SetAttributes(pdf, FileAttributes.ReadOnly);
            }

            Assert.True(Ui.WaitFor(() => Ui.Shown.Contains(message)), string.Join(", ", Ui.Shown));
            Assert.True(File.Exists(pdf));
            // Cleared so that the data folder reset can remove the file.
            File.SetAttributes(pdf, FileAttributes.Normal);
        }
    }
}
