/*
 * Defines the revision step (none, major, minor) and extension methods that give each value a
 * display string from StringsBiz and build a sorted display list from those strings.
 */
using System.ComponentModel.Composition;

using Csla;
using Csla.Data;

using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.DocumentManagement {
	public enum DocumentRevUpType {
		None = 0,
		Major = 1,
		Minor = 2
	}

	public static class DocumentRevUpExtensions {
		public static DisplayValueItems GetList(this DocumentRevUpType revUpType) {
			// The instance value is not used; the list covers every member of the enum.
			return DisplayValueItems.GetSortedList<DocumentRevUpType>(GetFriendlyName);
		}

		public static string GetFriendlyName(this DocumentRevUpType docRevUpType) {
			switch (docRevUpType) {
				case DocumentRevUpType.Major:
					return StringsBiz.Major;
				case DocumentRevUpType.Minor:
					return StringsBiz.Minor;
				case DocumentRevUpType.None:
				// An undefined numeric value also shows as None.
				default:
					return StringsBiz.None;
			}
		}
	}
}
