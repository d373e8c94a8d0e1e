using System;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One role's permissions on one record (an email box, a document collection, ...), as read
    /// for a list.
    /// </summary>
    [Serializable]
    public class RecordAuthorisation
    {
        public Guid RecordId { get; set; }
        public Guid RoleId { get; set; }
        public bool CanView { get; set; }
        public bool CanCreate { get; set; }
        public bool CanDelete { get; set; }
    }

    /// <summary>
    /// The permissions of the current operator per record, by the rules of AuthorisationsBase: an
    /// administrator may do anything; a record without grants may be created in but not viewed or
    /// deleted; otherwise one of the operator's roles needs the flag.
    /// </summary>
    public class RecordAuthorisationsDictionary
    {
        private readonly Dictionary<Guid, RecordAuthorisation[]> m_dictionary;
        private readonly OperatorIdentity m_operatorIdentity;

        public RecordAuthorisationsDictionary(IEnumerable<RecordAuthorisation> authorisations)
        {
            m_dictionary = (authorisations ?? new RecordAuthorisation[0])
                .GroupBy(a => a.RecordId)
                .ToDictionary(g => g.Key, g => g.ToArray());
            m_operatorIdentity = OperatorIdentity.Current;
        }

        private RecordAuthorisation[] GetGrants(Guid recordId)
        {
            RecordAuthorisation[] grants;
            if (m_dictionary.TryGetValue(recordId, out grants))
                return grants;
            return new RecordAuthorisation[0];
        }

        private bool Check(Guid recordId, Func<RecordAuthorisation, bool> flag, bool openWhenNoGrants)
        {
            if (m_operatorIdentity == null)
                return false;
            if (m_operatorIdentity.IsAdministrator)
                return true;
            var grants = GetGrants(recordId);
            if (grants.Length == 0)
                return openWhenNoGrants;
            Guid[] roleIds = m_operatorIdentity.RoleIds;
            return grants.Any(a => roleIds.Contains(a.RoleId) && flag(a));
        }

        public bool CanView(Guid recordId)
        {
            return Check(recordId, a => a.CanView, false);
        }

        public bool CanCreate(Guid recordId)
        {
            return Check(recordId, a => a.CanCreate, true);
        }

        public bool CanDelete(Guid recordId)
        {
            return Check(recordId, a => a.CanDelete, false);
        }
    }
}
