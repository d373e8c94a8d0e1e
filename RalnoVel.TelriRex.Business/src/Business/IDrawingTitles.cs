/*
 * Exposes a byte-typed Line value, so 0 to 255, and an ascending sort operation.
 */
namespace RalnoVel.TelriRex.Business {
    public interface IDrawingTitles {

        #region public properties
        
        /// <summary>
        /// 
        /// </summary>
        byte Line {
            get;
        }


        #endregion // public properties

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        void SortAscending();

        #endregion // public methods
    }
}
