/*
 * A dialog for editing up to four titles as the lines of one multiline text box, where editing can
 * start at a later title slot. The constructors fill the box either from clipboard text or from
 * four given titles, leaving out the slots before the starting number. The Title1 to Title4
 * getters read the box back. To do this they put blank lines in front of the text so that the
 * first typed line lands in the starting slot. m_firstTitleNumber is shared by filling and
 * reading.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentTitlesEdit : FormBaseDialog
    {
        /// <summary>
        /// Starting title slot. The values 2, 3 and 4 shift the read-back lines down by one, two
        /// and three slots; any other value adds no shift.
        /// </summary>
        private int m_firstTitleNumber;

        private System.Windows.Forms.TxtTextBox txtTitles;
        private System.Windows.Forms.Panel pnlTextBox;
        private System.Windows.Forms.Panel pnlTop;
        private CtlTextBoxCaseChanger ctlTextBoxCaseChanger;
        private IContainer components = null;

        protected FormDocumentTitlesEdit()
        {
            InitializeComponent();
        }

        public FormDocumentTitlesEdit(int firstTitleNumber)
            : this()
        {
            m_firstTitleNumber = firstTitleNumber;
            // Any exception from the clipboard calls is swallowed, so the dialog still opens with
            // an empty box.
            try
            {
                if (Clipboard.ContainsText()) PasteText(Clipboard.GetText());
            }
            catch (Exception)
            {
            }
        }

        public FormDocumentTitlesEdit(int firstTitleNumber, string title1, string title2, string title3, string title4)
            : this()
        {
            m_firstTitleNumber = firstTitleNumber;
            if (firstTitleNumber < 2) txtTitles.Text = title1.Trim() + Environment.NewLine;
            if (firstTitleNumber < 3) txtTitles.Text += title2.Trim() + Environment.NewLine;
            if (firstTitleNumber < 4) txtTitles.Text += title3.Trim() + Environment.NewLine;
            txtTitles.Text += title4.Trim();
            // Only the end is trimmed, so blank title slots before a filled title keep their lines.
            txtTitles.Text = txtTitles.Text.TrimEnd();
        }

        private void PasteText(string text)
        {
            string[] fourTitles = Document.SplitIntoFourTitles(text);
            txtTitles.Text = fourTitles[0];
            // Joins the split parts one per line with no trailing newline.
            for (int I = 1; I < fourTitles.Length; I++) txtTitles.Text += Environment.NewLine + fourTitles[I];
        }

        private static string RemoveCarriageReturns(string value)
        {
            return Document.RemoveCarriageReturns(value);
        }

        private static string[] SplitLines(string value)
        {
            return Document.SplitLines(value, false); 
        }

        private string[] Lines
        {
            get
            {
                // Carriage returns are removed so the text uses bare "\n" breaks, matching the
                // prefixes added below.
                string text = RemoveCarriageReturns(txtTitles.Text);
                // Example: with start 3, "C\nD" becomes "\n\nC\nD", so lines[2] is C, lines[3] is
                // D, and Title1 and Title2 read empty.
                switch (m_firstTitleNumber)
                {
                    case 2:
                        text = "\n" + text;
                        break;
                    case 3:
                        text = "\n\n" + text;
                        break;
                    case 4:
                        text = "\n\n\n" + text;
                        break;
                }

		        return SplitLines(text);
            }
        }

        public string Title1
        {
            get
            {
                // Lines rebuilds the array from the current box text on every call.
                string[] lines = Lines;
                if (lines.Length == 0) return String.Empty;
                else return lines[0].Trim();
            }
        }

        public string Title2
        {
            get
            {
                string[] lines = Lines;
                if (lines.Length < 2) return String.Empty;
                else return lines[1].Trim();
            }
        }

        public string Title3
        {
            get
            {
                string[] lines = Lines;
                if (lines.Length < 3) return String.Empty;
                else return lines[2].Trim();
            }
        }

        public string Title4
        {
            get
            {
                string[] lines = Lines;
                if (lines.Length < 4) return String.Empty;
                else
                {
                    // Only Title4 runs the lines through ConvertToFourTitles before taking index
                    // 3, and only when there are at least four lines.
                    lines = Document.ConvertToFourTitles(lines);
                    return lines[3].Trim();
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            // components is disposed only if something created it; otherwise it stays null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The case changer is bound to txtTitles, so it acts on the same text that Lines reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTitles = new System.Windows.Forms.TxtTextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlTextBoxCaseChanger = new Dravidor.Windows.CtlTextBoxCaseChanger();
            this.pnlTextBox = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTextBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTextBox);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(472, 255);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 255);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(472, 35);
            // 
            // txtTitles
            // 
            this.txtTitles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTitles.Editable = true;
            this.txtTitles.Location = new System.Drawing.Point(12, 0);
            this.txtTitles.Multiline = true;
            this.txtTitles.Name = "txtTitles";
            this.txtTitles.Size = new System.Drawing.Size(448, 211);
            this.txtTitles.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlTextBoxCaseChanger);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(472, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlTextBoxCaseChanger
            // 
            this.ctlTextBoxCaseChanger.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTextBoxCaseChanger.Location = new System.Drawing.Point(12, 12);
            this.ctlTextBoxCaseChanger.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChanger.Name = "ctlTextBoxCaseChanger";
            this.ctlTextBoxCaseChanger.Size = new System.Drawing.Size(23, 23);
            this.ctlTextBoxCaseChanger.TabIndex = 0;
            this.ctlTextBoxCaseChanger.TextBox = this.txtTitles;
            // 
            // pnlTextBox
            // 
            this.pnlTextBox.Controls.Add(this.txtTitles);
            this.pnlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTextBox.Location = new System.Drawing.Point(0, 38);
            this.pnlTextBox.Name = "pnlTextBox";
            this.pnlTextBox.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlTextBox.Size = new System.Drawing.Size(472, 217);
            this.pnlTextBox.TabIndex = 1;
            // 
            // FormDocumentTitlesEdit
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 290);
            this.MinimumSize = new System.Drawing.Size(420, 240);
            this.Name = "FormDocumentTitlesEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Titles";
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTextBox.ResumeLayout(false);
            this.pnlTextBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
