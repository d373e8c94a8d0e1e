/*
 * A dialog that edits a FileNameEdit inside an edit level. BindUI opens the level and binds it.
 * RebindUIAsync applies or cancels that level. When the applied name is invalid, it opens a new
 * level and rebinds, so the dialog stays open with the text for the user to correct. FileName is
 * meant to be read only after a successful save.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business.Csla;

namespace Dravidor.Windows.Csla
{
	/// <summary>
	/// Asks for a file name (a FileNameEdit: required, a valid file name); OK is enabled while it
	/// is valid. FileName is the name.
	/// </summary>
	public class FormFileNameEdit : FormBaseEdit
	{
		private FileNameEdit m_fileNameEdit;

		private LblLabel lblFileName;
		private TxtTextBox txtFileName;

		protected FormFileNameEdit()
		{
			InitializeComponent();
			OKOnEnterKeyUp = true;
		}

		public FormFileNameEdit(string fileName, int maxLength)
			: this()
		{
			lblFileName.Text = FileNameEdit.FileNameProperty.FriendlyName + ":";
			txtFileName.MaxLength = maxLength;
			// A null name becomes an empty string, so the rules judge empty text and not null.
			m_fileNameEdit = FileNameEdit.NewFileNameEdit(fileName ?? string.Empty, maxLength);
			BusinessObject = m_fileNameEdit;
			txtFileName.Bind(bindObject, FileNameEdit.FileNameProperty);
			BindUI();
		}

		public override bool UseFormTextSuffix
		{
			get { return false; }
		}

		public string FileName
		{
			get { return m_fileNameEdit.FileName; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// OK is enabled from the name's validity once the form is shown.
			SetOKApplyEnabled();
			txtFileName.Focus();
			txtFileName.SelectAll();
		}

		private void BindUI()
		{
			m_fileNameEdit.BeginEdit();
			bindObject.DataSource = m_fileNameEdit;
		}

		/// <summary>
		/// Nothing is stored: the name is kept when it is valid.
		/// </summary>
		protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			bindObject.Unbind(saveObject);
			bool operationCompleted = true;
			if (saveObject)
			{
				m_fileNameEdit.ApplyEdit();
				operationCompleted = m_fileNameEdit.IsValid;
			}
			else
				m_fileNameEdit.CancelEdit();
			// Returns false for an invalid name after rebinding, so the edit can go on.
			if (rebind || !operationCompleted) BindUI();
			return Task.FromResult(operationCompleted);
		}

		private void InitializeComponent()
		{
			this.lblFileName = new System.Windows.Forms.LblLabel();
			this.txtFileName = new System.Windows.Forms.TxtTextBox();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Business.Csla.FileNameEdit);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.txtFileName);
			this.pnlMain.Controls.Add(this.lblFileName);
			this.pnlMain.Size = new System.Drawing.Size(424, 76);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 76);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(424, 35);
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(12, 15);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.TabIndex = 0;
			this.lblFileName.Text = "File name:";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(12, 36);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(400, 23);
			this.txtFileName.TabIndex = 1;
			// 
			// FormFileNameEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 111);
			this.Name = "FormFileNameEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit File Name";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
