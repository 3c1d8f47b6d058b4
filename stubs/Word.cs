// Stand-in for Microsoft Word's interop assembly (Microsoft Word cannot run here): a document is a
// plain text file, and spelling is checked by Hunspell with Debian's en_US dictionary.
using System.Collections.Generic;
using System.Linq;
using WeCantSpell.Hunspell;

namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel { wdAlertsNone = 0 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }

    public class ApplicationClass
    {
        private static readonly WordList m_wordList = WordList.CreateFromFiles("/usr/share/hunspell/en_US.dic");

        /// <summary>
        /// DisplayAlerts, Visible and Options are plain fields that nothing here reads, unlike
        /// Word, where they change how the running application behaves.
        /// </summary>
        public WdAlertLevel DisplayAlerts;
        public bool Visible;
        public Options Options = new Options();
        public Documents Documents = new Documents();

        /// <summary>
        /// Every argument after strWord is ignored, so the custom dictionaries and options such as
        /// ignoring uppercase that Word's CheckSpelling accepts have no effect here.
        /// </summary>
        public bool CheckSpelling(string strWord, ref object obj1, ref object obj2, ref object obj3,
                                  ref object obj4, ref object obj5, ref object obj6, ref object obj7,
                                  ref object obj8, ref object obj9, ref object obj10, ref object obj11,
                                  ref object obj12)
        {
            // A word with no letter in it (punctuation, a line break) is correct.
            strWord = strWord.Trim();
            return !strWord.Any(char.IsLetter) || m_wordList.Check(strWord);
        }

        public SpellingSuggestions GetSpellingSuggestions(string strWord, ref object obj1, ref object obj2,
                                                          ref object obj3, ref object obj4, ref object obj5,
                                                          ref object obj6, ref object obj7, ref object obj8,
                                                          ref object obj9, ref object obj10, ref object obj11,
                                                          ref object obj12, ref object obj13)
        {
            SpellingSuggestions SpellSuggestions = new SpellingSuggestions();
            foreach (string strSuggestion in m_wordList.Suggest(strWord.Trim()))
                SpellSuggestions.Add(new SpellingSuggestion { Name = strSuggestion });
            return SpellSuggestions;
        }

        /// <summary>
        /// This Quit does nothing and ignores its save, format and route arguments, whereas Word's
        /// Quit closes the application.
        /// </summary>
        public void Quit(ref object objSave, ref object objFormat, ref object objRoute)
        {
        }
    }

    public class Options
    {
        public bool SuggestSpellingCorrections;
    }

    public class Documents
    {
        public Document Open(ref object objFile, ref object obj1, ref object obj2, ref object obj3,
                             ref object obj4, ref object obj5, ref object obj6, ref object obj7,
                             ref object obj8, ref object obj9, ref object obj10, ref object obj11,
                             ref object obj12, ref object obj13, ref object obj14)
        {
            return new Document { m_strText = System.IO.File.ReadAllText((string)objFile) };
        }
    }

    public class _Document
    {
        internal string m_strText;

        // Words as Word splits them: a run of letters or digits (with inner apostrophes), or any
        // other single character, each with the spaces after it. Walked lazily, so a range whose
        // text is set moves the walk on to just after the new text.
        public IEnumerable<Range> Words
        {
            get
            {
                int iStart = 0;
                while (iStart < m_strText.Length)
                {
                    int iEnd = iStart + 1;
                    if (char.IsLetterOrDigit(m_strText[iStart]))
                        while (iEnd < m_strText.Length && (char.IsLetterOrDigit(m_strText[iEnd]) ||
                               m_strText[iEnd] == '\'' && iEnd + 1 < m_strText.Length && char.IsLetterOrDigit(m_strText[iEnd + 1])))
                            iEnd++;
                    while (iEnd < m_strText.Length && m_strText[iEnd] == ' ') iEnd++;
                    Range rng = new Range { m_document = this, m_iStart = iStart, m_iEnd = iEnd };
                    yield return rng;
                    iStart = rng.m_iEnd;
                }
            }
        }

        public void Activate()
        {
        }

        public void SaveAs(ref object objFile, ref object obj1, ref object obj2, ref object obj3,
                           ref object obj4, ref object obj5, ref object obj6, ref object obj7,
                           ref object obj8, ref object obj9, ref object obj10, ref object obj11,
                           ref object obj12, ref object obj13, ref object obj14, ref object obj15)
        {
            System.IO.File.WriteAllText((string)objFile, m_strText);
        }

        /// <summary>
        /// This Close does nothing and ignores objSave, whereas Word's Close closes the document
        /// and can save its changes.
        /// </summary>
        public void Close(ref object objSave, ref object objFormat, ref object objRoute)
        {
        }
    }

    public class Document : _Document
    {
    }

    public class Range
    {
        internal _Document m_document;
        internal int m_iStart;
        internal int m_iEnd;

        public string Text
        {
            get { return m_document.m_strText.Substring(m_iStart, m_iEnd - m_iStart); }
            set
            {
                m_document.m_strText = m_document.m_strText.Remove(m_iStart, m_iEnd - m_iStart).Insert(m_iStart, value);
                m_iEnd = m_iStart + value.Length;
            }
        }
    }

    public class SpellingSuggestions : List<SpellingSuggestion>
    {
    }

    public class SpellingSuggestion
    {
        public string Name;
    }
}
