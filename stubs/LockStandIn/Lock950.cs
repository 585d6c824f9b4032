// Stand-in for the door lock device: a Solitaire 950, as TalveVel's C950CommunicationProtocol
// speaks to it over a serial line at 9600 8N1. The stand-in serves it on a TCP port; socat joins
// that port to a pty the program opens as its serial port:
//   socat pty,raw,echo=0,link=/tmp/ttyS950,wait-slave tcp:127.0.0.1:7001
// The exchange, all numbers high byte first:
//   STX -> ACK. A command: SOH -> SOH 55; the command byte twice, each echoed; then AA (none after
//   LOGOFF 00). Then the lock sends:
//     02 version       4 ASCII characters
//     08 time          the lock clock, 3 bytes: minutes since 1 Jan 1990
//     06 ID block      function code 4, data format 6, lock ID 10, master levels 5 x 2 (emergency,
//                      area, section, floor, room), passage begin 2 and end 2 (minutes of the day),
//                      passage validation, passage days (0x01 Monday .. 0x40 Sunday, 0x80 holidays),
//                      lock type (0x01 deadbolt, 0x02 thumbturn / 0x04 keycard passage, 0x10 panic
//                      device / 0x18 card reader), shutdown time
//     05 lock data     the ID block, 18 holidays 2, 4 vacations begin 2 end 2 (days since 1 Jan
//                      1970, 0 unused), 64 time zones: begin 2, end 2, vacation, days
//     0A users         count 2, then per user: ID 4, sequence 2, info (time zone 0-31, 0x20 resident)
//     01 audit         lock type, record count 2, 16 x the position of the newest record 2 (the PC
//                      then lists the newest first), then the records oldest first, 16 bytes each:
//                      access type, user ID 4, sequence 2, time 3, access, authorization ID, card
//                      creation time 3, card count (times in minutes since 1 Jan 1990)
//     00 logoff        nothing; the next exchange starts with STX again
// The uploads (03 configuration, 07 time, 09 users) are not answered: no job sends them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LockStandIn
{
    public class Solitaire950User
    {
        [XmlAttribute] public uint UserId;
        [XmlAttribute] public ushort Sequence;
        [XmlAttribute] public int TimeZone;
        [XmlAttribute] public bool Resident;
    }

    public class Solitaire950Event
    {
        [XmlAttribute] public DateTime Time;
        [XmlAttribute] public byte AccessType;
        [XmlAttribute] public uint UserId;
        [XmlAttribute] public ushort Sequence;
        [XmlAttribute] public byte Access;
        [XmlAttribute] public byte AuthorizationId;
        [XmlAttribute] public DateTime CardCreated;
        [XmlAttribute] public byte CardCount;
    }

    public class Solitaire950TimeZone
    {
        [XmlAttribute] public string Begin = "00:00";
        [XmlAttribute] public string End = "00:00";
        [XmlAttribute] public byte Vacation;
        [XmlAttribute] public byte Days;
    }

    /// <summary>
    /// What a Solitaire 950 holds besides the clock (LockState's); part of the state file as
    /// &lt;Solitaire&gt;.
    /// </summary>
    public class Solitaire950
    {
        public string LockId = "0000000000";
        public string Version = "0102";
        public uint FunctionCode;
        [XmlElement(DataType = "hexBinary")] public byte[] DataFormat = new byte[6];
        [XmlArrayItem("Level")] public ushort[] MasterLevels = new ushort[5];
        public string PassageBegin = "00:00";
        public string PassageEnd = "00:00";
        public byte PassageValidation;
        public byte PassageDays;
        public byte LockType;
        public byte ShutdownTime;
        public byte AuditLockType;
        [XmlArrayItem("Date", DataType = "date")] public List<DateTime> Holidays = new List<DateTime>();
        [XmlArrayItem("Date", DataType = "date")] public List<DateTime> VacationBegins = new List<DateTime>();
        [XmlArrayItem("Date", DataType = "date")] public List<DateTime> VacationEnds = new List<DateTime>();
        [XmlArrayItem("Zone")] public List<Solitaire950TimeZone> TimeZones = new List<Solitaire950TimeZone>();
        [XmlArrayItem("User")] public List<Solitaire950User> Users = new List<Solitaire950User>();
        [XmlArrayItem("Event")] public List<Solitaire950Event> Events = new List<Solitaire950Event>();
    }

    public class Lock950 : ILockProtocol
    {
        private const byte SOH = 0x01, STX = 0x02, ACK = 0x06, Ready = 0x55, CommandDone = 0xAA;
        private const byte Logoff = 0x00, Audit = 0x01, Version = 0x02, LockData = 0x05, IdBlock = 0x06,
            Time = 0x08, Users = 0x0A;
        private static readonly DateTime Base1990 = new DateTime(1990, 1, 1);
        private static readonly DateTime Base1970 = new DateTime(1970, 1, 1);

        public readonly LockState State;

        public Lock950(LockState state)
        {
            State = state;
        }

        public void Serve(Stream stream)
        {
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == STX)
                {
                    stream.WriteByte(ACK);
                }
                else if (b == SOH)
                {
                    stream.Write(new[] { SOH, Ready }, 0, 2);
                    int command = Echo(stream);
                    if (command < 0 || Echo(stream) < 0)
                        return;
                    byte[] data;
                    lock (State)
                        data = Answer((byte)command);
                    if (command != Logoff)
                        stream.WriteByte(CommandDone);
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        private static int Echo(Stream stream)
        {
            int b = stream.ReadByte();
            if (b >= 0)
                stream.WriteByte((byte)b);
            return b;
        }

        private byte[] Answer(byte command)
        {
            Solitaire950 s = State.Solitaire;
            List<byte> d = new List<byte>();
            switch (command)
            {
                case Version:
                    d.AddRange(s.Version.PadRight(4).Take(4).Select(c => (byte)c));
                    break;
                case Time:
                    d.AddRange(Minutes(State.LocalTime));
                    break;
                case IdBlock:
                    d.AddRange(IdentityBlock(s));
                    break;
                case LockData:
                    d.AddRange(IdentityBlock(s));
                    for (int i = 0; i < 18; i++)
                        d.AddRange(Days(s.Holidays, i));
                    for (int i = 0; i < 4; i++)
                        d.AddRange(Days(s.VacationBegins, i).Concat(Days(s.VacationEnds, i)));
                    for (int i = 0; i < 64; i++)
                    {
                        Solitaire950TimeZone z = i < s.TimeZones.Count ? s.TimeZones[i] : new Solitaire950TimeZone();
                        d.AddRange(Be16(MinuteOfDay(z.Begin)).Concat(Be16(MinuteOfDay(z.End))));
                        d.Add(z.Vacation);
                        d.Add(z.Days);
                    }
                    break;
                case Users:
                    d.AddRange(Be16(s.Users.Count));
                    foreach (Solitaire950User u in s.Users)
                    {
                        d.AddRange(Be32(u.UserId).Concat(Be16(u.Sequence)));
                        d.Add((byte)((u.TimeZone & 0x1F) | (u.Resident ? 0x20 : 0)));
                    }
                    break;
                case Audit:
                    d.Add(s.AuditLockType);
                    d.AddRange(Be16(s.Events.Count));
                    d.AddRange(Be16(16 * Math.Max(0, s.Events.Count - 1)));
                    foreach (Solitaire950Event e in s.Events.OrderBy(e => e.Time))
                    {
                        d.Add(e.AccessType);
                        d.AddRange(Be32(e.UserId).Concat(Be16(e.Sequence)).Concat(Minutes(e.Time)));
                        d.Add(e.Access);
                        d.Add(e.AuthorizationId);
                        d.AddRange(Minutes(e.CardCreated));
                        d.Add(e.CardCount);
                    }
                    break;
            }
            return d.ToArray();
        }

        private static IEnumerable<byte> IdentityBlock(Solitaire950 s)
        {
            List<byte> d = new List<byte>();
            d.AddRange(Be32(s.FunctionCode));
            d.AddRange(s.DataFormat.Concat(new byte[6]).Take(6));
            d.AddRange(s.LockId.PadRight(10).Take(10).Select(c => (byte)c));
            foreach (ushort level in s.MasterLevels.Concat(new ushort[5]).Take(5))
                d.AddRange(Be16(level));
            d.AddRange(Be16(MinuteOfDay(s.PassageBegin)).Concat(Be16(MinuteOfDay(s.PassageEnd))));
            d.AddRange(new[] { s.PassageValidation, s.PassageDays, s.LockType, s.ShutdownTime });
            return d;
        }

        /// <summary>
        /// Entry i of a date list as days since 1 Jan 1970; 0 when there is none.
        /// </summary>
        private static byte[] Days(List<DateTime> dates, int i)
        {
            return Be16(i < dates.Count ? (int)(dates[i] - Base1970).TotalDays : 0);
        }

        private static byte[] Minutes(DateTime time)
        {
            uint minutes = time < Base1990 ? 0 : (uint)(time - Base1990).TotalMinutes;
            return new[] { (byte)(minutes >> 16), (byte)(minutes >> 8), (byte)minutes };
        }

        private static int MinuteOfDay(string hhmm)
        {
            TimeSpan t = TimeSpan.Parse(hhmm);
            return (int)t.TotalMinutes;
        }

        private static byte[] Be16(int value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        private static byte[] Be32(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
