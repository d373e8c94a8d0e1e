/*
 * Loads the bolts of one drawing, sorted by member mark, into a read-only list and lets callers
 * find an entry by id or by member mark. GetList sends the drawing id through the data portal to
 * DataPortal_Fetch. DataPortal_Fetch queries Bolts through an EF context, creates a BoltInfo child
 * for each row and adds it while the list is briefly writable.
 */
namespace RalnoVel.TelriRex.Business
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Csla;
	using Csla.Data;
	using System.Data.SqlClient;
	using Csla.Data.EntityFrameworkCore;
	using RalnoVel.TelriRex.DalEf;
	using Dravidor.Business.Csla;
	using Dravidor.Cooperative.Business;
	using Dravidor.Data.Ef;
	using Dravidor.SqlClient.Csla;
	using System.Linq;
    
	/// <summary>
	/// List of Bolt Info.  Read-only list.
	/// </summary>
	[Serializable]
	public class BoltList : ReadOnlyListBaseHasId<BoltList, BoltInfo>
	{
        /// <summary>
        /// Linear scan that returns the first entry with this id, or null when none matches.
        /// </summary>
        public BoltInfo GetBoltInfo(Guid id)
        {
            using (var enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var boltInfo = enumerator.Current;
                    if (boltInfo.Id == id)
                        return boltInfo;
                }
            }

            return null;
        }
        /// <summary>
        /// Uses exact string equality on MemberMark.Value, so case and spacing must match; returns
        /// null when nothing matches.
        /// </summary>
        public BoltInfo GetBoltInfo(string memberMark)
        {
            using (var enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var boltInfo = enumerator.Current;
                    if (boltInfo.MemberMark.Value == memberMark)
                        return boltInfo;
                }
            }

            return null;
        }
        /// <summary>
		/// Gets the list.
		/// </summary>
		public static BoltList GetList(Guid drawingId)
		{
			return DataPortal.Fetch<BoltList>(drawingId);
		}

		/// <summary>
		/// Called when fetching data
		/// </summary>
		private void DataPortal_Fetch(Guid id)
		{
			// Turns off list-changed notifications for the bulk add; they are switched back on
			// after the context is disposed.
			this.RaiseListChangedEvents = false;
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
			    // Selects only Id and MemberMark, the two arguments BoltInfo's Child_Fetch takes.
			    var query = ctx.Bolts
			                .Where(b => b.DrawingId == id)
			                .OrderBy(b => b.MemberMark)
			                .Select(b => new {b.Id, b.MemberMark});

			    // The list is read-only to callers, so it is opened only for the loop and locked
			    // again after the last row.
			    IsReadOnly = false;
				foreach (var row in query)
				{
					var item = DataPortal.FetchChild<BoltInfo>(row.Id, row.MemberMark);
					base.Add(item);
				}
				IsReadOnly = true;
			}
			this.RaiseListChangedEvents = true;
		}
	}
}
