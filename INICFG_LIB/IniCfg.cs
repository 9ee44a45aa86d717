namespace INICFG_LIB
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// An INI file of [sections] and key=value lines, where ';' starts a comment. The file is read
    /// when the object is made and written again after every change.
    /// </summary>
    public class IniCfg
    {
        #region --- USER INTERFACE ---
        public String Fullpath
        {
            get
            {
                return m_IniFullpath;
            }
        }
        #endregion // USER INTERFACE

        #region --- DECLARATIONS ---
        private String m_IniFullpath = "";
        private List<String> m_Lines = new List<String>();
        #endregion // DECLARATIONS

        #region --- METHODS ---
        public IniCfg(String theFullpath = "")
        {
            String directory = APP_LIB.AppInfo.GetWorkingDirectory();
            String appFilename = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);

            // An empty argument selects the default "<working dir>\<exe name>.ini"; a missing file
            // reads as empty and is made by the first change.
            m_IniFullpath = (String.Empty == theFullpath) ? directory + @"\" + appFilename + ".ini" : theFullpath;
            if (File.Exists(m_IniFullpath))
            {
                m_Lines.AddRange(File.ReadAllLines(m_IniFullpath));
            }
        }

        /// <summary>
        /// The value of the key, without its comment and outer spaces; "" when the section or the
        /// key is missing.
        /// </summary>
        public String GetParameter(String theSection, String theKey)
        {
            Int32 index = FindKey(theSection, theKey);
            if (index < 0)
            {
                return "";
            }

            String line = m_Lines[index];
            String value = line.Substring(line.IndexOf('=') + 1);
            Int32 comment = value.IndexOf(';');
            return ((comment < 0) ? value : value.Substring(0, comment)).Trim();
        }

        /// <summary>
        /// The names of the section's keys that match the regular expression, in file order.
        /// </summary>
        public ArrayList GetKeys(String theSection, String thePattern)
        {
            ArrayList keys = new ArrayList();
            foreach (Int32 index in KeyLines(theSection))
            {
                String key = KeyOf(m_Lines[index]);
                if (Regex.IsMatch(key, thePattern))
                {
                    keys.Add(key);
                }
            }
            return keys;
        }

        /// <summary>
        /// Sets the key, or adds it at the end of its section (and the section at the end of the
        /// file) when missing; "; comment" starts at the given column, or one space after the
        /// value when the value reaches past it.
        /// </summary>
        public void SetParameter(String theSection, String theKey, String theValue, String theComment, Int32 theColumn)
        {
            String line = theKey + "=" + theValue;
            if (theComment.Length > 0)
            {
                line = (line + " ").PadRight(theColumn - 1) + "; " + theComment;
            }

            Int32 index = FindKey(theSection, theKey);
            if (index >= 0)
            {
                m_Lines[index] = line;
            }
            else
            {
                Int32 section = FindSection(theSection);
                if (section < 0)
                {
                    m_Lines.Add("[" + theSection + "]");
                    section = m_Lines.Count - 1;
                }

                // After the section's last key, so blank lines before the next section stay.
                Int32 end = KeyLines(theSection).DefaultIfEmpty(section).Last() + 1;
                m_Lines.Insert(end, line);
            }
            File.WriteAllLines(m_IniFullpath, m_Lines);
        }

        /// <summary>
        /// Records when the settings were last saved, as [ConfigControl] UpdateDateTime.
        /// </summary>
        public void SetUpdateDateTime()
        {
            SetParameter("ConfigControl", "UpdateDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Last Update", 41);
        }

        private Int32 FindSection(String theSection)
        {
            return m_Lines.FindIndex(line => IsSection(line) &&
                String.Equals(line.Trim().Trim('[', ']').Trim(), theSection, StringComparison.OrdinalIgnoreCase));
        }

        private Int32 FindKey(String theSection, String theKey)
        {
            foreach (Int32 index in KeyLines(theSection))
            {
                if (String.Equals(KeyOf(m_Lines[index]), theKey, StringComparison.OrdinalIgnoreCase))
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// The indexes of the section's key=value lines, in file order; none when it is missing.
        /// </summary>
        private IEnumerable<Int32> KeyLines(String theSection)
        {
            Int32 section = FindSection(theSection);
            for (Int32 index = section + 1; section >= 0 && index < m_Lines.Count && !IsSection(m_Lines[index]); index++)
            {
                if (KeyOf(m_Lines[index]).Length > 0)
                {
                    yield return index;
                }
            }
        }

        private static Boolean IsSection(String theLine)
        {
            return theLine.TrimStart().StartsWith("[");
        }

        /// <summary>
        /// The key of a key=value line; "" for a blank line, a comment or a line without '='.
        /// </summary>
        private static String KeyOf(String theLine)
        {
            Int32 equals = theLine.IndexOf('=');
            Int32 comment = theLine.IndexOf(';');
            return (equals < 0 || (comment >= 0 && comment < equals)) ? "" : theLine.Substring(0, equals).Trim();
        }
        #endregion // METHODS
    }
}
