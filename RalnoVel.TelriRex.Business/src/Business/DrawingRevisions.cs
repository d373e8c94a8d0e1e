/*
 * A CSLA child list of one drawing's revisions, owned by its Drawing parent. It adds new revisions
 * and finds one by id or code. It also reports the highest preliminary, approval and tender
 * counters and the alternative code of the last public issue. During fetch it is filled from a
 * DalEfDrawingRevisions list with list-changed events switched off.
 */
using System;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingRevisions : CoreBusinessListBase<DrawingRevisions, DrawingRevision>
	{
        #region Business Properties

	    internal Drawing Drawing => (Drawing)Parent;
        #endregion

		#region Factory Methods
		protected override object AddNewCore()
        {
			// Passing null makes AddNew create the revision with a new id.
			return AddNew(null);
        }

        internal DrawingRevision AddNew(Guid? id)
        {
	        DrawingRevision item;
	        // A given id is kept, so the new revision can match an id chosen elsewhere.
	        if (id != null)
		        item = DrawingRevision.NewDrawingRevision(id);
	        else 
				item = DrawingRevision.NewDrawingRevision();
			
			Add(item);

            return item;
        }

		/// <summary>
		/// Gets the Revision identified by the ID 
		/// don't use Find because that accesses private data in Item[] 
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DrawingRevision GetRevision(Guid id)
		{
			foreach (var revision in this)
			{
				if (revision.Id == id) return revision;
			}
			return null;
		}

		public short GetMaxPreliminary()
		{
			// Starting at -1 makes an empty list return -1. For counters 0, 2 and 1 the result is
			// 2.
			short result = -1;
			foreach (var revision in this)
			{
				if (revision.Preliminary > result)
				{
					result = revision.Preliminary;
				}
			}
			return result;
		}

		public short GetMaxApproval()
		{
			short result = -1;
			foreach (var revision in this)
			{
				if (revision.Approval > result)
				{
					result = revision.Approval;
				}
			}
			return result;
		}

		public short GetMaxTender()
		{
			short result = -1;
			foreach (var revision in this)
			{
				if (revision.Tender > result)
				{
					result = revision.Tender;
				}
			}
			return result;
		}

		internal string GetLastPublicIssueAlternativeCode()
		{
			// Walks backwards, so it returns the matching revision nearest the end of the list, or
			// an empty string when none matches.
			for (var i = this.Count - 1; i >= 0; i--)
			{
				var revision = this[i];
				if (revision.IsPublicIssueByDefault)
				{
					return revision.AlternativeCode;
				}
			}
			return String.Empty;
		}

		public bool Contains(string code)
		{
			foreach (var revision in this)
			{
				// An exact, case-sensitive comparison of the code strings.
				if (revision.Code == code)
				return true;
			}
			return false;
		}

		#endregion
		#region Factory Methods

		internal static DrawingRevisions NewDrawingRevisions()
		{
			return new DrawingRevisions();
		}
		
		#endregion

		#region Child Data Access

		internal static DrawingRevisions GetDrawingRevisions(DalEfDrawingRevisions data)
		{
			return DataPortal.FetchChild<DrawingRevisions>(data) ;
		}
		
		private void Child_Fetch(DalEfDrawingRevisions data)
		{
	        // A null source leaves the list empty.
	        if (data == null) 
                return;
			// Events are off while adding and switched back on only after the last revision is in.
			RaiseListChangedEvents = false;
		    foreach (var ds in data)
		    {
		        Add(DrawingRevision.GetDrawingRevision(ds));
		    }

		    RaiseListChangedEvents = true;
		}

		#endregion
	}
}
