namespace pDocProOriginatorDemo
{
    partial class frmOriginator1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOriginator1));
            this.btnDocBrowse = new System.Windows.Forms.Button();
            this.lblSelectDoc = new System.Windows.Forms.Label();
            this.lblSelectClient = new System.Windows.Forms.Label();
            this.lvwDocuments = new System.Windows.Forms.ListView();
            this.clnDocument = new System.Windows.Forms.ColumnHeader();
            this.clnClient = new System.Windows.Forms.ColumnHeader();
            this.clnTime = new System.Windows.Forms.ColumnHeader();
            this.clnUsage = new System.Windows.Forms.ColumnHeader();
            this.clnFieldName = new System.Windows.Forms.ColumnHeader();
            this.btnPushDoc = new System.Windows.Forms.Button();
            this.cLvwMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cLvwView = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwStore = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwResend = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDocumentsBeingSigned = new System.Windows.Forms.Label();
            this.lstDocuments = new System.Windows.Forms.ListBox();
            this.chkboxSelectAll = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lstClients = new System.Windows.Forms.ListView();
            this.clnClients = new System.Windows.Forms.ColumnHeader();
            this.btnTerminateSession = new System.Windows.Forms.Button();
            this.PingTime = new System.Windows.Forms.Timer(this.components);
            this.grpFieldRequired = new System.Windows.Forms.GroupBox();
            this.lblRoomNumMaxLimit = new System.Windows.Forms.Label();
            this.lblLastNameMaxLimit = new System.Windows.Forms.Label();
            this.lblFirstNameMaxLimit = new System.Windows.Forms.Label();
            this.txtRoomNumber = new System.Windows.Forms.TextBox();
            this.lblRoomNumber = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtAddDocName = new System.Windows.Forms.TextBox();
            this.lblTextMaxLength = new System.Windows.Forms.Label();
            this.lblTextAddDocName = new System.Windows.Forms.Label();
            this.grpClientUsage = new System.Windows.Forms.GroupBox();
            this.rdoAnnotating = new System.Windows.Forms.RadioButton();
            this.rdoSigning = new System.Windows.Forms.RadioButton();
            this.lblAutoClientStatus = new System.Windows.Forms.Label();
            this.cLvwMenu.SuspendLayout();
            this.grpFieldRequired.SuspendLayout();
            this.grpClientUsage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDocBrowse
            // 
            this.btnDocBrowse.Location = new System.Drawing.Point(571, 35);
            this.btnDocBrowse.Name = "btnDocBrowse";
            this.btnDocBrowse.Size = new System.Drawing.Size(87, 24);
            this.btnDocBrowse.TabIndex = 12;
            this.btnDocBrowse.Text = "Browse";
            this.btnDocBrowse.UseVisualStyleBackColor = true;
            this.btnDocBrowse.Click += new System.EventHandler(this.btnDocBrowse_Click);
            // 
            // lblSelectDoc
            // 
            this.lblSelectDoc.AutoSize = true;
            this.lblSelectDoc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectDoc.Location = new System.Drawing.Point(11, 14);
            this.lblSelectDoc.Name = "lblSelectDoc";
            this.lblSelectDoc.Size = new System.Drawing.Size(103, 13);
            this.lblSelectDoc.TabIndex = 11;
            this.lblSelectDoc.Text = "Select Document";
            // 
            // lblSelectClient
            // 
            this.lblSelectClient.AutoSize = true;
            this.lblSelectClient.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectClient.Location = new System.Drawing.Point(11, 276);
            this.lblSelectClient.Name = "lblSelectClient";
            this.lblSelectClient.Size = new System.Drawing.Size(118, 13);
            this.lblSelectClient.TabIndex = 14;
            this.lblSelectClient.Text = "Select Client Device";
            // 
            // lvwDocuments
            // 
            this.lvwDocuments.CheckBoxes = true;
            this.lvwDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnDocument,
            this.clnClient,
            this.clnTime,
            this.clnUsage,
            this.clnFieldName});
            this.lvwDocuments.FullRowSelect = true;
            this.lvwDocuments.GridLines = true;
            this.lvwDocuments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwDocuments.Location = new System.Drawing.Point(11, 524);
            this.lvwDocuments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lvwDocuments.MultiSelect = false;
            this.lvwDocuments.Name = "lvwDocuments";
            this.lvwDocuments.Size = new System.Drawing.Size(730, 183);
            this.lvwDocuments.TabIndex = 23;
            this.lvwDocuments.UseCompatibleStateImageBehavior = false;
            this.lvwDocuments.View = System.Windows.Forms.View.Details;
            this.lvwDocuments.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDocuments_ItemChecked);
            // 
            // clnDocument
            // 
            this.clnDocument.Text = "     Document";
            this.clnDocument.Width = 212;
            // 
            // clnClient
            // 
            this.clnClient.Text = "Client";
            this.clnClient.Width = 213;
            // 
            // clnTime
            // 
            this.clnTime.Text = "Time";
            this.clnTime.Width = 118;
            // 
            // clnUsage
            // 
            this.clnUsage.Text = "Usage";
            this.clnUsage.Width = 70;
            // 
            // clnFieldName
            // 
            this.clnFieldName.Text = "Original File Name";
            this.clnFieldName.Width = 111;
            // 
            // btnPushDoc
            // 
            this.btnPushDoc.Location = new System.Drawing.Point(51, 440);
            this.btnPushDoc.Name = "btnPushDoc";
            this.btnPushDoc.Size = new System.Drawing.Size(150, 24);
            this.btnPushDoc.TabIndex = 19;
            this.btnPushDoc.Text = "Push Document to Client";
            this.btnPushDoc.UseVisualStyleBackColor = true;
            this.btnPushDoc.Click += new System.EventHandler(this.btnPushDoc_Click);
            // 
            // cLvwMenu
            // 
            this.cLvwMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cLvwView,
            this.cLvwStore,
            this.cLvwResend,
            this.cLvwDelete});
            this.cLvwMenu.Name = "cLvwMenu";
            this.cLvwMenu.Size = new System.Drawing.Size(113, 92);
            // 
            // cLvwView
            // 
            this.cLvwView.Name = "cLvwView";
            this.cLvwView.Size = new System.Drawing.Size(112, 22);
            this.cLvwView.Text = "View";
            // 
            // cLvwStore
            // 
            this.cLvwStore.Name = "cLvwStore";
            this.cLvwStore.Size = new System.Drawing.Size(112, 22);
            this.cLvwStore.Text = "Store";
            // 
            // cLvwResend
            // 
            this.cLvwResend.Name = "cLvwResend";
            this.cLvwResend.Size = new System.Drawing.Size(112, 22);
            this.cLvwResend.Text = "Resend";
            // 
            // cLvwDelete
            // 
            this.cLvwDelete.Name = "cLvwDelete";
            this.cLvwDelete.Size = new System.Drawing.Size(112, 22);
            this.cLvwDelete.Text = "Delete";
            // 
            // lblDocumentsBeingSigned
            // 
            this.lblDocumentsBeingSigned.AutoSize = true;
            this.lblDocumentsBeingSigned.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumentsBeingSigned.Location = new System.Drawing.Point(11, 477);
            this.lblDocumentsBeingSigned.Name = "lblDocumentsBeingSigned";
            this.lblDocumentsBeingSigned.Size = new System.Drawing.Size(115, 13);
            this.lblDocumentsBeingSigned.TabIndex = 14;
            this.lblDocumentsBeingSigned.Text = "Documents History";
            // 
            // lstDocuments
            // 
            this.lstDocuments.FormattingEnabled = true;
            this.lstDocuments.HorizontalScrollbar = true;
            this.lstDocuments.Location = new System.Drawing.Point(11, 35);
            this.lstDocuments.Name = "lstDocuments";
            this.lstDocuments.Size = new System.Drawing.Size(554, 95);
            this.lstDocuments.TabIndex = 17;
            // 
            // chkboxSelectAll
            // 
            this.chkboxSelectAll.AutoSize = true;
            this.chkboxSelectAll.Location = new System.Drawing.Point(11, 497);
            this.chkboxSelectAll.Name = "chkboxSelectAll";
            this.chkboxSelectAll.Size = new System.Drawing.Size(68, 17);
            this.chkboxSelectAll.TabIndex = 21;
            this.chkboxSelectAll.Text = "Select all";
            this.chkboxSelectAll.UseVisualStyleBackColor = true;
            this.chkboxSelectAll.Click += new System.EventHandler(this.chkboxSelectAll_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(571, 488);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(93, 26);
            this.btnConfirm.TabIndex = 22;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lstClients
            // 
            this.lstClients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnClients});
            this.lstClients.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstClients.HideSelection = false;
            this.lstClients.ImeMode = System.Windows.Forms.ImeMode.On;
            this.lstClients.Location = new System.Drawing.Point(11, 297);
            this.lstClients.MultiSelect = false;
            this.lstClients.Name = "lstClients";
            this.lstClients.Size = new System.Drawing.Size(559, 114);
            this.lstClients.TabIndex = 18;
            this.lstClients.UseCompatibleStateImageBehavior = false;
            this.lstClients.View = System.Windows.Forms.View.Details;
            this.lstClients.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstClients_MouseClick);
            // 
            // clnClients
            // 
            this.clnClients.Width = 555;
            // 
            // btnTerminateSession
            // 
            this.btnTerminateSession.Location = new System.Drawing.Point(220, 440);
            this.btnTerminateSession.Name = "btnTerminateSession";
            this.btnTerminateSession.Size = new System.Drawing.Size(176, 24);
            this.btnTerminateSession.TabIndex = 20;
            this.btnTerminateSession.Text = "Terminate Client Session";
            this.btnTerminateSession.UseVisualStyleBackColor = true;
            this.btnTerminateSession.Click += new System.EventHandler(this.btnTerminateSession_Click);
            // 
            // PingTime
            // 
            this.PingTime.Interval = 1000;
            this.PingTime.Tick += new System.EventHandler(this.PingTime_Tick);
            // 
            // grpFieldRequired
            // 
            this.grpFieldRequired.Controls.Add(this.lblRoomNumMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblLastNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblFirstNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.txtRoomNumber);
            this.grpFieldRequired.Controls.Add(this.lblRoomNumber);
            this.grpFieldRequired.Controls.Add(this.txtLastName);
            this.grpFieldRequired.Controls.Add(this.lblLastName);
            this.grpFieldRequired.Controls.Add(this.txtFirstName);
            this.grpFieldRequired.Controls.Add(this.lblFirstName);
            this.grpFieldRequired.Location = new System.Drawing.Point(11, 136);
            this.grpFieldRequired.Name = "grpFieldRequired";
            this.grpFieldRequired.Size = new System.Drawing.Size(674, 130);
            this.grpFieldRequired.TabIndex = 28;
            this.grpFieldRequired.TabStop = false;
            this.grpFieldRequired.Text = "Fields Required";
            // 
            // lblRoomNumMaxLimit
            // 
            this.lblRoomNumMaxLimit.AutoSize = true;
            this.lblRoomNumMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomNumMaxLimit.Location = new System.Drawing.Point(572, 98);
            this.lblRoomNumMaxLimit.Name = "lblRoomNumMaxLimit";
            this.lblRoomNumMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblRoomNumMaxLimit.TabIndex = 8;
            this.lblRoomNumMaxLimit.Text = "(max 50)";
            // 
            // lblLastNameMaxLimit
            // 
            this.lblLastNameMaxLimit.AutoSize = true;
            this.lblLastNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastNameMaxLimit.Location = new System.Drawing.Point(572, 62);
            this.lblLastNameMaxLimit.Name = "lblLastNameMaxLimit";
            this.lblLastNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblLastNameMaxLimit.TabIndex = 7;
            this.lblLastNameMaxLimit.Text = "(max 50)";
            // 
            // lblFirstNameMaxLimit
            // 
            this.lblFirstNameMaxLimit.AutoSize = true;
            this.lblFirstNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstNameMaxLimit.Location = new System.Drawing.Point(572, 26);
            this.lblFirstNameMaxLimit.Name = "lblFirstNameMaxLimit";
            this.lblFirstNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblFirstNameMaxLimit.TabIndex = 6;
            this.lblFirstNameMaxLimit.Text = "(max 50)";
            // 
            // txtRoomNumber
            // 
            this.txtRoomNumber.Location = new System.Drawing.Point(131, 95);
            this.txtRoomNumber.MaxLength = 50;
            this.txtRoomNumber.Name = "txtRoomNumber";
            this.txtRoomNumber.Size = new System.Drawing.Size(428, 21);
            this.txtRoomNumber.TabIndex = 3;
            this.txtRoomNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoomNumber_KeyPress);
            // 
            // lblRoomNumber
            // 
            this.lblRoomNumber.Location = new System.Drawing.Point(8, 99);
            this.lblRoomNumber.Name = "lblRoomNumber";
            this.lblRoomNumber.Size = new System.Drawing.Size(120, 13);
            this.lblRoomNumber.TabIndex = 4;
            this.lblRoomNumber.Text = "Room Number:";
            this.lblRoomNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(131, 58);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(428, 21);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(8, 62);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(120, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(131, 22);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(428, 21);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(8, 26);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(120, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddDocName
            // 
            this.txtAddDocName.Location = new System.Drawing.Point(206, 273);
            this.txtAddDocName.Name = "txtAddDocName";
            this.txtAddDocName.Size = new System.Drawing.Size(364, 21);
            this.txtAddDocName.TabIndex = 33;
            this.txtAddDocName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddDocName_KeyPress);
            // 
            // lblTextMaxLength
            // 
            this.lblTextMaxLength.AutoSize = true;
            this.lblTextMaxLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextMaxLength.Location = new System.Drawing.Point(576, 279);
            this.lblTextMaxLength.Name = "lblTextMaxLength";
            this.lblTextMaxLength.Size = new System.Drawing.Size(59, 13);
            this.lblTextMaxLength.TabIndex = 34;
            this.lblTextMaxLength.Text = "(max 10)";
            // 
            // lblTextAddDocName
            // 
            this.lblTextAddDocName.AutoSize = true;
            this.lblTextAddDocName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextAddDocName.Location = new System.Drawing.Point(11, 276);
            this.lblTextAddDocName.Name = "lblTextAddDocName";
            this.lblTextAddDocName.Size = new System.Drawing.Size(187, 13);
            this.lblTextAddDocName.TabIndex = 32;
            this.lblTextAddDocName.Text = "Text to Add to Document Name:";
            // 
            // grpClientUsage
            // 
            this.grpClientUsage.Controls.Add(this.rdoAnnotating);
            this.grpClientUsage.Controls.Add(this.rdoSigning);
            this.grpClientUsage.Location = new System.Drawing.Point(586, 297);
            this.grpClientUsage.Name = "grpClientUsage";
            this.grpClientUsage.Size = new System.Drawing.Size(99, 114);
            this.grpClientUsage.TabIndex = 44;
            this.grpClientUsage.TabStop = false;
            this.grpClientUsage.Text = "Client Usage";
            // 
            // rdoAnnotating
            // 
            this.rdoAnnotating.AutoSize = true;
            this.rdoAnnotating.Location = new System.Drawing.Point(13, 64);
            this.rdoAnnotating.Name = "rdoAnnotating";
            this.rdoAnnotating.Size = new System.Drawing.Size(78, 17);
            this.rdoAnnotating.TabIndex = 1;
            this.rdoAnnotating.TabStop = true;
            this.rdoAnnotating.Text = "Annotating";
            this.rdoAnnotating.UseVisualStyleBackColor = true;
            // 
            // rdoSigning
            // 
            this.rdoSigning.AutoSize = true;
            this.rdoSigning.Location = new System.Drawing.Point(13, 29);
            this.rdoSigning.Name = "rdoSigning";
            this.rdoSigning.Size = new System.Drawing.Size(59, 17);
            this.rdoSigning.TabIndex = 0;
            this.rdoSigning.TabStop = true;
            this.rdoSigning.Text = "Signing";
            this.rdoSigning.UseVisualStyleBackColor = true;
            // 
            // lblAutoClientStatus
            // 
            this.lblAutoClientStatus.AutoSize = true;
            this.lblAutoClientStatus.Location = new System.Drawing.Point(11, 416);
            this.lblAutoClientStatus.Name = "lblAutoClientStatus";
            this.lblAutoClientStatus.Size = new System.Drawing.Size(241, 13);
            this.lblAutoClientStatus.TabIndex = 45;
            this.lblAutoClientStatus.Text = "* Client associated with the Automatic Originator";
            // 
            // frmOriginator1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 720);
            this.Controls.Add(this.lblAutoClientStatus);
            this.Controls.Add(this.txtAddDocName);
            this.Controls.Add(this.grpFieldRequired);
            this.Controls.Add(this.lblTextAddDocName);
            this.Controls.Add(this.lblTextMaxLength);
            this.Controls.Add(this.grpClientUsage);
            this.Controls.Add(this.btnTerminateSession);
            this.Controls.Add(this.lstClients);
            this.Controls.Add(this.lstDocuments);
            this.Controls.Add(this.chkboxSelectAll);
            this.Controls.Add(this.btnPushDoc);
            this.Controls.Add(this.lblSelectClient);
            this.Controls.Add(this.lblDocumentsBeingSigned);
            this.Controls.Add(this.lblSelectDoc);
            this.Controls.Add(this.btnDocBrowse);
            this.Controls.Add(this.lvwDocuments);
            this.Controls.Add(this.btnConfirm);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmOriginator1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "pDoc Pro Originator Demo #1";
            this.Load += new System.EventHandler(this.frmOriginator_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOriginator_FormClosing);
            this.cLvwMenu.ResumeLayout(false);
            this.grpFieldRequired.ResumeLayout(false);
            this.grpFieldRequired.PerformLayout();
            this.grpClientUsage.ResumeLayout(false);
            this.grpClientUsage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnDocBrowse;
        private System.Windows.Forms.Label lblSelectDoc;
        private System.Windows.Forms.Label lblSelectClient;
        private System.Windows.Forms.ListView lvwDocuments;
        private System.Windows.Forms.ColumnHeader clnDocument;
        private System.Windows.Forms.ColumnHeader clnClient;
        private System.Windows.Forms.ColumnHeader clnTime;
        private System.Windows.Forms.Button btnPushDoc;
        private System.Windows.Forms.ContextMenuStrip cLvwMenu;
        private System.Windows.Forms.ToolStripMenuItem cLvwView;
        private System.Windows.Forms.ToolStripMenuItem cLvwStore;
        private System.Windows.Forms.ToolStripMenuItem cLvwResend;
        private System.Windows.Forms.ToolStripMenuItem cLvwDelete;
        private System.Windows.Forms.Label lblDocumentsBeingSigned;
        private System.Windows.Forms.ListBox lstDocuments;
        private System.Windows.Forms.CheckBox chkboxSelectAll;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.ListView lstClients;
        private System.Windows.Forms.ColumnHeader clnClients;
        private System.Windows.Forms.Button btnTerminateSession;
        private System.Windows.Forms.Timer PingTime;
        private System.Windows.Forms.GroupBox grpFieldRequired;
        private System.Windows.Forms.Label lblRoomNumMaxLimit;
        private System.Windows.Forms.Label lblLastNameMaxLimit;
        private System.Windows.Forms.Label lblFirstNameMaxLimit;
        private System.Windows.Forms.TextBox txtRoomNumber;
        private System.Windows.Forms.Label lblRoomNumber;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtAddDocName;
        private System.Windows.Forms.Label lblTextMaxLength;
        private System.Windows.Forms.Label lblTextAddDocName;
        private System.Windows.Forms.ColumnHeader clnUsage;
        private System.Windows.Forms.ColumnHeader clnFieldName;
        private System.Windows.Forms.GroupBox grpClientUsage;
        private System.Windows.Forms.RadioButton rdoAnnotating;
        private System.Windows.Forms.RadioButton rdoSigning;
        private System.Windows.Forms.Label lblAutoClientStatus;
    }
}
