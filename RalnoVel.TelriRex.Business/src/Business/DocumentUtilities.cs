/*
 * Splits a document name into a number and a revision code, either by a positional format or by
 * delimiters around or before the revision, and offers two small string edits for numbers. The
 * format parsers walk the format and the name side by side; a leading '*' makes them work from the
 * end by reversing both strings and mapping indices back afterwards. Results and positions return
 * through ref parameters, and the format parsers only record a start index that is still negative,
 * so callers pass -1 in.
 */
using System;
using System.Linq;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Utilities for handling TelriRex Documents.
    /// Like <see cref="Softbiz.Cooperative.Business"/>.<see cref="DocumentUtilities"/>, 
    /// but in a form that can be included in the domain model.
    /// </summary>
    public static class DocumentUtilities
    {
        /// <summary>
        /// In the format, 'R' marks a revision character and '?' a position that is skipped; other
        /// characters are ignored. Example: format "????RR" on "1234AB" gives revision "AB" at 4..5
        /// and number "1234" at 0..3.
        /// </summary>
        public static bool TryParseRevisionUsingFormat(string name, ref string number, ref string revisionCode, ref int indexNumStart, ref int indexNumEnd, ref int indexRevStart, ref int indexRevEnd, string format)
        {
            int formatLength = format.Length;
            if (format.Contains('*'))
                formatLength--;
            if (name.Length < formatLength)
                return false;

            number = string.Empty;
            revisionCode = string.Empty;
            
            bool reverse = false;
            if (format.StartsWith("*"))
            {
                reverse = true;
                // Reversing lets a format anchored at the end be matched from index 0; the '*'
                // then sits at the end of the reversed format, beyond formatLength, so the loop
                // never reads it.
                name = name.Reverse();
                format = format.Reverse();
            }

            int separatorIndex = -1;
            for (int i = 0; i < formatLength; i++)
            {
                if (i >= name.Length)
                    break;

                char fC = format[i];
                char nC = name[i];

                switch (fC)
                {
                    case 'R':
                        // Going forward the separator is fixed at the first 'R'; in reverse it
                        // moves to every 'R' and to any '?' after one, so it ends at the last
                        // suffix position and the number is whatever lies past it.
                        if ((separatorIndex < 0) | reverse)
                            separatorIndex = i;
                        if (indexRevStart < 0)
                            indexRevStart = i;
                        indexRevEnd = i;
                        revisionCode += nC.ToString();
                        break;
                    case '?':
                        if (separatorIndex >= 0 & reverse)
                            separatorIndex = i;
                        break;
                }
            }

            // A format with no 'R' positions still returns true, with "-" as the revision code.
            if (revisionCode == string.Empty)
                revisionCode = "-";

            if ((separatorIndex >= 0) && (name.Length > separatorIndex))
            {
                if (reverse)
                    number = name.Substring(separatorIndex + 1);
                else
                    number = name.Substring(0, separatorIndex);
            }

            if (reverse)
            {
                number = number.Reverse();
                revisionCode = revisionCode.Reverse();
                // Example: format "*R" on "DOC12B": the reversed name "B21COD" yields revision "B"
                // at 0 and number "21COD"; mapped back with length 6, the revision sits at 5..5
                // and the number "DOC12" at 0..4.
                if (indexRevStart >= 0)
                {
                    int tempIndex = indexRevStart;
                    indexRevStart = name.Length - 1 - indexRevEnd;
                    indexRevEnd = name.Length - 1 - tempIndex;
                }
            }
            if (number != string.Empty)
            {
                indexNumStart = 0;
                indexNumEnd = indexRevStart - 1;
            }

            // Trimming happens after the indices are set, so the indices can span spaces that the
            // returned strings lack.
            number = number.Trim();
            revisionCode = revisionCode.Trim();

            return true;
        }

        /// <summary>
        /// Only the characters under 'N' positions are copied: "NNN-??" on "ABC-01" gives "ABC" at
        /// 0..2, and gaps between 'N' positions are dropped from the text but still spanned by the
        /// indices.
        /// </summary>
        public static bool TryParseNumberUsingFormat(string name, ref string number, ref int indexNumStart, ref int indexNumEnd, string format)
        {
            int formatLength = format.Length;
            if (format.Contains('*'))
                formatLength--;
            if (name.Length < formatLength)
                return false;

            number = string.Empty;

            bool reverse = false;
            if (format.StartsWith("*"))
            {
                reverse = true;
                name = name.Reverse();
                format = format.Reverse();
            }

            for (int i = 0; i < formatLength; i++)
            {
                if (i >= name.Length)
                    break;

                char fC = format[i];
                char nC = name[i];

                switch (fC)
                {
                    case 'N':
                        if (indexNumStart < 0)
                            indexNumStart = i;
                        indexNumEnd = i;
                        number += nC.ToString();
                        break;
                }
            }

            if (reverse)
            {
                number = number.Reverse();
                // Example: "*NN" on "XY12" reads "21" at reversed 0..1, which becomes "12" at
                // 2..3.
                if (indexNumStart >= 0)
                {
                    int tempIndex = indexNumStart;
                    indexNumStart = name.Length - 1 - indexNumEnd;
                    indexNumEnd = name.Length - 1 - tempIndex;
                }
            }
            number = number.Trim();

            return true;
        }

        /// <summary>
        /// Example: "Plan 12 [B]" with "[" and "]" gives number "Plan 12", revision "B",
        /// indexRevStart 9 and indexRevEnd 10, which is the suffix position itself.
        /// </summary>
        public static bool TryParseNumberAndRevision(string name, ref string number, ref string revisionCode, ref int indexNumStart, ref int indexNumEnd, ref int indexRevStart, ref int indexRevEnd, string prefix, string suffix, bool requirePrecedingDigit)
        {
            if (string.IsNullOrEmpty(suffix))
                return TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, prefix, requirePrecedingDigit);

            int pIndex = name.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
            int sIndex = name.LastIndexOf(suffix, StringComparison.CurrentCultureIgnoreCase);
            // The two indexes are equal only when prefix and suffix match at the same spot, such
            // as identical strings; the prefix is then sought again before that spot.
            if (pIndex == sIndex && pIndex > 0)
            {
                // In names:  "Plan ABC (Revision X)",  the last paren is the prefix, but we are looking for the 2nd last
                // (ie. where the prefix and suffix are different strings).
                string str = name.Substring(0, pIndex);
                pIndex = str.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
            }

            if (pIndex >= 0 && sIndex >= 0 && sIndex > pIndex && sIndex - pIndex > 1)
            {
                if (requirePrecedingDigit)
                {
                    if (pIndex == 0)
                        return false;
                    else
                    {
                        // The name is cut at the rejected prefix and searched again, so an earlier
                        // delimited part can still match; the cut also drops the current suffix,
                        // and the name shrinks on each call, which ends the recursion.
                        if (!char.IsDigit(name[pIndex - 1]))
                        {
                            name = name.Substring(0, pIndex);
                            return TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, prefix, suffix, requirePrecedingDigit);
                        }
                    }
                }
                number = name.Substring(0, pIndex).Trim();
                pIndex += prefix.Length;
                revisionCode = name.Substring(pIndex, sIndex - pIndex).Trim();
                indexNumStart = 0;
                indexNumEnd = number.Length;
                indexRevStart = pIndex;
                indexRevEnd = sIndex;
                return true;
            }
            return false;
        }

        public static bool TryParseNumberAndRevision(string name, ref string number, ref string revisionCode, ref int indexNumStart, ref int indexNumEnd, ref int indexRevStart, ref int indexRevEnd, string prefix, bool requirePrecedingDigit)
        {
            int pIndex = name.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
            if (pIndex > 0 && pIndex < name.Length - 1)
            {
                if (requirePrecedingDigit)
                {
                    if (pIndex == 0)
                        return false;
                    else
                    {
                        if (!char.IsDigit(name[pIndex - 1]))
                        {
                            name = name.Substring(0, pIndex);
                            return TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, prefix, requirePrecedingDigit);
                        }
                    }
                }
                // Number and indexRevStart are written before the revision is known to be
                // non-empty, so a false return can still leave them changed.
                number = name.Substring(0, pIndex).Trim();
                indexRevStart = pIndex + prefix.Length;

                string revCode = string.Empty;
                for (int i = indexRevStart; i < name.Length; i++)
                {
                    char c = name[i];
                    if (char.IsWhiteSpace(c))
                        indexRevStart = i + 1;
                    else break;
                }
                indexRevEnd = indexRevStart;

                // The revision is the run of letters and digits after any spaces: "DWG-100_B2.dwg"
                // with "_" gives number "DWG-100" and revision "B2" at 8..9, the dot ending the
                // run.
                for (int i = indexRevStart; i < name.Length; i++)
                {
                    char c = name[i];
                    if (char.IsLetterOrDigit(c))
                    {
                        revCode += c.ToString();
                        indexRevEnd = i;
                    }
                    else break;
                }
                if (revCode != string.Empty)
                {
                    indexNumStart = 0;
                    indexNumEnd = number.Length;
                    revisionCode = revCode;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries "[...]", then "(...)", then a trailing "_" revision, stopping at the first
        /// success, with no digit required before the delimiter. Positions stay in locals and are
        /// discarded; a false result can still carry a number changed by the "_" attempt.
        /// </summary>
        public static bool TryParseNumberAndRevisionWithSimplePrefixAndSuffix(string name, out string number, out string revisionCode)
        {
            number = name;
            revisionCode = "-";

            int indexNumStart = -1;
            int indexNumEnd = -1;
            int indexRevStart = -1;
            int indexRevEnd = -1;

            if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "[", "]", false))
                return true;
            
            if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "(", ")", false))
                return true;
            
            if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "_", false))
                return true;

            return false;
        }

        public static string SearchAndReplaceNumber(string number, string findWhat, string replaceWith, StringComparison stringComparison)
        {
            // An empty findWhat would match at every start index and never advance the loop, so
            // the number is returned unchanged.
            if (string.IsNullOrEmpty(findWhat))
                return number;

            if (replaceWith == null)
                return number;

            int index;
            int start = 0;
            // Every match is replaced, and each search resumes after the text just inserted.
            while ((index = number.IndexOf(findWhat, start, stringComparison)) >= 0)
            {
                string s1 = number.Substring(0, index);
                string s2 = number.Substring(index + findWhat.Length);
                number = s1 + replaceWith + s2;
                start = index + replaceWith.Length;
            }
            return number;
        }

        public static string TrimFromEndOfNumber(string number, string trimFromEnd)
        {
            if (string.IsNullOrEmpty(trimFromEnd))
                return number;
            // EndsWith without a comparison argument is culture- and case-sensitive, and only one
            // occurrence is removed: trimming "A" from "BAA" gives "BA".
            if (number.EndsWith(trimFromEnd))
            {
                int length = number.Length - trimFromEnd.Length;
                number = number.Substring(0, length);
            }

            return number;
        }
    }
}
