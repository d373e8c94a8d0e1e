/*
 * A modal picker that lets the user choose one of eighteen drawing revision schemes, grouped six
 * per tab by delimiter: underscore, square brackets or round brackets. The constructor builds the
 * controls, then stores a DrawingRevisionConfiguration value in each scheme button's Tag. Every
 * scheme button's Click runs one shared handler, which copies that Tag into Selected, returns OK
 * and closes the form. The Cancel button bypasses that handler, so the caller tells a pick from a
 * dismissal by the dialog result alone.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    /// <summary>
    /// A form for selecting from a choice of drawing revision configurations.
    /// </summary>
    public class FormDrawingRevisionConfigurationSelect : Dravidor.Windows.Base.FormBase
    {

        #region Controls and starting code

        /// <summary>
        /// Explains that every example uses drawing number "100". Its MaximumSize width of 471 with
        /// a height of 0 lets AutoSize wrap the text to that width while growing downward.
        /// </summary>
        private System.Windows.Forms.LblLabel lblDescription;
        /// <summary>
        /// Docked Fill and added to the form before pnlTop and panel1. WinForms docks later-added
        /// controls first, so the top and bottom strips take their space and this panel gets what
        /// remains.
        /// </summary>
        private System.Windows.Forms.Panel pnlTabs;
        /// <summary>
        /// Holds one page per delimiter. SelectedIndex 0 opens it on the underscore page.
        /// </summary>
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabUnderscore;
        private System.Windows.Forms.TabPage tabSquareBrackets;
        private System.Windows.Forms.TabPage tabRoundBrackets;
        /// <summary>
        /// Strip docked to the top, 72 pixels high, that holds the description label.
        /// </summary>
        private System.Windows.Forms.Panel pnlTop;
        /// <summary>
        /// Strip docked to the bottom, 35 pixels high, that holds only the Cancel button.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Has DialogResult Cancel and is set as the form's CancelButton, so the Esc key closes the
        /// dialog the same way. It is not wired to OnButtonClicked, so Selected stays unchanged.
        /// </summary>
        private System.Windows.Forms.BtnButton btnCancel;
        /// <summary>
        /// On each tab the six scheme buttons stack at y = 11, 72, 133, 194, 255 and 316. That is a
        /// 61-pixel step: a 55-pixel button plus a 6-pixel gap, so 11 + 61 = 72.
        /// </summary>
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionNumeric0;
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionNumeric1;
        /// <summary>
        /// The Letter buttons reverse the Numeric pattern: approval revisions use numbers and
        /// construction revisions use letters, as in "100_1 → 100_2 .. 100_A → 100_B".
        /// </summary>
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionLetter1;
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionLetter0;
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionNumeric01;
        private System.Windows.Forms.BtnCommandLink btnUnderscoreConstructionNumeric00;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionLetter1;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionLetter0;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionNumeric01;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionNumeric00;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionNumeric1;
        private System.Windows.Forms.BtnCommandLink btnSquareBracketsConstructionNumeric0;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionLetter1;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionLetter0;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionNumeric01;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionNumeric00;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionNumeric1;
        private System.Windows.Forms.BtnCommandLink btnRoundBracketsConstructionNumeric0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public FormDrawingRevisionConfigurationSelect()
        {
            // This must run first, because it creates the buttons whose Tag is set below. Before
            // it, every button field is null.
            this.InitializeComponent();

            // Each Tag is paired with the button whose text shows the same scheme, e.g. "100_A →
            // 100_B .. 100_0 → 100_1". Changing a value here changes what that example picks. Keep
            // the 18 pairs matched across all three delimiter tabs.
            this.btnUnderscoreConstructionNumeric0.Tag = DrawingRevisionConfiguration.UnderscoreConstructionNumeric0;
            // Each enum member's suffix matches its button's starting construction number:
            // Numeric1 pairs with the text "100_1 → 100_2".
            this.btnUnderscoreConstructionNumeric1.Tag = DrawingRevisionConfiguration.UnderscoreConstructionNumeric1;
            this.btnUnderscoreConstructionNumeric00.Tag = DrawingRevisionConfiguration.UnderscoreConstructionNumeric00;
            this.btnUnderscoreConstructionNumeric01.Tag = DrawingRevisionConfiguration.UnderscoreConstructionNumeric01;
            // The Letter values go with buttons whose example starts with a number, such as "100_0
            // → 100_1 .. 100_A → 100_B".
            this.btnUnderscoreConstructionLetter0.Tag = DrawingRevisionConfiguration.UnderscoreConstructionLetter0;
            this.btnUnderscoreConstructionLetter1.Tag = DrawingRevisionConfiguration.UnderscoreConstructionLetter1;
            // The square-bracket block repeats the same six variants as the underscore block. Only
            // the delimiter in the enum name and in the button text changes.
            this.btnSquareBracketsConstructionNumeric0.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionNumeric0;
            this.btnSquareBracketsConstructionNumeric1.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionNumeric1;
            this.btnSquareBracketsConstructionNumeric00.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionNumeric00;
            this.btnSquareBracketsConstructionNumeric01.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionNumeric01;
            this.btnSquareBracketsConstructionLetter0.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionLetter0;
            this.btnSquareBracketsConstructionLetter1.Tag = DrawingRevisionConfiguration.SquareBracketsConstructionLetter1;
            // The round-bracket page adds its buttons in a different order from the other two
            // pages. Tags are bound by field, not by position, so that order does not affect which
            // value a button returns.
            this.btnRoundBracketsConstructionNumeric0.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionNumeric0;
            this.btnRoundBracketsConstructionNumeric1.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionNumeric1;
            this.btnRoundBracketsConstructionNumeric00.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionNumeric00;
            this.btnRoundBracketsConstructionNumeric01.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionNumeric01;
            this.btnRoundBracketsConstructionLetter0.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionLetter0;
            this.btnRoundBracketsConstructionLetter1.Tag = DrawingRevisionConfiguration.RoundBracketsConstructionLetter1;
        }

        /// <summary>
        /// Gets whether the form should use <see cref="Dravidor.Windows.Base.FormBase.FormTextSuffix"/>.
        /// </summary>
        public override bool UseFormTextSuffix
        {
            get
            {
                // The title bar shows only the form's own text, with no shared suffix.
                return false;
            }
        }

        /// <summary>
        /// Gets the selected option.
        /// </summary>
        public DrawingRevisionConfiguration Selected { get; private set; }

        /// <summary>
        /// On button clicked, get and save the selected option, and close the form.
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            // The Tag must hold a DrawingRevisionConfiguration. A button wired to this handler
            // without one set in the constructor makes the cast throw. Selected is assigned before
            // DialogResult so it is already set by the time ShowDialog returns.
            this.Selected = (DrawingRevisionConfiguration)((Button)sender).Tag;
            // OK tells the caller a scheme was picked. Cancel returns DialogResult.Cancel and
            // leaves Selected at its default value, so callers should read Selected only after OK.
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult already ends a modal dialog. Close also covers the case where
            // the form is shown modelessly.
            this.Close();
        }

        #endregion

        #region Generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from the finaliser
            // path.
            if (disposing)
            {
                // Guards against the case where no container was created for the form's
                // components.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form still gets its own cleanup
            // on the finaliser path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialises the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUnderscoreConstructionNumeric0 = new System.Windows.Forms.BtnCommandLink();
            this.btnUnderscoreConstructionNumeric1 = new System.Windows.Forms.BtnCommandLink();
            this.btnUnderscoreConstructionNumeric00 = new System.Windows.Forms.BtnCommandLink();
            this.btnUnderscoreConstructionNumeric01 = new System.Windows.Forms.BtnCommandLink();
            this.btnUnderscoreConstructionLetter0 = new System.Windows.Forms.BtnCommandLink();
            this.btnUnderscoreConstructionLetter1 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionLetter1 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionLetter0 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionNumeric01 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionNumeric00 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionNumeric1 = new System.Windows.Forms.BtnCommandLink();
            this.btnSquareBracketsConstructionNumeric0 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionLetter1 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionLetter0 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionNumeric01 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionNumeric00 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionNumeric1 = new System.Windows.Forms.BtnCommandLink();
            this.btnRoundBracketsConstructionNumeric0 = new System.Windows.Forms.BtnCommandLink();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabUnderscore = new System.Windows.Forms.TabPage();
            this.tabSquareBrackets = new System.Windows.Forms.TabPage();
            this.tabRoundBrackets = new System.Windows.Forms.TabPage();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.tabs.SuspendLayout();
            this.tabUnderscore.SuspendLayout();
            this.tabSquareBrackets.SuspendLayout();
            this.tabRoundBrackets.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // btnUnderscoreConstructionNumeric0
            //
            this.btnUnderscoreConstructionNumeric0.InstructionText = "For approval letters, for construction numbers starting at 0";
            this.btnUnderscoreConstructionNumeric0.IsLightweight = true;
            this.btnUnderscoreConstructionNumeric0.Location = new System.Drawing.Point(9, 11);
            this.btnUnderscoreConstructionNumeric0.Name = "btnUnderscoreConstructionNumeric0";
            this.btnUnderscoreConstructionNumeric0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionNumeric0.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionNumeric0.TabIndex = 0;
            this.btnUnderscoreConstructionNumeric0.Text = "100_A → 100_B .. 100_0 → 100_1";
            this.btnUnderscoreConstructionNumeric0.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionNumeric0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnUnderscoreConstructionNumeric1
            //
            this.btnUnderscoreConstructionNumeric1.InstructionText = "For approval letters, for construction numbers starting at 1";
            this.btnUnderscoreConstructionNumeric1.IsLightweight = true;
            this.btnUnderscoreConstructionNumeric1.Location = new System.Drawing.Point(9, 72);
            this.btnUnderscoreConstructionNumeric1.Name = "btnUnderscoreConstructionNumeric1";
            this.btnUnderscoreConstructionNumeric1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionNumeric1.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionNumeric1.TabIndex = 1;
            this.btnUnderscoreConstructionNumeric1.Text = "100_A → 100_B .. 100_1 → 100_2";
            this.btnUnderscoreConstructionNumeric1.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionNumeric1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnUnderscoreConstructionNumeric00
            //
            this.btnUnderscoreConstructionNumeric00.InstructionText = "For approval letters, for construction numbers starting at 00";
            this.btnUnderscoreConstructionNumeric00.IsLightweight = true;
            this.btnUnderscoreConstructionNumeric00.Location = new System.Drawing.Point(9, 133);
            this.btnUnderscoreConstructionNumeric00.Name = "btnUnderscoreConstructionNumeric00";
            this.btnUnderscoreConstructionNumeric00.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionNumeric00.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionNumeric00.TabIndex = 2;
            this.btnUnderscoreConstructionNumeric00.Text = "100_A → 100_B .. 100_00 → 100_01";
            this.btnUnderscoreConstructionNumeric00.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionNumeric00.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnUnderscoreConstructionNumeric01
            //
            this.btnUnderscoreConstructionNumeric01.InstructionText = "For approval letters, for construction numbers starting at 01";
            this.btnUnderscoreConstructionNumeric01.IsLightweight = true;
            this.btnUnderscoreConstructionNumeric01.Location = new System.Drawing.Point(9, 194);
            this.btnUnderscoreConstructionNumeric01.Name = "btnUnderscoreConstructionNumeric01";
            this.btnUnderscoreConstructionNumeric01.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionNumeric01.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionNumeric01.TabIndex = 3;
            this.btnUnderscoreConstructionNumeric01.Text = "100_A → 100_B .. 100_01 → 100_02";
            this.btnUnderscoreConstructionNumeric01.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionNumeric01.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnUnderscoreConstructionLetter0
            //
            this.btnUnderscoreConstructionLetter0.InstructionText = "For approval numbers starting at 0, for construction letters";
            this.btnUnderscoreConstructionLetter0.IsLightweight = true;
            this.btnUnderscoreConstructionLetter0.Location = new System.Drawing.Point(9, 255);
            this.btnUnderscoreConstructionLetter0.Name = "btnUnderscoreConstructionLetter0";
            this.btnUnderscoreConstructionLetter0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionLetter0.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionLetter0.TabIndex = 4;
            this.btnUnderscoreConstructionLetter0.Text = "100_0 → 100_1 .. 100_A → 100_B";
            this.btnUnderscoreConstructionLetter0.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionLetter0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnUnderscoreConstructionLetter1
            //
            this.btnUnderscoreConstructionLetter1.InstructionText = "For approval numbers starting at 1, for construction letters";
            this.btnUnderscoreConstructionLetter1.IsLightweight = true;
            this.btnUnderscoreConstructionLetter1.Location = new System.Drawing.Point(9, 316);
            this.btnUnderscoreConstructionLetter1.Name = "btnUnderscoreConstructionLetter1";
            this.btnUnderscoreConstructionLetter1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnUnderscoreConstructionLetter1.Size = new System.Drawing.Size(443, 55);
            this.btnUnderscoreConstructionLetter1.TabIndex = 5;
            this.btnUnderscoreConstructionLetter1.Text = "100_1 → 100_2 .. 100_A → 100_B";
            this.btnUnderscoreConstructionLetter1.UseVisualStyleBackColor = true;
            this.btnUnderscoreConstructionLetter1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionLetter1
            //
            this.btnSquareBracketsConstructionLetter1.InstructionText = "For approval numbers starting at 1, for construction letters";
            this.btnSquareBracketsConstructionLetter1.IsLightweight = true;
            this.btnSquareBracketsConstructionLetter1.Location = new System.Drawing.Point(9, 316);
            this.btnSquareBracketsConstructionLetter1.Name = "btnSquareBracketsConstructionLetter1";
            this.btnSquareBracketsConstructionLetter1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionLetter1.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionLetter1.TabIndex = 5;
            this.btnSquareBracketsConstructionLetter1.Text = "100[1] → 100[2] .. 100[A] → 100[B]";
            this.btnSquareBracketsConstructionLetter1.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionLetter1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionLetter0
            //
            this.btnSquareBracketsConstructionLetter0.InstructionText = "For approval numbers starting at 0, for construction letters";
            this.btnSquareBracketsConstructionLetter0.IsLightweight = true;
            this.btnSquareBracketsConstructionLetter0.Location = new System.Drawing.Point(9, 255);
            this.btnSquareBracketsConstructionLetter0.Name = "btnSquareBracketsConstructionLetter0";
            this.btnSquareBracketsConstructionLetter0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionLetter0.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionLetter0.TabIndex = 4;
            this.btnSquareBracketsConstructionLetter0.Text = "100[0] → 100[1] .. 100[A] → 100[B]";
            this.btnSquareBracketsConstructionLetter0.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionLetter0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionNumeric01
            //
            this.btnSquareBracketsConstructionNumeric01.InstructionText = "For approval letters, for construction numbers starting at 01";
            this.btnSquareBracketsConstructionNumeric01.IsLightweight = true;
            this.btnSquareBracketsConstructionNumeric01.Location = new System.Drawing.Point(9, 194);
            this.btnSquareBracketsConstructionNumeric01.Name = "btnSquareBracketsConstructionNumeric01";
            this.btnSquareBracketsConstructionNumeric01.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionNumeric01.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionNumeric01.TabIndex = 3;
            this.btnSquareBracketsConstructionNumeric01.Text = "100[A] → 100[B] .. 100[01] → 100[02]";
            this.btnSquareBracketsConstructionNumeric01.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionNumeric01.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionNumeric00
            //
            this.btnSquareBracketsConstructionNumeric00.InstructionText = "For approval letters, for construction numbers starting at 00";
            this.btnSquareBracketsConstructionNumeric00.IsLightweight = true;
            this.btnSquareBracketsConstructionNumeric00.Location = new System.Drawing.Point(9, 133);
            this.btnSquareBracketsConstructionNumeric00.Name = "btnSquareBracketsConstructionNumeric00";
            this.btnSquareBracketsConstructionNumeric00.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionNumeric00.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionNumeric00.TabIndex = 2;
            this.btnSquareBracketsConstructionNumeric00.Text = "100[A] → 100[B] .. 100[00] → 100[01]";
            this.btnSquareBracketsConstructionNumeric00.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionNumeric00.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionNumeric1
            //
            this.btnSquareBracketsConstructionNumeric1.InstructionText = "For approval letters, for construction numbers starting at 1";
            this.btnSquareBracketsConstructionNumeric1.IsLightweight = true;
            this.btnSquareBracketsConstructionNumeric1.Location = new System.Drawing.Point(9, 72);
            this.btnSquareBracketsConstructionNumeric1.Name = "btnSquareBracketsConstructionNumeric1";
            this.btnSquareBracketsConstructionNumeric1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionNumeric1.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionNumeric1.TabIndex = 1;
            this.btnSquareBracketsConstructionNumeric1.Text = "100[A] → 100[B] .. 100[1] → 100[2]";
            this.btnSquareBracketsConstructionNumeric1.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionNumeric1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnSquareBracketsConstructionNumeric0
            //
            this.btnSquareBracketsConstructionNumeric0.InstructionText = "For approval letters, for construction numbers starting at 0";
            this.btnSquareBracketsConstructionNumeric0.IsLightweight = true;
            this.btnSquareBracketsConstructionNumeric0.Location = new System.Drawing.Point(9, 11);
            this.btnSquareBracketsConstructionNumeric0.Name = "btnSquareBracketsConstructionNumeric0";
            this.btnSquareBracketsConstructionNumeric0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSquareBracketsConstructionNumeric0.Size = new System.Drawing.Size(443, 55);
            this.btnSquareBracketsConstructionNumeric0.TabIndex = 0;
            this.btnSquareBracketsConstructionNumeric0.Text = "100[A] → 100[B] .. 100[0] → 100[1]";
            this.btnSquareBracketsConstructionNumeric0.UseVisualStyleBackColor = true;
            this.btnSquareBracketsConstructionNumeric0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionLetter1
            //
            this.btnRoundBracketsConstructionLetter1.InstructionText = "For approval numbers starting at 1, for construction letters";
            this.btnRoundBracketsConstructionLetter1.IsLightweight = true;
            this.btnRoundBracketsConstructionLetter1.Location = new System.Drawing.Point(9, 316);
            this.btnRoundBracketsConstructionLetter1.Name = "btnRoundBracketsConstructionLetter1";
            this.btnRoundBracketsConstructionLetter1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionLetter1.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionLetter1.TabIndex = 5;
            this.btnRoundBracketsConstructionLetter1.Text = "100(1) → 100(2) .. 100(A) → 100(B)";
            this.btnRoundBracketsConstructionLetter1.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionLetter1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionLetter0
            //
            this.btnRoundBracketsConstructionLetter0.InstructionText = "For approval numbers starting at 0, for construction letters";
            this.btnRoundBracketsConstructionLetter0.IsLightweight = true;
            this.btnRoundBracketsConstructionLetter0.Location = new System.Drawing.Point(9, 255);
            this.btnRoundBracketsConstructionLetter0.Name = "btnRoundBracketsConstructionLetter0";
            this.btnRoundBracketsConstructionLetter0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionLetter0.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionLetter0.TabIndex = 4;
            this.btnRoundBracketsConstructionLetter0.Text = "100(0) → 100(1) .. 100(A) → 100(B)";
            this.btnRoundBracketsConstructionLetter0.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionLetter0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionNumeric01
            //
            this.btnRoundBracketsConstructionNumeric01.InstructionText = "For approval letters, for construction numbers starting at 01";
            this.btnRoundBracketsConstructionNumeric01.IsLightweight = true;
            this.btnRoundBracketsConstructionNumeric01.Location = new System.Drawing.Point(9, 194);
            this.btnRoundBracketsConstructionNumeric01.Name = "btnRoundBracketsConstructionNumeric01";
            this.btnRoundBracketsConstructionNumeric01.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionNumeric01.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionNumeric01.TabIndex = 3;
            this.btnRoundBracketsConstructionNumeric01.Text = "100(A) → 100(B) .. 100(01) → 100(02)";
            this.btnRoundBracketsConstructionNumeric01.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionNumeric01.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionNumeric00
            //
            this.btnRoundBracketsConstructionNumeric00.InstructionText = "For approval letters, for construction numbers starting at 00";
            this.btnRoundBracketsConstructionNumeric00.IsLightweight = true;
            this.btnRoundBracketsConstructionNumeric00.Location = new System.Drawing.Point(9, 133);
            this.btnRoundBracketsConstructionNumeric00.Name = "btnRoundBracketsConstructionNumeric00";
            this.btnRoundBracketsConstructionNumeric00.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionNumeric00.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionNumeric00.TabIndex = 2;
            this.btnRoundBracketsConstructionNumeric00.Text = "100(A) → 100(B) .. 100(00) → 100(01)";
            this.btnRoundBracketsConstructionNumeric00.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionNumeric00.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionNumeric1
            //
            this.btnRoundBracketsConstructionNumeric1.InstructionText = "For approval letters, for construction numbers starting at 1";
            this.btnRoundBracketsConstructionNumeric1.IsLightweight = true;
            this.btnRoundBracketsConstructionNumeric1.Location = new System.Drawing.Point(9, 72);
            this.btnRoundBracketsConstructionNumeric1.Name = "btnRoundBracketsConstructionNumeric1";
            this.btnRoundBracketsConstructionNumeric1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionNumeric1.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionNumeric1.TabIndex = 1;
            this.btnRoundBracketsConstructionNumeric1.Text = "100(A) → 100(B) .. 100(1) → 100(2)";
            this.btnRoundBracketsConstructionNumeric1.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionNumeric1.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // btnRoundBracketsConstructionNumeric0
            //
            this.btnRoundBracketsConstructionNumeric0.InstructionText = "For approval letters, for construction numbers starting at 0";
            this.btnRoundBracketsConstructionNumeric0.IsLightweight = true;
            this.btnRoundBracketsConstructionNumeric0.Location = new System.Drawing.Point(9, 11);
            this.btnRoundBracketsConstructionNumeric0.Name = "btnRoundBracketsConstructionNumeric0";
            this.btnRoundBracketsConstructionNumeric0.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnRoundBracketsConstructionNumeric0.Size = new System.Drawing.Size(443, 55);
            this.btnRoundBracketsConstructionNumeric0.TabIndex = 0;
            this.btnRoundBracketsConstructionNumeric0.Text = "100(A) → 100(B) .. 100(0) → 100(1)";
            this.btnRoundBracketsConstructionNumeric0.UseVisualStyleBackColor = true;
            this.btnRoundBracketsConstructionNumeric0.Click += new System.EventHandler(this.OnButtonClicked);
            //
            // tabs
            //
            this.tabs.Controls.Add(this.tabUnderscore);
            this.tabs.Controls.Add(this.tabSquareBrackets);
            this.tabs.Controls.Add(this.tabRoundBrackets);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(471, 409);
            this.tabs.TabIndex = 0;
            //
            // tabUnderscore
            //
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionNumeric0);
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionNumeric1);
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionNumeric00);
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionNumeric01);
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionLetter0);
            this.tabUnderscore.Controls.Add(this.btnUnderscoreConstructionLetter1);
            this.tabUnderscore.Location = new System.Drawing.Point(4, 24);
            this.tabUnderscore.Name = "tabUnderscore";
            this.tabUnderscore.Padding = new System.Windows.Forms.Padding(6, 8, 8, 7);
            this.tabUnderscore.Size = new System.Drawing.Size(463, 381);
            this.tabUnderscore.TabIndex = 0;
            this.tabUnderscore.Text = "Underscore delimiter";
            this.tabUnderscore.UseVisualStyleBackColor = true;
            //
            // tabSquareBrackets
            //
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionNumeric0);
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionNumeric1);
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionNumeric00);
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionNumeric01);
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionLetter0);
            this.tabSquareBrackets.Controls.Add(this.btnSquareBracketsConstructionLetter1);
            this.tabSquareBrackets.Location = new System.Drawing.Point(4, 24);
            this.tabSquareBrackets.Name = "tabSquareBrackets";
            this.tabSquareBrackets.Padding = new System.Windows.Forms.Padding(6, 8, 8, 7);
            this.tabSquareBrackets.Size = new System.Drawing.Size(463, 381);
            this.tabSquareBrackets.TabIndex = 1;
            this.tabSquareBrackets.Text = "Square brackets";
            this.tabSquareBrackets.UseVisualStyleBackColor = true;
            //
            // tabRoundBrackets
            //
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionNumeric0);
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionLetter1);
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionNumeric1);
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionLetter0);
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionNumeric00);
            this.tabRoundBrackets.Controls.Add(this.btnRoundBracketsConstructionNumeric01);
            this.tabRoundBrackets.Location = new System.Drawing.Point(4, 24);
            this.tabRoundBrackets.Name = "tabRoundBrackets";
            this.tabRoundBrackets.Padding = new System.Windows.Forms.Padding(6, 8, 8, 7);
            this.tabRoundBrackets.Size = new System.Drawing.Size(463, 381);
            this.tabRoundBrackets.TabIndex = 2;
            this.tabRoundBrackets.Text = "Round brackets";
            this.tabRoundBrackets.UseVisualStyleBackColor = true;
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.lblDescription);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(493, 72);
            this.pnlTop.TabIndex = 0;
            //
            // lblDescription
            //
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(9, 9);
            this.lblDescription.MaximumSize = new System.Drawing.Size(471, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(442, 30);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "The following examples use a drawing number of “100”, and show the first two for" +
    " approval revisions and the first two for construction revisions.\r\n";
            //
            // pnlTabs
            //
            this.pnlTabs.Controls.Add(this.tabs);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(0, 72);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(12, 0, 10, 5);
            this.pnlTabs.Size = new System.Drawing.Size(493, 414);
            this.pnlTabs.TabIndex = 1;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 486);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 35);
            this.panel1.TabIndex = 2;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(406, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // FormDrawingRevisionConfigurationSelect
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(493, 521);
            this.Controls.Add(this.pnlTabs);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDrawingRevisionConfigurationSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Drawing Revision Configuration";
            this.tabs.ResumeLayout(false);
            this.tabUnderscore.ResumeLayout(false);
            this.tabSquareBrackets.ResumeLayout(false);
            this.tabRoundBrackets.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTabs.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
