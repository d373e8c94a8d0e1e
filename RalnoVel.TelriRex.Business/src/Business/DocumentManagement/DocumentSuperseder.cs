#region Using directives

using Csla;
using Dravidor.Business;
using RalnoVel.TelriRex.DalEf;

#endregion

namespace RalnoVel.TelriRex.Business.DocumentManagement
  {
  public static class DocumentSuperseder
    {
    /// <summary>
    /// Copies the revision's file into the collection's superseded folder, then moves its PDF
    /// there. The copy happens before the move, so a failed copy leaves the PDF where it was.
    /// </summary>
    public static void SupersedeFiles(RalnoVel.TelriRex.DocumentManagement.Document document, RalnoVel.TelriRex.DocumentManagement.DocumentRevision oldRevision, bool updateRevisionRecord = true)
      {
      DocumentCollection documentCollection = DocumentCollection.GetDocumentCollection(document.DocumentCollectionId);

      var supersededFolder = documentCollection.SupersededFolder;
      var sourcePath = oldRevision.FilePath;
      var sourcePathFolder = System.IO.Path.GetDirectoryName(sourcePath);
      // A relative superseded folder is resolved against the folder of the revision's file.
      if (documentCollection.SupersededFolderType == Dravidor.Cooperative.Business.FolderTypeAR.Relative)
        supersededFolder = System.IO.Path.Combine(sourcePathFolder, supersededFolder);

      // The DocumentRevision.Id is unique, so lets embed it in the filename itself,
      // thus rendering it unique...
      var sourceExt = System.IO.Path.GetExtension(sourcePath);
      var supersededFileName = System.IO.Path.GetFileNameWithoutExtension(sourcePath) + "{" + oldRevision.Id + "}" + sourceExt;
      var supersededFilePath = System.IO.Path.Combine(supersededFolder, supersededFileName);

      // Get the document superseded, so that editing us stopped...
      System.IO.Directory.CreateDirectory(supersededFolder);
      // The copy overwrites an existing file; the source file is left where it is.
      System.IO.File.Copy(sourcePath, supersededFilePath, true);

      // Update revision record with new file location
      if (updateRevisionRecord)
        oldRevision.FileName = supersededFilePath;

      // Well... we should still check whether the PDF version of that revision actually exists...
      var sourcePdfPath = document.MakePdfFilePath(sourcePathFolder, oldRevision.Code);
      // The PDF path is built from the revision code, so a PDF produced under a different name is
      // left behind.
      if (System.IO.File.Exists(sourcePdfPath))
        {
        // The DocumentRevision.Id is unique, so lets embed it in the filename itself,
        // thus rendering it unique...
        var sourcePdfFileName = System.IO.Path.GetFileNameWithoutExtension(sourcePdfPath) + "{" + oldRevision.Id + "}.pdf";
        var supersededPdfPath = System.IO.Path.Combine(supersededFolder, sourcePdfFileName);

        // Our PDF might already exist due to a race condition -- this is because it was created
        // after PDF creation electively or on demand
        if (System.IO.File.Exists(supersededPdfPath))
          System.IO.File.Delete(supersededPdfPath);
        // File.Move fails if the target exists, so any earlier copy is deleted first.
        System.IO.File.Move(sourcePdfPath, supersededPdfPath);
        }
      }
    }
  }
