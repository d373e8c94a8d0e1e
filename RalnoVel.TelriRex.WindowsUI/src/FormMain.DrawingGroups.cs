using System;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormMain
	{
		#region Drawing groups

		/// <summary>
		/// A new drawing group of the job, in its edit window; it is saved from there.
		/// </summary>
		public void NewDrawingGroup(Guid projectId, Guid jobId)
		{
			try
			{
				DrawingGroup instance = DrawingGroup.NewDrawingGroup(projectId, jobId);
				var form = new FormDrawingGroupEdit(instance);
				form.Show(dockPanel);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void EditDrawingGroup(Guid id, Guid projectId)
		{
			if (ActivateDockContent<FormDrawingGroupEdit>(id)) return;

			var form = new FormDrawingGroupEdit(id, projectId);
			form.Show(dockPanel);
		}

		#endregion
	}
}
