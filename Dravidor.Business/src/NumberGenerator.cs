using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business
{
    /// <summary>
    /// Gives the numbers that follow a number, e.g. "D-101", "D-102", ... (see
    /// NumberHelper.IncrementNumberOrBase26FromEnd). An empty result means no next number can be
    /// made.
    /// </summary>
    public class NumberGenerator
    {
        private string m_number;

        /// <summary>
        /// The first GetNextNumber gives the number after startNumber.
        /// </summary>
        public NumberGenerator(string startNumber)
        {
            m_number = startNumber;
        }

        public string GetNextNumber()
        {
            m_number = Increment(m_number);
            return m_number;
        }

        /// <summary>
        /// The first number after lastValue that none of existingValues holds (whatever the case).
        /// </summary>
        public static string GetNextNumber(string lastValue, IEnumerable<string> existingValues)
        {
            var existing = new HashSet<string>(
                (existingValues ?? Enumerable.Empty<string>()).Where(v => v != null),
                StringComparer.CurrentCultureIgnoreCase);
            string number = lastValue;
            do
            {
                number = Increment(number);
            }
            while (number.Length != 0 && existing.Contains(number));
            return number;
        }

        private static string Increment(string number)
        {
            string next = NumberHelper.IncrementNumberOrBase26FromEnd(number);
            return next == number ? string.Empty : next;
        }
    }
}
