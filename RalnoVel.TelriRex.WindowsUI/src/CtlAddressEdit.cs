using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI;

/// <summary>
/// A control shows one address detail.
/// </summary>
public partial class CtlAddressEdit : UserControlBase
{
    #region Constructor
    /// <summary>
    /// Constructor.
    /// </summary>
    public CtlAddressEdit()
    {
        InitializeComponent();
        // Set the font only after InitializeComponent has created the controls, so the locality
        // button matches the 12pt combo boxes instead of its own 9pt font.
        ctlLocalitySelect.btnButton.Font = cboCountryCode.Font;
        SetUpBindings();
        // The country list is loaded after the bindings are set up, because it suspends those
        // bindings while it swaps the data source.
        LoadCountryList();
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Sets up data bindings for Edit UI.
    /// </summary>
    private void SetUpBindings()
    {
        // Page Edit
        cboDescription.Bind(bindAddress, CompanyAddress.DescriptionProperty);
        cboCountryCode.Bind(bindAddress, CompanyAddress.CountryCodeProperty);
        txtLine1.Bind(bindAddress, CompanyAddress.Line1Property);
        txtLine2.Bind(bindAddress, CompanyAddress.Line2Property);
        txtLine3.Bind(bindAddress, CompanyAddress.Line3Property);
        ctlLocalitySelect.BindDisplay(bindAddress, CompanyAddress.LocalityDisplayProperty);
        // The locality picker gets the same country code as the country combo box.
        ctlLocalitySelect.BindCountryCode(bindAddress, CompanyAddress.CountryCodeProperty);
        txtLocality.Bind(bindAddress, CompanyAddress.LocalityProperty);
        txtState.Bind(bindAddress, CompanyAddress.StateProperty);
        txtPostCode.Bind(bindAddress, CompanyAddress.PostCodeProperty);
    }

    /// <summary>
    /// Loads the country codes and names into domain lookup table.
    /// </summary>
    private void LoadCountryList()
    {
        // Skipped in the designer, which has no country data to load.
        if (!DesignMode)
            try
            {
                // Bind a clone rather than CountryList.Instance itself.
                cboCountryCode.SuspendBindingsAndSetDataSource(bindCountry, CountryList.Instance.Clone());
            }
            catch (Exception ex)
            {
                // On failure the country list stays empty, but the control still works.
                UIHelper.ShowLoadFailedMessage(StringsBiz.CountryList, ex);
            }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Binds an address to the control.
    /// </summary>
    /// <param name="address">An address.</param>
    public void BindUI(RalnoVel.TelriRex.Business.IAddress address)
    {
        // The error provider reads from bindAddress, so its markers follow the newly bound
        // address.
        bindAddress.DataSource = address;
    }

    /// <summary>
    /// Prepares the address types list.
    /// </summary>
    /// <param name="addressTypes">The string address types array.</param>
    public void SetAddressTypes(string[] addressTypes)
    {
        // A null array throws here.
        cboDescription.DataSource = addressTypes.Clone();
    }

    /// <summary>
    /// Sets focus to line 1.
    /// </summary>
    public void FocusLine1()
    {
        txtLine1.Focus();
    }
    #endregion
}
