/*
 * Assigns a boxed value to a field by reference and calls MarkDirty only when the value really
 * changes; doubles count as unchanged within an absolute tolerance of 1e-10.
 */
using System;

namespace Dravidor.Business {
    public static class IStreamableExtensions {
        private const double TOLERANCE = 0.0000000001;

        public static void LoadField<T>(this IStreamable streamable, ref T field, object newValue) {
            T val = (T)newValue;
            if (field.Equals(val)) return;
            field = val;
            streamable.MarkDirty();
        }

        public static void LoadField(this IStreamable streamable, ref double field, object newValue)
        {
            double val = (double)newValue;
            // Example: 1.0 then 1.00000000001 differ by 1e-11, so there is no write and no
            // MarkDirty.
            if (Math.Abs(field - val) <= TOLERANCE) return;
            field = val;
            streamable.MarkDirty();
        }        
    }
}
