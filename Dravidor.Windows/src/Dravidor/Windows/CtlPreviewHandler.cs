/*
 * Hosts a file preview inside a WinForms panel, with a toolbar for opening, printing, locating,
 * switching and scaling the file. Open(string) always unloads the current preview first, then
 * starts a PreviewHandlerLoader in the background and shows a spinner. When the loader finishes,
 * its result goes into pnlFill in one of several ways: a COM IPreviewHandler bound to the panel's
 * window, a text box, a picture, a web browser, an Outlook item control, a DWG control, or an
 * error label. The chosen scale factor is shared with a text file in the parent form's app data
 * folder. Closing the parent form or opening another file releases the COM handler and forces
 * garbage collection.
 */
using Dravidor.Business;
using Dravidor.Windows.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	/// <summary>
	/// Docking works in three layers: a toolbar strip at the top, an optional link strip under it,
	/// and a fill panel for the preview. ShowBorder reserves one pixel of padding so a border can
	/// be painted.
	/// </summary>
	public class CtlPreviewHandler : ContainerControl
	{
		#region Constants

		private const string PREVIEW_HANDLER_GUID = "8895b1c6-b41f-4c1c-a562-0d564250836f";
		private const string SHELLEX = "ShellEx";
		private const string SHELLEX_PREVIEW_HANDLER_GUID = "ShellEx\\{8895b1c6-b41f-4c1c-a562-0d564250836f}";

		#endregion

		#region Constructor and Dispose

		public CtlPreviewHandler()
		{
			BackColor = SystemColors.Window;
			Padding = new Padding(1);

			Size = new Size(320, 240);

			toolTip = new ToolTip();

			pnlTop = new Panel();
			pnlTop.Size = new Size(0, 23);
			pnlTop.Dock = DockStyle.Top;

			pnlLink = new Panel();
			pnlLink.Size = new Size(0, 30);
			pnlLink.Dock = DockStyle.Top;
			pnlLink.Visible = false;

			pnlFill = new Panel();
			pnlFill.Dock = DockStyle.Fill;

			// Each instance gets its own uniquely named temp folder. It is handed to every loader
			// and deleted with its contents in Dispose.
			string systemTempFolder = Path.GetTempPath();
			Guid uniqueFolderName = Guid.NewGuid();
			m_tempFolder = Path.Combine(systemTempFolder, $"MsgReader-{uniqueFolderName.ToString()}");

			// UserPaint is needed so that OnPaint runs and can draw the border.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);

			SetUpToolStripButtons();

			Controls.Add(pnlFill);
			Controls.Add(pnlTop);
			Controls.Add(pnlLink);

			// WinForms docks controls from the back of the z-order forward. Sending pnlLink back
			// and then pnlTop puts pnlTop rearmost, so it takes the top edge first, pnlLink sits
			// below it, and pnlFill fills what is left.
			pnlLink.SendToBack();
			pnlTop.SendToBack();
		}

		/// <summary>
		/// ParentForm is usually still null in the constructor, so the closing subscription and the
		/// loading of the saved scale wait until the control is created. Both need the parent form.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			SubscribeParentFormClosing();
			TryLoadPreviewScale();
		}

		/// <summary>
		/// This is called both here and from every TrySetPreviewHandler. The flag keeps the handler
		/// from being attached more than once, and a null parent simply defers the subscription to
		/// a later call.
		/// </summary>
		private void SubscribeParentFormClosing()
		{
			if (m_isSubscribedToParentFormClosing)
				return;

			if (ParentForm == null)
				return;

			ParentForm.FormClosing += OnParentFormClosing;
			m_isSubscribedToParentFormClosing = true;
		}

		private void OnParentFormClosing(object sender, FormClosingEventArgs e)
		{
			UnloadPreviewHandler();
		}

		/// <summary>
		/// Deleting the temp folder is recursive. Any failure is dumped and swallowed so that base
		/// disposal still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (ParentForm != null)
				ParentForm.FormClosing -= OnParentFormClosing;

			try
			{
				if (Directory.Exists(m_tempFolder))
					Directory.Delete(m_tempFolder, true);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private Fields

		private ToolTip toolTip;
		private Panel pnlTop;
		private Panel pnlLink;
		private Panel pnlFill;

		private BtnLightweight btnOpen;
		private BtnLightweight btnPrint;
		private BtnLightweight btnOpenFileLocation;
		private BtnDropDown btnSwitchPreview;
		private BtnDropDown btnScalePreview;

		/// <summary>
		/// This flag is static, so it is shared by every instance in the process.
		/// </summary>
		private static bool s_isGCCollectAndWaitForPendingFinalizers;

		/// <summary>
		/// Holds only the loader currently expected to deliver a result. The completion handler
		/// compares against it to throw away results from loaders that were replaced or cancelled.
		/// </summary>
		private PreviewHandlerLoader m_loader = null;
		/// <summary>
		/// Kept as object because it is the COM preview handler. It is released with
		/// Marshal.FinalReleaseComObject on unload.
		/// </summary>
		private object m_previewHandler = null;
		private LblLabel m_label = null;
		private string m_tempFolder = null;
		private bool m_showBorder = true;

		private CtlOutlookItem ctlOutlookItem = null;
		private CtlPreviewHandlerDwg ctlPreviewHandlerDwg = null;
		private PictureBox ctlPictureBox = null;
		private TxtTextBox txtTextBox = null;
		private WebBrowserEx webBrowser = null;

		private bool m_isSubscribedToParentFormClosing = false;
		private string m_id = null;
		/// <summary>
		/// A null value means automatic: OnResize then uses the parent form's text scaling factor
		/// instead.
		/// </summary>
		private float? m_scaleFactor = null;

		#endregion

		#region SetUpButtons

		/// <summary>
		/// Each button docks left and is brought to the front, so it is laid out after the earlier
		/// ones. Left to right the order is open, print, file location, switch and scale.
		/// </summary>
		private void SetUpToolStripButtons()
		{
			SetUpToolStripButton(ref btnOpen, Resources.Open16, StringsWin.Open, Open);
			SetUpToolStripButton(ref btnPrint, Resources.Print16, StringsWin.Print, Print);
			SetUpToolStripButton(ref btnOpenFileLocation, Resources.OpenFileLocation16, StringsWin.OpenFileLocation, OpenFileLocation);
			SetUpBtnSwitchPreview();
			SetUpBtnScalePreview();
		}

		private void SetUpToolStripButton(ref BtnLightweight btn, Image image, string toolTipText, EventHandler onClick)
		{
			btn = new BtnLightweight();
			btn.Size = new Size(23, 23);
			btn.Image = image;
			btn.Dock = DockStyle.Left;
			btn.Click += onClick;
			toolTip.SetToolTip(btn, toolTipText);
			pnlTop.Controls.Add(btn);
			btn.BringToFront();
		}

		private void SetUpBtnSwitchPreview()
		{
			btnSwitchPreview = new BtnDropDown();
			btnSwitchPreview.BackColor = Color.Transparent;
			btnSwitchPreview.IsLightweight = true;
			// Stays hidden until SetUpFileNamesMenuAsync finds at least two existing files to
			// switch between.
			btnSwitchPreview.IsDropDownButtonSimple = true;
			btnSwitchPreview.IsDropDownButtonVisible = true;
			btnSwitchPreview.Size = new Size(35, 23);
			btnSwitchPreview.Image = Resources.Sync16;
			btnSwitchPreview.ImageAlign = ContentAlignment.MiddleLeft;
			btnSwitchPreview.Dock = DockStyle.Left;
			btnSwitchPreview.Visible = false;
			toolTip.SetToolTip(btnSwitchPreview, StringsWin.SwitchPreview);
			pnlTop.Controls.Add(btnSwitchPreview);
			btnSwitchPreview.BringToFront();
		}

		private void SetUpBtnScalePreview()
		{
			btnScalePreview = new BtnDropDown();
			btnScalePreview.BackColor = Color.Transparent;
			btnScalePreview.IsLightweight = true;
			btnScalePreview.IsDropDownButtonSimple = true;
			btnScalePreview.IsDropDownButtonVisible = true;
			btnScalePreview.Size = new Size(35, 23);
			btnScalePreview.Image = Resources.Zoom16;
			btnScalePreview.ImageAlign = ContentAlignment.MiddleLeft;
			btnScalePreview.Dock = DockStyle.Left;
			btnScalePreview.Visible = false;

			var menu = new ContextMenuStrip();

			// The Automatic item has no Tag, which SetPreviewScale reads as null, meaning
			// automatic scaling. Each other item stores its factor as a boxed float. Its text is
			// formatted with "0.#", so 2/7 shows as "28.6%" and 1.25 shows as "125%".
			menu.Items.Add(Business.StringsBiz.Automatic, SetPreviewScale);
			AddMenuItemScaleFactor(menu, 2f / 7f);
			AddMenuItemScaleFactor(menu, 1f / 3f);
			AddMenuItemScaleFactor(menu, 2f / 5f);
			AddMenuItemScaleFactor(menu, 4f / 9f);
			AddMenuItemScaleFactor(menu, 1f / 2f);
			AddMenuItemScaleFactor(menu, 4f / 7f);
			AddMenuItemScaleFactor(menu, 2f / 3f);
			AddMenuItemScaleFactor(menu, 4f / 5f);
			AddMenuItemScaleFactor(menu, 1f);
			AddMenuItemScaleFactor(menu, 1.25f);
			AddMenuItemScaleFactor(menu, 1.5f);
			AddMenuItemScaleFactor(menu, 1.75f);
			AddMenuItemScaleFactor(menu, 2f);
			AddMenuItemScaleFactor(menu, 2.25f);
			AddMenuItemScaleFactor(menu, 2.5f);
			AddMenuItemScaleFactor(menu, 3f);
			AddMenuItemScaleFactor(menu, 3.5f);

			menu.Opening += OnMenuScalePreviewOpening;

			btnScalePreview.DropDownMenu = menu;
			toolTip.SetToolTip(btnScalePreview, StringsWin.ScalePreview);
			pnlTop.Controls.Add(btnScalePreview);
			btnScalePreview.BringToFront();
		}

		/// <summary>
		/// Ticks the item that matches the current scale. Automatic has a null Tag, so when
		/// m_scaleFactor is null the comparison null == null ticks it.
		/// </summary>
		private void OnMenuScalePreviewOpening(object sender, CancelEventArgs e)
		{
			foreach (ToolStripMenuItem item in btnScalePreview.DropDownMenu.Items)
				item.Checked = (item.Tag as float?) == m_scaleFactor;
		}

		private void AddMenuItemScaleFactor(ContextMenuStrip menu, float scaleFactor)
		{
			string text = $"{scaleFactor * 100f:0.#}%";

			var item = menu.Items.Add(text, SetPreviewScale);
			item.Tag = scaleFactor;
		}

		/// <summary>
		/// These toolbar actions use FileName, which UnloadPreviewHandler resets to null.
		/// </summary>
		private void Open(object sender, EventArgs e)
		{
			ProcessHelper.TryOpen(FileName);
		}

		private void Print(object sender, EventArgs e)
		{
			ProcessHelper.TryPrint(FileName);
		}

		private void OpenFileLocation(object sender, EventArgs e)
		{
			ProcessHelper.TryOpenFileLocation(FileName);
		}

		/// <summary>
		/// A null or whitespace value removes the label. Otherwise one label is created lazily,
		/// reused for every later message, and added to pnlFill.
		/// </summary>
		private void SetErrorMessage(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				if (m_label != null)
					pnlFill.Controls.Remove(m_label);

				return;
			}

			if (m_label == null)
				m_label = new LblLabel()
				{
					AutoSize = false,
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleCenter
				};

			m_label.Text = value;

			pnlFill.Controls.Add(m_label);
		}

		public void SetErrorMessageNoPreviewAvailable()
		{
			SetErrorMessage(StringsWin.NoPreviewAvailable);
		}

		[
			DefaultValue(typeof(Color), "Window")
		]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		[
			DefaultValue(true),
			Category("Appearance")
		]
		public bool ShowBorder
		{
			get
			{
				return m_showBorder;
			}
			set
			{
				m_showBorder = value;

				// The one-pixel padding keeps docked children off the outline that PaintBorder
				// draws.
				if (value)
					Padding = new Padding(1);
				else
					Padding = Padding.Empty;
			}
		}

		[
			DefaultValue(typeof(Padding), "1, 1, 1, 1"),
			Localizable(true)
		]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
				base.Padding = value;
			}
		}

		[
			Browsable(false),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public string Id
		{
			get
			{
				// The id is resolved lazily through ControlIdHelper on first read, unless SetId
				// has already supplied one.
				if (m_id == null)
					m_id = ControlIdHelper.GetId(this);

				return m_id;
			}
		}

		public void SetId(string id)
		{
			m_id = id;
		}

		/// <summary>
		/// Re-centres any spinner, then resizes the COM preview. With no IPreviewHandler loaded,
		/// the scale button is hidden and nothing more happens.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			ProgressSpinner.CentreAllInControl(pnlFill);
			base.OnResize(e);

			var previewHandlerBase = m_previewHandler as IPreviewHandler;

			if (previewHandlerBase == null)
			{
				if (btnScalePreview != null)
					btnScalePreview.Visible = false;

				return;
			}

			if (btnScalePreview != null)
				btnScalePreview.Visible = true;

			Rectangle rect = IPreviewHandlerRectangle;

			try
			{
				float scaleFactor;

				if (m_scaleFactor.HasValue)
					scaleFactor = m_scaleFactor.Value;
				else
					scaleFactor = DpiHelper.GetTextScalingFactor(ParentForm.Handle);

				// The rectangle handed to the handler is enlarged or shrunk by the factor. For
				// example, a 400x300 area at 1.5 becomes 600x450, and the int cast truncates
				// fractional pixels.
				if (scaleFactor != 1f)
				{
					rect.Width = (int)(rect.Width * scaleFactor);
					rect.Height = (int)(rect.Height * scaleFactor);
				}

				rect.Dump();

				previewHandlerBase.SetRect(ref rect);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// Moves the origin by the left and top padding and subtracts only the right and bottom
		/// padding from the size. A 200x100 client area with padding 5 gives location (5,5) and
		/// size 195x95.
		/// </summary>
		private Rectangle IPreviewHandlerRectangle
		{
			get
			{
				var padding = pnlFill.Padding;
				var rect = pnlFill.ClientRectangle;

				var location = rect.Location;
				rect.Location = new Point(location.X + padding.Left, location.Y + padding.Top);

				rect.Width -= padding.Right;
				rect.Height -= padding.Bottom;

				return rect;
			}
		}

		/// <summary>
		/// Fed by every scale menu item. The choice is saved, then reapplied at once by running the
		/// resize logic.
		/// </summary>
		private void SetPreviewScale(object sender, EventArgs e)
		{
			var item = sender as ToolStripMenuItem;

			if (item == null)
				return;

			if (item.Tag == null)
				m_scaleFactor = null;
			else
				m_scaleFactor = (float)item.Tag;

			TrySavePreviewScale();

			OnResize(EventArgs.Empty);
		}

		private void TrySavePreviewScale()
		{
			try
			{
				string filePath = PreviewScaleFilePath;

				if (filePath == null)
					return;

				using (var writer = File.CreateText(filePath))
				{
					// A null factor writes an empty line. TryLoadPreviewScale reads that empty
					// text back as null, so automatic survives a restart.
					writer.WriteLine(m_scaleFactor);
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		private void TryLoadPreviewScale()
		{
			try
			{
				string filePath = PreviewScaleFilePath;

				if (filePath == null)
					return;

				if (File.Exists(filePath))
				{
					string text = File.ReadAllText(filePath).Trim();

					// Text that does not parse as a float leaves the current factor unchanged. Any
					// file or parse exception is dumped and ignored.
					if (text == string.Empty)
						m_scaleFactor = null;
					else
					{
						float value;

						if (float.TryParse(text, out value))
							m_scaleFactor = value;
					}
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// The path is null when there is no parent form, so saving and loading are skipped. The
		/// file is scoped by the parent form's company and product names.
		/// </summary>
		private string PreviewScaleFilePath
		{
			get
			{
				var frm = ParentForm;

				if (frm == null)
					return null;

				string appDataFolder = AppDataHelper.ToAppDataFolder(frm.CompanyName, frm.ProductName);
				return Path.Combine(appDataFolder, "PreviewHandlerScale.txt");
			}
		}

		#endregion

		#region Preview Handler

		public string FileName { get; private set; }

		public string[] FileNames { get; private set; }

		/// <summary>
		/// Unloading happens even for a null or empty name, which then returns false with the panel
		/// cleared. True only means the background load started, not that a preview was produced.
		/// </summary>
		public bool Open(string fileName)
		{
			UnloadPreviewHandler();

			if (string.IsNullOrEmpty(fileName))
				return false;

			FileName = fileName;

			return TrySetPreviewHandler();
		}

		/// <summary>
		/// Tries the names in order and stops at the first one whose load starts. Missing files are
		/// skipped except the last one, which is attempted anyway so that its error is shown. For
		/// example, with [a, b, c] and a missing, a is skipped and b is opened.
		/// </summary>
		public void Open(string[] fileNames)
		{
			FileNames = fileNames;

			// Not awaited. The task copies FileNames before its first await, so it is unaffected
			// when Open(string) unloads and resets FileNames to null.
			Task task = SetUpFileNamesMenuAsync();

			if (fileNames == null)
				return;

			int lastItemIndex = fileNames.Length - 1;

			for (int i = 0; i <= lastItemIndex; ++i)
			{
				string fileName = fileNames[i];

				if (string.IsNullOrEmpty(fileName))
					continue;

				try
				{
					bool isLastFile = (i == lastItemIndex);

					if ((!isLastFile) && (!File.Exists(fileName)))
						continue;

					if (Open(fileName))
						return;
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread up to the await, while the existence checks run on a pool thread.
		/// The rest resumes on the UI thread through the WinForms synchronization context, where
		/// the menu is built.
		/// </summary>
		private async Task SetUpFileNamesMenuAsync()
		{
			btnSwitchPreview.Visible = false;

			if (FileNames == null)
				return;

			string[] fileNamesToCheck = FileNames;
			List<string> fileNames = await Task.Run(() => GetExistingFileNames(fileNamesToCheck));

			ContextMenuStrip menu = new ContextMenuStrip();

			foreach (string fileName in fileNames)
			{
				string name = Path.GetFileName(fileName);
				var item = menu.Items.Add(name, OnMenuItemClick);
				item.Tag = fileName;
			}

			// With fewer than two existing files there is nothing to switch to, so the button
			// stays hidden.
			if (menu.Items.Count < 2)
				return;

			btnSwitchPreview.DropDownMenu = menu;
			btnSwitchPreview.Visible = true;
		}

		/// <summary>
		/// Keeps the first occurrence of each name, in the original order. Names are compared with
		/// default string equality, and files that throw on the existence check are dumped and left
		/// out.
		/// </summary>
		private List<string> GetExistingFileNames(string[] fileNames)
		{
			List<string> result = new List<string>();

			if (fileNames != null)
			{
				foreach (var fileName in fileNames)
				{
					if (string.IsNullOrEmpty(fileName))
						continue;

					if (result.Contains(fileName))
						continue;

					try
					{
						if (File.Exists(fileName))
							result.Add(fileName);
					}
					catch (Exception ex)
					{
						ex.Dump();
					}
				}
			}

			return result;
		}

		private void OnMenuItemClick(object sender, EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;

			if (menuItem == null)
				return;

			if (menuItem.Tag == null)
				return;

			// The Tag holds the full path, and opening it goes through the single-file path, which
			// unloads the current preview first.
			string filename = menuItem.Tag.ToString();

			Open(filename);
		}

		/// <summary>
		/// Also re-subscribes to form closing, in case the control had no parent form when it was
		/// created. Any failure starting the loader appears as the "could not be generated" message
		/// and returns false.
		/// </summary>
		private bool TrySetPreviewHandler()
		{
			SubscribeParentFormClosing();

			try
			{
				pnlLink.Visible = false;

				m_loader = new PreviewHandlerLoader(this.GetTopLevelProductName(), FileName, m_tempFolder);
				m_loader.RunWorkerCompleted += OnPreviewHandlerLoaderRunWorkerCompleted;
				m_loader.RunWorkerAsync();

				ProgressSpinner.AddNewToControl(pnlFill, 23);

				return true;
			}
			catch (Exception ex)
			{
				SetErrorMessageWithException(ex);
			}

			return false;
		}

		/// <summary>
		/// The sender is detached here. If it is no longer the loader in m_loader, because it was
		/// replaced or UnloadPreviewHandler cancelled it, it is only disposed.
		/// </summary>
		private void OnPreviewHandlerLoaderRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			var loader = (PreviewHandlerLoader)sender;
			loader.RunWorkerCompleted -= OnPreviewHandlerLoaderRunWorkerCompleted;

			if (loader != m_loader)
			{
				try
				{
					loader.Dispose();
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
			else
			{
				m_loader = null;

				ProgressSpinner.RemoveAllFromControl(pnlFill);

				// The PDF link is added before the error checks, so the web browser alternative
				// stays available even when the preview failed.
				if ((loader.FileExists) && (loader.IsPdf))
					AddWebBrowserLink(loader.FileName);

				// A thrown worker error comes first, then the loader's own message. Only when
				// neither is present is a result shown.
				if (e.Error != null)
				{
					SetErrorMessage(e.Error.Message);
					return;
				}

				if (!string.IsNullOrEmpty(loader.ErrorMessage))
				{
					SetErrorMessage(loader.ErrorMessage);
					return;
				}

				var handler = loader.PreviewHandler as IPreviewHandler;

				if (handler != null)
				{
					Rectangle rect = IPreviewHandlerRectangle;

					try
					{
						// The handler is bound to pnlFill's window and rendered before being
						// stored. That way a failure here leaves m_previewHandler unset and shows
						// the exception message.
						handler.SetWindow(pnlFill.Handle, ref rect);
						handler.DoPreview();

						m_previewHandler = handler;

						if (ParentForm != null)
						{
							// SetFocus lets the handler initialise its focus. The previously
							// focused control is then put back so that loading a preview does not
							// steal keyboard focus.
							var focusedControl = ParentForm.GetFocusedControl();
							handler.SetFocus();

							if (focusedControl != null)
							{
								focusedControl.Focus();
								ParentForm.ActiveControl = focusedControl;
							}
						}

						// Applies the chosen scale factor to the new handler straight away.
						OnResize(EventArgs.Empty);
					}
					catch (Exception ex)
					{
						SetErrorMessage(ex.Message);
					}
				}
				else
				{
					// Without a COM handler, the loader's results are checked in a fixed order:
					// text, image, HTML, URL, Outlook message, then DWG. Only the first one
					// present is shown.
					Control ctlFillNow = null;

					if (loader.Text != null)
					{
						SetUpTextBox();
						txtTextBox.Text = loader.Text;
					}
					else if (loader.Image != null)
					{
						SetUpPictureBox();
						ctlPictureBox.Image = loader.Image;
						ctlPictureBox.SetSizeModeToFitImage();
					}
					else if (!string.IsNullOrEmpty(loader.HtmlText))
					{
						SetUpWebBrowser();
						webBrowser.DocumentText = loader.HtmlText;
					}
					else if (!string.IsNullOrEmpty(loader.Url))
					{
						SetUpWebBrowser();
						webBrowser.Navigate(loader.Url);
					}
					else if (loader.OutlookMessage != null)
					{
						SetUpCtlOutlookItem();
						ctlOutlookItem.SetOutlookItem(loader.OutlookMessage);
						ctlFillNow = ctlOutlookItem;
					}
					else if (loader.IsDwg)
					{
						if (ctlPreviewHandlerDwg == null)
							ctlPreviewHandlerDwg = new CtlPreviewHandlerDwg();

						ctlPreviewHandlerDwg.SetDwgFilePath(loader.FileName);
						ctlFillNow = ctlPreviewHandlerDwg;
					}

					// The text, picture and browser controls are added by their setup methods.
					// This step adds the Outlook and DWG controls, and the Contains check prevents
					// a second copy.
					if (ctlFillNow != null)
					{
						ctlFillNow.Dock = DockStyle.Fill;

						if (!pnlFill.Controls.Contains(ctlFillNow))
							pnlFill.Controls.Add(ctlFillNow);
					}
				}
			}
		}

		private void SetErrorMessageWithException(Exception ex)
		{
			// The message is the generic prefix, a blank line, and then the exception's message.
			string errorMessage = StringsWin.PreviewCouldNotBeGenerated + Environment.NewLine + Environment.NewLine + ex.Message;
			SetErrorMessage(errorMessage);
		}

		/// <summary>
		/// Clearing pnlFill removes every fallback control and any error label. Cancelling and
		/// forgetting m_loader makes its later completion count as stale.
		/// </summary>
		public void UnloadPreviewHandler()
		{
			try
			{
				pnlFill.Controls.Clear();

				if (m_loader != null)
				{
					m_loader.CancelAsync();
					m_loader = null;
				}

				if (m_previewHandler != null)
				{
					if (m_previewHandler is IPreviewHandler)
						((IPreviewHandler)m_previewHandler).Unload();

					// FinalReleaseComObject drops every runtime reference to the COM handler at
					// once, rather than one reference per call.
					Marshal.FinalReleaseComObject(m_previewHandler);
				}
			}
			catch (Exception ex)
			{
				SetErrorMessageWithException(ex);
			}
			finally
			{
				// These resets and the forced collection run even when unloading threw, so the
				// control always ends in the empty state.
				FileName = null;
				FileNames = null;
				m_previewHandler = null;
				GCCollectAndWaitForPendingFinalizers();
			}
		}

		private static void GCCollectAndWaitForPendingFinalizers()
		{
			if (s_isGCCollectAndWaitForPendingFinalizers)
			{
				// If this method is already running: do nothing
				return;
			}

			try
			{
				// Set a flag that will prevent recursive entry of this method
				s_isGCCollectAndWaitForPendingFinalizers = true;

				// Call GC twice:
				// See documentation for GC.WaitForPendingFinalizers()
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
			}
			finally
			{
				// Clear the flag that prevents recursive entry of this method
				s_isGCCollectAndWaitForPendingFinalizers = false;
			}
		}

		private void SetUpCtlOutlookItem()
		{
			if (ctlOutlookItem == null)
			{
				ctlOutlookItem = new CtlOutlookItem();
				ctlOutlookItem.Dock = DockStyle.Fill;
			}

			if (!pnlFill.Controls.Contains(ctlOutlookItem))
				pnlFill.Controls.Add(ctlOutlookItem);
		}

		private void SetUpPictureBox()
		{
			if (ctlPictureBox == null)
			{
				ctlPictureBox = new PictureBox();
				ctlPictureBox.Dock = DockStyle.Fill;
			}

			if (!pnlFill.Controls.Contains(ctlPictureBox))
				pnlFill.Controls.Add(ctlPictureBox);
		}

		private void SetUpTextBox()
		{
			// A new read-only, vertically scrolling text box in a monospaced font is built on
			// every call. The previous one was removed when pnlFill was cleared.
			txtTextBox = new TxtTextBox()
			{
				BackColor = SystemColors.Window,
				BorderStyle = BorderStyle.None,
				Dock = DockStyle.Fill,
				Font = new Font("Consolas", 9),
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Vertical
			};

			if (!pnlFill.Controls.Contains(txtTextBox))
				pnlFill.Controls.Add(txtTextBox);
		}

		/// <summary>
		/// Any existing browser is torn down first, so at most one browser exists at a time.
		/// </summary>
		private void SetUpWebBrowser()
		{
			DisposeWebBrowser();

			webBrowser = new WebBrowserEx();
			webBrowser.AllowNavigation = false;
			webBrowser.AllowWebBrowserDrop = false;
			webBrowser.Dock = DockStyle.Fill;
			pnlFill.Controls.Add(webBrowser);
		}

		private void DisposeWebBrowser()
		{
			try
			{
				if (webBrowser == null)
					return;

				if (pnlFill.Controls.Contains(webBrowser))
					pnlFill.Controls.Remove(webBrowser);

				// Navigating to about:blank empties the page before the control is disposed. The
				// field is cleared even if that step throws.
				webBrowser.Navigate("about:blank");
				webBrowser.Dispose();
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			webBrowser = null;
		}

		#endregion

		/// <summary>
		/// Clearing pnlLink first keeps only one link visible at a time. The link's Tag carries the
		/// file path for the click handlers.
		/// </summary>
		private void AddWebBrowserLink(string fileName)
		{
			pnlLink.Controls.Clear();

			var link = new LnkLabel();
			link.AutoSize = true;
			link.Location = new Point(3, 6);
			link.Text = StringsWin.PreviewWithWebBrowser;
			link.Tag = fileName;
			link.LinkClicked += OnWebBrowserLinkClicked;
			pnlLink.Visible = true;
			pnlLink.Controls.Add(link);
		}

		private void OnWebBrowserLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Note: the display of PDF in PreviewHandler crashes after a PDF has been
			// previewed in WebBrowser (without unloading the PreviewHandler first).

			UnloadPreviewHandler();

			var link = sender as LnkLabel;

			if (link == null)
				return;

			string filePath = link.Tag.ToString();
			// UnloadPreviewHandler has just reset FileName, so it is restored here to keep the
			// toolbar actions working on the file shown in the browser.
			FileName = filePath;

			SetUpWebBrowser();
			webBrowser.Navigate(filePath);
			link.Text = StringsWin.CloseWebBrowserPreview;

			// The handlers are swapped so that the next click on the same link closes the browser
			// instead.
			link.LinkClicked -= OnWebBrowserLinkClicked;
			link.LinkClicked += OnCloseWebBrowserLinkClicked;
		}

		/// <summary>
		/// Reloads FileName through the normal loader. On completion AddWebBrowserLink replaces
		/// this close link with a fresh preview-with-browser link.
		/// </summary>
		private void OnCloseWebBrowserLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DisposeWebBrowser();
			TrySetPreviewHandler();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (ShowBorder)
				PaintBorder(e.Graphics);
		}

		protected void PaintBorder(Graphics g)
		{
			var size = Size;
			// DrawRectangle covers width+1 by height+1 pixels, so subtracting one keeps the right
			// and bottom edges inside the control.
			var borderArea = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
			var pen = SystemPens.ControlDark;
			g.DrawRectangle(pen, borderArea);
		}
	}
}
