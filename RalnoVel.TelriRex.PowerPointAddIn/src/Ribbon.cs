/*
 * Handles the ribbon's clicks for PowerPoint and passes the active presentation to the filing,
 * renumbering, PDF, template and field helpers. GetActivePresentation is the shared entry point
 * and returns null when nothing can be resolved. Ribbon_Load keeps the ribbon in the static
 * Current and subscribes to presentation-open and window-activate events. Those events keep the
 * two PDF checkboxes in step with custom bool properties stored on each presentation, and clicking
 * a checkbox writes its state back to the presentation in front.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Office;
using Dravidor.Windows;

#endregion

namespace RalnoVel.TelriRex.PowerPointAddIn
{
   public partial class Ribbon
   {
      /// <summary>
      /// Stays null until Ribbon_Load has run; the private setter means only this class assigns it.
      /// </summary>
      public static IRibbonUI Current { get; private set; }

      #region Get Active Document

      /// <summary>
      /// Returns null when no presentation is open or when the application throws. The exception is
      /// passed to Dump rather than rethrown, so callers must check for null.
      /// </summary>
      public static Presentation GetActivePresentation()
      {
         try
         {
            var app = Globals.ThisAddIn.Application;

            // ActivePresentation is read only when at least one presentation is open.
            if (app.Presentations.Count > 0)
               return app.ActivePresentation;
         }
         catch (Exception ex)
         {
            ex.Dump();
         }

         return null;
      }

      /// <summary>
      /// Keeps the ribbon shown by PowerPoint and follows the presentation in front from then on.
      /// </summary>
      private void Ribbon_Load(object sender, RibbonUIEventArgs e)
      {
         Current = e.RibbonUI;
         var application = Globals.ThisAddIn.Application;
         // Both subscriptions call RefreshPdfOptions with the presentation the event names, so the
         // checkboxes show that presentation's settings.
         application.AfterPresentationOpen += OnAfterPresentationOpen;
         application.WindowActivate += OnWindowActivate;
      }

      private void OnAfterPresentationOpen(Presentation presentation)
      {
         RefreshPdfOptions(presentation);
      }

      private void OnWindowActivate(Presentation presentation, DocumentWindow window)
      {
         RefreshPdfOptions(presentation);
      }

      #endregion

      #region Document

      private void FileDocument(object sender, RibbonControlEventArgs e)
      {
         OfficeDocumentFiler.FileNewDocumentAsync(OfficeDocumentApplications.GetPowerPointDocumentApplication(),
            GetActivePresentation());
      }

      private void FileRevision(object sender, RibbonControlEventArgs e)
      {
         OfficeDocumentFiler.FileNewRevision(OfficeDocumentApplications.GetPowerPointDocumentApplication(),
            GetActivePresentation());
      }

      private void RevUp(object sender, RibbonControlEventArgs e)
      {
         OfficeDocumentFiler.RevUp(OfficeDocumentApplications.GetPowerPointDocumentApplication(),
            GetActivePresentation());
      }

      private void Edit(object sender, RibbonControlEventArgs e)
      {
         OfficeDocumentFiler.EditDocumentDetails(OfficeDocumentApplications.GetPowerPointDocumentApplication(),
            GetActivePresentation());
      }

      private void Renumber(object sender, RibbonControlEventArgs e)
      {
         // Each guard returns without any message: no presentation, no PowerPoint document
         // application, no "CT_DocumentId" Guid property, or no database record for that id. Only
         // exceptions reach FormMessage.
         try
         {
            var presentation = GetActivePresentation();

            if (presentation == null)
               return;

            var app = OfficeDocumentApplications.GetPowerPointDocumentApplication();

            if (app == null)
               return;

            // An empty HasValue here means the presentation carries no document id, so the
            // renumbering below never runs for it.
            var docId = presentation.GetCustomGuidProperty("CT_DocumentId");

            if (!docId.HasValue)
               return;

            if (!Document.Exists(docId.Value))
               return;

            OfficeDocumentRenumberer.Renumber(app, presentation, docId.Value);
         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
      }

      #endregion

      #region PDF

      private void SavePdf(object sender, RibbonControlEventArgs e)
      {
         OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetPowerPointDocumentApplication(),
            GetActivePresentation());
      }

      private void PdfOnSave(object sender, RibbonControlEventArgs e)
      {
         var presentation = GetActivePresentation();

         if (presentation == null)
            return;

         // The setting is stored on the presentation itself, so each open presentation keeps its
         // own value; RefreshPdfOptions reads it back when that presentation is activated.
         presentation.SetCustomBoolProperty("CT_PdfOnSave", chkPdfOnSave.Checked);
      }

      private void PdfOnClose(object sender, RibbonControlEventArgs e)
      {
         var presentation = GetActivePresentation();

         if (presentation == null)
            return;

         presentation.SetCustomBoolProperty("CT_PdfOnClose", chkPdfOnClose.Checked);
      }

      /// <summary>
      /// When called with no argument, it reads the active presentation instead of one supplied by
      /// an event.
      /// </summary>
      public void RefreshPdfOptions(Presentation presentation = null)
      {
         if (presentation == null)
         {
            try
            {
               presentation = GetActivePresentation();
            }
            catch (Exception ex)
            {
               ex.Dump();
               return;
            }
         }

         if (presentation == null)
            return;

         var pdfOnSave = presentation.GetCustomBoolProperty("CT_PdfOnSave");
         // A missing property counts as false. For example, a presentation that never had
         // "CT_PdfOnSave" set gives HasValue false, so the box is unchecked.
         chkPdfOnSave.Checked = pdfOnSave.HasValue && pdfOnSave.Value;

         var pdfOnClose = presentation.GetCustomBoolProperty("CT_PdfOnClose");
         chkPdfOnClose.Checked = pdfOnClose.HasValue && pdfOnClose.Value;
      }

      #endregion

      private void NewDocumentFromTemplate(object sender, RibbonControlEventArgs e)
      {
         // The user must log in first; if LogIn returns false, no template dialog is shown.
         if (!OperatorHelper.LogIn(true))
            return;

         // The dialog is given the PowerPoint application type cast to an int, so it is limited to
         // PowerPoint templates.
         var frmTpltSel = new FormDocumentTemplateSelect((int)ApplicationType.PowerPoint);

         if (frmTpltSel.ShowDialog() != DialogResult.OK)
            return;

         var template = frmTpltSel.Selected;

         if (template == null)
            return;

         // Nothing is copied or created here; only the template's stored file path is passed to
         // ProcessHelper.TryStart.
         ProcessHelper.TryStart(template.FilePath);
      }

      private void SaveAsTemplate(object sender, RibbonControlEventArgs e)
      {
         if (!OperatorHelper.LogIn(true))
            return;

         // On OK, the dialog's DocumentTemplate supplies the FilePath used as the save target
         // below.
         var frmTpltEdit = new FormDocumentTemplateEdit(ApplicationType.PowerPoint);

         if (frmTpltEdit.ShowDialog() != DialogResult.OK)
            return;

         var template = frmTpltEdit.DocumentTemplate;

         try
         {
            var presentation = GetActivePresentation();

            if (presentation != null)
            {
               // Properties are cleared before SaveAs, so the saved template file does not carry
               // this presentation's TelriRex properties. The open presentation then points at the
               // template file.
               OfficeField.ClearAllPresentationProperties(presentation);
               presentation.SaveAs(template.FilePath, PpSaveAsFileType.ppSaveAsOpenXMLTemplate);
            }
         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
      }

      private void InsertField(object sender, RibbonControlEventArgs e)
      {
         try
         {
            var presentation = GetActivePresentation();
            var app = OfficeDocumentApplications.GetPowerPointDocumentApplication();
            var window = presentation.Application.ActiveWindow;
            var selection = window.Selection;

            // Works only on a text selection; selecting slides or shapes without text does
            // nothing.
            if (selection.Type != PpSelectionType.ppSelectionText)
               return;

            var shpRange = selection.ShapeRange;

            if (shpRange == null)
               return;

            DocumentFieldType? type;
            string valueDisp;
            var rev = app.GetDocumentRevision(presentation);

            // With no revision record, the user picks only a field type and the shape text is left
            // empty. With a revision record, CanUpdateFields must pass first, and the chosen
            // property's display value becomes the text.
            if (rev == null)
            {
               var frmTypeSel = new FormDocumentFieldTypeSelect();

               if (frmTypeSel.ShowDialog() != DialogResult.OK)
                  return;

               var typeInfo = frmTypeSel.Selected;

               if (typeInfo == null)
                  return;

               type = typeInfo.Type;
               valueDisp = string.Empty;
            }
            else
            {
               var doc = rev.Document;

               if (!OfficeDocumentFiler.CanUpdateFields(app, presentation, doc))
                  return;

               var frmValSel = new FormDocumentPropertyValueSelect(doc);

               if (frmValSel.ShowDialog() != DialogResult.OK)
                  return;

               var typeValue = frmValSel.Selected;

               if (typeValue == null)
                  return;

               type = typeValue.Type;
               valueDisp = typeValue.ValueDisplay;
            }

            foreach (Shape shape in shpRange)
            {
               // The shape's name is set to the field name, which is how the field is marked.
               // Every shape in the selected range gets the same name and text.
               shape.Name = type.Value.GetFieldName();
               shape.TextEffect.Text = valueDisp;
            }
         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
      }

      private void UpdateFields(object sender, RibbonControlEventArgs e)
      {
         try
         {
            var presentation = GetActivePresentation();
            var app = OfficeDocumentApplications.GetPowerPointDocumentApplication();
            Document doc = null;
            // When there is no revision, doc stays null, and both CanUpdateFields and
            // UpdateAllFields receive that null.
            var rev = app.GetDocumentRevision(presentation);

            if (rev != null)
               doc = rev.Document;

            if (!OfficeDocumentFiler.CanUpdateFields(app, presentation, doc))
               return;

            app.UpdateAllFields(presentation, doc, rev);
         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
      }

      private void ConnectToDatabase(object sender, RibbonControlEventArgs e)
      {
         CtUIHelper.SelectConnectionStringAndConnectToDatabase(false, true);
      }
   }
}
