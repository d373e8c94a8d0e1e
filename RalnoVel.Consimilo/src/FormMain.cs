/*
 * Compares two files in a window: a background loader reads their lines, a CsvReader parses file 1
 * and its completion parses file 2, and OrderColumns aligns table 2's columns with table 1 by
 * name. Check boxes keyed by column index mark id and non-comparable columns, and a
 * DataTableComparer turns both tables into a changes table and any id-conflict tables, each shown
 * on a tab that is added only once its data exists. File names, line arrays, tables and the
 * changes table are shared fields, and each new file choice clears what was derived from that
 * file. Worker completions return early once the form is disposed.
 */
using RalnoVel.Consimilo.Properties;
using Dravidor.Business;
using Dravidor.Data;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RalnoVel.Consimilo
{
	/// <summary>
	/// The form holds one comparison at a time. Each stage, from file name to lines, table, check
	/// boxes and changes, is rebuilt from the stage before it, and a change upstream drops
	/// everything below it.
	/// </summary>
	public class FormMain : FormBase
	{
		/// <summary>
		/// The key is the column index and equals the box's Tag. The id set and the non-comparable
		/// set use the same index for the same column, so the CheckedChanged handlers can find the
		/// partner box in the other set.
		/// </summary>
		private class IndexCheckBoxDictionary : Dictionary<int, CheckBox>
		{
			/// <summary>
			/// The result holds the keys of the ticked boxes and is empty when none is ticked. The
			/// comparer receives these indexes as column positions.
			/// </summary>
			public IntList GetSelectedIndexes()
			{
				IntList result = new IntList();
				foreach (KeyValuePair<int, CheckBox> keyValuePair in this)
				{
					CheckBox checkBox = keyValuePair.Value;
					if (checkBox.Checked)
						result.Add(keyValuePair.Key);
				}
				return result;
			}
		}

		/// <summary>
		/// Initialise passes the same texts as literals rather than these constants, so a change
		/// here must be repeated there.
		/// </summary>
		public const string CADTECH_SOFTWARE = "CadTech Software";

		public const string CONSIMILO = "Consimilo";

		/// <summary>
		/// The full path, from the Select files dialog or from the browser's link text. It is used
		/// for loading, for the known-report check, for the suggested save name and for the file
		/// row of the saved CSV.
		/// </summary>
		private string m_fileName1;

		private string m_fileName2;

		/// <summary>
		/// These are null until the loader returns lines for that file. They are kept when only the
		/// other file is reloaded, so parsing can restart with a full pair.
		/// </summary>
		private string[] m_csvLines1;

		private string[] m_csvLines2;

		/// <summary>
		/// These are null until parsed, and they stay null when a file has no non-blank line,
		/// because CsvReader then leaves its DataTable null.
		/// </summary>
		private DataTable m_dataTable1;

		private DataTable m_dataTable2;

		/// <summary>
		/// This is the comparer's output. Save as CSV and the separate changes window both read it,
		/// and any file change sets it back to null.
		/// </summary>
		private DataTable m_dataTableChanges;

		/// <summary>
		/// This is set while a parse is running, so OnClosing can cancel it. It is cleared after a
		/// successful parse.
		/// </summary>
		private CsvReader m_csvReader;

		private const string ID1 = "1";

		private const string ID2 = "2";

		private const string CSV_EXTENSION = ".csv";

		private const string PRINT = "Print";

		private const string OPEN = "Open";

		/// <summary>
		/// The id boxes cover only the indexes that exist in both tables, while the non-comparable
		/// boxes cover every index up to the larger column count.
		/// </summary>
		private FormMain.IndexCheckBoxDictionary m_idCheckBoxes = new FormMain.IndexCheckBoxDictionary();

		private FormMain.IndexCheckBoxDictionary m_nonComparableCheckBoxes = new FormMain.IndexCheckBoxDictionary();

		private IContainer components = null;

		private Panel pnlMain;

		private TabControl tabs;

		private TabPage tabOptions;

		private Panel pnlTabs;

		private Panel pnlStatus;

		private Panel pnlTop;

		private BtnButton btnSelectFiles;

		private OpenFileDialog dlgOpen1;

		private OpenFileDialog dlgOpen2;

		private CtlStatusStrip statusStrip;

		private ToolStripProgressBar progressBar;

		private ToolStripStatusLabel lblStatus;

		private TabPage tabGrid1;

		private TabPage tabGrid2;

		private Grid gridCsv1;

		private Grid gridCsv2;

		private FlowLayoutPanel pnlIgnoreCheckBoxes;

		private Panel pnlLblSelectIgnoreColumns;

		private LblHeadingMed lblSelectNonComparableColumns;

		private FlowLayoutPanel pnlKeyCheckBoxes;

		private Panel pnlOptionsTop;

		private LblHeadingMed lblSelectIdColumns;

		private Panel pnlIncludeNonComparable;

		private Label lblSelectNonComparableColumnsDescription;

		private Label lblSelectIdColumnsDescription;

		private BtnButton btnCompareFiles;

		private TabPage tabGridChanges;

		private Grid gridChanges;

		private CheckBox chkIncludeNonComparableColumns;

		private BtnButton btnSaveAsCsv;

		private Panel pnlGridChanges;

		private Panel pnlGridCsv1;

		private Panel pnlGridCsv2;

		private Panel pnlBottom;

		private Label lblSecondFile;

		private Label lblFirstFile;

		private Panel pnlIncludeNonComparableRight;

		private Label lblImage;

		private Label lblArrowSaveAsCsv;

		private Label lblArrowCompareFiles;

		private ToolTip toolTip;

		private Label lblFile2Alias;

		private CboComboBox cboFile2Alias;

		private Label lblFile1Alias;

		private CboComboBox cboFile1Alias;

		private Panel pnlLblSelectIdColumns;

		private TabPage tabConflicts1;

		private TabPage tabConflicts2;

		private Grid gridConflicts1;

		private Grid gridConflicts2;

		private Label lblRalnoVel;

		private CtlFileFolderBrowser ctlFileBrowser1;

		private CtlFileFolderBrowser ctlFileBrowser2;

		/// <summary>
		/// InitializeComponent builds every tab. Initialise then registers the settings stores
		/// before the result tabs are taken out below.
		/// </summary>
		public FormMain()
		{
			this.InitializeComponent();
			this.Initialise();
			// Result tabs stay hidden until their data exists. AddTabIfNotAlreadyAdded appends
			// them later, so their order follows the order in which results arrive.
			TabControl.TabPageCollection tabPages = this.tabs.TabPages;
			tabPages.Remove(this.tabGrid1);
			tabPages.Remove(this.tabGrid2);
			tabPages.Remove(this.tabConflicts1);
			tabPages.Remove(this.tabConflicts2);
			tabPages.Remove(this.tabGridChanges);
			// With no alternating row style, the background colours set in ApplyColours are the
			// only row tint shown in the changes grid. An empty style, not null: .NET turns null
			// into an empty style, Mono's grid fails on it when painting.
			this.gridChanges.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
			// This gives the first browser's dialog an all-files choice. The Select files dialogs
			// offer only the spreadsheet and CSV choices.
			this.ctlFileBrowser1.dlgFileOpen.Filter = "Excel files (*.xls, *.xlsx, *.csv)|*.xls;*.xlsx;*.csv|All files (*.*)|*.*";
		}

		/// <summary>
		/// Grid.Manager is set on the type, so every Grid in the program uses the same settings
		/// store. The form settings are registered under the program name.
		/// </summary>
		private void Initialise()
		{
			IconHelper.RegisterIcon("Consimilo", Resources.Consimilo);
			ControlOwnerHelper.RegisterControlOwnerType("Consimilo", typeof(Form));
			Grid.Manager = new SettingsGrid("CadTech Software", "Consimilo", "Grid", ".config");
			SettingsForm instance = new SettingsForm("CadTech Software", "Consimilo", "Form", ".config");
			SettingsForm.RegisterInstance("Consimilo", instance);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The loader and the comparer are not kept in fields and cannot be cancelled here.
			// Their completion handlers rely on the IsDisposed check instead.
			base.OnClosing(e);
			// Parsing may still be running when the form closes. Cancelling it makes the
			// completion handler return early on e.Cancelled.
			if (this.m_csvReader != null && this.m_csvReader.IsBusy)
				this.m_csvReader.CancelAsync();
		}

		public override bool UseFormTextSuffix
		{
			get
			{
				return false;
			}
		}

		private void OnFileBrowser1ValueChanged(object sender, EventArgs e)
		{
			// A path chosen in the browser loads file 1 at once (readFile true), unlike Select
			// files, which loads both files together.
			this.m_fileName1 = this.ctlFileBrowser1.linkValue.Text;
			this.OnFile1Changed(true);
		}

		private void OnFileBrowser2ValueChanged(object sender, EventArgs e)
		{
			this.m_fileName2 = this.ctlFileBrowser2.linkValue.Text;
			this.OnFile2Changed(true);
		}

		private void SelectFiles(object sender, EventArgs e)
		{
			// This is the Click handler of the Select files button.
			this.SelectFiles();
		}

		private void SelectFiles()
		{
			// Each file is picked without reading (readFile false), so both files load in one
			// FileLoader run. Cancelling either dialog stops the whole sequence.
			if (!this.SelectFile1(false))
				return;
			if (!this.SelectFile2(false))
				return;
			this.ReadFilesAsync();
		}

		private bool SelectFile1(bool readFile)
		{
			// Cancelling the dialog leaves m_fileName1 and any loaded data untouched. Choosing OK
			// clears the old data, even when the same file is picked again.
			bool result;
			if (this.dlgOpen1.ShowDialog(this) != DialogResult.OK)
			{
				result = false;
			}
			else
			{
				// The chained assignment keeps the browser link text and m_fileName1 identical.
				this.ctlFileBrowser1.linkValue.Text = (this.m_fileName1 = this.dlgOpen1.FileName);
				this.OnFile1Changed(readFile);
				result = true;
			}
			return result;
		}

		private bool SelectFile2(bool readFile)
		{
			bool result;
			if (this.dlgOpen2.ShowDialog(this) != DialogResult.OK)
			{
				result = false;
			}
			else
			{
				this.ctlFileBrowser2.linkValue.Text = (this.m_fileName2 = this.dlgOpen2.FileName);
				this.OnFile2Changed(readFile);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Any change to file 1 drops its lines, table and the comparison result, so nothing stale
		/// can be compared or saved.
		/// </summary>
		private void OnFile1Changed(bool readFile)
		{
			// With both the lines and the table of file 1 cleared, the loader's completion waits
			// for this file again before parsing starts.
			this.m_csvLines1 = null;
			this.m_dataTable1 = null;
			this.gridCsv1.DataSource = null;
			// The changes grid depends on both files, so it is cleared whichever file changed.
			this.gridChanges.DataSource = null;
			this.tabs.TabPages.Remove(this.tabGrid1);
			// This also resets the options tab and hides the conflict and changes tabs.
			this.OnFileSelectionChanged();
			if (readFile)
				this.ReadFile1Async();
		}

		private void OnFile2Changed(bool readFile)
		{
			// This mirrors OnFile1Changed for the second file.
			this.m_csvLines2 = null;
			this.m_dataTable2 = null;
			this.gridCsv2.DataSource = null;
			this.gridChanges.DataSource = null;
			this.tabs.TabPages.Remove(this.tabGrid2);
			this.OnFileSelectionChanged();
			if (readFile)
				this.ReadFile2Async();
		}

		/// <summary>
		/// This returns the options tab to its state before loading: the column check boxes are
		/// removed and Compare and Save are disabled until both files are parsed again.
		/// </summary>
		private void OnFileSelectionChanged()
		{
			this.m_dataTableChanges = null;
			TabControl.TabPageCollection tabPages = this.tabs.TabPages;
			tabPages.Remove(this.tabConflicts1);
			tabPages.Remove(this.tabConflicts2);
			tabPages.Remove(this.tabGridChanges);
			// Removing the boxes from the panels does not empty the two dictionaries. They are
			// cleared again when the boxes are rebuilt, and Compare stays disabled until then, so
			// the old entries are never read.
			this.pnlKeyCheckBoxes.Controls.Clear();
			this.pnlIgnoreCheckBoxes.Controls.Clear();
			this.lblSelectIdColumns.Visible = false;
			this.lblSelectIdColumnsDescription.Visible = false;
			this.lblSelectNonComparableColumns.Visible = false;
			this.lblSelectNonComparableColumnsDescription.Visible = false;
			this.chkIncludeNonComparableColumns.Visible = false;
			this.lblArrowCompareFiles.Enabled = false;
			this.btnCompareFiles.Enabled = false;
			this.lblArrowSaveAsCsv.Enabled = false;
			this.btnSaveAsCsv.Enabled = false;
		}

		private void ReadFile1Async()
		{
			// A null second name makes the loader read file 1 only. The completion then pairs the
			// new lines with the lines already held for file 2.
			this.RunFileLoaderAsync(this.m_fileName1, null);
		}

		private void ReadFile2Async()
		{
			this.RunFileLoaderAsync(null, this.m_fileName2);
		}

		private void ReadFilesAsync()
		{
			this.RunFileLoaderAsync(this.m_fileName1, this.m_fileName2);
		}

		private void RunFileLoaderAsync(string fileName1, string fileName2)
		{
			this.lblStatus.Text = StringsCon.ReadingFile;
			this.progressBar.Visible = true;
			// A new loader is created for each call and is not stored, so a retry or a second
			// selection starts an independent run.
			FileLoader fileLoader = new FileLoader(fileName1, fileName2);
			// The handler is attached before RunWorkerAsync, so the completion cannot be missed.
			fileLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnFileLoaderRunWorkerCompleted);
			fileLoader.RunWorkerAsync();
		}

		/// <summary>
		/// A null file name in the loader means that file was not requested. The lines already held
		/// for the other file are kept, so reloading one file still gives a full pair.
		/// </summary>
		private void OnFileLoaderRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The worker can finish after the form is closed, so its controls must not be touched
			// then.
			if (this.IsDisposed)
				return;
			if (e.Cancelled)
				return;
			this.lblStatus.Text = string.Empty;
			this.progressBar.Visible = false;
			FileLoader fileLoader = (FileLoader)sender;
			// Removing a newly created delegate works because delegates compare equal by target
			// and method.
			fileLoader.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnFileLoaderRunWorkerCompleted);
			if (e.Error != null)
			{
				Exception error = e.Error;
				IOException ex = error as IOException;
				if (ex != null)
				{
					// Only I/O errors, such as a file locked by another program, offer a retry.
					// The retry reloads exactly the same file names.
					if (MessageBox.Show(error.Message, "Consimilo", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
					{
						// The loader's own names are reused, including null for a file that was
						// not requested. A retry therefore reloads exactly the original request.
						this.RunFileLoaderAsync(fileLoader.FileName1, fileLoader.FileName2);
					}
				}
				else
				{
					// No retry is offered here. The failed file's lines stay null, because
					// OnFile1Changed or OnFile2Changed cleared them, so parsing does not start.
					FormMain.ShowException(e.Error);
				}
			}
			else
			{
				// Lines are copied only for the files this loader was asked to read.
				if (fileLoader.FileName1 != null)
				{
					this.m_csvLines1 = fileLoader.Lines1;
				}
				if (fileLoader.FileName2 != null)
				{
					this.m_csvLines2 = fileLoader.Lines2;
				}
				// Parsing starts only once both files have lines. File 1 is parsed first, and its
				// completion starts file 2 (see OnCsvReaderCompleted).
				if (this.m_csvLines1 != null && this.m_csvLines2 != null)
				{
					// The literal "1" must match the check in OnCsvReaderCompleted, which chains
					// to file 2.
					this.ParseCsvLinesAsync(this.m_csvLines1, "1");
				}
			}
		}

		private void ParseCsvLinesAsync(string[] lines, string id)
		{
			this.lblStatus.Text = StringsCon.ParsingCsvData;
			// Blocks style is used because CsvReader reports real percentages.
			this.progressBar.Style = ProgressBarStyle.Blocks;
			this.progressBar.Value = 0;
			this.progressBar.Visible = true;
			// The reader is kept in a field so that OnClosing can cancel it.
			this.m_csvReader = new CsvReader(lines, id);
			// Progress and completion handlers are attached to each new reader and removed again
			// in OnCsvReaderCompleted.
			this.m_csvReader.ProgressChanged += new ProgressChangedEventHandler(this.OnCsvReaderProgressChanged);
			this.m_csvReader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnCsvReaderCompleted);
			this.m_csvReader.RunWorkerAsync();
		}

		private void OnCsvReaderProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (this.IsDisposed)
				return;
			this.progressBar.Value = e.ProgressPercentage;
		}

		private void OnCsvReaderCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed)
				return;
			if (e.Cancelled)
				return;
			this.lblStatus.Text = string.Empty;
			this.progressBar.Visible = false;
			// In normal use the sender is the same object as the field. Reading it from the sender
			// ties the handling to the reader that finished.
			this.m_csvReader = (CsvReader)sender;
			this.m_csvReader.ProgressChanged -= new ProgressChangedEventHandler(this.OnCsvReaderProgressChanged);
			this.m_csvReader.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnCsvReaderCompleted);
			if (e.Error != null)
			{
				// The chain stops here: file 2 is not parsed, no check boxes are built and Compare
				// stays disabled.
				FormMain.ShowException(e.Error);
			}
			else
			{
				// The id passed to ParseCsvLinesAsync decides which stage this is. "1" chains to
				// file 2, and anything else finishes the chain.
				if (this.m_csvReader.Id == "1")
				{
					this.AddTabIfNotAlreadyAdded(this.tabGrid1);
					// This may be null when file 1 had no non-blank line. The grid is then empty,
					// and AddIdColumnCheckBoxes reports the file later.
					this.m_dataTable1 = this.m_csvReader.DataTable;
					this.gridCsv1.DataSource = this.m_dataTable1;
					this.gridCsv1.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
					// The field is replaced by the reader for file 2, and the reader for file 1 is
					// no longer referenced.
					this.ParseCsvLinesAsync(this.m_csvLines2, "2");
				}
				else
				{
					this.AddTabIfNotAlreadyAdded(this.tabGrid2);
					this.m_dataTable2 = this.m_csvReader.DataTable;
					// Columns must be reordered before binding and before the check boxes are
					// built. The boxes are keyed by column index, and that index must name the
					// same column in both tables.
					this.OrderColumns();
					this.gridCsv2.DataSource = this.m_dataTable2;
					this.gridCsv2.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
					this.AddIdColumnCheckBoxes();
					this.AddNonComparableColumnCheckBoxes();
				}
				// After an error the finished reader stays referenced, but its IsBusy is false, so
				// OnClosing does nothing with it.
				this.m_csvReader = null;
			}
		}

		/// <summary>
		/// Moves each column of table 2 whose name matches a column of table 1 (culture-aware,
		/// case-insensitive) to that column's position. Example: table 1 has A,B,C and table 2 has
		/// c,a,b; after this, table 2 is a,b,c. Unmatched columns of table 2 drift towards the end.
		/// </summary>
		private void OrderColumns()
		{
			// Nothing is reordered unless both tables exist.
			if (this.m_dataTable1 == null)
				return;
			if (this.m_dataTable2 == null)
				return;
			int ordinal = -1;
			foreach (DataColumn column1 in this.m_dataTable1.Columns)
			{
				ordinal++;
				foreach (DataColumn column2 in this.m_dataTable2.Columns)
				{
					if (column1.ColumnName.Equals(column2.ColumnName, StringComparison.CurrentCultureIgnoreCase))
					{
						// SetOrdinal shifts the other columns of table 2. This check keeps the
						// target inside table 2's range when table 1 is wider. Example: table 1
						// A,B,C,D and table 2 d,x: D sits at ordinal 3, which is not below 2, so d
						// stays where it is.
						if (ordinal < this.m_dataTable2.Columns.Count)
							column2.SetOrdinal(ordinal);
						// Only the first matching column of table 2 is moved for each column of
						// table 1.
						break;
					}
				}
			}
		}

		private void AddIdColumnCheckBoxes()
		{
			this.m_idCheckBoxes.Clear();
			Control.ControlCollection controlCollection = this.pnlKeyCheckBoxes.Controls;
			// When both tables are null, only file 1 is named in the message.
			if (this.m_dataTable1 == null)
			{
				string message = string.Format(StringsCon.CsvHasNoColumns, this.m_fileName1);
				MessageBox.Show(message, "Consimilo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (this.m_dataTable2 == null)
			{
				string message = string.Format(StringsCon.CsvHasNoColumns, this.m_fileName2);
				MessageBox.Show(message, "Consimilo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				DataColumnCollection columns = this.m_dataTable1.Columns;
				int columnCount1 = columns.Count;
				int columnCount2 = this.m_dataTable2.Columns.Count;
				// Id boxes exist only for indexes present in both tables. Example: 5 and 3 columns
				// give boxes 0 to 2.
				for (int i = 0; i < columnCount1; i++)
				{
					if (i >= columnCount2)
					{
						break;
					}
					DataColumn dataColumn = columns[i];
					CheckBox checkBox = new CheckBox();
					// The box is added to the panel before its properties are set. Tag holds the
					// index that the CheckedChanged handler uses to find the partner box.
					controlCollection.Add(checkBox);
					this.m_idCheckBoxes.Add(i, checkBox);
					checkBox.CheckedChanged += new EventHandler(this.OnIdColumnCheckBoxCheckedChanged);
					checkBox.AutoSize = true;
					checkBox.Tag = i;
					checkBox.Text = dataColumn.ColumnName;
				}
				// This runs after the boxes exist, so known columns are pre-ticked. Ticking them
				// raises CheckedChanged, but the non-comparable boxes are not built yet and are
				// not touched.
				this.ScanForKnownIdColumns();
				this.lblSelectIdColumns.Visible = true;
				this.lblSelectIdColumnsDescription.Visible = true;
			}
		}

		/// <summary>
		/// An index cannot be both an id and non-comparable. Ticking one clears the box with the
		/// same index in the other set. The handler acts only on a tick, so clearing does not
		/// bounce back.
		/// </summary>
		private void OnIdColumnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (this.m_nonComparableCheckBoxes == null)
				return;
			CheckBox checkBox = (CheckBox)sender;
			if (!checkBox.Checked)
				return;
			// Tag was set to the loop index when the box was built, so the unboxing cast to int
			// matches.
			int columnIndex = (int)checkBox.Tag;
			CheckBox nonComparableCheckBox;
			if (!this.m_nonComparableCheckBoxes.TryGetValue(columnIndex, out nonComparableCheckBox))
				return;
			if (nonComparableCheckBox.Checked)
				nonComparableCheckBox.Checked = false;
		}

		/// <summary>
		/// This expects m_fileName1 to be set. It is called only after both files have been parsed.
		/// </summary>
		private bool IsFileNameKnownReportType
		{
			get
			{
				// Contains is ordinal and case-sensitive, and it searches the whole path,
				// including folder names. Example: a name containing "BOM" matches, while one
				// containing only "bom" does not.
				return this.m_fileName1.Contains("Bill of Material Listing") || this.m_fileName1.Contains("BOM");
			}
		}

		/// <summary>
		/// Matching uses the exact check box text, which is a single column name for id boxes.
		/// </summary>
		private void ScanForKnownIdColumns()
		{
			// Only the first file's name decides whether the known column names are pre-ticked.
			if (!this.IsFileNameKnownReportType)
				return;
			foreach (CheckBox checkBox in this.m_idCheckBoxes.Values)
			{
				// Matching is exact and case-sensitive, so "item" is not ticked.
				switch (checkBox.Text)
				{
					case "Drawing number":
					case "Item":
					case "Member":
						checkBox.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// This covers every column of either table. Indexes beyond the shorter table have no
		/// counterpart, so they are forced non-comparable and disabled.
		/// </summary>
		private void AddNonComparableColumnCheckBoxes()
		{
			// The dictionary is cleared before the null checks, so no old entries remain even when
			// the method returns early.
			this.m_nonComparableCheckBoxes.Clear();
			if (this.m_dataTable1 == null)
				return;
			if (this.m_dataTable2 == null)
				return;
			Control.ControlCollection controlCollection = this.pnlIgnoreCheckBoxes.Controls;
			DataColumnCollection columns1 = this.m_dataTable1.Columns;
			DataColumnCollection columns2 = this.m_dataTable2.Columns;
			int columnCount1 = columns1.Count;
			int columnCount2 = columns2.Count;
			for (int i = 0; i < columns1.Count; i++)
			{
				string checkBoxText = columns1[i].ColumnName;
				CheckBox checkBox = new CheckBox();
				controlCollection.Add(checkBox);
				this.m_nonComparableCheckBoxes.Add(i, checkBox);
				checkBox.CheckedChanged += new EventHandler(this.OnNonComparableColumnCheckBoxCheckedChanged);
				checkBox.AutoSize = true;
				checkBox.Tag = i;
				if (i >= columnCount2)
				{
					// This tick runs the handler, which finds no id box at this index, because id
					// boxes stop at the smaller column count, so it changes nothing else.
					checkBox.Checked = true;
					checkBox.Enabled = false;
				}
				else
				{
					string columnName2 = columns2[i].ColumnName;
					// This is an exact, case-sensitive comparison, while OrderColumns aligns
					// without regard to case. Example: "Qty" aligned with "QTY" still shows "Qty /
					// QTY".
					if (checkBoxText != columnName2)
					{
						// When the two columns at the same index differ in name, both names are
						// shown. Example: "Qty / Quantity". Such a combined label never matches
						// the names in ScanForKnownNonComparableColumns.
						checkBoxText = checkBoxText + " / " + columnName2;
					}
				}
				checkBox.Text = checkBoxText;
			}
			if (columnCount2 > columnCount1)
			{
				for (int j = columnCount1; j < columnCount2; j++)
				{
					string columnName2 = columns2[j].ColumnName;
					CheckBox checkBox = new CheckBox();
					controlCollection.Add(checkBox);
					this.m_nonComparableCheckBoxes.Add(j, checkBox);
					checkBox.CheckedChanged += new EventHandler(this.OnNonComparableColumnCheckBoxCheckedChanged);
					checkBox.AutoSize = true;
					checkBox.Tag = j;
					// As above, no id box exists at index j, so the handler triggered by this tick
					// returns without effect.
					checkBox.Checked = true;
					checkBox.Enabled = false;
					checkBox.Text = columnName2;
				}
			}
			// This runs after the id boxes are set, so a known non-comparable column that was
			// ticked as an id is cleared from the id set.
			this.ScanForKnownNonComparableColumns();
			this.lblSelectNonComparableColumns.Visible = true;
			this.lblSelectNonComparableColumnsDescription.Visible = true;
			this.chkIncludeNonComparableColumns.Visible = true;
			// Compare is enabled only here, after both tables exist, so CompareFilesNow can rely
			// on non-null tables.
			this.lblArrowCompareFiles.Enabled = true;
			this.btnCompareFiles.Enabled = true;
		}

		private void OnNonComparableColumnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// This handler mirrors OnIdColumnCheckBoxCheckedChanged in the other direction and
			// acts only when a box is ticked.
			if (this.m_idCheckBoxes == null)
				return;
			CheckBox checkBox = (CheckBox)sender;
			if (!checkBox.Checked)
				return;
			int columnIndex = (int)checkBox.Tag;
			CheckBox idCheckBox;
			if (!this.m_idCheckBoxes.TryGetValue(columnIndex, out idCheckBox))
				return;
			if (idCheckBox.Checked)
				idCheckBox.Checked = false;
		}

		private void ScanForKnownNonComparableColumns()
		{
			if (!this.IsFileNameKnownReportType)
				return;
			foreach (CheckBox checkBox in this.m_nonComparableCheckBoxes.Values)
			{
				switch (checkBox.Text)
				{
					case "Rev":
					case "Remark":
						checkBox.Checked = true;
						break;
				}
			}
		}

		private void CompareFilesNow(object sender, EventArgs e)
		{
			// The table names carry the aliases into the comparer.
			this.m_dataTable1.TableName = this.GetAlias1();
			this.m_dataTable2.TableName = this.GetAlias2();
			this.lblStatus.Text = StringsCon.ComparingFiles;
			this.progressBar.Style = ProgressBarStyle.Blocks;
			this.progressBar.Value = 0;
			this.progressBar.Visible = true;
			// Id and non-comparable indexes refer to the aligned column positions set by
			// OrderColumns.
			IntList idColumnIndexes = this.m_idCheckBoxes.GetSelectedIndexes();
			IntList nonComparableColumnIndexes = this.m_nonComparableCheckBoxes.GetSelectedIndexes();
			// The last argument decides whether non-comparable columns are copied into the changes
			// table.
			DataTableComparer dataTableComparer = new DataTableComparer(this.m_dataTable1, this.m_dataTable2, idColumnIndexes, nonComparableColumnIndexes, this.chkIncludeNonComparableColumns.Checked);
			dataTableComparer.ProgressChanged += new ProgressChangedEventHandler(this.OnDataTableComparerProgressChanged);
			dataTableComparer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnDataTableComparerRunWorkerCompleted);
			dataTableComparer.RunWorkerAsync();
		}

		private void OnDataTableComparerProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (this.IsDisposed)
				return;
			// This moves the progress bar reset to 0 in CompareFilesNow.
			this.progressBar.Value = e.ProgressPercentage;
		}

		private void OnDataTableComparerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed)
				return;
			if (e.Cancelled)
				return;
			this.lblStatus.Text = string.Empty;
			this.progressBar.Visible = false;
			DataTableComparer dataTableComparer = (DataTableComparer)sender;
			dataTableComparer.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnDataTableComparerRunWorkerCompleted);
			if (e.Error != null)
			{
				FormMain.ShowException(e.Error);
			}
			else
			{
				// Either table can be null independently, so the branches below cover both files,
				// one file, or none.
				DataTable dataTableIdConflicts1 = dataTableComparer.DataTableIdConflicts1;
				DataTable dataTableIdConflicts2 = dataTableComparer.DataTableIdConflicts2;
				// Duplicate-id tables are non-null only when the comparer found conflicts. The
				// changes are still shown in either case.
				if (dataTableIdConflicts1 != null && dataTableIdConflicts2 != null)
				{
					this.ShowConflicts1(dataTableIdConflicts1);
					this.ShowConflicts2(dataTableIdConflicts2);
					FormMessage.ShowWarning(StringsCon.IdConflictBothFilesText, StringsCon.IdConflictCaption);
				}
				else if (dataTableIdConflicts1 != null)
				{
					this.ShowConflicts1(dataTableIdConflicts1);
					// The tab text is used as the file's name in the message, so renaming the tab
					// changes the message.
					FormMain.ShowConflictOneFileMessage(this.tabGrid1.Text);
				}
				else if (dataTableIdConflicts2 != null)
				{
					this.ShowConflicts2(dataTableIdConflicts2);
					FormMain.ShowConflictOneFileMessage(this.tabGrid2.Text);
				}
				// Each comparison replaces the previous result, and the changes grid is rebound to
				// it.
				this.m_dataTableChanges = dataTableComparer.DataTableChanges;
				this.AddTabIfNotAlreadyAdded(this.tabGridChanges);
				this.gridChanges.DataSource = this.m_dataTableChanges;
				// Selecting the tab raises SelectedIndexChanged, which sizes the changes grid's
				// columns.
				this.tabs.SelectedTab = this.tabGridChanges;
				this.lblArrowSaveAsCsv.Enabled = true;
				this.btnSaveAsCsv.Enabled = true;
				// Colours are applied after binding because they attach to grid rows, which exist
				// only once the DataSource is set.
				this.ApplyColours(dataTableComparer.CellsRevised, dataTableComparer.RowsAdded, dataTableComparer.RowsRemoved);
			}
		}

		private void ApplyColours(Dictionary<DataRow, List<int>> cellsRevised, Dictionary<DataRow, DataRow> rowsAdded, Dictionary<DataRow, DataRow> rowsRemoved)
		{
			// Revised cells get this colour, while rows that were added or removed get their own
			// colours from the overload below.
			Color backColor = Color.FromArgb(255, 224, 192);
			// The darker shade keeps coloured cells distinguishable when selected, and the text
			// keeps its normal colour instead of the selection colour.
			Color selectionBackColor = backColor.Darken(25.0);
			// Every grid row is looked up by its bound DataRow, so the dictionaries must be keyed
			// by rows of the changes table itself. Example: an entry for a row with [2, 4] colours
			// cells 2 and 4 of that row.
			foreach (DataGridViewRow dataGridViewRow in this.gridChanges.Rows)
			{
				DataRowView dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
				// Rows not bound to a DataRowView have no entry and are skipped.
				if (dataRowView == null)
				{
					continue;
				}
				List<int> revisedColumnIndexes;
				if (!cellsRevised.TryGetValue(dataRowView.Row, out revisedColumnIndexes))
				{
					continue;
				}
				foreach (int columnIndex in revisedColumnIndexes)
				{
					// The indexes in cellsRevised are grid column indexes in the changes table.
					DataGridViewCellStyle style = dataGridViewRow.Cells[columnIndex].Style;
					style.BackColor = backColor;
					style.SelectionBackColor = selectionBackColor;
					style.SelectionForeColor = style.ForeColor;
				}
			}
			// Cell styles take precedence over the row default style, so revised cells keep their
			// colour even if their row is coloured too.
			this.ApplyColours(rowsAdded, Color.FromArgb(192, 255, 255));
			this.ApplyColours(rowsRemoved, Color.FromArgb(255, 192, 192));
		}

		/// <summary>
		/// This colours a whole row through its default cell style. Only the presence of the key
		/// matters, and the dictionary values are not read.
		/// </summary>
		private void ApplyColours(Dictionary<DataRow, DataRow> rows, Color colour)
		{
			Color selectionBackColor = colour.Darken(25.0);
			foreach (DataGridViewRow dataGridViewRow in this.gridChanges.Rows)
			{
				DataRowView dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
				if (dataRowView == null)
				{
					continue;
				}
				if (!rows.ContainsKey(dataRowView.Row))
				{
					continue;
				}
				dataGridViewRow.DefaultCellStyle.BackColor = colour;
				dataGridViewRow.DefaultCellStyle.SelectionBackColor = selectionBackColor;
				// The grid's default text colour is used when a row is selected, so the row text
				// does not switch to the selection text colour.
				dataGridViewRow.DefaultCellStyle.SelectionForeColor = this.gridChanges.DefaultCellStyle.ForeColor;
			}
		}

		private void ShowConflicts1(DataTable dataTableIdConflicts1)
		{
			// The tab is added before binding. If the tab is already there, only the data is
			// replaced.
			this.AddTabIfNotAlreadyAdded(this.tabConflicts1);
			this.gridConflicts1.DataSource = dataTableIdConflicts1;
			this.gridConflicts1.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
		}

		private void ShowConflicts2(DataTable dataTableIdConflicts2)
		{
			this.AddTabIfNotAlreadyAdded(this.tabConflicts2);
			this.gridConflicts2.DataSource = dataTableIdConflicts2;
			this.gridConflicts2.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
		}

		private static void ShowConflictOneFileMessage(string name)
		{
			// The tab text is lower-cased to fit inside a sentence.
			string message = string.Format(StringsCon.IdConflictOneFileText, name.ToLower());
			MessageBox.Show(message, StringsCon.IdConflictCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private string GetAlias1()
		{
			// Example: "  Old " gives "Old", and "   " gives StringsCon.File1.
			string alias = this.cboFile1Alias.Text.Trim();
			string result;
			// A blank or whitespace-only alias falls back to the default file label.
			if (alias == string.Empty)
			{
				result = StringsCon.File1;
			}
			else
			{
				result = alias;
			}
			return result;
		}

		private string GetAlias2()
		{
			// This mirrors GetAlias1, with StringsCon.File2 as the fallback.
			string alias = this.cboFile2Alias.Text.Trim();
			string result;
			if (alias == string.Empty)
			{
				result = StringsCon.File2;
			}
			else
			{
				result = alias;
			}
			return result;
		}

		private void SaveAsCsv(object sender, EventArgs e)
		{
			this.SaveAsCsv();
		}

		private void SaveAsCsv()
		{
			// These empty values are what the dialog receives when the path cannot be parsed
			// below.
			string directoryName = string.Empty;
			string fileName = string.Empty;
			// If the path cannot be parsed, the dialog opens with no folder or name suggested.
			try
			{
				FileInfo fileInfo = new FileInfo(this.m_fileName2);
				directoryName = Path.GetDirectoryName(this.m_fileName2);
				fileName = Path.GetFileNameWithoutExtension(this.m_fileName2);
				fileName += " ";
				fileName += StringsCon.Changes;
				// This gives "<second file name> <Changes text>.csv" in the second file's folder.
				fileName = Path.ChangeExtension(fileName, ".csv");
			}
			catch (Exception ex)
			{
				ex.Dump<Exception>();
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.InitialDirectory = directoryName;
			saveFileDialog.FileName = fileName;
			// The save dialog offers the same choices as the first open dialog.
			saveFileDialog.Filter = this.dlgOpen1.Filter;
			saveFileDialog.OverwritePrompt = true;
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				fileName = saveFileDialog.FileName;
				this.SaveAsCsv(fileName);
				// The prompt appears only after the write succeeded. An exception from the write
				// or from opening the file goes to ShowException.
				if (MessageBox.Show(StringsCon.OpenCsvText, "Consimilo", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					FormMain.TryOpen(fileName);
				}
			}
			catch (Exception ex)
			{
				FormMain.ShowException(ex);
			}
		}

		private void SaveAsCsv(string fileName)
		{
			// The file is laid out as the header line, one line for each file's alias and name,
			// one empty line, and then one line for each changes row.
			DataColumnCollection columns = this.m_dataTableChanges.Columns;
			using (CsvWriter csvWriter = new CsvWriter(fileName))
			{
				csvWriter.WriteColumnHeaders(columns);
				// WriteColumnHeaders leaves the header line open, so this ends it.
				csvWriter.WriteLine();
				// The alias/file rows are padded with empty quoted fields so every line has as
				// many fields as the header. Example: 5 columns give alias, file name and 3 empty
				// fields.
				int emptyFieldCount = columns.Count - 2;
				string commas = string.Empty;
				if (emptyFieldCount > 0)
				{
					for (int i = 0; i < emptyFieldCount; i++)
					{
						commas += ",\"\"";
					}
				}
				FormMain.WriteAliasAndFileName(csvWriter, this.GetAlias1(), this.GetFileName(this.m_fileName1), commas);
				FormMain.WriteAliasAndFileName(csvWriter, this.GetAlias2(), this.GetFileName(this.m_fileName2), commas);
				// This writes the empty line that separates the file rows from the data.
				csvWriter.WriteLine();
				csvWriter.WriteDataRows(this.m_dataTableChanges.Rows);
			}
		}

		private static void WriteAliasAndFileName(CsvWriter csvWriter, string alias, string fileName, string commas)
		{
			csvWriter.WriteDoubleQuoteValueDoubleQuote(alias);
			csvWriter.WriteComma();
			csvWriter.WriteDoubleQuoteValueDoubleQuote(fileName);
			// The padding is already quoted text, so it is written raw and not quoted again.
			csvWriter.Write(commas);
			csvWriter.WriteLine();
		}

		private string GetFileName(string fileName)
		{
			string result;
			try
			{
				// Only the name is written, without its folder.
				string fileNameOnly = Path.GetFileName(fileName);
				result = fileNameOnly;
			}
			catch
			{
				// If the path cannot be split, the full value is written as it stands.
				result = fileName;
			}
			return result;
		}

		private static void ShowException(Exception ex)
		{
			// All error reporting in the form goes through this one call.
			FormMessage.ShowError(ex);
		}

		private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the grid on the newly shown tab has its columns sized again. The Options tab
			// matches no branch, so nothing happens for it.
			TabPage selectedTab = this.tabs.SelectedTab;
			if (selectedTab == this.tabGrid1)
			{
				this.gridCsv1.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
				return;
			}
			if (selectedTab == this.tabGrid2)
			{
				this.gridCsv2.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
				return;
			}
			if (selectedTab == this.tabConflicts1)
			{
				this.gridConflicts1.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
				return;
			}
			if (selectedTab == this.tabConflicts2)
			{
				this.gridConflicts2.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
				return;
			}
			if (selectedTab == this.tabGridChanges)
			{
				this.gridChanges.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
			}
		}

		private void AddTabIfNotAlreadyAdded(TabPage tab)
		{
			TabControl.TabPageCollection tabPages = this.tabs.TabPages;
			// The Contains check prevents a second copy of the tab. A new tab is appended at the
			// end, so tab order follows the order in which results arrive.
			if (!tabPages.Contains(tab))
				tabPages.Add(tab);
		}

		public static void TryOpen(string fileName)
		{
			// These public helpers share TryProcess and differ only in the shell verb.
			FormMain.TryProcess(fileName, "Open");
		}

		public static void TryPrint(string fileName)
		{
			FormMain.TryProcess(fileName, "Print");
		}

		public static void TryOpenFileLocation(string fileName)
		{
			// Errors from starting Explorer are shown to the user rather than thrown.
			Process process = new Process();
			try
			{
				ProcessStartInfo startInfo = process.StartInfo;
				startInfo.FileName = "explorer.exe";
				// The /select, switch opens Explorer with the file highlighted.
				startInfo.Arguments = "/select, " + fileName;
				startInfo.CreateNoWindow = false;
				process.Start();
			}
			catch (Exception ex)
			{
				FormMain.ShowException(ex);
			}
		}

		private static void TryProcess(string fileName, string verb)
		{
			Process process = new Process();
			try
			{
				ProcessStartInfo startInfo = process.StartInfo;
				// The file's folder becomes the working directory of the started process.
				string directoryName = new FileInfo(fileName).DirectoryName;
				startInfo.FileName = fileName;
				startInfo.Verb = verb;
				startInfo.CreateNoWindow = false;
				startInfo.WorkingDirectory = directoryName;
				// ProcessHelper receives the file name only for the Open verb and null for Print.
				ProcessHelper.Start(startInfo, verb == "Open" ? fileName : null);
			}
			catch (Exception ex)
			{
				FormMain.ShowException(ex);
			}
		}

		private void OnTabsMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double-click on a tab header opens a window. The Options and conflict
			// tabs match no branch and do nothing.
			if (e.Button == MouseButtons.Left)
			{
				Point point = new Point(e.X, e.Y);
				TabControl.TabPageCollection tabPages = this.tabs.TabPages;
				for (int i = 0; i < this.tabs.TabCount; i++)
				{
					// GetTabRect gives each header's bounds, and the first header that contains
					// the click point decides the tab.
					if (this.tabs.GetTabRect(i).Contains(point))
					{
						TabPage tabPage = tabPages[i];
						if (tabPage == this.tabGrid1)
						{
							this.ShowFormGrid(this.GetAlias1(), this.gridCsv1, this.m_dataTable1);
						}
						else if (tabPage == this.tabGrid2)
						{
							this.ShowFormGrid(this.GetAlias2(), this.gridCsv2, this.m_dataTable2);
						}
						else if (tabPage == this.tabGridChanges)
						{
							this.ShowFormGrid(this.tabGridChanges.Text, this.gridChanges, this.m_dataTableChanges);
						}
						break;
					}
				}
			}
		}

		private void ShowFormGrid(string fileName, DataGridView grid, DataTable dataTable)
		{
			// The separate window gets a copy, so edits or sorting there leave the main tables
			// unchanged.
			FormGrid formGrid = new FormGrid(dataTable.Copy());
			// The window title is the alias for a file tab and the tab text for the changes tab.
			// The window takes the main form's size.
			formGrid.Text = fileName;
			formGrid.Size = this.Size;
			formGrid.Show();
			// Colours are copied from the on-screen grid because they are not stored in the
			// DataTable.
			formGrid.CopyColours(grid);
		}

		protected override void Dispose(bool disposing)
		{
			// components holds the tool tip, which was created with it, so it is disposed here.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls docked Fill are added before the Top and Bottom panels, so the panels added
		/// later are docked first and take their edges. Compare and Save start disabled, the
		/// check-box headings start hidden and the aliases default to "File 1" and "File 2". The
		/// constructor then removes the result tabs created here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlMain = new Panel();
			this.pnlTabs = new Panel();
			this.tabs = new TabControl();
			this.tabOptions = new TabPage();
			this.pnlIncludeNonComparable = new Panel();
			this.pnlIncludeNonComparableRight = new Panel();
			this.lblImage = new Label();
			this.chkIncludeNonComparableColumns = new CheckBox();
			this.pnlIgnoreCheckBoxes = new FlowLayoutPanel();
			this.pnlLblSelectIgnoreColumns = new Panel();
			this.lblSelectNonComparableColumnsDescription = new Label();
			this.lblSelectNonComparableColumns = new LblHeadingMed();
			this.pnlKeyCheckBoxes = new FlowLayoutPanel();
			this.pnlLblSelectIdColumns = new Panel();
			this.lblSelectIdColumns = new LblHeadingMed();
			this.lblSelectIdColumnsDescription = new Label();
			this.pnlOptionsTop = new Panel();
			this.ctlFileBrowser2 = new CtlFileFolderBrowser();
			this.ctlFileBrowser1 = new CtlFileFolderBrowser();
			this.lblFile2Alias = new Label();
			this.cboFile2Alias = new CboComboBox();
			this.lblFile1Alias = new Label();
			this.cboFile1Alias = new CboComboBox();
			this.lblSecondFile = new Label();
			this.lblFirstFile = new Label();
			this.tabGrid1 = new TabPage();
			this.pnlGridCsv1 = new Panel();
			this.gridCsv1 = new Grid();
			this.tabGrid2 = new TabPage();
			this.pnlGridCsv2 = new Panel();
			this.gridCsv2 = new Grid();
			this.tabConflicts1 = new TabPage();
			this.gridConflicts1 = new Grid();
			this.tabConflicts2 = new TabPage();
			this.gridConflicts2 = new Grid();
			this.tabGridChanges = new TabPage();
			this.pnlGridChanges = new Panel();
			this.gridChanges = new Grid();
			this.pnlBottom = new Panel();
			this.pnlStatus = new Panel();
			this.statusStrip = new CtlStatusStrip();
			this.progressBar = new ToolStripProgressBar();
			this.lblStatus = new ToolStripStatusLabel();
			this.pnlTop = new Panel();
			this.lblRalnoVel = new Label();
			this.lblArrowSaveAsCsv = new Label();
			this.lblArrowCompareFiles = new Label();
			this.btnSaveAsCsv = new BtnButton();
			this.btnCompareFiles = new BtnButton();
			this.btnSelectFiles = new BtnButton();
			this.dlgOpen1 = new OpenFileDialog();
			this.dlgOpen2 = new OpenFileDialog();
			this.toolTip = new ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlTabs.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.pnlIncludeNonComparable.SuspendLayout();
			this.pnlIncludeNonComparableRight.SuspendLayout();
			this.pnlLblSelectIgnoreColumns.SuspendLayout();
			this.pnlLblSelectIdColumns.SuspendLayout();
			this.pnlOptionsTop.SuspendLayout();
			this.tabGrid1.SuspendLayout();
			this.pnlGridCsv1.SuspendLayout();
			((ISupportInitialize)this.gridCsv1).BeginInit();
			this.tabGrid2.SuspendLayout();
			this.pnlGridCsv2.SuspendLayout();
			((ISupportInitialize)this.gridCsv2).BeginInit();
			this.tabConflicts1.SuspendLayout();
			((ISupportInitialize)this.gridConflicts1).BeginInit();
			this.tabConflicts2.SuspendLayout();
			((ISupportInitialize)this.gridConflicts2).BeginInit();
			this.tabGridChanges.SuspendLayout();
			this.pnlGridChanges.SuspendLayout();
			((ISupportInitialize)this.gridChanges).BeginInit();
			this.pnlStatus.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.pnlTop.SuspendLayout();
			base.SuspendLayout();
			this.pnlMain.Controls.Add(this.pnlTabs);
			this.pnlMain.Controls.Add(this.pnlStatus);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(964, 681);
			this.pnlMain.TabIndex = 1;
			this.pnlTabs.Controls.Add(this.tabs);
			this.pnlTabs.Controls.Add(this.pnlBottom);
			this.pnlTabs.Dock = DockStyle.Fill;
			this.pnlTabs.Location = new Point(0, 49);
			this.pnlTabs.Name = "pnlTabs";
			this.pnlTabs.Padding = new Padding(12, 0, 10, 0);
			this.pnlTabs.Size = new Size(964, 610);
			this.pnlTabs.TabIndex = 1;
			this.tabs.Controls.Add(this.tabOptions);
			this.tabs.Controls.Add(this.tabGrid1);
			this.tabs.Controls.Add(this.tabGrid2);
			this.tabs.Controls.Add(this.tabConflicts1);
			this.tabs.Controls.Add(this.tabConflicts2);
			this.tabs.Controls.Add(this.tabGridChanges);
			this.tabs.Dock = DockStyle.Fill;
			this.tabs.Location = new Point(12, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.ShowToolTips = true;
			this.tabs.Size = new Size(942, 610);
			this.tabs.TabIndex = 1;
			this.tabs.SelectedIndexChanged += new EventHandler(this.OnTabsSelectedIndexChanged);
			this.tabs.MouseDoubleClick += new MouseEventHandler(this.OnTabsMouseDoubleClick);
			this.tabOptions.AutoScroll = true;
			this.tabOptions.BackColor = SystemColors.Window;
			this.tabOptions.Controls.Add(this.pnlIncludeNonComparable);
			this.tabOptions.Controls.Add(this.pnlIgnoreCheckBoxes);
			this.tabOptions.Controls.Add(this.pnlLblSelectIgnoreColumns);
			this.tabOptions.Controls.Add(this.pnlKeyCheckBoxes);
			this.tabOptions.Controls.Add(this.pnlLblSelectIdColumns);
			this.tabOptions.Controls.Add(this.pnlOptionsTop);
			this.tabOptions.Location = new Point(4, 24);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Padding = new Padding(12, 0, 12, 0);
			this.tabOptions.Size = new Size(934, 582);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.Text = "Options";
			this.pnlIncludeNonComparable.Controls.Add(this.pnlIncludeNonComparableRight);
			this.pnlIncludeNonComparable.Controls.Add(this.chkIncludeNonComparableColumns);
			this.pnlIncludeNonComparable.Dock = DockStyle.Fill;
			this.pnlIncludeNonComparable.Location = new Point(12, 538);
			this.pnlIncludeNonComparable.Name = "pnlIncludeNonComparable";
			this.pnlIncludeNonComparable.Size = new Size(910, 44);
			this.pnlIncludeNonComparable.TabIndex = 5;
			this.pnlIncludeNonComparableRight.Controls.Add(this.lblImage);
			this.pnlIncludeNonComparableRight.Dock = DockStyle.Right;
			this.pnlIncludeNonComparableRight.Location = new Point(790, 0);
			this.pnlIncludeNonComparableRight.Name = "pnlIncludeNonComparableRight";
			this.pnlIncludeNonComparableRight.Size = new Size(120, 44);
			this.pnlIncludeNonComparableRight.TabIndex = 1;
			this.lblImage.Dock = DockStyle.Bottom;
			this.lblImage.Image = Resources.ConsimiloLogoWithText120x41;
			this.lblImage.Location = new Point(0, 11);
			this.lblImage.Name = "lblImage";
			this.lblImage.Size = new Size(120, 33);
			this.lblImage.TabIndex = 0;
			this.chkIncludeNonComparableColumns.AutoSize = true;
			this.chkIncludeNonComparableColumns.Checked = true;
			this.chkIncludeNonComparableColumns.CheckState = CheckState.Checked;
			this.chkIncludeNonComparableColumns.Location = new Point(6, 12);
			this.chkIncludeNonComparableColumns.Name = "chkIncludeNonComparableColumns";
			this.chkIncludeNonComparableColumns.Size = new Size(336, 19);
			this.chkIncludeNonComparableColumns.TabIndex = 0;
			this.chkIncludeNonComparableColumns.Text = "Include non-comparable columns in the changes result set";
			this.chkIncludeNonComparableColumns.UseVisualStyleBackColor = true;
			this.chkIncludeNonComparableColumns.Visible = false;
			this.pnlIgnoreCheckBoxes.AutoScroll = true;
			this.pnlIgnoreCheckBoxes.Dock = DockStyle.Top;
			this.pnlIgnoreCheckBoxes.FlowDirection = FlowDirection.TopDown;
			this.pnlIgnoreCheckBoxes.Location = new Point(12, 424);
			this.pnlIgnoreCheckBoxes.Name = "pnlIgnoreCheckBoxes";
			this.pnlIgnoreCheckBoxes.Padding = new Padding(3, 0, 3, 0);
			this.pnlIgnoreCheckBoxes.Size = new Size(910, 114);
			this.pnlIgnoreCheckBoxes.TabIndex = 4;
			this.pnlLblSelectIgnoreColumns.Controls.Add(this.lblSelectNonComparableColumnsDescription);
			this.pnlLblSelectIgnoreColumns.Controls.Add(this.lblSelectNonComparableColumns);
			this.pnlLblSelectIgnoreColumns.Dock = DockStyle.Top;
			this.pnlLblSelectIgnoreColumns.Location = new Point(12, 361);
			this.pnlLblSelectIgnoreColumns.Name = "pnlLblSelectIgnoreColumns";
			this.pnlLblSelectIgnoreColumns.Size = new Size(910, 63);
			this.pnlLblSelectIgnoreColumns.TabIndex = 3;
			this.lblSelectNonComparableColumnsDescription.AutoSize = true;
			this.lblSelectNonComparableColumnsDescription.ForeColor = SystemColors.GrayText;
			this.lblSelectNonComparableColumnsDescription.Location = new Point(3, 39);
			this.lblSelectNonComparableColumnsDescription.Margin = new Padding(3, 3, 3, 0);
			this.lblSelectNonComparableColumnsDescription.Name = "lblSelectNonComparableColumnsDescription";
			this.lblSelectNonComparableColumnsDescription.Size = new Size(330, 15);
			this.lblSelectNonComparableColumnsDescription.TabIndex = 1;
			this.lblSelectNonComparableColumnsDescription.Text = "Non-comparable columns will be ignored in the comparison.";
			this.lblSelectNonComparableColumnsDescription.Visible = false;
			this.lblSelectNonComparableColumns.AutoSize = true;
			this.lblSelectNonComparableColumns.Location = new Point(2, 15);
			this.lblSelectNonComparableColumns.Name = "lblSelectNonComparableColumns";
			this.lblSelectNonComparableColumns.Size = new Size(259, 21);
			this.lblSelectNonComparableColumns.TabIndex = 0;
			this.lblSelectNonComparableColumns.Text = "Select the non-comparable columns";
			this.lblSelectNonComparableColumns.Visible = false;
			this.pnlKeyCheckBoxes.AutoScroll = true;
			this.pnlKeyCheckBoxes.Dock = DockStyle.Top;
			this.pnlKeyCheckBoxes.FlowDirection = FlowDirection.TopDown;
			this.pnlKeyCheckBoxes.Location = new Point(12, 247);
			this.pnlKeyCheckBoxes.Name = "pnlKeyCheckBoxes";
			this.pnlKeyCheckBoxes.Padding = new Padding(3, 0, 3, 0);
			this.pnlKeyCheckBoxes.Size = new Size(910, 114);
			this.pnlKeyCheckBoxes.TabIndex = 2;
			this.pnlLblSelectIdColumns.Controls.Add(this.lblSelectIdColumns);
			this.pnlLblSelectIdColumns.Controls.Add(this.lblSelectIdColumnsDescription);
			this.pnlLblSelectIdColumns.Dock = DockStyle.Top;
			this.pnlLblSelectIdColumns.Location = new Point(12, 184);
			this.pnlLblSelectIdColumns.Name = "pnlLblSelectIdColumns";
			this.pnlLblSelectIdColumns.Size = new Size(910, 63);
			this.pnlLblSelectIdColumns.TabIndex = 1;
			this.lblSelectIdColumns.AutoSize = true;
			this.lblSelectIdColumns.Location = new Point(2, 15);
			this.lblSelectIdColumns.Margin = new Padding(3, 12, 3, 0);
			this.lblSelectIdColumns.Name = "lblSelectIdColumns";
			this.lblSelectIdColumns.Size = new Size(157, 21);
			this.lblSelectIdColumns.TabIndex = 0;
			this.lblSelectIdColumns.Text = "Select the Id columns";
			this.lblSelectIdColumns.Visible = false;
			this.lblSelectIdColumnsDescription.AutoSize = true;
			this.lblSelectIdColumnsDescription.ForeColor = SystemColors.GrayText;
			this.lblSelectIdColumnsDescription.Location = new Point(3, 39);
			this.lblSelectIdColumnsDescription.Margin = new Padding(3, 3, 3, 0);
			this.lblSelectIdColumnsDescription.Name = "lblSelectIdColumnsDescription";
			this.lblSelectIdColumnsDescription.Size = new Size(641, 15);
			this.lblSelectIdColumnsDescription.TabIndex = 1;
			this.lblSelectIdColumnsDescription.Text = "Id columns uniquely identify a row, and help determine if the row has been added, removed or revised in the second file.";
			this.lblSelectIdColumnsDescription.Visible = false;
			this.pnlOptionsTop.Controls.Add(this.ctlFileBrowser2);
			this.pnlOptionsTop.Controls.Add(this.ctlFileBrowser1);
			this.pnlOptionsTop.Controls.Add(this.lblFile2Alias);
			this.pnlOptionsTop.Controls.Add(this.cboFile2Alias);
			this.pnlOptionsTop.Controls.Add(this.lblFile1Alias);
			this.pnlOptionsTop.Controls.Add(this.cboFile1Alias);
			this.pnlOptionsTop.Controls.Add(this.lblSecondFile);
			this.pnlOptionsTop.Controls.Add(this.lblFirstFile);
			this.pnlOptionsTop.Dock = DockStyle.Top;
			this.pnlOptionsTop.Location = new Point(12, 0);
			this.pnlOptionsTop.Name = "pnlOptionsTop";
			this.pnlOptionsTop.Size = new Size(910, 184);
			this.pnlOptionsTop.TabIndex = 0;
			this.ctlFileBrowser2.ErrorProvider = null;
			this.ctlFileBrowser2.Font = new Font("Segoe UI", 9f);
			this.ctlFileBrowser2.Location = new Point(130, 105);
			this.ctlFileBrowser2.Name = "ctlFileBrowser2";
			this.ctlFileBrowser2.Size = new Size(423, 38);
			this.ctlFileBrowser2.TabIndex = 5;
			this.ctlFileBrowser2.ValueChanged += new EventHandler(this.OnFileBrowser2ValueChanged);
			this.ctlFileBrowser1.ErrorProvider = null;
			this.ctlFileBrowser1.Font = new Font("Segoe UI", 9f);
			this.ctlFileBrowser1.Location = new Point(130, 12);
			this.ctlFileBrowser1.Name = "ctlFileBrowser1";
			this.ctlFileBrowser1.Size = new Size(423, 38);
			this.ctlFileBrowser1.TabIndex = 1;
			this.ctlFileBrowser1.ValueChanged += new EventHandler(this.OnFileBrowser1ValueChanged);
			this.lblFile2Alias.AutoSize = true;
			this.lblFile2Alias.Location = new Point(3, 158);
			this.lblFile2Alias.Name = "lblFile2Alias";
			this.lblFile2Alias.Size = new Size(35, 15);
			this.lblFile2Alias.TabIndex = 6;
			this.lblFile2Alias.Text = "Alias:";
			this.cboFile2Alias.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cboFile2Alias.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cboFile2Alias.FormattingEnabled = true;
			this.cboFile2Alias.Items.AddRange(new object[]
			{
				"Construction",
				"Current",
				"File 2",
				"Final",
				"New",
				"Report 2",
				"Revised"
			});
			this.cboFile2Alias.Location = new Point(130, 155);
			this.cboFile2Alias.Name = "cboFile2Alias";
			this.cboFile2Alias.Size = new Size(150, 23);
			this.cboFile2Alias.TabIndex = 7;
			this.cboFile2Alias.Text = "File 2";
			this.lblFile1Alias.AutoSize = true;
			this.lblFile1Alias.Location = new Point(3, 66);
			this.lblFile1Alias.Name = "lblFile1Alias";
			this.lblFile1Alias.Size = new Size(35, 15);
			this.lblFile1Alias.TabIndex = 2;
			this.lblFile1Alias.Text = "Alias:";
			this.cboFile1Alias.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cboFile1Alias.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cboFile1Alias.FormattingEnabled = true;
			this.cboFile1Alias.Items.AddRange(new object[]
			{
				"Approval",
				"File 1",
				"Initial",
				"Interim",
				"Old",
				"Original",
				"Preliminary",
				"Report 1"
			});
			this.cboFile1Alias.Location = new Point(130, 63);
			this.cboFile1Alias.Name = "cboFile1Alias";
			this.cboFile1Alias.Size = new Size(150, 23);
			this.cboFile1Alias.TabIndex = 3;
			this.cboFile1Alias.Text = "File 1";
			this.lblSecondFile.AutoSize = true;
			this.lblSecondFile.Location = new Point(3, 107);
			this.lblSecondFile.Name = "lblSecondFile";
			this.lblSecondFile.Size = new Size(68, 15);
			this.lblSecondFile.TabIndex = 4;
			this.lblSecondFile.Text = "Second file:";
			this.lblFirstFile.AutoSize = true;
			this.lblFirstFile.Location = new Point(3, 15);
			this.lblFirstFile.Name = "lblFirstFile";
			this.lblFirstFile.Size = new Size(51, 15);
			this.lblFirstFile.TabIndex = 0;
			this.lblFirstFile.Text = "First file:";
			this.tabGrid1.Controls.Add(this.pnlGridCsv1);
			this.tabGrid1.Location = new Point(4, 24);
			this.tabGrid1.Name = "tabGrid1";
			this.tabGrid1.Size = new Size(934, 582);
			this.tabGrid1.TabIndex = 1;
			this.tabGrid1.Text = "First file";
			this.tabGrid1.ToolTipText = "Double-click to view in a separate window";
			this.tabGrid1.UseVisualStyleBackColor = true;
			this.pnlGridCsv1.Controls.Add(this.gridCsv1);
			this.pnlGridCsv1.Dock = DockStyle.Fill;
			this.pnlGridCsv1.Location = new Point(0, 0);
			this.pnlGridCsv1.Name = "pnlGridCsv1";
			this.pnlGridCsv1.Size = new Size(934, 582);
			this.pnlGridCsv1.TabIndex = 1;
			this.gridCsv1.AllowUserToOrderColumns = false;
			this.gridCsv1.BorderStyle = BorderStyle.None;
			this.gridCsv1.Dock = DockStyle.Fill;
			this.gridCsv1.Location = new Point(0, 0);
			this.gridCsv1.Name = "gridCsv1";
			this.gridCsv1.Size = new Size(934, 582);
			this.gridCsv1.TabIndex = 0;
			this.tabGrid2.Controls.Add(this.pnlGridCsv2);
			this.tabGrid2.Location = new Point(4, 24);
			this.tabGrid2.Name = "tabGrid2";
			this.tabGrid2.Size = new Size(934, 582);
			this.tabGrid2.TabIndex = 2;
			this.tabGrid2.Text = "Second file";
			this.tabGrid2.ToolTipText = "Double-click to view in a separate window";
			this.tabGrid2.UseVisualStyleBackColor = true;
			this.pnlGridCsv2.Controls.Add(this.gridCsv2);
			this.pnlGridCsv2.Dock = DockStyle.Fill;
			this.pnlGridCsv2.Location = new Point(0, 0);
			this.pnlGridCsv2.Name = "pnlGridCsv2";
			this.pnlGridCsv2.Size = new Size(934, 582);
			this.pnlGridCsv2.TabIndex = 1;
			this.gridCsv2.AllowUserToOrderColumns = false;
			this.gridCsv2.BorderStyle = BorderStyle.None;
			this.gridCsv2.Dock = DockStyle.Fill;
			this.gridCsv2.Location = new Point(0, 0);
			this.gridCsv2.Name = "gridCsv2";
			this.gridCsv2.Size = new Size(934, 582);
			this.gridCsv2.TabIndex = 0;
			this.tabConflicts1.Controls.Add(this.gridConflicts1);
			this.tabConflicts1.Location = new Point(4, 24);
			this.tabConflicts1.Name = "tabConflicts1";
			this.tabConflicts1.Size = new Size(934, 582);
			this.tabConflicts1.TabIndex = 4;
			this.tabConflicts1.Text = "First file conflicts";
			this.tabConflicts1.UseVisualStyleBackColor = true;
			this.gridConflicts1.AllowUserToOrderColumns = false;
			this.gridConflicts1.BorderStyle = BorderStyle.None;
			this.gridConflicts1.Dock = DockStyle.Fill;
			this.gridConflicts1.Location = new Point(0, 0);
			this.gridConflicts1.Name = "gridConflicts1";
			this.gridConflicts1.Size = new Size(934, 582);
			this.gridConflicts1.TabIndex = 1;
			this.tabConflicts2.Controls.Add(this.gridConflicts2);
			this.tabConflicts2.Location = new Point(4, 24);
			this.tabConflicts2.Name = "tabConflicts2";
			this.tabConflicts2.Size = new Size(934, 582);
			this.tabConflicts2.TabIndex = 5;
			this.tabConflicts2.Text = "Second file conflicts";
			this.tabConflicts2.UseVisualStyleBackColor = true;
			this.gridConflicts2.AllowUserToOrderColumns = false;
			this.gridConflicts2.BorderStyle = BorderStyle.None;
			this.gridConflicts2.Dock = DockStyle.Fill;
			this.gridConflicts2.Location = new Point(0, 0);
			this.gridConflicts2.Name = "gridConflicts2";
			this.gridConflicts2.Size = new Size(934, 582);
			this.gridConflicts2.TabIndex = 1;
			this.tabGridChanges.Controls.Add(this.pnlGridChanges);
			this.tabGridChanges.Location = new Point(4, 24);
			this.tabGridChanges.Name = "tabGridChanges";
			this.tabGridChanges.Size = new Size(934, 582);
			this.tabGridChanges.TabIndex = 3;
			this.tabGridChanges.Text = "Changes";
			this.tabGridChanges.ToolTipText = "Double-click to view in a separate window";
			this.tabGridChanges.UseVisualStyleBackColor = true;
			this.pnlGridChanges.Controls.Add(this.gridChanges);
			this.pnlGridChanges.Dock = DockStyle.Fill;
			this.pnlGridChanges.Location = new Point(0, 0);
			this.pnlGridChanges.Name = "pnlGridChanges";
			this.pnlGridChanges.Size = new Size(934, 582);
			this.pnlGridChanges.TabIndex = 1;
			this.gridChanges.AllowUserToOrderColumns = false;
			this.gridChanges.BorderStyle = BorderStyle.None;
			this.gridChanges.Dock = DockStyle.Fill;
			this.gridChanges.Location = new Point(0, 0);
			this.gridChanges.Name = "gridChanges";
			this.gridChanges.Size = new Size(934, 582);
			this.gridChanges.TabIndex = 0;
			this.pnlBottom.Dock = DockStyle.Bottom;
			this.pnlBottom.Location = new Point(12, 610);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new Size(942, 0);
			this.pnlBottom.TabIndex = 0;
			this.pnlStatus.Controls.Add(this.statusStrip);
			this.pnlStatus.Dock = DockStyle.Bottom;
			this.pnlStatus.Location = new Point(0, 659);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new Size(964, 22);
			this.pnlStatus.TabIndex = 2;
			this.statusStrip.Items.AddRange(new ToolStripItem[]
			{
				this.progressBar,
				this.lblStatus
			});
			this.statusStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.statusStrip.Location = new Point(0, 0);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(964, 22);
			this.statusStrip.TabIndex = 0;
			this.progressBar.Alignment = ToolStripItemAlignment.Right;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(100, 16);
			this.progressBar.Style = ProgressBarStyle.Marquee;
			this.progressBar.Visible = false;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(0, 17);
			this.pnlTop.Controls.Add(this.lblRalnoVel);
			this.pnlTop.Controls.Add(this.lblArrowSaveAsCsv);
			this.pnlTop.Controls.Add(this.lblArrowCompareFiles);
			this.pnlTop.Controls.Add(this.btnSaveAsCsv);
			this.pnlTop.Controls.Add(this.btnCompareFiles);
			this.pnlTop.Controls.Add(this.btnSelectFiles);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new Size(964, 49);
			this.pnlTop.TabIndex = 0;
			this.lblRalnoVel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRalnoVel.Image = Resources.RalnoVelLogoWithText237x41;
			this.lblRalnoVel.Location = new Point(715, 9);
			this.lblRalnoVel.Name = "lblRalnoVel";
			this.lblRalnoVel.Size = new Size(237, 41);
			this.lblRalnoVel.TabIndex = 5;
			this.lblArrowSaveAsCsv.AutoSize = true;
			this.lblArrowSaveAsCsv.Enabled = false;
			this.lblArrowSaveAsCsv.Font = new Font("Segoe UI Symbol", 14f);
			this.lblArrowSaveAsCsv.ForeColor = SystemColors.GrayText;
			this.lblArrowSaveAsCsv.Location = new Point(294, 17);
			this.lblArrowSaveAsCsv.Margin = new Padding(0);
			this.lblArrowSaveAsCsv.Name = "lblArrowSaveAsCsv";
			this.lblArrowSaveAsCsv.Size = new Size(35, 25);
			this.lblArrowSaveAsCsv.TabIndex = 4;
			this.lblArrowSaveAsCsv.Text = "\ue111";
			this.lblArrowCompareFiles.AutoSize = true;
			this.lblArrowCompareFiles.Enabled = false;
			this.lblArrowCompareFiles.Font = new Font("Segoe UI Symbol", 14f);
			this.lblArrowCompareFiles.ForeColor = SystemColors.GrayText;
			this.lblArrowCompareFiles.Location = new Point(134, 17);
			this.lblArrowCompareFiles.Margin = new Padding(0);
			this.lblArrowCompareFiles.Name = "lblArrowCompareFiles";
			this.lblArrowCompareFiles.Size = new Size(35, 25);
			this.lblArrowCompareFiles.TabIndex = 3;
			this.lblArrowCompareFiles.Text = "\ue111";
			this.btnSaveAsCsv.Enabled = false;
			this.btnSaveAsCsv.Font = new Font("Segoe UI", 12f);
			this.btnSaveAsCsv.Location = new Point(332, 12);
			this.btnSaveAsCsv.Name = "btnSaveAsCsv";
			this.btnSaveAsCsv.Size = new Size(119, 31);
			this.btnSaveAsCsv.TabIndex = 2;
			this.btnSaveAsCsv.Text = "&Save as CSV...";
			this.btnSaveAsCsv.UseVisualStyleBackColor = true;
			this.btnSaveAsCsv.Click += new EventHandler(this.SaveAsCsv);
			this.btnCompareFiles.Enabled = false;
			this.btnCompareFiles.Font = new Font("Segoe UI", 12f);
			this.btnCompareFiles.Location = new Point(172, 12);
			this.btnCompareFiles.Name = "btnCompareFiles";
			this.btnCompareFiles.Size = new Size(119, 31);
			this.btnCompareFiles.TabIndex = 1;
			this.btnCompareFiles.Text = "&Compare files";
			this.btnCompareFiles.UseVisualStyleBackColor = true;
			this.btnCompareFiles.Click += new EventHandler(this.CompareFilesNow);
			this.btnSelectFiles.Font = new Font("Segoe UI", 12f);
			this.btnSelectFiles.Location = new Point(12, 12);
			this.btnSelectFiles.Name = "btnSelectFiles";
			this.btnSelectFiles.Size = new Size(119, 31);
			this.btnSelectFiles.TabIndex = 0;
			this.btnSelectFiles.Text = "Select &files...";
			this.btnSelectFiles.UseVisualStyleBackColor = true;
			this.btnSelectFiles.Click += new EventHandler(this.SelectFiles);
			this.dlgOpen1.DefaultExt = "csv";
			this.dlgOpen1.Filter = "Excel files (*.xls, *.xlsx, *.csv)|*.xls;*.xlsx;*.csv|Comma-separated values (*.csv)|*.csv";
			this.dlgOpen1.RestoreDirectory = true;
			this.dlgOpen1.Title = "Select First File";
			this.dlgOpen2.DefaultExt = "csv";
			this.dlgOpen2.Filter = "Excel files (*.xls, *.xlsx, *.csv)|*.xls;*.xlsx;*.csv|Comma-separated values (*.csv)|*.csv";
			this.dlgOpen2.RestoreDirectory = true;
			this.dlgOpen2.Title = "Select Second File";
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(964, 681);
			base.Controls.Add(this.pnlMain);
			this.MinimumSize = new Size(800, 600);
			base.Name = "FormMain";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Consimilo";
			this.pnlMain.ResumeLayout(false);
			this.pnlTabs.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.pnlIncludeNonComparable.ResumeLayout(false);
			this.pnlIncludeNonComparable.PerformLayout();
			this.pnlIncludeNonComparableRight.ResumeLayout(false);
			this.pnlLblSelectIgnoreColumns.ResumeLayout(false);
			this.pnlLblSelectIgnoreColumns.PerformLayout();
			this.pnlLblSelectIdColumns.ResumeLayout(false);
			this.pnlLblSelectIdColumns.PerformLayout();
			this.pnlOptionsTop.ResumeLayout(false);
			this.pnlOptionsTop.PerformLayout();
			this.tabGrid1.ResumeLayout(false);
			this.pnlGridCsv1.ResumeLayout(false);
			((ISupportInitialize)this.gridCsv1).EndInit();
			this.tabGrid2.ResumeLayout(false);
			this.pnlGridCsv2.ResumeLayout(false);
			((ISupportInitialize)this.gridCsv2).EndInit();
			this.tabConflicts1.ResumeLayout(false);
			((ISupportInitialize)this.gridConflicts1).EndInit();
			this.tabConflicts2.ResumeLayout(false);
			((ISupportInitialize)this.gridConflicts2).EndInit();
			this.tabGridChanges.ResumeLayout(false);
			this.pnlGridChanges.ResumeLayout(false);
			((ISupportInitialize)this.gridChanges).EndInit();
			this.pnlStatus.ResumeLayout(false);
			this.pnlStatus.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
