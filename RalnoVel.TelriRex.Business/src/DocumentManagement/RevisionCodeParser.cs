/*
 * Parses, creates and increments revision codes in a scheme fixed by the DocumentRevisionCodeFlags
 * given at construction. The flags choose one of five layouts, always tested in the same order
 * (major.minor numbers, integer, letter, number-letter, letter-number), plus minimum digit counts,
 * start values, letter case, a dot separator and letters to skip. Parsing splits a code into
 * leading runs of digits or letters and must consume the whole string. Each Bump method re-parses
 * the code, increments one part through BumpNumbers or BumpLetters, and joins the parts again with
 * JoinMajorMinor. The flags are never changed after construction, so an instance can be reused for
 * any number of codes.
 */
#region Using directives

using System;
using System.Linq;
using System.Text;
using Dravidor.Cooperative.Common;

#endregion

namespace RalnoVel.TelriRex.DocumentManagement
  {
  /// <summary>
  /// Simplifies parsing of revision code.
  /// </summary>
  public class RevisionCodeParser
    {
    #region Private constants

    /// <summary>
    /// Source of left padding: a Substring of it supplies the zeros, and the minimum-digit settings
    /// need at most three.
    /// </summary>
    private const string ZEROS = "00000";
    private const string DOT = ".";
    private const string ONE = "1";
    private const string ZERO = "0";

    #endregion

    #region Ctor

    public RevisionCodeParser(DocumentRevisionCodeFlags revisionCodeFlags)
      {
      RevisionCodeFlags = revisionCodeFlags;
      }

    #endregion

    #region Properties

    public DocumentRevisionCodeFlags RevisionCodeFlags { get; private set; }

    /// <summary>
    /// Gets the initial revision.
    /// </summary>
    /// <value>The initial revision.</value>
    public string InitialValue
      {
      get
        {
        // When several layout flags are set, the first one tested here wins, matching TryParse and
        // the Bump methods. With UseUpperCaseLetters and default start values, number-letter gives
        // "0A", or "0.A" with UseDotSeparator.
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorDotMinorNumber))
          return JoinMajorMinor(MajorInitialValue, MinorInitialValue);
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Integer))
          return MajorInitialValue;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Letter))
          return LetterInitialValue;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
          return JoinMajorMinor(MajorInitialValue, LetterInitialValue);
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.LetterNumber))
          return JoinMajorMinor(LetterInitialValue, MinorInitialValue);
        return string.Empty;
        }
      }

    /// <summary>
    /// Builds the first major number as MajorMinimumDigits - 1 zeros followed by 1 or 0;
    /// MajorMinDigits3 with MajorStartAt1 gives "00" + "1" = "001".
    /// </summary>
    private string MajorInitialValue
      {
      get
        {
        var digits = this.MajorMinimumDigits;
        var zeros = digits - 1;
        var zerosStr = string.Empty;
        if (zeros > 0) zerosStr = ZEROS.Substring(0, zeros);
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorStartAt1))
          return zerosStr + ONE;
        return zerosStr + ZERO;
        }
      }

    private int MajorMinimumDigits
      {
      get
        {
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorMinDigits4))
          return 4;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorMinDigits3))
          return 3;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorMinDigits2))
          return 2;
        return 1;
        }
      }

    private string MinorInitialValue
      {
      get
        {
        // In the number-letter layout the second part is a letter, so its reset value is the first
        // unskipped letter; otherwise it is padded like MajorInitialValue using the Minor flags.
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
          return LetterInitialValue;
        var digits = this.MinorMinimumDigits;
        var zeros = digits - 1;
        var zerosStr = string.Empty;
        if (zeros > 0) zerosStr = ZEROS.Substring(0, zeros);
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MinorStartAt1))
          return zerosStr + ONE;
        return zerosStr + ZERO;
        }
      }

    private int MinorMinimumDigits
      {
      get
        {
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MinorMinDigits4))
          return 4;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MinorMinDigits3))
          return 3;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MinorMinDigits2))
          return 2;
        return 1;
        }
      }

    private string LetterInitialValue
      {
      get
        {
        // Returns the first letter from A to Z that is not skipped, lower-cased unless
        // UseUpperCaseLetters is set; if A and B are skipped, the result is "C" or "c".
        for (char ch = 'A'; ch <= 'Z'; ch++)
          {
          if (IsLetterSkipped(ch))
            continue;
          if (!RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseUpperCaseLetters))
            return char.ToLower(ch).ToString();
          return ch.ToString();
          }
        // All letters of the alphabet have been excluded.
        return string.Empty;
        }
      }

    private bool IsLetterSkipped(char ch)
      {
      ch = char.ToUpper(ch);
      // Each letter has its own skip bit, starting at bit 31 (2147483648 is 1 << 31) for A and
      // rising to bit 56 for Z. The flags are widened to long so those bits can be tested; for C,
      // bitIndex is 2, so bit 33 is tested.
      var bitIndex = (int)ch - 'A';
      var compareWith = 2147483648L << bitIndex;
      return ((long)RevisionCodeFlags & compareWith) != 0;
      }

    /// <summary>
    /// Joins the parts as major.minor when UseDotSeparator is set (3.B), otherwise concatenates
    /// them (3B).
    /// </summary>
    private string JoinMajorMinor(string major, string minor)
      {
      if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseDotSeparator))
        return major + DOT + minor;
      return major + minor;
      }

    public bool HasMinor
      {
      get
        {
        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorDotMinorNumber))
          return true;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Integer))
          return false;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Letter))
          return false;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
          return true;
        else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.LetterNumber))
          return true;
        else
          return false;
        }
      }

    #endregion

    #region Core functions

    /// <summary>
    /// On success, major holds the first part and minor the second, or null for one-part layouts.
    /// TryParseInteger, TryParseLetter, TryParseMajorMinor and this method when no layout flag is
    /// set return null for both on failure. Trailing characters make the parse fail.
    /// </summary>
    public bool TryParse(string revisionCode, out string major, out string minor)
      {
      if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorDotMinorNumber))
        return TryParseMajorMinor(revisionCode, out major, out minor);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Integer))
        {
        minor = null;
        return TryParseInteger(revisionCode, out major);
        }
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Letter))
        {
        minor = null;
        return TryParseLetter(revisionCode, out major);
        }
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
        {
        minor = null;
        return TryParseNumberLetter(revisionCode, out major, out minor);
        }
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.LetterNumber))
        return TryParseLetterNumber(revisionCode, out major, out minor);
      major = minor = null;
      return false;
      }

    /// <summary>
    /// Expects digits, the dot when UseDotSeparator is set, then digits, with nothing left over.
    /// With the dot flag, "2.10" gives "2" and "10"; "2." fails because AdvancePastDot needs a
    /// character after the dot, and "2.1a" fails on the leftover "a".
    /// </summary>
    private bool TryParseMajorMinor(string revisionCode, out string major, out string minor)
      {
      var working = revisionCode;
      if (ParseNumbers(working, out major, out working))
        {
        if ((working = AdvancePastDot(working)) != null)
          {
          if (ParseNumbers(working, out minor, out working))
            {
            if (string.IsNullOrEmpty(working))
              return true;
            }
          }
        }
      major = minor = null;
      return false;
      }

    /// <summary>
    /// Succeeds only when every character is a digit; "007" is returned with its zeros kept.
    /// </summary>
    private bool TryParseInteger(string revisionCode, out string major)
      {
      var working = revisionCode;
      if (ParseNumbers(working, out major, out working))
        {
        if (string.IsNullOrEmpty(working))
          return true;
        }
      major = null;
      return false;
      }

    private bool TryParseLetter(string revisionCode, out string major)
      {
      var working = revisionCode;
      if (ParseLetters(working, out major, out working))
        {
        if (string.IsNullOrEmpty(working))
          return true;
        }
      major = null;
      return false;
      }

    /// <summary>
    /// Digits, then letters, with a dot between them only when UseDotSeparator is set. Without the
    /// flag "3B" gives "3" and "B", and "3.B" fails because the dot is not a letter.
    /// </summary>
    private bool TryParseNumberLetter(string revisionCode, out string major, out string minor)
      {
      var working = revisionCode;
      major = minor = null;
      if (ParseNumbers(working, out major, out working))
        {
        if ((working = AdvancePastDot(working)) != null)
          {
          if (ParseLetters(working, out minor, out working))
            {
            if (string.IsNullOrEmpty(working))
              return true;
            }
          }
        }
      return false;
      }

    /// <summary>
    /// Mirror of TryParseNumberLetter: "B2", or "B.2" with the dot flag, gives "B" and "2".
    /// </summary>
    private bool TryParseLetterNumber(string revisionCode, out string major, out string minor)
      {
      var working = revisionCode;
      major = minor = null;
      if (ParseLetters(working, out major, out working))
        {
        if ((working = AdvancePastDot(working)) != null)
          {
          if (ParseNumbers(working, out minor, out working))
            {
            if (string.IsNullOrEmpty(working))
              return true;
            }
          }
        }
      return false;
      }

    /// <summary>
    /// Collects the leading run of char.IsDigit characters and returns false if there is none,
    /// including for an empty code. The remainder is null rather than empty once every character is
    /// consumed. Callers test it with IsNullOrEmpty, and a null that AdvancePastDot passes through
    /// stops the parse at its != null check.
    /// </summary>
    private bool ParseNumbers(string code, out string numbers, out string remainder)
      {
      var temp = new StringBuilder();
      var index = 0;
      var length = code.Length;
      while (index < length)
        {
        var ch = code[index];
        if (!char.IsDigit(ch))
          break;
        temp.Append(ch);
        index++;
        }
      numbers = temp.ToString();
      if (index < length)
        remainder = code.Substring(index);
      else
        remainder = null;
      return numbers.Length != 0;
      }

    private bool ParseLetters(string code, out string letters, out string remainder)
      {
      var temp = new StringBuilder();
      var index = 0;
      var length = code.Length;
      while (index < length)
        {
        var ch = code[index];
        if (!char.IsLetter(ch))
          break;
        temp.Append(ch);
        index++;
        }
      letters = temp.ToString();
      if (index < length)
        remainder = code.Substring(index);
      else
        remainder = null;
      return letters.Length != 0;
      }

    /// <summary>
    /// Without UseDotSeparator nothing is consumed and the code, even null, is returned unchanged.
    /// With the flag, the code must be a dot followed by at least one more character, so ".5" gives
    /// "5", while "." and "5" give null and make the caller's parse fail.
    /// </summary>
    private string AdvancePastDot(string code)
      {
      if (!RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseDotSeparator))
        return code;
      if (code != null && code.Length > 1)
        {
        if (code[0] == DOT[0])
          return code.Substring(1);
        }
      return null;
      }

    #endregion

    #region High level functions

    /// <summary>
    /// Increments the first part and resets any second part to its initial value. Returns false
    /// with a null result when the code does not parse or no layout flag is set.
    /// </summary>
    public bool BumpMajorRevisionCode(string revisionCode, out string newRevisionCode)
      {
      if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorDotMinorNumber))
        return BumpMajorOfMajorMinor(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Integer))
        return BumpMajorOfInteger(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Letter))
        return BumpMajorOfLetter(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
        return BumpMajorOfNumberLetter(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.LetterNumber))
        return BumpMajorOfLetterNumber(revisionCode, out newRevisionCode);
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// With UseDotSeparator, "2.5" becomes "3.1" if MinorStartAt1 is set, otherwise "3.0".
    /// </summary>
    private bool BumpMajorOfMajorMinor(string revisionCode, out string newRevisionCode)
      {
      string major, minor;
      if (this.TryParseMajorMinor(revisionCode, out major, out minor))
        {
        string newMajor;
        if (this.BumpNumbers(major, out newMajor, this.MajorMinimumDigits))
          {
          // Reset minor
          string newMinor = this.MinorInitialValue;
          newRevisionCode = JoinMajorMinor(newMajor, newMinor);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// Parses the digits as an int, adds one and left-pads the result with zeros to minimumDigits.
    /// Leading zeros in the input are lost by the parse and rebuilt by the padding, so "009" with
    /// minimumDigits 3 becomes 10, then "010". Fails when Int32.TryParse rejects the text, such as
    /// a digit run too long for an int.
    /// </summary>
    private bool BumpNumbers(string code, out string newCode, int minimumDigits)
      {
      int number;
      if (Int32.TryParse(code, out number))
        {
        number++;
        var newCodePlain = number.ToString();
        var length = newCodePlain.Length;
        var additionalZeros = minimumDigits - length;
        string zeros = string.Empty;
        if (additionalZeros > 0) zeros = ZEROS.Substring(0, additionalZeros);
        newCode = zeros + newCodePlain;
        return true;
        }
      newCode = null;
      return false;
      }

    /// <summary>
    /// Counts like an odometer over the unskipped letters, from the last character leftwards. A
    /// character that can advance ends the loop; one that would pass Z becomes the initial letter
    /// and the carry moves left. If the carry passes the first character, an initial letter is
    /// appended. With upper case and no letters skipped, "AZ" gives "BA" and "ZZ" gives "AAA".
    /// </summary>
    private bool BumpLetters(string code, out string newCode)
      {
      var length = code.Length;
      var index = length - 1;

      // Handle reset case (Z?)
      if (index < 0)
        {
        newCode = this.LetterInitialValue;
        return newCode != null;
        }

      var codeChars = code.ToList();
      while (true)
        {
        char newChar;
        char oldChar = codeChars[index];
        // If it's a simple case, job done (e.g. A to B or C_Z_ to C_A0)
        if (BumpLetter(oldChar, out newChar))
          {
          // Characters left of the bumped one are untouched, so they keep the case they had in the
          // input.
          codeChars[index] = newChar;
          newCode = new string(codeChars.ToArray());
          return true;
          }
        // The letter wraps around to the initial letter; carry over to the previous letter,
        // or "insert" a character if this was the first letter
        if (index >= 0)
          {
          var initialValue = this.LetterInitialValue;
          if (initialValue == null)
            {
            newCode = null;
            return false;
            }
          codeChars[index] = initialValue[0];
          index--;
          if (index < 0)
            {
            newCode = new string(codeChars.ToArray()) + initialValue;
            return true;
            }
          }
        }
      }

    private bool BumpLetter(char ch, out char newCh)
      {
      ch = Char.ToUpper(ch);
      do
        {
        ch++;
        if (ch > 'Z')
          {
          newCh = '\0';
          return false;
          }
        } while (IsLetterSkipped(ch));
      if (!RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseUpperCaseLetters))
        ch = Char.ToLower(ch);
      newCh = ch;
      return true;
      }

    /// <summary>
    /// With MajorMinDigits2, "7" becomes "08" and "09" becomes "10".
    /// </summary>
    private bool BumpMajorOfInteger(string revisionCode, out string newRevisionCode)
      {
      string code;
      if (this.TryParseInteger(revisionCode, out code))
        {
        if (this.BumpNumbers(code, out newRevisionCode, this.MajorMinimumDigits))
          return true;
        }
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// With no letters skipped, "C" becomes "D" and "Z" becomes "AA" through the carry in
    /// BumpLetters.
    /// </summary>
    private bool BumpMajorOfLetter(string revisionCode, out string newRevisionCode)
      {
      string c;
      if (this.TryParseLetter(revisionCode, out c))
        {
        if (this.BumpLetters(c, out newRevisionCode))
          return true;
        }
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// MinorInitialValue gives a letter in this layout, so with upper case, no dot and A not
    /// skipped, "3C" becomes "4A".
    /// </summary>
    private bool BumpMajorOfNumberLetter(string revisionCode, out string newRevisionCode)
      {
      string major, minor;
      if (this.TryParseNumberLetter(revisionCode, out major, out minor))
        {
        string newMajor;
        if (this.BumpNumbers(major, out newMajor, this.MajorMinimumDigits))
          {
          // Reset minor
          string newMinor = this.MinorInitialValue;
          newRevisionCode = JoinMajorMinor(newMajor, newMinor);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// The old number is replaced rather than bumped: "B2" becomes "C0", or "C1" with
    /// MinorStartAt1.
    /// </summary>
    private bool BumpMajorOfLetterNumber(string revisionCode, out string newRevisionCode)
      {
      string letter, number;
      if (this.TryParseLetterNumber(revisionCode, out letter, out number))
        {
        string newLetter;
        if (this.BumpLetters(letter, out newLetter))
          {
          // Reset number
          string newMinor = this.MinorInitialValue;
          // We have reset the minor value, so we don't need BumpNumber(number, out newNumber)...
          newRevisionCode = JoinMajorMinor(newLetter, newMinor);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }

    /// <summary>
    /// Increments only the second part and copies the first as parsed. Integer and Letter codes
    /// have a single part, so for them this does the same as BumpMajorRevisionCode.
    /// </summary>
    public bool BumpMinorRevisionCode(string revisionCode, out string newRevisionCode)
      {
      if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorDotMinorNumber))
        return BumpMinorOfMajorMinor(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Integer))
        return BumpMajorOfInteger(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.Letter))
        return BumpMajorOfLetter(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
        return BumpMinorOfNumberLetter(revisionCode, out newRevisionCode);
      else if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.LetterNumber))
        return BumpMinorOfLetterNumber(revisionCode, out newRevisionCode);
      newRevisionCode = null;
      return false;
      }

    private bool BumpMinorOfMajorMinor(string revisionCode, out string newRevisionCode)
      {
      string major, minor;
      if (TryParseMajorMinor(revisionCode, out major, out minor))
        {
        string newMinor;
        // With the dot flag and MinorMinDigits2, "2.09" becomes "2.10".
        if (this.BumpNumbers(minor, out newMinor, this.MinorMinimumDigits))
          {
          newRevisionCode = this.JoinMajorMinor(major, newMinor);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }

    private bool BumpMinorOfNumberLetter(string revisionCode, out string newRevisionCode)
      {
      string number, letter;
      if (TryParseNumberLetter(revisionCode, out number, out letter))
        {
        string newLetter;
        // The letter part carries and grows as in BumpLetters, so "3B" becomes "3C" and "3Z"
        // becomes "3AA".
        if (this.BumpLetters(letter, out newLetter))
          {
          newRevisionCode = JoinMajorMinor(number, newLetter);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }

    private bool BumpMinorOfLetterNumber(string revisionCode, out string newRevisionCode)
      {
      string letter, number;
      if (TryParseLetterNumber(revisionCode, out letter, out number))
        {
        string newNumber;
        // "B2" becomes "B3"; with MinorMinDigits2, "B09" becomes "B10".
        if (this.BumpNumbers(number, out newNumber, this.MinorMinimumDigits))
          {
          newRevisionCode = JoinMajorMinor(letter, newNumber);
          return true;
          }
        }
      newRevisionCode = null;
      return false;
      }


    #endregion
    }

  }
