/*
 * Edits a MaterialListPaySheetOption and its item list, and lets the user save a copy to a CSV
 * file or open one through a dialog or by dropping a single file. Once shown, the form binds the
 * object inside a BeginEdit level, and RebindUIAsync later ends that level with ApplyEdit or
 * CancelEdit. When OK closes the dialog, the option's file name is written to a text file in the
 * application data folder. The next time the form is shown, that file is reopened if it still
 * exists.
 */
using Dravidor.Windows;
using RalnoVel.TelriRex.Reports;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormMaterialListPaySheetOptionEdit : Dravidor.Windows.Csla.FormBaseEdit
	{
		#region Fields
		/// <summary>
		/// Name of the text file in the application data folder. Its first line holds the path of
		/// the option file that was last confirmed with OK.
		/// </summary>
		private const string FILE_NAME = "MaterialListPaySheetOption.txt";
		private CtlMaterialListPaySheetOptionItemsEdit ctlItemsEdit;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Main
		public FormMaterialListPaySheetOptionEdit()
		{
			InitializeComponent();
			// The Save As button, the Open button and the drop target all belong to the items
			// control.
			this.ctlItemsEdit.btnSaveAs.Click += SaveAs;
			this.ctlItemsEdit.btnOpen.Click += Open;
			ctlItemsEdit.ctlDropTarget.FilesDropped += OnCtlDropTargetFilesDropped;

			this.bindItems.CurrentItemChanged += this.OnCurrentItemChanged;
			// Gives the form an empty option object, so that OnShown has something to bind even
			// when no last file is reopened.
			base.BusinessObject = MaterialListPaySheetOption.NewMaterialListPaySheetOption();
		}
		#endregion
		#region Protected
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Skips binding and file access in the designer.
			if (DesignMode) return;
			BindUI();
			this.AfterLoading();
			// Runs after the first binding. A successful reopen replaces BusinessObject and binds
			// again.
			this.TryLoadLastFilePath();
		}
		protected override void SetIcon()
		{
			base.SetIcon(Properties.Resources.MaterialList16);
		}
		/// <summary>
		/// Left empty, so the title keeps the text set in InitializeComponent.
		/// </summary>
		protected override void SetFormTextWithBusinessObject()
		{
		}
		#endregion
		#region Properties
		public MaterialListPaySheetOption MaterialListPaySheetOption
		{
			get { return this.BusinessObject as MaterialListPaySheetOption; }
		}
		#endregion
		private BindingSource bindItems => this.ctlItemsEdit.bindList;
		#region Methods		
		private void BindUI()
		{
			var format = this.MaterialListPaySheetOption;
			// Opens the edit level that RebindUIAsync later commits or reverts.
			format.BeginEdit();
			this.bindObject.DataSource = format;
			this.ctlItemsEdit.BindUI(format.Items);
		}
		protected override async Task OKAsync()
		{
			// Resetting here means a DialogResult left over from earlier cannot trigger
			// TrySaveLastFilePath; only an OK set during SaveAndCloseAsync does.
			this.DialogResult = DialogResult.None;
			await base.SaveAndCloseAsync();
			if(this.DialogResult == DialogResult.OK) TrySaveLastFilePath();
		}
		protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			this.BeforeRebindUI(saveObject);
			var success = false;
			// Change notifications stay off while both binding sources are unbound and the edit
			// level is closed, and come back on in the finally block.
			this.bindObject.RaiseListChangedEvents = false;
			bindItems.RaiseListChangedEvents = false;
			try
			{
				bindItems.Unbind(saveObject);
				this.bindObject.Unbind(saveObject);
				var format = this.MaterialListPaySheetOption;
				if (saveObject) format.ApplyEdit();
				else format.CancelEdit();
				success = true;
			}
			finally
			{
				// If unbinding or ending the edit threw, success is still false, so the UI is
				// bound again and a new edit level starts.
				if (rebind || !success) BindUI();
				this.bindObject.RaiseListChangedEvents = true;
				bindItems.RaiseListChangedEvents = true;
				if (rebind || !success)
				{
					this.bindObject.ResetBindings(false);
					bindItems.ResetBindings(false);
				}
				this.AfterRebindUI(saveObject, success);
			}
			return Task.FromResult(success);
		}
		private void SaveAs(object sender, EventArgs e)
		{
			string fileName = null;
			if (!UIHelper.ShowSaveFileDialogCsv(ref fileName, null, null, true, null, this)) return;
			if (string.IsNullOrEmpty(fileName)) return;
			var format = this.MaterialListPaySheetOption;
			// Builds a separate object from the current one and sets the chosen file name on it,
			// so the edited object's FileName is not changed by Save As.
			var format0 = MaterialListPaySheetOption.NewMaterialListPaySheetOption(format);
			format0.FileName = fileName;
			try
			{
				format0 = format0.Save();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}
		private void Open(object sender, EventArgs e)
		{
			string fileName = null;
			if (!UIHelper.ShowOpenFileDialogCsv(ref fileName, null, true, null, this)) return;
			Open(fileName);
		}
		private void Open(string fileName)
		{
			try
			{
				// If loading throws, BusinessObject is not replaced and the previous object stays
				// bound.
				this.BusinessObject = MaterialListPaySheetOption.GetMaterialListPaySheetOption(fileName);
				this.BindUI();
			}
			catch(Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtr.MaterialListPaySheetOptions, ex);
			}
		}
		private void OnCtlDropTargetFilesDropped(object sender, FilesDroppedEventArgs e)
		{
			var paths = e.FilePaths;
			if (paths == null) return;
			// Drops with zero or several files are ignored.
			if (paths.Length != 1) return;
			Open(paths[0]);
		}
		protected override void OnCurrentItemChanged()
		{
			var format = this.MaterialListPaySheetOption;
			// Keeps Save As disabled while the option is invalid.
			if (format != null) this.ctlItemsEdit.btnSaveAs.Enabled = format.IsValid;
		}
		#endregion
		#region LastFilePath
		private string LastFilePath
		{
			get
			{
				var appAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				// The folder is derived from the executing assembly, so the remembered path is
				// kept for each application.
				var appFolder = Dravidor.Business.AppDataHelper.ToAppDataFolder(appAssembly);
				var path = System.IO.Path.Combine(appFolder, FILE_NAME);
				return path;
			}
		}
		private void TrySaveLastFilePath()
		{
			var format = this.MaterialListPaySheetOption;
			if (format == null) return;
			try
			{
				// CreateText overwrites any earlier path. Errors are only dumped, so closing with
				// OK never fails because of this step.
				using (var stream = System.IO.File.CreateText(this.LastFilePath))
					stream.WriteLine(format.FileName);
			}
			catch(Exception ex)
			{
				ex.Dump();
			}
		}
		private void TryLoadLastFilePath()
		{
			try
			{
				var path = this.LastFilePath;
				if (System.IO.File.Exists(path))
				{
					var lines = System.IO.File.ReadAllLines(path);
					if (lines.Length != 0)
					{
						var path0 = lines[0];
						// Only the first line is used, and a file that no longer exists is skipped
						// without any message.
						if (System.IO.File.Exists(path0)) this.Open(path0);
					}
				}
			}
			catch(Exception ex)
			{
				ex.Dump();
			}
		}
		#endregion
		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.ctlItemsEdit = new CtlMaterialListPaySheetOptionItemsEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlItemsEdit);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// ctlItemsEdit
			// 
			this.ctlItemsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlItemsEdit.Location = new System.Drawing.Point(6, 6);
			this.ctlItemsEdit.Name = "ctlItemsEdit";
			this.ctlItemsEdit.Size = new System.Drawing.Size(952, 640);
			this.ctlItemsEdit.TabIndex = 0;
			// 
			// FormMaterialListPaySheetOptionEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "FormMaterialListPaySheetOptionEdit";
			this.Text = "Material List Pay Sheet Options";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
