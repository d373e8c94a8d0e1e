/*
 * Edits one report template in a docked form. The form either receives the template or loads it by
 * id when first shown, after the registered helper has had its chance to add items to the More
 * menu. BindUI opens an edit level and points the name, title, areas, paper and orientation
 * bindings at the template, the fields at a sorted then filtered view, and the options at their
 * grid. RebindUIAsync unbinds the child sources first, then saves or cancels, and binds again when
 * asked to or when the operation failed. Moving a field changes the template's own field order,
 * then re-sorts and re-filters the view.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits a report template: its name, title, areas, paper, the fields it shows (in their
	/// order, with their headers and alignment) and its options. A product adds its own menu items
	/// to MenuMore through the registered IReportTemplateHelper.
	/// </summary>
	public class FormReportTemplateEdit : FormDockBaseEdit
	{
		/// <summary>
		/// Shared by every editor and read in OnShown, so only a helper registered before a form is
		/// shown adds items to that form.
		/// </summary>
		private static IReportTemplateHelper s_reportTemplateHelper;

		private readonly Guid m_id;
		private readonly int m_key;
		/// <summary>
		/// Wraps the template's Fields ordered by SortOrder; null until BindUI finds a template.
		/// </summary>
		private SortableBindingList<ReportTemplateField> m_fieldsSorted;
		/// <summary>
		/// Wraps the sorted view, so filtering keeps the sort; this is what bindFields shows, and
		/// RefreshFieldsFilter does nothing while it is null.
		/// </summary>
		private FilterableBindingList<ReportTemplateField> m_fieldsFilter;

		private BindingSource bindFields;
		private BindingSource bindOptions;
		private TabControl tabs;
		private TabPage tabGeneral;
		private TabPage tabFields;
		private TabPage tabOptions;
		private LblLabel lblType;
		private TxtTextBox txtType;
		private LblLabel lblName;
		private TxtTextBox txtName;
		private LblLabel lblTitle;
		private TxtTextBox txtTitle;
		private LblLabel lblAreas;
		private TxtTextBox txtAreas;
		private LblLabel lblPaperSize;
		private CboComboBox cboPaperSize;
		private LblLabel lblPageOrientation;
		private CboComboBox cboPageOrientation;
		private Panel pnlFieldsTop;
		private ChkCheckBox chkShowVisibleFieldsOnly;
		private BtnLightweight btnMoveUp;
		private BtnLightweight btnMoveDown;
		private BtnButton btnMore;
		private ContextMenuStrip menuMore;
		private Grid gridFields;
		private Grid gridOptions;
		private IContainer components = null;

		protected FormReportTemplateEdit()
		{
			InitializeComponent();
			// Columns and bindings are set up against property descriptors before any template
			// exists; BindUI supplies the data sources later.
			SetUpBindings();
		}

		/// <summary>
		/// Used when only the id and type key are known; OnShown then loads the template
		/// asynchronously.
		/// </summary>
		public FormReportTemplateEdit(Guid id, int key)
			: this()
		{
			m_id = id;
			m_key = key;
		}

		/// <summary>
		/// Used when the template is already in memory; OnShown binds it at once without loading.
		/// </summary>
		public FormReportTemplateEdit(ReportTemplate instance)
			: this()
		{
			m_id = instance.Id;
			m_key = instance.ReportTemplateType.Key;
			BusinessObject = instance;
		}

		/// <summary>
		/// The product's additions to every report template editor.
		/// </summary>
		public static void RegisterReportTemplateHelper(IReportTemplateHelper helper)
		{
			s_reportTemplateHelper = helper;
		}

		/// <summary>
		/// The key of the report template type.
		/// </summary>
		public int Key
		{
			get { return m_key; }
		}

		public ReportTemplate ReportTemplate
		{
			get { return BusinessObject as ReportTemplate; }
		}

		/// <summary>
		/// The menu of the More button; its button shows only when the menu has items.
		/// </summary>
		public ContextMenuStrip MenuMore
		{
			get { return menuMore; }
		}

		public override string HelpKeyword => "report-template";

		#region Load and bind

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			if (s_reportTemplateHelper != null)
				s_reportTemplateHelper.SetUpFormReportTemplateEdit(this);
			// Checked only after the helper has run, so a menu left empty keeps the button hidden.
			btnMore.Visible = menuMore.Items.Count > 0;
			// Not awaited; TryLoadAsync catches and shows its own errors.
			if (ReportTemplate == null)
				_ = TryLoadAsync();
			else
			{
				BindUI();
				SetFormTextWithBusinessObject();
				SetOKApplyEnabled();
			}
		}

		private async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				// If loading throws, BusinessObject stays null and BindUI is skipped, but
				// AfterLoading still runs after the error is shown.
				BusinessObject = await ReportTemplate.GetReportTemplateAsync(m_id);
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			AfterLoading();
		}

		private void SetUpBindings()
		{
			// Each combo lists every enum value, with its name as the display text.
			cboPaperSize.SetDataSource(DisplayValueItems.GetList<PaperSizeEnum>(v => v.ToString()));
			cboPageOrientation.SetDataSource(DisplayValueItems.GetList<PageOrientationEnum>(v => v.ToString()));

			txtName.Bind(bindObject, ReportTemplate.NameProperty);
			txtTitle.Bind(bindObject, ReportTemplate.TitleProperty);
			txtAreas.Bind(bindObject, ReportTemplate.AreasProperty);
			cboPaperSize.Bind(bindObject, ReportTemplate.PaperSizeProperty);
			cboPageOrientation.Bind(bindObject, ReportTemplate.PageOrientationProperty);

			gridFields.BeginInit();
			gridFields.AddTextBoxColumn(ReportTemplateField.FriendlyNameProperty);
			gridFields.AddCheckBoxColumn(ReportTemplateField.IsVisibleProperty, false);
			gridFields.AddTextBoxColumn(ReportTemplateField.HeaderProperty, false);
			gridFields.AddComboBoxColumn(ReportTemplateField.AlignmentHorizontalProperty,
				DisplayValueItems.GetList<AlignmentHorizontal>(v => v.ToString()), readOnly: false);
			gridFields.AddBlankFillColumn();
			gridFields.AutoGenerateColumns = false;
			gridFields.DataSource = bindFields;
			gridFields.EndInit();

			gridOptions.BeginInit();
			gridOptions.AddTextBoxColumn(ReportTemplateOption.FriendlyNameProperty);
			gridOptions.AddTextBoxColumn(ReportTemplateOption.ValueProperty, false);
			gridOptions.AddBlankFillColumn();
			gridOptions.AutoGenerateColumns = false;
			gridOptions.DataSource = bindOptions;
			gridOptions.EndInit();

			SubscribeOnCurrentItemChanged(bindFields, bindOptions);
		}

		private void BindUI()
		{
			var reportTemplate = ReportTemplate;
			if (reportTemplate == null)
			{
				// With no template, the bindings keep the type as their source rather than an
				// object.
				bindObject.DataSource = typeof(ReportTemplate);
				return;
			}
			// Opens the edit level that RebindUIAsync later closes with ApplyEdit or CancelEdit;
			// every BindUI call opens one, including the one after a failed save.
			reportTemplate.BeginEdit();
			txtType.Text = reportTemplate.ReportTemplateType.NameAndExtension;
			bindObject.DataSource = reportTemplate;
			m_fieldsSorted = new SortableBindingList<ReportTemplateField>(reportTemplate.Fields);
			// Fields with SortOrder 3, 1 and 2 are listed in the order 1, 2, 3.
			m_fieldsSorted.ApplySort(nameof(ReportTemplateField.SortOrder), ListSortDirection.Ascending);
			m_fieldsFilter = new FilterableBindingList<ReportTemplateField>(m_fieldsSorted);
			bindFields.DataSource = m_fieldsFilter;
			bindOptions.DataSource = reportTemplate.Options;
			RefreshFieldsFilter();
		}

		/// <summary>
		/// Shows the fields again after their order or visibility changed: in their order, all of
		/// them or only the visible ones.
		/// </summary>
		public void RefreshFieldsFilter()
		{
			if (m_fieldsFilter == null) return;
			// The sort is refreshed first because moves and edits change SortOrder, and the filter
			// is then applied again over the newly sorted rows.
			m_fieldsSorted.RefreshSort();
			if (chkShowVisibleFieldsOnly.Checked)
				m_fieldsFilter.ApplyFilter(nameof(ReportTemplateField.IsVisible), true);
			else
				m_fieldsFilter.RemoveFilter();
			// ResetBindings(false) tells the grid that the rows changed but the columns did not.
			bindFields.ResetBindings(false);
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List-change events stay off while the sources are unbound and the object is saved or
			// cancelled, so the controls do not react to a half-unbound state.
			bindObject.RaiseListChangedEvents = false;
			bindFields.RaiseListChangedEvents = false;
			bindOptions.RaiseListChangedEvents = false;
			try
			{
				// Child sources are unbound before bindObject so their edit levels close first.
				bindOptions.Unbind(saveObject);
				bindFields.Unbind(saveObject);
				bindObject.Unbind(saveObject);
				var reportTemplate = ReportTemplate;
				if (saveObject)
				{
					// The edit level opened in BindUI is committed before the save.
					reportTemplate.ApplyEdit();
					try
					{
						// SaveAsync returns the saved object, which replaces BusinessObject so
						// later edits and rebinds use that instance.
						reportTemplate = await reportTemplate.SaveAsync();
						BusinessObject = reportTemplate;
						ObjectEventHelper.Instance.OnObjectSaved(this, reportTemplate);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// A failed save leaves operationCompleted false, so the finally block
						// binds the template again and editing can go on.
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					reportTemplate.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// Binds again when the caller asks or when the save failed; after a successful
				// operation with rebind false, the controls stay unbound.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				bindFields.RaiseListChangedEvents = true;
				bindOptions.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
				{
					// The resets run only after events are switched back on, so the controls pick
					// up the rebound data.
					bindObject.ResetBindings(false);
					bindFields.ResetBindings(false);
					bindOptions.ResetBindings(false);
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		#endregion

		#region Fields

		private void OnShowVisibleFieldsOnlyCheckedChanged(object sender, EventArgs e)
		{
			RefreshFieldsFilter();
		}

		private void MoveUp(object sender, EventArgs e)
		{
			MoveField(-1);
		}

		private void MoveDown(object sender, EventArgs e)
		{
			MoveField(1);
		}

		private void MoveField(int offset)
		{
			var reportTemplate = ReportTemplate;
			// Current is the highlighted row of the filtered view; nothing moves when there is no
			// template or no row.
			var field = bindFields.Current as ReportTemplateField;
			if (reportTemplate == null || field == null) return;
			// An offset of -1 moves up and 1 moves down; the move is made on the template's Fields
			// by field.Field, and the view is only re-sorted afterwards.
			reportTemplate.Fields.MoveField(field.Field, offset);
			RefreshFieldsFilter();
			// Reselects the moved field at its new row, so repeated clicks keep moving the same
			// field.
			bindFields.Position = bindFields.IndexOf(field);
		}

		private void ShowMenuMore(object sender, EventArgs e)
		{
			// Opens the menu just below the button.
			menuMore.Show(btnMore, 0, btnMore.Height);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindFields = new System.Windows.Forms.BindingSource(this.components);
			this.bindOptions = new System.Windows.Forms.BindingSource(this.components);
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.tabFields = new System.Windows.Forms.TabPage();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.lblType = new System.Windows.Forms.LblLabel();
			this.txtType = new System.Windows.Forms.TxtTextBox();
			this.lblName = new System.Windows.Forms.LblLabel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.lblTitle = new System.Windows.Forms.LblLabel();
			this.txtTitle = new System.Windows.Forms.TxtTextBox();
			this.lblAreas = new System.Windows.Forms.LblLabel();
			this.txtAreas = new System.Windows.Forms.TxtTextBox();
			this.lblPaperSize = new System.Windows.Forms.LblLabel();
			this.cboPaperSize = new System.Windows.Forms.CboComboBox();
			this.lblPageOrientation = new System.Windows.Forms.LblLabel();
			this.cboPageOrientation = new System.Windows.Forms.CboComboBox();
			this.pnlFieldsTop = new System.Windows.Forms.Panel();
			this.chkShowVisibleFieldsOnly = new System.Windows.Forms.ChkCheckBox();
			this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
			this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
			this.btnMore = new System.Windows.Forms.BtnButton();
			this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.gridFields = new Dravidor.Windows.Grid();
			this.gridOptions = new Dravidor.Windows.Grid();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridOptions)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabFields.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.pnlFieldsTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.ReportTemplate);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tabs);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6);
			this.pnlMain.Size = new System.Drawing.Size(624, 406);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 406);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(624, 35);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabGeneral);
			this.tabs.Controls.Add(this.tabFields);
			this.tabs.Controls.Add(this.tabOptions);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Name = "tabs";
			this.tabs.TabIndex = 0;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.lblType);
			this.tabGeneral.Controls.Add(this.txtType);
			this.tabGeneral.Controls.Add(this.lblName);
			this.tabGeneral.Controls.Add(this.txtName);
			this.tabGeneral.Controls.Add(this.lblTitle);
			this.tabGeneral.Controls.Add(this.txtTitle);
			this.tabGeneral.Controls.Add(this.lblPaperSize);
			this.tabGeneral.Controls.Add(this.cboPaperSize);
			this.tabGeneral.Controls.Add(this.lblPageOrientation);
			this.tabGeneral.Controls.Add(this.cboPageOrientation);
			this.tabGeneral.Controls.Add(this.lblAreas);
			this.tabGeneral.Controls.Add(this.txtAreas);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(9, 12);
			this.lblType.Name = "lblType";
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Type:";
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(150, 9);
			this.txtType.Name = "txtType";
			this.txtType.ReadOnly = true;
			this.txtType.Size = new System.Drawing.Size(300, 23);
			this.txtType.TabIndex = 1;
			this.txtType.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(9, 41);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name (required):";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(150, 38);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(300, 23);
			this.txtName.TabIndex = 3;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(9, 70);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "Title:";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(150, 67);
			this.txtTitle.MaxLength = 100;
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(300, 23);
			this.txtTitle.TabIndex = 5;
			// 
			// lblPaperSize
			// 
			this.lblPaperSize.AutoSize = true;
			this.lblPaperSize.Location = new System.Drawing.Point(9, 99);
			this.lblPaperSize.Name = "lblPaperSize";
			this.lblPaperSize.TabIndex = 6;
			this.lblPaperSize.Text = "Paper size:";
			// 
			// cboPaperSize
			// 
			this.cboPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPaperSize.Location = new System.Drawing.Point(150, 96);
			this.cboPaperSize.Name = "cboPaperSize";
			this.cboPaperSize.Size = new System.Drawing.Size(150, 23);
			this.cboPaperSize.TabIndex = 7;
			// 
			// lblPageOrientation
			// 
			this.lblPageOrientation.AutoSize = true;
			this.lblPageOrientation.Location = new System.Drawing.Point(9, 128);
			this.lblPageOrientation.Name = "lblPageOrientation";
			this.lblPageOrientation.TabIndex = 8;
			this.lblPageOrientation.Text = "Page orientation:";
			// 
			// cboPageOrientation
			// 
			this.cboPageOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPageOrientation.Location = new System.Drawing.Point(150, 125);
			this.cboPageOrientation.Name = "cboPageOrientation";
			this.cboPageOrientation.Size = new System.Drawing.Size(150, 23);
			this.cboPageOrientation.TabIndex = 9;
			// 
			// lblAreas
			// 
			this.lblAreas.AutoSize = true;
			this.lblAreas.Location = new System.Drawing.Point(9, 157);
			this.lblAreas.Name = "lblAreas";
			this.lblAreas.TabIndex = 10;
			this.lblAreas.Text = "Areas (one a line):";
			// 
			// txtAreas
			// 
			this.txtAreas.Location = new System.Drawing.Point(150, 154);
			this.txtAreas.Multiline = true;
			this.txtAreas.Name = "txtAreas";
			this.txtAreas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAreas.Size = new System.Drawing.Size(300, 100);
			this.txtAreas.TabIndex = 11;
			// 
			// tabFields
			// 
			this.tabFields.Controls.Add(this.gridFields);
			this.tabFields.Controls.Add(this.pnlFieldsTop);
			this.tabFields.Name = "tabFields";
			this.tabFields.Padding = new System.Windows.Forms.Padding(3);
			this.tabFields.TabIndex = 1;
			this.tabFields.Text = "Fields";
			this.tabFields.UseVisualStyleBackColor = true;
			// 
			// pnlFieldsTop
			// 
			this.pnlFieldsTop.Controls.Add(this.btnMore);
			this.pnlFieldsTop.Controls.Add(this.btnMoveDown);
			this.pnlFieldsTop.Controls.Add(this.btnMoveUp);
			this.pnlFieldsTop.Controls.Add(this.chkShowVisibleFieldsOnly);
			this.pnlFieldsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFieldsTop.Name = "pnlFieldsTop";
			this.pnlFieldsTop.Size = new System.Drawing.Size(600, 32);
			this.pnlFieldsTop.TabIndex = 0;
			// 
			// chkShowVisibleFieldsOnly
			// 
			this.chkShowVisibleFieldsOnly.AutoSize = true;
			this.chkShowVisibleFieldsOnly.Location = new System.Drawing.Point(6, 6);
			this.chkShowVisibleFieldsOnly.Name = "chkShowVisibleFieldsOnly";
			this.chkShowVisibleFieldsOnly.TabIndex = 0;
			this.chkShowVisibleFieldsOnly.Text = "Show visible fields only";
			this.chkShowVisibleFieldsOnly.CheckedChanged += new System.EventHandler(this.OnShowVisibleFieldsOnlyCheckedChanged);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new System.Drawing.Point(200, 3);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
			this.btnMoveUp.TabIndex = 1;
			this.btnMoveUp.Text = "Move up";
			this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new System.Drawing.Point(281, 3);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(85, 23);
			this.btnMoveDown.TabIndex = 2;
			this.btnMoveDown.Text = "Move down";
			this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
			// 
			// btnMore
			// 
			this.btnMore.Location = new System.Drawing.Point(372, 3);
			this.btnMore.Name = "btnMore";
			this.btnMore.Size = new System.Drawing.Size(75, 23);
			this.btnMore.TabIndex = 3;
			this.btnMore.Text = "More";
			this.btnMore.Visible = false;
			this.btnMore.Click += new System.EventHandler(this.ShowMenuMore);
			// 
			// gridFields
			// 
			this.gridFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFields.Name = "gridFields";
			this.gridFields.TabIndex = 1;
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.gridOptions);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabOptions.TabIndex = 2;
			this.tabOptions.Text = "Options";
			this.tabOptions.UseVisualStyleBackColor = true;
			// 
			// gridOptions
			// 
			this.gridOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridOptions.Name = "gridOptions";
			this.gridOptions.TabIndex = 0;
			// 
			// FormReportTemplateEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.Name = "FormReportTemplateEdit";
			this.Text = "Edit Report Template";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridOptions)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabFields.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.pnlFieldsTop.ResumeLayout(false);
			this.pnlFieldsTop.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
