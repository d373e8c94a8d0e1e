// Stand-in for AxACCTRLLib.AxAcCtrl, the ActiveX DWG viewer control. No DWG renderer is rebuilt:
// the control takes the drawing's path and shows its file name where the drawing would be.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxACCTRLLib
{
    public class AxAcCtrl : Control, ISupportInitialize
    {
        private string m_sourcePath;

        public AxAcCtrl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// The persisted state of the ActiveX control; the stand-in has none to restore.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// The drawing shown; null closes it.
        /// </summary>
        public string SourcePath => m_sourcePath;

        /// <summary>
        /// Opens the drawing at the path (null closes the one open). A path that does not exist
        /// throws, as the viewer fails to open it.
        /// </summary>
        public void PutSourcePath(string path)
        {
            if (path != null && !File.Exists(path))
                throw new FileNotFoundException("The drawing file was not found.", path);
            m_sourcePath = path;
            Invalidate();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_sourcePath == null) return;
            TextRenderer.DrawText(e.Graphics, Path.GetFileName(m_sourcePath), Font, ClientRectangle, SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
