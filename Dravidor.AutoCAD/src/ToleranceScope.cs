/*
 * Swaps AutoCAD's global geometry tolerance for the scope's lifetime and restores the earlier one
 * on Dispose.
 */
using System;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD;

public class ToleranceScope : IDisposable
{
    private Tolerance m_previousTolerance;

    public ToleranceScope(double vectorTolerance, double pointTolerance)
    {
        m_previousTolerance = Tolerance.Global;
        Tolerance.Global = new Tolerance(vectorTolerance, pointTolerance);
    }

    public void Dispose()
    {
        // Nested scopes restore correctly only when disposed in reverse order.
        Tolerance.Global = m_previousTolerance;
    }
}
