/*
 * Lists a border's extended data properties in a two-column grid and lets the user pick, for each
 * one, the border attribute tag that shows its value. BindUI builds the tag list for the attribute
 * combo column, swaps the caller's change handler on the binding source, and only then binds the
 * properties. The other three public methods pass straight through to the same BindingSource, so
 * callers must use them on a control that BindUI has already bound.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The project's extended data properties of a border (FormBorderEdit's project tab): one row
    /// a property, its name and the border attribute that shows its value, picked from the
    /// attribute tags of the border drawing (an empty tag shows it nowhere).
    /// </summary>
    public class CtlBorderExtendedDataPropertiesEdit : UserControlBase
    {
        /// <summary>
        /// Built in code in the constructor rather than by a designer, and docked to fill the
        /// control.
        /// </summary>
        private readonly DataGridView grid;
        private readonly DataGridViewTextBoxColumn colPropertyTypeName;
        private readonly DataGridViewComboBoxColumn colAttribute;
        /// <summary>
        /// Single BindingSource between the grid and the properties collection, shared by BindUI
        /// and the three pass-through methods.
        /// </summary>
        private readonly BindingSource bindProperties;
        /// <summary>
        /// Remembers the handler added in the last BindUI call so the next call can remove it.
        /// </summary>
        private EventHandler m_currentItemChanged;

        public CtlBorderExtendedDataPropertiesEdit()
        {
            bindProperties = new BindingSource();
            colPropertyTypeName = new DataGridViewTextBoxColumn();
            colPropertyTypeName.DataPropertyName = "PropertyTypeName";
            colPropertyTypeName.HeaderText = StringsCtb.ExtendedData;
            colPropertyTypeName.Name = "colPropertyTypeName";
            colPropertyTypeName.ReadOnly = true;
            colPropertyTypeName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAttribute = new DataGridViewComboBoxColumn();
            // The column binds through the property descriptor's name rather than a literal
            // string.
            colAttribute.DataPropertyName = BorderExtendedDataProperty.AttributeProperty.Name;
            colAttribute.HeaderText = StringsCtb.Attribute;
            colAttribute.Name = "colAttribute";
            colAttribute.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // With DisplayStyle Nothing the cell looks like plain text and shows its drop-down
            // button only while it is being edited.
            colAttribute.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // Without this, the grid would add a column for every public property of the bound
            // items next to the two defined here.
            grid.AutoGenerateColumns = false;
            grid.Columns.AddRange(new DataGridViewColumn[] { colPropertyTypeName, colAttribute });
            grid.DataSource = bindProperties;
            grid.Dock = DockStyle.Fill;
            grid.Name = "grid";
            grid.RowHeadersVisible = false;
            // A cell value missing from the combo list raises DataError; ThrowException set to
            // false keeps the grid from throwing for it.
            grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(grid);
            Name = "CtlBorderExtendedDataPropertiesEdit";
        }

        /// <summary>
        /// Shows the properties; the attribute list gives the tags offered. currentItemChanged is
        /// told of each edit.
        /// </summary>
        public void BindUI(BorderExtendedDataProperties properties, AttributeList attributeList, EventHandler currentItemChanged)
        {
            // The empty string comes first so a row can choose no attribute. For example, drawing
            // tags A and B plus a property already set to C give the list "", A, B, C.
            var tags = new List<string> { string.Empty };
            if (attributeList != null)
                foreach (AttributeInfo attributeInfo in attributeList)
                    tags.Add(attributeInfo.Tag);
            // A tag a property already uses is kept even when the drawing no longer has it, so its
            // cell value stays in the list.
            if (properties != null)
                foreach (BorderExtendedDataProperty property in properties)
                    if (!string.IsNullOrEmpty(property.Attribute) && !tags.Contains(property.Attribute))
                        tags.Add(property.Attribute);
            // The tag list is set before the rows are bound, so each cell finds its value when the
            // rows appear.
            colAttribute.DataSource = tags;

            // Removing the earlier handler first means repeated BindUI calls never leave more than
            // one handler attached.
            if (m_currentItemChanged != null)
                bindProperties.CurrentItemChanged -= m_currentItemChanged;
            m_currentItemChanged = currentItemChanged;
            if (m_currentItemChanged != null)
                bindProperties.CurrentItemChanged += m_currentItemChanged;
            // The data source is set last, so any CurrentItemChanged raised by the rebind goes to
            // the new handler.
            bindProperties.DataSource = properties;
        }

        public void SetControlsRaiseListChangedEvents(bool value)
        {
            bindProperties.RaiseListChangedEvents = value;
        }

        public void UnbindControlBindingSources(bool saveObject)
        {
            bindProperties.Unbind(saveObject);
        }

        public void ResetControlBindings()
        {
            // The false argument rereads item values only; the column schema is left as it is.
            bindProperties.ResetBindings(false);
        }
    }
}
