using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.Rules;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Shows the broken rules of the object behind a BindingSource beside the controls bound to
    /// it: errors with the error icon (this provider), warnings and information with their own
    /// icons. A property's rules show beside the controls bound to that property; they are read
    /// again whenever the current item changes. Objects that are no CSLA business objects show
    /// their IDataErrorInfo errors.
    /// </summary>
    [ToolboxBitmap(typeof(ErrorProvider))]
    public class ErrorWarningInformationProvider : ErrorProvider, ISupportInitialize
    {
        private readonly ErrorProvider m_warningProvider = new ErrorProvider();
        private readonly ErrorProvider m_informationProvider = new ErrorProvider();
        private BindingSource m_bindingSource;
        private bool m_isInitialising;

        public ErrorWarningInformationProvider()
        {
            m_warningProvider.Icon = SystemIcons.Warning;
            m_informationProvider.Icon = SystemIcons.Information;
            m_warningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_informationProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public ErrorWarningInformationProvider(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>
        /// The icon shown beside a control with a warning.
        /// </summary>
        public Icon IconWarning
        {
            get => m_warningProvider.Icon;
            set => m_warningProvider.Icon = value;
        }

        /// <summary>
        /// The icon shown beside a control with information.
        /// </summary>
        public Icon IconInformation
        {
            get => m_informationProvider.Icon;
            set => m_informationProvider.Icon = value;
        }

        /// <summary>
        /// Whether any bound control shows an error (null until the rules were first read).
        /// </summary>
        [DefaultValue(null)]
        public bool? HasErrors { get; set; }

        /// <summary>
        /// The BindingSource whose current object's rules are shown.
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        public new object DataSource
        {
            get => m_bindingSource;
            set
            {
                if (m_bindingSource != null)
                {
                    m_bindingSource.CurrentItemChanged -= OnCurrentItemChanged;
                    m_bindingSource.ListChanged -= OnListChanged;
                }
                m_bindingSource = value as BindingSource;
                if (m_bindingSource != null)
                {
                    m_bindingSource.CurrentItemChanged += OnCurrentItemChanged;
                    m_bindingSource.ListChanged += OnListChanged;
                }
                UpdateErrors();
            }
        }

        public new void SetIconPadding(Control control, int padding)
        {
            base.SetIconPadding(control, padding);
            m_warningProvider.SetIconPadding(control, padding);
            m_informationProvider.SetIconPadding(control, padding);
        }

        public new void SetIconAlignment(Control control, ErrorIconAlignment value)
        {
            base.SetIconAlignment(control, value);
            m_warningProvider.SetIconAlignment(control, value);
            m_informationProvider.SetIconAlignment(control, value);
        }

        /// <summary>
        /// The warning shown beside the control ("" for none).
        /// </summary>
        public string GetWarning(Control control) => m_warningProvider.GetError(control);

        /// <summary>
        /// The information shown beside the control ("" for none).
        /// </summary>
        public string GetInformation(Control control) => m_informationProvider.GetError(control);

        private void OnCurrentItemChanged(object sender, EventArgs e) => UpdateErrors();

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.Reset)
                UpdateErrors();
        }

        /// <summary>
        /// Reads the rules of the current object again and shows them beside the bound controls.
        /// </summary>
        public void UpdateErrors()
        {
            if (m_isInitialising || m_bindingSource == null || ContainerControl == null) return;
            object current = m_bindingSource.Position >= 0 && m_bindingSource.Count > 0 ? m_bindingSource.Current : null;
            bool hasErrors = false;
            foreach (var (control, property) in GetBoundControls(ContainerControl))
            {
                GetMessages(current, property, out string error, out string warning, out string information);
                SetError(control, error);
                m_warningProvider.SetError(control, string.IsNullOrEmpty(error) ? warning : string.Empty);
                m_informationProvider.SetError(control, string.IsNullOrEmpty(error) && string.IsNullOrEmpty(warning) ? information : string.Empty);
                hasErrors |= !string.IsNullOrEmpty(error);
            }
            HasErrors = hasErrors;
        }

        private IEnumerable<(Control, string)> GetBoundControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    if (binding.DataSource == m_bindingSource)
                        yield return (control, binding.BindingMemberInfo.BindingField);
                }
                foreach (var child in GetBoundControls(control))
                    yield return child;
            }
        }

        private static void GetMessages(object current, string property, out string error, out string warning, out string information)
        {
            error = warning = information = string.Empty;
            if (current is global::Csla.Core.BusinessBase businessObject)
            {
                var rules = businessObject.BrokenRulesCollection.Where(r => r.Property == property).ToList();
                error = Join(rules, RuleSeverity.Error);
                warning = Join(rules, RuleSeverity.Warning);
                information = Join(rules, RuleSeverity.Information);
            }
            else if (current is IDataErrorInfo dataErrorInfo)
                error = dataErrorInfo[property] ?? string.Empty;
        }

        private static string Join(IEnumerable<BrokenRule> rules, RuleSeverity severity) =>
            string.Join(Environment.NewLine, rules.Where(r => r.Severity == severity).Select(r => r.Description));

        void ISupportInitialize.BeginInit()
        {
            m_isInitialising = true;
        }

        void ISupportInitialize.EndInit()
        {
            m_isInitialising = false;
            UpdateErrors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataSource = null;
                m_warningProvider.Dispose();
                m_informationProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
