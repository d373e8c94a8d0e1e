using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class DocumentFormatEditorTests
	{
		/// <summary>
		/// The import's number format editor shows each file's format as tiles: on a file whose format
		/// is parsed right to left ("*NN"), moved to from one read left to right ("NN"), a tile
		/// clicked keeps the format right to left.
		/// </summary>
		[Fact]
		public void TileClickKeepsTheFilesRightToLeftFormat()
		{
			DocumentFilesToImport files = DocumentFilesToImport.NewDocumentFilesToImport();
			DocumentFileToImport first = files.AddNew(Path.Combine(Path.GetTempPath(), "AB-12.pdf"), false, null);
			DocumentFileToImport second = files.AddNew(Path.Combine(Path.GetTempPath(), "CD-34.pdf"), false, null);
			first.NumberFormat = "NN";
			second.NumberFormat = "*NN";

			using (var form = new Form())
			{
				var editor = new CtlDocumentFormatEditor { Mode = CtlDocumentFormatEditor.ModeEnum.Number, Dock = DockStyle.Fill };
				form.Controls.Add(editor);
				var bindFiles = new BindingSource { DataSource = files };
				editor.SetBindingSource(bindFiles);
				form.Show();
				try
				{
					var tiles = LoggedInProgram.Field<FlowLayoutPanel>(editor, "pnlTiles");
					Func<string> tileTexts = () => string.Concat(tiles.Controls.Cast<Control>().Select(c => c.Text));
					bindFiles.Position = 1;
					LoggedInProgram.PumpUntil(() => tileTexts() == "CD-34", 5);
					Assert.Equal("CD-34", tileTexts());

					// The "D" tile is clicked, as the mouse gives it.
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(tiles.Controls[1], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

					Assert.Equal("*N?NN", second.NumberFormat);
				}
				finally
				{
					editor.OnClosing();
				}
			}
		}
	}
}
