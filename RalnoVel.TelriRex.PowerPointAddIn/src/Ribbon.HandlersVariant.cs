/*
 * Ribbon click handlers that find the active presentation and pass it, with the PowerPoint
 * document application, to filing, renumbering, template, field and PDF helpers. The PDF-on-save
 * and PDF-on-close choices are kept as custom bool properties on the presentation. The checkbox
 * handlers write those properties, and RefreshPdfOptions reads them back on open and on window
 * activation, so the checkboxes follow whichever presentation is active. Several handlers catch
 * exceptions and show them in an error dialog.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Dravidor.Office;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.PowerPointAddIn
{
 public partial class Ribbon
 {
  #region Public Methods

  /// <summary>
  ///   Returns presentation if there is at least one presentation open.
  /// </summary>
  /// <returns>Active presentation.</returns>
  public static Presentation GetActivePresentation()
   {
   // Any exception from the Office application is dumped and not rethrown, so callers only ever
   // see a presentation or null.
   try
    {
    var application = Globals.ThisAddIn.Application;
    // ActivePresentation is read only when at least one presentation is open; with none open the
    // method returns null.
    if ( application.Presentations.Count > 0 )
     return application.ActivePresentation;
    }
   catch ( Exception exception )
    {
    exception.Dump();
    }
   return null;
   }

  #endregion
  #region Event Handlers

  private void OnAfterPresentationOpen( Presentation presentation )
   {
   // Each newly opened presentation resets both PDF checkboxes from its own stored properties.
   RefreshPdfOptions( presentation );
   }

  private void OnWindowActivate( Presentation presentation , DocumentWindow window )
   {
   RefreshPdfOptions( presentation );
   }

  private void FileDocument( object sender , RibbonControlEventArgs e )
   {
   // The presentation is passed on as returned, so it may be null when no presentation is open.
   WindowsUI.OfficeDocumentFiler.FileNewDocumentAsync( Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( ) , GetActivePresentation( ) );
   }

  private void FileRevision( object sender , RibbonControlEventArgs e )
   {
   WindowsUI.OfficeDocumentFiler.FileNewRevision( Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( ) , GetActivePresentation( ) );
   }

  private void RevUp( object sender , RibbonControlEventArgs e )
   {
   WindowsUI.OfficeDocumentFiler.RevUp( Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( ) , GetActivePresentation( ) );
   }

  private void Edit( object sender , RibbonControlEventArgs e )
   {
   WindowsUI.OfficeDocumentFiler.EditDocumentDetails( Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( ) , GetActivePresentation( ) );
   }

  private void Renumber( object sender , RibbonControlEventArgs e )
   {
   try
    {
    var presentation = GetActivePresentation( );
    if ( presentation == null )
     return;
    var application = Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( );
    if ( application == null )
     return;
    // Renumbering needs a document id stored in the presentation's custom property. A presentation
    // with no id, or whose record is not found, is skipped without any message.
    var documentId = presentation.GetCustomGuidProperty( "CT_DocumentId" );
    if ( !documentId.HasValue )
     return;
    if ( !DocumentManagement.Document.Exists( documentId.Value ) )
     return;
    WindowsUI.OfficeDocumentRenumberer.Renumber( application , presentation , documentId.Value );
    }
   catch ( Exception exception )
    {
    FormMessage.ShowError( exception );
    }
   }

  private void SavePdf( object sender , RibbonControlEventArgs e )
   {
   WindowsUI.OfficeDocumentFiler.SavePdf( Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( ) , GetActivePresentation( ) );
   }

  private void PdfOnSave( object sender , RibbonControlEventArgs e )
   {
   var presentation = GetActivePresentation( );
   if ( presentation == null )
    return;
   // The checkbox state is stored in the presentation itself, so it stays with the file and is
   // restored by RefreshPdfOptions.
   presentation.SetCustomBoolProperty( "CT_PdfOnSave" , chkPdfOnSave.Checked );
   }

  private void PdfOnClose( object sender , RibbonControlEventArgs e )
   {
   var presentation = GetActivePresentation( );
   if ( presentation == null )
    return;
   presentation.SetCustomBoolProperty( "CT_PdfOnClose" , chkPdfOnClose.Checked );
   }

  public void RefreshPdfOptions( Presentation presentation = null )
   {
   if ( presentation == null )
    {
    try
     {
     presentation = GetActivePresentation( );
     }
    catch ( Exception exception )
     {
     exception.Dump( );
     return;
     }
    }
   var onSave = presentation.GetCustomBoolProperty( "CT_PdfOnSave" );
   // A missing property counts as unchecked. For example, a presentation without CT_PdfOnSave
   // gives HasValue false, so the box is cleared.
   chkPdfOnSave.Checked = onSave.HasValue && ( bool ) onSave;
   var onClose = presentation.GetCustomBoolProperty( "CT_PdfOnClose" );
   chkPdfOnClose.Checked = onClose.HasValue && ( bool ) onClose;
   }

  private void NewDocumentFromTemplate( object sender , RibbonControlEventArgs e )
   {
   // An operator login is required first; if it returns false, nothing else happens.
   if ( !WindowsUI.OperatorHelper.LogIn( true ) )
    return;
   var form = new WindowsUI.FormDocumentTemplateSelect( ( int ) Business.ApplicationType.PowerPoint );
   if ( form.ShowDialog( ) != DialogResult.OK )
    return;
   var template = form.Selected;
   if ( template == null )
    return;
   // Only the template's file path is used here; no presentation object is created in this method.
   ProcessHelper.TryStart( template.FilePath );
   }

  private void SaveAsTemplate( object sender , RibbonControlEventArgs e )
   {
   if ( !WindowsUI.OperatorHelper.LogIn( true ) )
    return;
   var form = new WindowsUI.FormDocumentTemplateEdit( Business.ApplicationType.PowerPoint );
   if ( form.ShowDialog( ) != DialogResult.OK )
    return;
   var documentTemplate = form.DocumentTemplate;
   try
    {
    var presentation = GetActivePresentation( );
    if ( presentation == null )
     return;
    // Field properties are cleared before saving, so the template holds none of this
    // presentation's values.
    Office.OfficeField.ClearAllPresentationProperties( presentation );
    // After SaveAs, the open presentation refers to the new template file and no longer to its
    // previous path.
    presentation.SaveAs( documentTemplate.FilePath , PpSaveAsFileType.ppSaveAsOpenXMLTemplate );
    }
   catch ( Exception exception )
    {
    FormMessage.ShowError( exception );
    }
   }

  private void InsertField( object sender , RibbonControlEventArgs e )
   {
   try
    {
    var presentation = GetActivePresentation( );
    var application = Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( );
    var window = presentation.Application.ActiveWindow;
    var selection = window.Selection;
    // Fields are inserted only when text is selected; any other selection type returns without
    // action.
    if ( selection.Type != PpSelectionType.ppSelectionText )
     return;
    var shapeRange = selection.ShapeRange;
    if ( shapeRange == null )
     return;
    DocumentManagement.DocumentFieldType type;
    string value;
    // Without a revision, the user picks only a field type and the field starts empty. With one,
    // the user picks a property of the filed document and its display value is inserted.
    var revision = application.GetDocumentRevision( presentation );
    if ( revision == null )
     {
     var form = new WindowsUI.FormDocumentFieldTypeSelect( );
     if ( form.ShowDialog( ) != DialogResult.OK )
      return;
     var selected = form.Selected;
     if ( selected == null )
      return;
     type = selected.Type;
     value = string.Empty;
     }
    else
     {
     var document = revision.Document;
     if ( !WindowsUI.OfficeDocumentFiler.CanUpdateFields( application , presentation , document ) )
      return;
     var form = new WindowsUI.FormDocumentPropertyValueSelect( document );
     if ( form.ShowDialog( ) != DialogResult.OK )
      return;
     var valueInfo = form.Selected;
     if ( valueInfo == null )
      return;
     type = valueInfo.Type;
     value = valueInfo.ValueDisplay;
     }
    foreach ( Shape shape in shapeRange )
     {
     // The shape name is what marks each selected shape as a field of this type, and its text is
     // replaced with the chosen value.
     shape.Name = type.GetFieldName( );
     shape.TextEffect.Text = value;
     }
    }
   catch ( Exception exception )
    {
    FormMessage.ShowError( exception );
    }
   }

  private void UpdateFields( object sender , RibbonControlEventArgs e )
   {
   try
    {
    var presentation = GetActivePresentation( );
    var application = Office.OfficeDocumentApplications.GetPowerPointDocumentApplication( );
    DocumentManagement.Document document = null;
    // An unfiled presentation leaves document null, and CanUpdateFields is still called with it
    // and decides whether to go on.
    var documentRevision = application.GetDocumentRevision( presentation );
    if ( documentRevision != null )
     document = documentRevision.Document;
    if ( !WindowsUI.OfficeDocumentFiler.CanUpdateFields( application , presentation , document ) )
     return;
    application.UpdateAllFields( presentation , document , documentRevision );
    }
   catch ( Exception exception )
    {
    FormMessage.ShowError( exception );
    }
   }

  private void ConnectToDatabase( object sender , RibbonControlEventArgs e )
   {
   // Opens the connection-string selection and connects to the chosen database; the two flags are
   // passed as given.
   WindowsUI.CtUIHelper.SelectConnectionStringAndConnectToDatabase( false , true );
   }

  #endregion
 }
}
