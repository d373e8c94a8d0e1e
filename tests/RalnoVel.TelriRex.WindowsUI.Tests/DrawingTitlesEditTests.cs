using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class DrawingTitlesEditTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public DrawingTitlesEditTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// Tools ▸ Drawing ▸ Titles 3 edits its titles with the collection form's buttons, as the
		/// other collection forms do: New adds a row to type in, Move up/down and Sort A to Z reorder
		/// the rows, Delete removes the current one, all without an error.
		/// </summary>
		[Fact]
		public void TitlesAreAddedMovedSortedAndDeleted()
		{
			m_program.Errors.Clear();
			var form = m_program.OpenFromMenu<FormDefaultDrawingTitlesEdit>("menuDrawingTitles3");
			try
			{
				var grid = LoggedInProgram.Field<DataGridView>(form, "grid");
				Func<string[]> titles = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue?.ToString()).ToArray();
				Action<string> click = name =>
				{
					LoggedInProgram.Click(LoggedInProgram.Field<Control>(form, name));
					LoggedInProgram.PumpUntil(() => false, 0.3);
				};
				foreach (string title in new[] { "B", "C", "A" })
				{
					click("btnNew");
					// The new row, the list's first too, is edited at once.
					Assert.NotNull(grid.EditingControl);
					grid.EditingControl.Text = title;
					grid.EndEdit();
				}
				Assert.Equal(new[] { "B", "C", "A" }, titles());
				click("btnMoveUp");
				Assert.Equal(new[] { "B", "A", "C" }, titles());
				click("btnMoveDown");
				Assert.Equal(new[] { "B", "C", "A" }, titles());
				click("btnSortAscending");
				Assert.Equal(new[] { "A", "B", "C" }, titles());
				click("btnDelete");
				Assert.Equal(new[] { "B", "C" }, titles());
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
