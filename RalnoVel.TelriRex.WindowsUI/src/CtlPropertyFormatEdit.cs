/*
 * Edits a PropertyFormat by showing its sorted parts as a row of CtlPropertyFormatPart controls in
 * pnlFlow, with the maximum-length settings bound through bindObject. BindUI sets the format and
 * builds the controls, so it has to run before any part command. Each part control's menu items
 * carry their part in Tag, and the shared handlers change the Parts collection and then either
 * refresh one control or rebuild all of them. A hidden test panel can be opened to run Generate on
 * sample input.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla.Core;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Control = System.Windows.Forms.Control;
using static RalnoVel.TelriRex.WindowsUI.CtlPropertyFormatEdit;
using Label = System.Windows.Forms.Label;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlPropertyFormatEdit : UserControlBase
    {
        public PropertyFormat PropertyFormat
        {
            get; private set;
        }

        /// <summary>
        /// Maps each part to the control that shows it; SetUpControls clears and refills it, so a
        /// lookup after a rebuild returns the new control.
        /// </summary>
        readonly Dictionary<PropertyFormatPart, CtlPropertyFormatPart> m_dictionary = new Dictionary<PropertyFormatPart, CtlPropertyFormatPart>();

        public CtlPropertyFormatEdit()
        {
            InitializeComponent();
            SetUpBindings();
        }

        void SetUpBindings()
        {
            chkHasMaximumLength.Bind(bindObject, PropertyFormat.HasMaximumLengthProperty);
            ctlMaximumLength.Bind(bindObject, PropertyFormat.MaximumLengthProperty);
            ctlMaximumLength.BindEnabled(bindObject, PropertyFormat.HasMaximumLengthProperty);
        }

        /// <summary>
        /// PropertyFormat is null until this runs, and SetUpControls reads its Parts, so this call
        /// must come first.
        /// </summary>
        public void BindUI(PropertyFormat propertyFormat)
        {
            PropertyFormat = propertyFormat;
            bindObject.DataSource = propertyFormat;

            SetUpControls();
        }

        /// <summary>
        /// The horizontal scroll value is read before the panel is cleared so that a rebuild after
        /// a move can put the view back where it was.
        /// </summary>
        void SetUpControls(bool maintainScrollValue = false)
        {
            var hScroll = pnlFlow.HorizontalScroll.Value;
            pnlFlow.SuspendLayout();
            pnlFlow.Controls.Clear();
            m_dictionary.Clear();
            foreach (var part in PropertyFormat.Parts.GetSortedItems())
                SetUpControl(part);

            if (maintainScrollValue) pnlFlow.HorizontalScroll.Value = hScroll;

            pnlFlow.ResumeLayout();
            pnlFlow.PerformLayout();
        }

        void SetUpControl(PropertyFormatPart part)
        {
            var control = new CtlPropertyFormatPart(part);

            // The part goes into each menu item's Tag because the same handlers serve every part
            // control and find their part through GetPart.
            control.menuEdit.Tag = part;
            control.menuEdit.Click += EditPart;

            control.menuDelete.Tag = part;
            control.menuDelete.Click += DeletePart;

            control.menuMoveUp.Tag = part;
            control.menuMoveUp.Click += MovePartUp;

            control.menuMoveDown.Tag = part;
            control.menuMoveDown.Click += MovePartDown;

            m_dictionary[part] = control;

            pnlFlow.Controls.Add(control);

            control.SetText();
        }

        void AddPart(object sender, EventArgs e)
        {
            // The new part has no control yet, so if the dialog returns OK, EditPart finds no
            // dictionary entry and rebuilds the whole row.
            var part = PropertyFormat.Parts.AddNew();
            EditPart(part);
        }

        PropertyFormatPart GetPart(object sender)
        {
            var ctl = sender as ToolStripMenuItem;
            if (ctl == null) return null;

            return ctl.Tag as PropertyFormatPart;
        }

        void EditPart(object sender, EventArgs e)
        {
            var part = GetPart(sender);
            if (part == null) return;

            EditPart(part);
        }

        void EditPart(PropertyFormatPart part)
        {
            var form = new FormPropertyFormatPartEdit(part);
            if (form.ShowDialog() != DialogResult.OK) return;

            // An existing part only needs its text refreshed; a part without a control triggers a
            // full rebuild.
            if (m_dictionary.TryGetValue(part, out var ctl))
                ctl.SetText();
            else
                SetUpControls();
        }

        void DeletePart(object sender, EventArgs e)
        {
            var part = GetPart(sender);
            if (part == null) return;

            PropertyFormat.Parts.Remove(part);

            if (!m_dictionary.TryGetValue(part, out var ctl)) return;

            // The scroll value is saved and restored around the removal so the row does not jump
            // back to the start.
            var hScroll = pnlFlow.HorizontalScroll.Value;
            pnlFlow.SuspendLayout();
            pnlFlow.Controls.Remove(ctl);
            pnlFlow.HorizontalScroll.Value = hScroll;
            pnlFlow.ResumeLayout();
        }

        void MovePartUp(object sender, EventArgs e)
        {
            var part = GetPart(sender);
            if (part == null) return;

            // When MoveUp returns false, nothing is rebuilt; otherwise the rebuild creates new
            // controls, so focus is looked up again in the refilled dictionary.
            if (!PropertyFormat.Parts.MoveUp(part)) return;

            SetUpControls(true);

            if (m_dictionary.TryGetValue(part, out var ctl)) ctl.Focus();
        }

        void MovePartDown(object sender, EventArgs e)
        {
            var part = GetPart(sender);
            if (part == null) return;

            if (!PropertyFormat.Parts.MoveDown(part)) return;

            SetUpControls(true);

            if (m_dictionary.TryGetValue(part, out var ctl)) ctl.Focus();
        }

        void OnHasMaximumLengthCheckedChanged(object sender, EventArgs e)
        {
            // Checking the box moves focus straight to the length field, which the binding enables
            // at the same time.
            if (chkHasMaximumLength.Checked)
                Invoke(new MethodInvoker(() => { ctlMaximumLength.Focus(); }));
        }

        void ShowTestOptions(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            pnlShowTestOptions.Visible = false;

            pnlTest.Visible = true;
            // Swaps the link panel's height for the test panel's: with the designer sizes, 203 -
            // 21 + 218 gives 400.
            Height = Height - pnlShowTestOptions.Height + pnlTest.Height;
        }

        void TestFormat(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Generate is shown in a message rather than escaping the click
                // handler.
                txtResult.Text = PropertyFormat.Generate(txtProjectNumber.Text, ctlCategory.Value, null);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
    }
}
