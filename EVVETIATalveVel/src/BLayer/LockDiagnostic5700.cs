using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Diagnostic readings of a 5700 lock, as the Lock Diagnostic screen shows them. Versions are
    /// plain numbers (0.0 means the board is absent); voltages and the processor frequency are in
    /// hundredths, so 612 is 6.12 V.
    /// </summary>
    public class LockDiagnostic5700 : LockDiagnosticBase
    {
        public DateTime LockClock { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int BuildVersion { get; set; }
        public int RF_MajorVer { get; set; }
        public int RF_MinorVer { get; set; }
        public int Ember_MajorVer { get; set; }
        public int Ember_MinorVer { get; set; }
        public int Ember_Build { get; set; }
        public int BatteryVoltage { get; set; }
        public int VCC { get; set; }
        public int ProcessorFrequency { get; set; }
        public bool KeyOverrideEngaged { get; set; }
        public bool PrivacyEngaged { get; set; }
        public bool DoorContactEngaged { get; set; }
        public bool REXEngaged { get; set; }
        public bool DSTInEffect { get; set; }
        public LockFunctions LockFunction { get; set; }

        /// <summary>
        /// The model's name as TalveVelConvert.ToString gives it.
        /// </summary>
        public string Model { get; set; }
        public uint SecondsInUse { get; set; }
        public string LastKey { get; set; }
    }
}
