namespace RalnoVel.TelriRex.Business
{
    // These need byte values below 255 as there isn't room in the file structure to put a
    // huge scale to match the biggest model in the world.
    public enum ScaleType : byte
    {
        /// <summary>
        /// Stored as one byte, so all values must stay within 0 to 255; standard scales begin at 16
        /// and 1 to 15 are free.
        /// </summary>
        ScaleToFit = 0,
        StdScale1To1 = 16,
        StdScale1To2 = 17,
        StdScale1To4 = 18,
        StdScale1To5 = 19,
        StdScale1To8 = 20,
        StdScale1To10 = 21,
        StdScale1To16 = 22,
        StdScale1To20 = 23,
        StdScale1To30 = 24,
        StdScale1To40 = 25,
        StdScale1To50 = 26,
        StdScale1To100 = 27,
        StdScale2To1 = 28,
        StdScale4To1 = 29,
        StdScale8To1 = 30,
        StdScale10To1 = 31,
        StdScale100To1 = 32,
        StdScale1000To1 = 33,
    }
}
