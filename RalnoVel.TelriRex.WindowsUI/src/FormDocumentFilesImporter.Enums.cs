/*
 * Adds a private enum to the partial importer dialog class; this part of the class holds nothing
 * else.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows.Csla;
using System.Drawing.Printing;
using System.Windows.Forms;
using Dravidor.Windows;
using Csla.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDocumentFilesImporter : Dravidor.Windows.Base.FormBaseDialog, IHasPreviewHandler
	{
		#region Enums

		private enum ValueToCopy
		{
			/// <summary>
			/// None is 0 and each later member counts up by one in order, so FileLocation is 1 and
			/// RevisionNotes is 32; inserting a member shifts every later value.
			/// </summary>
			None = 0,
			FileLocation,
			IsValuesEditable,
			ParseNumber,
			ParseRevisionCode,
			Prefix1,
			Suffix1,
			Prefix2,
			Suffix2,
			Prefix3,
			Suffix3,
			Prefix4,
			Suffix4,
			ParseTitles,
			SplitTitlesBy,
			ParseTitle1,
			ParseTitle2,
			ParseTitle3,
			ParseTitle4,
			Title1,
			Title2,
			Title3,
			Title4,
			RevisionAlternativeCode,
			RevisionDescription,
			RevisionDate,
			RevisionDateReceived,
			RevisionTransmittalNumber,
			RevisionStatus,
			RevisionComment,
			RevisionStatusValue,
			RevisionTags,
			RevisionNotes
		}

		#endregion
	}
}
