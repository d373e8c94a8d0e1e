using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlPropertyFormatEdit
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
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddPart = new System.Windows.Forms.BtnButton();
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.pnlFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.ctlMaximumLength = new System.Windows.Forms.CtlNumericUpDown();
            this.lblNumberFormat = new System.Windows.Forms.LblLabel();
            this.chkHasMaximumLength = new System.Windows.Forms.ChkCheckBox();
            this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.txtProjectNumber = new System.Windows.Forms.TxtTextBox();
            this.lblProjectNumber = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlShowTestOptions = new System.Windows.Forms.Panel();
            this.lnkShowTestOptions = new System.Windows.Forms.LnkLabel();
            this.pnlTest = new System.Windows.Forms.Panel();
            this.lblResult = new System.Windows.Forms.LblLabel();
            this.btnTestFormat = new System.Windows.Forms.BtnButton();
            this.txtResult = new System.Windows.Forms.TxtTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaximumLength)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlShowTestOptions.SuspendLayout();
            this.pnlTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.PropertyFormat);
            // 
            // btnAddPart
            // 
            this.btnAddPart.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddPart.IsLightweight = true;
            this.btnAddPart.Location = new System.Drawing.Point(150, 0);
            this.btnAddPart.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnAddPart.Name = "btnAddPart";
            this.btnAddPart.Size = new System.Drawing.Size(23, 23);
            this.btnAddPart.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddPart, "Add new part");
            this.btnAddPart.Click += new System.EventHandler(this.AddPart);
            // 
            // pnlBorder
            // 
            this.pnlBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlBorder.Controls.Add(this.pnlFlow);
            this.pnlBorder.Location = new System.Drawing.Point(150, 26);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlBorder.Size = new System.Drawing.Size(400, 124);
            this.pnlBorder.TabIndex = 1;
            // 
            // pnlFlow
            // 
            this.pnlFlow.AutoScroll = true;
            this.pnlFlow.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFlow.Location = new System.Drawing.Point(1, 1);
            this.pnlFlow.Name = "pnlFlow";
            this.pnlFlow.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFlow.Size = new System.Drawing.Size(398, 122);
            this.pnlFlow.TabIndex = 0;
            // 
            // ctlMaximumLength
            // 
            this.ctlMaximumLength.Location = new System.Drawing.Point(150, 156);
            this.ctlMaximumLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ctlMaximumLength.Name = "ctlMaximumLength";
            this.ctlMaximumLength.Size = new System.Drawing.Size(100, 23);
            this.ctlMaximumLength.TabIndex = 0;
            this.ctlMaximumLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblNumberFormat
            // 
            this.lblNumberFormat.AutoSize = true;
            this.lblNumberFormat.Location = new System.Drawing.Point(3, 36);
            this.lblNumberFormat.Name = "lblNumberFormat";
            this.lblNumberFormat.Size = new System.Drawing.Size(93, 15);
            this.lblNumberFormat.TabIndex = 0;
            this.lblNumberFormat.Text = "Number format:";
            // 
            // chkHasMaximumLength
            // 
            this.chkHasMaximumLength.AutoSize = true;
            this.chkHasMaximumLength.Location = new System.Drawing.Point(6, 157);
            this.chkHasMaximumLength.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.chkHasMaximumLength.Name = "chkHasMaximumLength";
            this.chkHasMaximumLength.Size = new System.Drawing.Size(120, 19);
            this.chkHasMaximumLength.TabIndex = 0;
            this.chkHasMaximumLength.Text = "Maximum length:";
            this.chkHasMaximumLength.UseVisualStyleBackColor = true;
            this.chkHasMaximumLength.CheckedChanged += new System.EventHandler(this.OnHasMaximumLengthCheckedChanged);
            // 
            // ctlCategory
            // 
            this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategory.Location = new System.Drawing.Point(151, 35);
            this.ctlCategory.Name = "ctlCategory";
            this.ctlCategory.Size = new System.Drawing.Size(439, 77);
            this.ctlCategory.TabIndex = 3;
            this.ctlCategory.Value = "A12 Alfa\\B34 Bravo\\C56 Charlie\\D78 Delta";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(4, 38);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(58, 15);
            this.lblCategory.TabIndex = 2;
            this.lblCategory.Text = "Category:";
            // 
            // txtProjectNumber
            // 
            this.txtProjectNumber.Editable = true;
            this.txtProjectNumber.Location = new System.Drawing.Point(151, 6);
            this.txtProjectNumber.MaxLength = 20;
            this.txtProjectNumber.Name = "txtProjectNumber";
            this.txtProjectNumber.Size = new System.Drawing.Size(400, 23);
            this.txtProjectNumber.TabIndex = 1;
            this.txtProjectNumber.Text = "12345678";
            // 
            // lblProjectNumber
            // 
            this.lblProjectNumber.AutoSize = true;
            this.lblProjectNumber.Location = new System.Drawing.Point(4, 6);
            this.lblProjectNumber.Name = "lblProjectNumber";
            this.lblProjectNumber.Size = new System.Drawing.Size(92, 15);
            this.lblProjectNumber.TabIndex = 0;
            this.lblProjectNumber.Text = "Project number:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAddPart);
            this.pnlTop.Controls.Add(this.ctlMaximumLength);
            this.pnlTop.Controls.Add(this.pnlBorder);
            this.pnlTop.Controls.Add(this.lblNumberFormat);
            this.pnlTop.Controls.Add(this.chkHasMaximumLength);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(658, 182);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlShowTestOptions
            // 
            this.pnlShowTestOptions.Controls.Add(this.lnkShowTestOptions);
            this.pnlShowTestOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowTestOptions.Location = new System.Drawing.Point(0, 182);
            this.pnlShowTestOptions.Name = "pnlShowTestOptions";
            this.pnlShowTestOptions.Size = new System.Drawing.Size(658, 21);
            this.pnlShowTestOptions.TabIndex = 1;
            // 
            // lnkShowTestOptions
            // 
            this.lnkShowTestOptions.AutoSize = true;
            this.lnkShowTestOptions.Location = new System.Drawing.Point(3, 3);
            this.lnkShowTestOptions.Name = "lnkShowTestOptions";
            this.lnkShowTestOptions.Size = new System.Drawing.Size(101, 15);
            this.lnkShowTestOptions.TabIndex = 0;
            this.lnkShowTestOptions.TabStop = true;
            this.lnkShowTestOptions.Text = "Show test options";
            this.lnkShowTestOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowTestOptions);
            // 
            // pnlTest
            // 
            this.pnlTest.Controls.Add(this.lblResult);
            this.pnlTest.Controls.Add(this.btnTestFormat);
            this.pnlTest.Controls.Add(this.txtResult);
            this.pnlTest.Controls.Add(this.txtProjectNumber);
            this.pnlTest.Controls.Add(this.lblProjectNumber);
            this.pnlTest.Controls.Add(this.lblCategory);
            this.pnlTest.Controls.Add(this.ctlCategory);
            this.pnlTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTest.Location = new System.Drawing.Point(0, 203);
            this.pnlTest.Name = "pnlTest";
            this.pnlTest.Size = new System.Drawing.Size(658, 218);
            this.pnlTest.TabIndex = 2;
            this.pnlTest.Visible = false;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(4, 195);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(42, 15);
            this.lblResult.TabIndex = 5;
            this.lblResult.Text = "Result:";
            // 
            // btnTestFormat
            // 
            this.btnTestFormat.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Code32;
            this.btnTestFormat.Location = new System.Drawing.Point(151, 118);
            this.btnTestFormat.Name = "btnTestFormat";
            this.btnTestFormat.Size = new System.Drawing.Size(99, 69);
            this.btnTestFormat.TabIndex = 4;
            this.btnTestFormat.Text = "&Test\r\nformat";
            this.btnTestFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTestFormat.Click += new System.EventHandler(this.TestFormat);
            // 
            // txtResult
            // 
            this.txtResult.Editable = false;
            this.txtResult.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.txtResult.Location = new System.Drawing.Point(151, 193);
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(400, 22);
            this.txtResult.TabIndex = 6;
            // 
            // CtlPropertyFormatEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTest);
            this.Controls.Add(this.pnlShowTestOptions);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlPropertyFormatEdit";
            this.Size = new System.Drawing.Size(658, 203);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaximumLength)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlShowTestOptions.ResumeLayout(false);
            this.pnlShowTestOptions.PerformLayout();
            this.pnlTest.ResumeLayout(false);
            this.pnlTest.PerformLayout();
            this.ResumeLayout(false);
        }
        public BindingSource bindObject;
        private ErrorProvider errorProvider;
        private ToolTip toolTip;

        #endregion
        private ChkCheckBox chkHasMaximumLength;
        private LblLabel lblNumberFormat;
        private BtnButton btnAddPart;
        private Panel pnlBorder;
        private FlowLayoutPanel pnlFlow;
        private CtlNumericUpDown ctlMaximumLength;
        private Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
        private LblLabel lblCategory;
        private TxtTextBox txtProjectNumber;
        private LblLabel lblProjectNumber;
        private Panel pnlShowTestOptions;
        private LnkLabel lnkShowTestOptions;
        private Panel pnlTop;
        private Panel pnlTest;
        private LblLabel lblResult;
        private BtnButton btnTestFormat;
        private TxtTextBox txtResult;
    }
}
