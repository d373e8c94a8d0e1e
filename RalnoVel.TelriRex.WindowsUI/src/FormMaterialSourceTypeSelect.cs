/*
 * Dialog that lets the user choose which of four material source types to include, using one
 * checkbox for each. The public constructor shows the held object's include flags in the boxes,
 * and OKAsync writes the box states back before calling the base OK handling. No other path in
 * this class writes to the object.
 */
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormMaterialSourceTypeSelect : Dravidor.Windows.Base.FormBaseDialog
    {
        private RalnoVel.TelriRex.Reports.MaterialSourceTypes m_materialSourceTypes;
        private ChkCheckBox chkStandardConnection;
        private ChkCheckBox chkProprietary;
        private ChkCheckBox chkFitting;
        private ChkCheckBox chkConnection;
        private System.ComponentModel.IContainer components = null;

        protected FormMaterialSourceTypeSelect()
        {
            InitializeComponent();
            return;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the checkboxes exist before their
        /// Checked state is set. materialSourceTypes must not be null, because its flags are read
        /// right away and written again in OKAsync.
        /// </summary>
        public FormMaterialSourceTypeSelect(RalnoVel.TelriRex.Reports.MaterialSourceTypes materialSourceTypes):this()
        {
            m_materialSourceTypes = materialSourceTypes;
            
            // Show which items currently selected.
            this.chkConnection.Checked = m_materialSourceTypes.IncludeConnection;
            this.chkFitting.Checked = m_materialSourceTypes.IncludeFitting;
            this.chkProprietary.Checked = m_materialSourceTypes.IncludeProprietary;
            this.chkStandardConnection.Checked = m_materialSourceTypes.IncludeStandardConnection;
            
            return;
        }
        
        /// <summary>
        /// All four flags are overwritten, not merged: ticking only Fittings sets IncludeFitting
        /// true and the other three false, whatever they were before.
        /// </summary>
        protected override System.Threading.Tasks.Task OKAsync()
        {
            // Save which items have been selected.
            m_materialSourceTypes.IncludeConnection = this.chkConnection.Checked;
            m_materialSourceTypes.IncludeFitting = this.chkFitting.Checked;
            m_materialSourceTypes.IncludeProprietary = this.chkProprietary.Checked;
            m_materialSourceTypes.IncludeStandardConnection = this.chkStandardConnection.Checked;
            
            return base.OKAsync();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
            return;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkConnection = new System.Windows.Forms.ChkCheckBox();
            this.chkFitting = new System.Windows.Forms.ChkCheckBox();
            this.chkProprietary = new System.Windows.Forms.ChkCheckBox();
            this.chkStandardConnection = new System.Windows.Forms.ChkCheckBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkStandardConnection);
            this.pnlMain.Controls.Add(this.chkProprietary);
            this.pnlMain.Controls.Add(this.chkFitting);
            this.pnlMain.Controls.Add(this.chkConnection);
            this.pnlMain.Size = new System.Drawing.Size(284, 130);
            // 
            // chkConnection
            // 
            this.chkConnection.AutoSize = true;
            this.chkConnection.Location = new System.Drawing.Point(12, 12);
            this.chkConnection.Name = "chkConnection";
            this.chkConnection.Size = new System.Drawing.Size(93, 19);
            this.chkConnection.TabIndex = 0;
            this.chkConnection.Text = "Connections";
            this.chkConnection.UseVisualStyleBackColor = true;
            // 
            // chkFitting
            // 
            this.chkFitting.AutoSize = true;
            this.chkFitting.Location = new System.Drawing.Point(12, 37);
            this.chkFitting.Name = "chkFitting";
            this.chkFitting.Size = new System.Drawing.Size(65, 19);
            this.chkFitting.TabIndex = 1;
            this.chkFitting.Text = "Fittings";
            this.chkFitting.UseVisualStyleBackColor = true;
            // 
            // chkProprietary
            // 
            this.chkProprietary.AutoSize = true;
            this.chkProprietary.Location = new System.Drawing.Point(12, 62);
            this.chkProprietary.Name = "chkProprietary";
            this.chkProprietary.Size = new System.Drawing.Size(116, 19);
            this.chkProprietary.TabIndex = 2;
            this.chkProprietary.Text = "Proprietary items";
            this.chkProprietary.UseVisualStyleBackColor = true;
            // 
            // chkStandardConnection
            // 
            this.chkStandardConnection.AutoSize = true;
            this.chkStandardConnection.Location = new System.Drawing.Point(12, 87);
            this.chkStandardConnection.Name = "chkStandardConnection";
            this.chkStandardConnection.Size = new System.Drawing.Size(141, 19);
            this.chkStandardConnection.TabIndex = 3;
            this.chkStandardConnection.Text = "Standard connections";
            this.chkStandardConnection.UseVisualStyleBackColor = true;
            // 
            // FormMaterialSourceTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(284, 165);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaterialSourceTypeSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Component Types";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
