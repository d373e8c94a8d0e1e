using System.Linq;
using System.Text;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Australian Business Numbers: 11 digits whose weighted sum (first digit less one) divides by
    /// 89; written in groups of 2, 3, 3 and 3 digits.
    /// </summary>
    public static class ABNHelper
    {
        public const int LENGTH = 11;

        private static readonly int[] s_weights = { 10, 1, 3, 5, 7, 9, 11, 13, 15, 17, 19 };

        /// <summary>
        /// The digits of an ABN written with or without spaces.
        /// </summary>
        public static string RemoveSpaces(string abn)
        {
            if (abn == null) return string.Empty;
            return new string(abn.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        public static bool IsDigitsOnly(string abn)
        {
            return RemoveSpaces(abn).All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// True for 11 digits (spaces ignored) that pass the checksum.
        /// </summary>
        public static bool IsValid(string abn)
        {
            string digits = RemoveSpaces(abn);
            if (digits.Length != LENGTH || !IsDigitsOnly(digits)) return false;
            int sum = 0;
            for (int i = 0; i < LENGTH; i++)
            {
                int digit = digits[i] - '0';
                if (i == 0) digit--;
                sum += digit * s_weights[i];
            }
            return sum % 89 == 0;
        }

        /// <summary>
        /// "51824753556" gives "51 824 753 556"; anything that is not 11 digits comes back as it
        /// was given.
        /// </summary>
        public static string FormatABNWithSpaces(string abn)
        {
            if (abn == null) return string.Empty;
            string digits = RemoveSpaces(abn);
            if (digits.Length != LENGTH || !IsDigitsOnly(digits)) return abn;
            var sb = new StringBuilder();
            sb.Append(digits, 0, 2).Append(' ')
              .Append(digits, 2, 3).Append(' ')
              .Append(digits, 5, 3).Append(' ')
              .Append(digits, 8, 3);
            return sb.ToString();
        }
    }
}
