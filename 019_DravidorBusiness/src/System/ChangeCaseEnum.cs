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
        Title
    }
}
