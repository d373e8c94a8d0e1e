using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDocumentClassEdit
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabs = new System.Windows.Forms.TabControlWithoutTabs();
            tabDocumentClass = new System.Windows.Forms.TabPage();
            pnlDocumentClass = new System.Windows.Forms.Panel();
            lblTags = new System.Windows.Forms.LblLabel();
            ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
            lblRevisionStatuses = new System.Windows.Forms.LblLabel();
            txtRevisionStatuses = new System.Windows.Forms.TxtCue();
            lblName = new System.Windows.Forms.LblLabel();
            txtDescription = new System.Windows.Forms.TxtTextBox();
            lbDescription = new System.Windows.Forms.LblLabel();
            txtName = new System.Windows.Forms.TxtTextBox();
            tabNumbers = new System.Windows.Forms.TabPage();
            lblAlternativeNumber = new System.Windows.Forms.LblLabel();
            chkAutoFollowLastAlternativeNumber = new System.Windows.Forms.ChkToggle();
            lblAutoFollowLastDocument = new System.Windows.Forms.LblHeadingMed();
            ctlNumberFormat = new CtlPropertyFormatEdit();
            lblNumber = new System.Windows.Forms.LblLabel();
            chkAutoFollowLastNumber = new System.Windows.Forms.ChkToggle();
            tabDocumentProperties = new System.Windows.Forms.TabPage();
            ctlDocumentProperties = new CtlDocumentClassPropertiesEdit();
            tabOperatorProperties = new System.Windows.Forms.TabPage();
            ctlOperatorProperties = new CtlDocumentClassPropertiesEdit();
            tabRevisionScheme = new System.Windows.Forms.TabPage();
            ctlRevisionCodeScheme = new CtlDocumentRevisionCodeSchemeEdit();
            tabInfo = new System.Windows.Forms.TabPage();
            pnlInfo = new System.Windows.Forms.Panel();
            lblId = new System.Windows.Forms.LblLabel();
            txtId = new System.Windows.Forms.TxtTextBox();
            toolTip = new System.Windows.Forms.ToolTip(components);
            tabControlPageSelector = new System.Windows.Forms.TabControlPageSelector();
            pnlLeft = new System.Windows.Forms.Panel();
            pnlTabs = new System.Windows.Forms.Panel();
            
            ((System.ComponentModel.ISupportInitialize)(bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabDocumentClass.SuspendLayout();
            this.pnlDocumentClass.SuspendLayout();
            this.tabNumbers.SuspendLayout();
            this.tabDocumentProperties.SuspendLayout();
            this.tabOperatorProperties.SuspendLayout();
            this.tabRevisionScheme.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(DocumentClass);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Size = new System.Drawing.Size(1009, 513);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 513);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(1009, 35);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabDocumentClass);
            this.tabs.Controls.Add(this.tabNumbers);
            this.tabs.Controls.Add(this.tabDocumentProperties);
            this.tabs.Controls.Add(this.tabOperatorProperties);
            this.tabs.Controls.Add(this.tabRevisionScheme);
            this.tabs.Controls.Add(this.tabInfo);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(6, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(823, 513);
            this.tabs.TabIndex = 0;
            // 
            // tabDocumentClass
            // 
            this.tabDocumentClass.AutoScroll = true;
            this.tabDocumentClass.Controls.Add(this.pnlDocumentClass);
            this.tabDocumentClass.Location = new System.Drawing.Point(4, 24);
            this.tabDocumentClass.Name = "tabDocumentClass";
            this.tabDocumentClass.Size = new System.Drawing.Size(815, 485);
            this.tabDocumentClass.TabIndex = 0;
            this.tabDocumentClass.Text = "Document class";
            this.tabDocumentClass.UseVisualStyleBackColor = true;
            // 
            // pnlDocumentClass
            // 
            this.pnlDocumentClass.Controls.Add(lblTags);
            this.pnlDocumentClass.Controls.Add(ctlTagsEdit);
            this.pnlDocumentClass.Controls.Add(this.lblRevisionStatuses);
            this.pnlDocumentClass.Controls.Add(this.txtRevisionStatuses);
            this.pnlDocumentClass.Controls.Add(this.lblName);
            this.pnlDocumentClass.Controls.Add(this.txtDescription);
            this.pnlDocumentClass.Controls.Add(this.lbDescription);
            this.pnlDocumentClass.Controls.Add(this.txtName);
            this.pnlDocumentClass.Location = new System.Drawing.Point(0, 6);
            this.pnlDocumentClass.Name = "pnlDocumentClass";
            this.pnlDocumentClass.Size = new System.Drawing.Size(589, 312);
            this.pnlDocumentClass.TabIndex = 0;
            // 
            // lblTags
            // 
            lblTags.AutoSize = true;
            lblTags.Location = new System.Drawing.Point(3, 164);
            lblTags.Name = "lblTags";
            lblTags.Size = new System.Drawing.Size(82, 15);
            lblTags.TabIndex = 6;
            lblTags.Text = "Standard tags:";
            // 
            // ctlTagsEdit
            // 
            this.ctlTagsEdit.Location = new System.Drawing.Point(150, 161);
            this.ctlTagsEdit.Name = "ctlTagsEdit";
            this.ctlTagsEdit.Size = new System.Drawing.Size(423, 146);
            this.ctlTagsEdit.TabIndex = 7;
            // 
            // lblRevisionStatuses
            // 
            this.lblRevisionStatuses.AutoSize = true;
            this.lblRevisionStatuses.Location = new System.Drawing.Point(3, 67);
            this.lblRevisionStatuses.Name = "lblRevisionStatuses";
            this.lblRevisionStatuses.Size = new System.Drawing.Size(99, 15);
            this.lblRevisionStatuses.TabIndex = 4;
            this.lblRevisionStatuses.Text = "Revision statuses:";
            // 
            // txtRevisionStatuses
            // 
            this.txtRevisionStatuses.Cue = "Press Enter to add a new value.\r\n\r\nValues will be sorted automatically.";
            this.txtRevisionStatuses.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtRevisionStatuses.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRevisionStatuses.Location = new System.Drawing.Point(150, 64);
            this.txtRevisionStatuses.Multiline = true;
            this.txtRevisionStatuses.Name = "txtRevisionStatuses";
            this.txtRevisionStatuses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRevisionStatuses.Size = new System.Drawing.Size(400, 91);
            this.txtRevisionStatuses.TabIndex = 5;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name (required):";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(150, 35);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(400, 23);
            this.txtDescription.TabIndex = 3;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(3, 38);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(70, 15);
            this.lbDescription.TabIndex = 2;
            this.lbDescription.Text = "Description:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(150, 6);
            this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 1;
            // 
            // tabNumbers
            // 
            this.tabNumbers.AutoScroll = true;
            this.tabNumbers.Controls.Add(lblAlternativeNumber);
            this.tabNumbers.Controls.Add(chkAutoFollowLastAlternativeNumber);
            this.tabNumbers.Controls.Add(this.lblAutoFollowLastDocument);
            this.tabNumbers.Controls.Add(this.ctlNumberFormat);
            this.tabNumbers.Controls.Add(this.lblNumber);
            this.tabNumbers.Controls.Add(this.chkAutoFollowLastNumber);
            this.tabNumbers.Location = new System.Drawing.Point(4, 44);
            this.tabNumbers.Name = "tabNumbers";
            this.tabNumbers.Size = new System.Drawing.Size(430, 358);
            this.tabNumbers.TabIndex = 6;
            this.tabNumbers.Text = "Numbers";
            this.tabNumbers.UseVisualStyleBackColor = true;
            // 
            // lblAlternativeNumber
            // 
            lblAlternativeNumber.AutoSize = true;
            lblAlternativeNumber.Location = new System.Drawing.Point(3, 67);
            lblAlternativeNumber.Name = "lblAlternativeNumber";
            lblAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            lblAlternativeNumber.TabIndex = 12;
            lblAlternativeNumber.Text = "Alternative number:";
            // 
            // chkAutoFollowLastAlternativeNumber
            // 
            chkAutoFollowLastAlternativeNumber.BackColor = System.Drawing.SystemColors.Control;
            chkAutoFollowLastAlternativeNumber.Location = new System.Drawing.Point(150, 63);
            chkAutoFollowLastAlternativeNumber.Name = "chkAutoFollowLastAlternativeNumber";
            chkAutoFollowLastAlternativeNumber.Size = new System.Drawing.Size(75, 23);
            chkAutoFollowLastAlternativeNumber.TabIndex = 13;
            chkAutoFollowLastAlternativeNumber.Text = "No";
            chkAutoFollowLastAlternativeNumber.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            chkAutoFollowLastAlternativeNumber.UseVisualStyleBackColor = false;
            // 
            // lblAutoFollowLastDocument
            // 
            this.lblAutoFollowLastDocument.AutoSize = true;
            this.lblAutoFollowLastDocument.Location = new System.Drawing.Point(2, 10);
            this.lblAutoFollowLastDocument.Name = "lblAutoFollowLastDocument";
            this.lblAutoFollowLastDocument.Size = new System.Drawing.Size(254, 21);
            this.lblAutoFollowLastDocument.TabIndex = 9;
            this.lblAutoFollowLastDocument.Text = "Automatically follow last document";
            // 
            // ctlNumberFormat
            // 
            this.ctlNumberFormat.Location = new System.Drawing.Point(0, 98);
            this.ctlNumberFormat.Name = "ctlNumberFormat";
            this.ctlNumberFormat.Size = new System.Drawing.Size(589, 203);
            this.ctlNumberFormat.TabIndex = 2;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(3, 38);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 10;
            this.lblNumber.Text = "Number:";
            // 
            // chkAutoFollowLastNumber
            // 
            this.chkAutoFollowLastNumber.BackColor = System.Drawing.SystemColors.Control;
            this.chkAutoFollowLastNumber.Location = new System.Drawing.Point(150, 34);
            this.chkAutoFollowLastNumber.Name = "chkAutoFollowLastNumber";
            this.chkAutoFollowLastNumber.Size = new System.Drawing.Size(75, 23);
            this.chkAutoFollowLastNumber.TabIndex = 11;
            this.chkAutoFollowLastNumber.Text = "No";
            this.chkAutoFollowLastNumber.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            this.chkAutoFollowLastNumber.UseVisualStyleBackColor = false;
            // 
            // tabDocumentProperties
            // 
            this.tabDocumentProperties.Controls.Add(this.ctlDocumentProperties);
            this.tabDocumentProperties.Location = new System.Drawing.Point(4, 44);
            this.tabDocumentProperties.Name = "tabDocumentProperties";
            this.tabDocumentProperties.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.tabDocumentProperties.Size = new System.Drawing.Size(430, 358);
            this.tabDocumentProperties.TabIndex = 4;
            this.tabDocumentProperties.Text = "Document properties";
            this.tabDocumentProperties.UseVisualStyleBackColor = true;
            // 
            // ctlDocumentProperties
            // 
            this.ctlDocumentProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentProperties.Location = new System.Drawing.Point(0, 6);
            this.ctlDocumentProperties.Name = "ctlDocumentProperties";
            this.ctlDocumentProperties.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.ctlDocumentProperties.Size = new System.Drawing.Size(424, 352);
            this.ctlDocumentProperties.TabIndex = 0;
            // 
            // tabOperatorProperties
            // 
            this.tabOperatorProperties.Controls.Add(this.ctlOperatorProperties);
            this.tabOperatorProperties.Location = new System.Drawing.Point(4, 44);
            this.tabOperatorProperties.Name = "tabOperatorProperties";
            this.tabOperatorProperties.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.tabOperatorProperties.Size = new System.Drawing.Size(430, 358);
            this.tabOperatorProperties.TabIndex = 5;
            this.tabOperatorProperties.Text = "Operator properties";
            this.tabOperatorProperties.UseVisualStyleBackColor = true;
            // 
            // ctlOperatorProperties
            // 
            this.ctlOperatorProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlOperatorProperties.Location = new System.Drawing.Point(0, 6);
            this.ctlOperatorProperties.Name = "ctlOperatorProperties";
            this.ctlOperatorProperties.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.ctlOperatorProperties.Size = new System.Drawing.Size(424, 352);
            this.ctlOperatorProperties.TabIndex = 0;
            // 
            // tabRevisionScheme
            // 
            this.tabRevisionScheme.AutoScroll = true;
            this.tabRevisionScheme.Controls.Add(this.ctlRevisionCodeScheme);
            this.tabRevisionScheme.Location = new System.Drawing.Point(4, 24);
            this.tabRevisionScheme.Name = "tabRevisionScheme";
            this.tabRevisionScheme.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabRevisionScheme.Size = new System.Drawing.Size(815, 485);
            this.tabRevisionScheme.TabIndex = 3;
            this.tabRevisionScheme.Text = "Revision scheme";
            this.tabRevisionScheme.UseVisualStyleBackColor = true;
            // 
            // ctlRevisionCodeScheme
            // 
            this.ctlRevisionCodeScheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlRevisionCodeScheme.Location = new System.Drawing.Point(0, 6);
            this.ctlRevisionCodeScheme.Name = "ctlRevisionCodeScheme";
            this.ctlRevisionCodeScheme.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ctlRevisionCodeScheme.Size = new System.Drawing.Size(798, 1013);
            this.ctlRevisionCodeScheme.TabIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.pnlInfo);
            this.tabInfo.Location = new System.Drawing.Point(4, 44);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabInfo.Size = new System.Drawing.Size(430, 358);
            this.tabInfo.TabIndex = 2;
            this.tabInfo.Text = "Info";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lblId);
            this.pnlInfo.Controls.Add(this.txtId);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 6);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(430, 352);
            this.pnlInfo.TabIndex = 0;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(3, 9);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(20, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Id:";
            // 
            // txtId
            // 
            this.txtId.BackColor = System.Drawing.SystemColors.Window;
            this.txtId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtId.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtId.Location = new System.Drawing.Point(150, 10);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(400, 15);
            this.txtId.TabIndex = 1;
            this.txtId.Text = "(Id)";
            // 
            // tabControlPageSelector
            // 
            this.tabControlPageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPageSelector.Location = new System.Drawing.Point(0, 12);
            this.tabControlPageSelector.Name = "tabControlPageSelector";
            this.tabControlPageSelector.RadioButtonPaddingLeft = 9;
            this.tabControlPageSelector.Size = new System.Drawing.Size(180, 501);
            this.tabControlPageSelector.TabControl = this.tabs;
            this.tabControlPageSelector.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.tabControlPageSelector);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlLeft.Size = new System.Drawing.Size(180, 513);
            this.pnlLeft.TabIndex = 0;
            // 
            // pnlTabs
            // 
            this.pnlTabs.Controls.Add(this.tabs);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(180, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlTabs.Size = new System.Drawing.Size(829, 513);
            this.pnlTabs.TabIndex = 1;
            // 
            // FormDocumentClassEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1009, 548);
            this.MinimumSize = new System.Drawing.Size(640, 100);
            this.Name = "FormDocumentClassEdit";
            this.Text = "Edit document class";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabDocumentClass.ResumeLayout(false);
            this.pnlDocumentClass.ResumeLayout(false);
            this.pnlDocumentClass.PerformLayout();
            this.tabNumbers.ResumeLayout(false);
            this.tabNumbers.PerformLayout();
            this.tabDocumentProperties.ResumeLayout(false);
            this.tabOperatorProperties.ResumeLayout(false);
            this.tabRevisionScheme.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        private TabControlWithoutTabs tabs;
        private TabPage tabDocumentClass;
        private Panel pnlDocumentClass;
        private TxtTextBox txtDescription;
        private LblLabel lbDescription;
        private TxtTextBox txtName;
        private LblLabel lblName;
        private ToolTip toolTip;
        private TabPage tabInfo;
        private Panel pnlInfo;
        private LblLabel lblId;
        private TxtTextBox txtId;
        private TabPage tabRevisionScheme;
        private TabPage tabDocumentProperties;
        private CtlDocumentClassPropertiesEdit ctlDocumentProperties;
        private TabPage tabOperatorProperties;
        private CtlDocumentClassPropertiesEdit ctlOperatorProperties;
        private CtlDocumentRevisionCodeSchemeEdit ctlRevisionCodeScheme;
        private TxtCue txtRevisionStatuses;
        private LblLabel lblRevisionStatuses;
        private LblLabel lblTags;
        private CtlTagsEdit ctlTagsEdit;
        private TabPage tabNumbers;
        private TabControlPageSelector tabControlPageSelector;
        private Panel pnlLeft;
        private Panel pnlTabs;
        private CtlPropertyFormatEdit ctlNumberFormat;
        private LblLabel lblAlternativeNumber;
        private ChkToggle chkAutoFollowLastAlternativeNumber;
        private LblHeadingMed lblAutoFollowLastDocument;
        private LblLabel lblNumber;
        private ChkToggle chkAutoFollowLastNumber;
    }
}
