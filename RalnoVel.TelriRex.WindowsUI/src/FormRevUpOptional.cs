/*
 * Opens a project-wide rev-up dialog with the base new-tag options, and hides the reprocess-all
 * check box.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	[SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
	public partial class FormRevUpOptional : FormRevUpBaseNewTag
	{
		public Business.RevUpManagerOptional RevUpManager { get; private set; }

		public FormRevUpOptional() : base()
		{
			InitializeComponent();
			HideChkReprocessAll();
		}
		
		public FormRevUpOptional( Business.Project project, Business.Job job )
		: this()
		{
			m_project = project;
			m_job = job;
		}

		protected override async void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			try
			{
				// Only the project is passed to the manager. The stored job is not used here. On
				// any failure the error is shown and the form closes.
				RevUpManager = Business.RevUpManagerOptional.NewRevUpManager( m_project );

				await BindUIAsync( RevUpManager );
			}
			catch ( Exception ex )
			{
				FormMessage.ShowError( ex );
				Close();
			}
		}
	}
}
