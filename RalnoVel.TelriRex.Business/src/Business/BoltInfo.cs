/*
 * Holds one bolt's id and member mark as a read-only child object, filled by Child_Fetch when a
 * parent list fetches it. Two instances count as equal when their Id values match, and ToString
 * shows the member mark text.
 */
namespace RalnoVel.TelriRex.Business
{
	using System;
	using Csla;
	using Csla.Data;
	using System.Data.SqlClient;
	using Dravidor.Business;
	using Dravidor.Business.Csla;
	using Dravidor.Cooperative.Business;
	using Dravidor.Data.Ef;
	using Dravidor.SqlClient.Csla;
	using RalnoVel.TelriRex.DalEf;
	using System.Transactions;
	using Csla.Data.EntityFrameworkCore;
	using Microsoft.EntityFrameworkCore;
    
	/// <summary>
	/// Bolt Info
	/// </summary>
	[Serializable]
	public class BoltInfo : ReadOnlyBaseHasId<BoltInfo>
	{
        /// <summary>
        /// Set only in Child_Fetch; ToString reads its Value.
        /// </summary>
        public SortValueItem MemberMark { get; private set; }

        public override string ToString()
        {
            return MemberMark.Value;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var boltInfo = obj as BoltInfo;
            // A failed cast yields null, so objects of other types compare unequal instead of
            // throwing.
            if (ReferenceEquals(boltInfo, null)) return false;

            return Equals(boltInfo);
        }
        public bool Equals(BoltInfo boltInfo)
        {
            // Equality rests on Id alone; member marks are not compared.
            return boltInfo != null && Id == boltInfo.Id;
        }
        public override int GetHashCode()
        {
            var value = GetIdValue();
            // Throws ArgumentException rather than hashing a null id value.
            if (value == null)
                throw new ArgumentException("GetIdValue must not return null");
            return value.GetHashCode();
        }
        /// <summary>
        /// Reached through DataPortal.FetchChild with the id and mark of one query row; the raw
        /// mark string is wrapped in a SortValueItem.
        /// </summary>
        private void Child_Fetch(Guid id, string memberMark)
        {
            Id = id;
            MemberMark = new SortValueItem(memberMark);
        }
        /// <summary>
        /// Used in Error messages
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.Bolt; }
        }
        /// <summary>
        /// Used in Error messages
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.Bolts; }
        }
    }
}
