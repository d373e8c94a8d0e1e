using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits a FileNameEditor: how the file name is kept (its folder type, and the site folder when
	/// site-relative), the kept file name as text, and below it the full file name as a link that
	/// opens it, with a browse button. A file picked by browsing is kept relative to the owner
	/// folder or a site folder when the property allows it, else absolute.
	/// </summary>
	public class CtlFileNameEditor : UserControlSystemFont
	{
		/// <summary>
		/// The dialog the browse button opens.
		/// </summary>
		public enum FileBrowserType
		{
			OpenFileDialog,
			SaveFileDialog
		}

		private bool m_hasSetUpBindings = false;
		private FileBrowserType m_type = FileBrowserType.OpenFileDialog;

		public BindingSource bindObject;
		public CboComboBox cboFolderType;
		public CboComboBox cboSiteFolderName;
		public TxtTextBox txtRelativeFolder;
		public CtlFileFolderBrowser ctlFileName;
		/// <summary>
		/// The save dialog of ctlFileName.
		/// </summary>
		public SaveFileDialog dlgFileSave;
		private IContainer components = null;

		public CtlFileNameEditor()
		{
			InitializeComponent();
			dlgFileSave = ctlFileName.dlgFileSave;
			Type = FileBrowserType.OpenFileDialog;
		}

		[DefaultValue(typeof(FileBrowserType), "OpenFileDialog")]
		public FileBrowserType Type
		{
			get { return m_type; }
			set
			{
				m_type = value;
				ctlFileName.Type = value == FileBrowserType.SaveFileDialog
					? CtlFileFolderBrowser.FileFolderBrowserType.FileSave
					: CtlFileFolderBrowser.FileFolderBrowserType.FileOpen;
			}
		}

		/// <summary>
		/// Sets the file type filter of the open and save dialogs.
		/// </summary>
		public void SetFilters(string filter)
		{
			ctlFileName.dlgFileOpen.Filter = filter;
			ctlFileName.dlgFileSave.Filter = filter;
		}

		private FileNameEditor FileNameEditor
		{
			get { return bindObject.Current as FileNameEditor; }
		}

		/// <summary>
		/// Binds the controls to the file name editor (a child of the object being edited). Null
		/// leaves the controls empty.
		/// </summary>
		public void BindUI(FileNameEditor fileNameEditor)
		{
			if (IsDesignMode) return;

			SetUpBindings();
			if (fileNameEditor == null)
			{
				bindObject.DataSource = typeof(FileNameEditor);
				return;
			}
			cboFolderType.SuspendBindingsAndSetDataSource(fileNameEditor.GetFolderTypeList());
			cboSiteFolderName.SuspendBindingsAndSetDataSource(CtlFolderEditor.GetSiteFolderNames());
			bindObject.DataSource = fileNameEditor;
			SetSiteFolderNameVisible();
		}

		private void SetUpBindings()
		{
			if (m_hasSetUpBindings) return;
			bindObject.DataSource = typeof(FileNameEditor);
			cboFolderType.BindSelectedValue(bindObject, FileNameEditor.FolderTypeProperty);
			cboSiteFolderName.BindText(bindObject, FileNameEditor.SiteFolderNameProperty);
			txtRelativeFolder.Bind(bindObject, FileNameEditor.FileNameProperty);
			ctlFileName.linkValue.BindPropertyDataSourceUpdateModeNever("Text", bindObject, FileNameEditor.FilePathProperty);
			m_hasSetUpBindings = true;
		}

		private void SetSiteFolderNameVisible()
		{
			var fileNameEditor = FileNameEditor;
			cboSiteFolderName.Visible = fileNameEditor != null && fileNameEditor.IsFolderTypeSiteFolderRelative;
		}

		private void OnFolderTypeSelectionChangeCommitted(object sender, EventArgs e)
		{
			var binding = cboFolderType.DataBindings["SelectedValue"];
			if (binding != null) binding.WriteValue();
			SetSiteFolderNameVisible();
		}

		/// <summary>
		/// A file browsed for, dropped or cleared in the link is kept relative to the owner folder
		/// when the property allows a relative folder type and the file is below it, else below a
		/// site folder of the current site when allowed, else absolute.
		/// </summary>
		private void OnFileNameValueChanged(object sender, EventArgs e)
		{
			var fileNameEditor = FileNameEditor;
			if (fileNameEditor == null) return;
			// The browsed value is taken before what was typed in the text box is written (which
			// shows the kept value in the link again), so the rebind below does not bring the typed
			// text back over it.
			string browsed = ctlFileName.linkValue.Text;
			foreach (Binding binding in txtRelativeFolder.DataBindings)
				binding.WriteValue();
			SetFileNameAndTryScanForRelativeFolder(fileNameEditor, browsed);
			bindObject.ResetCurrentItem();
			SetSiteFolderNameVisible();
		}

		internal static void SetFileNameAndTryScanForRelativeFolder(FileNameEditor fileNameEditor, string fileName)
		{
			fileName = fileName == null ? string.Empty : fileName.Trim();
			var folderTypes = fileNameEditor.GetFolderTypeList();
			string relative;
			if (Path.IsPathRooted(fileName))
			{
				string ownerFolder = fileNameEditor.OwnerFolder;
				foreach (var folderType in new[] { FolderTypeAPSJF.Relative, FolderTypeAPSJF.Project, FolderTypeAPSJF.Job })
				{
					if (!CanBeFolderType(folderTypes, folderType) || string.IsNullOrEmpty(ownerFolder)) continue;
					if (PathHelper.ScanForRelativePath(PathHelper.RemoveDirectorySeparator(ownerFolder), fileName, out relative))
					{
						fileNameEditor.FolderType = folderType;
						fileNameEditor.SiteFolderName = string.Empty;
						fileNameEditor.FileName = relative;
						return;
					}
				}
				if (CanBeFolderType(folderTypes, FolderTypeAPSJF.SiteFolderRelative))
				{
					foreach (var siteFolder in SiteConfigurationFolderList.Instance)
					{
						if (string.IsNullOrEmpty(siteFolder.Folder)) continue;
						if (PathHelper.ScanForRelativePath(PathHelper.RemoveDirectorySeparator(siteFolder.Folder), fileName, out relative))
						{
							fileNameEditor.FolderType = FolderTypeAPSJF.SiteFolderRelative;
							fileNameEditor.SiteFolderName = siteFolder.Name;
							fileNameEditor.FileName = relative;
							return;
						}
					}
				}
			}
			if (CanBeFolderType(folderTypes, FolderTypeAPSJF.Absolute))
			{
				fileNameEditor.FolderType = FolderTypeAPSJF.Absolute;
				fileNameEditor.SiteFolderName = string.Empty;
			}
			fileNameEditor.FileName = fileName;
		}

		private static bool CanBeFolderType(DisplayValueItems folderTypes, FolderTypeAPSJF folderType)
		{
			foreach (var item in folderTypes)
			{
				if (item.Value is FolderTypeAPSJF && (FolderTypeAPSJF)item.Value == folderType)
					return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindObject = new System.Windows.Forms.BindingSource(this.components);
			this.cboFolderType = new System.Windows.Forms.CboComboBox();
			this.cboSiteFolderName = new System.Windows.Forms.CboComboBox();
			this.txtRelativeFolder = new System.Windows.Forms.TxtTextBox();
			this.ctlFileName = new Dravidor.Windows.CtlFileFolderBrowser();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			this.SuspendLayout();
			// 
			// cboFolderType
			// 
			this.cboFolderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFolderType.Location = new System.Drawing.Point(0, 3);
			this.cboFolderType.Name = "cboFolderType";
			this.cboFolderType.Size = new System.Drawing.Size(150, 23);
			this.cboFolderType.TabIndex = 0;
			this.cboFolderType.SelectionChangeCommitted += new System.EventHandler(this.OnFolderTypeSelectionChangeCommitted);
			// 
			// cboSiteFolderName
			// 
			this.cboSiteFolderName.Location = new System.Drawing.Point(156, 3);
			this.cboSiteFolderName.Name = "cboSiteFolderName";
			this.cboSiteFolderName.Size = new System.Drawing.Size(120, 23);
			this.cboSiteFolderName.TabIndex = 1;
			this.cboSiteFolderName.Visible = false;
			// 
			// txtRelativeFolder
			// 
			this.txtRelativeFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtRelativeFolder.Location = new System.Drawing.Point(282, 3);
			this.txtRelativeFolder.Name = "txtRelativeFolder";
			this.txtRelativeFolder.Size = new System.Drawing.Size(238, 23);
			this.txtRelativeFolder.TabIndex = 2;
			// 
			// ctlFileName
			// 
			this.ctlFileName.Location = new System.Drawing.Point(0, 32);
			this.ctlFileName.Name = "ctlFileName";
			this.ctlFileName.Size = new System.Drawing.Size(423, 32);
			this.ctlFileName.TabIndex = 3;
			this.ctlFileName.ValueChanged += new System.EventHandler(this.OnFileNameValueChanged);
			// 
			// CtlFileNameEditor
			// 
			this.Controls.Add(this.ctlFileName);
			this.Controls.Add(this.txtRelativeFolder);
			this.Controls.Add(this.cboSiteFolderName);
			this.Controls.Add(this.cboFolderType);
			this.Name = "CtlFileNameEditor";
			this.Size = new System.Drawing.Size(520, 67);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
