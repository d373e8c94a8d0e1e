/*
 * Extension methods on OwnerType: a display label per owner kind, a sorted list built from those
 * labels, and path data for an owner.
 */
#region Using Directives

using System;

using Dravidor.Business;

#endregion

namespace RalnoVel.TelriRex.Business
{
	public static class OwnerTypeExtensions
	{
		public static string GetFriendlyName(this OwnerType value)
		{
			switch (value)
			{
				case OwnerType.Project:
					return StringsBiz.Project;

				case OwnerType.Company:
					return StringsBiz.Company;

				case OwnerType.Contact:
					return StringsBiz.Contact;

				default:
					return "(" + StringsBiz.General + ")";
			}
		}

		public static DisplayValueItems GetList(this OwnerType value)
		{
			return DisplayValueItems.GetSortedList<OwnerType>(GetFriendlyName);
		}

		public static IPathDataParent GetPathData(this OwnerType value, Guid ownerId, string ownerFolder)
		{
			// Projects load their path data by id. All other owner kinds get path data built from
			// the folder that was passed in.
			if (value == OwnerType.Project)
				return PathDataProject.GetPathDataProject(ownerId);

			return new PathDataParent(ownerId, ownerFolder);

		}
	}
}
