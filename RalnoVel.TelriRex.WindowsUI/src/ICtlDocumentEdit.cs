/*
 * Defines what a document-editing control exposes to its host: the owning collection id, the
 * document binding source and property-change notification.
 */
using System;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	public enum DocumentNameFormatWidth { Width230, Width400 }

	public interface ICtlDocumentEdit
	{
		Guid DocumentCollectionId { get; }
		BindingSource BindDocument { get; }
		void OnPropertyValueChanged(DocumentPropertyTypeEnum type, bool handleImmediately);
	}
}
