/*
 * Samples a curve at one parameter, keeping its point and first derivative, with settable previous
 * and next links so other code can chain nodes into a list.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    public class FacetCurveNode
    {
        private double m_parameter;

        private Vector3d m_tangent;

        private Point3d m_point;

        private FacetCurveNode m_previous;

        private FacetCurveNode m_next;

        public FacetCurveNode(double parameter, Curve curve)
        {
            m_parameter = parameter;
            m_previous = null;
            m_next = null;

            // If sampling throws, the exception is reported and Point and Tangent keep their
            // default zero values, but the node is still built.
            try
            {
                m_point = curve.GetPointAtParameter(m_parameter);
                // The derivative is not normalized, so its length depends on the curve's
                // parameterization.
                m_tangent = curve.GetFirstDerivative(m_parameter);
            }
            catch (System.Exception ex)
            {
                MessageTools.ShowException(ex, null);
            }
        }

        public Vector3d Tangent
        {
            get { return m_tangent; }
        }

        public Point3d Point
        {
            get { return m_point; }
        }

        public double Parameter
        {
            get { return m_parameter; }
        }

        public FacetCurveNode Previous
        {
            get { return m_previous; }
            set { m_previous = value; }
        }

        public FacetCurveNode Next
        {
            get { return m_next; }
            set { m_next = value; }
        }
    }
}
