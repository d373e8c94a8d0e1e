/*
 * Holds four flags for which material sources to include. The parameterless constructor leaves all
 * four false, and the bool constructor sets all four to the value it is given.
 */
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class MaterialSourceTypes
    {
        public bool IncludeConnection { get; set; }
        public bool IncludeFitting { get; set; }
        public bool IncludeProprietaryItems { get; set; }
        public bool IncludeStandardConnection { get; set; }

        public MaterialSourceTypes()
        {
        }

        public MaterialSourceTypes(bool values)
        {
            IncludeConnection = values;
            IncludeFitting = values;
            IncludeProprietaryItems = values;
            IncludeStandardConnection = values;
        }
    }
}
