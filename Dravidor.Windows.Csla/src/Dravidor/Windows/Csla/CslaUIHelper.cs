/*
 * Shows an exception to the user; a CSLA UndoException also gets a detail text built from its
 * current and expected edit levels and its type and parent type names.
 */
using Dravidor.Business.Csla;
using System;

namespace Dravidor.Windows.Csla
{
	public static class CslaUIHelper
	{
		public static void ShowError(Exception ex)
		{
			global::Csla.Core.UndoException undoException = ex as global::Csla.Core.UndoException;
			if (undoException == null)
			{
				FormMessage.ShowError(ex);
			}
			else
			{
				string message = string.Format(StringsSbc.UndoExceptionDisplay, undoException.CurrentEditLevel, undoException.ExpectedEditLevel, undoException.TypeName, undoException.ParentTypeName);
				FormMessage.ShowError(undoException.Message, null, message, undoException);
			}
		}
	}
}
