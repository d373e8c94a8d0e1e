using Csla;
using Csla.Windows;
using System;
using System.Windows.Forms;

using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class CtlDocumentRevisionCodeSchemeEdit : UserControlBase
  {
    #region Constructors

    public CtlDocumentRevisionCodeSchemeEdit()
    {
      InitializeComponent();
      // Each name-format control is given its label text and the shared errorProvider. This
      // happens after InitializeComponent has created the controls and before SetUpBindings binds
      // their txtValue. The errorProvider reads its errors from bindObject, the same source these
      // fields are bound to.
      ctlFileNameFormat.SetUp(DocumentRevisionCodeScheme.FileNameFormatProperty.FriendlyName, this.errorProvider);
      ctlPdfNameFormat.SetUp(DocumentRevisionCodeScheme.PdfNameFormatProperty.FriendlyName, this.errorProvider);
      SetUpBindings();
      // The designer gives every skip-letter button an upper-case caption. This call makes the
      // captions match the current radio state before any scheme is bound. After that, the
      // CheckedChanged handler keeps them in step whenever binding or the user changes the case.
      SetSkipLetterCase();
    }

    /// <summary>
    /// Each control is bound to one property of the scheme through bindObject. The radio groups map
    /// one property per choice, so the business object decides which one is checked.
    /// </summary>
    private void SetUpBindings()
    {
      this.ctlFileNameFormat.txtValue.Bind(bindObject, DocumentRevisionCodeScheme.FileNameFormatProperty);
      this.ctlPdfNameFormat.txtValue.Bind(bindObject, DocumentRevisionCodeScheme.PdfNameFormatProperty);

      this.cboRevisionCodePrefix.Bind(bindObject, DocumentRevisionCodeScheme.RevisionCodePrefixProperty);
      this.cboRevisionCodeSuffix.Bind(bindObject, DocumentRevisionCodeScheme.RevisionCodeSuffixProperty);

      this.ctlIsTitleSpaceDontReplace.Bind(bindObject, DocumentRevisionCodeScheme.IsTitleSpaceDontReplaceProperty);
      this.ctlIsTitleSpaceReplaceWithHyphen.Bind(bindObject, DocumentRevisionCodeScheme.IsTitleSpaceReplaceWithHyphenProperty);
      this.ctlIsTitleSpaceReplaceWithUnderscore.Bind(bindObject, DocumentRevisionCodeScheme.IsTitleSpaceReplaceWithUnderscoreProperty);

      this.ctlIsMajorDotMinorNumber.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorDotMinorNumberProperty);
      this.ctlIsInteger.Bind(bindObject, DocumentRevisionCodeScheme.IsIntegerProperty);
      this.ctlIsLetter.Bind(bindObject, DocumentRevisionCodeScheme.IsLetterProperty);
      this.ctlIsNumberLetter.Bind(bindObject, DocumentRevisionCodeScheme.IsNumberLetterProperty);
      this.ctlIsLetterNumber.Bind(bindObject, DocumentRevisionCodeScheme.IsLetterNumberProperty);

      // The start-at and min-digits panels for the major number share HasMajorNumberProperty, so
      // the scheme turns both on or off together. The minor panels below work the same way with
      // HasMinorNumberProperty.
      this.pnlMajorStartAt.BindEnabled(bindObject, DocumentRevisionCodeScheme.HasMajorNumberProperty);
      this.ctlIsMajorStartAt0.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorStartAt0Property);
      this.ctlIsMajorStartAt1.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorStartAt1Property);

      this.pnlMajorMinDigits.BindEnabled(bindObject, DocumentRevisionCodeScheme.HasMajorNumberProperty);
      this.ctlIsMajorMinDigits1.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorMinDigits1Property);
      this.ctlIsMajorMinDigits2.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorMinDigits2Property);
      this.ctlIsMajorMinDigits3.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorMinDigits3Property);
      this.ctlIsMajorMinDigits4.Bind(bindObject, DocumentRevisionCodeScheme.IsMajorMinDigits4Property);

      this.pnlMinorStartAt.BindEnabled(bindObject, DocumentRevisionCodeScheme.HasMinorNumberProperty);
      this.ctlIsMinorStartAt0.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorStartAt0Property);
      this.ctlIsMinorStartAt1.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorStartAt1Property);

      this.pnlMinorMinDigits.BindEnabled(bindObject, DocumentRevisionCodeScheme.HasMinorNumberProperty);
      this.ctlIsMinorMinDigits1.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorMinDigits1Property);
      this.ctlIsMinorMinDigits2.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorMinDigits2Property);
      this.ctlIsMinorMinDigits3.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorMinDigits3Property);
      this.ctlIsMinorMinDigits4.Bind(bindObject, DocumentRevisionCodeScheme.IsMinorMinDigits4Property);

      // Only the panel's Enabled state follows CanEditDotSeparatorProperty. The checkbox still
      // shows UseDotSeparator while the panel is disabled.
      this.pnlUseDotSeparator.BindEnabled(bindObject, DocumentRevisionCodeScheme.CanEditDotSeparatorProperty);
      this.chkUseDotSeparator.Bind(bindObject, DocumentRevisionCodeScheme.UseDotSeparatorProperty);

      // The whole letter panel follows HasLetterProperty. That panel holds the case radios and
      // every skip-letter button.
      this.pnlLetterCase.BindEnabled(bindObject, DocumentRevisionCodeScheme.HasLetterProperty);
      this.ctlUseLowerCaseLetters.Bind(bindObject, DocumentRevisionCodeScheme.UseLowerCaseLettersProperty);
      this.ctlUseUpperCaseLetters.Bind(bindObject, DocumentRevisionCodeScheme.UseUpperCaseLettersProperty);

      // Only the checked state is bound here. The caption is changed separately by
      // SetSkipLetterCase, so the stored skip flags do not depend on the letter case shown.
      this.chkSkipLetterA.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterAProperty);
      this.chkSkipLetterB.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterBProperty);
      this.chkSkipLetterC.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterCProperty);
      this.chkSkipLetterD.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterDProperty);
      this.chkSkipLetterE.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterEProperty);
      this.chkSkipLetterF.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterFProperty);
      this.chkSkipLetterG.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterGProperty);
      this.chkSkipLetterH.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterHProperty);
      this.chkSkipLetterI.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterIProperty);
      this.chkSkipLetterJ.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterJProperty);
      this.chkSkipLetterK.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterKProperty);
      this.chkSkipLetterL.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterLProperty);
      this.chkSkipLetterM.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterMProperty);
      this.chkSkipLetterN.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterNProperty);
      this.chkSkipLetterO.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterOProperty);
      this.chkSkipLetterP.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterPProperty);
      this.chkSkipLetterQ.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterQProperty);
      this.chkSkipLetterR.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterRProperty);
      this.chkSkipLetterS.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterSProperty);
      this.chkSkipLetterT.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterTProperty);
      this.chkSkipLetterU.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterUProperty);
      this.chkSkipLetterV.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterVProperty);
      this.chkSkipLetterW.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterWProperty);
      this.chkSkipLetterX.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterXProperty);
      this.chkSkipLetterY.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterYProperty);
      this.chkSkipLetterZ.Bind(bindObject, DocumentRevisionCodeScheme.SkipLetterZProperty);
    }

    #endregion

    #region Public

    /// <summary>
    /// These properties expose the copy buttons inside the two name-format controls. Callers can
    /// then reach them as they reach the other public btnCopy fields on this control.
    /// </summary>
    public System.Windows.Forms.BtnLightweight btnCopyFileNameFormat { get { return ctlFileNameFormat.btnCopy; } }
    public System.Windows.Forms.BtnLightweight btnCopyPdfNameFormat { get { return ctlPdfNameFormat.btnCopy; } }

    /// <summary>
    /// A null instance puts the type back as the data source rather than clearing it. The bindings
    /// and the errorProvider keep their property schema but show no values.
    /// </summary>
    public void BindUI(DocumentRevisionCodeScheme instance)
    {
      if (instance == null)
        bindObject.DataSource = typeof(DocumentRevisionCodeScheme);
      else
        bindObject.DataSource = instance;
    }

    #endregion

    #region Private

    /// <summary>
    /// The designer wires both ctlUseLowerCaseLetters and ctlUseUpperCaseLetters to this handler. A
    /// case change from either side therefore refreshes the captions.
    /// </summary>
    private void OnLetterCaseCheckedChanged(object sender, EventArgs e)
    {
      SetSkipLetterCase();
    }

    private void SetSkipLetterCase()
    {
      // Both case radios share this path, so one switch runs it twice: once for the radio losing
      // its check and once for the radio gaining it. ToLower and ToUpper give the same result when
      // run again, so the second run changes nothing. Only the lower-case radio is tested, so any
      // state other than lower case checked shows capitals.
      if (ctlUseLowerCaseLetters.Checked)
      {
        chkSkipLetterA.Text = chkSkipLetterA.Text.ToLower();
        chkSkipLetterB.Text = chkSkipLetterB.Text.ToLower();
        chkSkipLetterC.Text = chkSkipLetterC.Text.ToLower();
        chkSkipLetterD.Text = chkSkipLetterD.Text.ToLower();
        chkSkipLetterE.Text = chkSkipLetterE.Text.ToLower();
        chkSkipLetterF.Text = chkSkipLetterF.Text.ToLower();
        chkSkipLetterG.Text = chkSkipLetterG.Text.ToLower();
        chkSkipLetterH.Text = chkSkipLetterH.Text.ToLower();
        chkSkipLetterI.Text = chkSkipLetterI.Text.ToLower();
        chkSkipLetterJ.Text = chkSkipLetterJ.Text.ToLower();
        chkSkipLetterK.Text = chkSkipLetterK.Text.ToLower();
        chkSkipLetterL.Text = chkSkipLetterL.Text.ToLower();
        chkSkipLetterM.Text = chkSkipLetterM.Text.ToLower();
        chkSkipLetterN.Text = chkSkipLetterN.Text.ToLower();
        chkSkipLetterO.Text = chkSkipLetterO.Text.ToLower();
        chkSkipLetterP.Text = chkSkipLetterP.Text.ToLower();
        chkSkipLetterQ.Text = chkSkipLetterQ.Text.ToLower();
        chkSkipLetterR.Text = chkSkipLetterR.Text.ToLower();
        chkSkipLetterS.Text = chkSkipLetterS.Text.ToLower();
        chkSkipLetterT.Text = chkSkipLetterT.Text.ToLower();
        chkSkipLetterU.Text = chkSkipLetterU.Text.ToLower();
        chkSkipLetterV.Text = chkSkipLetterV.Text.ToLower();
        chkSkipLetterW.Text = chkSkipLetterW.Text.ToLower();
        chkSkipLetterX.Text = chkSkipLetterX.Text.ToLower();
        chkSkipLetterY.Text = chkSkipLetterY.Text.ToLower();
        chkSkipLetterZ.Text = chkSkipLetterZ.Text.ToLower();
      }
      else
      {
        chkSkipLetterA.Text = chkSkipLetterA.Text.ToUpper();
        chkSkipLetterB.Text = chkSkipLetterB.Text.ToUpper();
        chkSkipLetterC.Text = chkSkipLetterC.Text.ToUpper();
        chkSkipLetterD.Text = chkSkipLetterD.Text.ToUpper();
        chkSkipLetterE.Text = chkSkipLetterE.Text.ToUpper();
        chkSkipLetterF.Text = chkSkipLetterF.Text.ToUpper();
        chkSkipLetterG.Text = chkSkipLetterG.Text.ToUpper();
        chkSkipLetterH.Text = chkSkipLetterH.Text.ToUpper();
        chkSkipLetterI.Text = chkSkipLetterI.Text.ToUpper();
        chkSkipLetterJ.Text = chkSkipLetterJ.Text.ToUpper();
        chkSkipLetterK.Text = chkSkipLetterK.Text.ToUpper();
        chkSkipLetterL.Text = chkSkipLetterL.Text.ToUpper();
        chkSkipLetterM.Text = chkSkipLetterM.Text.ToUpper();
        chkSkipLetterN.Text = chkSkipLetterN.Text.ToUpper();
        chkSkipLetterO.Text = chkSkipLetterO.Text.ToUpper();
        chkSkipLetterP.Text = chkSkipLetterP.Text.ToUpper();
        chkSkipLetterQ.Text = chkSkipLetterQ.Text.ToUpper();
        chkSkipLetterR.Text = chkSkipLetterR.Text.ToUpper();
        chkSkipLetterS.Text = chkSkipLetterS.Text.ToUpper();
        chkSkipLetterT.Text = chkSkipLetterT.Text.ToUpper();
        chkSkipLetterU.Text = chkSkipLetterU.Text.ToUpper();
        chkSkipLetterV.Text = chkSkipLetterV.Text.ToUpper();
        chkSkipLetterW.Text = chkSkipLetterW.Text.ToUpper();
        chkSkipLetterX.Text = chkSkipLetterX.Text.ToUpper();
        chkSkipLetterY.Text = chkSkipLetterY.Text.ToUpper();
        chkSkipLetterZ.Text = chkSkipLetterZ.Text.ToUpper();
      }
    }

    #endregion
  }
}
