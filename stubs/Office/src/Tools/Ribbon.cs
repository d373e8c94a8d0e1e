// Stand-in for Office: the add-in runtime's ribbon (Microsoft.Office.Tools.Ribbon), the types the add-ins'
// ribbon designers use. There is no Office window: a host program raises a ribbon's Load event with
// PerformLoad and clicks its buttons and check boxes by name with PerformClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
	/// <summary>The factory of the add-in's host items; it gives the ribbon factory.</summary>
	public class Factory
	{
		private readonly Ribbon.RibbonFactory m_ribbonFactory = new Ribbon.RibbonFactory();

		public Ribbon.RibbonFactory GetRibbonFactory() => m_ribbonFactory;
	}
}

namespace Microsoft.Office.Tools.Word
{
	public class ApplicationFactory : Factory
	{
	}
}

namespace Microsoft.Office.Tools.Ribbon
{
	public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
	public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

	public class RibbonControlEventArgs : EventArgs
	{
		internal RibbonControlEventArgs(RibbonControl control) => Control = control;

		public RibbonControl Control { get; }
	}

	public class RibbonUIEventArgs : EventArgs
	{
		internal RibbonUIEventArgs(IRibbonUI ribbonUI) => RibbonUI = ribbonUI;

		public IRibbonUI RibbonUI { get; }
	}

	public enum RibbonControlIdType
	{
		Custom = 0,
		Office = 1,
	}

	public enum RibbonBoxStyle
	{
		Horizontal = 0,
		Vertical = 1,
	}

	/// <summary>Makes the ribbon controls and keeps the ribbons made with it.</summary>
	public class RibbonFactory
	{
		private readonly List<RibbonBase> m_ribbons = new List<RibbonBase>();

		internal RibbonFactory()
		{
		}

		internal void Add(RibbonBase ribbon) => m_ribbons.Add(ribbon);

		internal T GetRibbon<T>() where T : RibbonBase => m_ribbons.OfType<T>().FirstOrDefault();

		public RibbonTab CreateRibbonTab() => new RibbonTab();
		public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
		public RibbonButton CreateRibbonButton() => new RibbonButton();
		public RibbonCheckBox CreateRibbonCheckBox() => new RibbonCheckBox();
		public RibbonBox CreateRibbonBox() => new RibbonBox();
	}

	/// <summary>A part of a ribbon; the layout calls of the designer do nothing.</summary>
	public abstract class RibbonComponent : Component
	{
		public string Name { get; set; }

		public void SuspendLayout()
		{
		}

		public void ResumeLayout(bool performLayout)
		{
		}

		public void PerformLayout()
		{
		}

		internal virtual IEnumerable<RibbonControl> Controls => Enumerable.Empty<RibbonControl>();
	}

	public abstract class RibbonControl : RibbonComponent
	{
		public string Label { get; set; }

		internal virtual void OnClick()
		{
		}
	}

	public class RibbonControlId
	{
		internal RibbonControlId()
		{
		}

		public RibbonControlIdType ControlIdType { get; set; }
	}

	public class RibbonTab : RibbonComponent
	{
		internal RibbonTab()
		{
		}

		public RibbonControlId ControlId { get; } = new RibbonControlId();
		public string Label { get; set; }
		public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();

		internal override IEnumerable<RibbonControl> Controls => Groups.SelectMany(g => g.Controls);
	}

	public class RibbonGroup : RibbonComponent
	{
		internal RibbonGroup()
		{
		}

		public string Label { get; set; }
		public IList<RibbonControl> Items { get; } = new List<RibbonControl>();

		internal override IEnumerable<RibbonControl> Controls => Items.SelectMany(i => new[] { i }.Concat(i.Controls));
	}

	public class RibbonBox : RibbonControl
	{
		internal RibbonBox()
		{
		}

		public RibbonBoxStyle BoxStyle { get; set; }
		public IList<RibbonControl> Items { get; } = new List<RibbonControl>();

		internal override IEnumerable<RibbonControl> Controls => Items.SelectMany(i => new[] { i }.Concat(i.Controls));
	}

	public class RibbonButton : RibbonControl
	{
		internal RibbonButton()
		{
		}

		public event RibbonControlEventHandler Click;

		public RibbonControlSize ControlSize { get; set; }
		public string ScreenTip { get; set; }
		public string SuperTip { get; set; }
		public bool ShowImage { get; set; }

		internal override void OnClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
	}

	/// <summary>A click toggles Checked before the Click event, as in Office.</summary>
	public class RibbonCheckBox : RibbonControl
	{
		internal RibbonCheckBox()
		{
		}

		public event RibbonControlEventHandler Click;

		public bool Checked { get; set; }
		public string ScreenTip { get; set; }
		public string SuperTip { get; set; }

		internal override void OnClick()
		{
			Checked = !Checked;
			Click?.Invoke(this, new RibbonControlEventArgs(this));
		}
	}

	public class RibbonBase : Component
	{
		private sealed class RibbonUI : IRibbonUI
		{
		}

		public RibbonBase(RibbonFactory factory)
		{
			Factory = factory;
			factory.Add(this);
		}

		public event RibbonUIEventHandler Load;

		public RibbonFactory Factory { get; }
		public string Name { get; set; }
		public string RibbonType { get; set; }
		public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

		public void SuspendLayout()
		{
		}

		public void ResumeLayout(bool performLayout)
		{
		}

		public void PerformLayout()
		{
		}

		/// <summary>Raises Load, as Office does when it shows the ribbon.</summary>
		public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs(new RibbonUI()));

		/// <summary>Clicks the button or check box with the given Name, as a user would.</summary>
		public void PerformClick(string controlName)
		{
			var control = Tabs.SelectMany(t => t.Controls).FirstOrDefault(c => c.Name == controlName)
				?? throw new ArgumentException("The ribbon " + Name + " has no control named " + controlName + ".", nameof(controlName));
			control.OnClick();
		}

		internal bool HasControl(string controlName) => Tabs.SelectMany(t => t.Controls).Any(c => c.Name == controlName);

		/// <summary>"name (label)" of each button and check box.</summary>
		internal IEnumerable<string> ControlNames =>
			Tabs.SelectMany(t => t.Controls).Where(c => c is RibbonButton || c is RibbonCheckBox).Select(c => c.Name + " (" + c.Label + ")");
	}

	/// <summary>The add-in's ribbons, made with the factory.</summary>
	public abstract class RibbonCollectionBase
	{
		private readonly RibbonFactory m_factory;

		protected RibbonCollectionBase(RibbonFactory factory) => m_factory = factory;

		protected T GetRibbon<T>() where T : RibbonBase => m_factory.GetRibbon<T>();
	}
}
