/*
 * Lets the user pick a page range with two spin boxes whose minimum is 1 and whose upper limit
 * comes from PageCount. The caller must set PageCount before showing the window. The window opens
 * at a manually set position, and _caption becomes its title on Load.
 */
using System;
using System.Windows.Forms;

namespace pDocProAutomaticOriginator
{
    /// <summary>
    /// Asks for the range of pages to print, within 1 to PageCount. OK closes it with
    /// DialogResult.OK and the range in FromPage and ToPage.
    /// </summary>
    public class PrintForm : Form
    {
        /// <summary>Caption of the window.</summary>
        public string _caption;

        private Label lblFromPage;
        private NumericUpDown numFromPage;
        private Label lblToPage;
        private NumericUpDown numToPage;
        private Label lblPageCount;
        private Button btnPrint;
        private Button btnCancel;

        public PrintForm()
        {
            InitializeComponent();
        }

        /// <summary>Number of pages of the document; the range starts as all of them.</summary>
        public int PageCount
        {
            set
            {
                numFromPage.Maximum = value;
                numToPage.Maximum = value;
                // Maximum is raised first because assigning a Value above the current Maximum
                // throws ArgumentOutOfRangeException.
                numToPage.Value = value;
                lblPageCount.Text = "of " + value;
            }
        }

        public int FromPage
        {
            // Min here and Max in ToPage make a reversed entry usable: From 5 and To 2 give
            // FromPage 2 and ToPage 5.
            get { return (int)Math.Min(numFromPage.Value, numToPage.Value); }
        }

        public int ToPage
        {
            get { return (int)Math.Max(numFromPage.Value, numToPage.Value); }
        }

        private void InitializeComponent()
        {
            this.lblFromPage = new System.Windows.Forms.Label();
            this.numFromPage = new System.Windows.Forms.NumericUpDown();
            this.lblToPage = new System.Windows.Forms.Label();
            this.numToPage = new System.Windows.Forms.NumericUpDown();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numFromPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToPage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFromPage
            // 
            this.lblFromPage.Location = new System.Drawing.Point(12, 17);
            this.lblFromPage.Name = "lblFromPage";
            this.lblFromPage.Size = new System.Drawing.Size(80, 15);
            this.lblFromPage.TabIndex = 0;
            this.lblFromPage.Text = "Print pages";
            // 
            // numFromPage
            // 
            this.numFromPage.Location = new System.Drawing.Point(95, 14);
            this.numFromPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFromPage.Name = "numFromPage";
            this.numFromPage.Size = new System.Drawing.Size(55, 20);
            this.numFromPage.TabIndex = 1;
            this.numFromPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblToPage
            // 
            this.lblToPage.Location = new System.Drawing.Point(155, 17);
            this.lblToPage.Name = "lblToPage";
            this.lblToPage.Size = new System.Drawing.Size(20, 15);
            this.lblToPage.TabIndex = 2;
            this.lblToPage.Text = "to";
            // 
            // numToPage
            // 
            this.numToPage.Location = new System.Drawing.Point(180, 14);
            this.numToPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numToPage.Name = "numToPage";
            this.numToPage.Size = new System.Drawing.Size(55, 20);
            this.numToPage.TabIndex = 3;
            this.numToPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblPageCount
            // 
            this.lblPageCount.Location = new System.Drawing.Point(240, 17);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(60, 15);
            this.lblPageCount.TabIndex = 4;
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(136, 48);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 25);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PrintForm
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 85);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblPageCount);
            this.Controls.Add(this.numToPage);
            this.Controls.Add(this.lblToPage);
            this.Controls.Add(this.numFromPage);
            this.Controls.Add(this.lblFromPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Print";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PrintForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numFromPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToPage)).EndInit();
            this.ResumeLayout(false);
        }

        private void PrintForm_Load(object sender, EventArgs e)
        {
            Text = _caption;
        }
    }
}
