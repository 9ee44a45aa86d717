using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BASIC_FORM;
using INICFG_LIB;
using JRNL_LIB;
using Xunit;

// The forms share Globals, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HFAUTO_TESTS
{
    /// <summary>
    /// Points Globals at a fresh folder, and does for a test what a user does with the mouse.
    /// </summary>
    static class Setup
    {
        /// <summary>
        /// A new folder whose test.ini holds the lines; Globals.ConfigFile reads it and
        /// Globals.Journal writes Logs/test.log in it.
        /// </summary>
        public static String Folder(params String[] theIniLines)
        {
            String folder = Path.Combine(Path.GetTempPath(), "HFAUTO_TESTS", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "test.ini"), theIniLines);
            Globals.ConfigFile = new IniCfg(Path.Combine(folder, "test.ini"));
            Globals.Journal = new Journal(Path.Combine(folder, "Logs", "test.log"));
            return folder;
        }

        public static String JournalText()
        {
            return File.Exists(Globals.Journal.Fullpath) ? File.ReadAllText(Globals.Journal.Fullpath) : "";
        }

        /// <summary>
        /// The settings file as it stands on disk.
        /// </summary>
        public static String Saved(String theSection, String theKey)
        {
            return new IniCfg(Globals.ConfigFile.Fullpath).GetParameter(theSection, theKey);
        }

        public static void RightClick(Control theControl)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(theControl, new Object[] { new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0) });
        }

        public static T Field<T>(Object theObject, String theName)
        {
            for (Type type = theObject.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(theObject);
                }
            }
            throw new MissingFieldException(theName);
        }

        /// <summary>
        /// Pumps the messages until the condition holds or the time is up.
        /// </summary>
        public static Boolean PumpUntil(Func<Boolean> theCondition, Int32 theMilliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(theMilliseconds);
            while (!theCondition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return theCondition();
        }

        /// <summary>
        /// Runs the action, clicking away every message box that it shows; their count comes back.
        /// </summary>
        public static Int32 CloseMessageBoxes(Action theAction)
        {
            Int32 count = 0;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().FullName.Contains("MessageBox")).ToList())
                    {
                        count++;
                        box.Close();
                    }
                };
                timer.Start();
                theAction();
            }
            return count;
        }
    }
}
