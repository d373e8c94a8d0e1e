/*
 * Gives readers two lazily created lists, one of Guids and one of ints, to record values during a
 * read and fetch the latest back. GetLast only reads the final element without removing it, and
 * throws ArgumentOutOfRangeException when nothing has been added.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Business {
    public class ReadController {
        private Guids m_guids = null;
        public Guids Guids {
            get {
                // Created on first use, so a controller that never stores a Guid allocates no
                // list.
                if (m_guids == null)
                    m_guids = new Guids();
                return m_guids;
            }
        }

        public void Add(Guid value)
        {
            Guids.Add(value);
        }

        public Guid GetLastGuid()
        {
            return Guids.GetLast();
        }

        private Ints m_ints = null;
        public Ints Ints
        {
            get
            {
                if (m_ints == null)
                    m_ints = new Ints();
                return m_ints;
            }
        }

        public int GetLastInt()
        {
            return Ints.GetLast();
        }

        public void Add(int value)
        {
            Ints.Add(value);
        }
    }

    public class Guids : List<Guid> {
        public Guid GetLast() {
            return this[Count - 1];
        }
    }

    
    public class Ints : List<Int32>
    {
        public Int32 GetLast()
        {
            return this[Count - 1];
        }
    }
}
