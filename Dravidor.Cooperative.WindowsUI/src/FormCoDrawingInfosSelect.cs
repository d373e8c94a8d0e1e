using System;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Chooses drawings of a job: the ticked ones.
	/// </summary>
	public class FormCoDrawingInfosSelect : FormCoDrawingInfoSelect
	{
		public FormCoDrawingInfosSelect(Guid jobId)
			: base(jobId, true)
		{
			Text = "Select Drawings";
		}

		/// <summary>
		/// The ticked drawings; none before the list has loaded.
		/// </summary>
		public IEnumerable<CoDrawingInfo> MultiSelected =>
			m_list == null ? Enumerable.Empty<CoDrawingInfo>() : m_list.Where(d => d.Selected).ToArray();
	}
}
