/*
 * Extension methods that edit the members of a DBObjectCollection, measure their combined extents,
 * clone them and add them to model space. The extent methods start from a default Extents3d and
 * fold each matching member's GeometricExtents in with Extents3dExtensions.AddIfNotNull. The
 * overloads that take xform move each member by it, read the extents, then move it back by the
 * inverse. Loops that remove or replace members walk indices from the end, so a change never
 * shifts members still to be visited. AddCloneToModelSpace chains CloneObjects, TransformBy,
 * AddToModelSpace and DisposeOf, so within it the originals are neither inserted nor moved.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.AutoCAD
{
    // This static class contains extension methods for working with collections of AutoCAD objects (DBObjectCollection).
    public static class DBObjectCollectionExtensions
    {
        // Replaces any 3D polylines in the collection with their corresponding Spline objects.
        static public void ReplacePolyline3dWithSpline(this DBObjectCollection entities)
        {
            if (entities == null)
                return;
            // Counting down with a post-decrement gives inx the values Count-1 down to 0 inside
            // the loop; for three entries the body sees 2, 1, 0 and inx ends at -1.
            int inx = entities.Count;
            while (inx-- > 0)
            {
                Polyline3d polyline3d = entities[inx] as Polyline3d;
                if (polyline3d != null)
                {
                    // Only polylines whose PolyType is not SimplePoly are converted; simple ones
                    // stay in the collection unchanged.
                    if (polyline3d.PolyType != Poly3dType.SimplePoly)
                    {
                        Spline spline = polyline3d.Spline;
                        try
                        {
                            // A failed XData copy is reported and swallowed, so the spline still
                            // replaces the polyline, only without its XData.
                            spline.XData = polyline3d.XData;
                        }
                        catch (Exception exc)
                        { 
                            MessageTools.ShowException(exc);
                        }
                        // ReplaceAt hands back the displaced polyline, and DisposeOf disposes it
                        // together with its vertices; the collection keeps only the new spline.
                        entities.ReplaceAt(inx, spline).DisposeOf();
                    }
                }
            }
        }

        // Appends the objects from another DBObjectCollection to this collection.
        static public void Append(this DBObjectCollection objects, DBObjectCollection other)
        {
            if (objects != null && other != null)
            {
                // The same objects are appended, not clones, so both collections then hold them
                // and disposing a member through one affects the other.
                foreach (DBObject dbObject in other)
                    objects.Add(dbObject);
            }
        }

        // Removes objects found in another DBObjectCollection from this collection.
        static public void Remove(this DBObjectCollection objects, DBObjectCollection toRemove)
        {
            if (objects != null && toRemove != null)
            {
                // The dictionary keys on the DBObjects themselves and serves as a set for fast
                // lookups; duplicates in toRemove collapse into one key.
                Dictionary<DBObject, DBObject> dict = toRemove.ToDictionary();
                // Walking backwards lets RemoveAt shrink the collection without skipping the
                // element that would slide into a freed slot; every matching occurrence is
                // removed, not only the first.
                for (int i = objects.Count - 1; i >= 0; i--)
                {
                    DBObject obj = objects[i];
                    if (dict.ContainsKey(obj))
                        objects.RemoveAt(i);
                }
            }
        }
        // Relocates objects from this collection to another DBObjectCollection.
        static public void Relocate(this DBObjectCollection from, DBObjectCollection to)
        {
            if (from != null && to != null)
            {
                // Members move from last to first, so their order is reversed: from holding A, B,
                // C ends empty and to gains C, B, A.
                int i = from.Count;
                while (i-- > 0)
                {
                    to.Add(from[i]);
                    from.RemoveAt(i);
                }
            }
        }

        // Transforms all entities in the collection using a specified transformation matrix.
        static public void TransformBy(this DBObjectCollection entities, Matrix3d xform)
        {
            if (entities == null)
                return;
            // Only the matrix returned by MakeUniscaledOrtho is applied, not xform as passed;
            // TransformText below applies its matrix unchanged.
            xform = Matrix3dExtensions.MakeUniscaledOrtho(xform);
            foreach (Object item in entities)
            {
                Entity entity = item as Entity;
                if (entity != null)
                {
                    // A failing entity is reported and skipped, so the rest of the collection is
                    // still transformed.
                    try
                    {
                        entity.TransformBy(xform);
                    }
                    catch (Exception exc)
                    {
                        MessageTools.ShowException(exc);
                    }
                }
            }
        }
        // Transforms all text entities in the collection using a specified transformation matrix.
        static public void TransformText(this DBObjectCollection entities, Matrix3d xform)
        {
            if (entities == null)
                return;
            foreach (Object item in entities)
            {
                Entity entity = item as Entity;
                if (entity != null)
                {
                    // Only DBText and MText entities are moved; every other entity stays where it
                    // is.
                    if (entity is DBText || entity is MText)
                    {
                        try
                        {
                            entity.TransformBy(xform);
                        }
                        catch (Exception exc)
                        {
                            MessageTools.ShowException(exc);
                        }
                    }
                }
            }
        }
        // Inserts an object into the collection at a specific index, padding the collection with nulls if needed.
        static public void InsertAt(this DBObjectCollection entities, int index, DBObject obj)
        {
            // When index lies past the end, nulls pad the gap so obj lands exactly at index: with
            // Count 2 and index 5, nulls fill slots 2, 3 and 4 and obj goes to 5.
            while(entities.Count < index)
                entities.Add(null);
            // An index equal to Count appends; a smaller index shifts the later members up by one.
            if (index == entities.Count)
                entities.Add(obj);
            else
                entities.Insert(index, obj);
        }
        // Replaces an object in the collection at a specific index and returns the old object.
        static public DBObject ReplaceAt(this DBObjectCollection entities, int index, DBObject obj)
        {
            // The old member is returned rather than disposed, so the caller decides what happens
            // to it, as ReplacePolyline3dWithSpline does.
            DBObject result = entities[index];
            entities[index] = obj;
            return result;
        }
        // Calculates the combined 3D extents of all Solid3d objects in the collection.
        static public Extents3d CalcSolid3dExtents(this DBObjectCollection entities)
        {
            // Only Solid3d members are measured and others are ignored; unlike the curve and
            // entity variants, no exception is caught here.
            Extents3d result = new Extents3d();
            foreach (Object item in entities)
            {
                Solid3d solid3d = item as Solid3d;
                if (solid3d != null)
                {
                    Extents3d extents = solid3d.GeometricExtents;
                    Extents3dExtensions.AddIfNotNull(ref result, extents);
                }
            }
            return result;
        }

        // Calculates the combined 3D extents of all Solid3d objects in the collection after applying a transformation matrix.
        static public Extents3d CalcSolid3dExtents(this DBObjectCollection entities, Matrix3d xform)
        {
            Extents3d result = new Extents3d();

            if (entities != null)
            {
                // The inverse is computed once and used to undo each solid's move after its
                // extents are read.
                Matrix3d inverse = xform.Inverse();
                foreach (Object item in entities)
                {
                    Autodesk.AutoCAD.DatabaseServices.Solid3d solid3d = item as Autodesk.AutoCAD.DatabaseServices.Solid3d;
                    if (solid3d != null)
                    {
                        // TransformBy needs write access, so a solid opened for read is upgraded
                        // first and stays upgraded afterwards.
                        if(! solid3d.IsWriteEnabled)
                            solid3d.UpgradeOpen();

                        // The finally moves the solid back even when GeometricExtents throws; that
                        // exception then propagates to the caller.
                        solid3d.TransformBy(xform);
                        try
                        {
                            Extents3d extents = solid3d.GeometricExtents;
                            Extents3dExtensions.AddIfNotNull(ref result, extents);
                        }
                        finally
                        {
                            solid3d.TransformBy(inverse);
                        }
                    }

                }
            }
            return result;
        }
        // Calculate the combined 3D extents of all entities in the collection.        
        static public Extents3d CalcExtents(this DBObjectCollection entities)
        {
            // Any Entity counts here, not only solids or curves; an entity whose extents fail is
            // reported and left out of the result.
            Extents3d result = new Extents3d();
            foreach (Object item in entities)
            {
                Entity entity = item as Entity;
                if (entity != null)
                {
                    try
                    {
                        Extents3d extents = entity.GeometricExtents;
                        Extents3dExtensions.AddIfNotNull(ref result, extents);
                    }
                    catch (Exception exc)
                    {
                        MessageTools.ShowException(exc);
                    }
                }
            }
            return result;
        }
        // Calculate the combined 3D extents of all entities in the collection after applying a transformation matrix.
        static public Extents3d CalcExtents(this DBObjectCollection entities, Matrix3d xform)
        {
            Extents3d result = new Extents3d();
            Matrix3d inverse = xform.Inverse();
            foreach (Object item in entities)
            {
                Entity entity = item as Entity;
                if (entity != null)
                {
                    try
                    {
                        if (!entity.IsWriteEnabled)
                            entity.UpgradeOpen();

                        // The finally restores the original placement before the extents are
                        // added, even if reading them throws.
                        entity.TransformBy(xform);
                        Extents3d extents;
                        try
                        {
                            extents = entity.GeometricExtents;
                        }
                        finally
                        {
                            entity.TransformBy(inverse);
                        }
                        Extents3dExtensions.AddIfNotNull(ref result, extents);
                    }
                    catch (Exception exc)
                    {
                        // Failures from UpgradeOpen, either transform or the extents read are
                        // reported, that entity is skipped and the loop goes on.
                        MessageTools.ShowException(exc);
                    }
                }
            }
            return result;
        }
        // Calculates the view extents of the entities in the collection based on a transformation matrix.
        static public bool CalcViewExtents(this DBObjectCollection entities, Matrix3d xform, out Point3d minPoint, out Point3d maxPoint)
        {
            // The extents are measured in xform space and their two corners are mapped back by the
            // inverse, giving box corners in the entities' own coordinates.
            Extents3d extents = entities.CalcExtents(xform);
            Matrix3d inverse = xform.Inverse();
            minPoint = extents.MinPoint.TransformBy(inverse);
            maxPoint = extents.MaxPoint.TransformBy(inverse);
            // The result only tells whether any extents were collected; minPoint and maxPoint are
            // set either way.
            return !Extents3dExtensions.IsNull(extents);
        }
        // Calculate the combined 3D extents of all Curve objects in the collection.
        static public Extents3d CalcCurveExtents(this DBObjectCollection entities)
        {
            Extents3d result = new Extents3d();
            foreach (Object item in entities)
            {
                // Only Curve members count, so text, hatches and solids do not widen this box.
                Curve curve = item as Curve;
                if (curve != null)
                {
                    try
                    {
                        Extents3d extents = curve.GeometricExtents;
                        Extents3dExtensions.AddIfNotNull(ref result, extents);
                    }
                    catch (Exception exc)
                    {
                        MessageTools.ShowException(exc);
                    }
                }
            }
            return result;
        }

        // Clone objects into a new collection
        static public DBObjectCollection CloneObjects(this DBObjectCollection objects)
        {
            DBObjectCollection result = new DBObjectCollection();
            // The fresh collection holds only the clones, which AddCloneToModelSpace relies on
            // when it disposes it afterwards.
            CloneObjects(objects, result);
            return result;
        }

        // Clone objects from one collection to another
        static public void CloneObjects(this DBObjectCollection objects, DBObjectCollection cloned)
        {
            if (objects != null)
            {
                // Null members, and members whose TryCloneWithLayer returns null, are skipped, so
                // cloned may gain fewer items than objects holds; clones are appended in source
                // order.
                foreach (DBObject dbObject in objects)
                {
                    if (dbObject != null)
                    {
                        var clone = dbObject.TryCloneWithLayer();
                        if (clone != null)
                            cloned.Add(clone);
                    }
                }
            }
        }

        // Assigns the specified layer to all entities in the collection.
        static public void AssignLayer(this DBObjectCollection objects, string layer)
        {
            if (objects != null)
            {
                // A null or empty layer name makes this a no-op.
                if(!string.IsNullOrEmpty(layer)) 
                {
                    foreach (Object item in objects)
                    {
                        Entity entity = item as Entity;
                        if (entity != null)
                        {
                            // Entities already on the layer are not upgraded for write, so only
                            // those that actually change are opened.
                            if (layer != entity.Layer)
                            {
                                if (!entity.IsWriteEnabled)
                                    entity.UpgradeOpen();
                                entity.Layer = layer;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like AssignLayer, but only entities whose LayerId is layer 0 are changed; a null or
        /// empty name does nothing.
        /// </summary>
        static public void AssignLayerIfZero(this DBObjectCollection objects, string layer)
        {
            if (objects != null)
            {
                if(!string.IsNullOrEmpty(layer)) 
                {
                    // Layer 0 is read from the active document's database, so entities are
                    // compared against that drawing's layer 0.
                    ObjectId zero = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.LayerZero;

                    foreach (Object item in objects)
                    {
                        Entity entity = item as Entity;
                        if (entity != null)
                        {
                            if (entity.LayerId == zero)
                            {
                                if (!entity.IsWriteEnabled)
                                    entity.UpgradeOpen();
                                entity.Layer = layer;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one ObjectId per member, in collection order, to ids without clearing it first;
        /// a null collection adds nothing.
        /// </summary>
        static public void GetObjectIds(this DBObjectCollection objects, ObjectIdCollection ids)
        {
            if(objects!=null)
            {
                foreach(DBObject dbo in objects)
                    ids.Add(dbo.ObjectId);
            }
        }

        /// <summary>
        /// Fills a new ObjectIdCollection through the overload above.
        /// </summary>
        static public ObjectIdCollection GetObjectIds(this DBObjectCollection objects)
        {
            var result = new ObjectIdCollection();
            objects.GetObjectIds(result);
            return result;
        }

        /// <summary>
        /// Two passes: the first counts Entity members so the array is sized exactly, the second
        /// fills it. For Line, Xrecord, Circle the array holds Line and Circle; a null collection
        /// gives an empty array.
        /// </summary>
        static public Entity[] ToEntityArray(this DBObjectCollection objects)
        {   
            int count = 0;
            if (objects != null)
            {
                foreach (var dbo in objects)
                {
                    if (dbo is Entity)
                        count++;
                }
            }
            Entity[] result = new Entity[count];
            if (objects != null)
            {
                int index = 0;
                foreach (var dbo in objects)
                {
                    if (dbo is Entity entity)
                        result[index++] = entity;
                }
            }
            return result;
        }

        /// <summary>
        /// Each member is intersected with otherEntity, projected onto plane, and all points
        /// accumulate in the one points collection; the foreach casts every member to Entity.
        /// </summary>
        static public void IntersectWith
        (
            this DBObjectCollection entities,
            Entity otherEntity,
            Intersect intersectType,
            Plane plane,
            Point3dCollection points
        )
        {
            if (entities != null)
            {
                foreach (Entity entity in entities)
                {
                    entity.IntersectWith(otherEntity, intersectType, plane, points, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Same accumulation without a projection plane; points from all members end up together,
        /// with nothing marking which member produced them.
        /// </summary>
        static public void IntersectWith
        (
            this DBObjectCollection entities,
            Entity otherEntity,
            Intersect intersectType,
            Point3dCollection points
        )
        {
            if (entities != null)
            {
                foreach (Entity entity in entities)
                {
                    entity.IntersectWith(otherEntity, intersectType, points, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Counts Solid3d members; other types and null entries are not counted.
        /// </summary>
        static public int SolidsCount(this DBObjectCollection entities)
        {
            int count = 0;
            foreach (object obj in entities)
            {
                if (obj is Solid3d)
                    count++;
            }
            return count;
        }

        static public ObjectIdCollection AddToModelSpace
        (
            this DBObjectCollection entities
        )
        {
            var result = new ObjectIdCollection();
            // result collects the ids that t.AddToModelSpace reports and is returned after t has
            // been disposed at the end of the using block.
            using (var t = new AutoTransaction())
            {
                t.AddToModelSpace(entities, result);
            }
            return result;
        }

        static public ObjectIdCollection AddCloneToModelSpace
        (
            this DBObjectCollection entities,
            Matrix3d? xform = null
        )
        {
            // Clones are inserted instead of the originals, so the passed entities are neither
            // added nor moved by xform.
            var clone = entities.CloneObjects();
            try
            {
                // Without a matrix the clones are added at the originals' positions.
                if (xform != null)
                    clone.TransformBy(xform.Value);

                return clone.AddToModelSpace();
            }
            finally
            {
                // The finally disposes the clone collection and its members even when the
                // transform or the insertion throws.
                clone.DisposeOf();
            }
        }
        static public Dictionary<DBObject, DBObject> ToDictionary(this DBObjectCollection entities)
        {
            // Each member maps to itself, so the dictionary works as a lookup set for Remove;
            // duplicate members overwrite one key through the indexer instead of throwing.
            Dictionary<DBObject, DBObject> result = new Dictionary<DBObject, DBObject>();
            if (entities != null)
            {
                foreach (DBObject entity in entities)
                    result[entity] = entity;
            }
            return result;
        }
    }
}
