/*
 * Shortens date values in one grid column: today's values show only the short time, this year's
 * show month and day, and older ones keep the grid's default format. Disposing the grid unhooks
 * both handlers.
 */
using System;
using System.Windows.Forms;


namespace Dravidor.Windows
{

	public class DataGridViewDateTimeCellFormatter {

		private DataGridViewColumn m_column;
		public DataGridViewDateTimeCellFormatter(DataGridViewColumn column) {
			var dgv = column.DataGridView;
			// A column not yet in a grid gets no formatting, since nothing subscribes.
			if (dgv == null) return;
			m_column = column;
			dgv.CellFormatting += OnDataGridViewCellFormatting;
			dgv.Disposed += OnDataGridViewDisposed;

		} // eof ctor

		void OnDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {

			// if not our column - skip
			if (e.ColumnIndex != m_column.Index) return;

			DateTime value;
			if (e.Value is DateTime) {
				value =(DateTime)e.Value;
			} else if (e.Value is DateTime?) {
				var dtn = (DateTime?)e.Value;
				if (!dtn.HasValue) return;
				value = dtn.Value;
			} else return;
			try {
				var today = DateTime.Today;
				if (value.Date == today) {
					e.Value = value.ToShortTimeString();
					e.FormattingApplied = true;
					return;
				}

				// Other years set no FormattingApplied, so the grid formats them itself.
				if (value.Year == today.Year) {
					if (IsMiddleEndian)
						e.Value = value.ToString("MMM d");
					else
						e.Value = value.ToString("d MMM");
					e.FormattingApplied = true;
					return;
				}
			} catch (Exception x) {
				x.Dump();
			}
		} // eof event handler

		void OnDataGridViewDisposed(object sender, EventArgs e) {
			var dgv = sender as DataGridView;
			if (dgv == null) return;
			dgv.CellFormatting -= OnDataGridViewCellFormatting;
			dgv.Disposed -= OnDataGridViewDisposed;
		} // eof event handler

		/// <summary>
		/// A short date for 31 January starts with "1" only when the month comes first. This is
		/// computed again for each formatted cell.
		/// </summary>
		static bool IsMiddleEndian
		{
			get {
				var jan31 = new DateTime(2000, 1, 31);
				var test = jan31.ToString("d"); // 1/31/2000 for USA, 31/01/2000 for others.
				return test.StartsWith("1");
			}
		}

	} // eof class
} // eof namespace
