using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// CTRK_SetUpBorders: the borders set up so far; OK edits the chosen one (its drawing is opened
    /// and FormBorderEdit maps the border's attributes), the link sets up a border from another
    /// drawing file. A file chosen elsewhere (FilePathToEdit, set by the replace-border dialogs) is
    /// edited at once, without the list.
    /// </summary>
    public class FormBorderList : FormBorderSelect
    {
        private LinkLabel lnkNewBorder;
        private string m_newBorderFilePath;

        /// <summary>
        /// The border drawing the next ShowFormBorderList edits; cleared when it is used.
        /// </summary>
        public static string FilePathToEdit { get; set; }

        public FormBorderList()
        {
            Text = "Set Up Borders";
            lnkNewBorder = new LinkLabel();
            lnkNewBorder.AutoSize = true;
            lnkNewBorder.Dock = DockStyle.Bottom;
            lnkNewBorder.Name = "lnkNewBorder";
            lnkNewBorder.Text = "Set up a border from a drawing file...";
            lnkNewBorder.LinkClicked += OnNewBorderLinkClicked;
            pnlMain.Controls.Add(lnkNewBorder);
        }

        public static void ShowFormBorderList()
        {
            string filePath = FilePathToEdit;
            FilePathToEdit = null;
            if (string.IsNullOrEmpty(filePath))
            {
                using (var form = new FormBorderList())
                {
                    if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
                        return;
                    filePath = form.m_newBorderFilePath ?? form.GetLastFilePath(form.BorderId);
                }
            }
            if (string.IsNullOrEmpty(filePath))
                return;
            FormBorderEdit.ShowFormBorderEdit(filePath);
        }

        /// <summary>
        /// The drawing file the border was last set up from; null when it has none.
        /// </summary>
        private string GetLastFilePath(Guid borderId)
        {
            if (borderId == Guid.Empty)
                return null;
            foreach (BorderInfo borderInfo in BorderList.GetBorderList())
            {
                if (borderInfo.Id == borderId)
                {
                    if (string.IsNullOrEmpty(borderInfo.LastFilePath))
                        FormMessage.Show(Text, borderInfo.Name + ": no drawing file.");
                    return borderInfo.LastFilePath;
                }
            }
            return null;
        }

        private void OnNewBorderLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = ".dwg";
                dialog.Filter = "Drawings (*.dwg)|*.dwg";
                dialog.Title = Text;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                m_newBorderFilePath = dialog.FileName;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
