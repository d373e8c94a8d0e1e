using System;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;
using Dravidor.Business;

namespace Dravidor.Windows
{
    /// <summary>
    /// Control for showing current status messages and animations use
    /// for example when opening or saving record - to visually notify
    /// the user that an asynchronous task is in progress or has finished.
    /// 
    /// Usage:
    /// BeforeLoading() and AfterLoading()
    /// BeforeRebindUI and AfterRebindUI: null --> saving --> success message (fading out), or null when not successful
    /// BeforeLoading and AfterLoading: null --> loading ... --> null
    /// </summary>
    public partial class CtlStatus : UserControlBase
    {
        private Point m_statusLocation;
        private ControlAnimator m_statusAnimator;

        #region Constructor
        
        public CtlStatus()
        {
            InitializeComponent();

            // Points to original status location (used when fading it OUT
            // to contain the original location of it after fading it IN
            m_statusLocation = lblStatus.Location;
        }

        #endregion

        #region Public methods and properties

        public string Status
        {
            get { return lblStatus.Text; }
            set
            {
                lblStatus.Text = value;
                lblStatus.Visible = true;
                // A fade may have moved or hidden the label, so every new status makes it visible
                // again and puts it back at the location saved in the constructor.
                lblStatus.Location = m_statusLocation;
            }
        }

        public void SetStatusAndShowProgressSpinner(string status, bool appendEllipsis=true)
        {
            // status must not be null while appendEllipsis is true. A status already ending in a
            // period is left as it is; "Saving" becomes "Saving...".
            if (appendEllipsis && !status.EndsWith(".")) status += "...";

            // If previous status is still animating, stop it so it cannot fade or clear this status
            if (m_statusAnimator != null)
            {
                m_statusAnimator.Stop();
                m_statusAnimator.Dispose();
                m_statusAnimator = null;
            }

            this.Status = status;
            this.progressSpinner.ShowAndSpin();
        }

        /// <summary>
        /// Prepares the user control for beginning loading: sets the status message and displays the progress spinner
        /// </summary>
        public void BeforeLoading()
        {
            this.SetStatusAndShowProgressSpinner(StringsWin.Loading);
        }

        /// <summary>
        /// Prepares the user control for after loading: hides progress spinner and clears status message
        /// </summary>
        public void AfterLoading()
        {
            this.ClearStatusAndHideProgressSpinner();
        }

        public void BeforeRebindUI(bool saveObject)
        {
            // Without a save nothing is shown here, and AfterRebindUI then only clears the line.
            if (saveObject) this.SetStatusAndShowProgressSpinner(StringsBiz.Saving);
        }

        public void AfterRebindUI(bool saveObject, bool success)
        {
            // Only a successful save shows the fading message; a failed save or a rebind without
            // saving clears the line and the spinner.
            if (saveObject & success) this.AfterSaveSuccessful();
            else this.ClearStatusAndHideProgressSpinner();
        }

        /// <summary>
        /// Shows success message for a moment and hides the progress spinner
        /// </summary>
        public void AfterSaveSuccessful()
        {
            SetStatusAndTimeOutAndHideProgressSpinner(StringsBiz.SaveSuccessful);
        }

        /// <summary>
        /// Clears the status message and hides the progress spinner
        /// </summary>
        public void ClearStatusAndHideProgressSpinner()
        {
            progressSpinner.HideAndStopSpinning();

            // If status message is still animating, stop it and clear the label
            if (m_statusAnimator != null)
            {
                // The animator is stopped and dropped before the label is cleared, so it cannot go
                // on fading or clearing a status set afterwards.
                m_statusAnimator.Stop();
                m_statusAnimator.Dispose();
                m_statusAnimator = null;
            }

            Status = string.Empty;
        }

        /// <summary>
        /// Sets the new status for Ctl status and clears it after a moment (animates max visible and transparency with time)
        /// </summary>
        public void SetStatusAndTimeOut(string status, bool hideProgressSpinner = true, ControlAnimator.Animation animation = ControlAnimator.Animation.Down)
        {
            // With hideProgressSpinner false the spinner keeps running under the fading message.
            if (hideProgressSpinner) progressSpinner.HideAndStopSpinning();

            // If previous status is still animating, stop it and clear the label
            if (m_statusAnimator != null)
            {
                m_statusAnimator.Stop();
                m_statusAnimator.Dispose();
                m_statusAnimator = null;
            }

            // Show new status and start the animator to clear it after a moment (if not stopped earlier)
            Status = status;

            // Start the color animation and clearing of text
            m_statusAnimator = new ControlAnimator(this.lblStatus, 1750, 40, true, true, true, animation);
            // Kept in m_statusAnimator so that the next status call or
            // ClearStatusAndHideProgressSpinner can stop it early.
            m_statusAnimator.Start();
        }

        /// <summary>
        /// Sets the new status for Ctl status and clears it after a moment (animates max visible and transparency with time)
        /// </summary>
        public void SetStatusAndTimeOutAndHideProgressSpinner(string status)
        {
            SetStatusAndTimeOut(status, true, ControlAnimator.Animation.Down);
        }

        #endregion
    }
}
