using System;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// The kinds of named objects PurgeAll removes when nothing uses them.
    /// </summary>
    [Flags]
    public enum PurgeType
    {
        Blocks = 1,
        Layers = 2,
        Linetypes = 4,
        TextStyles = 8,
        DimStyles = 16,
        RegApps = 32,
        All = Blocks | Layers | Linetypes | TextStyles | DimStyles | RegApps,
    }

    /// <summary>
    /// Dialogs shown the host's way, the current layout, purging, viewport geometry and Xrecords.
    /// </summary>
    public static class AutoCADUtilities
    {
        /// <summary>
        /// Shows the form as a modal dialog of the host.
        /// </summary>
        public static DialogResult ShowDialog(Form form)
        {
            return AcadApp.ShowModalDialog(form);
        }

        /// <summary>
        /// Shows the form as a modeless window of the host.
        /// </summary>
        public static void Show(Form form)
        {
            AcadApp.ShowModelessDialog(form);
        }

        public static void ShowException(Exception ex)
        {
            MessageTools.ShowException(ex);
        }

        /// <summary>
        /// True when a paper space layout (not the Model tab) is current.
        /// </summary>
        public static bool IsPaperSpaceLayoutCurrent
        {
            get { return CoreApp.DocumentManager.MdiActiveDocument != null && !CoreApp.DocumentManager.MdiActiveDocument.Database.TileMode; }
        }

        /// <summary>
        /// The name of the current paper space layout; empty when the Model tab is current.
        /// </summary>
        public static string CurrentPaperSpaceLayoutName
        {
            get { return IsPaperSpaceLayoutCurrent ? LayoutManager.Current.CurrentLayout : string.Empty; }
        }

        /// <summary>
        /// The file of the current drawing.
        /// </summary>
        public static string DwgFileName
        {
            get { return CoreApp.DocumentManager.MdiActiveDocument?.Name ?? string.Empty; }
        }

        /// <summary>
        /// The current paper space layout, or ObjectId.Null when the Model tab is current.
        /// </summary>
        public static ObjectId TryGetCurrentPaperSpaceLayoutId()
        {
            if (!IsPaperSpaceLayoutCurrent)
                return ObjectId.Null;
            return LayoutManager.Current.GetLayoutId(LayoutManager.Current.CurrentLayout);
        }

        /// <summary>
        /// The layout that owns the current paper space of the database.
        /// </summary>
        public static ObjectId GetCurrentPaperSpaceLayoutId(Database database, Transaction transaction)
        {
            var layoutId = TryGetCurrentPaperSpaceLayoutId();
            if (layoutId.IsNull || layoutId.Database != database)
                throw new InvalidOperationException("No paper space layout of " + database.Filename + " is current.");
            return layoutId;
        }

        /// <summary>
        /// The object of the database with the handle written in hexadecimal, or ObjectId.Null.
        /// </summary>
        public static ObjectId GetObjectId(Database database, string handle)
        {
            long value;
            if (!long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) || value == 0)
                return ObjectId.Null;
            ObjectId objectId;
            return database.TryGetObjectId(new Handle(value), out objectId) && !objectId.IsErased ? objectId : ObjectId.Null;
        }

        /// <summary>
        /// The Xrecord stored under the key, added to the dictionary when it is not there yet;
        /// either way opened for write.
        /// </summary>
        public static Xrecord ReadOrCreateXrecord(Transaction transaction, DBDictionary dictionary, string key)
        {
            if (dictionary.Contains(key))
                return (Xrecord)transaction.GetObject(dictionary.GetAt(key), OpenMode.ForWrite);
            var xrecord = new Xrecord();
            if (!dictionary.IsWriteEnabled)
                dictionary.UpgradeOpen();
            dictionary.SetAt(key, xrecord);
            transaction.AddNewlyCreatedDBObject(xrecord, true);
            return xrecord;
        }

        public static void PurgeAll(int passes)
        {
            PurgeAll(PurgeType.All, passes);
        }

        /// <summary>
        /// Erases the unused named objects of the kinds given in the working database. Each pass may
        /// free more (a purged block frees its layers), so up to the given number of passes are made.
        /// </summary>
        public static void PurgeAll(PurgeType types, int passes = 3)
        {
            var database = HostApplicationServices.WorkingDatabase;
            for (int pass = 0; pass < passes; pass++)
            {
                int erased = 0;
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    var ids = new ObjectIdCollection();
                    if ((types & PurgeType.Blocks) != 0) AddRecords(transaction, database.BlockTableId, ids, true);
                    if ((types & PurgeType.Layers) != 0) AddRecords(transaction, database.LayerTableId, ids, false);
                    if ((types & PurgeType.Linetypes) != 0) AddRecords(transaction, database.LinetypeTableId, ids, false);
                    if ((types & PurgeType.TextStyles) != 0) AddRecords(transaction, database.TextStyleTableId, ids, false);
                    if ((types & PurgeType.DimStyles) != 0) AddRecords(transaction, database.DimStyleTableId, ids, false);
                    if ((types & PurgeType.RegApps) != 0) AddRecords(transaction, database.RegAppTableId, ids, false);
                    database.Purge(ids);
                    foreach (ObjectId id in ids)
                    {
                        transaction.GetObject(id, OpenMode.ForWrite).Erase();
                        erased++;
                    }
                    transaction.Commit();
                }
                if (erased == 0)
                    break;
            }
        }

        private static void AddRecords(Transaction transaction, ObjectId tableId, ObjectIdCollection ids, bool blocks)
        {
            var table = (SymbolTable)transaction.GetObject(tableId, OpenMode.ForRead);
            foreach (ObjectId id in table)
            {
                if (blocks)
                {
                    var block = (BlockTableRecord)transaction.GetObject(id, OpenMode.ForRead);
                    if (block.IsLayout || block.IsFromExternalReference)
                        continue;
                }
                ids.Add(id);
            }
        }

        /// <summary>
        /// Paper space of the viewport's layout to the model space it shows.
        /// </summary>
        public static Matrix3d GetPaperSpaceToModelSpaceTransformationMatrix(Viewport viewport)
        {
            var paperToView = Matrix3d.Displacement(new Vector3d(viewport.ViewCenter.X, viewport.ViewCenter.Y, 0))
                * Matrix3d.Scaling(1.0 / viewport.CustomScale, Point3d.Origin)
                * Matrix3d.Displacement(Point3d.Origin - viewport.CenterPoint);
            var viewToWorld = Matrix3d.Rotation(-viewport.TwistAngle, viewport.ViewDirection, viewport.ViewTarget)
                * Matrix3d.Displacement(viewport.ViewTarget - Point3d.Origin)
                * Matrix3d.PlaneToWorld(viewport.ViewDirection);
            return viewToWorld * paperToView;
        }

        /// <summary>
        /// The viewport's boundary (its clip curve, or its rectangle) as a region in paper space;
        /// null when no region can be made.
        /// </summary>
        public static Region GetRegion(Transaction transaction, Viewport viewport)
        {
            var curves = new DBObjectCollection();
            if (viewport.NonRectClipOn && !viewport.NonRectClipEntityId.IsNull)
            {
                var clip = transaction.GetObject(viewport.NonRectClipEntityId, OpenMode.ForRead) as Curve;
                if (clip != null)
                    curves.Add((Curve)clip.Clone());
            }
            if (curves.Count == 0)
            {
                var center = viewport.CenterPoint;
                double dx = viewport.Width / 2, dy = viewport.Height / 2;
                var rectangle = new Polyline();
                rectangle.AddVertexAt(0, new Point2d(center.X - dx, center.Y - dy), 0, 0, 0);
                rectangle.AddVertexAt(1, new Point2d(center.X + dx, center.Y - dy), 0, 0, 0);
                rectangle.AddVertexAt(2, new Point2d(center.X + dx, center.Y + dy), 0, 0, 0);
                rectangle.AddVertexAt(3, new Point2d(center.X - dx, center.Y + dy), 0, 0, 0);
                rectangle.Closed = true;
                rectangle.Elevation = center.Z;
                curves.Add(rectangle);
            }
            var regions = Region.CreateFromCurves(curves);
            AcadDisposer.DisposeMembers(curves);
            return regions.Count == 0 ? null : (Region)regions[0];
        }

        /// <summary>
        /// True when the model space box between the two points shows in a viewport of the layout.
        /// </summary>
        public static bool IsVisibleInLayoutViewport(ObjectId layoutId, Point3d minPoint, Point3d maxPoint)
        {
            using (var transaction = layoutId.Database.TransactionManager.StartTransaction())
            {
                var layout = (Layout)transaction.GetObject(layoutId, OpenMode.ForRead);
                foreach (ObjectId viewportId in layout.GetViewports())
                {
                    var viewport = (Viewport)transaction.GetObject(viewportId, OpenMode.ForRead);
                    // Number 1 is the paper space view itself, which shows no model space.
                    if (viewport.Number == 1 || !viewport.On)
                        continue;
                    var toPaper = GetPaperSpaceToModelSpaceTransformationMatrix(viewport).Inverse();
                    var box = new Extents3d(minPoint, maxPoint);
                    box.TransformBy(toPaper);
                    var center = viewport.CenterPoint;
                    double dx = viewport.Width / 2, dy = viewport.Height / 2;
                    if (box.MaxPoint.X >= center.X - dx && box.MinPoint.X <= center.X + dx
                        && box.MaxPoint.Y >= center.Y - dy && box.MinPoint.Y <= center.Y + dy)
                        return true;
                }
            }
            return false;
        }
    }
}
