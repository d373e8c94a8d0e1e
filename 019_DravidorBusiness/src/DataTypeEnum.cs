using System;

namespace Dravidor.Business
{
    /// <summary>
    /// Values are explicit and fit in a byte; keep existing numbers unchanged when adding members.
    /// </summary>
    public enum DataTypeEnum : byte
    {
        Date    = 2,

        Text    = 7,

        MultilineText = 9,

        Url     = 12,

        ImageUrl = 13,

        Bool     = 50,
        BoolYesNo     = 51,
        BoolOnOff     = 52,
        Integer  = 60,
        Decimal  = 70,

        Guid     = 80,

        Categorical = 255,
    }
}
