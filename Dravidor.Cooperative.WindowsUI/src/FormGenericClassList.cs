/*
 * Lists the generic classes in a grid bound to bindList, which LoadAsync fills from
 * GenericClassList. Creating and editing are handed to GenericDataUI.Instance. Deleting walks the
 * selected rows one by one: it deletes the class, announces the deletion through
 * ObjectEventHelper, then closes any dock content open for that id.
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
	/// The generic classes (the user-defined kinds of object, with their properties). The editors
	/// open where GenericDataUI.Instance keeps them.
	/// </summary>
	public class FormGenericClassList : FormDockBaseList
	{
		public FormGenericClassList()
		{
			InitializeComponent();
			grid.BeginInit();
			grid.AddTextBoxColumn(GenericClassInfo.NameProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
			SetUpContextMenu();
		}

		public override string HelpKeyword => "generic-class";

		protected override Type ListedType => typeof(GenericClass);

		protected override async Task LoadAsync()
		{
			bindList.DataSource = await GenericClassList.GetListAsync();
		}

		protected override void New()
		{
			GenericDataUI.Instance.NewGenericClass();
		}

		protected override void Edit()
		{
			var info = bindList.Current as GenericClassInfo;
			// With no current row, for example when the list is empty, Edit does nothing.
			if (info != null) GenericDataUI.Instance.EditGenericClass(info.Id);
		}

		protected override async Task DeleteAsync()
		{
			var items = grid.GetSelectedDataBoundItems<GenericClassInfo>(true);
			if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;
			// Each item is deleted, announced and closed before the next one starts. If a delete
			// throws, the loop ends there: earlier items stay deleted and later ones are left
			// alone.
			foreach (var item in items)
			{
				await GenericClass.DeleteGenericClassAsync(item.Id);
				ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(GenericClass), item.Id);
				CloseDockContent(item.Id);
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.GenericClassList);
			this.Name = "FormGenericClassList";
			this.Text = "Generic Classes";
			this.ResumeLayout(false);
		}
	}
}
