namespace EVVETIA.GEN.Tools
{
    public static class StringUtils
    {
        /// <summary>
        /// Returns s padded on the right with spaces, or cut, to exactly len characters.
        /// A null string counts as empty.
        /// </summary>
        public static string PadToLength(string s, int len)
        {
            if (s == null)
                s = string.Empty;
            return s.Length > len ? s.Substring(0, len) : s.PadRight(len);
        }
    }
}
