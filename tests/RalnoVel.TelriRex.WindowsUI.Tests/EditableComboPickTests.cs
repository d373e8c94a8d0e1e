using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// A site name picked from an editable combo's list reaches the bound row, as a typed one does:
	/// Mono's combo raised no TextChanged for a pick whose text matched its own stale
	/// text, or left the text as it was when the item picked was the one still selected.
	/// </summary>
	public class EditableComboPickTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public EditableComboPickTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>A click on the item of the combo's open list, as the mouse gives it.</summary>
		static void PickFromList(ComboBox combo, string item)
		{
			combo.DroppedDown = true;
			var list = (Control)typeof(ComboBox).GetField("listbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list,
				new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, combo.ItemHeight * combo.FindStringExact(item) + 2, 0) });
			LoggedInProgram.PumpUntil(() => false, 0.3);
		}

		[Fact]
		public void APickedSiteNameReachesTheRow()
		{
			m_program.Errors.Clear();
			SiteConfiguration site = SiteConfiguration.NewSiteConfiguration();
			site.Name = "Head office";
			DataPortal.Update(site);
			m_program.Main.EditProject(ProjectList.GetList(false).Single().Id);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormProjectEdit>().Any(f => f.Project != null), 20);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormProjectEdit>().Single();
			try
			{
				LoggedInProgram.Field<TabControl>(form, "tabs").SelectedTab = LoggedInProgram.Field<TabPage>(form, "tabDrawingTypes");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				var control = LoggedInProgram.Field<CtlDrawingTypesEdit>(form, "ctlDrawingTypesEdit");
				var combo = LoggedInProgram.Field<ComboBox>(control, "cboSiteName");
				var sites = LoggedInProgram.Field<BindingSource>(control, "bindSitePlotSettings");
				Assert.Contains("Head office", combo.Items.Cast<object>().Select(i => i.ToString()));
				// A new row each time, the site picked from the list.
				foreach (int row in new[] { 0, 1 })
				{
					LoggedInProgram.Field<Button>(control, "btnAddSitePlotSetting").PerformClick();
					LoggedInProgram.PumpUntil(() => false, 0.3);
					PickFromList(combo, "Head office");
					Assert.Equal("Head office", combo.Text);
					Assert.Equal(row, sites.Position);
					Assert.Equal("Head office", ((DrawingTypeSitePlotSetting)sites.Current).SiteName);
				}
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
				m_program.Errors.Clear();
			}
		}
	}
}
