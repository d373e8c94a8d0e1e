using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.WindowsUI
{
	public static partial class CoUIHelper
	{
		/// <summary>
		/// Lets the user choose a project and its job; the job's id, or Guid.Empty when cancelled
		/// or no job was chosen.
		/// </summary>
		public static Guid SelectJobId()
		{
			using (var form = new FormProjectAndJobSelect())
			{
				if (form.ShowDialog() != DialogResult.OK) return Guid.Empty;
				var jobInfo = form.JobInfo;
				return jobInfo == null ? Guid.Empty : jobInfo.Id;
			}
		}
	}
}
