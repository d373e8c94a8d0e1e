using Autodesk.AutoCAD.DatabaseServices ;
using Autodesk.AutoCAD.Geometry ;
using System ;

namespace Dravidor.AutoCAD
{
    // :: Dravidor.AutoCAD.OutlineTracerCurve

    public class OutlineTracerCurve : IDisposable
    {
        #region Disposable pattern
        // To detect redundant calls
        private bool m_isDisposed = false ;

        /// <summary>
        /// This class declares no finalizer, so this runs from Dispose() or from a derived class;
        /// the curves are disposed whatever isDisposing is.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // Prevent objects being disposed more than once
            if (m_isDisposed) return ;
            // Set before disposing, so a second call returns early even if disposing the curves
            // throws.
            m_isDisposed = true ;

            // only dispose unmanaged resources - those IDisposable objects that this object refers to
            // in your implement of IDisposable, only dispose of unmanaged resources
            // managed resourcess means any instantiated objects, including Autodesk objects

            AcadDisposer.DisposeOf(this.Curves) ;
            // Curves is null after disposal, so readers must check for null.
            this.Curves = null ;
        }

        public void Dispose()
        {
            // In addition to disposing of unmanaged resources, you should also invoke the GC.SuppressFinalize
            // method for the object instance from the public IDisposable.Dispose implementation. The primary reason
            // for this is to enhance performance: if the Dispose method has executed, then the garbage collector
            // need not invoke the Finalize implementation. If the garbage collector has already invoked an object's
            // Finalize method, there is no need for it to subsequently call an object's Dispose. Even if Dispose
            // is called more than one, the object cannot be disposed more than once. Therefore, the SuppressFinalize
            // method call prevents the destructor from being called if Dispose has already executed.
            // The call to the SuppressFinalize method can be added if this object has no destructor.

            Dispose(true) ;
            GC.SuppressFinalize(this) ;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Returns the curves.
        /// </summary>
        public DBObjectCollection Curves
        {
            get ; set ;
        }
        /// <summary>
        /// Set by callers; nothing here derives it from Curves or clears it on disposal.
        /// </summary>
        public bool IsClosed
        {
            get ; set ;
        }
        #endregion
    }
}
