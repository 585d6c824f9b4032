using System.Runtime.InteropServices;
using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    /// <summary>
    /// Structure used to hold a raw byte buffer
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct sbuf
    {
        /// <summary>
        /// There is no MarshalAs size on this array, so the marshaler does not turn it into an
        /// inline fixed-length buffer.
        /// </summary>
        public byte[] buf;
    }
}
