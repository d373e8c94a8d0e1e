/*
 * Supplies localized labels for ScheduleFrequencyEnum: GetList builds display items through
 * GetFriendlyName, which maps each of the three handled values to a string resource and any other
 * value to an empty string.
 */
using Dravidor.Business;

namespace Dravidor.SqlServerTools.Business
{
	public static class ScheduleFrequencyEnumExtensions
	{
		#region Fetch

		#region GetList

		public static DisplayValueItems GetList()
		{
			return DisplayValueItems.GetList<ScheduleFrequencyEnum>(GetFriendlyName);
		}

		#endregion

		#region GetFriendlyName

		public static string GetFriendlyName(this ScheduleFrequencyEnum value)
		{
			switch (value)
			{
				case ScheduleFrequencyEnum.EveryHour:
					return StringsSsb.EveryHour;
				case ScheduleFrequencyEnum.Every2Hours:
					return StringsSsb.Every2Hours;
				case ScheduleFrequencyEnum.EveryDay:
					return StringsSsb.EveryDay;
			}

			return string.Empty;
		}

		#endregion

		#endregion
	}
}
