/*
 * Pushes a state onto TelriRexEvents when constructed and pops it on disposal, so a using block
 * brackets its code with that state.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexEventsScope
        : System.IDisposable
    {

        protected bool m_isDisposed = false;

        /// <summary>
        /// Initializes a new instance of the TelriRexEventsScope class.
        /// </summary>
        public TelriRexEventsScope(bool state = false)
        {
            TelriRexEvents.PushState(state);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls pop only once, keeping pushes and pops
            // balanced.
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            TelriRexEvents.PopState();
        }
    }
}
