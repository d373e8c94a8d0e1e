namespace Dravidor.Business
{
    /// <summary>
    /// The number of fractional-second digits. Each step is ten times finer, so Digits7 means 100
    /// ns, the resolution of a .NET tick.
    /// </summary>
    public enum DateTime2Precision
    {
        /// <summary>
        /// 1 sec
        /// </summary>
        Digits0 = 0,

        /// <summary>
        /// 0.1 sec
        /// </summary>
        Digits1 = 1,

        /// <summary>
        /// 0.01 sec
        /// </summary>
        Digits2 = 2,

        /// <summary>
        /// 0.001 sec
        /// </summary>
        Digits3 = 3,

        /// <summary>
        /// 0.0001 sec
        /// </summary>
        Digits4 = 4,

        /// <summary>
        /// 0.00001 sec
        /// </summary>
        Digits5 = 5,

        Digits6 = 6,
        Digits7 = 7,
    }
}
