/*
 * Records differences between values read from a drawing and the matching database values, as one
 * MismatchItem per differing property. The CompareValues overloads choose the comparison by type:
 * Equals for general values, element by element for arrays, and a 0.1 tolerance for numbers.
 * Doubles and floats are converted to decimal before the tolerance check. Recorded items can be
 * looked up by property name or written out one per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class MismatchItems : List<MismatchItem>
    {
        private const string DOUBLE_FORMAT = "0.#";
        /// <summary>
        /// Differences up to and including this value count as equal.
        /// </summary>
        private const decimal TOLERANCE = 0.1m;

        public void Add(string propertyName, string dwgValue, string databaseValue)
        {
            base.Add(new MismatchItem(propertyName, dwgValue, databaseValue));
        }

        /// <summary>
        /// Returns the first item whose name is exactly equal, or null.
        /// </summary>
        public MismatchItem GetMismatchItem(string propertyName)
        {
            foreach (var item in this)
                if (item.PropertyName == propertyName) return item;
            return null;
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            foreach (var item in this)
                result.AppendLine(item.ToString());
            return result.ToString();
        }

        #region CompareValues

        /// <summary>
        /// dwgValue must not be null, or Equals throws. A null databaseValue is reported as a
        /// mismatch with a null database text.
        /// </summary>
        public void CompareValues<T>(string propertyName, T dwgValue, T databaseValue)
        {
            // Equals dispatches to T's own override, so a reference type without one is compared
            // by reference.
            if (!dwgValue.Equals(databaseValue))
                Add(propertyName, dwgValue.ToString(), databaseValue == null ? null : databaseValue.ToString());
        }

        /// <summary>
        /// SequenceEqual compares the arrays element by element and throws if either one is null.
        /// The recorded texts come from the array's ToString, which gives the type name rather than
        /// the contents.
        /// </summary>
        public void CompareValues(string propertyName, byte[] dwgValue, byte[] databaseValue)
        {
            if (!dwgValue.SequenceEqual(databaseValue))
                Add(propertyName, dwgValue.ToString(), databaseValue.ToString());
        }

        public void CompareValues(string propertyName, char[] dwgValue, char[] databaseValue)
        {
            if (!dwgValue.SequenceEqual(databaseValue))
                Add(propertyName, dwgValue.ToString(), databaseValue.ToString());
        }

        /// <summary>
        /// For example, 2 and 2.24 differ by 0.24, so an item is added with the texts "2" and
        /// "2.2". Values 2 and 2.1 differ by exactly 0.1 and are not reported.
        /// </summary>
        public void CompareValues(string propertyName, decimal dwgValue, decimal databaseValue)
        {
            if (Math.Abs(dwgValue - databaseValue) > TOLERANCE)
                Add(propertyName, dwgValue.ToString(DOUBLE_FORMAT), databaseValue.ToString(DOUBLE_FORMAT));
        }

        /// <summary>
        /// The decimal cast throws OverflowException for NaN, infinity or values outside decimal's
        /// range.
        /// </summary>
        public void CompareValues(string propertyName, double dwgValue, double databaseValue)
        {
            CompareValues(propertyName, (decimal)dwgValue, (decimal)databaseValue);
        }

        public void CompareValues(string propertyName, float dwgValue, float databaseValue)
        {
            CompareValues(propertyName, (decimal)dwgValue, (decimal)databaseValue);
        }

        #endregion CompareValues
    }

    public class MismatchItem
    {
        public string PropertyName { get; private set; }
        public string DwgValue { get; private set; }
        public string DatabaseValue { get; private set; }

        public MismatchItem(string propertyName, string dwgValue, string databaseValue)
        {
            PropertyName = propertyName;
            DwgValue = dwgValue;
            DatabaseValue = databaseValue;
        }

        /// <summary>
        /// Produces text such as "Width: 10; 12", with the drawing value first and the database
        /// value second.
        /// </summary>
        public override string ToString()
        {
            return PropertyName + ": " + DwgValue + "; " + DatabaseValue;
        }
    }
}
