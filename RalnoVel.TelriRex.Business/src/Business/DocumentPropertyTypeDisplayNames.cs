/*
 * Builds a map from document property types to display names by walking every enum value, then
 * lets callers remove chosen types.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    public class DocumentPropertyTypeDisplayNames : Dictionary<DocumentPropertyTypeEnum, String>
    {
        public void AddAll(bool includeDeprecated = false)
        {
            foreach ( DocumentPropertyTypeEnum v in Enum.GetValues( typeof(DocumentPropertyTypeEnum) ) )
            {
                if ( v == DocumentPropertyTypeEnum.None )
                    continue;
                if ( v.IsDeprecated() && !includeDeprecated )
                    continue;
                // Prefers the listed display name and falls back to the enum's friendly name when
                // it is null or empty.
                var displayName             = DocumentPropertyTypeList.TryGetDisplayName(v);
                if ( String.IsNullOrEmpty(displayName) )
                    displayName = v.GetFriendlyName();
                // The indexer overwrites existing keys, so repeated calls do not throw on
                // duplicates, though earlier entries stay.
                this[v] = displayName;
            }
        }

        public void RemoveTypes(IEnumerable<DocumentPropertyTypeEnum> propertyTypes)
        {
            // A null list is ignored, and types not in the map are skipped.
            if (propertyTypes != null)
                foreach ( var v in propertyTypes )
                    this.Remove(v);
        }
    }
}
