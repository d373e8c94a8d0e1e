/*
 * Restores a SplitContainer's saved splitter distance once the control has a handle, has had a
 * client size change, has become visible and has both panels shown, and then writes the distance
 * back to its settings row whenever the splitter moves. Assigning the SplitContainer property
 * hooks three control events. Each handler sets its flag and tries initialisation, so the restore
 * runs on whichever of the three events arrives last. Initialisation then swaps those hooks for a
 * SplitterMoved hook.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Data;
using Dravidor.Business;

namespace Dravidor.Windows
{
	public class CmpSplitContainer : Component
	{
		#region Members

		private SplitContainer m_splitContainer = null;
		private bool m_settingsInitialised = false;
		/// <summary>
		/// -1 means no distance has been recorded yet, so only the first stored value is kept here.
		/// </summary>
		private int m_initialSplitterDistance = -1;
		private bool m_handleCreated = false;
		private bool m_clientSizeChanged = false;
		private bool m_visibleChanged = false;

		#endregion

		#region UI Controls

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		public CmpSplitContainer()
		{
			InitializeComponent();
		}

		public CmpSplitContainer(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}

		#endregion

		#region Initialisation

		private void InitialiseSettings()
		{
			if (DesignMode)
				return;

			if (m_settingsInitialised)
				return;

			// A zero-sized container is skipped because it has no real layout yet, and a later
			// size or visibility event retries.
			if (m_splitContainer.Width <= 0)
				return;

			if (m_splitContainer.Height <= 0)
				return;
			
			String controlId = null;
			
			try
			{
					
				controlId = ControlIdHelper.GetId(m_splitContainer);
				
				// Without an id nothing is restored and the flag stays false, so later events try
				// again.
				if (controlId == null)
					return;
				
				DsSettingsSplitContainer.SplitContainerRow settingsData = SettingsSplitContainer.GetSettings(m_splitContainer);

				if (settingsData != null)
					InitialiseSplitterDistance(settingsData.SplitterDistance);
				
				// The three readiness hooks are dropped once settings are applied, so later
				// resizes or visibility changes don't restore the distance again.
				m_splitContainer.HandleCreated -= new EventHandler(OnSplitContainerHandleCreated);
				m_splitContainer.ClientSizeChanged -= new EventHandler(OnSplitContainerClientSizeChanged);
				m_splitContainer.VisibleChanged -= new EventHandler(OnSplitContainerVisibleChanged);

				// SplitterMoved is hooked only after the restore, so moving the splitter during
				// the restore doesn't write back into the settings.
				m_splitContainer.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
				
				m_settingsInitialised = true;
			}
			catch (Exception ex)
			{
				// m_settingsInitialised stays false here, so any event still hooked can retry
				// initialisation later.
				if (controlId != null)
					controlId.Dump();

				ex.Dump();
			}
		}

		private void InitialiseSplitterDistance(int splitterDistance)
		{
			if (m_initialSplitterDistance == -1)
				m_initialSplitterDistance = splitterDistance;
			
			m_splitContainer.TrySetSplitterDistance(splitterDistance);
		}
		
		#endregion

		#region Events

		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			// Nothing is saved while Panel2 is collapsed, so the stored value keeps the distance
			// from the last uncollapsed layout.
			if (m_splitContainer.Panel2Collapsed)
				return;

			TryUpdateSettings();
		}

		#endregion

		#region Settings Methods

		private void TryUpdateSettings()
		{
			if (m_splitContainer == null)
				return;
			
			try
			{
				DsSettingsSplitContainer.SplitContainerRow settingsData = SettingsSplitContainer.GetSettings(m_splitContainer);

				if (settingsData == null)
					return;

				// The row from GetSettings is changed in place with the current distance.
				settingsData.SplitterDistance = m_splitContainer.SplitterDistance;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		#endregion

		#region Properties

		public SplitContainer SplitContainer
		{
			get
			{
				return m_splitContainer;
			}
			set
			{
				// The old container is unhooked first, so its events no longer reach this
				// component once it is replaced.
				if (m_splitContainer != null)
				{
					m_splitContainer.HandleCreated -= new EventHandler(OnSplitContainerHandleCreated);
					m_splitContainer.ClientSizeChanged -= new EventHandler(OnSplitContainerClientSizeChanged);
					m_splitContainer.VisibleChanged -= new EventHandler(OnSplitContainerVisibleChanged);
				}

				m_splitContainer = value;

				if (m_splitContainer != null)
				{
					m_splitContainer.HandleCreated += new EventHandler(OnSplitContainerHandleCreated);
					m_splitContainer.ClientSizeChanged += new EventHandler(OnSplitContainerClientSizeChanged);
					m_splitContainer.VisibleChanged += new EventHandler(OnSplitContainerVisibleChanged);
				}
			}
		}
		
		private bool ReadyToInitialise
		{
			get
			{
				if (!m_handleCreated)
					return false;
				if (!m_clientSizeChanged)
					return false;
				if (!m_visibleChanged)
					return false;
				if (m_splitContainer == null)
					return false;
				
				// A collapsed panel postpones the restore until a later event finds both panels
				// shown.
				if (m_splitContainer.Panel1Collapsed || m_splitContainer.Panel2Collapsed)
					return false;
				
				return true;
			}
		}
		
		#endregion

		#region Control Events

		private void OnSplitContainerHandleCreated(object sender, EventArgs e)
		{
			m_handleCreated = true;
			
			if (ReadyToInitialise)
				InitialiseSettings();
		}
		
		private void OnSplitContainerClientSizeChanged(object sender, EventArgs e)
		{
			m_clientSizeChanged = true;
			
			if (ReadyToInitialise)
				InitialiseSettings();
		}

		private void OnSplitContainerVisibleChanged(object sender, EventArgs e)
		{
			// Hiding the control doesn't count. Only a change to visible sets the flag.
			if (!m_splitContainer.Visible)
				return;
			
			m_visibleChanged = true;
			
			if (ReadyToInitialise)
				InitialiseSettings();
		}
		
		#endregion
		
		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

	}
}
