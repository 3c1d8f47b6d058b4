using System;
using Word = Microsoft.Office.Interop.Word;

namespace CorrectWordDocument
{
    class CorrectWordDocument
    {
        /// <summary>
        /// Point d'entrée principal de l'application
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string strDocument;
            // With no argument a fixed file name is used.
            if (args.Length > 0) strDocument = args[0];
            else strDocument = "test4.doc";
            SpellChecker stcSpellChecker = new SpellChecker(strDocument);
            try
            {
                stcSpellChecker.CheckDocument();
            }
            finally
            {
                // The finalizer saves the copy and quits Word: run it now, while this thread
                // waits, instead of leaving it to process shutdown.
                stcSpellChecker = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }


    public  class SpellChecker
    {
        private Word.ApplicationClass m_application;
        private Word.Document m_document;
        private string m_strDocumentName;

        public SpellChecker()
        {

        }

        

        public SpellChecker(string strDocumentName)
        {
            // Objects.
            object objWordCurDir = System.IO.Directory.GetCurrentDirectory();

            m_strDocumentName = strDocumentName;
            // The document path is always built from the working directory, so the argument must
            // be a name relative to it.
            object objWordFile = objWordCurDir + "\\" + strDocumentName;
            object objFalse = false;

            // Intialisation.
            m_application = new Word.ApplicationClass();
            // Alerts are off and the window hidden so Word never blocks the console waiting for a
            // dialog.
            m_application.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
            m_application.Visible = false;
            m_application.Options.SuggestSpellingCorrections = true;

            // Process.
            object objMissing = System.Type.Missing;
            object ReadOnly = false;
            try
            {
                m_document = m_application.Documents.Open(
                    ref objWordFile, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref ReadOnly,
                    ref objMissing, ref objMissing, ref objMissing);
            }
            catch
            {
                // With no document there is nothing for the finalizer to save: quit Word now.
                m_application.Quit(ref objFalse, ref objMissing, ref objMissing);
                GC.SuppressFinalize(this);
                throw;
            }
            ((Word._Document)m_document).Activate();
        }

        private string CheckWord(string strWord)
        {
            object objError = System.Reflection.Missing.Value;
            string strResult = null;

            // Check the word
            bool vbResult = m_application.CheckSpelling(strWord, ref objError, ref objError,
                                                        ref objError, ref objError, ref objError,
                                                        ref objError, ref objError, ref objError,
                                                        ref objError, ref objError, ref objError,
                                                        ref objError);

            // If the word is correct, suggestion is not necessary.
            if (vbResult) return strResult;
            // Reached only for a word the spell check rejected.
            Word.SpellingSuggestions SpellSuggestions = m_application.GetSpellingSuggestions(strWord, ref objError, ref objError,
                                                                                             ref objError, ref objError, ref objError,
                                                                                             ref objError, ref objError, ref objError,
                                                                                             ref objError, ref objError, ref objError,
                                                                                             ref objError, ref objError);
            // Only the first suggestion is taken; with no suggestions the result stays null and
            // the word is left as is.
            foreach (Word.SpellingSuggestion SpellSuggestion in SpellSuggestions)
            {
                strResult = SpellSuggestion.Name;
                break; //select the first one among those which are proposed. 

            }
            SpellSuggestions = null;
            return strResult;
        }

        public void CheckDocument()
        {
            int sentenceCount = 0;

        
            // Each element is a Range; assigning new text changes the range while the collection
            // is still being walked.
            foreach (object word in m_document.Words)
            {
                Word.Range rng = (Word.Range)word;
                string strSuggest = CheckWord(rng.Text);

                if (strSuggest != null)
                    Console.WriteLine("Correction: " + rng.Text + " - " + strSuggest);

                // The spaces the range held after the word are kept after the suggestion.
                if (strSuggest != null)
                    rng.Text = strSuggest + rng.Text.Substring(rng.Text.TrimEnd().Length);

                sentenceCount++;
            }
        }
        /// <summary>
        /// Saving and quitting Word happen only when the finalizer runs, which Main brings about
        /// once the document is checked.
        /// </summary>
        ~SpellChecker()
        {
            object objMissing = System.Reflection.Missing.Value;

            // Delete the file when one exists...
            string sDocumentName;
            string sDocumentNameNew;

            int iIndex;
            // Only the part before the first "." is kept, the whole name when it has no dot;
            // for "a.b.doc" the base is "a".
            iIndex = m_strDocumentName.IndexOf(".");
            if (iIndex < 0) iIndex = m_strDocumentName.Length;
            sDocumentName = m_strDocumentName.Substring(0, iIndex);
            // "_new" follows the base, so "report.doc" gives "report_new.doc" in the working
            // directory.
            sDocumentNameNew = System.IO.Directory.GetCurrentDirectory() + "\\" + sDocumentName + "_new" + m_strDocumentName.Substring(iIndex);

            try
            {
                // SaveAs would stop to prompt or fail on an existing file, so any earlier copy is
                // removed first.
                System.IO.File.Delete(sDocumentNameNew);

                object sDocumentNameSaveAs = sDocumentNameNew;

                ((Word._Document)m_document).SaveAs(ref sDocumentNameSaveAs, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing);
            }
            catch (Exception objException)
            {
                Console.Error.WriteLine("Saving failed: " + objException.Message);
                Environment.ExitCode = 1;
            }

            // The corrections exist only in the "_new" copy; the opened file is closed without
            // saving them.
            object objSave = Word.WdSaveOptions.wdDoNotSaveChanges;
            ((Word._Document)m_document).Close(ref objSave, ref objMissing, ref objMissing);

            // end word
            if (m_application != null) m_application.Quit(ref objSave, ref objMissing, ref objMissing);
            m_application = null;
    }
    }
}
