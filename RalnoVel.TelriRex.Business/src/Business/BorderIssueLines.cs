using System;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Collection of <see cref="BorderIssueLine"/>s belonging to a <see cref="Border"/> 
    /// </summary>
    [Serializable()]
    public class BorderIssueLines :
        CoreBusinessListBase<BorderIssueLines, BorderIssueLine>
    {
        internal Border Border
        {
            get { return Parent as Border; }
        }

        /// <summary>
        /// Creates the line through the factory and adds it, so the insert override renumbers it to
        /// the end of the list.
        /// </summary>
        protected override object AddNewCore()
        {
            BorderIssueLine item = BorderIssueLine.NewBorderIssueLine();
            Add(item);
            return item;
        }

        /// <summary>
        /// Attempt to auto assign attributes to a new revision line, in practice this only works when this drawing
        /// has more than one revision
        /// </summary>
        /// <param name="item">new issue line</param>
        /// <param name="attributeList">attribute list for the drawing</param>
        public void AutoAssignAttributes(BorderIssueLine item, AttributeList attributeList)
        {
            if (Count > 1)
            {
                // Count - 2 because the new item is expected to be the last entry already; the
                // line before it is the one counted up from.
                BorderIssueLine lastItem = this[Count - 2];
                item.RevisionCode = TryIncrementAttribute(lastItem.RevisionCode, attributeList);
                item.RevisionAlternativeCode = TryIncrementAttribute(lastItem.RevisionAlternativeCode, attributeList);
                item.Description = TryIncrementAttribute(lastItem.Description, attributeList);
                item.DrawnBy = TryIncrementAttribute(lastItem.DrawnBy, attributeList);
                item.CheckedBy = TryIncrementAttribute(lastItem.CheckedBy, attributeList);
                item.ApprovedBy = TryIncrementAttribute(lastItem.ApprovedBy, attributeList);
                item.VerifiedBy = TryIncrementAttribute(lastItem.VerifiedBy, attributeList);
                item.Date = TryIncrementAttribute(lastItem.Date, attributeList);
                item.Notes = TryIncrementAttribute(lastItem.Notes, attributeList);
            }
        }

        /// <summary>
        /// Try to increment the attribute value.  Done by looking through the given value until a number
        /// is encountered, this number is then read and the result placed back into the value and tested to make
        /// sure it exists in the given attrbute list
        /// </summary>
        /// <param name="value">attribute value to try incerementing</param>
        /// <param name="attributeList">list of possible attribute values</param>
        /// <returns>empty string if can't increment, else incremented value</returns>
        /// <remarks>if leading zero exists will try to preserve</remarks>
        private string TryIncrementAttribute(string value, AttributeList attributeList)
        {
            const bool haveNotStartedNumberExtraction = false;
            const bool haveNotFinishedNumberExtraction = false;

            if (value == string.Empty) return string.Empty;
            bool extractionStarted = haveNotStartedNumberExtraction;
            bool extractionFinished = haveNotFinishedNumberExtraction;

            string prefix = String.Empty;
            string strNumber = String.Empty;
            string suffix = String.Empty;

            // Scans from the end, so the last run of digits is taken: "A12B3" splits into prefix
            // "A12B", number "3" and suffix "".
            for (int i = value.Length - 1; i >= 0 ; i--)
            {
                char c = value[i];

                if (!extractionFinished && char.IsDigit(c))
                {
                    strNumber = c + strNumber;
                    extractionStarted = true;
                }
                else
                {
                    // Once a digit run has started, any non-digit ends it and every earlier
                    // character goes to the prefix, even more digits.
                    if (extractionStarted)
                    {
                        extractionFinished = true;
                        prefix = c + prefix;
                    }
                    else suffix = c + suffix;
                }
            }

            // number should have been extracted by now
            int number;
            // Fails when no digit was found or the run is too long for an int, and an empty string
            // is returned instead.
            if (int.TryParse(strNumber, out number))
            {
                int leadingZeroes = NumberHelper.CalculateZeroPadding(strNumber);
                number++;
                // Worked example: "R09" gives 10, padded to two places as "R10". The value is kept
                // only if the attribute list has it as a tag.
                string strValue = prefix + NumberHelper.PadWithZeroes(number, leadingZeroes) + suffix;
                if (attributeList.HasTag(strValue)) return strValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// A line was added
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void InsertItem(int index, BorderIssueLine item)
        {
            // Every insert, replace or removal renumbers the whole list, so line numbers always
            // run 1, 2, 3 in list order.
            base.InsertItem(index, item);
            NormaliseLineNumbers();
        }

        /// <summary>
        /// A line was changed
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void SetItem(int index, BorderIssueLine item)
        {
            base.SetItem(index, item);
            NormaliseLineNumbers();
        }

        /// <summary>
        /// A line was removed
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            NormaliseLineNumbers();
        }

        /// <summary>
        /// Make issue line numbers consecutive
        /// </summary>
        private void NormaliseLineNumbers()
        {
            // Numbering is taken from list position alone; any stored LineNumber is overwritten.
            int n = 1;
            foreach (BorderIssueLine item in this)
                item.LineNumber = n++;
        }

        internal static BorderIssueLines NewBorderIssueLines()
        {
            return DataPortal.CreateChild<BorderIssueLines>();
        }

        internal static BorderIssueLines GetBorderIssueLines(RalnoVel.TelriRex.DalEf.BorderIssueLine[] data)
        {
            return DataPortal.FetchChild<BorderIssueLines>((object)data);
        }

        private void Child_Fetch(RalnoVel.TelriRex.DalEf.BorderIssueLine[] data)
        {
            // A null array leaves the list empty rather than failing.
            if (data == null) return;
            // List change events are off while loading so the bulk add raises no per-row notices;
            // each add still renumbers.
            RaiseListChangedEvents = false;
            foreach (RalnoVel.TelriRex.DalEf.BorderIssueLine row in data)
                Add(BorderIssueLine.GetBorderIssueLine(row));
            RaiseListChangedEvents = true;
        }
    }
}
