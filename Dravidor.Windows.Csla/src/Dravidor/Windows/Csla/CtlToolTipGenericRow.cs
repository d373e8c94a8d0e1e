/*
 * Fills a tooltip control with one name/value line per cell of a GenericRow and resizes the
 * control to fit those lines. The constructor records the designer template labels' height, width
 * and value x position. Each SetGenericRow call restores the panel and sizes from those values, so
 * repeated calls start from the same layout. SortCells orders the cells before SetGenericRow
 * builds a pair of labels per cell in the bottom panel. The value column is then pushed right past
 * the widest name label, and the height grows by one row height per cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Dravidor.Business.Csla;

namespace Dravidor.Windows.Csla
{
    public class CtlToolTipGenericRow : CtlToolTipBase
    {

        #region ctors

        public CtlToolTipGenericRow() : base()
        {
            InitializeComponent();
            // The template label's height becomes the spacing between rows, and its width and the
            // value label's x become the reset values for later rebuilds.
            m_verticalMargin = this.lblDisplayName.Height;
            m_lblWidth = this.lblDisplayName.Width;
            m_txtX = this.txtValue.Location.X;
            this.lblDisplayName.AutoSize = true;
        }

        #endregion

        #region methods

        public void SetGenericRow(GenericRow genericRow)
        {
            // Copies the children first because disposing a control while enumerating the Controls
            // collection would change it mid-loop.
            var oldControls = new List<Control>();
            foreach (Control c in this.pnlBottom.Controls)
                oldControls.Add(c);
            this.pnlBottom.Controls.Clear();
            foreach (var c in oldControls)
            {
                // The two template labels are kept alive because their width, height, position and
                // ForeColor are read again below and on later calls.
                if (c != lblDisplayName && c != txtValue)
                    c.Dispose();
            }
            // Takes away the previous rows' height before the panel is zeroed, so the height added
            // back at the end reflects only the new cells.
            this.Height = Height - pnlBottom.Height;
            this.pnlBottom.Height = 0;
            this.lblDisplayName.Width = m_lblWidth;
            this.txtValue.Location = new Point(m_txtX, txtValue.Location.Y);
            this.Width = 150;
            try
            {
                var cells = SortCells(genericRow.Cells);
                var lblWidth = lblDisplayName.Width;
                var lblHeight = lblDisplayName.Height;
                var lblX = lblDisplayName.Location.X;
                var txtX = txtValue.Location.X;

                List<Label> lbls = new List<Label>();
                List<Label> txts = new List<Label>();

                for (int i = 0; i < cells.Count; i++)
                {
                    var cell = cells[i];

                    LblLabel lbl = new LblLabel();
                    LblLabel txt = new LblLabel();

                    // Rows stack from the top of the panel, e.g. with a row height of 15 the cells
                    // sit at y 0, 15, 30.
                    var y = i * m_verticalMargin;
                    lbl.AutoSize = true;
                    lbl.ForeColor = this.lblDisplayName.ForeColor;
                    lbl.Text = cell.DisplayName + ":";
                    lbl.Location = new Point(lblX, y);
                    lbl.Size = new Size(lblWidth, lblHeight);

                    txt.AutoSize = true;
                    txt.Location = new Point(txtX, y);


                    // A failing display value shows its exception message in that row's value
                    // label, so the other rows are still built.
                    try
                    {
                        var objDisplayValue = cell.GetDisplayValue();

                        if (objDisplayValue != null)
                            txt.Text = objDisplayValue.ToString();
                    }
                    catch (Exception ex)
                    {
                        txt.Text = ex.Message;
                    }

                    pnlBottom.Controls.Add(lbl);
                    pnlBottom.Controls.Add(txt);
                    lbls.Add(lbl);
                    txts.Add(txt);
                }

                var widestLabel = 0;
                foreach (var lbl in lbls)
                {
                    if (lbl.Width > widestLabel)
                        widestLabel = lbl.Width;
                }

                // Moves the value column so it starts where the widest name label ends, e.g. lblX
                // 9, m_txtX 100 and a widest label of 120 give delta 29, moving values from x 100
                // to 129. When no label is wider than 91, delta is not positive and nothing moves.
                var delta = (widestLabel - m_txtX);
                delta += lblX;
                if (delta > 0)
                {
                    txts.Add(txtValue);
                    foreach (var txt in txts)
                        txt.Location = new Point(txt.Location.X + delta, txt.Location.Y);
                }
                SetWidthToFit(pnlMain);

                pnlBottom.Height = cells.Count * m_verticalMargin;
                this.Height += pnlBottom.Height;
            }
            catch (Exception ex)
            {
                // Any other failure while building the rows is shown as text in the template value
                // label instead of being thrown.
                txtValue.Text = ex.Message;
            }
        }

        /// <summary>
        /// Keeps every cell except the one whose ColumnName is "GenericRowId", in their original
        /// order. Whatever GetGenericRowIdCell returns is appended last, so when it is not null
        /// that cell's line appears at the bottom.
        /// </summary>
        private List<GenericCell> SortCells(GenericCells genericCells)
        {
            List<GenericCell> cells = new List<GenericCell>();
            GenericCell genericRowIdCell = null;
            foreach (var cell in genericCells)
            {
                if (cell.ColumnName == "GenericRowId")
                {
                }
                else
                    cells.Add(cell);
            }

            genericRowIdCell = genericCells.GetGenericRowIdCell();
            if (genericRowIdCell != null)
            {
                cells.Add(genericRowIdCell);
            }
            return cells;
        }
        #endregion

        #region eventhandlers

        #endregion

        #region designer generated
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblDisplayName = new System.Windows.Forms.LblLabel();
            this.txtValue = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlMain.Size = new System.Drawing.Size(250, 39);
            // 
            // lblIcon
            // 
            this.lblIcon.Image = global::Dravidor.Windows.Csla.Properties.Resources.GenericObject32;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblDisplayName);
            this.pnlBottom.Controls.Add(this.txtValue);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 6);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(250, 27);
            this.pnlBottom.TabIndex = 100;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDisplayName.Location = new System.Drawing.Point(9, 6);
            this.lblDisplayName.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(89, 15);
            this.lblDisplayName.TabIndex = 3;
            this.lblDisplayName.Text = "(Display name):";
            this.lblDisplayName.Visible = false;
            // 
            // txtValue
            // 
            this.txtValue.AutoSize = true;
            this.txtValue.Location = new System.Drawing.Point(100, 6);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(44, 15);
            this.txtValue.TabIndex = 4;
            this.txtValue.Text = "(Value)";
            this.txtValue.Visible = false;
            // 
            // CtlToolTipGenericObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlToolTipGenericObject";
            this.Size = new System.Drawing.Size(250, 80);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlBottom;
        private LblLabel lblDisplayName;
        private LblLabel txtValue;

        #endregion

        #region private vars

        /// <summary>
        /// Row height taken from the template label in the constructor, used for both row spacing
        /// and panel height.
        /// </summary>
        private int m_verticalMargin;
        private int m_lblWidth;
        private int m_txtX;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
