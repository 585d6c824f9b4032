/*
 * Defines two serializable working records for wireless devices. CDeviceData is one device's full
 * snapshot: its site, door, hub and node placement, its device and lock status, condition flags
 * and times. CDeviceBulkData tracks a device's current and previous transaction status within a
 * gateway bulk operation. In both, Init resets every field and always returns true.
 */
using System;
using System.Data.SqlClient;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    #region CDeviceData
    [Serializable]
    public class CDeviceData : CBaseWorkingClass
    {
        public int DeviceID;
        public int SiteID;
        public int DoorID;
        public string MACAddress;
        public int HubID;
        public int NodeID;
        public eDeviceStatus DeviceStatusID;
        public eLockStatus LockStatusID;
        public bool IsBatteryLow;
        public bool IsDeadboltThrown;
        public bool IsOpen;
        public bool IsForced;
        public bool IsInEmergencyMode;
        public bool IsDateError;
        public DateTime LockTime;
        public DateTime LastTimeCommunication;
        public string DoorName;
        public bool ShowUserPhoto;

        /// <summary>
        /// Sets every public field: IDs to 0, strings to empty, flags to false, and both times to
        /// DateTime.MinValue. The two status fields each get a freshly constructed default value.
        /// </summary>
        public override bool Init()
        {
            DeviceID = 0;
            SiteID = 0;
            DoorID = 0;
            MACAddress = string.Empty;
            HubID = 0;
            NodeID = 0;
            DeviceStatusID = new eDeviceStatus();
            LockStatusID = new eLockStatus();
            IsBatteryLow = false;
            IsDeadboltThrown = false;
            IsOpen = false;
            IsForced = false;
            IsInEmergencyMode = false;
            IsDateError = false;
            LockTime = DateTime.MinValue;
            LastTimeCommunication = DateTime.MinValue;
            DoorName = string.Empty;
            ShowUserPhoto = false;
            return true;
        }
    }
    #endregion

    #region CDeviceBulkData
    [Serializable]
    public class CDeviceBulkData : CBaseWorkingClass
    {
        public int DeviceID;
        public UInt16 GatewayID;
        public UInt32 TransactionDeviceID;
        public eTransactionStatus TransactionStatusID;
        /// <summary>
        /// Kept next to TransactionStatusID so a caller can compare the earlier status with the
        /// current one; nothing here updates it automatically.
        /// </summary>
        public eTransactionStatus PrevTransactionStatusID;

        public override bool Init()
        {
            DeviceID = 0;
            GatewayID = 0;
            TransactionDeviceID = 0;
            TransactionStatusID = new eTransactionStatus();
            PrevTransactionStatusID = new eTransactionStatus();

            return true;
        }
    }
    #endregion
}
