namespace Dravidor.Business
{
    /// <summary>
    /// The Region values (1, 2, 6, 7) are group headers. The tens digit matches the group and the
    /// units digit gives the decimal places, for example Currency2 is 12. Integer1 to Integer9 are
    /// in the 20s even though IntegerRegion is 2.
    /// </summary>
    public enum NumericFormatEnum
    {
        None            = 0,

        CurrencyRegion  = 1,
        Currency0       = 10,
        Currency1       = 11,
        Currency2       = 12,
        Currency3       = 13,
        Currency4       = 14,

        IntegerRegion   = 2,
        Integer1        = 21,
        Integer2        = 22,
        Integer3        = 23,
        Integer4        = 24,
        Integer5        = 25,
        Integer6        = 26,
        Integer7        = 27,
        Integer8        = 28,
        Integer9        = 29,

        NumberRegion    = 6,

        Number0         = 60,
        Number1         = 61,
        Number2         = 62,
        Number3         = 63,
        Number4         = 64,

        PercentRegion   = 7,
        Percent0        = 70,
        Percent1        = 71,
        Percent2        = 72,
        Percent3        = 73,
        Percent4        = 74,
    }
}
