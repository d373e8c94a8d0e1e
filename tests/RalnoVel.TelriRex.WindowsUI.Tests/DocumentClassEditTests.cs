using System;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class DocumentClassEditTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public DocumentClassEditTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// A document class's properties are searched down to one that is not the last; Move down
		/// moves it one place down.
		/// </summary>
		[Fact]
		public void MoveDownMovesASearchedProperty()
		{
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			DocumentPropertyTypeInfo[] types = DocumentPropertyTypeList.GetCachedList().Take(3).ToArray();
			Assert.Equal(3, types.Length);
			foreach (DocumentPropertyTypeInfo type in types)
				documentClass.DocumentProperties.AddNew(type);
			DocumentClassProperty middle = documentClass.DocumentProperties.GetProperty(types[1].Type);
			int sortOrder = middle.SortOrder;

			m_program.Errors.Clear();
			var form = new FormDocumentClassEdit(documentClass);
			form.Show();
			try
			{
				LoggedInProgram.PumpUntil(() => false, 2);
				var properties = LoggedInProgram.Field<CtlDocumentClassPropertiesEdit>(form, "ctlDocumentProperties");
				var grid = LoggedInProgram.Field<DataGridView>(properties, "grid");
				LoggedInProgram.Field<Control>(properties, "searchBox").Text = middle.Name;
				LoggedInProgram.PumpUntil(() => grid.Rows.Count == 1, 5);
				Assert.Equal(1, grid.Rows.Count);
				grid.Rows[0].Selected = true;

				LoggedInProgram.Click(LoggedInProgram.Field<Control>(properties, "btnMoveDown"));

				Assert.Equal(sortOrder + 1, middle.SortOrder);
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
