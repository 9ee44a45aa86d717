/*
 * Static conversions between text, bytes and numbers: line ends are normalised to CRLF, strings
 * are turned into byte arrays and back at one byte per char, and bytes and strings are rendered as
 * hex or binary text. Numeric parsers fall back to a default instead of throwing, and there are
 * helpers for word capitalisation, boolean wording and truncation. Most conversions come as a
 * named method plus a ConvertTo* overload that only forwards to it, so callers can choose by
 * argument type. The class holds no fields, so calls share no state. The array and string forms
 * build on the single-byte forms: BytesToHex, for example, calls ConvertToHex(byte), which calls
 * ByteToHex.
 */
using System;
using System.Text.RegularExpressions;

namespace CONV_LIB
{
    public class Conv
    {
        /// <summary>
        /// Walks the string with p as the next unread index. Each pass finds the nearest CR and LF
        /// at or after p and copies the text before whichever comes first. Every LF is written as
        /// CRLF and every CR is skipped, so "a\r\nb" and "a\nb" both give "a\r\nb", while a lone CR
        /// as in "a\rb" gives "ab".
        /// </summary>
        public static string LF_to_CRLF(string theString)
        {
            //
            // Requirement: Basic Lexical Conventions of C# standard relies on CRLF as end-of-line delimiters.
            // See Section 2.3 - New-line characters, on p. 37 of The C# Programming Language - third Edition, by Anders Hejlsberg et al.
            // Some tools only support. LF.  We need to convert to CRLF before serialize and save the source file.
            //

            string o = "";
            int crpos, lfpos;
            int p = 0;
            int n = theString.Length;
            // The loop ends when no CR or LF remains, after copying the rest of the string. It
            // also ends when p passes the last char, as for input that ends in a line break. An
            // empty string takes the first route and returns "".
            while (true)
            {
                crpos = theString.IndexOf('\r', p);
                lfpos = theString.IndexOf('\n', p);
                if (crpos < 0)
                {
                    if (lfpos < 0)
                    {
                        // CR and LF both not found
                        o += theString.Substring(p);
                        break;
                    }
                    else
                    {
                        // CR not found, LF found
                        o += theString.Substring(p, lfpos - p) + "\r\n";
                        p = lfpos + 1;
                    }
                }
                else
                {
                    if (lfpos < 0)
                    {
                        // CR found, LF not found
                        o += theString.Substring(p, crpos - p);
                        // Nothing follows this CR that needs converting, so it is dropped and the
                        // scan goes on after it.
                        p = crpos + 1;
                    }
                    else if (lfpos < crpos)
                    {
                        // Sequence: LF, CR or LF, LF, ...
                        o += theString.Substring(p, lfpos - p) + "\r\n";
                        p = lfpos + 1;
                    }
                    else
                    {
                        // Sequence: CR, LF or CR, CR, ...
                        o += theString.Substring(p, crpos - p);
                        // Dropping the CR leaves the following LF to be found on the next pass,
                        // where it is written as CRLF; this is how an existing CRLF comes through
                        // unchanged rather than doubled.
                        p = crpos + 1;
                    }
                }
                // Scan for next CR (or LF)
                if (p >= n)
                {
                    break;
                }
            }
            return o;
        }
        /// <summary>
        /// Maps each char to one byte of the same numeric value, so the array always has
        /// theString.Length bytes. Convert.ToByte throws OverflowException for any char above 255.
        /// </summary>
        public static byte[] StringToBytes(string theString)
        {
            int n = theString.Length;
            byte[] o = new byte[n];
            char c;
            for (int p = 0; p < n; p++)
            {
                c = Convert.ToChar(theString.Substring(p, 1));
                o[p] = Convert.ToByte(c);
            }
            return o;
        }
        public static byte[] ConvertToBytes(string theString)
        {
            return StringToBytes(theString);
        }

