using System ;
using System.Collections.Generic ;
using System.Diagnostics ;

using Autodesk.AutoCAD.DatabaseServices ;

using Dravidor.Business ;

namespace Dravidor.AutoCAD
{
    // :: Dravidor.AutoCAD.ProgressBar

    public class ProgressBar : IProgressBar, IDisposable
    {
        #region Constructors

        public ProgressBar()
        {
            // Created by the first instance, so the stack exists before any Start pushes onto it.
            if (s_stack == null) s_stack = new Stack<ProgressBar>() ;
        }

        ~ProgressBar()
        {
            // Because the Dispose method overload that you define for cleanup code takes an argument, you cannot register
            // it as your finalizer, which takes no parameters. To resolve this problem have your finalizer call
            // the Dispose(bool) method overload with the Boolean argument set to false. The body of the method
            // you define for cleanup code is the same as your finalizer body
            Dispose(false) ;
        }
        #endregion

        #region Protected fields
        /// <summary>
        /// Shared by all instances: the top is the meter on show, the ones below are outer meters
        /// waiting to resume.
        /// </summary>
        protected static Stack<ProgressBar> s_stack ;
        protected string m_message = "Busy...";
        protected int m_minPosition = 0 ;
        protected int m_maxPosition = 100 ;
        protected int m_position = 0 ;
        protected bool m_started = false ;
        protected Stopwatch m_watch = new Stopwatch();
        protected long m_elapsed = 0;
        protected bool m_isDisposed = false ;
        #endregion

        #region Public methods
        public void Initialise(string message, int minPosition, int maxPosition)
        {
            m_message = message ;
            m_minPosition = m_position = minPosition ;
            m_maxPosition = maxPosition ;

            m_elapsed = 0 ;
            // m_elapsed is 0, so the first GUI update comes only after more than 100 ms since this
            // call.
            m_watch.Start() ;
        }

        public void Start(string message, int minPosition, int maxPosition)
        {
            Initialise(message, minPosition, maxPosition) ;
            Start() ;
        }

        public void Start()
        {
            // Stopping first keeps this meter from being on the stack twice; the outer meter is
            // restored briefly before this one takes over again.
            if (m_started) Stop() ;
            
            s_stack.Push(this) ;
            m_started = true ;
            m_watch.Start() ;

            ArxAPI.acedSetStatusBarProgressMeter
                (m_message, m_minPosition, m_maxPosition) ;

            ArxAPI.PeekMessage() ;
        }

        public void Restart()
        {
            ArxAPI.acedSetStatusBarProgressMeter
                (m_message, m_minPosition, m_maxPosition) ;

            // MeterProgress advances the position after showing it, so minus one shows the last
            // value shown: shown 5, position 6, restart shows 5.
            ArxAPI.acedSetStatusBarProgressMeterPos(m_position - 1) ;

            ArxAPI.PeekMessage() ;

            // The resumed meter waits another 100 ms before its next update.
            m_elapsed = 0 ;
            m_watch.Start() ;
        }

        public int Position
        {
            get { return m_position;}
            set { m_position = value ;}
        }

        public void MeterProgress(int position)
        {
            m_position = position ;
            MeterProgress() ;
        }

        public void MeterProgress()
        {
            long now = m_watch.ElapsedMilliseconds ;
            // don't update the GUI more than every 100msecs
            if (now - m_elapsed > 100)
            {
                // A meter that was never started starts on its first update past the 100 ms gate.
                if (!m_started) Start();
                ArxAPI.acedSetStatusBarProgressMeterPos(m_position + 0);
                ArxAPI.PeekMessage();
                m_elapsed = now ;
            }

            // Advances on every call, throttled or not, so the no-argument overload counts one
            // step per call.
            m_position++ ;
        }

        public int Percentage
        {
            get
            {
                // Measured from zero, not from m_minPosition: maximum 200 and position 50 give 25.
                if (m_position == 0) return 0 ;
                else
                    return (m_position * 100) / m_maxPosition ;
            }
        }

        public void Stop()
        {
            if (m_started)
            {
                m_started = false ;

                ArxAPI.acedRestoreStatusBar() ;
                m_watch.Stop() ;
                m_elapsed = 0 ;

                // Pops the top whatever it is, so inner meters must stop before outer ones.
                s_stack.Pop() ;

                // The outer meter resumes with its own message, range and position.
                if (s_stack.Count > 0) s_stack.Peek().Restart() ;

                ArxAPI.PeekMessage() ;
            }
        }
        //=================================================================================
        // implements IDisposable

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

            // In AutoCAD, if we unnecessarily dispose of an Autodesk object that we have opened, then AutoCAD will
            // dereference it and crash the next time we require it

            Dispose(true);
            GC.SuppressFinalize(this) ;
        }

        /// <summary>
        /// Called with false from the finalizer; both paths stop the meter.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Prevent objects being disposed more than once
            if (m_isDisposed) return ;
            m_isDisposed = true ;

            // only dispose unmanaged resources - those IDisposable objects that this object refers to
            // in your implement of IDisposable, only dispose of unmanaged resources
            // managed resourcess means any instantiated objects, including AutoCAD objects
            Stop();

            m_message = null ;
        }
        #endregion
    }
}
