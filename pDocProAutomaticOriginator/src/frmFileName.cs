/*
 * OK has no DialogResult of its own, so its Click handler decides whether the dialog closes.
 * storagePath and _caption must be set before the dialog is shown: the first is used for the
 * existence check and the second for the title and the messages.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace pDocProAutomaticOriginator
{
    /// <summary>
    /// Asks for a new name, without extension, for a document whose name is already taken in
    /// storagePath. It refuses an empty name and a name that exists there too.
    /// </summary>
    public class frmFileName : Form
    {
        /// <summary>Caption of the window and of its messages.</summary>
        public string _caption;

        /// <summary>Folder the document is stored in.</summary>
        public string storagePath;

        private Label lblFileName;
        private TextBox txtFileName;
        private Button btnOK;
        private Button btnCancel;

        public frmFileName()
        {
            InitializeComponent();
        }

        /// <summary>The name accepted with OK; null when the dialog was cancelled.</summary>
        public string fileName { get; private set; }

        private void InitializeComponent()
        {
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(12, 12);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(330, 15);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Enter a new name for the document:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(12, 32);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(330, 20);
            this.txtFileName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(176, 62);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(262, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmFileName
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 97);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmFileName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmFileName_Load(object sender, EventArgs e)
        {
            Text = _caption;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed first, so spaces alone count as empty and the accepted name has
            // no surrounding spaces.
            string name = txtFileName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, "The file name cannot be empty.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (File.Exists(Path.Combine(storagePath, name + ".pdf")))
            {
                // Only a file named with the name plus .pdf in storagePath counts as taken;
                // entering Contract is refused when Contract.pdf exists there.
                MessageBox.Show(this, "A document named " + name + " already exists. Enter another name.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Setting DialogResult closes the modal dialog; fileName is assigned only here, so
                // it stays null after Cancel.
                fileName = name;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
