using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The configuration read back from a lock, as the Lock Configuration screen shows it.
    /// </summary>
    public class LockConfigInfo
    {
        public byte BuzzerVol { get; set; }
        public DateTime CurrentLockTime { get; set; }
        public string DoorGroupName { get; set; }
        public string DoorName { get; set; }
        public byte FailedAttemptPenalty { get; set; }
        public LockFunctions LockFunction { get; set; }
        public uint LockID { get; set; }
        public PCMULockTypes LockModel { get; set; }
        public byte PINLength { get; set; }
        public byte PMDuration { get; set; }
        public bool RemoteEnabled { get; set; }
        public byte TamperCount { get; set; }
        public byte UnlockTime { get; set; }

        /// <summary>
        /// Filled only for a 950 lock; b950LockIdentified stays false for the others.
        /// </summary>
        public LockConfigInfo950 LockCfg950 = new LockConfigInfo950();
    }

    internal class LockConfigInfo_FIPS : LockConfigInfo
    {
        public AccessCredentialType MasterAccessCredential { get; set; }
        public FIPSAssuranceLevels FIPSAssuranceLevel { get; set; }
    }

    internal class LockConfigInfo_Standard : LockConfigInfo
    {
    }
}
