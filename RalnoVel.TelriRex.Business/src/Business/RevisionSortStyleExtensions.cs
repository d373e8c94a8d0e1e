/*
 * Builds the pick list for revision sort order, offering newest to oldest first and oldest to
 * newest second; the extended value itself is not read.
 */
using Csla;

namespace RalnoVel.TelriRex.Business
{
	public static class RevisionSortStyleExtensions
	{
		public static Dravidor.Business.DisplayValueItems GetList(this RevisionSortStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add(StringsCtb.RevisionSortStyleNewestToOldest, RevisionSortStyle.NewestToOldest, castValueToInt);
			list.Add(StringsCtb.RevisionSortStyleOldestToNewest, RevisionSortStyle.OldestToNewest, castValueToInt);
			return list;
		}
	}
}
