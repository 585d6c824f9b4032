// Stand-in for the door lock device: the FIPS 5800 message protocol, as TalveVel's
// LockInterface_FIPS and Msg* classes speak it over the (TCP) IrDA link.
//   Request: [length lo][length hi][command][payload][FF][FF], the length counting every byte.
//   Reply:   [length lo][length hi][command][status][data][FF][FF]; status 0 is success.
// Open, Close, Unlock and GetDiagnostics are answered while communication is locked; everything
// else gets COMMLOCKED until Unlock brings the lock's comm key (INV_KEY for a wrong key). Close
// gets no reply. Reply data:
//   Open            mode byte, 1 = firmware
//   GetDiagnostics  time4, FW version4, HW version2, battery mV2, VCC mV2, days in service4,
//                   accesses4, flags1 (door closed, DST, key override, privacy, remote enabled,
//                   remote engaged from bit 0), BHMA function1, last key1 (MsgDiagnosticsRequest)
//   GetConfig       lock ID4, comm key16, DES key16, function index, flags (bit 0 remote unlock),
//                   tamper count, tamper shutdown, unlock time, buzzer, passage hours, PIN length,
//                   FIPS level, master credential; SetConfig's payload is the same
//   GetClock        seconds since 2000 (4), DST start6, DST end6, 4 zero, DST used1; likewise SetClock
//   GetAudits       (request first4, count4; 0 = newest) record count1, then records, newest first:
//   GetAuditsCont   type1 (0x10|cardtype for a user ID, 0x20|cardtype for card data), event1,
//                   time4, sequence4, card number2, user ID4 or card data25; 0 records = the end
//   SetSchedule, SetHoliday, SetUsers, SetCACert: status only.
// Firmware update: RunBootloader (unlocked) answers its status, drops the connection and leaves the
// lock in its bootstrapper, where Open reports mode 0 and only UpdateFirmware (packets2, size4) and
// StoreCode (packet2, length2, code) are taken, no unlock needed. The last StoreCode packet gets no
// reply: the lock takes the first 4 bytes of the image as its new firmware version (the diagnostics'
// [major][0x21][minor][build]) and restarts into its firmware, dropping the connection. A
// bootloader update is UpdateBootloader then StoreCode packets, each answered, while unlocked.
// A packet out of order or past the size gets INVALID_CODEPACKET.
// Numbers are low byte first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LockStandIn
{
    public class FipsLock : ILockProtocol
    {
        // Command codes and statuses, as in the program's MessageTypes and MessageStatuses.
        private const byte Open = 1, Close = 2, Unlock = 3, SetClock = 4, SetConfig = 5, GetConfig = 6,
            SetSchedule = 7, SetHoliday = 9, SetUsers = 11, SetCACert = 15, GetAudits = 17,
            GetDiagnostics = 18, GetClock = 24, GetAuditsCont = 25, UpdateFirmware = 19, UpdateBootloader = 20,
            StoreCode = 21, RunBootloader = 23;
        private const byte StatusOk = 0, InvalidLength = 2, UnknownCommand = 7, CommLocked = 18,
            InvalidKey = 19, InvalidCodePacket = 36;
        private const byte FirmwareMode = 1, BootstrapperMode = 0;
        private const int AuditsPerReply = 20;
        private const int UserRecordSize = 59;

        /// <summary>
        /// Event recorded for each programming (the SetConfig), numbered as START_COMMUNICATIONS in
        /// the program's AuditEvents5700.
        /// </summary>
        public const int ProgrammedEvent = 40;

        /// <summary>
        /// Lock functions by their index in the configuration, and their BHMA numbers.
        /// </summary>
        public static readonly string[] Functions = { "Entry", "Residence", "Privacy", "LatchHoldback" };
        internal static readonly byte[] BhmaValues = { 0x04, 0x08, 0x0F, 0x54 };

        public readonly LockState State;

        /// <summary>
        /// Set by RunBootloader, cleared when the new firmware is stored.
        /// </summary>
        private bool m_Bootstrapper;

        public FipsLock(LockState state)
        {
            State = state;
        }

        /// <summary>
        /// What one connection has done: unlocked or not, and the audit records still to send.
        /// </summary>
        private class Session
        {
            public bool Unlocked;
            public Queue<byte[]> Audits = new Queue<byte[]>();
            public bool Drop;
            public List<byte> Code;
            public int Packets, NextPacket;
            public uint CodeSize;
        }

        public void Serve(Stream stream)
        {
            Session session = new Session();
            byte[] request;
            while ((request = ReadFrame(stream)) != null)
            {
                byte[] reply;
                lock (State)
                    reply = Handle(request, session);
                if (reply == null)
                    return;
                stream.Write(reply, 0, reply.Length);
                if (session.Drop)
                    return;
            }
        }

        private byte[] Handle(byte[] req, Session session)
        {
            byte cmd = req[2];
            try
            {
                if (m_Bootstrapper && cmd != Open && cmd != Close)
                    return cmd == UpdateFirmware ? StartCode(req, session) : cmd == StoreCode ? TakeCode(req, session) : Reply(cmd, UnknownCommand);
                switch (cmd)
                {
                    case Open: return Reply(cmd, StatusOk, m_Bootstrapper ? BootstrapperMode : FirmwareMode);
                    case Close: return null;
                    case GetDiagnostics: return Reply(cmd, StatusOk, Diagnostics());
                    case Unlock:
                        session.Unlocked = Slice(req, 3, 16).SequenceEqual(State.CommKey);
                        return Reply(cmd, session.Unlocked ? StatusOk : InvalidKey);
                }
                if (!session.Unlocked)
                    return Reply(cmd, CommLocked);

                switch (cmd)
                {
                    case GetConfig: return Reply(cmd, StatusOk, Config());
                    case GetClock: return Reply(cmd, StatusOk, Clock());
                    case GetAudits:
                        StartAudits(ToUInt32(req, 3), ToUInt32(req, 7), session);
                        return AuditReply(cmd, session);
                    case GetAuditsCont: return AuditReply(cmd, session);
                    case SetConfig: WriteConfig(req); break;
                    case SetClock: WriteClock(req); break;
                    case SetSchedule: WriteSchedules(req); break;
                    case SetHoliday: WriteHolidays(req); break;
                    case SetUsers: WriteUsers(req); break;
                    case SetCACert: WriteCertificates(req); break;
                    case RunBootloader:
                        m_Bootstrapper = session.Drop = true;
                        return Reply(cmd, StatusOk);
                    case UpdateBootloader: return StartCode(req, session);
                    case StoreCode: return TakeCode(req, session);
                    default: return Reply(cmd, UnknownCommand);
                }
                State.Save();
                return Reply(cmd, StatusOk);
            }
            catch (ArgumentException)
            {
                // A request shorter than its fields.
                return Reply(cmd, InvalidLength);
            }
            catch (IndexOutOfRangeException)
            {
                return Reply(cmd, InvalidLength);
            }
        }

        #region Reads

        private byte[] Diagnostics()
        {
            int function = Array.IndexOf(Functions, State.LockFunction);
            int flags = (State.DoorContactClosed ? 0x01 : 0) | (State.DstActive ? 0x02 : 0)
                | (State.KeyOverrideActive ? 0x04 : 0) | (State.PrivacyEngaged ? 0x08 : 0)
                | (State.RemoteUnlockEnabled ? 0x10 : 0) | (State.RemoteUnlockEngaged ? 0x20 : 0);
            List<byte> d = new List<byte>();
            d.AddRange(Le(ToSeconds(State.LocalTime)));
            d.AddRange(State.FirmwareVersion);
            d.AddRange(State.HardwareVersion);
            d.AddRange(Le16(State.BatteryMillivolts));
            d.AddRange(Le16(State.VccMillivolts));
            d.AddRange(Le((uint)Math.Max(0, (DateTime.Today - State.InServiceSince).Days)));
            d.AddRange(Le((uint)State.AuditTrail().Count));
            d.Add((byte)flags);
            d.Add(function < 0 ? (byte)0 : BhmaValues[function]);
            d.Add((byte)(string.IsNullOrEmpty(State.LastKeyPressed) ? 0 : State.LastKeyPressed[0]));
            return d.ToArray();
        }

        private byte[] Config()
        {
            List<byte> d = new List<byte>();
            d.AddRange(Le(State.LockId));
            d.AddRange(State.CommKey);
            d.AddRange(State.DesKey);
            d.Add((byte)Array.IndexOf(Functions, State.LockFunction));
            d.Add((byte)(State.RemoteUnlockEnabled ? 1 : 0));
            foreach (int value in new[] { State.TamperCount, State.TamperShutdownTime, State.UnlockTime, State.BuzzerVolume,
                State.PassageHours, State.PinLength, State.FipsLevel, State.MasterCredential })
                d.Add((byte)value);
            return d.ToArray();
        }

        private byte[] Clock()
        {
            List<byte> d = new List<byte>();
            d.AddRange(Le(State.ClockSeconds));
            d.AddRange(State.DstStart);
            d.AddRange(State.DstEnd);
            d.AddRange(new byte[4]);
            d.Add((byte)(State.DstUsed ? 1 : 0));
            return d.ToArray();
        }

        /// <summary>
        /// Queues count records from the first-newest on.
        /// </summary>
        private void StartAudits(uint first, uint count, Session session)
        {
            List<AuditEvent> trail = State.AuditTrail();
            session.Audits.Clear();
            for (long i = trail.Count - 1 - (long)first; i >= 0 && session.Audits.Count < count; i--)
                session.Audits.Enqueue(AuditRecord(trail[(int)i], (uint)i + 1));
        }

        private static byte[] AuditReply(byte cmd, Session session)
        {
            List<byte> d = new List<byte> { 0 };
            while (session.Audits.Count > 0 && d[0] < AuditsPerReply)
            {
                d.AddRange(session.Audits.Dequeue());
                d[0]++;
            }
            return Reply(cmd, StatusOk, d.ToArray());
        }

        private static byte[] AuditRecord(AuditEvent e, uint sequence)
        {
            bool card = e.CardData != null;
            List<byte> d = new List<byte>();
            d.Add((byte)((card ? 0x20 : 0x10) | (e.CardType & 0x0F)));
            d.Add((byte)e.Event);
            d.AddRange(Le(ToSeconds(e.Time)));
            d.AddRange(Le(sequence));
            d.AddRange(Le16(e.CardNumber));
            d.AddRange(card ? LockState.FromHex(e.CardData) : Le(e.UserId));
            return d.ToArray();
        }

        #endregion

        #region Writes

        private void WriteConfig(byte[] req)
        {
            State.LockId = ToUInt32(req, 3);
            State.CommKey = Slice(req, 7, 16);
            State.DesKey = Slice(req, 23, 16);
            State.LockFunction = Functions[req[39]];
            State.RemoteUnlockEnabled = (req[40] & 0x01) != 0;
            State.TamperCount = req[41];
            State.TamperShutdownTime = req[42];
            State.UnlockTime = req[43];
            State.BuzzerVolume = req[44];
            State.PassageHours = req[45];
            State.PinLength = req[46];
            State.FipsLevel = req[47];
            State.MasterCredential = req[48];
            State.Record(ProgrammedEvent);
        }

        private void WriteClock(byte[] req)
        {
            State.ClockSeconds = ToUInt32(req, 3);
            State.DstStart = Slice(req, 7, 6);
            State.DstEnd = Slice(req, 13, 6);
            State.DstUsed = req[23] != 0;
        }

        private void WriteSchedules(byte[] req)
        {
            List<LockSchedule> schedules = new List<LockSchedule>();
            for (int p = 4; schedules.Count < req[3]; p += 7)
                schedules.Add(new LockSchedule { Days = req[p], Credential = req[p + 1], PassageMode = req[p + 2],
                    Start = ToHHmm(req[p + 3] | req[p + 4] << 8), End = ToHHmm(req[p + 5] | req[p + 6] << 8) });
            State.Schedules = schedules;
        }

        private void WriteHolidays(byte[] req)
        {
            List<LockHoliday> holidays = new List<LockHoliday>();
            for (int p = 4; holidays.Count < req[3]; p += 8)
                holidays.Add(new LockHoliday { Start = ToTime(req, p), End = ToTime(req, p + 4) });
            State.Holidays = holidays;
        }

        /// <summary>
        /// Users come in parts of up to 30 from a start index; a part from index 0 starts a new list.
        /// </summary>
        private void WriteUsers(byte[] req)
        {
            int start = req[3] | req[4] << 8;
            List<LockUser> users = new List<LockUser>();
            for (int p = 6; users.Count < req[5]; p += UserRecordSize)
            {
                users.Add(new LockUser
                {
                    Type = req[p] & 0x07,
                    Flags = req[p] & 0xF8,
                    Schedules = req[p + 1] | req[p + 2] << 8,
                    ValidFrom = ToTime(req, p + 7),
                    ValidTo = ToTime(req, p + 11),
                    Pin = new string(Slice(req, p + 20, 8).Where(b => b != 0xFF).Select(b => (char)b).ToArray()),
                    CardType = req[p + 28],
                    CardData = LockState.ToHex(Slice(req, p + 29, 25)),
                    UserId = ToUInt32(req, p + 54),
                });
            }
            if (start == 0)
                State.Users.Clear();
            for (int i = 0; i < users.Count; i++)
            {
                if (start + i < State.Users.Count)
                    State.Users[start + i] = users[i];
                else
                    State.Users.Add(users[i]);
            }
        }

        /// <summary>
        /// [record index2][count1] then per key [size2][key]; record index 0 starts a new list.
        /// </summary>
        private void WriteCertificates(byte[] req)
        {
            List<byte[]> keys = new List<byte[]>();
            for (int p = 6; keys.Count < req[5]; p += 2 + (req[p] | req[p + 1] << 8))
                keys.Add(Slice(req, p + 2, req[p] | req[p + 1] << 8));
            if ((req[3] | req[4] << 8) == 0)
                State.Certificates.Clear();
            State.Certificates.AddRange(keys);
        }

        private static byte[] StartCode(byte[] req, Session session)
        {
            session.Packets = req[3] | req[4] << 8;
            session.CodeSize = ToUInt32(req, 5);
            session.NextPacket = 0;
            session.Code = new List<byte>();
            return Reply(req[2], StatusOk);
        }

        /// <summary>
        /// One StoreCode packet; the last one of a firmware image installs it (no reply).
        /// </summary>
        private byte[] TakeCode(byte[] req, Session session)
        {
            int length = req[5] | req[6] << 8;
            if (session.Code == null || (req[3] | req[4] << 8) != session.NextPacket || session.NextPacket >= session.Packets
                || session.Code.Count + length > session.CodeSize)
                return Reply(StoreCode, InvalidCodePacket);
            session.Code.AddRange(Slice(req, 7, length));
            if (++session.NextPacket < session.Packets || !m_Bootstrapper)
                return Reply(StoreCode, StatusOk);
            if (session.Code.Count >= 4)
                State.FirmwareVersion = session.Code.Take(4).ToArray();
            m_Bootstrapper = false;
            State.Save();
            return null;
        }

        #endregion

        #region Framing and numbers

        internal static byte[] ReadFrame(Stream stream)
        {
            byte[] head = LockServer.ReadExactly(stream, 2);
            if (head == null)
                return null;
            int length = head[0] | head[1] << 8;
            byte[] rest = length < 5 ? null : LockServer.ReadExactly(stream, length - 2);
            return rest == null ? null : head.Concat(rest).ToArray();
        }

        internal static byte[] Reply(byte cmd, byte status, params byte[] data)
        {
            int length = data.Length + 6;
            byte[] reply = new byte[length];
            reply[0] = (byte)length;
            reply[1] = (byte)(length >> 8);
            reply[2] = cmd;
            reply[3] = status;
            data.CopyTo(reply, 4);
            reply[length - 2] = reply[length - 1] = 0xFF;
            return reply;
        }

        private static byte[] Slice(byte[] data, int index, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(data, index, part, 0, count);
            return part;
        }

        private static byte[] Le(uint value)
        {
            return new[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
        }

        private static byte[] Le16(int value)
        {
            return new[] { (byte)value, (byte)(value >> 8) };
        }

        private static uint ToUInt32(byte[] data, int index)
        {
            return (uint)(data[index] | data[index + 1] << 8 | data[index + 2] << 16 | data[index + 3] << 24);
        }

        private static uint ToSeconds(DateTime time)
        {
            return (uint)Math.Max(0, (time - LockState.Y2K).TotalSeconds);
        }

        private static DateTime ToTime(byte[] data, int index)
        {
            return LockState.Y2K.AddSeconds(ToUInt32(data, index));
        }

        private static string ToHHmm(int minutes)
        {
            return string.Format("{0:d2}:{1:d2}", minutes / 60, minutes % 60);
        }

        #endregion
    }
}
