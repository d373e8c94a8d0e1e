/*
 * Lets the user mark which characters of the current file's name form its number or revision, by
 * clicking or dragging across a row of one-character tiles. Each tile's Tag holds "N", "R" or "?",
 * and SetFormat joins the tags into a format string written to the current DocumentFileToImport; a
 * leading "*" marks right-to-left parsing. SetUpTiles goes the other way and rebuilds the tiles
 * from the name and the stored format. Binding-source and text changes reach SetUpTiles through
 * 100 ms timers. Two flags stop a tile rebuild and a format write from triggering each other. An
 * application-wide message filter tracks the mouse while a drag is under way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlDocumentFormatEditor : UserControlBase,IMessageFilter
   {
        /// <summary>
        /// Leading marker for right-to-left parsing; the other three constants are the tile tags
        /// and format characters.
        /// </summary>
        const string STAR = "*";
        const string IGNORE = "?";
        const string NUMBER = "N";
        const string REVISION = "R";
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONUP = 0x0205;
        private FlowLayoutPanel pnlTiles;
        private ChkLightweight chkParseRightToLeft;
        private Panel pnlFill;
        private ToolTip toolTip;
        private BtnButton btnResetAllTiles;
        /// <summary>
        /// Chooses which format property is bound and edited, and which tag a click applies; it
        /// must be set before SetBindingSource, which reads it once to pick the binding.
        /// </summary>
        public CtlDocumentFormatEditor.ModeEnum Mode { get; set; }
        public TxtTextBox txtFormat;
        private IContainer components = null;

       public enum ModeEnum
        {
            Number,
            Revision
        }

       private BindingSource bindFiles = null;
       private  Timer m_timerCurrentChanged = new Timer();
      
    
       /// <summary>
       /// Registering the filter here means OnClosing must be called to remove it, since Dispose
       /// does not.
       /// </summary>
       public CtlDocumentFormatEditor()
        {
            InitializeComponent();
            Application.AddMessageFilter(this);
        }

       public void OnClosing()
       {
           Application.RemoveMessageFilter((IMessageFilter) this);

           m_timerCurrentChanged.Stop();
           m_timerCurrentChanged.Tick -= OnDelayedBindFilesCurrentChanged;
       }
        /// <summary>
        /// Binds the text box to NumberFormat or RevisionFormat, according to Mode, and rebuilds
        /// tiles whenever the current row changes.
        /// </summary>
        public void SetBindingSource(BindingSource bindingSource)
        {
            bindFiles = bindingSource;
            switch (Mode)
            {
                    
                case ModeEnum.Number:
                    txtFormat.Bind(bindFiles, DocumentFileToImport.NumberFormatProperty,null);
                    break;
                case ModeEnum.Revision:
                    txtFormat.Bind(bindFiles, DocumentFileToImport.RevisionFormatProperty,null);
                    break;
            }
            
            bindFiles.CurrentChanged += OnBindFilesCurrentChanged;
        }

       private bool m_isSettingUpTiles = false;

       /// <summary>
       /// Tiles are cleared at once, but rebuilding waits 100 ms after the last change, so rapid
       /// row changes cause one rebuild. Removing before adding keeps exactly one Tick
       /// subscription.
       /// </summary>
       private void OnBindFilesCurrentChanged(object sender, EventArgs e)
       {
           ClearTiles();
           m_timerCurrentChanged.Stop();
           m_timerCurrentChanged.Tick -= OnDelayedBindFilesCurrentChanged;
           m_timerCurrentChanged.Tick += OnDelayedBindFilesCurrentChanged;
           m_timerCurrentChanged.Interval = 100;
           m_timerCurrentChanged.Start();
       }

     

       private void OnDelayedBindFilesCurrentChanged(object sender, EventArgs e)
       {
           m_timerCurrentChanged.Stop();
           SetUpTiles();
       }
       private DocumentFileToImport Current
       {
           get {return bindFiles.Current as DocumentFileToImport; }
       }

        /// <summary>
        /// Reads or writes NumberFormat or RevisionFormat of the current row by Mode; reads give
        /// null and writes are dropped when there is no current row.
        /// </summary>
        private string Format
        {
            get
            {
                DocumentFileToImport current = Current;
                if (current!=null)
                {
                    switch (Mode)
                    {
                        case ModeEnum.Number:
                            return current.NumberFormat;
                        case ModeEnum.Revision:
                            return current.RevisionFormat;
                    }
                }
                return null;
            }
            set
            {
                DocumentFileToImport current = Current;
                if (current != null)
                {
                    switch (Mode)
                    {
                        case ModeEnum.Number:
                            current.NumberFormat = value;
                            break;
                        case ModeEnum.Revision:
                            current.RevisionFormat = value;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// The flag keeps the checkbox change and text changes caused here from calling SetFormat
        /// or scheduling another rebuild; an early return inside try still reaches finally.
        /// </summary>
        internal void SetUpTiles()
        {
            if (Disposing || IsDisposed) return;

            if (bindFiles == null) return;

            m_isSettingUpTiles = true;
            try
            {
                pnlTiles.SuspendDrawing();
                DocumentFileToImport current = Current;
                if(current==null) return;


                ClearTiles();
                string format = Format;
                if (format == null) return;
                // The checkbox follows the stored format's "*" prefix before the tags are applied.
                chkParseRightToLeft.Checked = format.StartsWith(STAR);

                foreach(char c in current.Name)
                    SetUpTile(c);
                var labels = GetAllTiles();
                // For right-to-left, both the tiles and the format are reversed so tags are
                // matched from the name's end. For example "*NN" on name "ABCDE" gives "NN*",
                // marking E and D. The "*" then reaches C, but SetTileValue has no case for it, so
                // C stays "?".
                if (format.StartsWith(STAR))
                {
                    labels.Reverse();
                    format = new string(format.Reverse().ToArray());
                }
                for (int i = 0; i < format.Length; i++)
                {
                    // A format longer than the name is cut off at the last tile.
                    if (i >= labels.Count) break;
                    Label label = labels[i];
                    ToggleTile(label, format[i].ToString(),false);
                }
            }
            catch (Exception ex)
            {
                // Any exception is passed to Dump and not rethrown, so a failure can leave the
                // tiles partly built.
                ex.Dump();
            }
            finally
            {
                pnlTiles.ResumeDrawing();
                m_isSettingUpTiles = false;
            }
        }

       /// <summary>
       /// Each tile owns the Font created for it in SetUpTile, so both the label and its font are
       /// disposed after removal from the panel.
       /// </summary>
       private void ClearTiles()
        {
            var tiles = GetAllTiles();
            pnlTiles.Controls.Clear();
            foreach (Label label in tiles)
            {
                Font font = label.Font;
                label.Dispose();
                font.Dispose();
            }
        }

       private void SetUpTile(char c)
        {
            Label label = new Label();
            label.AutoSize = false;
            label.BackColor = SystemColors.Window;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Font = new Font("Consolas", 12, FontStyle.Bold);
            label.Margin = new Padding(0, 0, 1, 1);
            label.Size = new Size(23, 23);
            // New tiles start as ignored; SetUpTiles then applies the stored format over them.
            label.Tag = IGNORE;
            label.Text = c.ToString();
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.MouseDown+=OnLabelMouseDown;
            label.EnabledChanged += OnLabelEnabledChanged;
            pnlTiles.Controls.Add(label);
        }
        /// <summary>
        /// Only the left button works. lblMouseDown is cleared first so ToggleTile treats this tile
        /// as a plain click and flips it. It is then set to start a drag that paints this tile's
        /// resulting tag onto other tiles.
        /// </summary>
        private void OnLabelMouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button!=MouseButtons.Left) return;
            Label label = sender as Label;
            if (label == null) return; 
            lblMouseDown = null;
            string newValueToSet = null;
            switch (Mode)
            {
                case ModeEnum.Number:
                    newValueToSet = NUMBER;
                    break;
                case ModeEnum.Revision:
                    newValueToSet = REVISION;
                    break;
                default:
                    return;
            }

            ToggleTile(label,newValueToSet,true);
            lblMouseDown = label;
        }
        private List<Label> GetAllTiles()
        {
            var result = new List<Label>();
            foreach (Label l in pnlTiles.Controls)
                result.Add(l);
            return result;
        }
        private Label lblMouseDown = null;
        /// <summary>
        /// Sees mouse messages for the whole application, so dragging works across tiles, not just
        /// inside the pressed label. It always returns false, so no message is swallowed.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (lblMouseDown == null) return false;
            
            // Releasing the left button anywhere ends the drag.
            if (m.Msg == WM_LBUTTONUP)
            {
                lblMouseDown = null;
                return false;
            }

            if (m.Msg != WM_MOUSEMOVE) return false;
            string newValueToSet = null;
            switch (Mode)
            {
                case ModeEnum.Number:
                    newValueToSet = NUMBER;
                    break;
                case ModeEnum.Revision:
                    newValueToSet = REVISION;
                    break;
                default:
                    return false;
                 
            }

            // The cursor is converted to each tile's client coordinates. Only the first tile under
            // it, other than the drag's start tile, is changed per move.
            foreach (Control c in pnlTiles.Controls)
            {
                Label label = (Label)c;
                if(label==lblMouseDown)continue;

                Point p = label.PointToClient(Control.MousePosition);

                if (label.ClientRectangle.Contains(p) )
                {
                    ToggleTile(label, newValueToSet,true);
                    break;
                }
            }
            return false;
        }

        private bool m_isSettingFormat = false;
        private Timer m_timerFormatTextChanged = new Timer();

        /// <summary>
        /// Typed format changes rebuild the tiles 100 ms after the last keystroke. This is skipped
        /// while SetUpTiles runs or while SetFormat writes Format, so the control's own updates do
        /// not reschedule a rebuild.
        /// </summary>
        private void OnFormatTextChanged(object sender, EventArgs e)
        {
            if(m_isSettingUpTiles) return;
            if (m_isSettingFormat) return;
            m_timerFormatTextChanged.Stop();
            m_timerFormatTextChanged.Interval = 100;
            m_timerFormatTextChanged.Tick -= OnDelayedFormatTextChanged;
            m_timerFormatTextChanged.Tick += OnDelayedFormatTextChanged;
            m_timerFormatTextChanged.Start();
        }

        private void OnDelayedFormatTextChanged(object sender, EventArgs e)
        {
            m_timerFormatTextChanged.Stop();
            SetUpTiles();
        }

        /// <summary>
        /// During a drag, the requested value is replaced by the start tile's tag and only applied
        /// when it differs, so dragging only sets or only clears. Otherwise a click toggles: the
        /// same value, or "?", gives "?". For example, clicking an "N" tile in Number mode resets
        /// it to "?".
        /// </summary>
        private void ToggleTile(Label label,string value, bool setFormat)
        {
            bool hasMouseDown = false;
            if (lblMouseDown != null && lblMouseDown!=label)
            {
                hasMouseDown = true;
                value = lblMouseDown.Tag.ToString();
            }

            string current = label.Tag.ToString();


            if (hasMouseDown == true)
            {
                if (current == value) return;
                SetTileValue(label, value);
                if (setFormat)
                    SetFormat();
                return;
            }


            if (current == value || value == IGNORE) SetTileValue(label, IGNORE);
            else SetTileValue(label, value);
            
            if(setFormat)
                SetFormat();
            
        }

        /// <summary>
        /// Values outside N, R and ? leave the tile unchanged.
        /// </summary>
        private void SetTileValue(Label label, string value)
        {
            switch (value)
            {
                case NUMBER:
                    label.BackColor = SystemColors.Highlight;
                    label.ForeColor = SystemColors.HighlightText;
                    label.Tag =NUMBER;
                    break;
                case REVISION:
                    label.BackColor = SystemColors.Highlight;
                    label.ForeColor = SystemColors.HighlightText;
                    label.Tag =REVISION;
                    break;
                case IGNORE:
                    label.BackColor = SystemColors.Window;
                    label.ForeColor = SystemColors.ControlText;
                    label.Tag = IGNORE;
                    break;

            }
        }
        /// <summary>
        /// Disabled tiles take the parent's background colour; enabling restores the colour that
        /// matches their tag.
        /// </summary>
        private void OnLabelEnabledChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label == null) return;
            if (label.Tag == null) return;
            string current = label.Tag.ToString();
            if (label.Enabled)
            {
                switch (current)
                {
                    case NUMBER:
                        label.BackColor = SystemColors.Highlight;
                        break;
                    case REVISION:
                        label.BackColor = SystemColors.Highlight;
                        break;
                    case IGNORE:
                        label.BackColor = SystemColors.Window;
                        break;
                }
            }
            else
                label.BackColor = this.Parent.BackColor;
        }
        private void OnParseRightToLeftCheckedChanged(object sender, EventArgs e)
        {
            if (m_isSettingUpTiles) return;
            SetFormat();
        }

        /// <summary>
        /// Joins tags left to right. In right-to-left mode, leading "?" tiles are trimmed and "*"
        /// is prefixed; otherwise trailing "?" tiles are trimmed. For example, tags ??NN? give
        /// "??NN", or "*NN?" when right-to-left. The flag is reset before FormatChanged is raised.
        /// </summary>
        private void SetFormat()
        {
            m_isSettingFormat = true;
            try
            {
                string format = string.Empty;
                foreach (Control c in pnlTiles.Controls)
                {
                     Label label = c as Label;
                    if (label == null) continue;
                    format += label.Tag.ToString();
                }
                if (chkParseRightToLeft.Checked)
                    format = STAR + format.TrimStart(IGNORE.ToCharArray());
                else
                    format = format.TrimEnd(IGNORE.ToCharArray());

                Format = format;
            }
            finally
            {
                m_isSettingFormat = false;

            }

            OnFormatChanged();
        }

        /// <summary>
        /// Each tile is forced to "?" without writing the format, then the format is written once.
        /// </summary>
        private void ResetAllTiles(object sender, EventArgs e)
        {
            var tiles = GetAllTiles();
            foreach (Label label in tiles)
                ToggleTile(label,IGNORE,false);
            SetFormat();
        }

        /// <summary>
        /// Raised after every SetFormat, whether from a click, a drag step, the checkbox or a
        /// reset.
        /// </summary>
        public event EventHandler FormatChanged;
 
        private void OnFormatChanged()
        {
            if (FormatChanged != null) FormatChanged(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the tile row, docked top and auto-sized, above a strip with the format text
        /// box, the right-to-left toggle and the reset button. It also wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlTiles = new FlowLayoutPanel();
            chkParseRightToLeft = new ChkLightweight();
            txtFormat = new TxtTextBox();
            pnlFill = new Panel();
            btnResetAllTiles = new BtnButton();
            toolTip = new ToolTip(components);
            pnlFill.SuspendLayout();
            SuspendLayout();

            pnlTiles.AutoSize = true;
            pnlTiles.Dock = DockStyle.Top;
            pnlTiles.Location = new Point(0, 0);
            pnlTiles.MinimumSize = new Size(0, 24);
            pnlTiles.Name = "pnlTiles";
            pnlTiles.Size = new Size(600, 24);
            pnlTiles.TabIndex = 0;

            chkParseRightToLeft.Appearance = Appearance.Button;
            chkParseRightToLeft.Image = Resources.ArrowLeft16;
            chkParseRightToLeft.Location = new Point(230, 5);
            chkParseRightToLeft.Margin = new Padding(0, 3, 0, 3);
            chkParseRightToLeft.Name = "chkParseRightToLeft";
            chkParseRightToLeft.Size = new Size(23, 23);
            chkParseRightToLeft.TabIndex = 1;
            toolTip.SetToolTip(chkParseRightToLeft, "Parse right to left");
            chkParseRightToLeft.UseVisualStyleBackColor = true;
            chkParseRightToLeft.CheckedChanged += OnParseRightToLeftCheckedChanged;

            txtFormat.Editable = true;
            txtFormat.Location = new Point(0, 5);
            txtFormat.Margin = new Padding(3, 3, 0, 3);
            txtFormat.Name = "txtFormat";
            txtFormat.Size = new Size(230, 23);
            txtFormat.TabIndex = 0;
            txtFormat.TextChanged += OnFormatTextChanged;

            pnlFill.Controls.Add(btnResetAllTiles);
            pnlFill.Controls.Add(txtFormat);
            pnlFill.Controls.Add(chkParseRightToLeft);
            pnlFill.Dock = DockStyle.Fill;
            pnlFill.Location = new Point(0, 24);
            pnlFill.Name = "pnlFill";
            pnlFill.Size = new Size(600, 31);
            pnlFill.TabIndex = 1;

            btnResetAllTiles.Image = Resources.Cancel16;
            btnResetAllTiles.IsLightweight = true;
            btnResetAllTiles.Location = new Point(253, 5);
            btnResetAllTiles.Margin = new Padding(0, 3, 3, 3);
            btnResetAllTiles.Name = "btnResetAllTiles";
            btnResetAllTiles.Size = new Size(23, 23);
            btnResetAllTiles.TabIndex = 2;
            toolTip.SetToolTip(btnResetAllTiles, "Reset all tiles");
            btnResetAllTiles.UseVisualStyleBackColor = true;
            btnResetAllTiles.Click += ResetAllTiles;

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlFill);
            Controls.Add(pnlTiles);
            Name = "CtlDocumentFormatEditor";
            Size = new Size(600, 55);
            pnlFill.ResumeLayout(false);
            pnlFill.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
