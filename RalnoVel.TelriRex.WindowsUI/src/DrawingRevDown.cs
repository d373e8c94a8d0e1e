/*
 * Rolls the chosen drawings of a job back one revision, then asks for each one whether to
 * supersede the pre-rollback files and roll back earlier superseded ones. The parameterless
 * overload takes the job from saved settings. The other loads the job, shows a selection dialog
 * and handles each ticked drawing in its own try block, so one failure is reported and the loop
 * moves on to the next.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
   public static class DrawingRevDown
   {
      public static void TryRevDown()
      {
         try
         {
            TryRevDown(CtSettings.Default.JobId);
         }
         catch (Exception ex) { FormMessage.ShowError(ex); }
      }
      public static void TryRevDown(Guid jobId)
      {
         Job job = null;
         // If the job can't be loaded, the error is shown and no dialog opens.
         try { job = Job.GetJob(jobId); }
         catch (Exception ex) { FormMessage.ShowError(ex); return; }

         FormDrawingsSelect form = new FormDrawingsSelect(job);

         if (form.ShowDialog() != DialogResult.OK)
            return;

         foreach (DrawingInfo drawingInfo in form.DrawingList)
         {
            if (!drawingInfo.Selected)
               continue;

            try
            {
               Drawing drawing = Drawing.GetDrawing(drawingInfo.Id);

               // A deep copy is taken before RevDown so the current revision's file names stay
               // available after drawing changes.
               Drawing preRevDownDrawing = ((BusinessBase<Drawing>)drawing).Clone();

               drawing.RevDown();
               drawing = drawing.Save();

               FormMessage form2 = new FormMessage();
               form2.Caption = "TelriRex";
               form2.InstructionText = StringsCtw.SupersedeAndRollbackInstruction;
               form2.MessageText = string.Format(StringsCtw.SupersedeAndRollbackMessage, drawingInfo.Number);
               form2.IsYesVisible = true;
               form2.IsNoVisible = true;
               form2.SetIconInformation();
               // No is the default button, so accepting the prompt keeps the files as they are.
               form2.SetAcceptButton(FormMessageStandardButton.No);

               if (form2.ShowDialog() != DialogResult.Yes)
               {
                  // if it wasn't a database file, we move the original files back
                  if (!drawing.HasModelId)
                  {
                     string dwgPath = preRevDownDrawing.DwgFileName;
                     string dwfPath = preRevDownDrawing.DwfFileName;
                     string pdfPath = preRevDownDrawing.PdfFileName;

                     // Each file moves from its pre-rollback name to the name RevDown gave;
                     // File.Move throws if the target already exists, and the catch below reports
                     // it.
                     if (File.Exists(dwgPath)) File.Move(dwgPath, drawing.DwgFileName);
                     if (File.Exists(dwfPath)) File.Move(dwfPath, drawing.DwfFileName);
                     if (File.Exists(pdfPath)) File.Move(pdfPath, drawing.PdfFileName);
                  }

                  continue;  // don't supercede/rollback
               }

               // otherwise, superscede this drawing, and rollback the prior superseded ones

               // because we may have matters open with these files open, 
               // we will not actually delete it until the user is ready, but don't offer to rollback
               preRevDownDrawing.SupersedeFileDwg(true);
               // Superseding uses the clone's paths, while the rollback calls below act on the
               // saved drawing.
               preRevDownDrawing.SupersedeDwf(true);
               preRevDownDrawing.SupersedePdf(true);

               drawing.RollbackDwg();
               drawing.RollbackDwf();
               drawing.RollbackPdf();
            }
            catch (Exception ex) { FormMessage.ShowError(ex); }
         }
      }
   }
}
