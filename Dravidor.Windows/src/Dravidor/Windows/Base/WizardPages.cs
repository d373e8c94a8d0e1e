/*
 * Keeps wizard pages in order with a cursor; the properties peek at neighbouring pages, and
 * MoveNext or MoveBack shift the cursor one step, so check HasNext or PeekBack first.
 */
using System.Collections.Generic;

namespace Dravidor.Windows.Base
{
    class WizardPages : List<WizardPage>
    {
        /// <summary>
        /// -1 means before the first page, so the first MoveNext returns index 0.
        /// </summary>
        private int m_index = -1;

        #region Normal Movement

        public bool HasCurrent {  get { return m_index >= 0 && m_index < Count; } }
        public WizardPage Current { get { return m_index >= 0 ? this[m_index] : null; } set { m_index = IndexOf(value); } }
        
        /// <summary>
        /// For an empty list, -1 &lt; -1 is false, so there is no next page.
        /// </summary>
        public bool HasNext { get { return m_index < Count - 1; } }
        public bool IsLast { get { return !HasNext; } }
        public WizardPage PeekNext { get { return HasNext ? this[m_index + 1] : null;  } }
        public WizardPage MoveNext() { return this[++m_index]; }

        #endregion

        #region Backwards Movement

        public bool BeforeFirst { get { return m_index < 0; } }
        public bool IsFirst { get { return m_index == 0; } }
        public WizardPage PeekBack { get { return m_index > 0 ? this[m_index  - 1] : null; } }
        public WizardPage MoveBack() { return this[--m_index]; }

        #endregion
    }
}
