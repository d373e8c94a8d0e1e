/*
 * A pin toggle whose image and tooltip follow its checked state: the pinned image when checked,
 * the unpinned image while hovered, and no image otherwise. Mouse enter and leave on this control,
 * or on other controls passed to SubscribeMouseEnterAndLeave, recompute the image. SetToolTip
 * stores a tooltip and two texts, and each check-state change applies the matching text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Dravidor.Windows;
using Dravidor.Windows.Properties;

namespace System.Windows.Forms
{
    public class ChkPin : ChkLightweight
    {
        private ToolTip m_toolTip = null;
        private string m_pinnedToolTipText = null;
        private string m_unpinnedToolTipText = null;

        public ChkPin()
        {
            // Runs before any hover and while unchecked, so the pin starts with no image.
            SetImage();
        }


        protected override bool IsCheckedBackColourTransparent
        {
            get { return true; }
        }

        protected override bool HideCheckedBorder
        {
            get { return true; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Image Image
        {
            get { return base.Image; }
            // The setter ignores assignments, so only SetImage can change the picture.
            set {}
        }


        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            SetImage();
            SetToolTipText();
        }


        /// <summary>
        /// With forceShow true, the unpinned image shows even when the mouse is over another
        /// control rather than this one.
        /// </summary>
        private void SetImage(bool forceShow = false)
        {
            if (Checked)
            {
                base.Image = Dravidor.Windows.Properties.Resources.Pinned16;
            }
            else if (IsMouseEntered || forceShow)
                base.Image = Dravidor.Windows.Properties.Resources.Unpinned16;
            else
                base.Image = null;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetImage();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetImage();
        }


        public void SubscribeMouseEnterAndLeave(Control ctl)
        {
            // Removing the handlers first stops repeated calls from adding duplicate handlers.
            ctl.MouseEnter -= new EventHandler(OnControlMouseEnter);
            ctl.MouseLeave -= new EventHandler(OnControlMouseLeave);

            ctl.MouseEnter += new EventHandler(OnControlMouseEnter);
            ctl.MouseLeave += new EventHandler(OnControlMouseLeave);
        }


        private void OnControlMouseEnter(object sender, EventArgs e)
        {
            SetImage(true);
        }


        private void OnControlMouseLeave(object sender, EventArgs e)
        {
            SetImage();
        }


        public void SetToolTip(ToolTip toolTip, string pinnedToolTipText, string unpinnedToolTipText)
        {
            m_toolTip = toolTip;
            m_pinnedToolTipText = pinnedToolTipText;
            m_unpinnedToolTipText = unpinnedToolTipText;

            SetToolTipText();
        }

        private void SetToolTipText()
        {
            if (DesignMode)
                return;

            // Until SetToolTip is called the tooltip is null and state changes leave tooltips
            // untouched.
            if (m_toolTip  != null)
            {
                var text = Checked ? m_pinnedToolTipText : m_unpinnedToolTipText;
                m_toolTip.SetToolTip(this, text);
            }
       }
    }
}
