/*
 * Shows a dialog for giving an existing Drawing a new number, with the name format, current name
 * and resulting new name shown alongside. The constructor turns the current number inside the name
 * format into a <DrawingNo> placeholder, and OnLoad opens an edit on the drawing and binds it and
 * its NameFormat to the controls. Edits arrive through the number box, the name format control or
 * a chosen drawing to follow, and each change re-checks whether OK may be enabled. OK unbinds and
 * applies the edit, while Cancel unbinds and cancels it.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Csla;
using Csla.Core;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Windows.Base;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Summary description for FormDrawingReNumber.
	/// </summary>
	public class FormDrawingReNumber : FormBaseDialog
	{
		private Drawing m_drawing;
		private ErrorWarningInformationProvider ewiProvider;
		private BindingSource bindDrawing;
        private TxtTextBox txtNumber;
        private RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat ctlNameFormat;
        private TxtTextBox txtCurrentName;
        private TxtTextBox txtNewName;
        private BtnLightweight btnSelectDrawingToFollow;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

		#region Constructor / Dispose

		/// <summary>
		/// Constructor
		/// </summary>
        protected FormDrawingReNumber() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Constructor    
		/// </summary>
		/// <param name="drawing">The Drawing to re-number</param>
		public FormDrawingReNumber(Drawing drawing) : this()
		{
			// Every occurrence of the number text is replaced, so the format "ABC-123-X" with
			// Number "123" becomes "ABC-<DrawingNo>-X". String.Replace throws if Number is null or
			// empty. The change is made before OnLoad calls BeginEdit, so CancelEdit does not undo
			// it.
			m_drawing = drawing;

			// replace the number element with a <DrawingNo> format element
			m_drawing.NameFormat.Value = m_drawing.NameFormat.Value.Replace(m_drawing.Number, "<DrawingNo>");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if( components != null )
                    components.Dispose();
			}
			base.Dispose( disposing );
        }

		#endregion

        #region Properties

        public override string HelpKeyword
        {
            get
            {
                return "re-number-drawing";
            }
        }

        /// <summary>
        /// Bind the the drawing name format ctl binding source
        /// with its property. (using this shortcut to simplify the
        /// event handling code)
        /// </summary>
        private BindingSource bindNameFormat
        {
            get
            {
                return this.ctlNameFormat.bindDrawingNameFormat;
            }
        }


        #endregion

        #region Event Handling

        /// <summary>
		///	OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

            // This is filled once, before any edit, so it keeps the old name while txtNewName
            // follows the bound CurrentName.
            this.txtCurrentName.Text = m_drawing.CurrentName;

			// BeginEdit comes before binding, so every change made through the controls belongs to
			// the edit level that OKAsync applies or CancelAsync rolls back.
			m_drawing.BeginEdit();
            this.bindDrawing.DataSource = m_drawing;
            // The name format control has its own binding source, reached through bindNameFormat,
            // so the child object is bound separately from the drawing.
            this.bindNameFormat.DataSource = m_drawing.NameFormat;

            // InitializeComponent already wires bindDrawing to the same handler. This line makes
            // name format edits also refresh the OK state.
            this.bindNameFormat.CurrentItemChanged += new EventHandler(OnCurrentItemChanged); 

		}

        /// <summary>
        /// Choose a drawing to follow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectDrawingToFollow(object sender, EventArgs e)
        {
            Job job;

            // get the job, show the error if it can't be retrieved
            try
            {
                // Reading Job may throw, so the error is shown and nothing is changed.
                job = m_drawing.Job;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return;
            }

            // instantiate the dialog
            FormDrawingSelect dlg = new FormDrawingSelect(job);

            // cancel if user cancels
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // return if no drawing selected
            if (dlg.DrawingInfo == null) return;

            // get next drawing number of specified drawing
            string number = dlg.GetNextNumber();

            // set the number property
            m_drawing.Number = number;

            // give the user this information if an error occured
            if (number == string.Empty)
                MessageBox.Show(
                    StringsCta.NextDrawingNumberError,
                    "TelriRex",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
        }

        #endregion

        #region Overrides

        /// <summary>
		/// OKAsync
		/// </summary>
        protected override Task OKAsync()
        {
            // List change events are switched off and both sources are unbound before ApplyEdit,
            // so the drawing is released from binding when its edit level closes. The child
            // NameFormat source is unbound first.
            bindNameFormat.RaiseListChangedEvents = false;
            bindDrawing.RaiseListChangedEvents = false;
            bindNameFormat.Unbind(true);
            bindDrawing.Unbind(true);

            this.m_drawing.ApplyEdit();

            return base.OKAsync();
        }

		/// <summary>
		/// Cancel Async
		/// </summary>
		/// <returns></returns>
        protected override Task CancelAsync()
        {
            // This mirrors OKAsync but unbinds with false and calls CancelEdit, so edits made
            // since OnLoad are discarded.
            bindNameFormat.RaiseListChangedEvents = false;
            bindDrawing.RaiseListChangedEvents = false;
            bindNameFormat.Unbind(false);
            bindDrawing.Unbind(false);

            this.m_drawing.CancelEdit();

            return base.CancelAsync();
        }

        /// <summary>
        /// Enable OK when the drawing can be saved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            // Runs for changes from either binding source. OK stays enabled only while the drawing
            // reports itself savable.
            OKEnabled = this.m_drawing.IsSavable;
        }

		#endregion

		#region Windows Form Design

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.LblLabel lblNewNumber;
            System.Windows.Forms.LblLabel lblCurrentName;
            System.Windows.Forms.LblLabel lblNewName;
            this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            this.bindDrawing = new System.Windows.Forms.BindingSource(this.components);
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.ctlNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat();
            this.txtNewName = new System.Windows.Forms.TxtTextBox();
            this.txtCurrentName = new System.Windows.Forms.TxtTextBox();
            this.btnSelectDrawingToFollow = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            lblNewNumber = new System.Windows.Forms.LblLabel();
            lblCurrentName = new System.Windows.Forms.LblLabel();
            lblNewName = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnSelectDrawingToFollow);
            this.pnlMain.Controls.Add(this.txtCurrentName);
            this.pnlMain.Controls.Add(this.txtNewName);
            this.pnlMain.Controls.Add(this.txtNumber);
            this.pnlMain.Controls.Add(this.ctlNameFormat);
            this.pnlMain.Controls.Add(lblNewNumber);
            this.pnlMain.Controls.Add(lblNewName);
            this.pnlMain.Controls.Add(lblCurrentName);
            this.pnlMain.Size = new System.Drawing.Size(624, 134);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 134);
            // 
            // lblNewNumber
            // 
            lblNewNumber.AutoSize = true;
            lblNewNumber.Location = new System.Drawing.Point(9, 15);
            lblNewNumber.Name = "lblNewNumber";
            lblNewNumber.Size = new System.Drawing.Size(79, 15);
            lblNewNumber.TabIndex = 0;
            lblNewNumber.Text = "New number:";
            // 
            // lblCurrentName
            // 
            lblCurrentName.AutoSize = true;
            lblCurrentName.Location = new System.Drawing.Point(9, 73);
            lblCurrentName.Name = "lblCurrentName";
            lblCurrentName.Size = new System.Drawing.Size(83, 15);
            lblCurrentName.TabIndex = 3;
            lblCurrentName.Text = "Current name:";
            // 
            // lblNewName
            // 
            lblNewName.AutoSize = true;
            lblNewName.Location = new System.Drawing.Point(9, 102);
            lblNewName.Name = "lblNewName";
            lblNewName.Size = new System.Drawing.Size(67, 15);
            lblNewName.TabIndex = 5;
            lblNewName.Text = "New name:";
            // 
            // ewiProvider
            // 
            this.ewiProvider.ContainerControl = this;
            this.ewiProvider.DataSource = this.bindDrawing;
            // 
            // bindDrawing
            // 
            this.bindDrawing.DataSource = typeof(RalnoVel.TelriRex.Business.Drawing);
            this.bindDrawing.CurrentItemChanged += new System.EventHandler(this.OnCurrentItemChanged);
            // 
            // txtNumber
            // 
            this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "Number", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtNumber.Location = new System.Drawing.Point(153, 12);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNumber.MaxLength = 50;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(400, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // ctlNameFormat
            // 
            this.ctlNameFormat.Location = new System.Drawing.Point(6, 41);
            this.ctlNameFormat.Name = "ctlNameFormat";
            this.ctlNameFormat.NameFormat = "";
            this.ctlNameFormat.Size = new System.Drawing.Size(618, 23);
            this.ctlNameFormat.TabIndex = 2;
            this.ctlNameFormat.TxtNameFormatLocationX = 147;
            // 
            // txtNewName
            // 
            this.txtNewName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "CurrentName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtNewName.Location = new System.Drawing.Point(153, 99);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.ReadOnly = true;
            this.txtNewName.Size = new System.Drawing.Size(400, 23);
            this.txtNewName.TabIndex = 6;
            // 
            // txtCurrentName
            // 
            this.txtCurrentName.Location = new System.Drawing.Point(153, 70);
            this.txtCurrentName.Name = "txtCurrentName";
            this.txtCurrentName.ReadOnly = true;
            this.txtCurrentName.Size = new System.Drawing.Size(400, 23);
            this.txtCurrentName.TabIndex = 4;
            // 
            // btnSelectDrawingToFollow
            // 
            this.btnSelectDrawingToFollow.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Number16;
            this.btnSelectDrawingToFollow.IsLightweight = true;
            this.btnSelectDrawingToFollow.Location = new System.Drawing.Point(553, 12);
            this.btnSelectDrawingToFollow.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSelectDrawingToFollow.Name = "btnSelectDrawingToFollow";
            this.btnSelectDrawingToFollow.Size = new System.Drawing.Size(23, 23);
            this.btnSelectDrawingToFollow.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSelectDrawingToFollow, "Select an existing drawing number to follow");
            this.btnSelectDrawingToFollow.Click += new System.EventHandler(this.SelectDrawingToFollow);
            // 
            // FormDrawingReNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(624, 169);
            this.MinimumSize = new System.Drawing.Size(640, 208);
            this.Name = "FormDrawingReNumber";
            this.Text = "Re-number Drawing";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawing)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
