/*
 * Builds a list box in code to fill the base dialog's main panel, loads it with the project's
 * drawing templates and preselects the first. OK therefore returns a template whenever the list is
 * not empty, and the property reads the selection back after the dialog has closed.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The drawing templates of a project; OK (or a double-click) takes the current one.
    /// </summary>
    public class FormDrawingTemplateSelect : FormBaseDialog
    {
        private ListBox lstTemplates;

        public FormDrawingTemplateSelect(Guid projectId)
        {
            lstTemplates = new ListBox();
            lstTemplates.Dock = DockStyle.Fill;
            lstTemplates.IntegralHeight = false;
            lstTemplates.Name = "lstTemplates";
            // A double-click closes the dialog with OK only when an item is selected, so a
            // double-click on empty space does nothing.
            lstTemplates.DoubleClick += (s, e) =>
            {
                if (lstTemplates.SelectedItem == null)
                    return;
                DialogResult = DialogResult.OK;
                Close();
            };
            pnlMain.Padding = new Padding(12, 12, 12, 6);
            pnlMain.Controls.Add(lstTemplates);
            ClientSize = new System.Drawing.Size(420, 400);
            Name = "FormDrawingTemplateSelect";
            Text = "Select Drawing Template";

            foreach (DrawingTemplateInfo drawingTemplateInfo in DrawingTemplateList.GetList(projectId))
                lstTemplates.Items.Add(drawingTemplateInfo);
            // On an empty list SelectedIndex stays at -1, which is what makes the property return
            // null.
            if (lstTemplates.Items.Count > 0)
                lstTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// Null when the project has no template.
        /// </summary>
        public DrawingTemplateInfo DrawingTemplateInfo
        {
            get { return lstTemplates.SelectedItem as DrawingTemplateInfo; }
        }
    }
}
