/*
 * Appends text entries to one log file whose default path, built in the constructor, is a Logs
 * folder under the working directory, named from the executable and a date-time suffix. Each write
 * filters its level against LogLevelThreshold, creates a missing folder, then appends one line.
 * WriteTS adds the local time, and WriteHeader and WriteTrailer bracket a run with two WriteTS
 * lines. Fullpath, Directory and Filename all rewrite the single path field, so changing any of
 * them redirects later writes and Clear.
 */
namespace JRNL_LIB
{
    using System;
    using System.IO;

    public class Journal
    {
        #region --- USER INTERFACE ---
        public String Fullpath
        {
            get
            {
                return m_JournalFullpath;
            }

            set
            {
                m_JournalFullpath = value;
            }
        }

        public String Directory
        {
            get
            {
                return Path.GetDirectoryName(m_JournalFullpath);
            }

            set
            {
                // Keeps the current file name and replaces only the folder; the backslash is
                // always added, so a value ending in one yields a doubled separator.
                m_JournalFullpath = value + @"\" + Path.GetFileName(m_JournalFullpath);
            }
        }

        public String Filename
        {
            get
            {
                return Path.GetFileName(m_JournalFullpath);
            }

            set
            {
                // Keeps the current directory and swaps only the file name part; a path without a
                // directory becomes the bare file name.
                String dir = (m_JournalFullpath.Length > 0) ? Path.GetDirectoryName(m_JournalFullpath) : "";
                m_JournalFullpath = (dir.Length > 0) ? dir + @"\" + value : value;
            }
        }

        public Int32 LogLevelDefault
        {
            get
            {
                return m_LogLevelDefault;
            }

            set
            {
                m_LogLevelDefault = value;
            }
        }

        public Int32 LogLevelThreshold
        {
            get
            {
                return m_LogLevelThreshold;
            }

            set
            {
                m_LogLevelThreshold = value;
            }
        }
        #endregion // USER INTERFACE

        #region --- RETENTION SETTINGS ---
        public Int32 LogRetentionDays
        {
            get
            {
                return m_LogRetentionDays;
            }

            set
            {
                m_LogRetentionDays = value;
            }
        }

        public Int32 LogRetentionCount
        {
            get
            {
                return m_LogRetentionCount;
            }

            set
            {
                m_LogRetentionCount = value;
            }
        }
        #endregion // RETENTION SETTINGS

        #region --- DECLARATIONS ---
        /// <summary>
        /// Sentinel for omitted levels: it is replaced by LogLevelThreshold, so such an entry
        /// always passes the filter, and an explicit 9999 is treated the same way.
        /// </summary>
        private const Int32 c_Default_LogingLevel = 9999;

        private String m_JournalFullpath = "";
        private Int32 m_LogLevelDefault = 0;
        private Int32 m_LogLevelThreshold = 0;

        private Int32 m_LogRetentionDays = 30;
        private Int32 m_LogRetentionCount = 10;
        #endregion // DECLARATIONS

        #region --- METHODS ---
        public Journal(String theFullpath = "")
        {
            String directory = APP_LIB.AppInfo.GetWorkingDirectory();
            String appFullpath = System.Windows.Forms.Application.ExecutablePath;
            String appFilename = Path.GetFileNameWithoutExtension(appFullpath);
            String dtg = " " + DTG_LIB.DTG.Create_Filename_DTG_Suffix("_", false) + " ";

            // With no path given the name is the executable name without extension, then the
            // suffix with a space on each side, then .log, inside a Logs subfolder; that folder is
            // only created later by a write.
            m_JournalFullpath = (String.Empty == theFullpath) ? directory + @"\Logs\" + appFilename + dtg + ".log" : theFullpath;
        }

        public void Clear()
        {
            // An empty path means there is no journal file, and a file that does not exist is
            // skipped, so Clear never fails for lack of a file.
            if (m_JournalFullpath.Length > 0)
            {
                if (File.Exists(m_JournalFullpath))
                {
                    File.Delete(m_JournalFullpath);
                }
            }
        }

        public void Write(String theJournalEntry, Int32 theLoggingLevel = c_Default_LogingLevel)
        {
            // Creates the folder first because AppendAllText creates the file but not missing
            // directories; this runs even when the entry is later dropped. A bare file name has
            // no folder to create.
            if (Directory.Length > 0 && !System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }

            // With a threshold of 5, level 3 is dropped, level 7 is written, and an omitted level
            // becomes 5 and is written because the test is inclusive.
            Int32 llevel = (c_Default_LogingLevel == theLoggingLevel) ? m_LogLevelThreshold : theLoggingLevel;
            if (llevel >= m_LogLevelThreshold)
            {
                if (m_JournalFullpath.Length > 0)
                {
                    // Each entry ends with CRLF, and AppendAllText opens and closes the file on
                    // every call, so no handle stays open between writes.
                    File.AppendAllText(m_JournalFullpath, String.Format("{0}\r\n", theJournalEntry));
                }
            }
        }

        public void WriteTS(String theJournalEntry, Int32 theLoggingLevel = c_Default_LogingLevel)
        {
            if (Directory.Length > 0 && !System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }

            Int32 llevel = (c_Default_LogingLevel == theLoggingLevel) ? m_LogLevelThreshold : theLoggingLevel;
            if (llevel >= m_LogLevelThreshold)
            {
                if (m_JournalFullpath.Length > 0)
                {
                    // The timestamp uses DateTime.Now.ToString(), so it shows local time in the
                    // current culture's format.
                    File.AppendAllText(m_JournalFullpath, String.Format("{0} {1}\r\n", DateTime.Now.ToString(), theJournalEntry));
                }
            }
        }

        public void WriteHeader(String theHeaderMessage, Int32 theLoggingLevel = c_Default_LogingLevel)
        {
            // The level is checked once here, and the inner WriteTS calls pass the sentinel so the
            // threshold cannot drop one of the two lines alone.
            Int32 llevel = (c_Default_LogingLevel == theLoggingLevel) ? m_LogLevelThreshold : theLoggingLevel;
            if (llevel >= m_LogLevelThreshold)
            {
                // Captured once, so the begin line holds this time in its text besides the
                // timestamp WriteTS puts in front.
                String dtg = DateTime.Now.ToString();
                WriteTS(theHeaderMessage, c_Default_LogingLevel);
                WriteTS(String.Format("Begin Processing: {0}", dtg), c_Default_LogingLevel);
            }
        }

        public void WriteTrailer(String theTrailerMessage, Int32 theLoggingLevel = c_Default_LogingLevel)
        {
            Int32 llevel = (c_Default_LogingLevel == theLoggingLevel) ? m_LogLevelThreshold : theLoggingLevel;
            if (llevel >= m_LogLevelThreshold)
            {
                String dtg = DateTime.Now.ToString();
                // Reverses the header order, putting the End Processing line before the message so
                // the trailer mirrors the header around a run's entries.
                WriteTS(String.Format("End Processing: {0}", dtg), c_Default_LogingLevel);
                WriteTS(theTrailerMessage, c_Default_LogingLevel);
            }
        }
        #endregion // METHODS
    }
}
