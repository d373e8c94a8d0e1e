using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// Base of the program's forms: the product the form belongs to (icon, help file, saved
    /// settings are looked up by it), the form text suffix, F1 help by HelpKeyword, and the
    /// form's size and place saved per FormId in SettingsForm.
    /// </summary>
    public class FormBase : Form, IHasGrid, IHasEllipsisAnimator
    {
        private string m_registeredProductName;
        private bool m_settingsLoaded;
        private EllipsisAnimator m_ellipsisAnimator;

        public FormBase()
        {
            HelpRequested += OnHelpRequested;
        }

        /// <summary>
        /// The product this form was registered for (InitialiseHelper): set explicitly, else the
        /// owner form's, else the program's product name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RegisteredProductName
        {
            get
            {
                if (!string.IsNullOrEmpty(m_registeredProductName)) return m_registeredProductName;
                if (Owner is FormBase owner && owner != this) return owner.RegisteredProductName;
                return Application.ProductName;
            }
            set => m_registeredProductName = value;
        }

        /// <summary>
        /// The company of the form's assembly, as Windows Forms gives it (settings folders are named
        /// by it); Mono's Control.CompanyName is always "Mono Project, Novell, Inc.".
        /// </summary>
        [Browsable(false)]
        public new string CompanyName => GetType().Assembly.GetCompany();

        /// <summary>
        /// Key of the form's saved settings (size and place).
        /// </summary>
        [Browsable(false)]
        public virtual string FormId => GetType().FullName;

        /// <summary>
        /// Whether " - product name" is added to the form's text when it loads.
        /// </summary>
        [Browsable(false)]
        public virtual bool UseFormTextSuffix => true;

        /// <summary>
        /// Whether the form takes the program's theme colour; a form that keeps the system
        /// colours (e.g. a wizard) overrides this with false.
        /// </summary>
        protected virtual bool UseThemeColour => true;

        /// <summary>
        /// The text added after the form's own text: " - " and the registered product name.
        /// </summary>
        protected virtual string FormTextSuffix => " - " + RegisteredProductName;

        /// <summary>
        /// Adds the suffix to the form's text, once.
        /// </summary>
        protected void SetFormTextWithSuffix()
        {
            string suffix = FormTextSuffix;
            if (!string.IsNullOrEmpty(suffix) && !Text.EndsWith(suffix)) Text += suffix;
        }

        private string m_textWithoutBusinessObject;

        /// <summary>
        /// Shows the object in the form's text: the object's text (the form's own text when it
        /// has none), with " *" while it has unsaved changes, and the suffix.
        /// </summary>
        protected void SetFormTextWithBusinessObject(object businessObject, bool isDirty)
        {
            if (m_textWithoutBusinessObject == null)
            {
                string text = Text ?? string.Empty;
                string suffix = FormTextSuffix;
                if (!string.IsNullOrEmpty(suffix) && text.EndsWith(suffix)) text = text.Substring(0, text.Length - suffix.Length);
                m_textWithoutBusinessObject = text;
            }
            string display = businessObject?.ToString();
            string result = string.IsNullOrEmpty(display) ? m_textWithoutBusinessObject : display;
            if (isDirty) result += " *";
            Text = result;
            if (UseFormTextSuffix) SetFormTextWithSuffix();
        }

        /// <summary>
        /// True in the designer (where DesignMode is not yet set in constructors).
        /// </summary>
        protected bool IsDesignMode => DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        /// The controls Enter moves through, in order (the last is usually the OK button).
        /// </summary>
        protected NextControls NextControls { get; } = new NextControls();

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && NextControls.Count > 0)
            {
                Control focused = NextControls.GetFocusedControl();
                if (focused != null && !(focused is Button))
                {
                    Control next = NextControls.GetNextVisibleAndEnabledControl(NextControls.IndexOf(focused) + 1);
                    if (next != null)
                    {
                        next.Focus();
                        return true;
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        #region IHasGrid, IHasEllipsisAnimator

        /// <summary>
        /// The form's main grid, marked as loading while the form processes.
        /// </summary>
        protected DataGridView m_grid;

        protected virtual void SetGrid(DataGridView grid) => m_grid = grid;

        Grid IHasGrid.Grid => m_grid as Grid;

        /// <summary>
        /// Animates "..." after the control's text until DisposeEllipsisAnimator.
        /// </summary>
        public void CreateEllipsisAnimator(Control control)
        {
            DisposeEllipsisAnimator();
            if (control != null) m_ellipsisAnimator = new EllipsisAnimator(control);
        }

        public void DisposeEllipsisAnimator()
        {
            m_ellipsisAnimator?.Dispose();
            m_ellipsisAnimator = null;
        }

        #endregion

        /// <summary>
        /// The help topic F1 opens; null opens the help file at its start.
        /// </summary>
        [Browsable(false)]
        public virtual string HelpKeyword => null;

        /// <summary>
        /// Sets the form's icon; by default the icon registered for the product.
        /// </summary>
        protected virtual void SetIcon()
        {
            this.SetRegisteredIcon();
        }

        /// <summary>
        /// Sets the form's icon from an image (a null image keeps the registered icon).
        /// </summary>
        protected void SetIcon(Image image)
        {
            if (image is Bitmap bitmap)
                Icon = Icon.FromHandle(bitmap.GetHicon());
            else
                SetIcon();
        }

        public void ShowHelp()
        {
            string keyword = HelpKeyword;
            if (string.IsNullOrEmpty(keyword)) HelpManager.ShowHelp(this);
            else HelpManager.ShowHelp(this, keyword);
        }

        /// <summary>
        /// F1 shows the form's help topic.
        /// </summary>
        protected virtual void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
            hlpevent.Handled = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                SetIcon();
                if (UseFormTextSuffix) SetFormTextWithSuffix();
                LoadFormSettings();
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!DesignMode) SaveFormSettings();
            base.OnFormClosed(e);
        }

        private bool m_loadSettingsDisabled;

        /// <summary>
        /// The form opens where and as large as its caller puts it, not at its saved size and
        /// place. Call before the form is shown.
        /// </summary>
        public void DisableLoadSettings() => m_loadSettingsDisabled = true;

        /// <summary>
        /// A sizable top-level form gets back its saved size, place and maximised state.
        /// </summary>
        private void LoadFormSettings()
        {
            if (m_loadSettingsDisabled) return;
            if (TopLevel == false || FormBorderStyle != FormBorderStyle.Sizable && FormBorderStyle != FormBorderStyle.SizableToolWindow) return;
            var instance = SettingsForm.GetInstance(RegisteredProductName);
            if (instance == null || !instance.HasSettings(FormId)) return;
            var row = instance.GetSettings(FormId);
            if (row.Width <= 0 || row.Height <= 0) return;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(row.Left, row.Top, row.Width, row.Height);
            this.CheckIsOnAnyScreen();
            if (row.WindowState == (int)FormWindowState.Maximized) WindowState = FormWindowState.Maximized;
            m_settingsLoaded = true;
        }

        private void SaveFormSettings()
        {
            if (TopLevel == false || FormBorderStyle != FormBorderStyle.Sizable && FormBorderStyle != FormBorderStyle.SizableToolWindow) return;
            var instance = SettingsForm.GetInstance(RegisteredProductName);
            if (instance == null) return;
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            var row = instance.GetSettings(FormId);
            row.Left = bounds.Left;
            row.Top = bounds.Top;
            row.Width = bounds.Width;
            row.Height = bounds.Height;
            row.WindowState = WindowState == FormWindowState.Minimized ? (int)FormWindowState.Normal : (int)WindowState;
        }

        /// <summary>
        /// Whether saved settings were applied when the form loaded.
        /// </summary>
        protected bool AreFormSettingsLoaded => m_settingsLoaded;

        #region Dock content (FormDockBase, FormDockBaseDialog)

        /// <summary>
        /// The string a dock panel layout file keeps for this form (its type).
        /// </summary>
        protected virtual string GetPersistString() => GetType().ToString();

        public new void OnActivated(EventArgs e) => base.OnActivated(e);

        public new void OnDeactivate(EventArgs e) => base.OnDeactivate(e);

        /// <summary>
        /// Applies the dock panel theme to the form's context menus.
        /// </summary>
        public void ApplyTheme()
        {
            if (this is IDockContent content && content.DockHandler?.DockPanel?.Theme != null && ContextMenuStrip != null)
                content.DockHandler.DockPanel.Theme.ApplyTo(ContextMenuStrip);
        }

        #endregion
    }
}
