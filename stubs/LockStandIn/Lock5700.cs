// Stand-in for the door lock device: an Enterprise 5700, as TalveVel's LockInterface_Enterprise
// reads it over the (TCP) IrDA link, in the 5800 message framing (FipsLock.ReadFrame, Reply):
//   Request: [length lo][length hi][command][payload][FF][FF]
//   Reply:   [length lo][length hi][command][status][data][FF][FF]; status 0 is success.
//   GetDiagnostics 18  clock 4 (seconds since 2000), firmware major, minor, build (FirmwareVersion
//                      bytes 0, 2, 3), RF board major, minor and Ember major, minor, build (all 0:
//                      no such board), battery 2 and VCC 2 in hundredths of a volt, processor 2 in
//                      hundredths of a MHz, flags (0x01 key override, 0x02 privacy, 0x04 door
//                      contact, 0x08 REX, 0x10 DST in effect), BHMA function, seconds in use 4,
//                      last key
//   ReadFile 26        (file, first record 2, record count 2) -> file type, flags (0x01 open),
//                      record size, first empty record 2, then the records, each
//                      [file][record number, high byte first][record data]
// Numbers in the messages are low byte first; in the records high byte first, as the lock's files
// hold them (the program's *Record*_5700 classes read them from byte 3):
//   IDENTITY (0), 3 records: door group (20 characters, 0-ended), palm counter 4 | door name |
//                 customer key 16, model 87 0 (a 5700), lock ID 4
//   SETTINGS (1), 3 records: openings 4, engine time 4, page counter 2, timed passage end 4, flags
//                 (0x10 remote unlock enabled) | failed attempts, penalty end 4, master PIN length
//                 (8), user PIN length, tamper count, tamper shutdown, unlock time, buzzer, prox mode
//                 (0), menu flags (0), passage hours | DST rule (all 0: none set)
//   AUDITLST (7), circular, record 0 the newest: user type (0 for a lock event, else
//                 1 << (cardtype - 1): 1 master, 2 manager, 4 access, 8 guest, 16 service, 32 M-Unit,
//                 64 software), event, PIN 4 (eight decimal digits, one a nibble; FF FF FF FF for a
//                 lock event), time 4 (seconds since 2000)
// The audit trail is the audit file's events (cardtype and user are the user type and PIN above)
// and the events the lock recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LockStandIn
{
    public class Lock5700 : ILockProtocol
    {
        private const byte GetDiagnostics = 18, ReadFile = 26;
        private const byte StatusOk = 0, InvalidLength = 2, InvalidParameter = 5, UnknownCommand = 7;
        private const byte Identity = 0, Settings = 1, AuditList = 7;
        private const byte RecordFile = 1, CircularFile = 2, FileOpen = 0x01;
        private const int SettingsRecordSize = 32, AuditRecordSize = 16;
        private const byte Model5700 = 87;
        private const int ProcessorFrequency = 800;

        public readonly LockState State;

        public Lock5700(LockState state)
        {
            State = state;
        }

        public void Serve(Stream stream)
        {
            byte[] request;
            while ((request = FipsLock.ReadFrame(stream)) != null)
            {
                byte[] reply;
                lock (State)
                    reply = Handle(request);
                stream.Write(reply, 0, reply.Length);
            }
        }

        private byte[] Handle(byte[] req)
        {
            byte cmd = req[2];
            try
            {
                switch (cmd)
                {
                    case GetDiagnostics: return FipsLock.Reply(cmd, StatusOk, Diagnostics());
                    case ReadFile: return ReadRecords(cmd, req[3], req[4] | req[5] << 8, req[6] | req[7] << 8);
                    default: return FipsLock.Reply(cmd, UnknownCommand);
                }
            }
            catch (IndexOutOfRangeException)
            {
                return FipsLock.Reply(cmd, InvalidLength);
            }
        }

        private byte[] Diagnostics()
        {
            int function = Array.IndexOf(FipsLock.Functions, State.LockFunction);
            int flags = (State.KeyOverrideActive ? 0x01 : 0) | (State.PrivacyEngaged ? 0x02 : 0)
                | (State.DoorContactClosed ? 0x04 : 0) | (State.DstActive ? 0x10 : 0);
            List<byte> d = new List<byte>();
            d.AddRange(BitConverter.GetBytes(Seconds(State.LocalTime)));
            d.AddRange(new[] { State.FirmwareVersion[0], State.FirmwareVersion[2], State.FirmwareVersion[3] });
            d.AddRange(new byte[5]);
            d.AddRange(BitConverter.GetBytes((ushort)(State.BatteryMillivolts / 10)));
            d.AddRange(BitConverter.GetBytes((ushort)(State.VccMillivolts / 10)));
            d.AddRange(BitConverter.GetBytes((ushort)ProcessorFrequency));
            d.Add((byte)flags);
            d.Add(function < 0 ? (byte)0 : FipsLock.BhmaValues[function]);
            d.AddRange(BitConverter.GetBytes((uint)(DateTime.Now - State.InServiceSince).TotalSeconds));
            d.Add(State.LastKeyPressed.Length == 0 ? (byte)0 : (byte)State.LastKeyPressed[0]);
            return d.ToArray();
        }

        private byte[] ReadRecords(byte cmd, byte file, int first, int count)
        {
            List<byte[]> records;
            byte type = RecordFile;
            int size = SettingsRecordSize;
            switch (file)
            {
                case Identity:
                    records = new List<byte[]>
                    {
                        Text(State.DoorGroupName).Concat(new byte[4]).ToArray(),
                        Text(State.DoorName),
                        new byte[16].Concat(new byte[] { Model5700, 0 }).Concat(Be(State.LockId)).ToArray(),
                    };
                    break;
                case Settings:
                    records = new List<byte[]>
                    {
                        new byte[14].Concat(new[] { (byte)(State.RemoteUnlockEnabled ? 0x10 : 0) }).ToArray(),
                        new byte[] { 0, 0, 0, 0, 0, 8, (byte)State.PinLength, (byte)State.TamperCount, (byte)State.TamperShutdownTime,
                            (byte)State.UnlockTime, (byte)State.BuzzerVolume, 0, 0, (byte)State.PassageHours },
                        new byte[15],
                    };
                    break;
                case AuditList:
                    type = CircularFile;
                    size = AuditRecordSize;
                    records = State.AuditTrail().AsEnumerable().Reverse().Select(AuditRecord).ToList();
                    break;
                default:
                    return FipsLock.Reply(cmd, InvalidParameter);
            }

            List<byte> d = new List<byte> { type, FileOpen, (byte)size, (byte)records.Count, (byte)(records.Count >> 8) };
            for (int i = first; i < records.Count && i < first + count; i++)
            {
                byte[] record = new byte[size];
                record[0] = file;
                record[1] = (byte)(i >> 8);
                record[2] = (byte)i;
                records[i].CopyTo(record, 3);
                d.AddRange(record);
            }
            return FipsLock.Reply(cmd, StatusOk, d.ToArray());
        }

        private static byte[] AuditRecord(AuditEvent e)
        {
            List<byte> d = new List<byte>();
            d.Add(e.CardType == 0 ? (byte)0 : (byte)(1 << (e.CardType - 1)));
            d.Add((byte)e.Event);
            if (e.CardType == 0)
                d.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
            else
                d.AddRange(LockState.FromHex(e.UserId.ToString("D8")));
            d.AddRange(Be(Seconds(e.Time)));
            return d.ToArray();
        }

        /// <summary>
        /// A name of up to 20 characters, 0-ended, as the identity records hold it.
        /// </summary>
        private static byte[] Text(string text)
        {
            byte[] data = new byte[21];
            for (int i = 0; i < text.Length && i < 20; i++)
                data[i] = (byte)text[i];
            return data;
        }

        private static uint Seconds(DateTime time)
        {
            return (uint)(time - LockState.Y2K).TotalSeconds;
        }

        private static byte[] Be(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