        /// <summary>
        /// Each byte becomes the char with the same numeric value, so bytes produced by
        /// StringToBytes turn back into the original string.
        /// </summary>
        public static string BytesToString(byte[] theBytes)
        {
            string o = "";
            int n = theBytes.Length;
            for (int p = 0; p < n; p++)
            {
                o += ConvertToString(theBytes[p]);
            }
            return o;
        }
        public static string ConvertToString(byte[] theBytes)
        {
            return BytesToString(theBytes);
        }

        public static string ByteToString(byte theByte)
        {
            char c = Convert.ToChar(theByte);
            string o = Convert.ToString(c);
            return o;
        }
        public static string ConvertToString(byte theByte)
        {
            return ByteToString(theByte);
        }

        /// <summary>
        /// Splits the byte into its high and low nibble and looks each one up in the digit string,
        /// so the result is always two uppercase digits. For 167 (0xA7), n1 = 10 picks "A" and n2 =
        /// 7 picks "7".
        /// </summary>
        public static string ByteToHex(byte theByte)
        {
            int n1, n2;
            string o = "";
            n1 = (theByte & 0xF0) >> 4;
            n2 = (theByte & 0x0F);
            o += "0123456789ABCDEF".Substring(n1, 1);
            o += "0123456789ABCDEF".Substring(n2, 1);
            return o;
        }
        public static string ConvertToHex(byte theByte)
        {
            return ByteToHex(theByte);
        }

        public static string BytesToHex(byte[] theBytes)
        {
            //
            // This does not convert string to hex, it converts byte value to hex!  Don't need the one for string.
            //
            string o = "";
            for (int p = theBytes.GetLowerBound(0); p <= theBytes.GetUpperBound(0); p++)
            {
                // A space goes before every pair except the first. Testing o.Length works because
                // each hex pair is non-empty, so {1, 255} gives "01 FF" and an empty array gives
                // "".
                if (o.Length > 0)
                {
                    o += " ";
                }
                o += ConvertToHex(theBytes[p]);
            }
            return o;
        }
        public static string ConvertToHex(byte[] theBytes)
        {
            return BytesToHex(theBytes);
        }

        public static string StringToHex(string theString)
        {
            string o = "";
            char[] c;
            byte b;
            //
            // Since we don't have to support Arabic language, we assume each byte value can be encoded in ASCII.
            //
            for (int p = 0; p < theString.Length; p++)
            {
                c = theString.ToCharArray(p, 1);
                // The char's numeric value is used as the byte, so "AB" gives "4142"; unlike
                // BytesToHex, no spaces are put between pairs.
                b = (byte)c[0];
                o += ConvertToHex(b);
            }
            return o;
        }
        public static string ConvertToHex(string theString)
        {
            return StringToHex(theString);
        }

        /// <summary>
        /// Tests the bits from the highest down, using a one-bit mask that starts at 128 and halves
        /// each pass. The output is always eight digits, most significant first, so 5 gives
        /// "00000101".
        /// </summary>
        public static string ByteToBinary(byte theByte)
        {
            string o = "";
            int i;
            byte b = 128;
            for (i = 7; i >= 0; i--)
            {
                if ((b & theByte) != 0)
                {
                    o += "1";
                }
                else
                {
                    o += "0";
                }

                b >>= 1;
            }
            return o;
        }
        public static string ConvertToBinary(byte theByte)
        {
            return ByteToBinary(theByte);
        }

        /// <summary>
        /// Uses the same spacing rule as BytesToHex, so {5, 128} gives "00000101 10000000".
        /// </summary>
        public static string BytesToBinary(byte[] theBytes)
        {
            string o = "";
            for (int p = 0; p < theBytes.Length; p++)
            {
                if (o.Length > 0)
                {
                    o += " ";
                }
                o += ConvertToBinary(theBytes[p]);
            }
            return o;
        }
        public static string ConvertToBinary(byte[] theBytes)
        {
            return BytesToBinary(theBytes);
        }

