using System;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class AddNewTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public AddNewTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// Add new in a sub-list of an edit form makes the new row the current one, as Windows'
		/// binding does, so what is typed next fills the new row and leaves the one before as it
		/// was: Tools ▸ Configuration's import file types, a second type added and typed. OK follows
		/// the new row: closed while it is empty, open once the type typed makes it valid.
		/// </summary>
		[Fact]
		public void TypingAfterAddNewFillsTheNewRow()
		{
			FormConfigurationEdit form = m_program.OpenFromMenu<FormConfigurationEdit>("menuConfiguration");
			try
			{
				LoggedInProgram.Field<TabControl>(form, "tabs").SelectedTab = LoggedInProgram.Field<TabPage>(form, "tabMiscellaneous");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				var fileTypes = LoggedInProgram.Field<CtlValuesEdit>(form, "ctlImportDocumentIncludeFileTypes");
				var grid = LoggedInProgram.Field<DataGridView>(fileTypes, "grid");
				Control add = LoggedInProgram.Field<Control>(fileTypes, "btnAddNew"), ok = LoggedInProgram.Field<Control>(form, "btnOK");
				// The list's first row is clicked to type in it.
				LoggedInProgram.Click(add);
				grid.CurrentCell = grid.Rows[0].Cells[0];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "log";
				grid.EndEdit();
				LoggedInProgram.Click(add);
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Assert.False(ok.Enabled);
				grid.EditingControl.Text = "pdf";
				grid.EndEdit();
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Assert.Equal(new[] { "log", "pdf" }, fileTypes.bindList.Cast<FileExtension>().Select(e => e.Value).ToArray());
				Assert.True(ok.Enabled);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
