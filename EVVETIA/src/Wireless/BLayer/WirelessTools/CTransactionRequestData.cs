/*
 * Holds one transaction request for a site: its ID and time, the raw message bytes, the message
 * time, an expiry timeout, a completion flag, a message class and a status.
 */
using System;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
	#region CTransactionRequestData : CBaseWorkingClass Implementation
	[Serializable]
    public class CTransactionRequestData : CBaseWorkingClass
    {
        public int TransactionRequestID;
        public DateTime TransactionDateTime;
        public int SiteID;
        public byte[] MessageData;
        public DateTime MessageDateTime;
        public int MessageExpiryTimeout;
        public bool ReceiveCompleted;
        public eMessageClass EventID;
        public eTransactionStatus TransactionStatusID;

        #region CBaseWorkingClass Implementation

        override public Boolean Init()
        {
            TransactionRequestID = 0;
            // TransactionDateTime and MessageDateTime each take their own DateTime.Now reading, so
            // they may differ by a few ticks.
            TransactionDateTime = DateTime.Now;
            SiteID = 0;
            MessageData = null;
            MessageDateTime = DateTime.Now;
            // The expiry timeout defaults to 10; its unit is not fixed here.
            MessageExpiryTimeout = 10;
            ReceiveCompleted = false;
            EventID = eMessageClass.MessageNone;
            // A fresh request starts InProgress and not completed, with no message bytes.
            TransactionStatusID = eTransactionStatus.InProgress;

            return true;

        }

        #endregion
    }
	#endregion
}
