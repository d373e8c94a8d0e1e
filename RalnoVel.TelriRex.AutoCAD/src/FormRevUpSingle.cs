/*
 * Rev-up dialog for one drawing, without the new-tag controls. OnLoad builds a RevUpManagerSingle
 * from the drawing and binds it, and the designer binds text boxes to its current, new and
 * alternative revision codes.
 */
using System;

using RalnoVel.TelriRex.Business;

using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD {
    public partial class FormRevUpSingle : FormRevUpBase {
        #region Properties
        public RevUpManagerSingle RevUpManager { get; private set; }

        #endregion

        private Drawing           m_drawing;

        #region Constructors

        protected FormRevUpSingle() {
            InitializeComponent();
        }


        public FormRevUpSingle(Drawing drawing) : this() {
            m_drawing          = drawing;
        }

        #endregion  //Constructors

        #region Handlers

        protected override async void OnLoad(EventArgs e) {
            // base.OnLoad raises Load before RevUpManager is set. Any failure in building or
            // binding shows the error and closes the form.
            base.OnLoad(e);

            try {
                RevUpManager = RevUpManagerSingle.NewRevUpManager(m_drawing);

                await BindUIAsync(RevUpManager);
            } catch (Exception ex) {
                FormMessage.ShowError(ex);

                Close();
            }
        }


        #endregion //Handlers
    }
}
