/*
 * Builds read-only detail panes in Windows Forms: each row is a panel docked to the top of a
 * container, holding a grey caption at LblX and a value label at TxtX bound to a CSLA property.
 * Rows stack in the order they are added because each is brought to the front after docking. Each
 * row's Tag holds its height options, and text and size handlers use them to collapse a row when
 * its value is empty or "-", or to grow a multiline row to fit its text. Link rows act on clicks
 * according to the LinkType kept in the link's Tag.
 */
using Csla.Core;
using Dravidor.Business;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public class DetailsPaneHelper
	{
		//================================================================================
		// OPTIONS
		//================================================================================

		public int LblX { get; set; } = 3;
		/// <summary>
		/// Captions start at LblX and values at TxtX, so a caption is TxtX minus LblX wide: 147 - 3
		/// = 144 pixels with the defaults.
		/// </summary>
		public int TxtX { get; set; } = 147;
		/// <summary>
		/// Copied into each row's options when that row is added, so changing it affects only rows
		/// added afterwards; when true, single-line rows also watch their text so they can
		/// collapse.
		/// </summary>
		public bool SetPanelHeight0IfTextEmpty { get; set; } = true;

		public DetailsPaneHelper()
		{
		}

		//================================================================================
		// HEADING
		//================================================================================

		public Panel AddHeadingTny(Panel pnl, string text, int yLocation = 6)
		{
			LblHeadingTny lbl = new LblHeadingTny();
			return AddHeading(pnl, text, yLocation, lbl);
		}

		public Panel AddHeadingMed(Panel pnl, string text, int yLocation = 6)
		{
			LblHeadingMed lbl = new LblHeadingMed();
			return AddHeading(pnl, text, yLocation, lbl);
		}

		/// <summary>
		/// A heading gets its own top-docked row, as high as the label's top offset plus its
		/// auto-sized height plus a 3-pixel gap; it has no binding and no height options, so it is
		/// not resized later.
		/// </summary>
		private Panel AddHeading(Panel pnl, string text, int yLocation, Label lbl)
		{
			Panel panel = new Panel();

			lbl.AutoSize = true;
			lbl.ForeColor = SystemColors.GrayText;
			lbl.Location = new Point(LblX, yLocation);
			lbl.Text = text;

			panel.Controls.Add(lbl);
			pnl.Controls.Add(panel);
			panel.Dock = DockStyle.Top;
			panel.Height = yLocation + lbl.Height + 3;
			panel.BringToFront();

			return panel;
		}

		//================================================================================
		// ADD
		//================================================================================

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, int yLocation)
		{
			return Add(pnl, bind, textProperty, false, null, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, bool multiline = false, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, multiline, null, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, string labelText, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, false, labelText, null, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, bool multiline, string labelText, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, multiline, labelText, null, yLocation);
		}

		public Panel AddLblToggle(Panel pnl, BindingSource bind, IPropertyInfo textProperty, int yLocation = 0, BoolDisplay textDisplay = BoolDisplay.YesNo)
		{
			return AddLblToggle(pnl, bind, textProperty, null, yLocation, textDisplay);
		}

		public Panel AddLblToggle(Panel pnl, BindingSource bind, IPropertyInfo textProperty, string labelText = null, int yLocation = 0, BoolDisplay textDisplay = BoolDisplay.YesNo)
		{
			LblToggle txt = new LblToggle() { TextDisplay = textDisplay };
			return Add(pnl, bind, textProperty, false, labelText, txt, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, LinkType linkType, int yLocation = 0)
		{
			// Link rows built here use the built-in click handler, which reads the LinkType from
			// the link's Tag.
			return Add(pnl, bind, textProperty, null, linkType, OnLinkClicked, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, string labelText, LinkType linkType, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, labelText, linkType, OnLinkClicked, yLocation);
		}

		/// <summary>
		/// A caller-supplied handler replaces the built-in one; the Tag still gets LinkType.None.
		/// </summary>
		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, null, LinkType.None, onLinkClicked, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, string labelText, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
		{
			return Add(pnl, bind, textProperty, labelText, LinkType.None, onLinkClicked, yLocation);
		}

		public Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, string labelText, LinkType linkType, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
		{
			LnkLabel txt = new LnkLabel();
			txt.AutoEllipsis = true;
			txt.LinkClicked += onLinkClicked;
			txt.Tag = linkType;
			return Add(pnl, bind, textProperty, false, labelText, txt, yLocation);
		}

		/// <summary>
		/// Builds one caption-and-value row, creating a multiline or plain value label when txt is
		/// null. Controls are named pnl, lbl and txt plus the property name, which GetLabel relies
		/// on to find the caption again.
		/// </summary>
		private Panel Add(Panel pnl, BindingSource bind, IPropertyInfo textProperty, bool multiline, string labelText, Label txt, int yLocation = 0)
		{
			Panel panel = new Panel();
			panel.Name = "pnl" + textProperty.Name;

			LblLabel lbl = new LblLabel();

			// Right hand side (or full length)
			if (txt == null)
			{
				if (multiline)
					txt = new LblMultiline();
				else
					txt = new LblLabel();
			}

			lbl.AutoEllipsis = true;
			lbl.AutoSize = false;
			lbl.ForeColor = SystemColors.GrayText;
			lbl.Location = new Point(LblX, yLocation);
			lbl.Name = "lbl" + textProperty.Name;
			lbl.UseCompatibleTextRendering = false;
			// An explicit caption wins over the property's friendly name; either way a colon is
			// appended.
			if (labelText != null)
				lbl.Text = labelText + ":";
			else
				lbl.Text = textProperty.FriendlyName + ":";

			txt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txt.AutoSize = true; // Required for bottom alignment
			txt.Location = new Point(TxtX, yLocation);
			txt.Name = "txt" + textProperty.Name;
			// A single space gives the auto-sized label one line to measure, so its height
			// reflects one line before any value is bound.
			txt.Text = " ";
			txt.UseCompatibleTextRendering = false;

			panel.Controls.Add(lbl);
			panel.Controls.Add(txt);
			pnl.Controls.Add(panel);
			panel.Dock = DockStyle.Top;
			// Row height is taken while the value label is still auto-sized, for example yLocation
			// 0 and a measured height of 13 give a 16-pixel row; AutoSize is switched off only
			// afterwards so the anchors can stretch the label.
			panel.Height = yLocation + txt.Height + 3;
			lbl.Size = new Size(TxtX - LblX, txt.Height);
			txt.AutoSize = false;
			panel.BringToFront();

			// The container grows to at least the bottom of the new row but is not shrunk here.
			int maxHeight = panel.Location.Y + panel.Height;
			if (pnl.Height < maxHeight)
				pnl.Height = maxHeight;

			// SingleLineHeight keeps this first height so SetPanelHeight can restore it when a
			// collapsed row gets a value again.
			panel.Tag = new PanelHeightOptions()
			{
				Multiline = multiline,
				SingleLineHeight = panel.Height,
				SetHeight0IfTextEmpty = this.SetPanelHeight0IfTextEmpty
			};

			// The cast sends binding through the LblToggle type, so a Bind defined for LblToggle
			// is chosen over the one reached through Label.
			if (txt is LblToggle)
				((LblToggle)txt).Bind(bind, textProperty);
			else
				txt.Bind(bind, textProperty);

			// Multiline rows recompute their height when either the text or the label's size
			// changes; single-line rows need only the text handler, and only when they may
			// collapse.
			if (multiline)
			{
				txt.SizeChanged += OnTxtSizeChanged;
				txt.TextChanged += OnTxtTextChanged;
			}
			else
			{
				txt.Size = new Size(panel.Width - this.TxtX, lbl.Height); // Help initialise height in designer and when columns change (autosize is problematic)
				if (SetPanelHeight0IfTextEmpty)
					txt.TextChanged += OnTxtTextChanged;
			}

			return panel;
		}

		/// <summary>
		/// Searches only the direct children of pnl, so pass the row panel returned by Add rather
		/// than the container; matching by name skips the value label, which may also be an
		/// LblLabel. Returns null when nothing matches.
		/// </summary>
		public static LblLabel GetLabel(Panel pnl, IPropertyInfo textProperty)
		{
			string name = "lbl" + textProperty.Name;
			foreach (Control ctl in pnl.Controls)
			{
				LblLabel lbl = ctl as LblLabel;
				if (lbl == null) continue;

				if (lbl.Name == name) return lbl;
			}

			return null;
		}

		/// <summary>
		/// Adds an empty spacer row, 18 pixels high by default, stacked like the other rows.
		/// </summary>
		public Panel Add(Panel pnl, int height = 18)
		{
			Panel panel = new Panel();
			pnl.Controls.Add(panel);
			panel.Dock = DockStyle.Top;
			panel.Height = height;
			panel.BringToFront();

			return panel;
		}

		//================================================================================
		// CONTENTS
		//================================================================================

		private void OnTxtSizeChanged(object sender, EventArgs e)
		{
			Label txt = (Label)sender;
			Panel pnl = txt.Parent as Panel;
			if (pnl == null) return;

			SetPanelHeight(txt, pnl);
		}

		private void OnTxtTextChanged(object sender, EventArgs e)
		{
			Label txt = (Label)sender;
			Panel pnl = txt.Parent as Panel;
			if (pnl == null) return;

			SetPanelHeight(txt, pnl);
		}

		/// <summary>
		/// Text that is empty or a lone "-" counts as no value; a row without options in its Tag is
		/// left alone. With a value, a multiline row becomes as high as the value label's bottom
		/// plus 3, and a single-line row takes its stored height.
		/// </summary>
		private void SetPanelHeight(Label txt, Panel pnl)
		{
			bool hasValue = txt.Text != String.Empty && txt.Text != "-";

			PanelHeightOptions options = pnl.Tag as PanelHeightOptions;
			int withValueHeight = 0;
			if (options == null) return;

			if (options.Multiline)
				withValueHeight = txt.Location.Y + txt.Height + 3;
			else
				withValueHeight = options.SingleLineHeight;

			if (hasValue)
			{
				if (pnl.Height != withValueHeight)
					pnl.Height = withValueHeight;
			}
			else
			{
				// Without a value the row drops to 0 high, except a multiline row with collapsing
				// off, which keeps its single-line height.
				if (options.Multiline && !options.SetHeight0IfTextEmpty)
				{
					if (pnl.Height != options.SingleLineHeight)
						pnl.Height = options.SingleLineHeight;
				}
				else
					pnl.Height = 0;
			}
		}

		private class PanelHeightOptions
		{
			public bool Multiline { get; set; }
			public int SingleLineHeight { get; set; }
			public bool SetHeight0IfTextEmpty { get; set; }
		}

		//================================================================================
		// LINK
		//================================================================================

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the link text according to the LinkType in Tag. For None the text decides: an
			// existing file is opened, an existing directory has its location opened, and anything
			// else is treated as a website. Any exception is swallowed so a failed open does not
			// escape the click handler.
			try
			{
				LinkLabel lnk = (LinkLabel)sender;
				LinkType linkType = (LinkType)lnk.Tag;
				string text = lnk.Text;

				switch (linkType)
				{
					case LinkType.None:
						if (File.Exists(text))
							ProcessHelper.TryOpen(text);
						else if (Directory.Exists(text))
							ProcessHelper.TryOpenFileLocation(text);
						else
							ProcessHelper.TryOpenWebsite(text);
						break;
					case LinkType.OpenFile:
						ProcessHelper.TryOpen(text);
						break;
					case LinkType.OpenFileLocation:
						ProcessHelper.TryOpenFileLocation(text);
						break;
					case LinkType.OpenWebsite:
						ProcessHelper.TryOpenWebsite(text);
						break;
					case LinkType.OpenMailTo:
						ProcessHelper.TryMailTo(text);
						break;
				}
			}
			catch { }
		}
	}
}