        public static string HexToDecimal(string theHex)
        {
            //
            // Caution: Limited to 64-bit values; returns "Error" on bad input.
            //
            string o;
            try
            {
                // Base-16 parsing accepts an optional 0x prefix. Sixteen-digit values with the top
                // bit set come back negative, so "FF" gives "255" but "FFFFFFFFFFFFFFFF" gives
                // "-1". Any parse failure, including a value longer than sixteen digits, is caught
                // below.
                long ll = Convert.ToInt64(theHex, 16);
                o = string.Format("{0:d}", ll);
            }
            catch
            {
                o = "Error";
            }
            return o;
        }

        public static string DecimalToHex(string theDec)
        {
            //
            // Caution: Limited to 64-bit values; returns "Error" on bad input.
            //
            string o;
            try
            {
                long ll = Convert.ToInt64(theDec);
                // X8 pads to at least eight uppercase digits but never cuts longer values, so
                // "255" gives "0x000000FF". A negative number prints its 64-bit two's complement,
                // so "-1" gives "0xFFFFFFFFFFFFFFFF".
                o = string.Format("0x{0:X8}", ll);
            }
            catch
            {
                o = "Error";
            }
            return o;
        }

        public static int StringToInt32(string theNumericString, int theDefault = 0)
        {
            int r;
            //
            // Return Int32 value if format OK, or 'theDefault' if format error.
            //
            try
            {
                // Any exception from Convert yields theDefault instead, whether a format error or
                // a value outside the Int32 range such as "3000000000". The Int16 and Int64
                // versions below follow the same pattern within their own ranges.
                r = Convert.ToInt32(theNumericString);
            }
            catch
            {
                r = theDefault;
            }
            return r;
        }
        public static int ConvertToInt32(string theNumericString, int theDefault = 0)
        {
            return StringToInt32(theNumericString, theDefault);
        }

        public static Int16 StringToInt16(string theNumericString, Int16 theDefault = 0)
        {
            Int16 r;
            //
            // Return Int16 value if format OK, or 'theDefault' if format error.
            //
            try
            {
                r = Convert.ToInt16(theNumericString);
            }
            catch
            {
                r = theDefault;
            }
            return r;
        }
        public static Int16 ConvertToInt16(string theNumericString, Int16 theDefault = 0)
        {
            return StringToInt16(theNumericString, theDefault);
        }

        public static Int64 StringToInt64(string theNumericString, Int64 theDefault = 0L)
        {
            Int64 r;
            //
            // Return Int64 value if format OK, or 'theDefault' if format error.
            //
            try
            {
                r = Convert.ToInt64(theNumericString);
            }
            catch
            {
                r = theDefault;
            }
            return r;
        }
        public static Int64 ConvertToInt64(string theNumericString, Int64 theDefault = 0)
        {
            return StringToInt64(theNumericString, theDefault);
        }

        public static double StringToDouble(string theNumericString, double theDefault = 0.0)
        {
            double r;
            //
            // Return double value if format OK, or 'theDefault' if format error.
            //
            try
            {
                // Parsing follows the current culture, so whether "2.5" or "2,5" is accepted
                // depends on the thread's culture settings.
                r = Convert.ToDouble(theNumericString);
            }
            catch
            {
                r = theDefault;
            }
            return r;
        }
        public static double ConvertToDouble(string theNumericString, double theDefault = 0.0)
        {
            return StringToDouble(theNumericString, theDefault);
        }

        public static Int64 Convert_10HZ_to_1HZ(string theNumericString, double theDefault = 0.0)
        {
            long r = 0L;
            double d = 0.0;
            // TryParse also follows the current culture. On failure, the double theDefault
            // replaces d before the scaling below.
            if (!Double.TryParse(theNumericString, out d))
            {
                d = theDefault;
            }
            // Scales by 10 and truncates toward zero, the default too. For example, "2.57" gives 25.
            r = (long)(10.0 * d);
            return r;
        }

