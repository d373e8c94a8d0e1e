using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
	/// CLASS:			ModelNames
	/// 
	/// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
	/// 
	/// TYPE:			Data Storage Class
	/// 
	/// DESCRIPTION:	This class is a generic class data structure that is meant for storage in a collection class.
	/// 				It stores and composites even more specific classes.
	/// 
	///                 Contains a single bindable Display property.
	/// </summary>
	[Serializable]

    public class ModelNames : List<ModelName> {
        const string COMMA_SEPARATOR = ", ";

        /// <summary>
        /// Duplicate Ids are not rejected; GetModelName returns the first one.
        /// </summary>
        public ModelName Add(Guid id, string fileName, bool appendAsteriskToName) {
            var result = new ModelName(id, fileName, appendAsteriskToName);
            Add(result);
            return result;
        }

        public ModelName GetModelName(Guid id) {
            foreach (var result in this)
                if (result.Id == id) return result;
            return null;
        }

        public bool HasModelName(Guid id) {
            return GetModelName(id) != null;
        }

        public string Display { get { return ToString(); } }

        public override string ToString() {
            var sb = new StringBuilder();
            bool isFirst = true;
            // Sorted by name only for display; the list order is left unchanged, so "B, A"
            // displays as "A, B".
            foreach (var item in this.OrderBy(m => m.Name)) {
                if (isFirst) isFirst = false;
                else sb.Append(COMMA_SEPARATOR);
                sb.Append(item.Name);
            }

            var result = sb.ToString();
            return result;
        }

        public string ToStringMultiline() {
            var array = this.OrderBy(m => m.Name).Select(m => m.Name).ToArray();
            return string.Join(Environment.NewLine, array);
        }
    }
}
