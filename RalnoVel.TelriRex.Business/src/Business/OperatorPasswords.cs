using System;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A remembered log-in: the operator's id, user name and password hash.
    /// </summary>
    [Serializable]
    public class OperatorPassword
    {
        public Guid Id { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string PasswordHash { get; set; } = string.Empty;

        public OperatorPassword(Guid id, string userName, string passwordHash)
        {
            Id = id;
            UserName = userName ?? string.Empty;
            PasswordHash = passwordHash ?? string.Empty;
        }

        public override string ToString()
        {
            return UserName;
        }
    }

    /// <summary>
    /// The log-ins remembered for one database. Operator.GetOperatorUserNames refreshes the user
    /// names and drops the operators that no longer exist.
    /// </summary>
    [Serializable]
    public class OperatorPasswords : List<OperatorPassword>
    {
        public Guid[] Ids
        {
            get { return this.Select(p => p.Id).ToArray(); }
        }

        /// <summary>Returns null when no entry has the id.</summary>
        public OperatorPassword GetOperatorPassword(Guid id)
        {
            return this.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>Adds the entry, or replaces the hash of the entry with the same id.</summary>
        public void Add(Guid id, string userName, string passwordHash)
        {
            var entry = GetOperatorPassword(id);
            if (entry == null)
                Add(new OperatorPassword(id, userName, passwordHash));
            else
                entry.PasswordHash = passwordHash ?? string.Empty;
        }

        public bool Remove(Guid id)
        {
            return RemoveAll(p => p.Id == id) > 0;
        }

        /// <summary>
        /// Returns null when the user name is not remembered (compared ignoring case).
        /// </summary>
        public string GetPasswordHash(string userName)
        {
            var entry = this.FirstOrDefault(p => string.Equals(p.UserName, userName, StringComparison.OrdinalIgnoreCase));
            return entry?.PasswordHash;
        }

        public string[] GetUserNames()
        {
            return this.Select(p => p.UserName).Where(n => n != string.Empty).ToArray();
        }
    }
}
