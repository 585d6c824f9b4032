// Stand-in for the door lock device: the Standard (5000/3000/2000/1500) framed protocol, as
// TalveVel's LockInterface_Standard speaks it over the (TCP) IrDA link.
//   Frame: [length][id][payload][CRC lo][CRC hi]; the length counts every byte, the CRC is
//   CRC-16/MCRF4XX (reflected polynomial 0x8408, start FFFF, no final XOR) over the bytes before it.
//   A frame with a wrong CRC or a length under 4 gets NACK (11).
// Requests and answers (ids as in LockInterface_Standard.MessageDefs):
//   Diagnostic 08       -> LockDiagnostic 34, length 53: time "MMDDYYhhmmss", battery, MCU,
//                          reconnect voltage and MCU frequency as 4 digits in hundredths, FW "N.NN",
//                          last key, key override C/O, deadbolt C/O, flash D/N, MCU model 3 chars,
//                          battery type A/L, days in use 2 (high first), remote unlock E/D, remote
//                          status O/C, BHMA function as two digit bytes, thumbturn P/A, model, HW.
//   ConfigRequest 05    -> ConfigFromLock 32, length 30 (31 on a 3000): clock 4 (seconds since
//                          2000, high first), passage hours "NN", passage E/D, lockout E/D, PIN
//                          length "N", unlock "NN", shutdown "NN", tamper "N", buzzer "N", lock ID
//                          "NNNN", audit word 4, remote E/D, function "NN" (hex, narrow, on a 3000),
//                          [latch holdback E/D on a 3000]. ConfigUpdate 33 has the same layout.
//   UserUpdate 04       -> ACK; starts a new user list. UserRecord 31 (18 bytes: user ID 2, PIN 8
//                          chars, type, properties, expiry "NN") -> ACK, or NACK info 3A 01 when
//                          another user has that PIN. EndOfRecord 0F ends the list (no answer).
//   AuditRequest 36     -> (count 2) the newest count events, oldest first, in AuditRecord 30
//                          frames of up to 6 events [n][event, time 4, user 4]..., then 0F.
//   ProtocolVersion 3B, UserLimit 37 -> ACK. EndComm 12: no answer. Others: NACK.
//   Firmware update: UpdateBootloader 16, FWRecord 0B (one S19 record, from its byte count on) and
//   UpdateFirmware 0A -> ACK each; the records are taken, not kept.
// A configuration written is recorded as event 18 (MUnit communication started).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LockStandIn
{
    public class StandardLock : ILockProtocol
    {
        private const byte UserUpdate = 0x04, ConfigRequest = 0x05, Diagnostic = 0x08, EndOfRecord = 0x0F,
            Ack = 0x10, Nack = 0x11, EndComm = 0x12, AuditRecord = 0x30, UserRecord = 0x31, ConfigFromLock = 0x32,
            ConfigUpdate = 0x33, LockDiagnostic = 0x34, AuditRequest = 0x36, UserLimit = 0x37, NackInfo = 0x3A,
            ProtocolVersion = 0x3B, UpdateFirmware = 0x0A, FWRecord = 0x0B, UpdateBootloader = 0x16;
        private const byte AccessCodeConflict = 0x01, InvalidLockFunction = 0x03;
        private const int EventsPerRecord = 6;

        /// <summary>
        /// Event recorded when the PC writes the configuration (MUnit communication started).
        /// </summary>
        public const int ProgrammedEvent = 18;

        /// <summary>
        /// The models and the model byte of their diagnostic (a 5000 answers as Phase III).
        /// </summary>
        public static readonly string[] Models = { "5000", "3000", "2000", "1500" };
        private static readonly byte[] ModelBytes = { 3, 4, 2, 0x12 };

        /// <summary>
        /// Lock functions a Standard lock takes, and their BHMA numbers as the PC writes them.
        /// </summary>
        public static readonly string[] Functions = { "Entry", "Storeroom", "Residence", "Privacy", "LatchHoldback" };
        private static readonly int[] BhmaValues = { 4, 7, 8, 15, 84 };

        // Readings no write changes.
        private const string McuModel = "H8S", ReconnectVolts = "0440", McuFrequency = "0800";
        private const char Deadbolt = 'O', FlashCard = 'N', BatteryType = 'A', Thumbturn = 'P';

        public readonly LockState State;

        public StandardLock(LockState state)
        {
            State = state;
        }

        public void Serve(Stream stream)
        {
            byte[] request;
            while ((request = ReadFrame(stream)) != null)
            {
                List<byte[]> replies;
                lock (State)
                    replies = Handle(request);
                foreach (byte[] reply in replies)
                    stream.Write(reply, 0, reply.Length);
            }
        }

        private List<byte[]> Handle(byte[] req)
        {
            List<byte[]> replies = new List<byte[]>();
            if (req.Length < 4 || Crc(req, req.Length - 2) != (req[req.Length - 2] | req[req.Length - 1] << 8))
            {
                replies.Add(Frame(Nack));
                return replies;
            }
            try
            {
                switch (req[1])
                {
                    case Diagnostic: replies.Add(Frame(LockDiagnostic, DiagnosticData())); break;
                    case ConfigRequest: replies.Add(Frame(ConfigFromLock, ConfigData())); break;
                    case ProtocolVersion:
                    case UserLimit:
                    case UpdateBootloader:
                    case FWRecord:
                    case UpdateFirmware: replies.Add(Frame(Ack)); break;
                    case ConfigUpdate: replies.Add(WriteConfig(req)); break;
                    case UserUpdate:
                        State.Users.Clear();
                        State.Save();
                        replies.Add(Frame(Ack));
                        break;
                    case UserRecord: replies.Add(WriteUser(req)); break;
                    case AuditRequest: replies.AddRange(AuditFrames(req[2] << 8 | req[3])); break;
                    case EndOfRecord:
                    case EndComm: break;
                    default: replies.Add(Frame(Nack)); break;
                }
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException)
            {
                // A request shorter than its fields, or a field that is not digits.
                replies.Add(Frame(Nack));
            }
            return replies;
        }

        private int Model
        {
            get { return Math.Max(0, Array.IndexOf(Models, State.Model)); }
        }

        private bool Is3000
        {
            get { return Models[Model] == "3000"; }
        }

        #region Reads

        private byte[] DiagnosticData()
        {
            DateTime now = LockState.Y2K.AddSeconds(State.ClockSeconds);
            int bhma = BhmaValues[Math.Max(0, Array.IndexOf(Functions, State.LockFunction))];
            List<byte> d = new List<byte>();
            d.AddRange(Ascii(now.ToString("MMddyyHHmmss", CultureInfo.InvariantCulture)));
            d.AddRange(Ascii(Digits(State.BatteryMillivolts / 10, 4) + Digits(State.VccMillivolts / 10, 4) + ReconnectVolts + McuFrequency));
            d.AddRange(Ascii(State.StandardFirmware.PadRight(4).Substring(0, 4)));
            d.Add((byte)(string.IsNullOrEmpty(State.LastKeyPressed) ? '*' : State.LastKeyPressed[0]));
            d.Add((byte)(State.KeyOverrideActive ? 'C' : 'O'));
            d.Add((byte)Deadbolt);
            d.Add((byte)FlashCard);
            d.AddRange(Ascii(McuModel));
            d.Add((byte)BatteryType);
            int days = Math.Max(0, (DateTime.Today - State.InServiceSince).Days);
            d.Add((byte)(days >> 8));
            d.Add((byte)days);
            d.Add((byte)(State.RemoteUnlockEnabled ? 'E' : 'D'));
            d.Add((byte)(State.RemoteUnlockEngaged ? 'O' : 'C'));
            d.Add((byte)(bhma / 10));
            d.Add((byte)(bhma % 10));
            d.Add((byte)Thumbturn);
            d.Add(ModelBytes[Model]);
            d.Add(State.HardwareVersion[0]);
            return d.ToArray();
        }

        private byte[] ConfigData()
        {
            int function = Math.Max(0, Array.IndexOf(Functions, State.LockFunction));
            List<byte> d = new List<byte>();
            d.AddRange(Be(State.ClockSeconds));
            d.AddRange(Ascii(Digits(State.PassageHours, 2)));
            d.Add(Flag(State.PassageModePermitted));
            d.Add(Flag(State.LockoutEnabled));
            d.AddRange(Ascii(Digits(State.PinLength, 1) + Digits(State.UnlockTime, 2) + Digits(State.TamperShutdownTime, 2)
                + Digits(State.TamperCount, 1) + Digits(State.BuzzerVolume, 1) + Digits((int)(State.LockId % 10000), 4)));
            d.AddRange(Be(State.AuditEventMask));
            d.Add(Flag(State.RemoteUnlockEnabled));
            // A 3000 (a narrow lock) tells its function in hex, latch holdback as the entry value.
            d.AddRange(Ascii(Is3000 ? (State.LockFunction == "LatchHoldback" ? "04" : BhmaValues[function].ToString("X2"))
                : Digits(BhmaValues[function], 2)));
            if (Is3000)
                d.Add(Flag(State.LatchHoldbackEnabled));
            return d.ToArray();
        }

        /// <summary>
        /// The newest count events, oldest first, six to a frame, then EndOfRecord.
        /// </summary>
        private List<byte[]> AuditFrames(int count)
        {
            List<AuditEvent> trail = State.AuditTrail();
            List<AuditEvent> sent = trail.Skip(Math.Max(0, trail.Count - count)).ToList();
            List<byte[]> frames = new List<byte[]>();
            for (int i = 0; i < sent.Count; i += EventsPerRecord)
            {
                List<byte> d = new List<byte>();
                AuditEvent[] part = sent.Skip(i).Take(EventsPerRecord).ToArray();
                d.Add((byte)part.Length);
                foreach (AuditEvent e in part)
                {
                    d.Add((byte)e.Event);
                    d.AddRange(Be((uint)Math.Max(0, (e.Time - LockState.Y2K).TotalSeconds)));
                    d.AddRange(Be(e.UserId));
                }
                frames.Add(Frame(AuditRecord, d.ToArray()));
            }
            frames.Add(Frame(EndOfRecord));
            return frames;
        }

        #endregion

        #region Writes

        private byte[] WriteConfig(byte[] req)
        {
            if (req.Length != (Is3000 ? 31 : 30))
                return Frame(Nack);
            int function = Array.IndexOf(BhmaValues, Number(req, 26, 2));
            if (function < 0)
                return Frame(NackInfo, InvalidLockFunction);
            State.ClockSeconds = (uint)(req[2] << 24 | req[3] << 16 | req[4] << 8 | req[5]);
            State.PassageHours = Number(req, 6, 2);
            State.PassageModePermitted = req[8] == 'E';
            State.LockoutEnabled = req[9] == 'E';
            State.PinLength = Number(req, 10, 1);
            State.UnlockTime = Number(req, 11, 2);
            State.TamperShutdownTime = Number(req, 13, 2);
            State.TamperCount = Number(req, 15, 1);
            State.BuzzerVolume = Number(req, 16, 1);
            State.LockId = (uint)Number(req, 17, 4);
            State.AuditEventMask = (uint)(req[21] << 24 | req[22] << 16 | req[23] << 8 | req[24]);
            State.RemoteUnlockEnabled = req[25] == 'E';
            State.LockFunction = Functions[function];
            if (Is3000)
                State.LatchHoldbackEnabled = req[28] == 'E';
            State.Record(ProgrammedEvent);
            State.Save();
            return Frame(Ack);
        }

        private byte[] WriteUser(byte[] req)
        {
            if (req.Length != 18)
                return Frame(Nack);
            LockUser user = new LockUser
            {
                UserId = (uint)(req[2] << 8 | req[3]),
                Pin = Encoding.ASCII.GetString(req, 4, 8),
                Type = req[12],
                Flags = req[13],
                Expiry = Number(req, 14, 2),
            };
            if (State.Users.Any(u => u.Pin == user.Pin && u.UserId != user.UserId))
                return Frame(NackInfo, AccessCodeConflict);
            State.Users.RemoveAll(u => u.UserId == user.UserId);
            State.Users.Add(user);
            State.Save();
            return Frame(Ack);
        }

        #endregion

        #region Framing and numbers

        /// <summary>
        /// One frame as sent: its length byte and the bytes it counts; null when the link closed.
        /// </summary>
        private static byte[] ReadFrame(Stream stream)
        {
            byte[] head = LockServer.ReadExactly(stream, 1);
            if (head == null)
                return null;
            byte[] rest = LockServer.ReadExactly(stream, Math.Max(0, head[0] - 1));
            return rest == null ? null : head.Concat(rest).ToArray();
        }

        /// <summary>
        /// CRC-16/MCRF4XX of the first count bytes.
        /// </summary>
        public static int Crc(byte[] data, int count)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1;
            }
            return crc;
        }

        private static byte[] Frame(byte id, params byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 4];
            frame[0] = (byte)frame.Length;
            frame[1] = id;
            payload.CopyTo(frame, 2);
            int crc = Crc(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        private static byte Flag(bool enabled)
        {
            return (byte)(enabled ? 'E' : 'D');
        }

        private static byte[] Ascii(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// The last width decimal digits of value.
        /// </summary>
        private static string Digits(int value, int width)
        {
            string text = Math.Max(0, value).ToString(CultureInfo.InvariantCulture).PadLeft(width, '0');
            return text.Substring(text.Length - width);
        }

        private static int Number(byte[] data, int index, int width)
        {
            return int.Parse(Encoding.ASCII.GetString(data, index, width), NumberStyles.None, CultureInfo.InvariantCulture);
        }

        private static byte[] Be(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        #endregion
    }
}
