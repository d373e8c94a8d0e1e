using System;

namespace Dravidor.AutoCAD
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Shows the exception, after the message when one is given, through MessageTools (the
        /// command line, or a dialog when no drawing is open).
        /// </summary>
        public static void ShowException(this Exception exception, string message = null)
        {
            MessageTools.ShowException(exception, message);
        }
    }
}
