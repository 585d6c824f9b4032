// Stand-in for the door lock device: what the lock holds. The protocol classes (FipsLock, ...)
// read and write it; after each write it is saved as plain XML to the state file, so a person can
// see what the lock holds, and a restarted lock starts from that file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LockStandIn
{
    /// <summary>
    /// One audit trail entry: a user ID event, or a card event when CardData (50 hex digits) is set.
    /// </summary>
    public class AuditEvent
    {
        [XmlAttribute] public DateTime Time;
        [XmlAttribute] public int Event;
        [XmlAttribute] public int CardType;
        [XmlAttribute] public uint UserId;
        [XmlAttribute] public string CardData;
        [XmlAttribute] public ushort CardNumber;
    }

    /// <summary>
    /// A user as written by the PC; Type is the user type (5 = Master), Flags the privacy, holiday,
    /// first-authorized and PIN-only bits, Schedules one bit per door schedule slot.
    /// </summary>
    public class LockUser
    {
        [XmlAttribute] public uint UserId;
        [XmlAttribute] public int Type;
        [XmlAttribute] public int Flags;
        [XmlAttribute] public int Schedules;
        [XmlAttribute] public string Pin;
        [XmlAttribute] public int CardType;
        [XmlAttribute] public string CardData;
        [XmlAttribute] public DateTime ValidFrom;
        [XmlAttribute] public DateTime ValidTo;
        /// <summary>Standard locks: the service user's expiry as the PC writes it (two digits).</summary>
        [XmlAttribute] public int Expiry;
    }

    /// <summary>
    /// Days: bit 0x01 Sunday .. 0x40 Saturday, 0x80 Always; Start and End as "HH:mm".
    /// </summary>
    public class LockSchedule
    {
        [XmlAttribute] public int Days;
        [XmlAttribute] public int Credential;
        [XmlAttribute] public int PassageMode;
        [XmlAttribute] public string Start;
        [XmlAttribute] public string End;
    }

    public class LockHoliday
    {
        [XmlAttribute] public DateTime Start;
        [XmlAttribute] public DateTime End;
    }

    [XmlRoot("Lock")]
    public class LockState
    {
        public static readonly DateTime Y2K = new DateTime(2000, 1, 1);
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(LockState));

        public uint LockId;
        public string LockFunction = "Entry";

        // Configuration
        [XmlElement(DataType = "hexBinary")] public byte[] CommKey = new byte[16];
        [XmlElement(DataType = "hexBinary")] public byte[] DesKey = new byte[16];
        public bool RemoteUnlockEnabled;
        public int TamperCount = 3;
        public int TamperShutdownTime;
        public int UnlockTime = 2;
        public int BuzzerVolume;
        public int PassageHours;
        public int PinLength = 4;
        public int FipsLevel;
        public int MasterCredential;

        // Clock: the lock clock minus the UTC clock in seconds (a new lock shows local time), and
        // the DST rules as month, week, weekday, hour, minute, bias.
        public long ClockOffset = (long)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalSeconds;
        public bool DstUsed;
        [XmlElement(DataType = "hexBinary")] public byte[] DstStart = new byte[6];
        [XmlElement(DataType = "hexBinary")] public byte[] DstEnd = new byte[6];

        [XmlArrayItem("User")] public List<LockUser> Users = new List<LockUser>();
        [XmlArrayItem("Schedule")] public List<LockSchedule> Schedules = new List<LockSchedule>();
        [XmlArrayItem("Holiday")] public List<LockHoliday> Holidays = new List<LockHoliday>();
        [XmlArrayItem("PublicKey", DataType = "hexBinary")] public List<byte[]> Certificates = new List<byte[]>();

        /// <summary>
        /// Events the lock recorded itself; the events of the audit file are read at each start.
        /// </summary>
        [XmlArrayItem("Event")] public List<AuditEvent> RecordedEvents = new List<AuditEvent>();
        [XmlIgnore] public List<AuditEvent> FileEvents = new List<AuditEvent>();

        // Readings reported by diagnostics
        public DateTime InServiceSince = DateTime.Today;
        public int BatteryMillivolts = 6000;
        public int VccMillivolts = 3300;
        [XmlElement(DataType = "hexBinary")] public byte[] FirmwareVersion = { 1, 0x21, 2, 7 };
        [XmlElement(DataType = "hexBinary")] public byte[] HardwareVersion = { 1, 0 };
        public bool DoorContactClosed = true;
        public bool KeyOverrideActive;
        public bool PrivacyEngaged;
        public bool RemoteUnlockEngaged;
        public string LastKeyPressed = "#";

        // Standard locks (StandardLock): the model, the firmware version "N.NN" and the
        // configuration fields only they have.
        public string Model = "5000";
        public string StandardFirmware = "1.05";
        public bool PassageModePermitted;
        public bool LockoutEnabled;
        public bool LatchHoldbackEnabled;
        public uint AuditEventMask = 0xFFFFFFFF;

        // Enterprise 5700 locks (Lock5700): the names of the identity file. 950 locks
        // (Lock950): all they hold but the clock.
        public string DoorGroupName = string.Empty;
        public string DoorName = string.Empty;
        public Solitaire950 Solitaire = new Solitaire950();

        [XmlIgnore] public string StateFile;

        /// <summary>
        /// The lock clock in seconds since 2000, as the PC sets it (standard time).
        /// </summary>
        [XmlIgnore]
        public uint ClockSeconds
        {
            get { return (uint)(UtcSeconds() + ClockOffset); }
            set { ClockOffset = value - UtcSeconds(); }
        }

        public bool DstActive
        {
            get { return DstUsed && TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now); }
        }

        /// <summary>
        /// The time the lock shows and stamps events with: its clock plus the bias while DST is on.
        /// </summary>
        public DateTime LocalTime
        {
            get { return Y2K.AddSeconds(ClockSeconds + (DstActive ? DstStart[5] * 60 : 0)); }
        }

        private static long UtcSeconds()
        {
            return (long)(DateTime.UtcNow - Y2K).TotalSeconds;
        }

        /// <summary>
        /// The whole trail, oldest first; an event's sequence number is its position plus one.
        /// </summary>
        public List<AuditEvent> AuditTrail()
        {
            return FileEvents.Concat(RecordedEvents).OrderBy(e => e.Time).ToList();
        }

        public void Record(int eventCode)
        {
            RecordedEvents.Add(new AuditEvent { Time = LocalTime, Event = eventCode });
        }

        /// <summary>
        /// Reads events, one a line: "yyyy-MM-dd HH:mm:ss,event,cardtype,user[,cardnumber]", where
        /// user is a decimal user ID or 50 hex digits of card data, cardtype 0-10. Blank lines and
        /// lines starting with '#' are skipped.
        /// </summary>
        public void LoadAuditFile(string path)
        {
            FileEvents.Clear();
            int lineNo = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                lineNo++;
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
                try
                {
                    AuditEvent e = new AuditEvent();
                    e.Time = DateTime.ParseExact(f[0], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    e.Event = byte.Parse(f[1]);
                    e.CardType = int.Parse(f[2]);
                    if (e.CardType < 0 || e.CardType > 10 || f.Length > 5)
                        throw new FormatException();
                    if (f[3].Length == 50)
                        e.CardData = ToHex(FromHex(f[3]));
                    else
                        e.UserId = uint.Parse(f[3]);
                    if (f.Length == 5)
                        e.CardNumber = ushort.Parse(f[4]);
                    FileEvents.Add(e);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is IndexOutOfRangeException)
                {
                    throw new FormatException(string.Format("{0} line {1}: expected yyyy-MM-dd HH:mm:ss,event,cardtype,user[,cardnumber]", path, lineNo));
                }
            }
        }

        public static string ToHex(byte[] data)
        {
            return string.Concat(data.Select(b => b.ToString("X2")));
        }

        public static byte[] FromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        public void Save()
        {
            if (StateFile == null)
                return;
            using (StreamWriter writer = new StreamWriter(StateFile))
                Serializer.Serialize(writer, this);
        }

        public static LockState Load(string path)
        {
            using (StreamReader reader = new StreamReader(path))
                return (LockState)Serializer.Deserialize(reader);
        }
    }
}
