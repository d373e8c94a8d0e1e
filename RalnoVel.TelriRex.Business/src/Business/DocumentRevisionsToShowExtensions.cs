/*
 * Builds the pick list for which document revisions to show, offering current revision only and
 * then all revisions, in that order.
 */
namespace RalnoVel.TelriRex.Business
{
	public static class DocumentRevisionsToShowExtensions
	{
			public static Dravidor.Business.DisplayValueItems GetList(this DocumentRevisionsToShow value, bool castValueToInt)
			{
				Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
				list.Add(StringsCtb.CurrentRevisionOnly, DocumentRevisionsToShow.CurrentRevisionOnly, castValueToInt);
				list.Add(StringsCtb.AllRevisions, DocumentRevisionsToShow.AllRevisions, castValueToInt);
				return list;
			}
	}
}
