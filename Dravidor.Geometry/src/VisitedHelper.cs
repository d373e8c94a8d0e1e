using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dravidor.Geometry
{
    /// <summary>
    /// Remembers which objects one transform pass has already handled, by identity, so that a point
    /// or vector shared by several owners is transformed once.
    /// </summary>
    public class VisitedHelper
    {
        class IdentityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }

        readonly HashSet<object> m_visited = new HashSet<object>(new IdentityComparer());

        public bool Has(object item) { return m_visited.Contains(item); }

        public void Add(object item) { m_visited.Add(item); }
    }
}
