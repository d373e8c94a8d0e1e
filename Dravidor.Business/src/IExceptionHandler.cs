/*
 * Single-method contract that ExceptionHandler stores per product name.
 */
using System;

namespace Dravidor.Business
{
    public interface IExceptionHandler
    {
        void HandleException(Exception ex);
    }
}
