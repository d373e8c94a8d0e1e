namespace Dravidor.Business
{
    /// <summary>
    /// Relative periods; the real dates depend on the current date when they are resolved.
    /// </summary>
    public enum DateRangeEnum
    {
        Tomorrow,
        Today,
        Yesterday,
        NextWeek,
        ThisWeek,
        LastWeek,
        NextMonth,
        ThisMonth,
        LastMonth,
        NextQuarter,
        ThisQuarter,
        LastQuarter,
        NextYear,
        ThisYear,
        LastYear,
        YearToDate,
        NextFinancialYear,
        ThisFinancialYear,
        LastFinancialYear,
        FinancialYearToDate,
    }
}