        /// <summary>
        /// Each run of word characters (letters, digits and underscore) gets its first char
        /// uppercased and the rest lowercased; everything between runs is kept. So "hello WORLD-x"
        /// gives "Hello World-X", and "my_var" counts as one word and gives "My_var".
        /// </summary>
        public static string CamelCase(string theString)
        {
            // This method creates a "CAMEL-case" string.  There's nothing equivalent in the C# language library.
            string s;
            s = theString;
            MatchCollection mc = Regex.Matches(theString, @"\w+");
            for (int index = 0; index < mc.Count; index++)
            {
                Match m = mc[index];
                string ss = m.Value;
                string ts = ss.Substring(0,1).ToUpper();
                string ss2 = ss.Substring(1).ToLower();
                ss = ts + ss2;
                // Match positions come from the original string but are used to splice into s.
                // This works because each rewritten word keeps its length, so later matches still
                // line up.
                int i = m.Index;
                int n = m.Length;
                if (i > 0)
                {
                    s = s.Substring(0, i) + ss + s.Substring(i + n);
                }
                else
                {
                    s = ss + s.Substring(i + n);
                }
            }
            return s;
        }
        /// <summary>
        /// Returns one of the two texts the caller supplies; with the defaults, true gives "YES"
        /// and false gives "NO".
        /// </summary>
        public static string BooleanToString(bool theBoolean, string theTrueValue = "YES", string theFalseValue = "NO")
        {
            string o = "";
            if (theBoolean)
            {
                o = theTrueValue;
            }
            else
            {
                o = theFalseValue;
            }
            return o;
        }
        public static string ConvertToString(bool theBoolean, string theTrueValue = "YES", string theFalseValue = "NO")
        {
            return BooleanToString(theBoolean, theTrueValue, theFalseValue);
        }

        /// <summary>
        /// Both value lists are split on comma, semicolon or space. The input must equal an entry
        /// exactly, including case, so "yes" falls back to theDefaultValue. The false list is
        /// checked after the true list, so a word in both lists gives false, and a null input
        /// matches nothing and returns the default.
        /// </summary>
        static public Boolean StringToBoolean(string theString,
            Boolean theDefaultValue = false,
            string theTrueValues = "YES,TRUE,1",
            string theFalseValues = "NO,FALSE,0")
        {
            Boolean r;
            string[] delimiters = { ",", ";", " " };
            string[] truevals = theTrueValues.Split(delimiters[0][0], delimiters[1][0], delimiters[2][0]);
            string[] falsevals = theFalseValues.Split(delimiters[0][0], delimiters[1][0], delimiters[2][0]);
            r = theDefaultValue;
            for (int index = truevals.GetLowerBound(0); index <= truevals.GetUpperBound(0); index++)
                if (theString == truevals[index]) r = true;
            for (int index = falsevals.GetLowerBound(0); index <= falsevals.GetUpperBound(0); index++)
                if (theString == falsevals[index]) r = false;
            return r;
        }
        static public Boolean ConvertToBoolean(string theString,
            Boolean theDefaultValue = false,
            string theTrueValues = "YES,TRUE,1",
            string theFalseValues = "NO,FALSE,0")
        {
            return StringToBoolean(theString, theDefaultValue, theTrueValues, theFalseValues);
        }

        /// <summary>
        /// A null string stays null, and a length of zero or less means no limit. So ("abcdef", 3)
        /// gives "abc", while ("abcdef", 0) returns "abcdef" unchanged.
        /// </summary>
        public static string Truncate(string theString, int theLength)
        {
            string r;
            if (theString == null)
                r = null;
            else if (theLength <= 0)
                r = theString;
            else if (theString.Length <= theLength)
                r = theString;
            else 
                r = theString.Substring(0, theLength);
            return r;
        }
    }
}
