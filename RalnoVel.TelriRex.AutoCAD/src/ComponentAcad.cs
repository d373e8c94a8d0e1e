/*
 * Connects the TelriRex model of site datums and site points to AutoCAD entities. It creates the
 * document's model on demand, prompts the user to pick points or component entities, and maps each
 * entity's ComponentXData back to a model component. PickComponents builds the component-to-xdata
 * map that the single-pick, edit and redraw helpers consume. RefreshPosition pushes an entity's
 * xdata position into its component. The block helpers find a block definition in the drawing, the
 * project's standards folder or AutoCAD's file search, and UpdateClonedComponents rewrites the ids
 * stored on entities through an old-to-new id map.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using ProgressBar = Dravidor.AutoCAD.ProgressBar;
using Dravidor.Geometry;
using Dravidor.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace RalnoVel.TelriRex.AutoCAD
{
    public static class ComponentAcad
    {
    #region Methods

    /// <summary>
    /// Returns the loaded model, or creates a new one. The confirm dialog appears only when no
    /// model id is stored either, and Cancel gives null. A stored id with no loaded model skips the
    /// dialog. Both paths need a successful operator login, otherwise null.
    /// </summary>
    public static Model AutoCreateModel(bool showConfirmDialog = true)
    {
      TelriRexDocumentData documentData = TelriRexDocumentData.Current;

      if (documentData.Model == null)
      {
        if (documentData.ModelId.IsEmpty())
        {
          if (showConfirmDialog)
          {
            FormMessage form = new FormMessage();

            form.Caption = StringsCta.ModelCreateCaption;
            form.InstructionText = StringsCta.ModelCreateInstruction;
            form.MessageText = StringsCta.ModelCreateMessage;

            form.IsOKVisible = true;
            form.IsCancelVisible = true;

            form.SetAcceptButton(FormMessageStandardButton.Ok);
            form.SetButtonText(FormMessageStandardButton.Ok, $"{StringsCta.CreateModel}...");
            form.SetIconInformation();

            if (form.ShowDialog() != DialogResult.OK) return null;
          }
        }
        if (!WindowsUI.OperatorHelper.LogIn(false)) return null;

        return Manager.AddNewModel();
      }
      return documentData.Model;
    }
    
    /// <summary>
    /// Matches by component type as well as id, so an xdata record with the same id but a different
    /// type gives null.
    /// </summary>
    public static ComponentXData FindComponentXData(IComponent component)
    {
      ComponentXData xdata = FindComponentXData(component.Id);

      if (xdata != null && xdata.ComponentType == component.ComponentType) return xdata;

      return null;
    }

    public static ComponentXData FindComponentXData(Guid id)
    {
      // A fresh dictionary is loaded in full on every call, so each lookup pays for a complete
      // load.
      ComponentXDataDictionary dictionary = new ComponentXDataDictionary();
      
      dictionary.LoadAll();

      return dictionary.GetComponentXData(id);
    }

    /// <summary>
    /// Resolves the component from the model named in the xdata through ModelCache, not from the
    /// current document's model. Only SiteDatum and SitePoint are handled; any other type or a
    /// missing model gives null.
    /// </summary>
    public static IComponent GetComponent(ComponentXData xdata)
    {
      if (xdata == null) return null;

      Model model = ModelCache.GetModel(xdata.ModelId);
      
      if (model == null) return null;

      switch (xdata.ComponentType)
      {
        case ComponentType.SiteDatum:
          return model.SiteDatums.GetSiteDatum(xdata.Id);

        case ComponentType.SitePoint:
          return model.SitePoints.GetSitePoint(xdata.Id);
      }

      return null;
    }

    /// <summary>
    /// Pairs the component's current coordinates (old) with the entity's xdata coordinates (new)
    /// without changing either.
    /// </summary>
    public static ComponentChangeInfo NewChangeInfo(this IComponent component, ComponentXData xdata)
    {
      Coordinates3D oldCoords = component.Coordinates;
      Coordinates3D newCoords = xdata.Coordinates.AsCoordinates3D();

      ComponentChangeInfo changeInfo = new ComponentChangeInfo(oldCoords, newCoords);

      return changeInfo;
    }

    /// <summary>
    /// Returns null when there is no current model, the xdata lacks coordinates or an id, no
    /// component is found for a null argument, or the component does not implement
    /// IComponentEntityChanged. Exceptions are shown to the user and also give null.
    /// </summary>
    public static ComponentChangeInfo RefreshPosition(this IComponent component, ComponentXData xdata)
    {
      Model model = null;

      try
      {
        model = TelriRexDocumentData.Current.Model;
        if (model == null) return null;
    
        if (xdata == null || !xdata.HasCoordinates || !xdata.HasId) return null;

        if (component == null)
        {
          component = GetComponent(xdata);
          if (component == null) return null;
        }

        if (!(component is IComponentEntityChanged change)) return null;

        ComponentChangeInfo changeInfo = NewChangeInfo(component, xdata);

        change.ComponentEntityChanged(changeInfo);

        return changeInfo;
      }
      catch (Exception e)
      {
        e.ShowException();
      }

      return null;
    }
    
    /// <summary>
    /// Prompts for an origin, then optional X and Y points, and returns the axes in world
    /// coordinates; Escape at any prompt gives null. Example in a world UCS: origin (0,0,0), X
    /// point (10,0,0) and Y point (0,5,0) give X (1,0,0), Y (0,1,0) and Z = X × Y = (0,0,1).
    /// </summary>
    public static Coordinates PickCoordinates()
    {
      using (new DocumentLocker())
      {
        Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        Database database = document.Database;
        Editor editor = document.Editor;
        // GetPoint returns points in the current UCS, so the origin and each axis are transformed
        // by this matrix into world coordinates.
        Matrix3d ucs = editor.CurrentUserCoordinateSystem;

        PromptPointOptions pointOptions = new PromptPointOptions(Environment.NewLine + StringsCta.PickOrigin);
        PromptPointResult pointResult = editor.GetPoint(pointOptions);

        if (pointResult.Status != PromptStatus.OK)
        {
          return null;
        }

        Coordinates coords = new Coordinates
        {
          Origin = pointResult.Value.TransformBy(ucs)
        };

        // A continue in the X case re-asks only for X, and the inner loop's continue re-asks only
        // for Y. Every other path returns.
        while (true)
        {
          PromptPointOptions xAxisOptions = new PromptPointOptions(Environment.NewLine + StringsCta.PickXAxisPoint)
            {
              AllowNone = true,
              BasePoint = pointResult.Value,
              UseBasePoint = true,
              UseDashedLine = true
            };
          PromptPointResult xAxisResult = editor.GetPoint(xAxisOptions);

          switch (xAxisResult.Status)
          {
            case PromptStatus.OK:
              if (xAxisResult.Value.IsEqualTo(pointResult.Value))
              {
                editor.WriteNewLine(StringsCta.PointMustNotBeAtOrigin);
                continue;
              }

              Vector3d xAxis = (xAxisResult.Value - pointResult.Value).GetNormal();

              coords.XAxis = xAxis.TransformBy(ucs);
              break;

            // Enter at the X prompt accepts the UCS axes unchanged and skips the Y prompt.
            case PromptStatus.None:
              coords.XAxis = Vector3d.XAxis.TransformBy(ucs);
              coords.YAxis = Vector3d.YAxis.TransformBy(ucs);
              coords.ZAxis = coords.XAxis.CrossProduct(coords.YAxis).GetNormal();
              return coords;

            default:
              return null;
          }

          while (true)
          {
            PromptPointOptions yAxisOptions = new PromptPointOptions(Environment.NewLine + StringsCta.PickYAxisPoint)
            {
              AllowNone = true,
              BasePoint = pointResult.Value,
              UseBasePoint = true,
              UseDashedLine = true
            };
            PromptPointResult yAxisResult = editor.GetPoint(yAxisOptions);

            switch (yAxisResult.Status)
            {
              case PromptStatus.OK:
                // Y must differ from both the origin and the X point; the same message is shown
                // for either case.
                if (yAxisResult.Value.IsEqualTo(pointResult.Value) || yAxisResult.Value.IsEqualTo(xAxisResult.Value))
                {
                  editor.WriteNewLine(StringsCta.PointMustNotBeAtOrigin);
                  continue;
                }

                Vector3d yAxis = (yAxisResult.Value - pointResult.Value).GetNormal();

                coords.YAxis = yAxis.TransformBy(ucs);
                break;

              // Enter here takes the UCS Y axis beside the picked X. Neither this nor a picked Y
              // is made perpendicular to X; only Z is derived, as the normalised cross product.
              case PromptStatus.None:
                coords.YAxis = Vector3d.YAxis.TransformBy(ucs);
                break;

              default:
                return null;
            }
            coords.ZAxis = coords.XAxis.CrossProduct(coords.YAxis).GetNormal();
            return coords;
          }
        }
      }
    }

    public static IComponent PickComponent(ComponentType componentType)
    {
      return PickComponent(componentType, out _);
    }

    /// <summary>
    /// Returns the first entry of a single-selection pick, with its xdata. Both results are null
    /// when the prompt is cancelled or nothing usable is picked.
    /// </summary>
    public static IComponent PickComponent(ComponentType componentType, out ComponentXData xdata)
    {
      Dictionary<IComponent, ComponentXData> components = PickComponents(componentType, true);
      if (components != null && components.Count > 0)
      {
        foreach (KeyValuePair<IComponent, ComponentXData> pair in components)
        {
          xdata = pair.Value;
          return pair.Key;
        }
      }

      xdata = null;
      return null;
    }

    /// <summary>
    /// Returns null with no current model or a cancelled prompt, otherwise a map that may be empty.
    /// Entities whose type is not among the flags in componentType, or whose id is not in the
    /// model, are skipped. Several entities of one component keep only the last one's xdata.
    /// </summary>
    public static Dictionary<IComponent, ComponentXData> PickComponents(ComponentType componentType,
      bool singleOnly = false)
    {
      Model model = TelriRexDocumentData.Current.Model;
      if (model == null) return null;

      using (new DocumentLocker())
      {
        string message = StringsCta.PickComponent;
        switch (componentType)
        {
          case ComponentType.SiteDatum:
            message = StringsCta.PickSiteDatum;
            break;

          case ComponentType.SitePoint:
            message = StringsCta.PickSitePoint;
            break;
        }
        
        Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        Editor editor = document.Editor;

        // ReSharper disable once UseObjectOrCollectionInitializer
        PromptSelectionOptions selectionOptions = new PromptSelectionOptions();
        selectionOptions.MessageForAdding = Environment.NewLine + message;
        selectionOptions.SingleOnly = singleOnly;

        PromptSelectionResult selectionResult = editor.GetSelection(selectionOptions);
        
        if (selectionResult.Status != PromptStatus.OK) return null;

        Dictionary<IComponent, ComponentXData> dictionary = new Dictionary<IComponent, ComponentXData>();

        foreach (SelectedObject selected in selectionResult.Value)
        {
          ComponentXData xdata = new ComponentXData(selected.ObjectId);
          // componentType acts as a flag set, so a combined value accepts any of the included
          // types.
          if (!componentType.IsFlagged(xdata.ComponentType)) continue;
          
          IComponent component = model.GetComponent(xdata.ComponentType, xdata.Id);

          if (component != null) dictionary[component] = xdata;
        }

        return dictionary;
      }
    }

    /// <summary>
    /// The component is returned only when its type-specific edit ends with PromptStatus.OK. The
    /// edit gets a local copy of the ObjectId by ref, so an id it writes back does not reach the
    /// returned xdata.
    /// </summary>
    public static IComponent PickEditComponent(ComponentType componentType, out ComponentXData xdata)
    {
      IComponent component = PickComponent(componentType, out xdata);

      if (component == null) return null;

      switch (component.ComponentType)
      {
        case ComponentType.SiteDatum:
        {
          SiteDatum siteDatum = (SiteDatum) component;
          ObjectId objectId = xdata.ObjectId;
          if (SiteDatumAcad.EditDrawSiteDatum(siteDatum, ref objectId) == PromptStatus.OK)
          {
            return component;
          }
          break;
        }

        case ComponentType.SitePoint:
        {
          SitePoint sitePoint = (SitePoint) component;
          ObjectId objectId = xdata.ObjectId;
          if (SitePointAcad.EditDrawSitePoint(sitePoint, ref objectId) == PromptStatus.OK)
          {
            return component;
          }
          break;
        }
      }

      return null;
    }

    /// <summary>
    /// If AcadBlockTools throws (the error is shown) or returns a null id, an anonymous block
    /// holding a 10-unit cross is built instead, whatever blockName says. It persists only if the
    /// caller commits tr.
    /// </summary>
    public static ObjectId MakeBlock(Transaction tr, Database database, string blockName)
    {
      ObjectId blkId = ObjectId.Null;

      try
      {
        blkId = AcadBlockTools.CreateOrGetBlock(blockName);
      }
      catch (Exception e)
      {
        e.ShowException();
      }

      if (blkId.IsNull)
      {
        BlockTable blkTbl = (BlockTable) tr.GetObject(database.BlockTableId, OpenMode.ForWrite);
        BlockTableRecord blkRec = new BlockTableRecord();
        // The *U name makes AutoCAD give the record an anonymous block name.
        blkRec.Name = "*U";

        // Simple X-cross symbol 10 units in diameter

        Line x1 = new Line(new Point3d(-5.0, 0.0, 0.0), new Point3d(5.0, 0.0, 0.0));
        Line x2 = new Line(new Point3d(0.0, -5.0, 0.0), new Point3d(0.0, 5.0, 0.0));

        // Add the block to the block table,

        // then add it to the transaction so it will be committed.

        blkId = blkTbl.Add(blkRec);
        tr.AddNewlyCreatedDBObject(blkRec, true);

        // Add each of the constituent geometric entities,

        // adding each to the block table record and transaction in turn

        // Start with the X1 ...

        blkRec.AppendEntity(x1);
        tr.AddNewlyCreatedDBObject(x1, true);

        // ... and now the X2

        blkRec.AppendEntity(x2);
        tr.AddNewlyCreatedDBObject(x2, true);
      }
      return blkId;
    }

    /// <summary>
    /// Ensures a block definition exists in the owner's database, then leaves the reference,
    /// attributes and xdata to AcadBlockTools.
    /// </summary>
    public static BlockReference MakeBlockReference(Transaction tr, ObjectId blkRefId, BlockTableRecord owner, string blockName, Autodesk.AutoCAD.Geometry.Matrix3d xform, double scale, Dictionary<string, string> attributeValues, IXData xdata)
    {
      ObjectId blkId = MakeBlock(tr, owner.Database, blockName);

      return AcadBlockTools.MakeBlockReference(tr, blkRefId, owner, blkId, xform, scale, attributeValues, xdata);
    }

    public static List<ComponentXData> PickRedrawComponents(ComponentType componentType)
    {
      Dictionary<IComponent, ComponentXData> components =
        PickComponents(componentType, false);
      if (components == null || components.Count == 0) return null;
      
      ComponentDrawerList componentDrawers = new ComponentDrawerList();

      List<ComponentXData> xdatas = new List<ComponentXData>();

      // Drawers are only collected here; DrawList runs after this transaction is disposed and
      // opens its own.
      using (TelriRexTransaction trans = new TelriRexTransaction())
      {
        Transaction transaction = trans.Transaction;

        foreach (KeyValuePair<IComponent, ComponentXData> pair in components)
        {
          IComponent component = pair.Key;
          ComponentXData xdata = pair.Value;
          componentDrawers.AddDrawer(component, xdata.ObjectId, ComponentDrawerFlags.None, false);
          xdatas.Add(xdata);
        }
      }

      componentDrawers.DrawList();

      return xdatas;
    }

    /// <summary>
    /// Tries three sources in turn. A block already in the drawing returns the bare name. Next
    /// comes the standards folder plus subFolder, with .dwg added if missing: Marker with Sym and
    /// Std gives Std\Sym\Marker.dwg if that file exists. Otherwise the result of AutoCAD's FindFile
    /// is returned.
    /// </summary>
    public static string GetBlockPath(string blockName, string subFolder = null)
    {
      if (AcadBlockTools.FindBlock(blockName).IsValid) return blockName;

      Project project = TelriRexDocumentData.Current.Project;

      if (project != null)
      {
        string standardsFolder = project.StandardsFolderPath;
        string absoluteFolder = standardsFolder;

        if (!string.IsNullOrEmpty(subFolder)) absoluteFolder = Path.Combine(standardsFolder, subFolder);

        string absolutePath = Path.Combine(absoluteFolder, blockName);
        absolutePath = Dravidor.Business.PathHelper.AddExtensionIfMissing(absolutePath, ".dwg");
        if (File.Exists(absolutePath)) return absolutePath;
      }

      // blockName may carry its own folder, so subFolder goes between it and the file name:
      // lib\Marker with Sym becomes lib\Sym\Marker.dwg.
      string folder = Path.GetDirectoryName(blockName);
      string file = Path.GetFileName(blockName);

      if (!string.IsNullOrEmpty(subFolder)) folder = Path.Combine(folder, subFolder);

      string relativePath = Path.Combine(folder, file);
      relativePath = Dravidor.Business.PathHelper.AddExtensionIfMissing(relativePath, ".dwg");

      Database database = HostApplicationServices.WorkingDatabase;
      string filePath = HostApplicationServices.Current.FindFile(relativePath, database, FindFileHint.Default);
      
      return filePath;
    }
  
    /// <summary>
    /// Only entities whose stored id is a key in oldToNewIdMap get the new id, the given model's id
    /// and a stream xrecord rebuilt from the new component. Every entry advances the progress bar.
    /// </summary>
    public static void UpdateClonedComponents(Model model, Dictionary<Guid, Guid> oldToNewIdMap)
    {
      ComponentXDataDictionary dictionary = new ComponentXDataDictionary();
      
      dictionary.LoadAll();

      using (TelriRexTransaction trans = new TelriRexTransaction())
      {
        Transaction transaction = trans.Transaction;

        using (ProgressBar progress = new ProgressBar())
        {
          progress.Start(StringsCta.UpdatingXDataAndStreamData, 0, dictionary.Count);
          foreach (KeyValuePair<Guid, ComponentXData> pair in dictionary)
          {
            ComponentXData xdata = pair.Value;
            Guid oldId = pair.Key;

            if (oldToNewIdMap.TryGetValue(oldId, out Guid newId))
            {
              DBObject dbObject = transaction.GetObject(xdata.ObjectId, OpenMode.ForWrite);

              xdata.Id = newId;
              xdata.ModelId = model.Id;
              xdata.SetXData(dbObject);

              IComponent component = model.GetComponent(xdata.ComponentType, newId);

              StreamDictionary streamDictionary = new StreamDictionary(component);
              streamDictionary.SetXRecord(transaction, dbObject);
            }

            progress.MeterProgress();
          }
        }
      }
    }
    #endregion
  }
}
