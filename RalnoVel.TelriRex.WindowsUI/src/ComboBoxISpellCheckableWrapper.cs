/*
 * Adapts a Windows Forms ComboBox to RapidSpell's ISpellCheckableTextComponent so a spell checker
 * can read and edit its text and selection. The constructor subscribes to the combo box's GotFocus
 * and Disposed events and re-raises them with the wrapper as sender. Text and selection members
 * pass straight through, while HideSelection, ReadOnly and ScrollToCaret return fixed values or do
 * nothing.
 */
using System;
using System.Windows.Forms;
using Keyoti.RapidSpell;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class ComboBoxISpellCheckableWrapper : ISpellCheckableTextComponent
    {
        private ComboBox m_comboBox;
        public ComboBoxISpellCheckableWrapper(ComboBox comboBox)
        {
            m_comboBox = comboBox;
            m_comboBox.GotFocus += new EventHandler(OnComboBoxGotFocus);
            m_comboBox.Disposed += new EventHandler(OnComboBoxDisposed);
        }

        private void OnComboBoxDisposed(object sender, EventArgs e)
        {
            // Removing a fresh delegate works because delegate equality compares target and
            // method, so this detaches the handlers added in the constructor.
            m_comboBox.GotFocus -= new EventHandler(OnComboBoxGotFocus);
            m_comboBox.Disposed -= new EventHandler(OnComboBoxDisposed);
            // Raised after detaching, with the wrapper rather than the combo box as sender.
            if (Disposed != null) Disposed(this, e);
        }

        private void OnComboBoxGotFocus(object sender, EventArgs e)
        {
            if (GotFocus != null) GotFocus(this, e);
        }

        public void Dispose()
        {
            // Disposing the combo box raises its Disposed event, which reaches OnComboBoxDisposed
            // and so this wrapper's Disposed event.
            m_comboBox.Dispose();
        }

        public event EventHandler Disposed;

        public bool Enabled
        {
            get { return m_comboBox.Enabled; }
        }

        public event EventHandler GotFocus;

        public bool HideSelection
        {
            get
            {
                // Always reports false, and the setter discards any value.
                return false;
            }
            set
            {
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Reports false whatever the combo box's own state.
                return false;
            }
        }

        public void ScrollToCaret()
        {
        }

        public string SelectedText
        {
            get
            {
                return m_comboBox.SelectedText;
            }
            set
            {
                m_comboBox.SelectedText = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return m_comboBox.SelectionLength;
            }
            set
            {
                m_comboBox.SelectionLength = value;
            }
        }

        public int SelectionStart
        {
            get
            {
                return m_comboBox.SelectionStart;
            }
            set
            {
                m_comboBox.SelectionStart = value;
            }
        }

        public string Text
        {
            get
            {
                return m_comboBox.Text;
            }
            set
            {
                m_comboBox.Text = value;
            }
        }
    }
}
