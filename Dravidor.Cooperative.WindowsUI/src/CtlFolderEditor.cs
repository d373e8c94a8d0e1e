using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits a FolderEditor: how the folder is kept (its folder type, and the site folder when
	/// site-relative), the kept folder as text, and below it the full folder as a link that opens
	/// it, with a browse button. A folder picked by browsing is kept the shortest way the property
	/// allows (FolderEditor.SetFolderAndTryScanForRelativeFolder).
	/// </summary>
	public class CtlFolderEditor : UserControlSystemFont
	{
		private bool m_hasSetUpBindings = false;

		public BindingSource bindObject;
		public CboComboBox cboFolderType;
		public CboComboBox cboSiteFolderName;
		public TxtTextBox txtRelativeFolder;
		public CtlFileFolderBrowser ctlFolder;
		private IContainer components = null;

		public CtlFolderEditor()
		{
			InitializeComponent();
			ctlFolder.Type = CtlFileFolderBrowser.FileFolderBrowserType.Folder;
		}

		private FolderEditor FolderEditor
		{
			get { return bindObject.Current as FolderEditor; }
		}

		/// <summary>
		/// Binds the controls to the folder editor (a child of the object being edited, so its edit
		/// level follows the parent's). Null leaves the controls empty.
		/// </summary>
		public void BindUI(FolderEditor folderEditor)
		{
			if (IsDesignMode) return;

			SetUpBindings();
			if (folderEditor == null)
			{
				bindObject.DataSource = typeof(FolderEditor);
				return;
			}
			cboFolderType.SuspendBindingsAndSetDataSource(folderEditor.GetFolderTypeList());
			cboSiteFolderName.SuspendBindingsAndSetDataSource(GetSiteFolderNames());
			bindObject.DataSource = folderEditor;
			SetSiteFolderNameVisible();
		}

		private void SetUpBindings()
		{
			if (m_hasSetUpBindings) return;
			bindObject.DataSource = typeof(FolderEditor);
			cboFolderType.BindSelectedValue(bindObject, FolderEditor.FolderTypeProperty);
			cboSiteFolderName.BindText(bindObject, FolderEditor.SiteFolderNameProperty);
			txtRelativeFolder.Bind(bindObject, FolderEditor.FolderProperty);
			ctlFolder.linkValue.BindPropertyDataSourceUpdateModeNever("Text", bindObject, FolderEditor.FolderPathProperty);
			m_hasSetUpBindings = true;
		}

		/// <summary>
		/// The site folders of the current site; none when they cannot be read.
		/// </summary>
		internal static string[] GetSiteFolderNames()
		{
			var names = new List<string>();
			try
			{
				foreach (var siteFolder in SiteConfigurationFolderList.Instance)
					names.Add(siteFolder.Name);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return names.ToArray();
		}

		private void SetSiteFolderNameVisible()
		{
			var folderEditor = FolderEditor;
			cboSiteFolderName.Visible = folderEditor != null && folderEditor.IsFolderTypeSiteFolderRelative;
		}

		private void OnFolderTypeSelectionChangeCommitted(object sender, EventArgs e)
		{
			// The selection is written at once so the site folder box shows or hides with it.
			var binding = cboFolderType.DataBindings["SelectedValue"];
			if (binding != null) binding.WriteValue();
			SetSiteFolderNameVisible();
		}

		/// <summary>
		/// A folder browsed for, dropped or cleared in the link is kept the shortest way the
		/// property allows.
		/// </summary>
		private void OnFolderValueChanged(object sender, EventArgs e)
		{
			var folderEditor = FolderEditor;
			if (folderEditor == null) return;
			// The browsed value is taken before what was typed in the text box is written (which
			// shows the kept value in the link again), so the rebind below does not bring the typed
			// text back over it.
			string browsed = ctlFolder.linkValue.Text;
			foreach (Binding binding in txtRelativeFolder.DataBindings)
				binding.WriteValue();
			folderEditor.SetFolderAndTryScanForRelativeFolder(browsed);
			bindObject.ResetCurrentItem();
			SetSiteFolderNameVisible();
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
			this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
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
			// ctlFolder
			// 
			this.ctlFolder.Location = new System.Drawing.Point(0, 32);
			this.ctlFolder.Name = "ctlFolder";
			this.ctlFolder.Size = new System.Drawing.Size(423, 32);
			this.ctlFolder.TabIndex = 3;
			this.ctlFolder.ValueChanged += new System.EventHandler(this.OnFolderValueChanged);
			// 
			// CtlFolderEditor
			// 
			this.Controls.Add(this.ctlFolder);
			this.Controls.Add(this.txtRelativeFolder);
			this.Controls.Add(this.cboSiteFolderName);
			this.Controls.Add(this.cboFolderType);
			this.Name = "CtlFolderEditor";
			this.Size = new System.Drawing.Size(520, 67);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
