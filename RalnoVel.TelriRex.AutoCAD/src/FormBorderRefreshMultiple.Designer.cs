using System.ComponentModel;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.AutoCAD.Properties;

namespace RalnoVel.TelriRex.AutoCAD
{
    partial class FormBorderRefreshMultiple
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            components = new Container();
            pnlMiddle = new Panel();
            ctlDrawingsGridSelectable = new CtlDrawingsGridSelectable();
            pnlPurgeItems = new Panel();
            lblPlot = new LblHeadingSml();
            btnEditCustomPlotSettings = new BtnLightweight();
            txtCustomPlotSettings = new TxtTextBox();
            chkPdf = new ChkCheckBox();
            chkDwf = new ChkCheckBox();
            chkCustom = new ChkCheckBox();
            chkDefault = new ChkCheckBox();
            chkPurgeItems = new ChkCheckBox();
            pnlSteelDetailer = new Panel();
            chkReprocessAll = new ChkCheckBox();
            lblSteelDetailer = new LblHeadingSml();
            chkScanForMaterialLists = new ChkCheckBox();
            chkDeleteExistingMaterialLists = new ChkCheckBox();
            bindPlotSettings = new BindingSource(components);
            toolTip = new ToolTip(components);
            ((ISupportInitialize)bindList).BeginInit();
            pnlMain.SuspendLayout();
            pnlMiddle.SuspendLayout();
            pnlPurgeItems.SuspendLayout();
            pnlSteelDetailer.SuspendLayout();
            ((ISupportInitialize)bindPlotSettings).BeginInit();
            SuspendLayout();
            // 
            // bindList
            // 
            bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingList);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlMiddle);
            pnlMain.Controls.Add(pnlSteelDetailer);
            pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // pnlMiddle
            // 
            pnlMiddle.Controls.Add(ctlDrawingsGridSelectable);
            pnlMiddle.Controls.Add(pnlPurgeItems);
            pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMiddle.Location = new System.Drawing.Point(0, 0);
            pnlMiddle.Name = "pnlMiddle";
            pnlMiddle.Size = new System.Drawing.Size(964, 544);
            pnlMiddle.TabIndex = 3;
            // 
            // ctlDrawingsGridSelectable
            // 
            ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlDrawingsGridSelectable.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 0);
            ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
            ctlDrawingsGridSelectable.Padding = new Padding(12, 12, 12, 0);
            ctlDrawingsGridSelectable.Size = new System.Drawing.Size(964, 382);
            ctlDrawingsGridSelectable.TabIndex = 0;
            // 
            // pnlPurgeItems
            // 
            pnlPurgeItems.Controls.Add(lblPlot);
            pnlPurgeItems.Controls.Add(btnEditCustomPlotSettings);
            pnlPurgeItems.Controls.Add(txtCustomPlotSettings);
            pnlPurgeItems.Controls.Add(chkPdf);
            pnlPurgeItems.Controls.Add(chkDwf);
            pnlPurgeItems.Controls.Add(chkCustom);
            pnlPurgeItems.Controls.Add(chkDefault);
            pnlPurgeItems.Controls.Add(chkPurgeItems);
            pnlPurgeItems.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlPurgeItems.Location = new System.Drawing.Point(0, 382);
            pnlPurgeItems.Name = "pnlPurgeItems";
            pnlPurgeItems.Size = new System.Drawing.Size(964, 162);
            pnlPurgeItems.TabIndex = 1;
            // 
            // lblPlot
            // 
            lblPlot.AutoSize = true;
            lblPlot.Location = new System.Drawing.Point(9, 40);
            lblPlot.Margin = new Padding(3, 12, 0, 0);
            lblPlot.Name = "lblPlot";
            lblPlot.Size = new System.Drawing.Size(28, 15);
            lblPlot.TabIndex = 15;
            lblPlot.Text = "Plot";
            // 
            // btnEditCustomPlotSettings
            // 
            btnEditCustomPlotSettings.Enabled = false;
            btnEditCustomPlotSettings.Image = Resources.Edit16;
            btnEditCustomPlotSettings.IsLightweight = true;
            btnEditCustomPlotSettings.Location = new System.Drawing.Point(547, 133);
            btnEditCustomPlotSettings.Margin = new Padding(0, 3, 3, 3);
            btnEditCustomPlotSettings.Name = "btnEditCustomPlotSettings";
            btnEditCustomPlotSettings.Size = new System.Drawing.Size(23, 23);
            btnEditCustomPlotSettings.TabIndex = 14;
            toolTip.SetToolTip(btnEditCustomPlotSettings, "Edit custom plot settings");
            btnEditCustomPlotSettings.UseVisualStyleBackColor = true;
            btnEditCustomPlotSettings.Click += EditCustomPlotSettings;
            // 
            // txtCustomPlotSettings
            // 
            txtCustomPlotSettings.Editable = false;
            txtCustomPlotSettings.Location = new System.Drawing.Point(147, 133);
            txtCustomPlotSettings.Margin = new Padding(3, 3, 0, 3);
            txtCustomPlotSettings.Name = "txtCustomPlotSettings";
            txtCustomPlotSettings.ReadOnly = true;
            txtCustomPlotSettings.Size = new System.Drawing.Size(400, 23);
            txtCustomPlotSettings.TabIndex = 13;
            txtCustomPlotSettings.Text = "(None)";
            // 
            // chkPdf
            // 
            chkPdf.AutoSize = true;
            chkPdf.Location = new System.Drawing.Point(12, 85);
            chkPdf.Name = "chkPdf";
            chkPdf.Size = new System.Drawing.Size(47, 19);
            chkPdf.TabIndex = 10;
            chkPdf.Text = "&PDF";
            chkPdf.UseVisualStyleBackColor = true;
            // 
            // chkDwf
            // 
            chkDwf.AutoSize = true;
            chkDwf.Location = new System.Drawing.Point(12, 110);
            chkDwf.Name = "chkDwf";
            chkDwf.Size = new System.Drawing.Size(51, 19);
            chkDwf.TabIndex = 11;
            chkDwf.Text = "&DWF";
            chkDwf.UseVisualStyleBackColor = true;
            // 
            // chkCustom
            // 
            chkCustom.AutoSize = true;
            chkCustom.Location = new System.Drawing.Point(12, 135);
            chkCustom.Name = "chkCustom";
            chkCustom.Size = new System.Drawing.Size(71, 19);
            chkCustom.TabIndex = 12;
            chkCustom.Text = "C&ustom:";
            chkCustom.UseVisualStyleBackColor = true;
            chkCustom.CheckedChanged += chkCustom_CheckedChanged;
            // 
            // chkDefault
            // 
            chkDefault.AutoSize = true;
            chkDefault.Location = new System.Drawing.Point(12, 60);
            chkDefault.Name = "chkDefault";
            chkDefault.Size = new System.Drawing.Size(107, 19);
            chkDefault.TabIndex = 9;
            chkDefault.Text = "P&hysical plotter";
            chkDefault.UseVisualStyleBackColor = true;
            // 
            // chkPurgeItems
            // 
            chkPurgeItems.AutoSize = true;
            chkPurgeItems.Location = new System.Drawing.Point(12, 6);
            chkPurgeItems.Name = "chkPurgeItems";
            chkPurgeItems.Size = new System.Drawing.Size(217, 19);
            chkPurgeItems.TabIndex = 0;
            chkPurgeItems.Text = "&Purge items not used in the drawing";
            chkPurgeItems.UseVisualStyleBackColor = true;
            // 
            // pnlSteelDetailer
            // 
            pnlSteelDetailer.Controls.Add(chkReprocessAll);
            pnlSteelDetailer.Controls.Add(lblSteelDetailer);
            pnlSteelDetailer.Controls.Add(chkScanForMaterialLists);
            pnlSteelDetailer.Controls.Add(chkDeleteExistingMaterialLists);
            pnlSteelDetailer.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlSteelDetailer.Location = new System.Drawing.Point(0, 544);
            pnlSteelDetailer.Name = "pnlSteelDetailer";
            pnlSteelDetailer.Size = new System.Drawing.Size(964, 102);
            pnlSteelDetailer.TabIndex = 1;
            // 
            // chkReprocessAll
            // 
            chkReprocessAll.AutoSize = true;
            chkReprocessAll.Location = new System.Drawing.Point(12, 77);
            chkReprocessAll.Name = "chkReprocessAll";
            chkReprocessAll.Size = new System.Drawing.Size(94, 19);
            chkReprocessAll.TabIndex = 3;
            chkReprocessAll.Text = "&Reprocess all";
            chkReprocessAll.UseVisualStyleBackColor = true;
            // 
            // lblSteelDetailer
            // 
            lblSteelDetailer.AutoSize = true;
            lblSteelDetailer.Location = new System.Drawing.Point(9, 9);
            lblSteelDetailer.Margin = new Padding(3, 12, 3, 0);
            lblSteelDetailer.Name = "lblSteelDetailer";
            lblSteelDetailer.Size = new System.Drawing.Size(118, 15);
            lblSteelDetailer.TabIndex = 0;
            lblSteelDetailer.Text = "Steel Detailer options";
            // 
            // chkScanForMaterialLists
            // 
            chkScanForMaterialLists.AutoSize = true;
            chkScanForMaterialLists.Location = new System.Drawing.Point(12, 52);
            chkScanForMaterialLists.Name = "chkScanForMaterialLists";
            chkScanForMaterialLists.Size = new System.Drawing.Size(232, 19);
            chkScanForMaterialLists.TabIndex = 2;
            chkScanForMaterialLists.Text = "&Scan for manually created material lists";
            chkScanForMaterialLists.UseVisualStyleBackColor = true;
            // 
            // chkDeleteExistingMaterialLists
            // 
            chkDeleteExistingMaterialLists.AutoSize = true;
            chkDeleteExistingMaterialLists.Location = new System.Drawing.Point(12, 27);
            chkDeleteExistingMaterialLists.Name = "chkDeleteExistingMaterialLists";
            chkDeleteExistingMaterialLists.Size = new System.Drawing.Size(171, 19);
            chkDeleteExistingMaterialLists.TabIndex = 1;
            chkDeleteExistingMaterialLists.Text = "&Delete existing material lists";
            chkDeleteExistingMaterialLists.UseVisualStyleBackColor = true;
            // 
            // bindPlotSettings
            // 
            bindPlotSettings.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
            // 
            // FormBorderRefreshMultiple
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            ClientSize = new System.Drawing.Size(964, 681);
            MinimumSize = new System.Drawing.Size(500, 350);
            Name = "FormBorderRefreshMultiple";
            Text = "Refresh Multiple Borders";
            ((ISupportInitialize)bindList).EndInit();
            pnlMain.ResumeLayout(false);
            pnlMiddle.ResumeLayout(false);
            pnlPurgeItems.ResumeLayout(false);
            pnlPurgeItems.PerformLayout();
            pnlSteelDetailer.ResumeLayout(false);
            pnlSteelDetailer.PerformLayout();
            ((ISupportInitialize)bindPlotSettings).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
