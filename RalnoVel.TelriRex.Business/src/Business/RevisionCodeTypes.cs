/*
 * Enums that set how revision codes are written. The first three choose letters or numbers for
 * approval and construction codes and a style for tender codes. DrawingRevisionConfiguration lists
 * combinations of bracket style and counter. DocumentRevisionCodeFlags packs a document code
 * scheme into one 64-bit field.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    #region ApprovalRevisionCodeType

    /// <summary>
    /// Approval and construction codes each choose letters (0) or numbers (1) through their own
    /// enum.
    /// </summary>
    public enum ApprovalRevisionCodeType {
        Letters = 0,
        Numbers = 1,
    }

    #endregion // ApprovalRevisionCodeType

    #region ConstructionRevisionCodeType

    public enum ConstructionRevisionCodeType {
        Letters = 0,
        Numbers = 1,
    }

    #endregion // ConstructionRevisionCodeType

    #region ForTenderRevisionCodeType

    public enum ForTenderRevisionCodeType {
        ForApproval = 0,
        TNumber = 1,
        Number0 = 2,
        Number00 = 3,
        Number1 = 4,
        Number01 = 5,
    }

    #endregion // ForTenderRevisionCodeType

    #region DrawingRevisionConfiguration

    /// <summary>
    /// Eighteen values in three blocks of six, one block per bracket style, each in the order
    /// Numeric0, Numeric1, Numeric00, Numeric01, Letter0, Letter1. So value = style × 6 + position
    /// + 1; for example, round brackets (style 2) with Letter1 (position 5) gives 2 × 6 + 5 + 1 =
    /// 18.
    /// </summary>
    public enum DrawingRevisionConfiguration {
        None = 0,
        UnderscoreConstructionNumeric0 = 1,
        UnderscoreConstructionNumeric1 = 2,
        UnderscoreConstructionNumeric00 = 3,
        UnderscoreConstructionNumeric01 = 4,
        UnderscoreConstructionLetter0 = 5,
        UnderscoreConstructionLetter1 = 6,
        SquareBracketsConstructionNumeric0 = 7,
        SquareBracketsConstructionNumeric1 = 8,
        SquareBracketsConstructionNumeric00 = 9,
        SquareBracketsConstructionNumeric01 = 10,
        SquareBracketsConstructionLetter0 = 11,
        SquareBracketsConstructionLetter1 = 12,
        RoundBracketsConstructionNumeric0 = 13,
        RoundBracketsConstructionNumeric1 = 14,
        RoundBracketsConstructionNumeric00 = 15,
        RoundBracketsConstructionNumeric01 = 16,
        RoundBracketsConstructionLetter0 = 17,
        RoundBracketsConstructionLetter1 = 18,
    }

    #endregion // DrawingRevisionConfiguration

    #region DocumentRevisionCodeFlags

    /// <summary>
    /// Bit layout: bits 0–4 hold the code kind, 10–13 the minimum major digits and 16–19 the
    /// minimum minor digits. Bits 22–25 hold case, separator and start options, 31–56 the letters A
    /// to Z to skip, and 57–58 title space replacement. The long base type is needed because bits
    /// above 31 do not fit in an int.
    /// </summary>
    [Flags]
    public enum DocumentRevisionCodeFlags : long {
        None = 0L,
        MajorDotMinorNumber = 1L << 0,
        Integer = 1L << 1,
        Letter = 1L << 2,
        NumberLetter = 1L << 3,
        LetterNumber = 1L << 4,
        MajorMinDigits1 = 1L << 10,
        MajorMinDigits2 = 1L << 11,
        MajorMinDigits3 = 1L << 12,
        MajorMinDigits4 = 1L << 13,
        MinorMinDigits1 = 1L << 16,
        MinorMinDigits2 = 1L << 17,
        MinorMinDigits3 = 1L << 18,
        MinorMinDigits4 = 1L << 19,
        MajorStartAt1 = 1L << 22,
        UseUpperCaseLetters = 1L << 23,
        UseDotSeparator = 1L << 24,
        MinorStartAt1 = 1L << 25,
        /// <summary>
        /// A letter's skip bit is 31 plus its offset in the alphabet; for example, O has offset 14,
        /// giving 1L &lt;&lt; 45.
        /// </summary>
        SkipLetterA = 1L << 31,
        /// <summary>
        /// The 1L literal matters from here on: an int 1 &lt;&lt; 32 masks the shift count to 0 and
        /// yields 1.
        /// </summary>
        SkipLetterB = 1L << 32,
        SkipLetterC = 1L << 33,
        SkipLetterD = 1L << 34,
        SkipLetterE = 1L << 35,
        SkipLetterF = 1L << 36,
        SkipLetterG = 1L << 37,
        SkipLetterH = 1L << 38,
        SkipLetterI = 1L << 39,
        SkipLetterJ = 1L << 40,
        SkipLetterK = 1L << 41,
        SkipLetterL = 1L << 42,
        SkipLetterM = 1L << 43,
        SkipLetterN = 1L << 44,
        SkipLetterO = 1L << 45,
        SkipLetterP = 1L << 46,
        SkipLetterQ = 1L << 47,
        SkipLetterR = 1L << 48,
        SkipLetterS = 1L << 49,
        SkipLetterT = 1L << 50,
        SkipLetterU = 1L << 51,
        SkipLetterV = 1L << 52,
        SkipLetterW = 1L << 53,
        SkipLetterX = 1L << 54,
        SkipLetterY = 1L << 55,
        SkipLetterZ = 1L << 56,
        ReplaceTitleSpaceWithHyphen = 1L << 57,
        ReplaceTitleSpaceWithUnderscore = 1L << 58,
        DefaultMajorDotMinorNumber = MajorDotMinorNumber | MajorMinDigits1 | MinorMinDigits2 | UseDotSeparator,
        /// <summary>
        /// Presets OR their flags together; for example, DefaultInteger = 2 | 1024 = 1026.
        /// </summary>
        DefaultInteger = Integer | MajorMinDigits1,
        DefaultNumberLetter = NumberLetter | MajorMinDigits1 | MajorStartAt1 | UseUpperCaseLetters | UseDotSeparator | SkipLetterI | SkipLetterL | SkipLetterO,
        DefaultLetterNumber = LetterNumber | UseUpperCaseLetters | UseDotSeparator | SkipLetterI | SkipLetterL | SkipLetterO,
        DefaultLetter = Letter | UseUpperCaseLetters | SkipLetterI | SkipLetterL | SkipLetterO,
    }

    #endregion // DocumentRevisionCodeFlags
}
