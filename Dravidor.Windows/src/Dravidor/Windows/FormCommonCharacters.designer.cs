#pragma warning disable 1591

namespace Dravidor.Windows
{
    partial class FormCommonCharacters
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
            this.components = new System.ComponentModel.Container();
            this.btnCharacterMap = new System.Windows.Forms.BtnButton();
            this.grid = new Dravidor.Windows.Grid();
            this.colCharacter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlCharacterMap = new System.Windows.Forms.Panel();
            this.lblSeparatorCharacterMap = new System.Windows.Forms.LblLabel();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.lblLine = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlCharacterMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCharacterMap
            // 
            this.btnCharacterMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCharacterMap.Location = new System.Drawing.Point(12, 6);
            this.btnCharacterMap.Name = "btnCharacterMap";
            this.btnCharacterMap.Size = new System.Drawing.Size(110, 23);
            this.btnCharacterMap.TabIndex = 0;
            this.btnCharacterMap.Text = "Character &Map";
            this.btnCharacterMap.UseVisualStyleBackColor = true;
            this.btnCharacterMap.Click += new System.EventHandler(this.ShowCharacterMap);
            // 
            // grid
            // 
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.ColumnHeadersVisible = false;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCharacter,
            this.colDescription});
            this.grid.DataSource = this.bindList;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(215, 107);
            this.grid.TabIndex = 0;
            this.grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseClick);
            // 
            // colCharacter
            // 
            this.colCharacter.DataPropertyName = "Value";
            this.colCharacter.HeaderText = "Character";
            this.colCharacter.Name = "colCharacter";
            this.colCharacter.ReadOnly = true;
            this.colCharacter.Width = 40;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "Display";
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.DisplayValueItems);
            // 
            // pnlCharacterMap
            // 
            this.pnlCharacterMap.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCharacterMap.Controls.Add(this.btnCharacterMap);
            this.pnlCharacterMap.Controls.Add(this.lblSeparatorCharacterMap);
            this.pnlCharacterMap.Controls.Add(this.btnCancel);
            this.pnlCharacterMap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCharacterMap.Location = new System.Drawing.Point(0, 107);
            this.pnlCharacterMap.Name = "pnlCharacterMap";
            this.pnlCharacterMap.Padding = new System.Windows.Forms.Padding(12, 6, 12, 12);
            this.pnlCharacterMap.Size = new System.Drawing.Size(215, 41);
            this.pnlCharacterMap.TabIndex = 1;
            // 
            // lblSeparatorCharacterMap
            // 
            this.lblSeparatorCharacterMap.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSeparatorCharacterMap.Location = new System.Drawing.Point(122, 6);
            this.lblSeparatorCharacterMap.Name = "lblSeparatorCharacterMap";
            this.lblSeparatorCharacterMap.Size = new System.Drawing.Size(6, 23);
            this.lblSeparatorCharacterMap.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(128, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLine.Location = new System.Drawing.Point(0, 105);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(215, 2);
            this.lblLine.TabIndex = 2;
            // 
            // FormCommonCharacters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(215, 148);
            this.ControlBox = false;
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlCharacterMap);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FormCommonCharacters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlCharacterMap.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BtnButton btnCharacterMap;
        private Grid grid;
        private System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.Panel pnlCharacterMap;
        private System.Windows.Forms.BtnButton btnCancel;
        private System.Windows.Forms.LblLabel lblLine;
        private System.Windows.Forms.LblLabel lblSeparatorCharacterMap;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCharacter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
    }
}

#pragma warning restore 1591
