namespace RalnoVel.TelriRex.WindowsUI
{
    partial class Page4Summary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindRecipient = new System.Windows.Forms.BindingSource(components);
            gridRecipients = new Dravidor.Windows.Grid();
            colDeliveryMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colContact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bindTransmittals = new System.Windows.Forms.BindingSource(components);
            bindItems = new System.Windows.Forms.BindingSource(components);
            splitTransmittals = new System.Windows.Forms.SpltContainer();
            pnlTransmittals = new System.Windows.Forms.Panel();
            gridTransmittals = new Dravidor.Windows.Grid();
            colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblTransmittals = new System.Windows.Forms.LblLabel();
            pnlItems = new System.Windows.Forms.Panel();
            gridItems = new Dravidor.Windows.Grid();
            colQuantity = new System.Windows.Forms.DataGridViewNumericTextBoxColumn();
            colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRevisionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAlternativeNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRevisionAlternativeCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTitle1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTitle2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTitle3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTitle4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pnlTop = new System.Windows.Forms.Panel();
            ctlNumber = new System.Windows.Forms.NumericUpDown();
            btnSetQuantity = new System.Windows.Forms.BtnButton();
            splitContainer = new System.Windows.Forms.SpltContainer();
            pnlRecipients = new System.Windows.Forms.Panel();
            pnlRecipientsTop = new System.Windows.Forms.Panel();
            lblRecipients = new System.Windows.Forms.LblLabel();
            pnlCount = new System.Windows.Forms.Panel();
            lblNumberOfDrawings = new System.Windows.Forms.LblLabel();
            lblDocuments = new System.Windows.Forms.LblLabel();
            lblOtherItems = new System.Windows.Forms.LblLabel();
            lblOtherItemsCount = new System.Windows.Forms.LblLabel();
            lblDocumentsCount = new System.Windows.Forms.LblLabel();
            lblDrawingsCount = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)bindIssue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindRecipient).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridRecipients).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindTransmittals).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindItems).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitTransmittals).BeginInit();
            splitTransmittals.Panel1.SuspendLayout();
            splitTransmittals.Panel2.SuspendLayout();
            splitTransmittals.SuspendLayout();
            pnlTransmittals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridTransmittals).BeginInit();
            pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridItems).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ctlNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            pnlRecipients.SuspendLayout();
            pnlRecipientsTop.SuspendLayout();
            pnlCount.SuspendLayout();
            SuspendLayout();
            // 
            // bindRecipient
            // 
            bindRecipient.DataSource = typeof(RalnoVel.TelriRex.Business.IRecipient);
            // 
            // gridRecipients
            // 
            gridRecipients.AutoGenerateColumns = false;
            gridRecipients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colDeliveryMethod, colCompanyName, colContact, colAddress });
            gridRecipients.DataSource = bindRecipient;
            gridRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
            gridRecipients.DoNotLoadSettings = true;
            gridRecipients.Location = new System.Drawing.Point(12, 0);
            gridRecipients.Name = "gridRecipients";
            gridRecipients.Size = new System.Drawing.Size(456, 118);
            gridRecipients.TabIndex = 0;
            // 
            // colDeliveryMethod
            // 
            colDeliveryMethod.DataPropertyName = "DeliveryMethod";
            colDeliveryMethod.HeaderText = "Method";
            colDeliveryMethod.Name = "colDeliveryMethod";
            colDeliveryMethod.ReadOnly = true;
            colDeliveryMethod.ToolTipText = "Deliver method";
            // 
            // colCompanyName
            // 
            colCompanyName.DataPropertyName = "CompanyName";
            colCompanyName.HeaderText = "Company";
            colCompanyName.MinimumWidth = 70;
            colCompanyName.Name = "colCompanyName";
            colCompanyName.ReadOnly = true;
            // 
            // colContact
            // 
            colContact.DataPropertyName = "ContactName";
            colContact.HeaderText = "Contact";
            colContact.MinimumWidth = 70;
            colContact.Name = "colContact";
            colContact.ReadOnly = true;
            // 
            // colAddress
            // 
            colAddress.DataPropertyName = "Address";
            colAddress.HeaderText = "Address";
            colAddress.Name = "colAddress";
            colAddress.ReadOnly = true;
            // 
            // bindTransmittals
            // 
            bindTransmittals.DataMember = "Transmittals";
            bindTransmittals.DataSource = bindIssue;
            bindTransmittals.CurrentChanged += OnBindTransmittalsCurrentChanged;
            // 
            // bindItems
            // 
            bindItems.DataMember = "Items";
            bindItems.DataSource = bindTransmittals;
            // 
            // splitTransmittals
            // 
            splitTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
            splitTransmittals.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitTransmittals.Location = new System.Drawing.Point(0, 0);
            splitTransmittals.Name = "splitTransmittals";
            // 
            // splitTransmittals.Panel1
            // 
            splitTransmittals.Panel1.Controls.Add(pnlTransmittals);
            splitTransmittals.Panel1.Controls.Add(lblTransmittals);
            splitTransmittals.Panel1.Padding = new System.Windows.Forms.Padding(0, 26, 0, 0);
            // 
            // splitTransmittals.Panel2
            // 
            splitTransmittals.Panel2.Controls.Add(pnlItems);
            splitTransmittals.Panel2.Controls.Add(pnlTop);
            splitTransmittals.Size = new System.Drawing.Size(480, 192);
            splitTransmittals.SplitterDistance = 150;
            splitTransmittals.TabIndex = 0;
            // 
            // pnlTransmittals
            // 
            pnlTransmittals.Controls.Add(gridTransmittals);
            pnlTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTransmittals.Location = new System.Drawing.Point(0, 26);
            pnlTransmittals.Name = "pnlTransmittals";
            pnlTransmittals.Padding = new System.Windows.Forms.Padding(12, 0, 0, 6);
            pnlTransmittals.Size = new System.Drawing.Size(150, 166);
            pnlTransmittals.TabIndex = 1;
            // 
            // gridTransmittals
            // 
            gridTransmittals.AutoGenerateColumns = false;
            gridTransmittals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colNumber });
            gridTransmittals.DataSource = bindTransmittals;
            gridTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
            gridTransmittals.DoNotLoadSettings = true;
            gridTransmittals.Location = new System.Drawing.Point(12, 0);
            gridTransmittals.Name = "gridTransmittals";
            gridTransmittals.Size = new System.Drawing.Size(138, 160);
            gridTransmittals.TabIndex = 0;
            // 
            // colNumber
            // 
            colNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colNumber.DataPropertyName = "Number";
            colNumber.HeaderText = "Number";
            colNumber.Name = "colNumber";
            colNumber.ReadOnly = true;
            colNumber.ToolTipText = "Number";
            // 
            // lblTransmittals
            // 
            lblTransmittals.AutoSize = true;
            lblTransmittals.Location = new System.Drawing.Point(9, 8);
            lblTransmittals.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblTransmittals.Name = "lblTransmittals";
            lblTransmittals.Size = new System.Drawing.Size(74, 15);
            lblTransmittals.TabIndex = 0;
            lblTransmittals.Text = "Transmittals:";
            // 
            // pnlItems
            // 
            pnlItems.Controls.Add(gridItems);
            pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlItems.Location = new System.Drawing.Point(0, 26);
            pnlItems.Name = "pnlItems";
            pnlItems.Padding = new System.Windows.Forms.Padding(0, 0, 12, 6);
            pnlItems.Size = new System.Drawing.Size(326, 166);
            pnlItems.TabIndex = 1;
            // 
            // gridItems
            // 
            gridItems.AutoGenerateColumns = false;
            gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colQuantity, colType, dataGridViewTextBoxColumn1, colRevisionCode, colAlternativeNumber, colRevisionAlternativeCode, colTitle1, colTitle2, colTitle3, colTitle4, colFileName });
            gridItems.DataSource = bindItems;
            gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            gridItems.DoNotLoadSettings = true;
            gridItems.Location = new System.Drawing.Point(0, 0);
            gridItems.MultiSelect = true;
            gridItems.Name = "gridItems";
            gridItems.ReadOnly = false;
            gridItems.ShowCellErrors = false;
            gridItems.ShowEditingIcon = false;
            gridItems.ShowRowErrors = false;
            gridItems.Size = new System.Drawing.Size(314, 160);
            gridItems.TabIndex = 1;
            // 
            // colQuantity
            // 
            colQuantity.DataPropertyName = "Quantity";
            colQuantity.HeaderText = "Qty";
            colQuantity.Name = "colQuantity";
            colQuantity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colQuantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            colQuantity.ToolTipText = "Quantity";
            colQuantity.Width = 40;
            // 
            // colType
            // 
            colType.DataPropertyName = "Type";
            colType.HeaderText = "Type";
            colType.Name = "colType";
            colType.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "Number";
            dataGridViewTextBoxColumn1.HeaderText = "Number";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // colRevisionCode
            // 
            colRevisionCode.DataPropertyName = "RevisionCode";
            colRevisionCode.HeaderText = "Rev";
            colRevisionCode.Name = "colRevisionCode";
            colRevisionCode.ReadOnly = true;
            colRevisionCode.ToolTipText = "Revision code";
            colRevisionCode.Width = 50;
            // 
            // colAlternativeNumber
            // 
            colAlternativeNumber.DataPropertyName = "AlternativeNumber";
            colAlternativeNumber.HeaderText = "Alt #";
            colAlternativeNumber.Name = "colAlternativeNumber";
            colAlternativeNumber.ReadOnly = true;
            colAlternativeNumber.ToolTipText = "Alternative number";
            // 
            // colRevisionAlternativeCode
            // 
            colRevisionAlternativeCode.DataPropertyName = "RevisionAlternativeCode";
            colRevisionAlternativeCode.HeaderText = "Alt rev";
            colRevisionAlternativeCode.Name = "colRevisionAlternativeCode";
            colRevisionAlternativeCode.ReadOnly = true;
            colRevisionAlternativeCode.ToolTipText = "Alternative revision code";
            // 
            // colTitle1
            // 
            colTitle1.DataPropertyName = "Title1";
            colTitle1.HeaderText = "Title 1";
            colTitle1.Name = "colTitle1";
            colTitle1.ReadOnly = true;
            // 
            // colTitle2
            // 
            colTitle2.DataPropertyName = "Title2";
            colTitle2.HeaderText = "Title 2";
            colTitle2.Name = "colTitle2";
            colTitle2.ReadOnly = true;
            // 
            // colTitle3
            // 
            colTitle3.DataPropertyName = "Title3";
            colTitle3.HeaderText = "Title 3";
            colTitle3.Name = "colTitle3";
            colTitle3.ReadOnly = true;
            // 
            // colTitle4
            // 
            colTitle4.DataPropertyName = "Title4";
            colTitle4.HeaderText = "Title 4";
            colTitle4.Name = "colTitle4";
            colTitle4.ReadOnly = true;
            // 
            // colFileName
            // 
            colFileName.DataPropertyName = "FileName";
            colFileName.HeaderText = "File name";
            colFileName.Name = "colFileName";
            colFileName.ReadOnly = true;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(ctlNumber);
            pnlTop.Controls.Add(btnSetQuantity);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(326, 26);
            pnlTop.TabIndex = 2;
            // 
            // ctlNumber
            // 
            ctlNumber.AutoSize = true;
            ctlNumber.Location = new System.Drawing.Point(0, 0);
            ctlNumber.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            ctlNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ctlNumber.Name = "ctlNumber";
            ctlNumber.Size = new System.Drawing.Size(59, 23);
            ctlNumber.TabIndex = 0;
            ctlNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnSetQuantity
            // 
            btnSetQuantity.Location = new System.Drawing.Point(65, 0);
            btnSetQuantity.Name = "btnSetQuantity";
            btnSetQuantity.Size = new System.Drawing.Size(100, 23);
            btnSetQuantity.TabIndex = 1;
            btnSetQuantity.Text = "&Set quantity";
            btnSetQuantity.Click += SetQuantity;
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(pnlRecipients);
            splitContainer.Panel1.Controls.Add(pnlRecipientsTop);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(splitTransmittals);
            splitContainer.Panel2.Controls.Add(pnlCount);
            splitContainer.Size = new System.Drawing.Size(480, 400);
            splitContainer.SplitterDistance = 150;
            splitContainer.TabIndex = 5;
            // 
            // pnlRecipients
            // 
            pnlRecipients.Controls.Add(gridRecipients);
            pnlRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRecipients.Location = new System.Drawing.Point(0, 32);
            pnlRecipients.Name = "pnlRecipients";
            pnlRecipients.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            pnlRecipients.Size = new System.Drawing.Size(480, 118);
            pnlRecipients.TabIndex = 1;
            // 
            // pnlRecipientsTop
            // 
            pnlRecipientsTop.Controls.Add(lblRecipients);
            pnlRecipientsTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlRecipientsTop.Location = new System.Drawing.Point(0, 0);
            pnlRecipientsTop.Name = "pnlRecipientsTop";
            pnlRecipientsTop.Size = new System.Drawing.Size(480, 32);
            pnlRecipientsTop.TabIndex = 0;
            // 
            // lblRecipients
            // 
            lblRecipients.AutoSize = true;
            lblRecipients.Location = new System.Drawing.Point(9, 14);
            lblRecipients.Name = "lblRecipients";
            lblRecipients.Size = new System.Drawing.Size(64, 15);
            lblRecipients.TabIndex = 1;
            lblRecipients.Text = "Recipients:";
            // 
            // pnlCount
            // 
            pnlCount.Controls.Add(lblOtherItemsCount);
            pnlCount.Controls.Add(lblDocumentsCount);
            pnlCount.Controls.Add(lblDrawingsCount);
            pnlCount.Controls.Add(lblOtherItems);
            pnlCount.Controls.Add(lblDocuments);
            pnlCount.Controls.Add(lblNumberOfDrawings);
            pnlCount.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlCount.Location = new System.Drawing.Point(0, 192);
            pnlCount.Name = "pnlCount";
            pnlCount.Size = new System.Drawing.Size(480, 54);
            pnlCount.TabIndex = 1;
            // 
            // lblNumberOfDrawings
            // 
            lblNumberOfDrawings.AutoSize = true;
            lblNumberOfDrawings.Location = new System.Drawing.Point(9, 0);
            lblNumberOfDrawings.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblNumberOfDrawings.Name = "lblNumberOfDrawings";
            lblNumberOfDrawings.Size = new System.Drawing.Size(59, 15);
            lblNumberOfDrawings.TabIndex = 0;
            lblNumberOfDrawings.Text = "Drawings:";
            // 
            // lblDocuments
            // 
            lblDocuments.AutoSize = true;
            lblDocuments.Location = new System.Drawing.Point(9, 18);
            lblDocuments.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblDocuments.Name = "lblDocuments";
            lblDocuments.Size = new System.Drawing.Size(71, 15);
            lblDocuments.TabIndex = 2;
            lblDocuments.Text = "Documents:";
            // 
            // lblOtherItems
            // 
            lblOtherItems.AutoSize = true;
            lblOtherItems.Location = new System.Drawing.Point(9, 36);
            lblOtherItems.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblOtherItems.Name = "lblOtherItems";
            lblOtherItems.Size = new System.Drawing.Size(72, 15);
            lblOtherItems.TabIndex = 4;
            lblOtherItems.Text = "Other items:";
            // 
            // lblOtherItemsCount
            // 
            lblOtherItemsCount.AutoSize = true;
            lblOtherItemsCount.Location = new System.Drawing.Point(151, 36);
            lblOtherItemsCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblOtherItemsCount.Name = "lblOtherItemsCount";
            lblOtherItemsCount.Size = new System.Drawing.Size(13, 15);
            lblOtherItemsCount.TabIndex = 5;
            lblOtherItemsCount.Text = "0";
            // 
            // lblDocumentsCount
            // 
            lblDocumentsCount.AutoSize = true;
            lblDocumentsCount.Location = new System.Drawing.Point(151, 18);
            lblDocumentsCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblDocumentsCount.Name = "lblDocumentsCount";
            lblDocumentsCount.Size = new System.Drawing.Size(13, 15);
            lblDocumentsCount.TabIndex = 3;
            lblDocumentsCount.Text = "0";
            // 
            // lblDrawingsCount
            // 
            lblDrawingsCount.AutoSize = true;
            lblDrawingsCount.Location = new System.Drawing.Point(151, 0);
            lblDrawingsCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblDrawingsCount.Name = "lblDrawingsCount";
            lblDrawingsCount.Size = new System.Drawing.Size(13, 15);
            lblDrawingsCount.TabIndex = 1;
            lblDrawingsCount.Text = "0";
            // 
            // Page4Summary
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainer);
            Name = "PageSummary";
            Size = new System.Drawing.Size(480, 400);
            ((System.ComponentModel.ISupportInitialize)bindIssue).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindRecipient).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridRecipients).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindTransmittals).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindItems).EndInit();
            splitTransmittals.Panel1.ResumeLayout(false);
            splitTransmittals.Panel1.PerformLayout();
            splitTransmittals.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitTransmittals).EndInit();
            splitTransmittals.ResumeLayout(false);
            pnlTransmittals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridTransmittals).EndInit();
            pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridItems).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ctlNumber).EndInit();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            pnlRecipients.ResumeLayout(false);
            pnlRecipientsTop.ResumeLayout(false);
            pnlRecipientsTop.PerformLayout();
            pnlCount.ResumeLayout(false);
            pnlCount.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource bindRecipient;
        private Dravidor.Windows.Grid gridRecipients;
        private System.Windows.Forms.BindingSource bindTransmittals;
        private System.Windows.Forms.BindingSource bindItems;
        private System.Windows.Forms.SpltContainer splitTransmittals;
        private Dravidor.Windows.Grid gridTransmittals;
        private System.Windows.Forms.SpltContainer splitContainer;
        private System.Windows.Forms.LblLabel lblRecipients;
        private System.Windows.Forms.LblLabel lblTransmittals;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.Panel pnlTransmittals;
        private System.Windows.Forms.Panel pnlRecipients;
        private System.Windows.Forms.Panel pnlItems;
        private Dravidor.Windows.Grid gridItems;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.NumericUpDown ctlNumber;
        private System.Windows.Forms.BtnButton btnSetQuantity;
        private System.Windows.Forms.DataGridViewNumericTextBoxColumn colQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevisionCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlternativeNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevisionAlternativeCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeliveryMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContact;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.Panel pnlRecipientsTop;
        private System.Windows.Forms.Panel pnlCount;
        private System.Windows.Forms.LblLabel lblDocuments;
        private System.Windows.Forms.LblLabel lblNumberOfDrawings;
        private System.Windows.Forms.LblLabel lblOtherItemsCount;
        private System.Windows.Forms.LblLabel lblDocumentsCount;
        private System.Windows.Forms.LblLabel lblDrawingsCount;
        private System.Windows.Forms.LblLabel lblOtherItems;
    }
}
