/*
 * Revs up one drawing. The designer binds the current, new and alternative revision codes to a
 * RevUpManagerSingle, and enables the alternative-code panel only for public-issue revisions.
 * OnLoad builds that manager from the stored drawing and closes the form on error.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	[SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
	public partial class FormRevUpSingle : FormRevUpBase
	{
		protected FormRevUpSingle() : base()
		{
			InitializeComponent();
		}
		
		public FormRevUpSingle( Business.Drawing drawing ) : this()
		{
		  m_drawing = drawing;
		}

		private Business.Drawing m_drawing;

		public Business.RevUpManagerSingle RevUpManager { get; private set; }

		protected override async void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			try
			{
				RevUpManager = Business.RevUpManagerSingle.NewRevUpManager( m_drawing );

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
