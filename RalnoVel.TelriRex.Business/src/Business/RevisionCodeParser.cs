/*
 * Generates, parses and increments document revision codes whose format is chosen by a single
 * DocumentRevisionCodeFlags value given at construction. The flags pick one layout (number.number,
 * integer, letter, number+letter or letter+number), plus zero-padding widths, a start digit,
 * letter case, a dot separator and letters to skip. Every public entry point checks the layout
 * flags in the same order (MajorDotMinorNumber, Integer, Letter, NumberLetter, LetterNumber), so
 * the first flag set wins everywhere. Bump methods first parse the code with the matching TryParse
 * helper, then increment one part and rejoin the parts with JoinMajorMinor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
    public class RevisionCodeParser
    {
        /// <summary>
        /// Padding source for zero-filled numbers; minimum widths top out at 4, so at most 3 or 4
        /// characters are ever taken from it.
        /// </summary>
        private const string ZEROS = "00000";
        private const string DOT = ".";
        private const string ONE = "1";
        private const string ZERO = "0";

        /// <summary>
        /// Read-only after construction; every property and method re-reads it, so results depend
        /// only on these flags and the input string.
        /// </summary>
        public DocumentRevisionCodeFlags RevisionCodeFlags { get; private set; }

        public RevisionCodeParser(DocumentRevisionCodeFlags revisionCodeFlags)
        {
            RevisionCodeFlags = revisionCodeFlags;
        }

        /// <summary>
        /// Returns the first code for the selected layout, or an empty string when no layout flag
        /// is set. For example, MajorDotMinorNumber with MajorMinDigits2, MajorStartAt1 and
        /// UseDotSeparator yields "01.0" when the minor digit flags and MinorStartAt1 are unset.
        /// </summary>
        public string InitialValue
        {
            get
            {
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
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the starting major number: MajorMinimumDigits minus one zeros, then "1" or "0"
        /// depending on MajorStartAt1. For example, a minimum of 3 digits with MajorStartAt1 gives
        /// "00" + "1" = "001".
        /// </summary>
        private string MajorInitialValue
        {
            get
            {
                var digits = this.MajorMinimumDigits;
                var len = digits - 1;
                string zeros = string.Empty;
                if (len > 0)
                    zeros = ZEROS.Substring(0, len);
                if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MajorStartAt1))
                    return zeros + ONE;
                else
                    return zeros + ZERO;
            }
        }

        /// <summary>
        /// Widest flag wins when more than one width flag is set; with no width flag a single digit
        /// is used.
        /// </summary>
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
                else
                    return 1;
            }
        }

        /// <summary>
        /// When NumberLetter is set the minor part is a letter, so the letter start value is
        /// returned instead of a padded number; this keeps major bumps of number-letter codes
        /// resetting the minor to a letter.
        /// </summary>
        private string MinorInitialValue
        {
            get
            {
                if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.NumberLetter))
                    return this.LetterInitialValue;
                else
                {
                    var digits = this.MinorMinimumDigits;
                    var len = digits - 1;
                    string zeros = string.Empty;
                    if (len > 0)
                        zeros = ZEROS.Substring(0, len);
                    if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.MinorStartAt1))
                        return zeros + ONE;
                    else
                        return zeros + ZERO;
                }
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
                else
                    return 1;
            }
        }

        /// <summary>
        /// Scans A to Z and returns the first letter whose skip bit is clear, in upper or lower
        /// case per UseUpperCaseLetters. If every letter is skipped, the result is an empty string.
        /// </summary>
        private string LetterInitialValue
        {
            get
            {
                for (char ch = 'A'; ch <= 'Z'; ch++)
                {
                    if (!IsLetterSkipped(ch))
                    {
                        if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseUpperCaseLetters))
                            return ch.ToString();
                        else
                            return char.ToLower(ch).ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Each letter owns one bit of the flags value: A tests bit 31, B bit 32, and so on up to Z
        /// at bit 56. A set bit marks the letter as skipped by LetterInitialValue and BumpLetter.
        /// </summary>
        private bool IsLetterSkipped(char ch)
        {
            // Upper-casing first lets lower-case letters from parsed codes map to the same bit as
            // their capitals.
            ch = char.ToUpper(ch);
            var shift = ch - 'A';
            ulong mask = (ulong)0x80000000 << shift;
            return (((ulong)RevisionCodeFlags & mask) != 0);
        }

        /// <summary>
        /// Both parsing and output follow UseDotSeparator, so a code produced here parses back
        /// under the same flags.
        /// </summary>
        private string JoinMajorMinor(string major, string minor)
        {
            if (RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseDotSeparator))
                return major + DOT + minor;
            else
                return major + minor;
        }

        /// <summary>
        /// True for the three two-part layouts and false for Integer, Letter or no layout; it
        /// follows the same flag order as TryParse.
        /// </summary>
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

        /// <summary>
        /// Splits revisionCode into its parts without changing them, so leading zeros and letter
        /// case are kept. One-part layouts report the value in major and null in minor. On failure
        /// both outputs are null. revisionCode must be non-null because the scanners read its
        /// Length directly.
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
            else
            {
                major = minor = null;
                return false;
            }
        }

        /// <summary>
        /// Traced for "2.05" with UseDotSeparator: major "2", remainder ".05", the dot is dropped,
        /// minor "05", no remainder, so the result is true. For "2." the remainder "." is too short
        /// to pass AdvancePastDot, so parsing fails.
        /// </summary>
        private bool TryParseMajorMinor(string revisionCode, out string major, out string minor)
        {
            string remainder = revisionCode;

            if (ParseNumbers(remainder, out major, out remainder))
            {
                remainder = AdvancePastDot(remainder);
                if (!(remainder == null))
                {
                    if (ParseNumbers(remainder, out minor, out remainder))
                    {
                        // Any trailing characters after the minor number make the whole code
                        // invalid.
                        if (string.IsNullOrEmpty(remainder))
                            return true;
                    }
                }
            }


            major = minor = null;
            return false;
        }

        /// <summary>
        /// Succeeds only when the whole string is digits; "12a" leaves remainder "a" and fails.
        /// </summary>
        private bool TryParseInteger(string revisionCode, out string major)
        {
            string remainder = revisionCode;

            if (ParseNumbers(remainder, out major, out remainder))
            {
                if (string.IsNullOrEmpty(remainder))
                    return true;
            }


            major = null;
            return false;
        }

        /// <summary>
        /// Succeeds only when the whole string is letters; case is not checked here.
        /// </summary>
        private bool TryParseLetter(string revisionCode, out string major)
        {
            string remainder = revisionCode;

            if (ParseLetters(remainder, out major, out remainder))
            {
                if (string.IsNullOrEmpty(remainder))
                    return true;
            }


            major = null;
            return false;
        }

        /// <summary>
        /// Without UseDotSeparator, "3B" gives major "3" and remainder "B", which AdvancePastDot
        /// passes through unchanged, so minor is "B". With the separator the input must look like
        /// "3.B".
        /// </summary>
        private bool TryParseNumberLetter(string revisionCode, out string major, out string minor)
        {
            string remainder = revisionCode;
            major = minor = null;

            if (ParseNumbers(remainder, out major, out remainder))
            {
                remainder = AdvancePastDot(remainder);
                if (!(remainder == null))
                {
                    if (ParseLetters(remainder, out minor, out remainder))
                    {
                        if (string.IsNullOrEmpty(remainder))
                            return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Mirror of TryParseNumberLetter with letters first: "B.12" under UseDotSeparator yields
        /// major "B" and minor "12".
        /// </summary>
        private bool TryParseLetterNumber(string revisionCode, out string major, out string minor)
        {
            string remainder = revisionCode;
            major = minor = null;

            if (ParseLetters(remainder, out major, out remainder))
            {
                remainder = AdvancePastDot(remainder);
                if (!(remainder == null))
                {
                    if (ParseNumbers(remainder, out minor, out remainder))
                    {
                        if (string.IsNullOrEmpty(remainder))
                            return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Collects the leading run of digits into numbers. Remainder is the text after that run,
        /// or null when the run reaches the end of the string, which is why callers test remainder
        /// with IsNullOrEmpty or against null. An empty string yields no digits, a null remainder
        /// and false.
        /// </summary>
        private bool ParseNumbers(string code, out string numbers, out string remainder)
        {
            StringBuilder builder = new StringBuilder();
            int pos = 0;
            int length = code.Length;

            while (pos < length)
            {
                char ch = code[pos];
                // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9.
                if (!char.IsDigit(ch))
                {
                    break;
                }
                builder.Append(ch);
                pos++;
            }

            numbers = builder.ToString();
            if (pos < length)
                remainder = code.Substring(pos);
            else
                remainder = null;

            // Success means at least one digit was read, whatever follows it.
            return numbers.Length > 0;
        }

        /// <summary>
        /// Same scan as ParseNumbers but over char.IsLetter; it returns false when the string does
        /// not start with a letter.
        /// </summary>
        private bool ParseLetters(string code, out string letters, out string remainder)
        {
            StringBuilder builder = new StringBuilder();
            int pos = 0;
            int length = code.Length;

            while (pos < length)
            {
                char ch = code[pos];
                if (!char.IsLetter(ch))
                {
                    break;
                }
                builder.Append(ch);
                pos++;
            }

            letters = builder.ToString();
            if (pos < length)
                remainder = code.Substring(pos);
            else
                remainder = null;

            return letters.Length > 0;
        }

        /// <summary>
        /// Without UseDotSeparator the input is returned as is, including null. With it, the input
        /// must start with '.' and have at least one character after it; otherwise null is
        /// returned, which callers treat as a parse failure.
        /// </summary>
        private string AdvancePastDot(string code)
        {
            if (!RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseDotSeparator))
                return code;
            else
            {
                if (code != null && code.Length > 1)
                {
                    if (code[0] == '.')
                        return code.Substring(1);
                }
                return null;
            }
        }

        /// <summary>
        /// Increments the major part, or the only part of one-part layouts; two-part layouts reset
        /// the minor to its start value. Returns false with a null result when no layout flag is
        /// set or the code does not parse.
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
            else
            {
                newRevisionCode = null;
                return false;
            }
        }

        /// <summary>
        /// For example, "1.07" with a two-digit major minimum, MinorStartAt1 and UseDotSeparator
        /// becomes "02.1": the major is bumped and re-padded, and the minor restarts.
        /// </summary>
        private bool BumpMajorOfMajorMinor(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseMajorMinor(revisionCode, out major, out minor))
            {
                string newMajor;
                if (BumpNumbers(major, out newMajor, this.MajorMinimumDigits))
                {
                    string newMinor = this.MinorInitialValue;
                    newRevisionCode = JoinMajorMinor(newMajor, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// Parses code as an int, adds one and left-pads with zeros up to minimumDigits. "009" with
        /// 3 digits gives 10 and then "010"; "999" gives "1000", which already exceeds the minimum
        /// and is not padded. Text that int.TryParse rejects returns false.
        /// </summary>
        private bool BumpNumbers(string code, out string newCode, int minimumDigits)
        {
            int number;
            if (int.TryParse(code, out number))
            {
                number++;
                var str = number.ToString();
                int numDigits = str.Length;
                int addingDigits = minimumDigits - numDigits;
                string zeros = string.Empty;
                if (addingDigits > 0)
                    zeros = ZEROS.Substring(0, addingDigits);
                newCode = zeros + str;
                return true;
            }
            else
            {
                newCode = null;
                return false;
            }
        }

        /// <summary>
        /// Increments a letter sequence like a counter over the allowed letters, working from the
        /// rightmost character. With no skipped letters and upper case, "AZ" becomes "BA" and "Z"
        /// becomes "AA". An empty code returns the starting letter.
        /// </summary>
        private bool BumpLetters(string code, out string newCode)
        {
            var length = code.Length;
            int index = length - 1;

            if (index < 0)
            {
                newCode = this.LetterInitialValue;
                return (newCode != null);
            }
            else
            {
                List<char> chars = code.ToList();
                while (true)
                {
                    char ch = chars[index];
                    char nch;
                    // When this position can advance, the letters to its left stay unchanged and
                    // the result is complete.
                    if (BumpLetter(ch, out nch))
                    {
                        chars[index] = nch;
                        newCode = new string(chars.ToArray());
                        return true;
                    }
                    if (index >= 0)
                    {
                        string initial = LetterInitialValue;
                        if (initial == null)
                        {
                            newCode = null;
                            return false;
                        }
                        // A position that ran past Z wraps to the first allowed letter, and the
                        // carry moves one position left.
                        chars[index] = initial[0];
                        if (--index < 0)
                        {
                            // Every position wrapped, so one more start letter is appended,
                            // growing the code by one character.
                            newCode = new string(chars.ToArray()) + initial;
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the next non-skipped letter after ch in A to Z and returns false past Z, which
        /// drives the carry in BumpLetters. Output case follows UseUpperCaseLetters, not the case
        /// of the input.
        /// </summary>
        private bool BumpLetter(char ch, out char newCh)
        {
            ch = char.ToUpper(ch);
            for (ch++; ch <= 'Z'; ch++)
            {
                if (!IsLetterSkipped(ch))
                {
                    if (!RevisionCodeFlags.IsFlagged(DocumentRevisionCodeFlags.UseUpperCaseLetters))
                        ch = char.ToLower(ch);
                    newCh = ch;
                    return true;
                }
            }
            newCh = (char)0;
            return false;
        }

        /// <summary>
        /// The whole code is the major number; it is re-padded to MajorMinimumDigits after
        /// incrementing.
        /// </summary>
        private bool BumpMajorOfInteger(string revisionCode, out string newRevisionCode)
        {
            string major;
            if (this.TryParseInteger(revisionCode, out major))
            {
                if (BumpNumbers(major, out newRevisionCode, this.MajorMinimumDigits))
                    return true;
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// The whole code is one letter sequence and is bumped with carry.
        /// </summary>
        private bool BumpMajorOfLetter(string revisionCode, out string newRevisionCode)
        {
            string major;
            if (this.TryParseLetter(revisionCode, out major))
            {
                if (BumpLetters(major, out newRevisionCode))
                    return true;
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// Increments the number and resets the letter: "3.C" with UseDotSeparator and no skipped
        /// letters becomes "4.A" in upper case, because MinorInitialValue returns a letter under
        /// NumberLetter.
        /// </summary>
        private bool BumpMajorOfNumberLetter(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseNumberLetter(revisionCode, out major, out minor))
            {
                string newMajor;
                if (BumpNumbers(major, out newMajor, this.MajorMinimumDigits))
                {
                    string newMinor = this.MinorInitialValue;
                    newRevisionCode = JoinMajorMinor(newMajor, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// Bumps the letter part with carry and restarts the numeric minor, so "B.5" can become
        /// "C.0" or "C.1" depending on MinorStartAt1.
        /// </summary>
        private bool BumpMajorOfLetterNumber(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseLetterNumber(revisionCode, out major, out minor))
            {
                string newMajor;
                if (BumpLetters(major, out newMajor))
                {
                    string newMinor = this.MinorInitialValue;
                    newRevisionCode = JoinMajorMinor(newMajor, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// Increments only the minor part of two-part layouts and leaves the major as parsed.
        /// Integer and Letter layouts have no minor, so they route to the major bump and behave
        /// exactly like BumpMajorRevisionCode.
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
            else
            {
                newRevisionCode = null;
                return false;
            }
        }

        /// <summary>
        /// The major text is kept exactly as parsed, leading zeros included; only the minor is
        /// re-padded to MinorMinimumDigits.
        /// </summary>
        private bool BumpMinorOfMajorMinor(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseMajorMinor(revisionCode, out major, out minor))
            {
                string newMinor;
                if (BumpNumbers(minor, out newMinor, this.MinorMinimumDigits))
                {
                    newRevisionCode = JoinMajorMinor(major, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// The number stays the same and the letter part advances with carry, so "3Z" without a
        /// separator becomes "3AA" when no letters are skipped.
        /// </summary>
        private bool BumpMinorOfNumberLetter(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseNumberLetter(revisionCode, out major, out minor))
            {
                string newMinor;
                if (BumpLetters(minor, out newMinor))
                {
                    newRevisionCode = JoinMajorMinor(major, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }

        /// <summary>
        /// The letter part stays the same and the numeric minor is incremented and padded, so
        /// "B.09" with two minor digits becomes "B.10".
        /// </summary>
        private bool BumpMinorOfLetterNumber(string revisionCode, out string newRevisionCode)
        {
            string major, minor;
            if (this.TryParseLetterNumber(revisionCode, out major, out minor))
            {
                string newMinor;
                if (BumpNumbers(minor, out newMinor, this.MinorMinimumDigits))
                {
                    newRevisionCode = JoinMajorMinor(major, newMinor);
                    return true;
                }
            }
            newRevisionCode = null;
            return false;
        }
    }
}
