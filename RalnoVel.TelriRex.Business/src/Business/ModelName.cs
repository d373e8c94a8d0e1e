using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
    /// CLASS:			ModelName
    /// 
    /// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
    /// 
    /// TYPE:			Data Storage Class
    /// 
    /// DESCRIPTION:	This class is a generic class data structure that is meant for storage in a collection class.
    /// 				It stores and composites even more specific classes.
    /// 
    ///                 Contains a single property Name.
    ///                 There is a constant string member variable.
    /// </summary>
    [Serializable]
    public class ModelName{
        /// <summary>
        /// Added to a name when the caller asks for it, so "Plan" becomes "Plan*".
        /// </summary>
        public const string ASTERISK = "*";

        public Guid Id { get; private set; }
        public string Name { get; private set; }

        public ModelName(Guid id, string fileName) {
            Id = id;
            Name = ModelInfo.GetName(fileName);
        }

        public ModelName(Guid id, string fileName, bool appendAsteriskToName) : this(id, fileName) {
            // The asterisk is added after the extension is stripped, so it ends the displayed
            // name.
            if (appendAsteriskToName) this.Name += ASTERISK;
        }
    }

}
