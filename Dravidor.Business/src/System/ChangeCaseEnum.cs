using System.Security.Cryptography;

namespace System
{
    /// <summary>
    /// The kinds of case change.
    /// </summary>
    public enum ChangeCaseEnum
    {
        Lower,
        Upper,
        Sentence,
        Title,

        // The same four kinds under the names the controls use.
        AllLower = Lower, ToLowerCase = Lower, Lower_case = Lower,
        AllUpper = Upper, ToUpperCase = Upper, UPPER_CASE = Upper,
        FirstCharUpper = Sentence, ToSentenceCase = Sentence, Sentence_case = Sentence,
        TitleCase = Title, ToTitleCase = Title, Title_Case = Title,
    }
}
