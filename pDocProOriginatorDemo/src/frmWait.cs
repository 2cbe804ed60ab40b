/*
 * Shows a fixed wait message, always on top and without a control box, so only the caller can
 * close it.
 */
using System.Windows.Forms;

namespace pDocProOriginatorDemo
{
    /// <summary>
    /// Wait window shown while the client list is built; its caller closes it.
    /// </summary>
    public class frmWait : Form
    {
        private Label lblWait;

        public frmWait()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWait.Name = "lblWait";
            this.lblWait.TabIndex = 0;
            this.lblWait.Text = "Please wait while the status of each client is queried.";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmWait
            // 
            this.ClientSize = new System.Drawing.Size(360, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "pDoc Pro App Manual Originator";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
