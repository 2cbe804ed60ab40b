/*
 * Copies the caller's message, button captions and window caption from four public fields into the
 * controls in the Load handler, so the fields must be set before the dialog is shown. Enter
 * presses Continue and Escape presses Cancel.
 */
using System;
using System.Windows.Forms;

namespace pDocProAdministratorDemo
{
    /// <summary>
    /// Question box with captions set by the caller. Continue closes it with DialogResult.OK and
    /// Cancel with DialogResult.Cancel.
    /// </summary>
    public class frmMessageBox : Form
    {
        public string mMessage;
        public string mContinue;
        public string mCancel;
        public string mCaption;

        private Label lblMessage;
        private Button btnContinue;
        private Button btnCancel;

        public frmMessageBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(336, 40);
            this.lblMessage.TabIndex = 0;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(172, 62);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(85, 25);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(263, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmMessageBox
            // 
            this.AcceptButton = this.btnContinue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 98);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmMessageBox_Load);
            this.ResumeLayout(false);
        }

        private void frmMessageBox_Load(object sender, EventArgs e)
        {
            lblMessage.Text = mMessage;
            btnContinue.Text = mContinue;
            btnCancel.Text = mCancel;
            Text = mCaption;
        }
    }
}
