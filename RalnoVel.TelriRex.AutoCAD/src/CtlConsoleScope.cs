/*
 * Tracks nested console scopes as a stack, linked through a static current pointer and each
 * scope's saved predecessor. Each scope records the console's error count when it is created. When
 * the outermost scope is disposed and the count has changed, it calls CTS_Commands.CreateConsole.
 * Scopes must be disposed in reverse order of creation, or the current pointer is restored to the
 * wrong scope.
 */
using System;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Geometry;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class CtlConsoleScope : IDisposable
    {
        /// <summary>
        /// Innermost open scope, or null when no scope is open.
        /// </summary>
        protected static CtlConsoleScope s_current;
        protected CtlConsoleScope m_previous;
        protected int m_errorCount;

        public CtlConsoleScope()
        {
            m_previous = s_current;
            s_current = this;

            // Baseline count to compare against when this scope closes.
            m_errorCount = CtlConsole.Instance.ConsoleMessages.ErrorCount;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool m_isDisposed = false;
        protected virtual void Dispose(bool isDisposing)
        {
            // Guards against popping the stack twice on repeated Dispose calls.
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            s_current = m_previous;

            // Only the outermost scope checks; for example, a count of 3 at creation and 5 at
            // disposal creates the console.
            if (s_current == null)
            {
                int errorCount = CtlConsole.Instance.ConsoleMessages.ErrorCount;
                if (errorCount != m_errorCount)
                    CTS_Commands.CreateConsole();
            }
        }
    }
}
