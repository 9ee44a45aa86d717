/*
 * Drives a real StdApp through its settings file. Each test first calls Setup.Folder to point
 * Globals at a fresh folder holding the given ini lines, then builds a StdApp and works it through
 * its controls or public members. It then reads back what was written with Setup.Saved and
 * Setup.JournalText. Saved rereads the file from disk, so the asserts see only what the form
 * actually wrote, not values it holds in memory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BASIC_FORM;
using STD_APP;
using Xunit;

namespace HFAUTO_TESTS
{
    /// <summary>
    /// What the STD_APP program does, each through a real StdApp and its settings file.
    /// </summary>
    public class StdAppTests
    {
        [Fact]
        public void Start_ShowsTheFormAtTheSavedLocation_InTheSizeAndColourOfTheCurrentSlot()
        {
            // CurrentSize=2 picks slot 2, so the form should take its width and height from the
            // keys ending in .2, and the wheel should show 2.
            Setup.Folder("[Display]", "CurrentSize=2", "Form.Location.X=30", "Form.Location.Y=40",
                "Form.Width.2=500", "Form.Height.2=300", "Form.Color=LightBlue");
            using (StdApp form = new StdApp())
            {
                form.Show();
                Assert.Equal("Standard App Form", form.Text);
                Assert.Equal(new Point(30, 40), form.Location);
                Assert.Equal(new Size(500, 300), form.Size);
                Assert.Equal(Color.LightBlue, form.BackColor);
                Assert.Equal(2, ((NumericUpDown)form.Controls["TW_SIZE"]).Value);
            }
        }

        [Fact]
        public void SizeClick_SavesTheSlot_TheLocationAndTheNumberOfSizes()
        {
            // With an empty ini the form uses its defaults: the asserts expect slot 6 as the
            // current one, the location 10,10 and six sizes.
            Setup.Folder();
            using (StdApp form = new StdApp())
            {
                form.Show();
                ((Button)form.Controls["B_SIZE"]).PerformClick();

                Assert.Equal("6", Setup.Saved("Display", "CurrentSize"));
                Assert.Equal("NO", Setup.Saved("Display", "ScrollBars.6"));
                Assert.Equal(form.Width.ToString(), Setup.Saved("Display", "Form.Width.6"));
                Assert.Equal(form.Height.ToString(), Setup.Saved("Display", "Form.Height.6"));
                Assert.Equal("10", Setup.Saved("Display", "Form.Location.X"));
                Assert.Equal("10", Setup.Saved("Display", "Form.Location.Y"));
                Assert.Equal("6", Setup.Saved("Display", "Sizes"));
                // The raw file text checks that the key is written as Name=Value and that a
                // comment line naming the slot is written with it.
                Assert.Contains("Form.Width.6=" + form.Width, File.ReadAllText(Globals.ConfigFile.Fullpath));
                Assert.Contains("; Form Width:  Size #6", File.ReadAllText(Globals.ConfigFile.Fullpath));
                Assert.Contains("Save Form Size=6", Setup.JournalText());
            }
        }

        [Fact]
        public void SizeRightClick_TogglesScrollBars_ResizesByTheirSize_AndSavesTheSlot()
        {
            Setup.Folder();
            using (StdApp form = new StdApp())
            {
                form.Show();
                Size before = form.Size;
                Button size = (Button)form.Controls["B_SIZE"];

                // RightClick invokes the protected OnMouseUp with the right button, since no real
                // mouse is used.
                Setup.RightClick(size);
                Assert.True(form.AutoScroll);
                // Turning the scroll bars on grows the form by one vertical bar width and one
                // horizontal bar height, so the area inside the bars keeps its size.
                Assert.Equal(before + new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight), form.Size);
                Assert.Equal("YES", Setup.Saved("Display", "ScrollBars.6"));
                Assert.Equal(form.Height.ToString(), Setup.Saved("Display", "Form.Height.6"));

                // The second toggle takes the same amount back off, so the form returns exactly to
                // the size held in before.
                Setup.RightClick(size);
                Assert.False(form.AutoScroll);
                Assert.Equal(before, form.Size);
                Assert.Equal("NO", Setup.Saved("Display", "ScrollBars.6"));
                Assert.Contains("Toggle Scroll Bars OFF", Setup.JournalText());
            }
        }

        [Fact]
        public void SizeWheel_SelectsAndAppliesASlot_AndRightClickSetsTheNumberOfSizes()
        {
            Setup.Folder("[Display]", "Form.Width.3=450", "Form.Height.3=250");
            using (StdApp form = new StdApp())
            {
                form.Show();
                NumericUpDown wheel = (NumericUpDown)form.Controls["TW_SIZE"];

                // Setting Value raises the change event, which is expected to save CurrentSize=3
                // and apply the 450 by 250 from slot 3.
                wheel.Value = 3;
                Assert.Equal("3", Setup.Saved("Display", "CurrentSize"));
                Assert.Equal(new Size(450, 250), form.Size);

                // The first right click marks the wheel red and saves Sizes; with the wheel at 3,
                // the saved count is 4.
                Setup.RightClick(wheel);
                Assert.Equal(Color.Red, wheel.ForeColor);
                Assert.Equal("4", Setup.Saved("Display", "Sizes"));

                // The second right click restores the normal text colour and sets Maximum to 4,
                // leaving Value at 3.
                Setup.RightClick(wheel);
                Assert.Equal(SystemColors.ControlText, wheel.ForeColor);
                Assert.Equal(4, wheel.Maximum);
                Assert.Equal(3, wheel.Value);
            }
        }

        [Fact]
        public void Close_SavesTheDisplayAndTheUpdateTime()
        {
            Setup.Folder();
            using (StdApp form = new StdApp())
            {
                form.Show();
                // The asserts run after the form is disposed and read from disk, so whatever Close
                // saved must already be in the file.
                form.Close();
            }
            Assert.Equal("6", Setup.Saved("Display", "CurrentSize"));
            Assert.NotEqual("", Setup.Saved("Display", "Form.Width.6"));
            // Only the presence of UpdateDateTime is checked, since its value depends on the
            // clock.
            Assert.NotEqual("", Setup.Saved("ConfigControl", "UpdateDateTime"));
        }

        [Fact]
        public void LogRetention_DeletesTheOldFiles_ThenTheOldestPastTheCount()
        {
            // Days=5 and Count=2 are chosen so that the age step and the count step each delete
            // something.
            Setup.Folder("[Logging]", "Log.Retention.Enforced=YES", "Log.Retention.Days=5", "Log.Retention.Count=2");
            String logs = Globals.Journal.Directory;
            Directory.CreateDirectory(logs);
            String[] names = { "STD_APP 2026_01_01_00_00_00 .log", "STD_APP 2026_12_01_00_00_00 .log", "STD_APP 2026_12_02_00_00_00 .log",
                               "STD_APP 2026_12_03_00_00_00 .log", "STD_APP 2026_12_04_00_00_00 .log" };
            for (Int32 index = 0; index < names.Length; index++)
            {
                File.WriteAllText(Path.Combine(logs, names[index]), "");
                // The files are made 5, 4, 3, 2 and 1 hours old, so their order by age is known.
                File.SetLastWriteTime(Path.Combine(logs, names[index]), DateTime.Now.AddHours(index - names.Length));
            }
            // Only the first file is set past the 5-day limit. The age step takes it, leaving four
            // STD_APP files plus test.log, and Count=2 then keeps the two newest: names[4] and
            // test.log.
            File.SetLastWriteTime(Path.Combine(logs, names[0]), DateTime.Now.AddDays(-6));

            // Constructing the form without showing it is enough for retention to run.
            using (new StdApp())
            {
            }

            // The journal's own file counts too: the age step wrote it.
            Assert.Equal(new[] { names[4], "test.log" }, Directory.GetFiles(logs).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Contains("File Cleaned:", Setup.JournalText());
            Assert.Contains(names[0], Setup.JournalText());
            // The journal is expected to name the file removed for its age but not the ones
            // removed by the count step.
            Assert.DoesNotContain(names[1], Setup.JournalText());
        }

        /// <summary>
        /// Each row gives the enforced flag, the days, the count and how many of three day-old
        /// files remain. NO keeps all three, and -1 for both limits keeps all three. Days 0 removes
        /// all three as too old, and Count 0 removes all three as over the count.
        /// </summary>
        [Theory]
        [InlineData("NO", "0", "0", 3)]
        [InlineData("YES", "-1", "-1", 3)]
        [InlineData("YES", "-1", "0", 0)]
        [InlineData("YES", "0", "-1", 0)]
        public void LogRetention_RunsOnlyWhenEnforced_AndANegativeLimitIsOff(String theEnforced, String theDays, String theCount, Int32 theLeft)
        {
            Setup.Folder("[Logging]", "Log.Retention.Enforced=" + theEnforced, "Log.Retention.Days=" + theDays, "Log.Retention.Count=" + theCount);
            String logs = Globals.Journal.Directory;
            Directory.CreateDirectory(logs);
            for (Int32 index = 0; index < 3; index++)
            {
                File.WriteAllText(Path.Combine(logs, "STD_APP " + index + " .log"), "");
                File.SetLastWriteTime(Path.Combine(logs, "STD_APP " + index + " .log"), DateTime.Now.AddDays(-1));
            }

            using (new StdApp())
            {
            }

            // The STD_APP pattern leaves test.log out of the count.
            Assert.Equal(theLeft, Directory.GetFiles(logs, "STD_APP *").Length);
        }

        [Fact]
        public void Expiry_ASettingOfZeroDaysHasExpired_AndIsWithinTheWarningPeriod()
        {
            // Expire=0 means the application has already expired. With Warning=7, the remaining
            // period falls below the warning period.
            Setup.Folder("[Debugging]", "Expire=0", "Warning=7");
            using (StdApp form = new StdApp())
            {
                Assert.True(form.ApplicationIsExpired());
                Assert.True(form.CalculateWarningPeriod() < form.WarningPeriod);
            }
        }

        [Fact]
        public void ApplicationIsExpired_ANegativePeriodNeverExpires_AndALongOneNotYet()
        {
            Setup.Folder();
            using (StdApp form = new StdApp())
            {
                // With no Expire key the period is -1: it never expires, and
                // CalculateWarningPeriod returns Int32.MaxValue.
                Assert.Equal(-1, form.ExpirationPeriod);
                Assert.False(form.ApplicationIsExpired());
                Assert.Equal(Int32.MaxValue, form.CalculateWarningPeriod());

                // The property is set straight on the form, without the file, to check a period
                // far in the future.
                form.ExpirationPeriod = 1000000;
                Assert.False(form.ApplicationIsExpired());
                Assert.True(form.CalculateWarningPeriod() > form.WarningPeriod);
            }
        }

        [Fact]
        public void Journal_TheThresholdDropsTheActionsBelowIt()
        {
            // A default level of 0 is below the threshold of 1, so the click's journal line should
            // be dropped while the setting is still saved.
            Setup.Folder("[Logging]", "Log.Level.Default=0", "Log.Level.Threshold=1");
            using (StdApp form = new StdApp())
            {
                form.Show();
                ((Button)form.Controls["B_SIZE"]).PerformClick();
            }
            Assert.Equal("6", Setup.Saved("Display", "CurrentSize"));
            Assert.DoesNotContain("Save Form Size", Setup.JournalText());
        }

        [Fact]
        public void F1Help_ShowsTheToolTipThatTheDesignerGaveTheControl()
        {
            Setup.Folder();
            using (StdApp form = new StdApp())
            {
                form.Show();
                // Field walks up the base types, so the non-public m_HelpProvider is found
                // wherever it is declared in the chain.
                HelpProvider help = Setup.Field<HelpProvider>(form, "m_HelpProvider");
                Control size = form.Controls["B_SIZE"];
                Assert.True(help.GetShowHelp(size));
                // The help string must equal the designer's tooltip text, including the CRLF
                // between its two lines.
                Assert.Equal("Save Size and Location of Form\r\nRight Click Toggle Scroll Bars ON/OFF", help.GetHelpString(size));
            }
        }
    }
}
