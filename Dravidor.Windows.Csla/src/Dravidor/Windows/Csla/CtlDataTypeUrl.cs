/*
 * Edits a path held as text. Browse seeds a file dialog from the current text and writes back the
 * chosen file. Open passes the trimmed text to ProcessHelper, as a folder location when it names
 * an existing directory.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeUrl : CtlDataTypeString
	{
		public CtlDataTypeUrl()
		{
			InitializeComponent();
		}

		private void Browse(object sender, EventArgs e)
		{
			// Path or File calls can throw on invalid path text; the error is shown and the dialog
			// still opens, just without a seeded folder.
			try
			{
				string path = txtValue.Text;
				if (path != string.Empty)
				{
					string directoryName = Path.GetDirectoryName(path);
					if (File.Exists(path))
					{
						dlgOpen.InitialDirectory = directoryName;
						dlgOpen.FileName = Path.GetFileName(path);
					}
					else if (Directory.Exists(directoryName))
						dlgOpen.InitialDirectory = directoryName;
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			dlgOpen.Filter = "Drawings (*.dwg)|*.dwg|Excel workbooks (*.xlsx)|*.xlsx|PDF (*.pdf)|*.pdf|Word documents (*.docx)|*.docx|All files (*.*)|*.*";
			dlgOpen.FilterIndex = int.MaxValue;
			if (dlgOpen.ShowDialog() != DialogResult.OK)
				return;
			// Setting Text in code raises no KeyUp, so the change is reported here.
			txtValue.Text = dlgOpen.FileName;
			OnCellValueChanged();
		}

		private void Open(object sender, EventArgs e)
		{
			string obj = txtValue.Text.Trim();
			if (obj == string.Empty)
				return;

			try
			{
				if (Directory.Exists(obj))
					ProcessHelper.TryOpenFileLocation(obj);
				else
					ProcessHelper.TryOpen(obj);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}
	}
}
