using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A page of a FormBaseWizard, filling the wizard's page area. The wizard shows it (ShowPage:
    /// BeforePageShown, then the page becomes the only one visible and binds its UI), asks whether
    /// to skip it, whether it commits, and unbinds it when it moves on.
    /// </summary>
    public class WizardPage : UserControlBase
    {
        public WizardPage()
        {
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The wizard the page was added to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormBaseWizard Wizard { get; set; }

        private string m_prompt;

        /// <summary>
        /// The prompt the wizard shows above the page while it is current.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        public string Prompt
        {
            get => m_prompt;
            set
            {
                m_prompt = value;
                if (IsCurrentPage) Wizard.Prompt = value;
            }
        }

        /// <summary>
        /// Whether this is the page the wizard shows now.
        /// </summary>
        [Browsable(false)]
        public bool IsCurrentPage => Wizard != null && Wizard.IsCurrentPage(this);

        /// <summary>
        /// Whether Next on this page commits the wizard's work.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsCommitPage => false;

        /// <summary>
        /// Whether this page shows after a commit that may be retried.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsRetryCommitPage => false;

        /// <summary>
        /// Whether the wizard passes over this page.
        /// </summary>
        [Browsable(false)]
        public virtual bool SkipPage => false;

        public virtual Task<bool> CheckSkipPageAsync() => Task.FromResult(SkipPage);

        public virtual void BindUI()
        {
        }

        public virtual void UnbindUI()
        {
        }

        /// <summary>
        /// False keeps the page from showing.
        /// </summary>
        public virtual bool BeforePageShown() => true;

        /// <summary>
        /// False keeps the wizard on this page.
        /// </summary>
        public virtual bool BeforePageLeave() => true;

        /// <summary>
        /// Shows the page, hides the wizard's other pages and binds it; false when BeforePageShown
        /// refuses.
        /// </summary>
        public bool ShowPage()
        {
            if (!BeforePageShown()) return false;
            foreach (var page in Parent.Controls.OfType<WizardPage>()) page.Visible = page == this;
            if (Wizard != null) Wizard.Prompt = Prompt;
            BindUI();
            return true;
        }
    }
}
