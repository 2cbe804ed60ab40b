/*
 * Shows _waitCaption over a marquee progress bar in an always-on-top window that has no control
 * box, so the user cannot close it. The caption is copied only on Load, so changing the field
 * afterwards does not update the label.
 */
using System;
using System.Windows.Forms;

namespace pDocProAdministratorDemo
{
    /// <summary>
    /// Wait window shown while clients are searched for or queried. It shows _waitCaption and is
    /// closed by its caller.
    /// </summary>
    public class frmSearchClient : Form
    {
        /// <summary>
        /// Text shown in the window; set before it is shown.
        /// </summary>
        public string _waitCaption;

        private Label lblWaitCaption;
        private ProgressBar prgWait;

        public frmSearchClient()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblWaitCaption = new System.Windows.Forms.Label();
            this.prgWait = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblWaitCaption
            // 
            this.lblWaitCaption.Location = new System.Drawing.Point(12, 15);
            this.lblWaitCaption.Name = "lblWaitCaption";
            this.lblWaitCaption.Size = new System.Drawing.Size(396, 35);
            this.lblWaitCaption.TabIndex = 0;
            this.lblWaitCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgWait
            // 
            this.prgWait.Location = new System.Drawing.Point(12, 55);
            this.prgWait.Name = "prgWait";
            this.prgWait.Size = new System.Drawing.Size(396, 18);
            this.prgWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgWait.TabIndex = 1;
            // 
            // frmSearchClient
            // 
            this.ClientSize = new System.Drawing.Size(420, 88);
            this.ControlBox = false;
            this.Controls.Add(this.prgWait);
            this.Controls.Add(this.lblWaitCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSearchClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "pDoc Pro App Administrator";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSearchClient_Load);
            this.ResumeLayout(false);
        }

        private void frmSearchClient_Load(object sender, EventArgs e)
        {
            lblWaitCaption.Text = _waitCaption;
        }
    }
}
