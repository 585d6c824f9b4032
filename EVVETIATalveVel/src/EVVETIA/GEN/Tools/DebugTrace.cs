namespace EVVETIA.GEN.Tools
{
    /// <summary>
    /// Trace output for debugging, through System.Diagnostics.Trace.
    /// </summary>
    public static class DebugTrace
    {
        public static void Append(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
