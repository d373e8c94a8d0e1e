// Stand-in for AutoCAD: the Autodesk.AutoCAD.Geometry value collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>Common base of the stand-in's list collections (disposable like the host's wrappers).</summary>
    public class StandInCollection<T> : Collection<T>, IDisposable
    {
        public StandInCollection() { }
        public StandInCollection(IEnumerable<T> items) { if (items != null) foreach (var i in items) Add(i); }
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Dispose in this stub only sets IsDisposed, and the items stay readable afterwards,
        /// unlike AutoCAD, whose collections are disposable wrappers that release their native
        /// storage on Dispose.
        /// </summary>
        public virtual void Dispose() { IsDisposed = true; }
        public T[] ToArray() { var a = new T[Count]; CopyTo(a, 0); return a; }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
    }

    public class Point3dCollection : StandInCollection<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
        public int Capacity { get; set; }
    }

    public class Point2dCollection : StandInCollection<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(Point2d[] points) : base(points) { }
    }

    public class Vector3dCollection : StandInCollection<Vector3d>
    {
        public Vector3dCollection() { }
        public Vector3dCollection(Vector3d[] vectors) : base(vectors) { }
    }

    public class DoubleCollection : StandInCollection<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(double[] values) : base(values) { }
    }

    public class IntegerCollection : StandInCollection<int>
    {
        public IntegerCollection() { }
        public IntegerCollection(int[] values) : base(values) { }
    }
}
