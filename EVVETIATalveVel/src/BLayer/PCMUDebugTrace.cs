using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The trace of the 950 serial exchange (C950CommunicationProtocol); it goes to the program's
    /// debug trace.
    /// </summary>
    internal static class PCMUDebugTrace
    {
        public static void Append(string message)
        {
            DebugTrace.Append(message);
        }
    }
}
