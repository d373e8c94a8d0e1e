/*
 * Adds the drawn-by operator to the six others. Unlike them it has no has-date flag, so DrawnDate
 * has no unset marker.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    public interface IDrawingOperatorsWithDrawn : IDrawingOperators {

        #region DrawnBy

        string DrawnBy {
            get;
            set;
        }

        DateTime DrawnDate {
            get;
            set;
        }

        string DrawnCertification {
            get;
            set;
        }

        string DrawnSignature {
            get;
            set;
        }

        #endregion
    }
}
