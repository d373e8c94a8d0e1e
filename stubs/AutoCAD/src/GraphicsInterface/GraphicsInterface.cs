// Stand-in for AutoCAD: Autodesk.AutoCAD.GraphicsInterface (drawables and transient graphics). The
// stand-in draws nothing: the transient manager keeps the list of what is shown.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable : RXObject
    {
        public virtual bool IsPersistent => false;
        public virtual long Id => 0;
    }

    public enum TransientDrawingMode
    {
        DirectShortTerm = 0,
        Highlight = 1,
        DirectTopmost = 2,
        Main = 3,
        Contrast = 4,
    }

    public sealed class TransientManager
    {
        private readonly List<Drawable> _transients = new List<Drawable>();

        private TransientManager() { }

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        /// <summary>The drawables shown now (stand-in).</summary>
        public IReadOnlyList<Drawable> Transients => _transients;

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (_transients.Contains(drawable))
                return false;
            _transients.Add(drawable);
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => _transients.Remove(drawable);
        public void UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers) { }
        /// <summary>
        /// This stub clears every transient whatever mode is given, unlike AutoCAD, which erases
        /// only those drawn in that mode.
        /// </summary>
        public bool EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            bool any = _transients.Count > 0;
            _transients.Clear();
            return any;
        }
    }
}
