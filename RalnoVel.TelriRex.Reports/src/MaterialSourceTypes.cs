/*
 * Carries four flags that say which material source kinds a listing includes. It is serializable,
 * so it can be stored or passed along with report settings.
 */
using System;

namespace RalnoVel.TelriRex.Reports
{
    [Serializable]
    public class MaterialSourceTypes
    {
        public bool IncludeConnection { get; set; }
        public bool IncludeFitting { get; set; }
        public bool IncludeProprietary { get; set; }
        public bool IncludeStandardConnection { get; set; }

        /// <summary>
        /// Leaves all four flags false, so callers set only the ones they want.
        /// </summary>
        public MaterialSourceTypes() {}

        /// <summary>
        /// Sets all four flags to the same value; true selects every source kind and false selects
        /// none.
        /// </summary>
        public MaterialSourceTypes(bool values)
        {
            IncludeConnection = values;
            IncludeFitting = values;
            IncludeProprietary = values;
            IncludeStandardConnection = values;
        }
    }
}
