/*
 * Defines long-backed bit flags that configure revision code formatting: a code style bit, minimum
 * digit counts for the major and minor parts, start and letter case options, letters to skip,
 * title space replacement, and ready-made Default combinations.
 */
using System;

namespace RalnoVel.TelriRex.DocumentManagement
{
	/// <summary>
	/// The enum is backed by long because the skip letter and title bits reach bit 58, past the 32
	/// bits of int.
	/// </summary>
	[Flags]
	public enum DocumentRevisionCodeFlags : long
	{
		None = 0,
		MajorDotMinorNumber = 1,
		Integer = 2,
		Letter = 4,
		NumberLetter = 8,
		LetterNumber = 16,
		MajorMinDigits1 = 1024,
		MajorMinDigits2 = 2048,
		MajorMinDigits3 = 4096,
		MajorMinDigits4 = 8192,
		MinorMinDigits1 = 65536,
		MinorMinDigits2 = 131072,
		MinorMinDigits3 = 262144,
		MinorMinDigits4 = 524288,
		MajorStartAt1 = 4194304,
		UseUpperCaseLetters = 8388608,
		UseDotSeparator = 0x1000000,
		MinorStartAt1 = 33554432,
		SkipLetterA = 2147483648L,
		SkipLetterB = 4294967296L,
		SkipLetterC = 8589934592L,
		SkipLetterD = 17179869184L,
		SkipLetterE = 34359738368L,
		SkipLetterF = 68719476736L,
		SkipLetterG = 137438953472L,
		SkipLetterH = 274877906944L,
		SkipLetterI = 549755813888L,
		SkipLetterJ = 1099511627776L,
		SkipLetterK = 2199023255552L,
		SkipLetterL = 4398046511104L,
		SkipLetterM = 8796093022208L,
		SkipLetterN = 17592186044416L,
		SkipLetterO = 35184372088832L,
		SkipLetterP = 70368744177664L,
		SkipLetterQ = 140737488355328L,
		SkipLetterR = 281474976710656L,
		SkipLetterS = 562949953421312L,
		SkipLetterT = 1125899906842624L,
		SkipLetterU = 2251799813685248L,
		SkipLetterV = 4503599627370496L,
		SkipLetterW = 9007199254740992L,
		SkipLetterX = 18014398509481984L,
		SkipLetterY = 36028797018963968L,
		SkipLetterZ = 72057594037927936L,
		ReplaceTitleSpaceWithHyphen = 144115188075855872L,
		ReplaceTitleSpaceWithUnderscore = 288230376151711744L,
		/// <summary>
		/// Each Default value is an OR of other members; for example 16909313 is UseDotSeparator
		/// 16777216 plus MinorMinDigits2 131072 plus MajorMinDigits1 1024 plus MajorDotMinorNumber
		/// 1.
		/// </summary>
		DefaultMajorDotMinorNumber = 16909313L,
		DefaultInteger = 4196354L,
		DefaultNumberLetter = 40132203774984L,
		DefaultLetterNumber = 40132199579664L,
		DefaultLetter = 40132182802436L
	}
}
