/*
 * Records the status of one wireless transaction: its number, its status (starting at None) and
 * its date, which holds DateTime.MinValue until assigned.
 */
using System;

using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CWirelessTransactionStatus
    {
        public long TransactionNo = 0;
        public eTransactionStatus TransactionStatus = eTransactionStatus.None;
        public DateTime TransactionDate = DateTime.MinValue;

        public CWirelessTransactionStatus()
        {

        }        
    }
}
