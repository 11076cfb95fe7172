// Stand-in for Keyoti RapidSpell (Keyoti.RapidSpell): the checking engine behind
// RapidSpellDialog.CheckerEngine and RapidSpellAsYouType.RapidSpellChecker, plus LanguageType and the
// event argument types of Keyoti.RapidSpell.Event. The dictionary is a word list, one word a line
// (UTF-8), read from the stream given to SetDictFileStream (e.g. the content of
// /usr/share/dict/american-english); the user dictionary is a file of the same form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Keyoti.RapidSpell
{
    /// <summary>Languages of the dialog's texts and of the word parser.</summary>
    public enum LanguageType
    {
        ENGLISH,
        GERMAN,
        FRENCH,
        SPANISH,
        ITALIAN,
        DUTCH,
        PORTUGUESE
    }

    public class RapidSpellChecker
    {
        private static readonly Regex WordPattern = new Regex(@"[\p{L}\p{N}]+(?:'[\p{L}\p{N}]+)*");

        private readonly HashSet<string> _words = new HashSet<string>(StringComparer.Ordinal);
        private readonly HashSet<string> _userWords = new HashSet<string>(StringComparer.Ordinal);
        private readonly HashSet<string> _ignored = new HashSet<string>(StringComparer.Ordinal);
        private string _userDictionaryFile;

        /// <summary>Replaces the main dictionary with the words of the stream.</summary>
        public void SetDictFileStream(Stream stream)
        {
            _words.Clear();
            using (StreamReader reader = new StreamReader(stream))
            {
                ReadWords(reader, _words);
            }
        }

        /// <summary>The user dictionary file; setting it loads its words, and added words are appended to it.</summary>
        internal string UserDictionaryFile
        {
            get { return _userDictionaryFile; }
            set
            {
                _userDictionaryFile = value;
                _userWords.Clear();
                if (value != null && File.Exists(value))
                {
                    using (StreamReader reader = new StreamReader(value))
                    {
                        ReadWords(reader, _userWords);
                    }
                }
            }
        }

        private static void ReadWords(TextReader reader, HashSet<string> words)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0)
                    words.Add(line);
            }
        }

        private bool Known(string word)
        {
            return _words.Contains(word) || _userWords.Contains(word) || _ignored.Contains(word);
        }

        /// <summary>A word is right if a dictionary holds it as written or in lower case ("The" for "the").</summary>
        internal bool IsRight(string word)
        {
            return word.Any(char.IsDigit) || Known(word) || Known(word.ToLowerInvariant());
        }

        /// <summary>Finds the first word at or after from that no dictionary holds.</summary>
        internal bool FindNextError(string text, int from, out int start, out int length)
        {
            for (Match m = WordPattern.Match(text ?? "", Math.Min(from, (text ?? "").Length)); m.Success; m = m.NextMatch())
            {
                if (!IsRight(m.Value))
                {
                    start = m.Index;
                    length = m.Length;
                    return true;
                }
            }
            start = length = 0;
            return false;
        }

        /// <summary>The distinct words of the text that no dictionary holds, in order.</summary>
        internal List<string> FindErrors(string text)
        {
            List<string> errors = new List<string>();
            int start, length, from = 0;
            while (FindNextError(text, from, out start, out length))
            {
                string word = text.Substring(start, length);
                if (!errors.Contains(word))
                    errors.Add(word);
                from = start + length;
            }
            return errors;
        }

        /// <summary>
        /// Up to ten dictionary words at most two edits away (a swap of neighbours counts as one): nearest
        /// first, for a lower-case word lower-case ones first, then those sharing a longer start; capitalised
        /// like the word.
        /// </summary>
        internal List<string> Suggest(string word, bool includeUserDictionary)
        {
            string lower = word.ToLowerInvariant();
            bool capital = char.IsUpper(word[0]);
            IEnumerable<string> candidates = includeUserDictionary ? _words.Concat(_userWords) : _words;
            List<Tuple<int, int, int, string>> found = new List<Tuple<int, int, int, string>>();
            foreach (string candidate in candidates)
            {
                if (Math.Abs(candidate.Length - lower.Length) > 2)
                    continue;
                string candidateLower = candidate.ToLowerInvariant();
                int distance = Distance(lower, candidateLower);
                if (distance > 2)
                    continue;
                int prefix = 0;
                while (prefix < lower.Length && prefix < candidateLower.Length && lower[prefix] == candidateLower[prefix])
                    prefix++;
                found.Add(Tuple.Create(distance, !capital && char.IsUpper(candidate[0]) ? 1 : 0, -prefix, candidate));
            }
            return found.OrderBy(f => f.Item1).ThenBy(f => f.Item2).ThenBy(f => f.Item3).ThenBy(f => f.Item4, StringComparer.Ordinal)
                .Select(f => capital ? char.ToUpper(f.Item4[0]) + f.Item4.Substring(1) : f.Item4)
                .Distinct().Take(10).ToList();
        }

        /// <summary>Edits (insert, delete, replace, swap of neighbours) that turn a into b.</summary>
        private static int Distance(string a, string b)
        {
            int[] beforePrevious = new int[b.Length + 1], previous = new int[b.Length + 1], current = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
                previous[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                        current[j] = Math.Min(current[j], beforePrevious[j - 2] + 1);
                }
                int[] spare = beforePrevious;
                beforePrevious = previous;
                previous = current;
                current = spare;
            }
            return previous[b.Length];
        }

        /// <summary>Adds the word to the user dictionary, and to its file when there is one.</summary>
        internal void AddToUserDictionary(string word)
        {
            Learn(word);
            if (_userDictionaryFile != null)
                File.AppendAllText(_userDictionaryFile, word + "\n");
        }

        /// <summary>Takes the word as right from now on, without writing it anywhere.</summary>
        internal void Learn(string word)
        {
            _userWords.Add(word);
        }

        internal void IgnoreAll(string word)
        {
            _ignored.Add(word);
        }
    }
}

namespace Keyoti.RapidSpell.Event
{
    public class SpellCheckEventArgs : EventArgs
    {
        private readonly bool _cancelled;

        public SpellCheckEventArgs(bool cancelled)
        {
            _cancelled = cancelled;
        }

        /// <summary>True when the user stopped the check before its end.</summary>
        public bool Cancelled
        {
            get { return _cancelled; }
        }
    }

    public class TextBoxSpellCheckEventArgs : EventArgs
    {
        private readonly int _textBoxIndex;

        public TextBoxSpellCheckEventArgs(int textBoxIndex)
        {
            _textBoxIndex = textBoxIndex;
        }

        /// <summary>Index in RapidSpellDialog.TextBoxBasesToCheck of the box whose check finished.</summary>
        public int TextBoxIndex
        {
            get { return _textBoxIndex; }
        }
    }
}
