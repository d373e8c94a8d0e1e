namespace RalnoVel.TelriRex.AutoCAD {
    public class FormDrawingFieldsToCopy : Dravidor.Windows.Base.FormBaseDialog {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool m_allFieldsChanging = false;

        protected FormDrawingFieldsToCopy() {
            InitializeComponent();
        }

        public FormDrawingFieldsToCopy(string number, string categoryOrEmptyString, string drawingTypeName, string title1, string title2, string title3, string title4, string folder, int sheetNumber, int sheetTotal, string classification, string client, string comment, string description, string identifier, string label, string multilineText, string remark, string subject, string workflowStatus, bool drawingTypeEnabled, bool followLastDrawingNumber) : this() {
            lblInstruction.Text = string.Format(lblInstruction.Text, number);
            lblCategory.Text = categoryOrEmptyString;
            lblDrawingType.Text = drawingTypeName;

            lblTitle1.Text = title1;
            lblTitle2.Text = title2;
            lblTitle3.Text = title3;
            lblTitle4.Text = title4;

            lblFolder.Text = folder;

            if(sheetNumber > 0 && sheetNumber < sheetTotal) {
                pnlSheet.Visible = true;
                lblSheetNumber.Text = sheetNumber.ToString() + " (" + StringsCta.NextNumber.ToLower() + ")";
                lblSheetTotal.Text = sheetTotal.ToString();
            }
            lblClassification.Text = classification;
            lblClient.Text = client;
            lblComment.Text = comment;
            lblDescription.Text = description;
            lblIdentifier.Text = identifier;
            lblLabel.Text = label;
            lblMultilineText.Text = multilineText;
            lblRemark.Text = remark;
            lblSubject.Text = subject;
            lblWorkflowStatus.Text = workflowStatus;

            chkDrawingType.Enabled = drawingTypeEnabled;

            chkFollowLastDrawingNumber.Checked = followLastDrawingNumber;
        }

        public bool CopyCategory {
            get {
                return chkCategory.Checked;
            }
        }

        public bool CopyDrawingType {
            get {
                return chkDrawingType.Checked;
            }
        }

        public bool CopyTitle1 {
            get {
                return chkTitle1.Checked;
            }
        }

        public bool CopyTitle2 {
            get {
                return chkTitle2.Checked;
            }
        }

        public bool CopyTitle3 {
            get {
                return chkTitle3.Checked;
            }
        }

        public bool CopyTitle4 {
            get {
                return chkTitle4.Checked;
            }
        }

        public bool CopyFolder {
            get {
                return chkFolder.Checked;
            }
        }

        public bool CopySheetNumber {
            get {
                return chkSheetNumber.Checked;
            }
        }

        public bool CopySheetTotal {
            get {
                return chkSheetTotal.Checked;
            }
        }

        public bool CopyClassification {
            get {
                return chkClassification.Checked;
            }
        }

        public bool CopyClient {
            get {
                return chkClient.Checked;
            }
        }

        public bool CopyComment {
            get {
                return chkComment.Checked;
            }
        }

        public bool CopyDescription {
            get {
                return chkDescription.Checked;
            }
        }

        public bool CopyIdentifier {
            get {
                return chkIdentifier.Checked;
            }
        }

        public bool CopyLabel {
            get {
                return chkLabel.Checked;
            }
        }

        public bool CopyMultilineText {
            get {
                return chkMultilineText.Checked;
            }
        }

        public bool CopyRemark {
            get {
                return chkRemark.Checked;
            }
        }

        public bool CopySubject {
            get {
                return chkSubject.Checked;
            }
        }

        public bool CopyWorkflowStatus {
            get {
                return chkWorkflowStatus.Checked;
            }
        }

        private void OnAllFieldsCheckedChanged(object sender, System.EventArgs e) {
            if(m_allFieldsChanging) return;
            if(chkAllFields.CheckState == System.Windows.Forms.CheckState.Indeterminate) return;

            bool value = chkAllFields.Checked;

            chkCategory.Checked = value;
            chkTitle1.Checked = value;
            chkTitle2.Checked = value;
            chkTitle3.Checked = value;
            chkTitle4.Checked = value;
            chkFolder.Checked = value;
            chkSheetNumber.Checked = value;
            chkSheetTotal.Checked = value;
            chkClassification.Checked = value;
            chkClient.Checked = value;
            chkComment.Checked = value;
            chkDescription.Checked = value;
            chkIdentifier.Checked = value;
            chkLabel.Checked = value;
            chkMultilineText.Checked = value;
            chkRemark.Checked = value;
            chkSubject.Checked = value;
            chkWorkflowStatus.Checked = value;

            if(chkDrawingType.Enabled) chkDrawingType.Checked = value;
        }

        private void OnFieldCheckedChanged(object sender, System.EventArgs e) {
            m_allFieldsChanging = true;
            chkAllFields.CheckState = GetAllFieldsCheckState();
            m_allFieldsChanging = false;
        }

        private System.Windows.Forms.CheckState GetAllFieldsCheckState() {
            if(chkCategory.Checked && chkDrawingType.Checked && chkTitle1.Checked && chkTitle2.Checked && chkTitle3.Checked && chkTitle4.Checked && chkFolder.Checked && (chkSheetNumber.Checked || !pnlSheet.Visible) && (chkSheetTotal.Checked || !pnlSheet.Visible) && chkClassification.Checked && chkClient.Checked && chkComment.Checked && chkDescription.Checked && chkIdentifier.Checked && chkLabel.Checked && chkMultilineText.Checked && chkRemark.Checked && chkSubject.Checked && chkWorkflowStatus.Checked) return System.Windows.Forms.CheckState.Checked;
            else if(!chkCategory.Checked && !chkTitle1.Checked && !chkTitle2.Checked && !chkTitle3.Checked && !chkTitle4.Checked && !chkFolder.Checked && (!chkDrawingType.Checked || !chkDrawingType.Enabled) && (!chkSheetNumber.Checked || !pnlSheet.Visible) && (!chkSheetTotal.Checked || !pnlSheet.Visible) && !chkClassification.Checked && !chkClient.Checked && !chkComment.Checked && !chkDescription.Checked && !chkIdentifier.Checked && !chkLabel.Checked && !chkMultilineText.Checked && !chkRemark.Checked && !chkSubject.Checked && !chkWorkflowStatus.Checked) return System.Windows.Forms.CheckState.Unchecked;
            else return System.Windows.Forms.CheckState.Indeterminate;
        }

        public bool FollowLastDrawingNumber {
            get {
                return chkFollowLastDrawingNumber.Checked;
            }
            set {
                chkFollowLastDrawingNumber.Checked = value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.chkDrawingType = new System.Windows.Forms.ChkCheckBox();
            this.lblDrawingType = new System.Windows.Forms.LblLabel();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.chkCategory = new System.Windows.Forms.ChkCheckBox();
            this.lblTitle1 = new System.Windows.Forms.LblLabel();
            this.chkTitle1 = new System.Windows.Forms.ChkCheckBox();
            this.lblTitle2 = new System.Windows.Forms.LblLabel();
            this.chkTitle2 = new System.Windows.Forms.ChkCheckBox();
            this.lblTitle3 = new System.Windows.Forms.LblLabel();
            this.chkTitle3 = new System.Windows.Forms.ChkCheckBox();
            this.lblTitle4 = new System.Windows.Forms.LblLabel();
            this.chkTitle4 = new System.Windows.Forms.ChkCheckBox();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.chkFolder = new System.Windows.Forms.ChkCheckBox();
            this.pnlWindow = new System.Windows.Forms.Panel();
            this.chkFollowLastDrawingNumber = new System.Windows.Forms.ChkCheckBox();
            this.lblLine1 = new System.Windows.Forms.LblLine();
            this.pnlCustomProperties = new System.Windows.Forms.Panel();
            this.chkClassification = new System.Windows.Forms.ChkCheckBox();
            this.lblClassification = new System.Windows.Forms.LblLabel();
            this.chkClient = new System.Windows.Forms.ChkCheckBox();
            this.lblWorkflowStatus = new System.Windows.Forms.LblLabel();
            this.lblClient = new System.Windows.Forms.LblLabel();
            this.chkWorkflowStatus = new System.Windows.Forms.ChkCheckBox();
            this.chkComment = new System.Windows.Forms.ChkCheckBox();
            this.lblSubject = new System.Windows.Forms.LblLabel();
            this.lblComment = new System.Windows.Forms.LblLabel();
            this.chkSubject = new System.Windows.Forms.ChkCheckBox();
            this.chkDescription = new System.Windows.Forms.ChkCheckBox();
            this.lblRemark = new System.Windows.Forms.LblLabel();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.chkRemark = new System.Windows.Forms.ChkCheckBox();
            this.chkIdentifier = new System.Windows.Forms.ChkCheckBox();
            this.lblMultilineText = new System.Windows.Forms.LblLabel();
            this.lblIdentifier = new System.Windows.Forms.LblLabel();
            this.chkMultilineText = new System.Windows.Forms.ChkCheckBox();
            this.chkLabel = new System.Windows.Forms.ChkCheckBox();
            this.lblLabel = new System.Windows.Forms.LblLabel();
            this.pnlSheet = new System.Windows.Forms.Panel();
            this.chkSheetNumber = new System.Windows.Forms.ChkCheckBox();
            this.lblSheetNumber = new System.Windows.Forms.LblLabel();
            this.chkSheetTotal = new System.Windows.Forms.ChkCheckBox();
            this.lblSheetTotal = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblInstruction = new System.Windows.Forms.LblHeadingMed();
            this.chkAllFields = new System.Windows.Forms.ChkCheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlWindow.SuspendLayout();
            this.pnlCustomProperties.SuspendLayout();
            this.pnlSheet.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlWindow);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlMain.Size = new System.Drawing.Size(624, 643);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 643);
            // 
            // chkDrawingType
            // 
            this.chkDrawingType.AutoSize = true;
            this.chkDrawingType.Checked = true;
            this.chkDrawingType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDrawingType.Location = new System.Drawing.Point(12, 119);
            this.chkDrawingType.Name = "chkDrawingType";
            this.chkDrawingType.Size = new System.Drawing.Size(99, 19);
            this.chkDrawingType.TabIndex = 4;
            this.chkDrawingType.Text = "Drawing type:";
            this.chkDrawingType.UseVisualStyleBackColor = true;
            this.chkDrawingType.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblDrawingType
            // 
            this.lblDrawingType.AutoSize = true;
            this.lblDrawingType.BackColor = System.Drawing.SystemColors.Window;
            this.lblDrawingType.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDrawingType.Location = new System.Drawing.Point(150, 120);
            this.lblDrawingType.Name = "lblDrawingType";
            this.lblDrawingType.Size = new System.Drawing.Size(44, 15);
            this.lblDrawingType.TabIndex = 5;
            this.lblDrawingType.Text = "(None)";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.BackColor = System.Drawing.SystemColors.Window;
            this.lblCategory.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCategory.Location = new System.Drawing.Point(150, 95);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(44, 15);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.Text = "(None)";
            // 
            // chkCategory
            // 
            this.chkCategory.AutoSize = true;
            this.chkCategory.Checked = true;
            this.chkCategory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCategory.Location = new System.Drawing.Point(12, 94);
            this.chkCategory.Name = "chkCategory";
            this.chkCategory.Size = new System.Drawing.Size(77, 19);
            this.chkCategory.TabIndex = 2;
            this.chkCategory.Text = "Category:";
            this.chkCategory.UseVisualStyleBackColor = true;
            this.chkCategory.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblTitle1.Location = new System.Drawing.Point(150, 145);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(44, 15);
            this.lblTitle1.TabIndex = 7;
            this.lblTitle1.Text = "(None)";
            // 
            // chkTitle1
            // 
            this.chkTitle1.AutoSize = true;
            this.chkTitle1.Checked = true;
            this.chkTitle1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTitle1.Location = new System.Drawing.Point(12, 144);
            this.chkTitle1.Name = "chkTitle1";
            this.chkTitle1.Size = new System.Drawing.Size(61, 19);
            this.chkTitle1.TabIndex = 6;
            this.chkTitle1.Text = "Title 1:";
            this.chkTitle1.UseVisualStyleBackColor = true;
            this.chkTitle1.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblTitle2.Location = new System.Drawing.Point(150, 170);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(44, 15);
            this.lblTitle2.TabIndex = 9;
            this.lblTitle2.Text = "(None)";
            // 
            // chkTitle2
            // 
            this.chkTitle2.AutoSize = true;
            this.chkTitle2.Checked = true;
            this.chkTitle2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTitle2.Location = new System.Drawing.Point(12, 169);
            this.chkTitle2.Name = "chkTitle2";
            this.chkTitle2.Size = new System.Drawing.Size(61, 19);
            this.chkTitle2.TabIndex = 8;
            this.chkTitle2.Text = "Title 2:";
            this.chkTitle2.UseVisualStyleBackColor = true;
            this.chkTitle2.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblTitle3.Location = new System.Drawing.Point(150, 195);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(44, 15);
            this.lblTitle3.TabIndex = 11;
            this.lblTitle3.Text = "(None)";
            // 
            // chkTitle3
            // 
            this.chkTitle3.AutoSize = true;
            this.chkTitle3.Checked = true;
            this.chkTitle3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTitle3.Location = new System.Drawing.Point(12, 194);
            this.chkTitle3.Name = "chkTitle3";
            this.chkTitle3.Size = new System.Drawing.Size(61, 19);
            this.chkTitle3.TabIndex = 10;
            this.chkTitle3.Text = "Title 3:";
            this.chkTitle3.UseVisualStyleBackColor = true;
            this.chkTitle3.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblTitle4
            // 
            this.lblTitle4.AutoSize = true;
            this.lblTitle4.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblTitle4.Location = new System.Drawing.Point(150, 220);
            this.lblTitle4.Name = "lblTitle4";
            this.lblTitle4.Size = new System.Drawing.Size(44, 15);
            this.lblTitle4.TabIndex = 13;
            this.lblTitle4.Text = "(None)";
            // 
            // chkTitle4
            // 
            this.chkTitle4.AutoSize = true;
            this.chkTitle4.Checked = true;
            this.chkTitle4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTitle4.Location = new System.Drawing.Point(12, 219);
            this.chkTitle4.Name = "chkTitle4";
            this.chkTitle4.Size = new System.Drawing.Size(61, 19);
            this.chkTitle4.TabIndex = 12;
            this.chkTitle4.Text = "Title 4:";
            this.chkTitle4.UseVisualStyleBackColor = true;
            this.chkTitle4.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblFolder
            // 
            this.lblFolder.BackColor = System.Drawing.SystemColors.Window;
            this.lblFolder.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblFolder.Location = new System.Drawing.Point(150, 245);
            this.lblFolder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(400, 39);
            this.lblFolder.TabIndex = 15;
            this.lblFolder.Text = "(None)";
            // 
            // chkFolder
            // 
            this.chkFolder.AutoSize = true;
            this.chkFolder.Checked = true;
            this.chkFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFolder.Location = new System.Drawing.Point(12, 244);
            this.chkFolder.Name = "chkFolder";
            this.chkFolder.Size = new System.Drawing.Size(62, 19);
            this.chkFolder.TabIndex = 14;
            this.chkFolder.Text = "Folder:";
            this.chkFolder.UseVisualStyleBackColor = true;
            this.chkFolder.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // pnlWindow
            // 
            this.pnlWindow.BackColor = System.Drawing.SystemColors.Window;
            this.pnlWindow.Controls.Add(this.chkFollowLastDrawingNumber);
            this.pnlWindow.Controls.Add(this.lblLine1);
            this.pnlWindow.Controls.Add(this.pnlCustomProperties);
            this.pnlWindow.Controls.Add(this.pnlSheet);
            this.pnlWindow.Controls.Add(this.pnlTop);
            this.pnlWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWindow.Location = new System.Drawing.Point(0, 0);
            this.pnlWindow.Name = "pnlWindow";
            this.pnlWindow.Size = new System.Drawing.Size(624, 637);
            this.pnlWindow.TabIndex = 0;
            // 
            // chkFollowLastDrawingNumber
            // 
            this.chkFollowLastDrawingNumber.AutoSize = true;
            this.chkFollowLastDrawingNumber.Checked = true;
            this.chkFollowLastDrawingNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFollowLastDrawingNumber.Location = new System.Drawing.Point(12, 609);
            this.chkFollowLastDrawingNumber.Name = "chkFollowLastDrawingNumber";
            this.chkFollowLastDrawingNumber.Size = new System.Drawing.Size(268, 19);
            this.chkFollowLastDrawingNumber.TabIndex = 40;
            this.chkFollowLastDrawingNumber.Text = "Automatically follow the last drawing number";
            this.chkFollowLastDrawingNumber.UseVisualStyleBackColor = true;
            // 
            // lblLine1
            // 
            this.lblLine1.Location = new System.Drawing.Point(12, 602);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(600, 1);
            this.lblLine1.TabIndex = 3;
            // 
            // pnlCustomProperties
            // 
            this.pnlCustomProperties.Controls.Add(this.chkClassification);
            this.pnlCustomProperties.Controls.Add(this.lblClassification);
            this.pnlCustomProperties.Controls.Add(this.chkClient);
            this.pnlCustomProperties.Controls.Add(this.lblWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.lblClient);
            this.pnlCustomProperties.Controls.Add(this.chkWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.chkComment);
            this.pnlCustomProperties.Controls.Add(this.lblSubject);
            this.pnlCustomProperties.Controls.Add(this.lblComment);
            this.pnlCustomProperties.Controls.Add(this.chkSubject);
            this.pnlCustomProperties.Controls.Add(this.chkDescription);
            this.pnlCustomProperties.Controls.Add(this.lblRemark);
            this.pnlCustomProperties.Controls.Add(this.lblDescription);
            this.pnlCustomProperties.Controls.Add(this.chkRemark);
            this.pnlCustomProperties.Controls.Add(this.chkIdentifier);
            this.pnlCustomProperties.Controls.Add(this.lblMultilineText);
            this.pnlCustomProperties.Controls.Add(this.lblIdentifier);
            this.pnlCustomProperties.Controls.Add(this.chkMultilineText);
            this.pnlCustomProperties.Controls.Add(this.chkLabel);
            this.pnlCustomProperties.Controls.Add(this.lblLabel);
            this.pnlCustomProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustomProperties.Location = new System.Drawing.Point(0, 337);
            this.pnlCustomProperties.Name = "pnlCustomProperties";
            this.pnlCustomProperties.Size = new System.Drawing.Size(624, 262);
            this.pnlCustomProperties.TabIndex = 2;
            // 
            // chkClassification
            // 
            this.chkClassification.AutoSize = true;
            this.chkClassification.Checked = true;
            this.chkClassification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClassification.Location = new System.Drawing.Point(12, 15);
            this.chkClassification.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.chkClassification.Name = "chkClassification";
            this.chkClassification.Size = new System.Drawing.Size(99, 19);
            this.chkClassification.TabIndex = 20;
            this.chkClassification.Text = "Classification:";
            this.chkClassification.UseVisualStyleBackColor = true;
            this.chkClassification.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.BackColor = System.Drawing.SystemColors.Window;
            this.lblClassification.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblClassification.Location = new System.Drawing.Point(150, 16);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(44, 15);
            this.lblClassification.TabIndex = 21;
            this.lblClassification.Text = "(None)";
            // 
            // chkClient
            // 
            this.chkClient.AutoSize = true;
            this.chkClient.Checked = true;
            this.chkClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClient.Location = new System.Drawing.Point(12, 40);
            this.chkClient.Name = "chkClient";
            this.chkClient.Size = new System.Drawing.Size(60, 19);
            this.chkClient.TabIndex = 22;
            this.chkClient.Text = "Client:";
            this.chkClient.UseVisualStyleBackColor = true;
            this.chkClient.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblWorkflowStatus
            // 
            this.lblWorkflowStatus.AutoSize = true;
            this.lblWorkflowStatus.BackColor = System.Drawing.SystemColors.Window;
            this.lblWorkflowStatus.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblWorkflowStatus.Location = new System.Drawing.Point(150, 241);
            this.lblWorkflowStatus.Name = "lblWorkflowStatus";
            this.lblWorkflowStatus.Size = new System.Drawing.Size(44, 15);
            this.lblWorkflowStatus.TabIndex = 39;
            this.lblWorkflowStatus.Text = "(None)";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.BackColor = System.Drawing.SystemColors.Window;
            this.lblClient.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblClient.Location = new System.Drawing.Point(150, 41);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(44, 15);
            this.lblClient.TabIndex = 23;
            this.lblClient.Text = "(None)";
            // 
            // chkWorkflowStatus
            // 
            this.chkWorkflowStatus.AutoSize = true;
            this.chkWorkflowStatus.Checked = true;
            this.chkWorkflowStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWorkflowStatus.Location = new System.Drawing.Point(12, 240);
            this.chkWorkflowStatus.Name = "chkWorkflowStatus";
            this.chkWorkflowStatus.Size = new System.Drawing.Size(114, 19);
            this.chkWorkflowStatus.TabIndex = 38;
            this.chkWorkflowStatus.Text = "Workflow status:";
            this.chkWorkflowStatus.UseVisualStyleBackColor = true;
            this.chkWorkflowStatus.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // chkComment
            // 
            this.chkComment.AutoSize = true;
            this.chkComment.Checked = true;
            this.chkComment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkComment.Location = new System.Drawing.Point(12, 65);
            this.chkComment.Name = "chkComment";
            this.chkComment.Size = new System.Drawing.Size(83, 19);
            this.chkComment.TabIndex = 24;
            this.chkComment.Text = "Comment:";
            this.chkComment.UseVisualStyleBackColor = true;
            this.chkComment.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.BackColor = System.Drawing.SystemColors.Window;
            this.lblSubject.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblSubject.Location = new System.Drawing.Point(150, 216);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(44, 15);
            this.lblSubject.TabIndex = 37;
            this.lblSubject.Text = "(None)";
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.BackColor = System.Drawing.SystemColors.Window;
            this.lblComment.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblComment.Location = new System.Drawing.Point(150, 66);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(44, 15);
            this.lblComment.TabIndex = 25;
            this.lblComment.Text = "(None)";
            // 
            // chkSubject
            // 
            this.chkSubject.AutoSize = true;
            this.chkSubject.Checked = true;
            this.chkSubject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSubject.Location = new System.Drawing.Point(12, 215);
            this.chkSubject.Name = "chkSubject";
            this.chkSubject.Size = new System.Drawing.Size(68, 19);
            this.chkSubject.TabIndex = 36;
            this.chkSubject.Text = "Subject:";
            this.chkSubject.UseVisualStyleBackColor = true;
            this.chkSubject.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // chkDescription
            // 
            this.chkDescription.AutoSize = true;
            this.chkDescription.Checked = true;
            this.chkDescription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDescription.Location = new System.Drawing.Point(12, 90);
            this.chkDescription.Name = "chkDescription";
            this.chkDescription.Size = new System.Drawing.Size(89, 19);
            this.chkDescription.TabIndex = 26;
            this.chkDescription.Text = "Description:";
            this.chkDescription.UseVisualStyleBackColor = true;
            this.chkDescription.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.BackColor = System.Drawing.SystemColors.Window;
            this.lblRemark.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblRemark.Location = new System.Drawing.Point(150, 191);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(44, 15);
            this.lblRemark.TabIndex = 35;
            this.lblRemark.Text = "(None)";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.SystemColors.Window;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDescription.Location = new System.Drawing.Point(150, 91);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(44, 15);
            this.lblDescription.TabIndex = 27;
            this.lblDescription.Text = "(None)";
            // 
            // chkRemark
            // 
            this.chkRemark.AutoSize = true;
            this.chkRemark.Checked = true;
            this.chkRemark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemark.Location = new System.Drawing.Point(12, 190);
            this.chkRemark.Name = "chkRemark";
            this.chkRemark.Size = new System.Drawing.Size(69, 19);
            this.chkRemark.TabIndex = 34;
            this.chkRemark.Text = "Remark:";
            this.chkRemark.UseVisualStyleBackColor = true;
            this.chkRemark.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // chkIdentifier
            // 
            this.chkIdentifier.AutoSize = true;
            this.chkIdentifier.Checked = true;
            this.chkIdentifier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIdentifier.Location = new System.Drawing.Point(12, 115);
            this.chkIdentifier.Name = "chkIdentifier";
            this.chkIdentifier.Size = new System.Drawing.Size(76, 19);
            this.chkIdentifier.TabIndex = 28;
            this.chkIdentifier.Text = "Identifier:";
            this.chkIdentifier.UseVisualStyleBackColor = true;
            this.chkIdentifier.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblMultilineText
            // 
            this.lblMultilineText.AutoSize = true;
            this.lblMultilineText.BackColor = System.Drawing.SystemColors.Window;
            this.lblMultilineText.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblMultilineText.Location = new System.Drawing.Point(150, 166);
            this.lblMultilineText.Name = "lblMultilineText";
            this.lblMultilineText.Size = new System.Drawing.Size(44, 15);
            this.lblMultilineText.TabIndex = 33;
            this.lblMultilineText.Text = "(None)";
            // 
            // lblIdentifier
            // 
            this.lblIdentifier.AutoSize = true;
            this.lblIdentifier.BackColor = System.Drawing.SystemColors.Window;
            this.lblIdentifier.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblIdentifier.Location = new System.Drawing.Point(150, 116);
            this.lblIdentifier.Name = "lblIdentifier";
            this.lblIdentifier.Size = new System.Drawing.Size(44, 15);
            this.lblIdentifier.TabIndex = 29;
            this.lblIdentifier.Text = "(None)";
            // 
            // chkMultilineText
            // 
            this.chkMultilineText.AutoSize = true;
            this.chkMultilineText.Checked = true;
            this.chkMultilineText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMultilineText.Location = new System.Drawing.Point(12, 165);
            this.chkMultilineText.Name = "chkMultilineText";
            this.chkMultilineText.Size = new System.Drawing.Size(103, 19);
            this.chkMultilineText.TabIndex = 32;
            this.chkMultilineText.Text = "Multi-line text:";
            this.chkMultilineText.UseVisualStyleBackColor = true;
            this.chkMultilineText.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // chkLabel
            // 
            this.chkLabel.AutoSize = true;
            this.chkLabel.Checked = true;
            this.chkLabel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLabel.Location = new System.Drawing.Point(12, 140);
            this.chkLabel.Name = "chkLabel";
            this.chkLabel.Size = new System.Drawing.Size(57, 19);
            this.chkLabel.TabIndex = 30;
            this.chkLabel.Text = "Label:";
            this.chkLabel.UseVisualStyleBackColor = true;
            this.chkLabel.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.BackColor = System.Drawing.SystemColors.Window;
            this.lblLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLabel.Location = new System.Drawing.Point(150, 141);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(44, 15);
            this.lblLabel.TabIndex = 31;
            this.lblLabel.Text = "(None)";
            // 
            // pnlSheet
            // 
            this.pnlSheet.Controls.Add(this.chkSheetNumber);
            this.pnlSheet.Controls.Add(this.lblSheetNumber);
            this.pnlSheet.Controls.Add(this.chkSheetTotal);
            this.pnlSheet.Controls.Add(this.lblSheetTotal);
            this.pnlSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSheet.Location = new System.Drawing.Point(0, 287);
            this.pnlSheet.Name = "pnlSheet";
            this.pnlSheet.Size = new System.Drawing.Size(624, 50);
            this.pnlSheet.TabIndex = 1;
            this.pnlSheet.Visible = false;
            // 
            // chkSheetNumber
            // 
            this.chkSheetNumber.AutoSize = true;
            this.chkSheetNumber.Checked = true;
            this.chkSheetNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSheetNumber.Location = new System.Drawing.Point(12, 3);
            this.chkSheetNumber.Name = "chkSheetNumber";
            this.chkSheetNumber.Size = new System.Drawing.Size(103, 19);
            this.chkSheetNumber.TabIndex = 16;
            this.chkSheetNumber.Text = "Sheet number:";
            this.chkSheetNumber.UseVisualStyleBackColor = true;
            // 
            // lblSheetNumber
            // 
            this.lblSheetNumber.AutoSize = true;
            this.lblSheetNumber.BackColor = System.Drawing.SystemColors.Window;
            this.lblSheetNumber.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblSheetNumber.Location = new System.Drawing.Point(150, 4);
            this.lblSheetNumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSheetNumber.Name = "lblSheetNumber";
            this.lblSheetNumber.Size = new System.Drawing.Size(44, 15);
            this.lblSheetNumber.TabIndex = 17;
            this.lblSheetNumber.Text = "(None)";
            // 
            // chkSheetTotal
            // 
            this.chkSheetTotal.AutoSize = true;
            this.chkSheetTotal.Checked = true;
            this.chkSheetTotal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSheetTotal.Location = new System.Drawing.Point(12, 28);
            this.chkSheetTotal.Name = "chkSheetTotal";
            this.chkSheetTotal.Size = new System.Drawing.Size(85, 19);
            this.chkSheetTotal.TabIndex = 18;
            this.chkSheetTotal.Text = "Sheet total:";
            this.chkSheetTotal.UseVisualStyleBackColor = true;
            // 
            // lblSheetTotal
            // 
            this.lblSheetTotal.AutoSize = true;
            this.lblSheetTotal.BackColor = System.Drawing.SystemColors.Window;
            this.lblSheetTotal.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblSheetTotal.Location = new System.Drawing.Point(150, 29);
            this.lblSheetTotal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSheetTotal.Name = "lblSheetTotal";
            this.lblSheetTotal.Size = new System.Drawing.Size(44, 15);
            this.lblSheetTotal.TabIndex = 19;
            this.lblSheetTotal.Text = "(None)";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblInstruction);
            this.pnlTop.Controls.Add(this.chkAllFields);
            this.pnlTop.Controls.Add(this.chkTitle2);
            this.pnlTop.Controls.Add(this.lblTitle2);
            this.pnlTop.Controls.Add(this.lblTitle1);
            this.pnlTop.Controls.Add(this.chkTitle3);
            this.pnlTop.Controls.Add(this.chkTitle1);
            this.pnlTop.Controls.Add(this.lblTitle3);
            this.pnlTop.Controls.Add(this.lblCategory);
            this.pnlTop.Controls.Add(this.chkTitle4);
            this.pnlTop.Controls.Add(this.chkCategory);
            this.pnlTop.Controls.Add(this.lblTitle4);
            this.pnlTop.Controls.Add(this.lblDrawingType);
            this.pnlTop.Controls.Add(this.chkFolder);
            this.pnlTop.Controls.Add(this.chkDrawingType);
            this.pnlTop.Controls.Add(this.lblFolder);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(624, 287);
            this.pnlTop.TabIndex = 0;
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(8, 9);
            this.lblInstruction.MaximumSize = new System.Drawing.Size(604, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(279, 42);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.Text = "Select the values to copy from drawing\r\n“{0}”";
            // 
            // chkAllFields
            // 
            this.chkAllFields.AutoSize = true;
            this.chkAllFields.Checked = true;
            this.chkAllFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllFields.Location = new System.Drawing.Point(12, 69);
            this.chkAllFields.Margin = new System.Windows.Forms.Padding(3, 18, 3, 3);
            this.chkAllFields.Name = "chkAllFields";
            this.chkAllFields.Size = new System.Drawing.Size(80, 19);
            this.chkAllFields.TabIndex = 1;
            this.chkAllFields.Text = "(Select all)";
            this.chkAllFields.UseVisualStyleBackColor = true;
            this.chkAllFields.CheckedChanged += new System.EventHandler(this.OnAllFieldsCheckedChanged);
            // 
            // FormDrawingFieldsToCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 678);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 717);
            this.Name = "FormDrawingFieldsToCopy";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Drawing Values";
            this.pnlMain.ResumeLayout(false);
            this.pnlWindow.ResumeLayout(false);
            this.pnlWindow.PerformLayout();
            this.pnlCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.PerformLayout();
            this.pnlSheet.ResumeLayout(false);
            this.pnlSheet.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LblLabel lblFolder;
        private System.Windows.Forms.ChkCheckBox chkFolder;
        private System.Windows.Forms.LblLabel lblTitle4;
        private System.Windows.Forms.ChkCheckBox chkTitle4;
        private System.Windows.Forms.LblLabel lblTitle3;
        private System.Windows.Forms.ChkCheckBox chkTitle3;
        private System.Windows.Forms.LblLabel lblTitle2;
        private System.Windows.Forms.ChkCheckBox chkTitle2;
        private System.Windows.Forms.LblLabel lblTitle1;
        private System.Windows.Forms.ChkCheckBox chkTitle1;
        private System.Windows.Forms.LblLabel lblCategory;
        private System.Windows.Forms.ChkCheckBox chkCategory;
        private System.Windows.Forms.LblLabel lblDrawingType;
        private System.Windows.Forms.ChkCheckBox chkDrawingType;
        private System.Windows.Forms.Panel pnlWindow;
        private System.Windows.Forms.LblHeadingMed lblInstruction;
        private System.Windows.Forms.ChkCheckBox chkAllFields;
        private System.Windows.Forms.LblLabel lblSheetTotal;
        private System.Windows.Forms.ChkCheckBox chkSheetTotal;
        private System.Windows.Forms.LblLabel lblSheetNumber;
        private System.Windows.Forms.ChkCheckBox chkSheetNumber;
        private System.Windows.Forms.LblLabel lblWorkflowStatus;
        private System.Windows.Forms.ChkCheckBox chkWorkflowStatus;
        private System.Windows.Forms.LblLabel lblSubject;
        private System.Windows.Forms.ChkCheckBox chkSubject;
        private System.Windows.Forms.LblLabel lblRemark;
        private System.Windows.Forms.ChkCheckBox chkRemark;
        private System.Windows.Forms.LblLabel lblMultilineText;
        private System.Windows.Forms.ChkCheckBox chkMultilineText;
        private System.Windows.Forms.LblLabel lblLabel;
        private System.Windows.Forms.ChkCheckBox chkLabel;
        private System.Windows.Forms.LblLabel lblIdentifier;
        private System.Windows.Forms.ChkCheckBox chkIdentifier;
        private System.Windows.Forms.LblLabel lblDescription;
        private System.Windows.Forms.ChkCheckBox chkDescription;
        private System.Windows.Forms.LblLabel lblComment;
        private System.Windows.Forms.ChkCheckBox chkComment;
        private System.Windows.Forms.LblLabel lblClient;
        private System.Windows.Forms.ChkCheckBox chkClient;
        private System.Windows.Forms.LblLabel lblClassification;
        private System.Windows.Forms.ChkCheckBox chkClassification;
        private System.Windows.Forms.Panel pnlCustomProperties;
        private System.Windows.Forms.Panel pnlSheet;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ChkCheckBox chkFollowLastDrawingNumber;
        private System.Windows.Forms.LblLine lblLine1;
    }
}
