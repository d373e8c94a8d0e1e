/*
 * Small modal list for picking one border attribute, filled with the AttributeInfo items of the
 * list it is given, with the current tag preselected when it can be found. Double-click and Enter
 * both go through Accept, which closes with OK only when an item is selected. Escape is handled in
 * ProcessDialogKey and closes with Cancel. The caller reads SelectedTag after the form closes.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The drop-down list of a border attribute field: the attribute tags of the border drawing
    /// ("Tag - Prompt"), the field's current tag selected. A double-click or Enter takes the
    /// selected tag, Escape closes without one.
    /// </summary>
    public class FormAttributeSelect : Form
    {
        private readonly ListBox lstAttributes;

        public FormAttributeSelect(AttributeList attributeList, string tag)
        {
            lstAttributes = new ListBox();
            lstAttributes.Dock = DockStyle.Fill;
            // With IntegralHeight off, the docked list fills the form exactly instead of shrinking
            // to a whole number of rows.
            lstAttributes.IntegralHeight = false;
            lstAttributes.Name = "lstAttributes";
            lstAttributes.DoubleClick += (s, e) => Accept();
            lstAttributes.KeyDown += OnListKeyDown;
            Controls.Add(lstAttributes);

            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            // KeyPreview lets the form see key presses before the focused list does.
            KeyPreview = true;
            Size = new System.Drawing.Size(320, 280);
            Name = "FormAttributeSelect";
            Text = "Attributes";

            // A null list leaves the box empty, so Accept never closes with OK and SelectedTag
            // stays empty.
            if (attributeList != null)
            {
                foreach (AttributeInfo attributeInfo in attributeList)
                    lstAttributes.Items.Add(attributeInfo);
                // An empty tag skips the lookup. A tag the list cannot find leaves nothing
                // selected.
                AttributeInfo current = string.IsNullOrEmpty(tag) ? null : attributeList.GetAttributeInfo(tag);
                if (current != null)
                    lstAttributes.SelectedItem = current;
            }
        }

        /// <summary>
        /// The tag chosen; empty when none is selected.
        /// </summary>
        public string SelectedTag
        {
            get
            {
                var attributeInfo = lstAttributes.SelectedItem as AttributeInfo;
                return attributeInfo == null ? string.Empty : attributeInfo.Tag;
            }
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Handled stops the list box from also processing the Enter key.
                e.Handled = true;
                Accept();
            }
        }

        /// <summary>
        /// No CancelButton is assigned in this class, so Escape is caught here instead.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void Accept()
        {
            // With nothing selected, Enter or a double-click leaves the form open rather than
            // returning OK with an empty tag.
            if (lstAttributes.SelectedItem == null)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
