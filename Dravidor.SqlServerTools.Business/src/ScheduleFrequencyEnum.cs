/*
 * Schedule choices; each value equals the hours in its interval, e.g. EveryDay is 24.
 */
namespace Dravidor.SqlServerTools.Business
{
  /// <summary>
  /// Frequency of a scheduled backup, in hours.
  /// </summary>
  public enum ScheduleFrequencyEnum
  {
    EveryHour = 1,
    Every2Hours = 2,
    EveryDay = 24,
  }
}
