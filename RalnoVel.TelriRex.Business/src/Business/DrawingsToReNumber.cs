/*
 * Builds the list of one job's drawings for renumbering. The fetch looks up the job's project in
 * ObjectCache to get the project's drawing name format. It then wraps each DrawingInfo from
 * DrawingList.GetList, together with that format, as a DrawingToReNumber child.
 */
using System;

using Csla;

using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingsToReNumber : CoreBusinessListBase<DrawingsToReNumber, DrawingToReNumber>
	{
		/// <summary>
		/// Left out of undo snapshots; the list only refers back to the job it was fetched for.
		/// </summary>
		[NotUndoable]
		private Job m_job;
		public Job Job { get { return m_job; } }

		public static DrawingsToReNumber GetDrawingToReNumberEditableList(Job job)
		{
			return DataPortal.Fetch<DrawingsToReNumber>(job);
		}

		private void DataPortal_Fetch(Job job)
		{
			RaiseListChangedEvents = false;
			m_job = job;
			Project project = ObjectCache.Project.Get(job.ProjectId);
			string drawingNameFormat = project.DrawingNameFormat.Value;

			DrawingList list = DrawingList.GetList(m_job, false, false, true);
			foreach (DrawingInfo drawingInfo in list)
				Add(DrawingToReNumber.GetDrawingToReNumber(drawingInfo, drawingNameFormat));
			
			RaiseListChangedEvents = true;
		}
	}
}
