/*
 * Bindable wrapper around one value for selection lists. Value is fixed at construction, while
 * Display, Tag, Count and Selected raise PropertyChanged under the SelectableValue name constants,
 * and only when they actually change.
 */
using System;

namespace Dravidor.Business
{
    /// <summary>
    /// A value that can be ticked in a list, with the text shown for it, a user-defined Tag and
    /// the number of records it stands for. Its property names are the constants of
    /// SelectableValue.
    /// </summary>
    [Serializable]
    public class SelectableValue<T> : NotifyPropertyChangedBase, ISelectableValue
    {
        private T m_value;
        private string m_display;
        private object m_tag;
        /// <summary>
        /// Starts at 1, so a value stands for one record until Count is set.
        /// </summary>
        private int m_count = 1;
        private bool m_selected;

        public SelectableValue(T value)
        {
            m_value = value;
            // A null value is shown as an empty text.
            m_display = value == null ? string.Empty : value.ToString();
        }

        public SelectableValue(T value, string display)
        {
            m_value = value;
            // A null display becomes empty here, although the Display setter itself accepts null.
            m_display = display ?? string.Empty;
        }

        public T Value
        {
            get { return m_value; }
        }

        object ISelectableValue.Value
        {
            get { return m_value; }
        }

        public string Display
        {
            get { return m_display; }
            set { if (m_display != value) { m_display = value; OnPropertyChanged(SelectableValue.DISPLAY); } }
        }

        public object Tag
        {
            get { return m_tag; }
            // Equals(object, object) compares boxed values by value, so setting an equal Tag
            // raises no event.
            set { if (!Equals(m_tag, value)) { m_tag = value; OnPropertyChanged(SelectableValue.TAG); } }
        }

        public int Count
        {
            get { return m_count; }
            set { if (m_count != value) { m_count = value; OnPropertyChanged(SelectableValue.COUNT); } }
        }

        public bool Selected
        {
            get { return m_selected; }
            set { if (m_selected != value) { m_selected = value; OnPropertyChanged(SelectableValue.SELECTED); } }
        }

        public SelectableValue<T> Clone()
        {
            // The clone's fields are set directly, so it raises no events; Value and Tag are the
            // same objects when they are reference types.
            var clone = new SelectableValue<T>(m_value, m_display);
            clone.m_tag = m_tag;
            clone.m_count = m_count;
            clone.m_selected = m_selected;
            return clone;
        }

        public override string ToString()
        {
            return m_display;
        }
    }
}
