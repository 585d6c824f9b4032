/*
 * Pairs a wireless return status code with a text message, starting from None and an empty string.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CWirelessReturnStatus
    {
        public eWirelessReturnStatus WirelessReturnStatus = eWirelessReturnStatus.None;
        public string WirelessStatusMessage = String.Empty;

        public CWirelessReturnStatus()
        {

        }
    }
}
