/*
 * Rev-up options dialog with no drawing selection. The reprocess-all checkbox is hidden at
 * construction, and OnLoad builds a RevUpManagerOptional from the project and binds it, closing
 * the form with an error message if either step throws.
 */
using RalnoVel.TelriRex.Business;

using System;
using System.Windows.Forms;

using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD {
    public partial class FormRevUpOptional : FormRevUpBaseNewTag {
        #region Properties
        public RevUpManagerOptional RevUpManager { get; private set; }
        #endregion

        #region Constructors

        public FormRevUpOptional() {
            InitializeComponent();

            // Every instance has the checkbox hidden, because both constructors pass through this
            // one.
            HideChkReprocessAll();
        }

        public FormRevUpOptional(Project project, Job job) : this() {
            m_project = project;
            m_job = job;
        }

        #endregion  //Constructors

        #region Handlers

        protected override async void OnLoad(EventArgs e) {
            base.OnLoad(e);

            try {
                RevUpManager = RevUpManagerOptional.NewRevUpManager(m_project);

                await  BindUIAsync(RevUpManager);
            } catch (Exception ex) {
                FormMessage.ShowError(ex);

                Close();
            }
        }

        #endregion //Handlers
    }
}
