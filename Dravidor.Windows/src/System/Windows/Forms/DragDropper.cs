/*
 * Shows a floating, semi-transparent preview image beside the cursor while something is dragged
 * over a chosen control, and a file-aware subclass turns dropped files into path notifications.
 * Setting Control wires the control's drag events to handlers here. DragEnter creates the preview
 * form and only then subscribes DragOver, which moves it. DragLeave and DragDrop close it and
 * unsubscribe again. FileDragDropper filters by file type, uses the shell icon as the preview, and
 * reports the dropped path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dravidor.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public class DragDropper : Component 
    {

        #region Variables

        private double m_opacity = 0.7;
        private Control m_control;
        private Image m_image;
        /// <summary>
        /// Preview form; it exists only between an accepted DragEnter and the following DragLeave
        /// or DragDrop, otherwise null.
        /// </summary>
        private Form m_area;

        #endregion

        #region Public Events

        public event DragEventHandler  DragEnter;
        public event DragEventHandler  DragOver;
        public event DragEventHandler  DragDrop;
        public event EventHandler DragLeave;

        #endregion

        #region Public Properties

        [DefaultValue(null)]
        public virtual Image Image
        {
            get { return m_image; }
            // A preview that is already showing picks up the new image immediately.
            set 
            { 
                m_image = value;
                if (m_area != null)
                    m_area.BackgroundImage = m_image;

            }
        }

        [DefaultValue((double)0.7)]
        public double Opacity
        {
            get { return m_opacity; }
            // Read only when a preview is created, so a change takes effect on the next drag.
            set { m_opacity = value; }
        }


        [DefaultValue(null)]
        public Control Control
        {
            get { return m_control; }
            set 
            {

                // Handlers are removed from the previous control first, so switching controls
                // leaves no duplicate subscriptions.
                if (m_control != null)
                {
                    m_control.DragEnter -= OnDragEnter;
                    m_control.DragLeave -= OnDragLeave;
                    m_control.DragDrop -= OnDragDrop;
                }

                m_control = value;

                m_control.AllowDrop = true;
                m_control.DragEnter += OnDragEnter;
                m_control.DragLeave += OnDragLeave;
                m_control.DragDrop += OnDragDrop;
            }
        }

        #endregion


        #region Events

        protected virtual void OnDragEnter(object sender, DragEventArgs e)
        {
            if (DragEnter != null)
                DragEnter(sender, e);

            // Subscribers to DragEnter decide acceptance; if the effect is still None no preview
            // appears.
            if (e.Effect == DragDropEffects.None)
                return;

            m_area = new Form();

            m_area.Size = new Size();

            m_area.FormBorderStyle = FormBorderStyle.None;

            // Using the same colour as the transparency key makes the form background see-through,
            // leaving only the image visible.
            m_area.BackColor = SystemColors.Control;
            m_area.TransparencyKey = SystemColors.Control;

            m_area.BackgroundImage = m_image;
            m_area.Text = "";
            m_area.ShowInTaskbar = false;
            m_area.ControlBox = false;
            m_area.StartPosition = FormStartPosition.Manual;
            m_area.Opacity = m_opacity;
            // DragEventArgs coordinates are screen-based, so the form sits 12 pixels right and 2
            // below the pointer.
            m_area.Location = new Point(e.X + 12, e.Y + 2);

            m_area.Show(m_control);
            // The size is applied after Show; with no image the form keeps the empty size set
            // above.
            if (m_image != null)
                m_area.Size = m_image.Size;

            // Subscribed here rather than in the Control setter so moves are tracked only while a
            // preview exists.
            m_control.DragOver += OnDragOver;
        }

        void OnDragOver(object sender, DragEventArgs e)
        {
            if (DragOver != null)
                DragOver(sender, e);

            m_area.Location = new Point(e.X + 12, e.Y + 2); 
        }

        void OnDragLeave(object sender, EventArgs e)
        {
            if (DragLeave != null)
                DragLeave(sender, e);

            // The DragLeave event is raised even for rejected drags, which have no preview to
            // close.
            if (m_area == null)
                return;

            m_area.Close();
            m_area = null;

            m_control.DragOver -= OnDragOver; 
        }

        protected virtual void OnDragDrop(object sender, DragEventArgs e)
        {
            if (DragDrop != null)
                DragDrop(sender, e);

            if (m_area == null)
                return;
                 
            m_area.Close();
            m_area = null;

            m_control.DragOver -= OnDragOver;

        }

        #endregion

    }

    public class FileDragDropper : DragDropper
    {

        #region Delegates, Events

        public delegate void FileDelegate(Control control, string fileName);
        public event FileDelegate FileDropped;

        #endregion

        #region Variables

        private string[] m_allowedFileTypes = new string[0];
        private bool m_dropOnText = false;

        #endregion

        #region Public Properties

        [Browsable(false)]
        public override Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }


        /// <summary>
        /// Entries are extensions without the dot, compared case-insensitively; "*" accepts any
        /// file and "\\" accepts folders.
        /// </summary>
        [Description("List of file types that can be dropped. Use \\ for folders")]
        public string[] AllowedFileTypes
        {
            get { return m_allowedFileTypes; }
            set { m_allowedFileTypes = value; }
        }

        [DefaultValue(false)]
        public bool DropOnText
        {
            get { return m_dropOnText; }
            set { m_dropOnText = value; }
        }
        

        #endregion

        #region Implementation
        
        private bool IsAllowedType(string path)
        {
            // An empty list accepts everything, folders included.
            if (m_allowedFileTypes.Length == 0)
                return true;

            // Text after the last dot, e.g. "C:\docs\report.txt" gives "TXT"; a path without a dot
            // yields the whole path.
            string ext = path.Substring(path.LastIndexOf('.') + 1).ToUpper();
            
            bool isFolder = Directory.Exists(path);

            // Folders are judged only by the "\\" entry, so "*" does not admit them.
            if (isFolder)
                return m_allowedFileTypes.Contains("\\");
            else if (m_allowedFileTypes.Contains("*"))
                return true;

            foreach (string type in m_allowedFileTypes)
            {
                if (type.Trim().ToUpper() == ext)
                    return true;
            }

            return false;
        }

        #endregion

        #region Events

        protected override void OnDragEnter(object sender, DragEventArgs e)
        {
            string file = e.GetFilePath();
            // Returning before the base call means no preview and no DragEnter event for drags
            // that carry no path or a disallowed type.
            if (file == null) return;

            if (!IsAllowedType(file))
                return;

            SHFILEINFO shfi = new SHFILEINFO();
            Win32Helper.SHGetFileInfo(file, 0, 
                ref shfi, (uint)Marshal.SizeOf(shfi), 0x104);

            // The shell icon of the file becomes the preview image.
            Image = Icon.FromHandle(shfi.hIcon).ToBitmap();

            // Set before the base call so the base shows the preview, unless a DragEnter
            // subscriber resets the effect to None.
            e.Effect = DragDropEffects.Link;
 
            base.OnDragEnter(sender,e);
        }

        protected override void OnDragDrop(object sender, DragEventArgs e)
        {
            // The base closes the preview and raises DragDrop before the path is handled.
            base.OnDragDrop(sender, e);

            string path = e.GetFilePath();
            if (path == null) return;

            if (DropOnText)
                this.Control.Text = path;

            if (FileDropped != null)
                FileDropped(this.Control, path);
            
        }

        #endregion

    }
}
