/*
 * Base dialog for choosing from a list: a derived form passes its items to BindUI, which binds
 * them to bindList as a sorted, filterable list keyed on the property named by the overridable
 * DefaultSortAndFilterProperty.
 */
using Csla.Core;
using Csla.Windows;
using Dravidor.Business;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public class FormBaseDialogSelect : Dravidor.Windows.Base.FormBaseDialog
	{
		protected BindingSource bindList;
		private IContainer components = null;

		public FormBaseDialogSelect()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The filterable list is returned so the caller can filter it, and the binding source
		/// shows the same list.
		/// </summary>
		protected FilterableBindingList<T> BindUI<T>(IList<T> list)
		{
			FilterableBindingList<T> filter = FilterFactory.GetSortedFilter<T>(list, DefaultSortAndFilterPropertyName);
			bindList.DataSource = filter;
			return filter;
		}

		private string DefaultSortAndFilterPropertyName
		{
			get
			{
				// Forms that do not override the property pass an empty name.
				if (DefaultSortAndFilterProperty != null)
					return DefaultSortAndFilterProperty.Name;
				return string.Empty;
			}
		}

		protected virtual IPropertyInfo DefaultSortAndFilterProperty
		{
			get { return null; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.bindList = new BindingSource(this.components);
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new Size(292, 231);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new Point(0, 231);
			this.pnlBottomBaseDialog.Size = new Size(292, 35);
			// 
			// FormBaseDialogSelect
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(292, 266);
			this.Name = "FormBaseDialogSelect";
			this.Text = "FormBaseDialogSelect";
			((ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
