/*
 * Builds the pick list for how drawing data is shown in a drawing report, offering first row only
 * and then every row.
 */
using Csla;

namespace RalnoVel.TelriRex.Business
{
	public static class DrawingReportDrawingDataDisplayExtensions
	{
		public static Dravidor.Business.DisplayValueItems GetList(this DrawingDataDisplayStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add(StringsCtb.FirstRowOnly, DrawingDataDisplayStyle.FirstRowOnly, castValueToInt);
			list.Add(StringsCtb.EveryRow, DrawingDataDisplayStyle.EveryRow, castValueToInt);
			return list;
		}
	}
}
