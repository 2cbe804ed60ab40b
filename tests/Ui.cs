using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pDocPro.Tests
{
    /// <summary>
    /// One UI thread for all tests. Modal dialogs never wait: a timer on that thread answers each
    /// one as soon as it opens, through <see cref="Answer"/>, and records it in <see cref="Shown"/>.
    /// </summary>
    public static class Ui
    {
        private static readonly Control _invoker;
        private static readonly List<string> _shown = new List<string>();

        /// <summary>
        /// Decides a modal dialog: the result to close it with, or null to leave it open. By
        /// default a message box is answered Yes (or OK) and any other dialog is cancelled.
        /// </summary>
        public static Func<Form, string, DialogResult?> Answer;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control invoker = null;
            Thread thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                ready.Set();
                // Application.Exit, which the programs call, ends the loop; the tests go on.
                while (true)
                {
                    Application.Run();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            _invoker = invoker;
            Reset();
        }

        /// <summary>Forgets the dialogs shown so far and restores the default answers.</summary>
        public static void Reset()
        {
            lock (_shown)
            {
                _shown.Clear();
            }
            Answer = (form, text) => form.GetType().Name == "MessageBoxForm" ? Default(form) : DialogResult.Cancel;
        }

        private static DialogResult Default(Form messageBox)
        {
            MessageBoxButtons buttons = (MessageBoxButtons)messageBox.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
            return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
        }

        /// <summary>
        /// Answers a file, folder or colour dialog as a user who picks the value there does. Null
        /// for a file dialog, which closes itself, and for any other dialog.
        /// </summary>
        public static DialogResult? Pick(Form dialog, object value)
        {
            FieldInfo ownerField = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            object owner = ownerField == null ? null : ownerField.GetValue(dialog);
            if (owner is FileDialog)
            {
                // Typed into the file name box and confirmed with the dialog's own button.
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = (string)value;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
                return null;
            }
            else if (owner is FolderBrowserDialog)
            {
                ((FolderBrowserDialog)owner).SelectedPath = (string)value;
            }
            else if (owner is ColorDialog)
            {
                ((ColorDialog)owner).Color = (System.Drawing.Color)value;
            }
            else
            {
                return null;
            }
            return DialogResult.OK;
        }

        /// <summary>The texts of the message boxes (and the titles of other dialogs) answered so far.</summary>
        public static string[] Shown
        {
            get
            {
                lock (_shown)
                {
                    return _shown.ToArray();
                }
            }
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)_invoker.Invoke(work);
        }

        public static void Run(Action work)
        {
            _invoker.Invoke(work);
        }

        /// <summary>Starts work on the UI thread without waiting, for work that opens a modal dialog.</summary>
        public static void Post(Action work)
        {
            _invoker.BeginInvoke(work);
        }

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>A control of a form by its field name.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static readonly HashSet<Form> _pending = new HashSet<Form>();

        private static void AnswerDialogs()
        {
            foreach (Form form in CopyOpenForms())
            {
                if (form.Modal && form.Visible && _pending.Add(form))
                {
                    // A dialog of another thread is answered on its own thread, inside its loop,
                    // without waiting on that thread.
                    if (form.InvokeRequired)
                    {
                        form.BeginInvoke((Action)(() => AnswerDialog(form)));
                    }
                    else
                    {
                        AnswerDialog(form);
                    }
                }
            }
        }

        private static void AnswerDialog(Form form)
        {
            if (form.Visible && form.DialogResult == DialogResult.None)
            {
                FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string text = textField == null ? form.Text : (string)textField.GetValue(form);
                DialogResult? result = Answer(form, text);
                if (result != null)
                {
                    lock (_shown)
                    {
                        _shown.Add(text);
                    }
                    form.DialogResult = result.Value;
                }
            }
            _invoker.BeginInvoke((Action)(() => _pending.Remove(form)));
        }

        private static Form[] CopyOpenForms()
        {
            Form[] forms = new Form[Application.OpenForms.Count];
            for (int i = 0; i < forms.Length; i++)
            {
                forms[i] = Application.OpenForms[i];
            }
            return forms;
        }
    }
}
