#region Using directives

using System;
using System.Linq;

#endregion

namespace RalnoVel.TelriRex.DocumentManagement
  {
  public static class DocumentUtilities
    {
    /// <summary>
    /// Matches a file name against a positional format: 'R' marks a revision character and '?' a
    /// prefix character, and with a leading '*' the matching runs from the end of the name. The
    /// index refs are only set when still negative or on a match, so callers must pass them in as
    /// -1.
    /// </summary>
    public static bool TryParseRevisionUsingFormat(
        string name
      , ref string number
      , ref string revisionCode
      , ref int indexNumStart
      , ref int indexNumEnd
      , ref int indexRevStart
      , ref int indexRevEnd
      , string format)
      {
      var formatLength = format.Length;
      if (format.Contains('*')) formatLength--;
      // The '*' takes up no position, so a format of "*??RR" needs a name of at least four
      // characters.
      if (name.Length < formatLength) return false;
      // Go!
      number = string.Empty;
      revisionCode = string.Empty;
      bool indexByReverse = false;
      // Format with '*' at beginning means process string/format in reverse
      if (format.StartsWith("*"))
        {
        // name and format reversed
        indexByReverse = true;
        // Reverse() here is an extension on string, so after this index 0 is the last character of
        // the original name.
        name = name.Reverse();
        format = format.Reverse();
        }
      int indexOfFirstNonPrefixChar = -1;
      for (int index = 0; index < formatLength; index++)
        {
        if (index >= name.Length) break;
        var formatChar = format[index];
        var charAtIndex = name[index];
        switch (formatChar)
          {
        case '?':
          // This is a prefix character
          if (indexOfFirstNonPrefixChar >= 0 && indexByReverse)
            indexOfFirstNonPrefixChar = index;
          // Ignore this character
          break;
        case 'R':
          // This is a revision indicator
          if (indexOfFirstNonPrefixChar < 0 || indexByReverse)
            indexOfFirstNonPrefixChar = index;
          // The first match fixes the start and every later match moves the end, so "RR" at
          // positions 3 and 4 gives start 3 and end 4.
          if (indexRevStart < 0) indexRevStart = index;
          indexRevEnd = index;
          revisionCode += charAtIndex;
          break;
          }
        }
      // A format with no 'R' positions, or a name too short to reach them, gives "-" rather than
      // an empty code.
      if (revisionCode == string.Empty)
        revisionCode = "-";
      if (indexOfFirstNonPrefixChar >= 0 && name.Length > indexOfFirstNonPrefixChar)
        {
        // In reverse mode the number is whatever comes after the last marker position in the
        // reversed name, which is the front of the original name.
        if (indexByReverse)
          number = name.Substring(indexOfFirstNonPrefixChar + 1);
        else
          number = name.Substring(0, indexOfFirstNonPrefixChar);
        }
      if (indexByReverse)
        {
        number = number.Reverse();
        revisionCode = revisionCode.Reverse();
        // Adjust revision index indicators
        if (indexRevStart >= 0)
          {
          int indexTemp = indexRevStart;
          // Mirrors the positions back onto the original name: with a length of 10 and reversed
          // positions 0..1, the result is 8..9.
          indexRevStart = name.Length - 1 - indexRevEnd;
          indexRevEnd = name.Length - 1 - indexTemp;
          }
        }
      if (number != string.Empty)
        {
        indexNumStart = 0;
        // The number is taken to run up to the character before the revision, so indexNumEnd is -1
        // when no revision position was found.
        indexNumEnd = indexRevStart - 1;
        }
      number = number.Trim();
      revisionCode = revisionCode.Trim();
      return true;
      }

    /// <summary>
    /// Same positional scheme as TryParseRevisionUsingFormat, but it collects the 'N' characters
    /// into the number. The index refs must also be passed in as -1 here.
    /// </summary>
    public static bool TryParseNumberUsingFormat(
        string name
      , ref string number
      , ref int indexNumStart
      , ref int indexNumEnd
      , string format)
      {
      var formatLength = format.Length;
      if (format.Contains('*')) formatLength--;
      if (name.Length < formatLength) return false;
      // Go!
      number = string.Empty;
      bool indexByReverse = false;
      // Format with '*' at beginning means process string/format in reverse
      if (format.StartsWith("*"))
        {
        // name and format reversed
        indexByReverse = true;
        name = name.Reverse();
        format = format.Reverse();
        }
      for (int index = 0; index < formatLength; index++)
        {
        if (index >= name.Length) break;
        var formatChar = format[index];
        var charAtIndex = name[index];
        switch (formatChar)
          {
        case 'N':
          // This is a number character
          if (indexNumStart < 0) indexNumStart = index;
          indexNumEnd = index;
          number += charAtIndex;
          break;
          }
        }
      if (indexByReverse)
        {
        number = number.Reverse();
        // Adjust number index indicators
        if (indexNumStart >= 0)
          {
          int indexTemp = indexNumStart;
          indexNumStart = name.Length - 1 - indexNumEnd;
          indexNumEnd = name.Length - 1 - indexTemp;
          }
        }
      number = number.Trim();
      return true;
      }

    /// <summary>
    /// Use for eg. "This Is Filename Number 4 {A}.doc"
    /// </summary>
    /// <param name="name"></param>
    /// <param name="number"></param>
    /// <param name="revisionCode"></param>
    /// <returns></returns>
    public static bool TryParseNumberAndRevision(
        string name
      , ref string number
      , ref string revisionCode
      , ref int indexNumStart
      , ref int indexNumEnd
      , ref int indexRevStart
      , ref int indexRevEnd
      , string prefix
      , string suffix
      , bool requirePrecedingDigit)
      {
      // Both searches ignore case and take the last occurrence, so the revision comes from the
      // rightmost tag pair.
      var indexTagSuffix = name.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
      var indexTagEnd = name.LastIndexOf(suffix, StringComparison.CurrentCultureIgnoreCase);

      // When prefix and suffix are the same string, both searches find the same character, so the
      // prefix is searched for again to the left of it.
      if (indexTagSuffix == indexTagEnd && indexTagSuffix > 0)
        {
        // We can get to this situation if something (like the recently added 
        // [VersionNumber] field) uses the same characters... so let's try again
        // with only the left part of the string... i.e. let's over-write the 
        // revision.
        var temp1 = name.Substring(0, indexTagSuffix);
        indexTagSuffix = temp1.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
        }

      // Needs at least one character between the tags, so "{}" is rejected.
      if (indexTagSuffix >= 0 && indexTagEnd >= 0 && indexTagEnd > indexTagSuffix /* make sure there is something between the tags*/
        && indexTagEnd - indexTagSuffix > 1)
        {
        if (requirePrecedingDigit)
          {
          /* We could have a document with title with lots of revisions, e.g.:
           * Report_Class_A_Ship_List_07{A}.pdf
           * Report_Class_A_Ship_List_07[A]{Rev 1}.pdf
           * Report_Class_A_Ship_List_07[A]{Rev.2}.pdf
           * Report_Class_A_Ship_List_07[A]{Rev 3}.pdf
           * Report_Class_A_Ship_List_07[A]{Revision 3B}.pdf
           * Report_Class_A_Ship_List_07[A]-E{Un Revision}.pdf
           * Report_Class_A_Ship_List_07[A]-E{Rev 3}.pdf
           * Report_Class_A_Ship_List_07[A]-E{Rev3}.pdf
           If the digit before the tag is required, then the "E" is recognised below
           if a search is performed with indexTagSuffix = name.LastIndexOf(prefix) first.
           However...
           If the digit before the tag is not required, TelriRex does not see the correct revision
           if a search is performed with indexTagSuffix = name.LastIndexOf(prefix) first.
           To counter this, I force indexTagSuffix = name.LastIndexOf(prefix) to be greater than 0 above */
          if (indexTagSuffix == 0) return false;
          // The text before the tag must end in a digit; if it does not, the tag is cut off and
          // the search repeats on the rest of the name.
          if (!char.IsDigit(name[indexTagSuffix - 1]))
            {
            // Remove the tag characters from the string
            name = name.Substring(0, indexTagSuffix);
            return TryParseNumberAndRevision(name, ref number, ref revisionCode, 
              ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, 
              prefix, suffix, requirePrecedingDigit);
            }
          }
        number = name.Substring(0, indexTagSuffix).Trim();
        indexTagSuffix += prefix.Length;
        revisionCode = name.Substring(indexTagSuffix, indexTagEnd - indexTagSuffix).Trim();
        indexNumStart = 0;
        // Covers the trimmed number's length, not the position of the tag.
        indexNumEnd = number.Length;
        // Points just past the prefix, before any whitespace is trimmed from the code.
        indexRevStart = indexTagSuffix;
        indexRevEnd = indexTagEnd;
        return true;
        }
      else
        return false;
      }

    /// <summary>
    /// Prefix-only variant: the revision is the run of letters and digits that follows the last
    /// prefix, after any whitespace is skipped.
    /// </summary>
    public static bool TryParseNumberAndRevision(
        string name
      , ref string number
      , ref string revisionCode
      , ref int indexNumStart
      , ref int indexNumEnd
      , ref int indexRevStart
      , ref int indexRevEnd
      , string prefix
      , bool requirePrecedingDigit)
      {
      var indexPrefix = name.LastIndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
      // Prefix must be at least one character before end of file extension
      if (indexPrefix > 0 && indexPrefix < name.Length - 1)
        {
        if (requirePrecedingDigit)
          {
          if (indexPrefix == 0) return false;
          if (!char.IsDigit(name[indexPrefix - 1]))
            {
            // Remove the tag characters from the string
            name = name.Substring(0, indexPrefix);
            return TryParseNumberAndRevision(name, ref number, ref revisionCode, 
              ref indexNumStart, ref indexNumEnd, ref indexRevStart, ref indexRevEnd, 
              prefix, requirePrecedingDigit);
            }
          }
        number = name.Substring(0, indexPrefix).Trim();
        indexRevStart = indexPrefix + prefix.Length;
        var remainder = string.Empty;
        for (int i = indexRevStart; i < name.Length; i++)
          {
          var ch = name[i];
          if (char.IsWhiteSpace(ch))
            indexRevStart = i + 1;
          else
            break;
          }
        // If nothing follows, remainder stays empty and the method falls through to return false.
        indexRevEnd = indexRevStart;
        for (int i = indexRevStart; i < name.Length; i++)
          {
          var ch = name[i];
          if (char.IsLetterOrDigit(ch))
            {
            remainder += ch;
            indexRevEnd = i;
            }
          else
            break;
          }
        if (remainder != string.Empty)
          {
          indexNumStart = 0;
          indexNumEnd = number.Length;
          revisionCode = remainder;
          return true;
          }
        }
      return false;
      }

    /// <summary>
    /// On failure the outputs keep their defaults: the whole name as the number and "-" as the
    /// code.
    /// </summary>
    public static bool TryParseNumberAndRevisionWithSimplePrefixAndSuffix(
        string name, out string number, out string revisionCode)
      {
      number = name;
      revisionCode = "-";
      int indexNumStart = -1;
      int indexNumEnd = -1;
      int indexRevStart = -1;
      int indexRevEnd = -1;
      // Try these suffixes and prefixes combinations in the sequences given
      if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, 
          ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "[", "]", false /* requirePrecedingDigit */))
        return true;
      if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, 
          ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "(", ")", false))
        return true;
      if (TryParseNumberAndRevision(name, ref number, ref revisionCode, ref indexNumStart, 
          ref indexNumEnd, ref indexRevStart, ref indexRevEnd, "_", false))
        return true;
      return false;
      }

    /// <summary>
    /// Replaces every occurrence. The search resumes after the inserted text, so a replacement that
    /// contains findWhat does not loop forever.
    /// </summary>
    public static string SearchAndReplaceNumber(string number, string findWhat, string replaceWith, StringComparison stringComparison)
      {
      if (string.IsNullOrEmpty(findWhat))
        return number;
      // A null replacement leaves the number unchanged, while an empty string removes each match.
      if (replaceWith == null)
        return number;
      var index = -1;
      var startIndex = 0;
      while((index = number.IndexOf(findWhat, startIndex, stringComparison)) >= 0)
        {
        var prefix = number.Substring(0, index);
        var suffix = number.Substring(index+findWhat.Length);
        number = prefix + replaceWith + suffix;
        startIndex = index + replaceWith.Length;
        }
      return number;
      }

    public static string TrimFromEndOfNumber(string number, string trimFromEnd)
      {
      if (string.IsNullOrEmpty(trimFromEnd))
        return number;
      // Culture-sensitive and case-sensitive, and it removes only one trailing occurrence.
      if (number.EndsWith(trimFromEnd))
        {
        var endingIndex = number.Length - trimFromEnd.Length;
        number = number.Substring(0, endingIndex);
        }
      return number;
      }
    }
  }
