using System;
using System.ComponentModel;
using Dravidor.Business;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Business {

	/// <summary>
	/// Email Send Type
	/// </summary>
	public enum OutIssueEmailType {
		/// <summary>
		/// Does not send the email.
		/// </summary>
		[Description("Don't Send")]
		DontSend = 0,

		/// <summary>
		/// Sends the email.
		/// </summary>
		[Description("Send Now")]
		SendNowWithTelriRex = 1,

		/// <summary>
		/// Invokes outlook to send the email.
		/// </summary>
		[Description("Invoke Outlook")]
		SendWithOutlook = 2
	}

#pragma warning disable 1591
	public static class OutIssueEmailTypeExtensions {

		/// <summary>
		/// Returns sorted display list for all items
		/// </summary>
		public static DisplayValueItems GetList(this OutIssueEmailType value) {
			// Includes DontSend by default.
			return GetList(value, true);
		}

		/// <summary>
		/// Returns sorted display list for all items
		/// </summary>
		public static DisplayValueItems GetList(this OutIssueEmailType value, bool includeDontSend) {
			// Items are sorted by their friendly names, so the order follows the displayed text
			// and not the enum values.
			var list = DisplayValueItems.GetSortedList<OutIssueEmailType>((o) => o.GetFriendlyName());

			if (!includeDontSend) {
				// DontSend is removed only when it is found, so a list without it is left
				// unchanged.
				var item = list.GetDisplayValueItem(OutIssueEmailType.DontSend);
				if (item != null)
					list.Remove(item);
			}

			return list;
		}

		/// <summary>
		/// Gets the friendly name.
		/// </summary>
		/// <returns>The friendly name.</returns>
		public static string GetFriendlyName(this OutIssueEmailType value) {
			// Any value not listed here, including an undefined cast value, is shown with the
			// DontSend name.
			switch (value) {
				case OutIssueEmailType.SendNowWithTelriRex:
					return StringsCtb.SendNowWithTelriRex;
				case OutIssueEmailType.SendWithOutlook:
					return StringsCtb.SendWithOutlook;
				default:
					return StringsCtb.DontSend;
			}
		}
	}
#pragma warning restore 1591
}
