/*
 * Hosts a docked list control that fills the form, binds it asynchronously once the form is first
 * shown, and takes its help keyword from that control.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentClassList : FormDockBase
    {
        public FormDocumentClassList()
        {
            InitializeComponent();
            ctlDocumentClassList.grid.DisableMultiSelect();
            ctlDocumentClassList.grid.MultiSelect = true;
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BeforeLoading();
            // The binding is awaited between BeforeLoading and AfterLoading, so the control's
            // OnShown runs only after its data is bound.
            await ctlDocumentClassList.BindUIAsync();
            this.AfterLoading();
            ctlDocumentClassList.OnShown();
        }

        public override string HelpKeyword => ctlDocumentClassList.HelpKeyword;

        protected override void SetIcon()
        {
            base.SetIcon(Resources.DocumentCollection16);
        }
    }
}
