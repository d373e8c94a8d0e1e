/*
 * Collects .dwg file paths and an optional issue date format for importing revisions. Each edit of
 * the format box formats the current time, showing either a preview or an error, and OK stays
 * enabled only while no error is set. Added files are keyed by full path, so duplicates are
 * skipped. FileNames sorts the list on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoVel.TelriRex.AutoCAD.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// A dialog to ask for a list of files to import as revisions.
	/// </summary>
	public partial class FormImportRevisions : FormBaseDialog
	{
		public FormImportRevisions()
		{
			InitializeComponent();
		}

		/// <inheritdoc/>
		public override string HelpKeyword => "import-revision";

		/// <summary>
		/// Gets the files to import.
		/// </summary>
		public ListView.ListViewItemCollection FileNames
		{
			get
			{
				listView.Sort();
				return listView.Items;
			}
		}

		/// <summary>
		/// Gets the date format to use for custom stamp
		/// </summary>
		public string IssueDateFormat => txtIssueDateFormat.Text.Trim();

		private void ValidateDateFormat(object sender, EventArgs e)
		{
			ValidateDateFormat();
		}

		private void ValidateDateFormat()
		{
			string format = txtIssueDateFormat.Text;
			string message = null;

			if (format.Length == 0)
				lblPreview.Text = string.Empty;
			else
			{
				try
				{
					lblPreview.Text = "Preview: " + DateTime.Now.ToString(format);
				}
				catch
				{
					lblPreview.Text = message = "Date format is not valid";
				}
			}

			errorProvider.SetError(txtIssueDateFormat, message);
			SetOKEnabled();
		}

		private void SetOKEnabled()
		{
			// SetError with null clears the error, and GetError then returns an empty string. An
			// empty box or any format that works therefore enables OK.
			OKEnabled = errorProvider.GetError(txtIssueDateFormat) == string.Empty;
		}

		private void Add(object sender, EventArgs e)
		{
			if (dlgOpen.ShowDialog() != DialogResult.OK)
				return;

			foreach (string name in dlgOpen.FileNames)
			{
				if (listView.Items.ContainsKey(name))
					continue;

				listView.Items.Add(name, name, -1);
			}
		}

		private void Remove(object sender, EventArgs e)
		{
			// The loop runs backwards because each removal shrinks SelectedItems, and a forward
			// loop would skip entries.
			for (int i = listView.SelectedItems.Count - 1; i >= 0; i--)
			{
				var item = listView.SelectedItems[i];
				item.Remove();
			}
		}
	}
}
