// Stand-in for Keyoti.RapidSpell.RapidSpellChecker: checks words against a word list (the file
// named by DictFilePath, else the system's /usr/share/dict/words where it is installed; with no
// word list nothing counts as misspelt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Keyoti.RapidSpell
{
    public class RapidSpellChecker
    {
        private const string SYSTEM_WORD_LIST = "/usr/share/dict/words";
        private static readonly Dictionary<string, HashSet<string>> s_wordLists = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
        private static readonly Regex s_word = new Regex(@"[\p{L}']+", RegexOptions.Compiled);
        private readonly RapidSpellAsYouType m_owner;

        internal RapidSpellChecker(RapidSpellAsYouType owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Number of misspelt words in the text. URLs, e-mail addresses and words with digits
        /// are skipped where the owner says so.
        /// </summary>
        public int Check(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            HashSet<string> words = GetWordList();
            if (words == null) return 0;
            int misspelt = 0;
            foreach (string token in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (m_owner.IgnoreURLsAndEmailAddresses && (token.Contains("@") || token.Contains("://") || token.StartsWith("www.", StringComparison.OrdinalIgnoreCase)))
                    continue;
                if (m_owner.IgnoreWordsWithDigits && Regex.IsMatch(token, @"\d"))
                    continue;
                foreach (Match match in s_word.Matches(token))
                {
                    string word = match.Value.Trim('\'');
                    if (word.Length == 0) continue;
                    if (m_owner.IgnoreCapitalizedWords && word.ToUpperInvariant() == word) continue;
                    if (!words.Contains(word) && !words.Contains(word.ToLowerInvariant()))
                        misspelt++;
                }
            }
            return misspelt;
        }

        private HashSet<string> GetWordList()
        {
            string path = !string.IsNullOrEmpty(m_owner.DictFilePath) ? m_owner.DictFilePath : SYSTEM_WORD_LIST;
            lock (s_wordLists)
            {
                if (!s_wordLists.TryGetValue(path, out HashSet<string> words))
                {
                    words = File.Exists(path) ? new HashSet<string>(File.ReadAllLines(path), StringComparer.Ordinal) : null;
                    if (words != null && !string.IsNullOrEmpty(m_owner.UserDictionaryFile) && File.Exists(m_owner.UserDictionaryFile))
                        words.UnionWith(File.ReadAllLines(m_owner.UserDictionaryFile));
                    s_wordLists[path] = words;
                }
                return words;
            }
        }
    }
}
