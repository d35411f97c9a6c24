/*
 * Provides static helpers to find the executing assembly's file name, directory, version and
 * .config file. It also counts and fills "@" placeholders in text and splits a path into drive,
 * directory, name and extension. The splitter works on the reversed string, so the last extension
 * and the last separator are found first. endWithCharPath makes sure a path ends with the platform
 * separator.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace SharedModules
{
    /// <summary>
    /// Classe di utilità per servizi di uso comune
    /// </summary>
    internal static class CSharedGlobal
    {
        const string ASC_INSERT = "@";

        static public string getAssemblyName()
        {
            return Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        }

        static public string getAssemblyPath()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The directory comes back with a trailing separator, so callers can append a file
            // name directly.
            return dir + Path.DirectorySeparatorChar;
        }

        static public string getAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        static public bool checkExistConfigFile(ref string fileConfig)
        {
            // The ref argument is set to the assembly path plus ".config" (for example
            // "app.exe.config") even when the file does not exist.
            fileConfig = Assembly.GetExecutingAssembly().Location + ".config";

            return File.Exists(fileConfig);
        }

        /// <summary>
        /// Counts non-overlapping matches because each search resumes after the previous match, so
        /// "aaaa" with "aa" gives 2. Negative results are error codes, and they are tested in the
        /// order shown.
        /// </summary>
        static public int howManyString(string searchString, string matchString)
        {
            int matchStringLen = matchString.Length;
            int searchStringLen = searchString.Length;
            if (matchStringLen + searchStringLen == 0) return 0;
            if ((matchStringLen > 0) & (searchStringLen == 0)) return -1;  // matchstring non presente in searchstring
            if (matchStringLen > searchStringLen) return -2;  // matchstring piu lunga dello stringsarch
            if (matchStringLen == 0) return -3;  // matchString = 0
            int count = 0;
            int start = searchString.IndexOf(matchString);
            while (start >= 0)
            {
                count++;
                start = searchString.IndexOf(matchString, start + matchStringLen);
            }
            return count;
        }

        /// <summary>
        /// Replaces "@" markers left to right with the trimmed placeholder values. For example,
        /// "@-@-@" with ["a", " b "] gives "a-b-@": only two values exist, so the third "@" is left
        /// in place.
        /// </summary>
        static public string insertString(string str, string[] plsHolders)
        {
            int numReplaced = 0;
            int idxPlsHolders = 0;
            int numASCDetected = howManyString(str, ASC_INSERT);
            // A negative count, for example when str is empty, returns the text unchanged.
            if (numASCDetected < 0) return str;
            if (plsHolders == null) return str;   // ho la stringa da modificare, -> @, ma non ho i sostituenti -> errore
            // For a one-dimensional array, GetUpperBound(0) + 1 equals its length.
            int numPlsHolders = plsHolders.GetUpperBound(0) + 1;

            if (numASCDetected > numPlsHolders)
                numReplaced = numPlsHolders;
            else
                numReplaced = numASCDetected;
            int pos_ASC = str.IndexOf(ASC_INSERT);
            while (pos_ASC >= 0)
            {
                if (numReplaced > idxPlsHolders)
                {
                    str = str.Substring(0, pos_ASC) + plsHolders[idxPlsHolders].Trim() + str.Substring(pos_ASC + 1);
                    // Searching resumes after the inserted value, so an "@" inside that value
                    // stays as it is.
                    pos_ASC = str.IndexOf(ASC_INSERT, pos_ASC + plsHolders[idxPlsHolders].Trim().Length);
                    idxPlsHolders++;
                }
                else
                    pos_ASC = -1;
            }
            return str;
        }

        /// <summary>
        /// Each output is reset and filled only when it is not null on entry, so a null output is
        /// skipped. For example, "C:\dir\file.txt" on Windows gives drive "C", path "\dir\",
        /// filename "file" and extension "txt".
        /// </summary>
        static public void splitFileName(string fullFilename, ref string drive, ref string path, ref string filename, ref string extention)
        {
            if (drive != null) drive = "";
            if (path != null) path = "";
            if (filename != null) filename = "";
            if (extention != null) extention = "";
            if (fullFilename == null) return;

            int i = 0;
            // Only one quote is removed from each end, and this happens before trimming.
            if (fullFilename.StartsWith("\""))
                fullFilename = fullFilename.Substring(1);
            if (fullFilename.EndsWith("\""))
                fullFilename = fullFilename.Substring(0, fullFilename.Length - 1);
            fullFilename = fullFilename.Trim();
            if (fullFilename.Equals("")) return;
            if (fullFilename.Length > 1)
            {
                // A colon as the second character marks a drive letter. The letter and the colon
                // are removed from the rest of the path.
                if (fullFilename.Substring(1, 1).Equals(":"))
                {
                    if (drive != null)
                        drive = fullFilename.Substring(0, 1);
                    fullFilename = fullFilename.Substring(2);
                }
            }
            fullFilename = reverse(fullFilename);
            // Only a dot after the last separator starts the extension.
            int sep = fullFilename.IndexOf(Path.DirectorySeparatorChar);
            i = fullFilename.IndexOf(".", 0, sep == -1 ? fullFilename.Length : sep);
            if (i != -1)
            {
                if (extention != null) extention = reverse(fullFilename.Substring(0, i));
                fullFilename = fullFilename.Substring(i);
            }
            i = fullFilename.IndexOf(Path.DirectorySeparatorChar);
            if (i != -1)
            {
                if (filename != null)
                {
                    int pos = 0;
                    int len = i;
                    // After the extension is cut off, the reversed text starts with the dot, as in
                    // ".elif\rid\". That dot is skipped here.
                    if (fullFilename.StartsWith("."))
                    {
                        pos = 1;
                        len = i - 1;
                    }
                    filename = reverse(fullFilename.Substring(pos, len));
                }
                if (path != null)
                {
                    int pos = fullFilename.IndexOf(Path.DirectorySeparatorChar);
                    if (pos == -1) pos = 0;
                    // The reversed text from the first separator onward gives the directory with
                    // both separators, for example "\rid\" becomes "\dir\".
                    path = reverse(fullFilename.Substring(pos));
                }
            }
            else
            {
                if (filename != null)
                {
                    // With no separator, a leading dot is the one left from a removed extension.
                    // Skipping it turns ".elif" into "file".
                    i = fullFilename.IndexOf(".");
                    if (i != -1)
                    {
                        if (i == 0)
                            i = 1;
                        filename = reverse(fullFilename.Substring(i));
                    }
                    else
                        filename = reverse(fullFilename);
                }
            }
        }

        static private string reverse(string text)
        {
            string ret = "";

            if (text.Length == 0) return "";
            for (int i = text.Length; i > 0; i--)
            {
                ret = ret + text.Substring(i - 1, 1);
            }
            return ret;
        }

        /// <summary>
        /// Only whole numbers in the int range pass, so "3.5" or "9999999999" gives false.
        /// </summary>
        static internal bool isNumeric(String value)
        {
            int number;
            return int.TryParse(value, out number);
        }

        static public string endWithCharPath(string path)
        {
            // The platform separator is appended only when missing, for example "C:\a" becomes
            // "C:\a\".
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path + Path.DirectorySeparatorChar;
            }
            return path;
        }
    }
}
