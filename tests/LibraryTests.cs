/*
 * Unit tests that pin down the behaviour the programs rely on: journal level filtering and its
 * header and trailer lines, INI reading, key listing and writing, number and boolean conversions,
 * and the small XML helpers. Each file lives in a fresh folder from Setup.Folder, so the tests do
 * not share files.
 */
using System;
using System.IO;
using System.Xml;
using CONV_LIB;
using INICFG_LIB;
using JRNL_LIB;
using XML_LIB;
using Xunit;

namespace HFAUTO_TESTS
{
    /// <summary>
    /// The rules of the libraries that the programs rest on.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Writes the given lines to file.txt in a fresh Setup.Folder and returns its full path.
        /// </summary>
        private static String NewFile(params String[] theLines)
        {
            String path = Path.Combine(Setup.Folder(), "file.txt");
            File.WriteAllLines(path, theLines);
            return path;
        }

        [Fact]
        public void Journal_DropsEntriesBelowTheThreshold_AndEntriesWithoutALevelPass()
        {
            String path = NewFile();
            // With a threshold of 5, level 4 is dropped by Write and WriteTS alike, level 5 is
            // kept, and an entry without a level always passes. Write adds no stamp, so its lines
            // are compared exactly.
            Journal journal = new Journal(path) { LogLevelThreshold = 5 };
            journal.Write("below", 4);
            journal.Write("at", 5);
            journal.Write("plain");
            journal.WriteTS("stamped below", 4);

            Assert.Equal(new[] { "at", "plain" }, File.ReadAllLines(path));

            // A bare file name is written in the current folder.
            String current = Environment.CurrentDirectory;
            try
            {
                // The relative name "bare.log" is resolved against the current directory. The
                // finally block restores the directory so later tests are not affected.
                Environment.CurrentDirectory = Path.GetDirectoryName(path);
                Journal bare = new Journal("bare.log");
                bare.Write("plain");
                bare.WriteTS("stamped");
                Assert.Equal(2, File.ReadAllLines(path.Replace("file.txt", "bare.log")).Length);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void Journal_HeaderAndTrailer_BracketTheirBeginAndEndLines_UnlessBelowTheThreshold()
        {
            // A header or trailer below the threshold writes nothing. Above it, each writes two
            // lines: HEADER before "Begin Processing:", and "End Processing:" before TRAILER, four
            // lines in all.
            String path = NewFile();
            Journal journal = new Journal(path) { LogLevelThreshold = 5 };
            journal.WriteHeader("dropped", 4);
            journal.WriteTrailer("dropped", 4);
            journal.WriteHeader("HEADER", 5);
            journal.WriteTrailer("TRAILER");

            String[] lines = File.ReadAllLines(path);
            Assert.Equal(4, lines.Length);
            Assert.EndsWith(" HEADER", lines[0]);
            Assert.Contains(" Begin Processing: ", lines[1]);
            Assert.Contains(" End Processing: ", lines[2]);
            Assert.EndsWith(" TRAILER", lines[3]);
        }

        [Fact]
        public void IniCfg_ReadsTheSectionsValueWithoutItsComment_AndWhatIsMissingAsEmpty()
        {
            // Spaces and the "; the port" comment are stripped from the value, giving "12030". The
            // commented-out UDP_Broadcast does not count, and the key under [Timing] does not leak
            // into [Network]. A missing section and a missing file both read as "".
            IniCfg ini = new IniCfg(NewFile("[Network]", "UDP_Receive = 12030   ; the port", "; UDP_Broadcast=1.2.3.4:5",
                "[Timing]", "UDP_Broadcast=elsewhere"));

            Assert.Equal("12030", ini.GetParameter("Network", "UDP_Receive"));
            Assert.Equal("", ini.GetParameter("Network", "UDP_Broadcast"));
            Assert.Equal("", ini.GetParameter("Missing", "UDP_Receive"));
            Assert.Equal("", new IniCfg(Path.Combine(Setup.Folder(), "none.ini")).GetParameter("Network", "UDP_Receive"));
        }

        [Fact]
        public void IniCfg_GetKeys_GivesTheMatchingKeysOfTheSectionInFileOrder()
        {
            // The pattern requires a dot, so the plain UDP_Broadcast is left out, as is the key
            // under [Other]. The result keeps file order: .2, then .1.
            IniCfg ini = new IniCfg(NewFile("[Network]", "UDP_Broadcast.2=a", "UDP_Broadcast=b", "UDP_Broadcast.1=c", "[Other]", "UDP_Broadcast.3=d"));

            Assert.Equal(new Object[] { "UDP_Broadcast.2", "UDP_Broadcast.1" }, ini.GetKeys("Network", @"^UDP_Broadcast\..*$").ToArray());
            Assert.Empty(ini.GetKeys("Missing", ".*"));
        }

        [Fact]
        public void IniCfg_SetParameter_ReplacesOrAddsTheKeyWithItsCommentAtTheColumn_AndWritesAtOnce()
        {
            // Traced: "CurrentSize=6 " is padded to 40 characters, so "; Index" starts at column
            // 41. Sizes goes after CurrentSize but before the blank line. [ConfigControl] is
            // appended at the end, and its long value gets a single space before "; Long".
            String path = NewFile("[Display]", "CurrentSize=1", "", "[Logging]", "Log.Level.Default=0");
            IniCfg ini = new IniCfg(path);
            ini.SetParameter("Display", "CurrentSize", "6", "Index", 41);
            ini.SetParameter("Display", "Sizes", "6", "Number of sizes", 41);
            ini.SetParameter("ConfigControl", "Key", "a value longer than the forty columns before the comment", "Long", 41);

            Assert.Equal(new[] { "[Display]", "CurrentSize=6".PadRight(40) + "; Index", "Sizes=6".PadRight(40) + "; Number of sizes", "",
                "[Logging]", "Log.Level.Default=0",
                "[ConfigControl]", "Key=a value longer than the forty columns before the comment ; Long" }, File.ReadAllLines(path));
            // A new IniCfg reads the file again, which proves the change was written at once.
            Assert.Equal("6", new IniCfg(path).GetParameter("Display", "Sizes"));
        }

        [Fact]
        public void Conv_NumberConversions_GiveTheirDefaultOrErrorOnBadInput()
        {
            // "12a" does not parse, so the default 7 is returned. The expected results 25 and 15
            // are ten times 2.57 and 1.5 with the fraction dropped, and "Error" is the text
            // returned for bad hex or decimal input.
            Assert.Equal(12, Conv.StringToInt32("12", 7));
            Assert.Equal(7, Conv.StringToInt32("12a", 7));
            Assert.Equal(99999999999L, Conv.StringToInt64("99999999999"));
            Assert.Equal(1.5, Conv.StringToDouble("x", 1.5));
            Assert.Equal(25L, Conv.Convert_10HZ_to_1HZ("2.57", 1.5));
            Assert.Equal(15L, Conv.Convert_10HZ_to_1HZ("x", 1.5));
            Assert.Equal("255", Conv.HexToDecimal("FF"));
            Assert.Equal("Error", Conv.HexToDecimal("xyz"));
            Assert.Equal("0x000000FF", Conv.DecimalToHex("255"));
            Assert.Equal("Error", Conv.DecimalToHex("x"));
        }

        [Fact]
        public void Conv_StringToBoolean_TakesTheListedWords_AndTheDefaultForOthers()
        {
            // "yes please" is in neither list, so the default, true, is returned.
            Assert.True(Conv.StringToBoolean("YES", false, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.False(Conv.StringToBoolean("0", true, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.True(Conv.StringToBoolean("yes please", true, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.Equal("YES", Conv.ConvertToString(true, "YES", "NO"));
        }

        [Fact]
        public void XML_BuildsTheCommandDocument_AndReadsTheFirstDescendant()
        {
            // An empty version adds no declaration, so OuterXml is just the command element. Given
            // a version, the declaration becomes the first child.
            XmlDocument command = XML.XML_CreateDocument("", "");
            XmlElement root = command.CreateElement("EXT_CMD");
            command.AppendChild(root);
            XML.XML_AddElement(command, root, "CMD", "ANT1");
            Assert.Equal("<EXT_CMD><CMD>ANT1</CMD></EXT_CMD>", command.OuterXml);
            Assert.IsType<XmlDeclaration>(XML.XML_CreateDocument("1.0", "utf-8").FirstChild);

            XmlDocument status = new XmlDocument();
            status.LoadXml("<HFAUTO><ATU><CAT_FREQ>7074000</CAT_FREQ></ATU><CAT_FREQ>1</CAT_FREQ></HFAUTO>");
            // The nested CAT_FREQ comes first in document order, so 7074000 wins over the
            // top-level 1. A name that is absent gives "".
            Assert.Equal("7074000", XML.XML_GetDescendantValue(ref status, "CAT_FREQ"));
            Assert.Equal("", XML.XML_GetDescendantValue(ref status, "ATU_SWR"));
        }
    }
}
