namespace DTG_LIB
{
    using System;

    /// <summary>
    /// Date-time groups for names and stamps.
    /// </summary>
    public class DTG
    {
        /// <summary>
        /// The current date and time to the second, its fields joined by the separator; with "_"
        /// e.g. 2026_12_13_17_35_00, so names that carry it sort oldest first.
        /// </summary>
        public static String Create_Filename_DTG_Suffix(String theSeparator, Boolean theUTC)
        {
            DateTime now = theUTC ? DateTime.UtcNow : DateTime.Now;
            return String.Join(theSeparator, now.ToString("yyyy"), now.ToString("MM"), now.ToString("dd"),
                now.ToString("HH"), now.ToString("mm"), now.ToString("ss"));
        }
    }
}
