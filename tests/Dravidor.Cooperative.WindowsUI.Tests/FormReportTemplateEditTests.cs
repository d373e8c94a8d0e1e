/*
 * Drives the report template editor form in process. The test shows the form, sets controls found
 * by name, clicks buttons with PerformClick and pumps messages so the handlers run, then reads the
 * saved template back from a fresh database.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Xunit;

namespace Dravidor.Cooperative.WindowsUI.Tests
{
	public class FormReportTemplateEditTests
	{
		static ReportTemplateType NewDrawingRegisterType()
		{
			var fields = new ReportTemplateFieldTypes();
			fields.Add(1, "Drawing number", true, "Number");
			fields.Add(2, "Title", true, "Title");
			fields.Add(3, "Revision", false, "Rev");
			return new ReportTemplateType(9001, "Drawing register", "XLSX", "Excel workbook (*.xlsx)|*.xlsx", fields, new ReportTemplateOptionTypes());
		}

		/// <summary>
		/// Searches the whole control tree. Single fails if the name is missing or used twice, so a
		/// renamed control fails the test at once.
		/// </summary>
		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Pumps messages every 10 ms until done returns true or 20 seconds pass, then asserts, so
		/// a form that never finishes fails the test instead of hanging it.
		/// </summary>
		static void PumpUntil(Func<bool> done)
		{
			var end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Report templates ▸ New: the editor shows the new template of its type; a name typed in
		/// and a field moved down are saved with the template (and its fields) when OK is clicked,
		/// and the editor closes.
		/// </summary>
		[Fact]
		public void OkSavesTheTemplateAndItsFieldOrder()
		{
			using (var database = new TestDatabase())
			{
				// The test database starts without tables, so the schema is created before
				// anything can be saved.
				database.CreateSchema();
				var type = NewDrawingRegisterType();
				var template = ReportTemplate.NewReportTemplate(type);
				// The id is captured before editing so the template can be fetched afterwards
				// without holding the edited instance.
				Guid id = template.Id;

				using (var form = new FormReportTemplateEdit(template))
				{
					form.Show();
					Application.DoEvents();
					Assert.Equal(type.Key, form.Key);

					Find<TextBox>(form, "txtName").Text = "Register for the client";
					// Switches to the second tab, where the fields grid is, and lets the change be
					// processed before the grid is used.
					Find<TabControl>(form, "tabs").SelectedIndex = 1;
					Application.DoEvents();
					var gridFields = Find<DataGridView>(form, "gridFields");
					// Making row 0 (field 1) current means Move down places it below field 2.
					gridFields.CurrentCell = gridFields.Rows[0].Cells[0];
					Find<Button>(form, "btnMoveDown").PerformClick();
					Application.DoEvents();

					Find<Button>(form, "btnOK").PerformClick();
					// Waits for the form to hide after OK before the template is read back.
					PumpUntil(() => !form.Visible);
				}

				var saved = ReportTemplate.GetReportTemplate(id, type);
				Assert.Equal("Register for the client", saved.Name);
				// Sorting by SortOrder gives 2, 1, 3: only field 1 moved, one place down.
				Assert.Equal(new[] { 2, 1, 3 }, saved.Fields.OrderBy(f => f.SortOrder).Select(f => f.Field).ToArray());
			}
		}
	}
}
