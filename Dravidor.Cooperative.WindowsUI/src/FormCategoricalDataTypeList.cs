/*
 * Lists the categorical data types as CategoricalDataTypeInfo rows, which LoadAsync fills in. New
 * and Edit pass the work to GenericDataUI.Instance. DeleteAsync deletes the selected rows after
 * the user confirms.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The categorical data types (named sets of coded values that properties can take). The
	/// editors open where GenericDataUI.Instance keeps them.
	/// </summary>
	public class FormCategoricalDataTypeList : FormDockBaseList
	{
		public FormCategoricalDataTypeList()
		{
			InitializeComponent();
			grid.BeginInit();
			grid.AddTextBoxColumn(CategoricalDataTypeInfo.NameProperty);
			grid.AddCheckBoxColumn(CategoricalDataTypeInfo.IsFlagsProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
			SetUpContextMenu();
		}

		public override string HelpKeyword => "categorical-data-type";

		protected override Type ListedType => typeof(CategoricalDataType);

		protected override async Task LoadAsync()
		{
			bindList.DataSource = await CategoricalDataTypeList.GetListAsync();
		}

		protected override void New()
		{
			GenericDataUI.Instance.NewCategoricalDataType();
		}

		protected override void Edit()
		{
			// Edit does nothing when no row is current.
			var info = bindList.Current as CategoricalDataTypeInfo;
			if (info != null) GenericDataUI.Instance.EditCategoricalDataType(info.Id);
		}

		protected override async Task DeleteAsync()
		{
			var items = grid.GetSelectedDataBoundItems<CategoricalDataTypeInfo>(true);
			if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;
			// Items are deleted one at a time. An exception stops the loop, and the items already
			// deleted stay deleted.
			foreach (var item in items)
			{
				await CategoricalDataType.DeleteCategoricalDataTypeAsync(item.Id);
				// Each deletion is announced before the docked content keyed by that id is closed.
				ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(CategoricalDataType), item.Id);
				CloseDockContent(item.Id);
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.CategoricalDataTypeList);
			this.Name = "FormCategoricalDataTypeList";
			this.Text = "Categorical Data Types";
			this.ResumeLayout(false);
		}
	}
}
