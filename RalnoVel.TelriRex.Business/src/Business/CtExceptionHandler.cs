/*
 * Forwards exceptions to the ExceptionHandler instance that GetInstance returns for String.Empty,
 * and drops them when that lookup yields null.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    internal static class CtExceptionHandler
    {
        public static bool HasInstance { get { return ExceptionHandler.HasInstance(String.Empty); } }

        public static void HandleException(Exception ex)
        {
            var exceptionHandler = ExceptionHandler.GetInstance(String.Empty);
            if (exceptionHandler != null)
                exceptionHandler.HandleException(ex);
        }
    }
}
