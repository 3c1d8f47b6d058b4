/*
 * Runs the built program under mono on a plain text file in a fresh temporary folder and checks
 * what it prints and writes. Run writes the fixed text, starts the program, reads all standard
 * output and asserts exit code 0 before returning it. Both tests expect a corrected copy with a
 * _new suffix, and the first also checks the printed corrections and that the original is
 * unchanged.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CorrectWordDocument.Tests
{
    public class CorrectWordDocumentTests
    {
        private const string m_strText = "This sentense has a mispelled word.\nThe brown fox xqzvbw jumps.\nIt sent a mesage.\n";
        private const string m_strCorrected = "This sentence has a misspelled word.\nThe brown fox xqzvbw jumps.\nIt sent a message.\n";

        // Runs the built program with mono in a fresh folder holding strDocument, as a user does.
        private static string Run(string strDocument, string strArgs, out string strFolder)
        {
            strFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(strFolder);
            File.WriteAllText(Path.Combine(strFolder, strDocument), m_strText);
            ProcessStartInfo objStart = new ProcessStartInfo("mono",
                "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CorrectWordDocument.exe") + "\" " + strArgs);
            objStart.WorkingDirectory = strFolder;
            objStart.UseShellExecute = false;
            objStart.RedirectStandardOutput = true;
            objStart.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process objProcess = Process.Start(objStart))
            {
                // Output is read to the end before WaitForExit, so a full stdout pipe cannot block
                // the child process while the test waits for it.
                string strOutput = objProcess.StandardOutput.ReadToEnd();
                objProcess.WaitForExit();
                Assert.Equal(0, objProcess.ExitCode);
                return strOutput;
            }
        }

        [Fact]
        public void CorrectsNamedDocumentIntoNewCopy()
        {
            string strFolder;
            string strOutput = Run("letter.doc", "letter.doc", out strFolder);

            // Each word range carries the spaces after it, so "sentense " and "mispelled " print
            // with a second space before the dash; "mesage" is followed by a full stop, which is a
            // separate word, so it has none.
            Assert.Equal("Correction: sentense  - sentence\nCorrection: mispelled  - misspelled\nCorrection: mesage - message\n", strOutput);
            Assert.Equal(m_strCorrected, File.ReadAllText(Path.Combine(strFolder, "letter_new.doc")));
            Assert.Equal(m_strText, File.ReadAllText(Path.Combine(strFolder, "letter.doc")));
        }

        [Fact]
        public void CorrectsTest4DocWithNoArgument()
        {
            string strFolder;
            Run("test4.doc", "", out strFolder);

            Assert.Equal(m_strCorrected, File.ReadAllText(Path.Combine(strFolder, "test4_new.doc")));
        }
    }
}
