/*
 * Draws temporary graphics in the active AutoCAD drawing through the TransientManager, without
 * adding anything to the database. Every add path ends in AddClone. It clones the source entity
 * the first time it sees it, applies the optional transform, puts the clone on the "Transient"
 * layer, gives it an ACI colour and registers it in the viewports captured at construction. If the
 * same source entity is added again, its existing clone is recoloured and updated instead. The
 * overloads turn the library's points, coordinate systems, polylines and body parts into Lines,
 * DBPoints, Rays, Xlines, Circles, DBText and Polylines, and keep the entities they create so
 * those are disposed with the instance. Instances stack through the static Current and m_previous.
 * Dispose pops the stack, erases all clones and restores PDMODE if AddPoint changed it.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Dravidor.AutoCAD;
using Dravidor.Geometry;
using Dravidor.Geometry.Body;
using _Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcadEntity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace Dravidor.AutoCAD
{
   /// <summary>
   /// Serves as both the body and the geometry transient sink, so body code and plain geometry code
   /// can draw through the same instance.
   /// </summary>
   public class TransientEntities : IBodyTransients, IGeometryTransients, IDisposable
   {
      /// <summary>
      /// Layer name that AddClone assigns to every clone, creating the layer on demand.
      /// </summary>
      public const string LAYER = "Transient";

      /// <summary>
      /// Maps each caller entity to the clone actually shown on screen. The caller's entity is the
      /// key that Remove and repeated adds use to find the clone, and the clone is what gets erased
      /// and disposed.
      /// </summary>
      protected Dictionary<AcadEntity, AcadEntity> m_entities;
      /// <summary>
      /// Source entities this instance owns: those built by the AddLine, AddPoint and similar
      /// helpers, plus those passed to AddTemporary. RemoveAll and Dispose dispose them, whereas
      /// entities passed to plain Add stay owned by the caller.
      /// </summary>
      protected DBObjectCollection                 m_temporaryEntities;
      /// <summary>
      /// Viewport set captured once in the constructor and used for every add, update and erase, so
      /// later viewport changes do not redirect existing transients.
      /// </summary>
      protected IntegerCollection                  m_viewPortNumbers;
      /// <summary>
      /// The instance that was Current when this one was built, restored into Current by Dispose.
      /// </summary>
      protected TransientEntities                  m_previous;
      /// <summary>
      /// PDMODE value found before the first AddPoint. Null means PDMODE was never touched, so
      /// Dispose leaves it alone.
      /// </summary>
      protected int?                               m_pdmode;

      /// <summary>
      /// Set to each newly constructed instance. Dispose puts back the predecessor only while the
      /// disposed instance is still Current, so disposing out of order leaves Current unchanged.
      /// </summary>
      public static TransientEntities Current { get; protected set; }

      public DBObjectCollection TemporaryEntities { get { return m_temporaryEntities; } }

      // constructor
      public TransientEntities()
      {
         // The old Current has to be saved before it is overwritten, otherwise Dispose could not
         // restore it.
         m_previous          = Current;
         Current             = this;
         m_viewPortNumbers   = ViewPortNumbers();
         m_entities          = new Dictionary<AcadEntity, AcadEntity>();
         m_temporaryEntities = new DBObjectCollection();
      }

      /// <summary>
      /// Each factory result is a fresh instance that also becomes Current.
      /// </summary>
      public virtual IGeometryTransients NewGeometryTransients() { return new TransientEntities(); }
      public virtual IBodyTransients     NewBodyTransients()     { return new TransientEntities(); }

      /// <summary>
      /// Virtual so a derived class can supply the layer differently; AddClone calls it with a null
      /// database.
      /// </summary>
      public virtual ObjectId AutoCreateLayer(string layer, Database database) { return AcadLayer.AutoCreateLayer(layer, database); }

      // generic add
      protected virtual void AddClone(AcadEntity entity, int colorIndex, Matrix3d? xform)
      {
         // Null entities are ignored silently.
         if (entity == null)
            return;

         AcadEntity entityToTransient = null;
         // On the first add, a clone is created and registered. On a repeat add, the existing
         // clone is only recoloured and refreshed, and xform is ignored. For example, adding the
         // same Line with colour 1 and then colour 3 leaves one clone, first red and then green.
         if (!m_entities.ContainsKey(entity))
         {
            // The clone is what gets transformed, recoloured and drawn, so the caller's entity is
            // never modified.
            entityToTransient = (AcadEntity) entity.Clone();
            if (xform != null)
               entityToTransient.TransformBy(xform.Value);

            // The entry is recorded before the layer is assigned, so a layer failure still leaves
            // the clone tracked and removable.
            m_entities.Add(entity, entityToTransient);

            // If the layer cannot be created or assigned, the error is dumped and the clone keeps
            // its original layer.
            try
            {
               entityToTransient.LayerId = AutoCreateLayer(TransientEntities.LAYER, null);
            }
            catch(Exception ex)
            {
               ex.Dump();
            }

            // A colour index of -1 keeps the colour cloned from the source entity.
            if (colorIndex != -1)
               entityToTransient.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)colorIndex);

            // The clone is registered as a short-term direct transient with subdrawing mode 0 in
            // the captured viewports.
            TransientManager.CurrentTransientManager.AddTransient(entityToTransient, TransientDrawingMode.DirectShortTerm, 0, m_viewPortNumbers);
         }
         else
         {
            entityToTransient = m_entities[entity];
            if (colorIndex != -1)
               entityToTransient.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)colorIndex);

            TransientManager.CurrentTransientManager.UpdateTransient(entityToTransient, m_viewPortNumbers);
         }
      }

      // add
      public void AddTemporary(AcadEntity entity, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         // Ownership passes to this instance, which disposes the entity in RemoveAll or Dispose.
         if (entity != null)
         {
            m_temporaryEntities.Add(entity);
            Add(entity, colorIndex, xform, updateScreen);
         }
      }
      /// <summary>
      /// The caller keeps ownership of the entity; only its clone is disposed here.
      /// </summary>
      public void Add(AcadEntity entity, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
          AddClone(entity, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();
      }

      public void Add(DBObjectCollection entities, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         if (entities == null)
            return;

         // Every member must be an Entity, because the foreach casts each DBObject. Redraw happens
         // once, after the whole batch.
         foreach (AcadEntity e in entities)
             AddClone(e, colorIndex, xform);

         if (updateScreen)
            UpdateScreen();
      }
      public void Add(List<DBObjectCollection> entitiesList, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         if (entitiesList == null)
            return;

         foreach (DBObjectCollection entities in entitiesList)
         {
            foreach(AcadEntity e in entities)
               AddClone(e, colorIndex, xform);
         }

         if (updateScreen)
            UpdateScreen();
      }

      /// <summary>
      /// The returned Line is the dictionary key, so it can be passed to Remove. It is owned by
      /// this instance and disposed with it. Editing it afterwards does not change the clone
      /// already drawn.
      /// </summary>
      public Line AddLine(Point3d startPoint, Point3d endPoint, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         Line line = new Line(startPoint, endPoint);

         m_temporaryEntities.Add(line);
         AddClone(line, colorIndex, xform);

         if (updateScreen)
            UpdateScreen();

         return line;
      }

      public void AddLine(Point3D startPoint, Point3D endPoint, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddLine(startPoint.AsAcadPoint3d(), endPoint.AsAcadPoint3d(), colorIndex, xform, updateScreen: updateScreen);
      }

      public void AddLines(IList<Point3D> points, int colorIndex, Matrix3D xform = null, bool updateScreen = true)
      {
         // Draws consecutive pairs, so 4 points give 3 segments and fewer than 2 points draw
         // nothing. With updateScreen true, the screen redraws after each segment.
         for (int i1 = 1; i1 < points.Count; ++i1)
            AddLine(points[i1-1], points[i1], colorIndex, xform3D: xform, updateScreen: updateScreen);
      }

      public DBPoint AddPoint(Point3d point, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         // PDMODE is captured only on the first call and forced to 3, an X-shaped marker, so
         // DBPoints are visible. Later calls leave it as it is.
         if (m_pdmode == null)
         {
            Document  dwg = _Application.DocumentManager.MdiActiveDocument;
            // The document is locked before the database system variable is written.
            using (new DocumentLocker(dwg))
            {
               Database  db  = dwg.Database;
                m_pdmode = db.Pdmode;
               if (db.Pdmode != 3)
                  db.Pdmode = 3;
            }
         }

         DBPoint pt = new DBPoint(point);

         m_temporaryEntities.Add(pt);
         AddClone(pt, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();

         return pt;
      }
      public void AddPoint(Point3D point, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         // A null point is ignored; the Point3d overload cannot receive null.
         if (point == null)
            return;
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddPoint(point.AsAcadPoint3d(), colorIndex, xform, updateScreen: updateScreen);
      }
      public DBPoint AddPoint(Point2d point, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         // A 2D point is placed at z = 0.
         return AddPoint(new Point3d(point.X, point.Y, 0), colorIndex, xform, updateScreen);
      }

      public Ray AddRay(Point3d point, Vector3d direction, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         Ray ray = new Ray();
         ray.BasePoint = point;
         // Only the direction of the vector matters; its length is discarded by normalising it.
         ray.UnitDir = direction.GetNormal();

         m_temporaryEntities.Add(ray);
         AddClone(ray, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();
         return ray;
      }

      public void AddRay(Point3D point, Vector3D direction, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddRay(point.AsAcadPoint3d(), direction.AsAcadVector3d(), colorIndex, xform, updateScreen);
      }

      public Xline AddXline(Point3d point, Vector3d direction, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         Xline xline = new Xline();
         xline.BasePoint = point;
         xline.UnitDir = direction.GetNormal();

         m_temporaryEntities.Add(xline);
         AddClone(xline, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();
         return xline;
      }
      public void AddXline(Point3D point, Vector3D direction, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddXline(point.AsAcadPoint3d(), direction.AsAcadVector3d(), colorIndex, xform, updateScreen);
      }

      public Circle AddCircle(Point3d centre, Vector3d normal, double radius, int colorIndex, Matrix3d? xform = null, bool updateScreen = true)
      {
         Circle circle = new Circle(centre, normal, radius);

         m_temporaryEntities.Add(circle);
         AddClone(circle, colorIndex, xform);

         if (updateScreen)
            UpdateScreen();

         return circle;
      }
      public void AddCircle(Point3D centre, Vector3D normal, double radius, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddCircle(centre.AsAcadPoint3d(), normal.AsAcadVector3d(), radius, colorIndex, xform, updateScreen: updateScreen);
      }

      public DBText AddText(string text, int colorIndex, Point3d point, Vector3d xAxis, Vector3d yAxis, double size = 2.5, Matrix3d? xform = null, bool updateScreen = true)
      {
         // The text plane's normal comes from xAxis × yAxis. The text is built at the WCS origin
         // and xform2 then carries it onto point with the given axes.
         Vector3d normal = xAxis.CrossProduct(yAxis).GetNormal();
         Matrix3d xform2 = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                          point, xAxis, yAxis, normal);
         // Height is scaled by DIMSCALE, so the default size 2.5 with DIMSCALE 10 gives height 25.
         double  Dimscale = _Application.DocumentManager.MdiActiveDocument.Database.Dimscale;

         DBText txt = new DBText();
         txt.TextString = text;
         txt.Height = size * Dimscale;
         txt.TransformBy(xform2);

         m_temporaryEntities.Add(txt);
         // The optional xform is applied to the clone only, after the text is already placed by
         // xform2.
         AddClone(txt, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();

         return txt;
      }

      public void Add(Coordinates coords, Matrix3d? xform = null, bool updateScreen = true)
      {
         if (coords == null)
            return;

         // Each axis is drawn as a ray from the origin: X in red (1), Y in green (3) and Z in cyan
         // (4), with a single redraw at the end.
         AddRay(coords.Origin, coords.XAxis, colorIndex: 1, xform: xform, updateScreen: false);
         AddRay(coords.Origin, coords.YAxis, colorIndex: 3, xform: xform, updateScreen: false);
         AddRay(coords.Origin, coords.ZAxis, colorIndex: 4, xform: xform, updateScreen: false);

         if (updateScreen)
            UpdateScreen();
      }
      public void Add(Coordinates3D coords3D, Matrix3D xform3D = null, bool updateScreen = true)
      {
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();

         Coordinates coords = coords3D.AsAcadCoordinates();
         Add(coords, xform: xform, updateScreen: updateScreen);
      }

      public void Add(IEnumerable<Polyline3D> polyline3Ds, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (polyline3Ds == null)
            return;
         foreach (Polyline3D p in polyline3Ds)
            Add(p, colorIndex, xform3D: xform3D, updateScreen: false);

         if (updateScreen)
            UpdateScreen();
      }
      public void Add(Polyline3D polyline3D, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         // If the conversion yields no polyline, nothing is drawn or stored.
         Polyline polyline = PolylineConverter.AsAcadPolyline(polyline3D);
         if (polyline == null)
            return;

         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();

         m_temporaryEntities.Add(polyline);
         AddClone(polyline, colorIndex, xform);
         if (updateScreen)
            UpdateScreen();
      }

      public void AddBodies(IEnumerable<Body3D> bodies, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (bodies == null)
            return;
         // Redraws are suppressed for every body and sub-body, and the screen updates once at the
         // end.
         foreach (Body3D b in bodies)
            AddBodies(b, colorIndex, xform3D: xform3D, updateScreen: false);
         if (updateScreen)
            UpdateScreen();
      }
      public void AddBodies(Body3D body, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (body == null)
            return;
         // The body's own edges are drawn before its sub-bodies are recursed into, with all of
         // them sharing the same colour and transform.
         Add(body, colorIndex, xform3D: xform3D, updateScreen: false);
         Body3Ds bodies = body.SubBodies;
         if (bodies != null)
         {
            foreach (Body3D b in bodies)
               AddBodies(b, colorIndex, xform3D: xform3D, updateScreen: false);
         }

         if (updateScreen)
            UpdateScreen();
      }

      public void Add(Body3D body, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (body == null)
            return;
         // A body is drawn as its edges only, one transient Line per edge.
         Add(body.Edges, colorIndex, xform3D: xform3D, updateScreen: updateScreen);
      }
      public void Add(IEnumerable<BodyFace3D> faces, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (faces == null)
            return;
         foreach (BodyFace3D f in faces)
            Add(f, colorIndex, xform3D, false);
         if (updateScreen)
            UpdateScreen();
      }
      public void Add(BodyFace3D face, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (face == null)
            return;
         // Goes from a face to its loops, then to the loop edges and finally to the edges, with
         // each level drawing without redraws.
         foreach (BodyLoop3D l in face)
            Add(l, colorIndex, xform3D, false);
         if (updateScreen)
            UpdateScreen();
      }

      public void Add(BodyLoop3D loop, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (loop == null)
            return;
         foreach (BodyLoopEdge3D le in loop)
            Add(le, colorIndex, xform3D, false);
         if (updateScreen)
            UpdateScreen();
      }

      public void Add(BodyLoopEdge3D loopEdge, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (loopEdge == null)
            return;
         // A loop edge is drawn through the BodyEdge3D it wraps.
         Add(loopEdge.Edge, colorIndex, xform3D: xform3D, updateScreen: updateScreen);
      }

    public void Add(IEnumerable<BodyLoopEdge3D> loopEdges, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (loopEdges == null)
            return;
         foreach (BodyLoopEdge3D le in loopEdges)
            Add(le, colorIndex, xform3D, false);
         if (updateScreen)
            UpdateScreen();
      }

      public void Add(IEnumerable<BodyEdge3D> edges, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (edges == null)
            return;
         foreach (BodyEdge3D e in edges)
            Add(e, colorIndex, xform3D, false);
         if (updateScreen)
            UpdateScreen();
      }
      public void Add(BodyEdge3D edge, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (edge == null)
            return;
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         // Each edge becomes a straight line from its first vertex to its second.
         AddLine(edge.Vertex1.Point.AsAcadPoint3d(), edge.Vertex2.Point.AsAcadPoint3d(), colorIndex, xform, updateScreen: updateScreen);
      }

      public void Add(BodyLine3D line, Dictionary<BodyLineTypeEnum, int> colors, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (line == null)
            return;
         int color;
         // Line types with no entry in colors are skipped rather than drawn in a default colour.
         if (!colors.TryGetValue(line.LineType, out color))
            return;
         Add(line, color, xform3D: xform3D, updateScreen: updateScreen);
      }
      public void Add(BodyLine3D line, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         if (line == null)
            return;
         Matrix3d? xform = null;
         if (xform3D != null)
            xform = xform3D.AsMatrix3d();
         AddLine(line.StartPoint.AsAcadPoint3d(),
                 line.EndPoint.AsAcadPoint3d(), colorIndex, xform, updateScreen: updateScreen);
      }

      public void Add(IEnumerable<BodyLine3D> lines, Dictionary<BodyLineTypeEnum, int> colors, Matrix3D xform3D = null, bool updateScreen = true)
      {
         // Two passes: all non-hidden lines are added first and hidden lines last. A line whose
         // type has no colour is skipped in either pass.
         foreach (BodyLine3D l in lines)
            if (l.LineType != BodyLineTypeEnum.Hidden)
               Add(l, colors, xform3D, updateScreen: false);
         foreach (BodyLine3D l in lines)
            if (l.LineType == BodyLineTypeEnum.Hidden)
               Add(l, colors, xform3D, updateScreen: false);
         if (updateScreen)
            UpdateScreen();
      }
      public void Add(IEnumerable<BodyLine3D> lines, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true)
      {
         // Every line uses the same colour regardless of its line type, and a single redraw
         // follows the loop.
         foreach (BodyLine3D l in lines)
            Add(l, colorIndex, xform3D, updateScreen: false);
         if (updateScreen)
            UpdateScreen();
      }


      // remove
      public void Remove(AcadEntity entity, bool updateScreen = true)
      {
         // Entities that were never added are ignored. Only the clone is erased and disposed; an
         // owned source entity stays in m_temporaryEntities until RemoveAll or Dispose.
         if (m_entities.ContainsKey(entity))
         {
            AcadEntity entityToTransient = m_entities[entity];

            // The clone is erased from the TransientManager before it is disposed, so the manager
            // no longer holds it when it is released.
            TransientManager.CurrentTransientManager.EraseTransient(entityToTransient, m_viewPortNumbers);

            if (updateScreen)
               UpdateScreen();
            m_entities.Remove(entity);

            if (entityToTransient != null)
               entityToTransient.Dispose();
         }
      }

      public void Remove(DBObjectCollection entities, bool updateScreen = true)
      {
         if (entities == null)
            return;
         // Each member must be an Entity because of the cast. A single redraw follows the loop.
         foreach (AcadEntity o in entities)
            this.Remove(o, false);

         if (updateScreen)
            UpdateScreen();
      }

      public void Remove(List<DBObjectCollection> entitiesList)
      {
         foreach (DBObjectCollection entities in entitiesList)
            this.Remove(entities, false);

         // This overload always redraws, because it has no updateScreen parameter.
         UpdateScreen();
      }

      public void RemoveAll()
      {
         foreach (KeyValuePair<AcadEntity, AcadEntity> kvp in m_entities)
         {
            // Each clone is erased and disposed in its own try block, so one failure does not stop
            // the rest from being removed.
            try       {
                  AcadEntity entityToTransient = kvp.Value;
               TransientManager.CurrentTransientManager.EraseTransient(entityToTransient, m_viewPortNumbers);
               if (entityToTransient != null)
                  entityToTransient.Dispose();
            }
            catch(Exception ex)
            {
               ex.Dump();
            }
         }
         // The dictionary is cleared only after the loop, since it cannot be modified while it is
         // being enumerated.
         m_entities.Clear();

         // Disposes the source entities this instance owns; caller-owned entities are not touched.
         AcadDisposer.DisposeMembers(m_temporaryEntities);

         UpdateScreen();
      }

      public static void UpdateScreen()
      {
         // Needs an active document; the static form lets code without an instance force a redraw.
         _Application.DocumentManager.MdiActiveDocument.Editor.UpdateScreen();
      }

      public void Update()
      {
         TransientEntities.UpdateScreen();
      }

      /// <summary>
      /// Finds the viewports the transients should appear in. In tiled model space it returns an
      /// empty collection. In paper space, if the active viewport is number 1, only 1 is returned;
      /// otherwise the numbers of all viewports from GetViewports are returned.
      /// </summary>
      public static IntegerCollection ViewPortNumbers()
      {
         Document   dwg = _Application.DocumentManager.MdiActiveDocument;
         Editor     ed  = dwg.Editor;
         Database   db  = dwg.Database;

         IntegerCollection viewPortNumbers = new IntegerCollection();

         if (db.TileMode)
            return viewPortNumbers;

         using (AutoTransaction autoTransaction = new AutoTransaction(db))
         {
            Transaction tr = autoTransaction.Transaction;

            Viewport     viewPort;
            viewPort = tr.GetObject(ed.ActiveViewportId, OpenMode.ForRead) as Viewport;
            if (viewPort != null &&
                viewPort.Number == 1)
            {
               viewPortNumbers.Add(1);
               return viewPortNumbers;
            }

            foreach (ObjectId id in db.GetViewports(false))
            {
               viewPort = (Viewport)tr.GetObject(id, OpenMode.ForRead);
               viewPortNumbers.Add(viewPort.Number);
            }
         }

         return viewPortNumbers;
      }

      public void Zoom(double factor = 1.1)
      {
         Extents3d ext = new Extents3d();
         // Extents come from the source entities (the keys), not from the clones, so any xform
         // given when adding is not reflected in the zoom.
         foreach (KeyValuePair<AcadEntity, AcadEntity> kvp in m_entities)
         {
            // Entities whose extents throw are skipped, so one of them does not cancel the zoom.
            try
            {
               AcadEntity entity = kvp.Key;
               Extents3d extents = entity.GeometricExtents;
               if (!extents.IsNull())
                  ext.AddExtents(extents);
            }
            catch (Exception)
            {
            }
         }
         // If no extents were collected, the view is left unchanged; otherwise factor is passed on
         // to ZoomTo.
         if (!ext.IsNull())
            AcadZoom.ZoomTo(ext, null, factor);
      }

      // IDisposable Members

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected bool m_isDisposed = false;

      protected virtual void Dispose(bool isDisposing)
      {
         // The guard flag makes repeated Dispose calls do nothing.
         if (m_isDisposed)
            return;
         m_isDisposed = true;

         // The previous instance becomes Current again only if this one is still Current.
         if (TransientEntities.Current == this)
            TransientEntities.Current = m_previous;

         // Clones are erased and owned sources disposed before the fields are nulled. This also
         // triggers a redraw in the active document.
         this.RemoveAll();

         m_entities = null;
         m_temporaryEntities.DisposeOf();
         m_temporaryEntities = null;

         // PDMODE is written back only if AddPoint captured it, and it is restored in whichever
         // document is active when Dispose runs.
         if (m_pdmode != null)
         {
            Document dwg = _Application.DocumentManager.MdiActiveDocument;
            using (new DocumentLocker(dwg))
            {
               dwg.Database.Pdmode = (int)m_pdmode;
            }
         }
      }
   }
}
