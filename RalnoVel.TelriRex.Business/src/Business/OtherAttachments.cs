using System;
using System.Collections.Generic;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business {
	/// <summary>
	/// Represents OtherAttachments (Business List).
	/// </summary>
	[Serializable]
	public class OtherAttachments : CoreBusinessListBase<OtherAttachments, OtherAttachment> {

		#region Accessors [Public, Internal, Protected, Private]

		/// <summary>
		/// Gets the <see cref="RalnoVel.TelriRex.Business.OutIssue"/>, or null.
		/// </summary>
		internal OutIssue Issue { get { return this.Parent as OutIssue; } }

		#endregion

		#region Methods [Public, Internal, Protected, Private]

		/// <summary>
		/// Creates a new OtherAttachment instance with the provided fileName.
		/// </summary>
		public OtherAttachment AddNew(string fileName) {
			// The new item is added to this list and also returned, so callers can keep setting it
			// up.
			var newItem = OtherAttachment.NewIssueAttachment(fileName);
			Add(newItem);
			return newItem;
		}

		/// <summary>
		/// Returns the first attachment whose file name matches, ignoring case under the current
		/// culture, or null when none matches or the list is empty.
		/// </summary>
		public OtherAttachment GetItem(string fileName) {
			foreach (var item in this)
				if (item.FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
					return item;

			return null;
		}

		/// <summary>
		/// Uses the same culture-aware, case-insensitive match as GetItem.
		/// </summary>
		public bool Contains(string fileName) {
			return GetItem(fileName) != null;
		}

		#endregion

		#region Factory Methods
		
		/// <summary>
		/// Built as a child object so that it belongs to a parent, which Issue reads as an
		/// OutIssue.
		/// </summary>
		internal static OtherAttachments NewOtherAttachments() {
			return DataPortal.CreateChild<OtherAttachments>();
		}

		#endregion

	}
}
