/*
 * Edits one PlotSetting in a data-bound dialog and draws a preview of the plot orientation. The
 * constructor fills the device, style sheet, scale and rotation lists, then hands the object to
 * BindUI, which binds it through bindObject. Choosing a device refills the paper sizes and may
 * replace PaperSize. A change of paper or rotation recomputes m_isMediaTall and the preview image.
 * RebindUIAsync detaches the controls, then saves or cancels the edit and rebinds, so
 * m_plotSetting, BusinessObject and bindObject must keep pointing at the same instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class FormPlotSettingEdit : FormBaseEdit
	{
		#region Fields

		private PlotSetting m_plotSetting;
		/// <summary>
		/// Set only by SetIsMediaTallAndOrientationImage from Manager.IsMediaTall, and read by
		/// SetOrientationImage to choose between the tall and wide image sets.
		/// </summary>
		private bool m_isMediaTall;
		#endregion
		#region Controls
		private System.Windows.Forms.CboComboBox cboDevice;
		private System.Windows.Forms.CboComboBox cboPaperSize;
		private System.Windows.Forms.TxtTextBox txtName;
		private System.Windows.Forms.CboComboBox cboStyleSheet;
		private System.Windows.Forms.LblLabel lblImage;
		private System.Windows.Forms.ChkCheckBox chkPlotToFile;
		private System.Windows.Forms.CboComboBox cboScaleType;
		private BindingSource bindScaleType;
		private System.Windows.Forms.CboComboBox cboRotation;
		private System.ComponentModel.IContainer components = null;
		#endregion Controls

		#region Form

		/// <summary>
		/// VS Designer Constructor. 
		/// Use <see cref="FormPlotSettingEdit(PlotSetting)"/> to use as a business object dialog.
		/// </summary>
		protected FormPlotSettingEdit()
		{
			InitializeComponent();
			// Each entry pairs a display text with an enum value, and cboRotation's ValueMember
			// "Value" lets the Rotation binding carry the enum itself.
			var rotations = new DisplayValueItems();
			rotations.Add("0", PlotSetting.PlotRotation.Degrees000);
			rotations.Add("90", PlotSetting.PlotRotation.Degrees090);
			rotations.Add("180", PlotSetting.PlotRotation.Degrees180);
			rotations.Add("270", PlotSetting.PlotRotation.Degrees270);
			cboRotation.DataSource = rotations;
		}

		/// <summary>
		/// Constructor used for adding/ editing objects
		/// </summary>
		public FormPlotSettingEdit(PlotSetting plotSetting)
			: this()
		{
			bindScaleType.DataSource = ScaleTypeExtensions.GetList(ScaleType.ScaleToFit);
			// Setting these data sources can raise the selection handlers before m_plotSetting is
			// assigned two lines later. That is why the handlers return early on null.
			cboDevice.DataSource = Manager.GetDeviceNames();
			cboStyleSheet.DataSource = Manager.GetStyleSheets();
			m_plotSetting = plotSetting;
			if (m_plotSetting.IsNew)
				this.Text = this.Text.Replace(StringsBiz.New, StringsBiz.Edit);
			// BindUI must follow the assignment above, because it binds and previews whatever
			// m_plotSetting holds.
			BindUI();
		}
		#region HelpKeyword
		public override string HelpKeyword
		{
			get { return "plot-settings"; }
		}
		#endregion HelpKeyword

		#endregion Form

		#region Imp
		private void BindUI()
		{
			// The base form's BusinessObject and the binding source get the same instance, and
			// SetOrientationImage then draws the preview for its current Rotation.
			BusinessObject = m_plotSetting;
			bindObject.DataSource = m_plotSetting;
			SetOrientationImage();
		}
		/// <summary>
		/// Rebinds the UI.
		/// </summary>
		/// <param name="saveObject">If this parameter is true then the object is saved else its edits are cancelled.</param>
		/// <param name="rebind">If true then rebind the controls to the business object, else no.</param>
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			// Ends true after a successful save or a cancel, and false only when SaveAsync threw.
			bool operationCompleted = false;
			// Stop list-change notifications while unbinding and saving, so bound controls don't
			// react to the object being detached or replaced halfway through.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				if (saveObject)
				{
					m_plotSetting.ApplyEdit();
					try
					{
						// SaveAsync returns a new instance, so both the form's field and
						// BusinessObject must point at it, or later edits would go to the stale
						// copy.
						BusinessObject = m_plotSetting = await m_plotSetting.SaveAsync();
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// operationCompleted stays false and m_plotSetting keeps the unsaved
						// instance, which the finally block binds again.
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_plotSetting.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// Rebind when asked, and also when the save failed, because Unbind has already
				// detached the controls and the form would otherwise show nothing editable.
				if (rebind || !operationCompleted)
					BindUI();
				// Turn notifications back on only after BindUI, so ResetBindings refreshes the
				// controls once against the final object.
				bindObject.RaiseListChangedEvents = true;
				if(rebind || !operationCompleted)
					bindObject.ResetBindings(false);
			}
			return operationCompleted;
		}
		private void SetIsMediaTallAndOrientationImage()
		{
			if (m_plotSetting == null)
				return;
			// Before a device has filled the paper list there is no selection, so the flag and the
			// image are left unchanged.
			if (cboPaperSize.SelectedValue == null)
				return;
			try
			{
				// Uses the device stored on the object rather than the combo text. This relies on
				// the Device binding having already pushed the selection.
				m_isMediaTall = Manager.IsMediaTall(m_plotSetting.Device, cboPaperSize.SelectedValue.ToString());
				SetOrientationImage();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void SetOrientationImage()
		{
			if (m_plotSetting == null)
				return;
			// m_isMediaTall stays false until a paper size has been evaluated, so the preview
			// starts with the wide images. A rotation outside these four cases leaves the current
			// image unchanged.
			switch (m_plotSetting.Rotation)
			{
				case PlotSetting.PlotRotation.Degrees000:
					lblImage.Image = m_isMediaTall ? Properties.Resources.PlotOrientationTallPortrait : Properties.Resources.PlotOrientationWideLandscape;
					break;
				case PlotSetting.PlotRotation.Degrees090:
					lblImage.Image = m_isMediaTall ? Properties.Resources.PlotOrientationTallLandscape : Properties.Resources.PlotOrientationWidePortrait;
					break;
				case PlotSetting.PlotRotation.Degrees180:
					lblImage.Image = m_isMediaTall ? Properties.Resources.PlotOrientationTallPortraitUpsideDown : Properties.Resources.PlotOrientationWideLandscapeUpsideDown;
					break;
				case PlotSetting.PlotRotation.Degrees270:
					lblImage.Image = m_isMediaTall ? Properties.Resources.PlotOrientationTallLandscapeUpsideDown : Properties.Resources.PlotOrientationWidePortraitUpsideDown;
					break;
			}
		}
		#endregion Imp

		#region Event Handlers

		private void OnDeviceSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (cboDevice.Text == string.Empty)
					return;
				if (m_plotSetting == null)
					return;

				string deviceName = cboDevice.Text;
				string firstMedia;

				// The combo box lists the device's media as Key/Value pairs, and firstMedia is the
				// fallback when the current paper size doesn't fit.
				List<KeyValuePair<string, string>> medias = Manager.GetMediaNames(deviceName, out firstMedia);
				cboPaperSize.DataSource = medias;


				// Despite its name, the flag becomes true only when the object's PaperSize equals
				// a Key for the new device. A blank or whitespace PaperSize skips the search.
				// Example: PaperSize "A4" with a device whose keys lack "A4" ends with PaperSize
				// set to firstMedia.
				bool deviceFound = false;
				//Set the value if not in the list.
				if (m_plotSetting.PaperSize.Trim() != string.Empty)
				{
					foreach (var x in medias)
					{
						// The match is exact on the untrimmed value, so a PaperSize with
						// surrounding spaces is not found and is replaced.
						if (x.Key == m_plotSetting.PaperSize)
						{
							deviceFound = true;
							break;
						}
					}
				}
				if (!deviceFound)
					m_plotSetting.PaperSize = firstMedia;

				// Push the possibly changed PaperSize back into the freshly filled combo box.
				bindObject.ResetBindings(false);

				// These devices always plot to file, so the box is checked and locked for them.
				// Any other device re-enables the box and leaves PlotToFile as it is.
				bool ploToFileDisabled = deviceName == "DWG To PDF.pc3"
					|| deviceName == "DWF6 ePlot.pc3"
					|| deviceName == "PublishToWeb JPG.pc3"
					|| deviceName == "PublishToWeb PNG.pc3";
				// The Checked binding uses the default update mode, so the true written to the
				// object reaches the box through the binding.
				chkPlotToFile.Enabled = !ploToFileDisabled;
				if (ploToFileDisabled)
					m_plotSetting.PlotToFile = true;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void OnMediaSelectedIndexChanged(object sender, EventArgs e)
		{
			// Paper changes alter the tall or wide state, so the flag is recomputed before the
			// image.
			SetIsMediaTallAndOrientationImage();
		}
		private void OnRotationSelectedIndexChanged(object sender, EventArgs e)
		{
			// Rotation alone would not change the tall flag, but the shared helper also redraws
			// the image, which the new rotation needs.
			SetIsMediaTallAndOrientationImage();
		}
		#endregion Event Handlers

		#region Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Most bindings update the object on each property change, so the handlers see the new
		/// Device and PaperSize values while the dialog is still open.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.cboDevice = new System.Windows.Forms.CboComboBox();
            this.cboPaperSize = new System.Windows.Forms.CboComboBox();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.cboStyleSheet = new System.Windows.Forms.CboComboBox();
            this.lblImage = new System.Windows.Forms.LblLabel();
            this.chkPlotToFile = new System.Windows.Forms.ChkCheckBox();
            this.cboScaleType = new System.Windows.Forms.CboComboBox();
            this.bindScaleType = new System.Windows.Forms.BindingSource(this.components);
            this.cboRotation = new System.Windows.Forms.CboComboBox();
            System.Windows.Forms.LblLabel lblDevice = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblPaperSize = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblName = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblStyleSheet = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblPlotRotation = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblPlotScale = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindScaleType)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cboRotation);
            this.pnlMain.Controls.Add(lblPlotScale);
            this.pnlMain.Controls.Add(this.cboScaleType);
            this.pnlMain.Controls.Add(this.lblImage);
            this.pnlMain.Controls.Add(lblPlotRotation);
            this.pnlMain.Controls.Add(this.chkPlotToFile);
            this.pnlMain.Controls.Add(lblDevice);
            this.pnlMain.Controls.Add(this.cboDevice);
            this.pnlMain.Controls.Add(lblPaperSize);
            this.pnlMain.Controls.Add(this.cboPaperSize);
            this.pnlMain.Controls.Add(lblName);
            this.pnlMain.Controls.Add(this.txtName);
            this.pnlMain.Controls.Add(lblStyleSheet);
            this.pnlMain.Controls.Add(this.cboStyleSheet);
            this.pnlMain.Size = new System.Drawing.Size(567, 221);
            // 
            // ewiProvider
            // 
            this.ewiProvider.DataSource = this.bindObject;
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 221);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(567, 35);
            // 
            // lblDevice
            // 
            lblDevice.AutoSize = true;
            lblDevice.Location = new System.Drawing.Point(9, 44);
            lblDevice.Name = "lblDevice";
            lblDevice.Size = new System.Drawing.Size(45, 15);
            lblDevice.TabIndex = 2;
            lblDevice.Text = "Device:";
            // 
            // lblPaperSize
            // 
            lblPaperSize.AutoSize = true;
            lblPaperSize.Location = new System.Drawing.Point(9, 73);
            lblPaperSize.Name = "lblPaperSize";
            lblPaperSize.Size = new System.Drawing.Size(62, 15);
            lblPaperSize.TabIndex = 4;
            lblPaperSize.Text = "Paper size:";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(9, 15);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(42, 15);
            lblName.TabIndex = 0;
            lblName.Text = "Name:";
            // 
            // lblStyleSheet
            // 
            lblStyleSheet.AutoSize = true;
            lblStyleSheet.Location = new System.Drawing.Point(9, 102);
            lblStyleSheet.Name = "lblStyleSheet";
            lblStyleSheet.Size = new System.Drawing.Size(66, 15);
            lblStyleSheet.TabIndex = 6;
            lblStyleSheet.Text = "Style sheet:";
            // 
            // lblPlotRotation
            // 
            lblPlotRotation.AutoSize = true;
            lblPlotRotation.Location = new System.Drawing.Point(9, 162);
            lblPlotRotation.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            lblPlotRotation.Name = "lblPlotRotation";
            lblPlotRotation.Size = new System.Drawing.Size(76, 15);
            lblPlotRotation.TabIndex = 9;
            lblPlotRotation.Text = "Plot rotation:";
            // 
            // lblPlotScale
            // 
            lblPlotScale.AutoSize = true;
            lblPlotScale.Location = new System.Drawing.Point(9, 191);
            lblPlotScale.Name = "lblPlotScale";
            lblPlotScale.Size = new System.Drawing.Size(60, 15);
            lblPlotScale.TabIndex = 12;
            lblPlotScale.Text = "Plot scale:";
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSetting);
            this.bindObject.CurrentItemChanged += new System.EventHandler(this.OnCurrentItemChanged);
            // 
            // cboDevice
            // 
			this.cboDevice.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Device", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point(150, 41);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(400, 23);
            this.cboDevice.TabIndex = 3;
            this.cboDevice.SelectedIndexChanged += new System.EventHandler(this.OnDeviceSelectedIndexChanged);
            // 
            // cboPaperSize
            // 
			this.cboPaperSize.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindObject, "PaperSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboPaperSize.DisplayMember = "Value";
            this.cboPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaperSize.FormattingEnabled = true;
            this.cboPaperSize.Location = new System.Drawing.Point(150, 70);
            this.cboPaperSize.Name = "cboPaperSize";
            this.cboPaperSize.Size = new System.Drawing.Size(400, 23);
            this.cboPaperSize.TabIndex = 5;
            this.cboPaperSize.ValueMember = "Key";
            this.cboPaperSize.SelectedIndexChanged += new System.EventHandler(this.OnMediaSelectedIndexChanged);
            // 
            // txtName
            // 
			this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 12);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 1;
            // 
            // cboStyleSheet
            // 
			this.cboStyleSheet.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "StyleSheet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboStyleSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyleSheet.FormattingEnabled = true;
            this.cboStyleSheet.Location = new System.Drawing.Point(150, 99);
            this.cboStyleSheet.Name = "cboStyleSheet";
            this.cboStyleSheet.Size = new System.Drawing.Size(400, 23);
            this.cboStyleSheet.TabIndex = 7;
            // 
            // lblImage
            // 
            this.lblImage.ImageKey = "TallLandscape.png";
            this.lblImage.Location = new System.Drawing.Point(283, 153);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(32, 32);
            this.lblImage.TabIndex = 11;
            // 
            // chkPlotToFile
            // 
            this.chkPlotToFile.AutoSize = true;
			this.chkPlotToFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindObject, "PlotToFile", true));
            this.chkPlotToFile.Location = new System.Drawing.Point(12, 128);
            this.chkPlotToFile.Name = "chkPlotToFile";
            this.chkPlotToFile.Size = new System.Drawing.Size(80, 19);
            this.chkPlotToFile.TabIndex = 8;
            this.chkPlotToFile.Text = "Plot to file";
            // 
            // cboScaleType
            // 
			this.cboScaleType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindObject, "ScaleType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboScaleType.DataSource = this.bindScaleType;
            this.cboScaleType.DisplayMember = "Display";
            this.cboScaleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScaleType.FormattingEnabled = true;
            this.cboScaleType.Location = new System.Drawing.Point(150, 188);
            this.cboScaleType.Name = "cboScaleType";
            this.cboScaleType.Size = new System.Drawing.Size(121, 23);
            this.cboScaleType.TabIndex = 13;
            this.cboScaleType.ValueMember = "Value";
            // 
            // bindScaleType
            // 
            this.bindScaleType.DataSource = typeof(Dravidor.Business.DisplayValueItems);
            // 
            // cboRotation
            // 
			this.cboRotation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindObject, "Rotation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboRotation.DisplayMember = "Display";
            this.cboRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRotation.FormattingEnabled = true;
            this.cboRotation.Location = new System.Drawing.Point(150, 159);
            this.cboRotation.Name = "cboRotation";
            this.cboRotation.Size = new System.Drawing.Size(121, 23);
            this.cboRotation.TabIndex = 10;
            this.cboRotation.ValueMember = "Value";
            this.cboRotation.SelectedIndexChanged += new System.EventHandler(this.OnRotationSelectedIndexChanged);
            // 
            // FormPlotSettingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScroll = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 256);
            this.MinimumSize = new System.Drawing.Size(583, 295);
            this.Name = "FormPlotSettingEdit";
            this.Text = "Edit Plot Setting";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindScaleType)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion Designer generated code
	}
}
