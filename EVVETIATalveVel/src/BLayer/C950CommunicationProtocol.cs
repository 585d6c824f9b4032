/*
 * Runs a byte-level serial protocol with a lock: it opens the port, frames commands, and reads or
 * writes the lock's configuration, users, clock and audit records in fixed big-endian layouts.
 * Each exchange starts with SendCommandLCB, which sends a command byte and checks the lock's
 * echoed replies. After that, callers either read the payload with the Read helpers or write it
 * through the WithEcho helpers, which require the lock to echo back every byte. All instances
 * share one static SerialPort, so InitPort must run before any transfer, and Dispose closes the
 * port for everyone. Most public steps catch exceptions, log them and return false at the first
 * bad byte, which can leave structures partly filled. Times travel as minute counts from a fixed
 * base, and audit records are reordered after reading and then written to a text file.
 */
#region Using directives
using System;

using System.IO.Ports;
using System.Threading;

using EVVETIA.GEN.Tools;
#endregion


namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Instances hold only a logger; the port in _SP is static, so two instances use the same
    /// connection and interleaved transfers would mix their bytes on one line.
    /// </summary>
    public class C950CommunicationProtocol
    {
        #region Variables
        // miscellaneous command bytes
        public const byte G3_950_DEADBOLT = 0x01;
        public const byte G3_950_PASG_METH = 0x03;
        public const byte G3_950_THUMBTURN = 0x02;
        public const byte G3_950_P_KEYCARD = 0x04;

        // masterlevels
        public const byte G3_950_LOCK_TYPE = 0x06;
        public const byte G3_950_NORMAL = 0x08;

        // passage and vacation mode enabling
        public const byte G3_950_PANIC_BAR = 0x10;
        public const byte G3_950_READER = 0x18;
        public const byte G3_950_PASG_VACATION = 0x0f;

        // passage days mask
        public const byte G3_950_PASG_WEEKDAY = 0x7f;
        /// <summary>
        /// PASG_WEEKDAY above is 0x7f, the union of the seven day bits below (Monday 0x01 through
        /// Sunday 0x40), so this holiday bit 0x80 is the one bit outside it; WEEKDAY and HOLIDAY in
        /// the timezone masks split a byte the same way.
        /// </summary>
        public const byte G3_950_PASG_HOLIDAY = 0x80;
        public const byte G3_950_PASG_SUNDAY = 0x40;
        public const byte G3_950_PASG_MONDAY = 0x01;
        public const byte G3_950_PASG_TUESDAY = 0x02;
        public const byte G3_950_PASG_WEDNESDAY = 0x04;
        public const byte G3_950_PASG_THURSDAY = 0x08;
        public const byte G3_950_PASG_FRIDAY = 0x10;
        public const byte G3_950_PASG_SATURDAY = 0x20;

        // timezone data masks
        public const byte G3_950_TIMEZONE = 0x1f;
        /// <summary>
        /// RESIDENT 0x20 sits just above the TIMEZONE mask 0x1f, so one byte can hold a value from
        /// 0 to 31 in its low five bits with this flag beside it.
        /// </summary>
        public const byte G3_950_RESIDENT = 0x20;
        public const byte G3_950_WEEKDAY = 0x7f;
        public const byte G3_950_HOLIDAY = 0x80;
        public const byte G3_950_VACATION = 0x0f;

        // lock command codes
        public const byte G3_950_LOGOFF = 0x00;
        /// <summary>
        /// Judging by their callers, DL_ codes are issued by the Get methods to fetch data and UL_
        /// codes by the Send methods before an upload.
        /// </summary>
        public const byte G3_950_DL_AUDIT = 0x01;
        public const byte G3_950_DL_LOCKVER = 0x02;
        public const byte G3_950_UL_LOCKID = 0x03;
        public const byte G3_950_DL_LOCKDATA = 0x05;
        public const byte G3_950_DL_LOCKID = 0x06;
        public const byte G3_950_UL_TIME = 0x07;
        public const byte G3_950_DL_TIME = 0x08;
        public const byte G3_950_UL_USERS = 0x09;
        public const byte G3_950_DL_USERS = 0x0A;

        /// <summary>
        /// The mode byte sent after the minute count by SendLockTime: ADVANCED when the local zone
        /// is in daylight saving time, STANDARD otherwise.
        /// </summary>
        public const byte G3_950_ADVANCED_TIME = 0x04;
        public const byte G3_950_STANDARD_TIME = 0x05;

        /// <summary>
        /// These counts are the loop bounds of the holiday, vacation and timezone sections in both
        /// GetLockConfigurationAndUsers and SendLockConfiguration, so they fix the byte layout: 18
        /// words, 4 word pairs and 64 six-byte records. The arrays in the configuration structure
        /// need at least this many slots.
        /// </summary>
        public const byte G3_950_MAX_HOLIDAYS = 18;
        public const byte G3_950_MAX_VACATION = 4;
        public const byte G3_950_MAX_TIMEZONE = 64;

        public const byte G3_950_YES = 0x01;
        public const byte G3_950_NO = 0x00;

        public const int G3_950_MAXUSERS_8k = 75;  // 75 standard users
        /// <summary>
        /// SendLockUsers uses this limit when the lock reports type G3_950_TYPE_32k, and the 8k
        /// limit for any other type byte.
        /// </summary>
        public const int G3_950_MAXUSERS_32k = 1000;

        public const int G3_950_TYPE_32k = 1;
        public const int G3_950_TYPE_8k = 0;
        public const int G3_950_AUDIT_SIZE = 600;
        public const int MAX_AUDIT_SIZE = 600;
        public const int G3_950_LearnLok_AUDIT_SIZE = 1000;

        /// <summary>
        /// Not a transfer length: 256 is the radix used with / and % to split values into bytes,
        /// e.g. 0x1234 / 256 = 0x12 and 0x1234 % 256 = 0x34.
        /// </summary>
        private const int PACKETSIZE = 256;

        // protocol control codes
        private const byte SOH = 0x01;  // start of header
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ENQ = 0x05;  // data transfer enquiry
        private const byte ACK = 0x06;  // acknowledge
        private const byte BS = 0x08;   // back space
        private const byte CR = 0x0D;   // carriage return
        private const byte LF = 0x0A;   // line feed
        private const byte DLE = 0x10;
        private const byte XON = 0x11;
        private const byte XOFF = 0x13;
        private const byte NAK = 0x15;
        private const byte CAN = 0x18;
        private const byte CTLZ = 0x1A;
        private const byte ESC = 0x1B;

        // misc retries
        private const int REINITCOM_RETRY = 30;
        private const int SENDPCK_RETRY = 30;
        private const int RECPCK_RETRY = 30;

        private const int SEND_ENQ_RETRY = 300;

        /// <summary>
        /// Errors go to this logger; LogLoadedAudit also turns on its file logging for the audit
        /// output.
        /// </summary>
        private EVVETIA.GEN.Tools.LogMessages Logger = new GEN.Tools.LogMessages("E-Plex PCMU", "E-Plex PCMU");
        /// <summary>
        /// Static, so one port serves every instance; each InitPort replaces this reference, and
        /// Dispose closes whichever port it holds. Every read and write in this class goes through
        /// it.
        /// </summary>
        private static SerialPort _SP = null;

        #endregion

        public C950CommunicationProtocol()
        {
            // do nothing
        }

        /// <summary>
        /// Opens the port named in the application settings and passes that name back through
        /// sCOMPort. The name is assigned before the port is opened, so the caller sees which port
        /// was tried even when the open fails. Any exception, such as a missing or busy port, is
        /// logged and returns false.
        /// </summary>
        public bool InitPort(ref string sCOMPort)
        {
            try
            {
                sCOMPort = EVVETIA.TalveVel.AppSettings.strCOMPort;
                _SP = new SerialPort();
                _SP.PortName = sCOMPort;
                // 9600 baud, 8 data bits, no parity, one stop bit and no flow control; DTR is
                // raised and RTS held low.
                _SP.BaudRate = 9600;
                _SP.Parity = Parity.None;
                _SP.DataBits = 8;
                _SP.StopBits = StopBits.One;
                _SP.Handshake = Handshake.None;
                _SP.DtrEnable = true;
                _SP.RtsEnable = false;
                // A silent lock makes each read wait up to 10 s before failing; writes give up
                // after 0.5 s.
                _SP.ReadTimeout = 10000;
                _SP.WriteTimeout = 500;
                _SP.Open();
                // A short pause after opening, then both buffers are emptied so bytes left on the
                // line are not taken as replies later.
                Thread.Sleep(100);
                _SP.DiscardInBuffer();
                _SP.DiscardOutBuffer();

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol InitCommunication failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the shared port for every instance. If InitPort never ran, _SP is null, and the
        /// resulting exception is logged and reported as false.
        /// </summary>
        public bool Dispose()
        {
            try
            {
                _SP.Close();
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol Dispose failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends STX and succeeds only when the next byte read is ACK; a read timeout or any other
        /// byte gives false.
        /// </summary>
        public bool InitHandshake()
        {
            try
            {
                PCMUDebugTrace.Append("InitHandshake Start");
                bool retval = true;

                retval = WriteByte(STX);
                if (!retval)
                {
                    return false;
                }

                byte opByte = 0;

                retval = ReadByte(ref opByte);
                if (!retval)
                {
                    return false;
                }
                if (opByte != ACK)
                {
                    return false;
                }
                PCMUDebugTrace.Append("InitHandshake End");
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol InitHandshake failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool SendCommandLCB(byte command)
        {
            // Frames one command byte; every transfer in this class starts here. The sequence is:
            // send SOH and expect SOH then 0x55; send the command and expect it echoed; send it
            // again and expect it echoed again; then, for any command but LOGOFF, expect 0xAA. A
            // mismatch or timeout returns false with the exchange left partway. After true, the
            // caller reads or writes that command's payload.
            try
            {
                // Bytes pending from an earlier exchange are dropped, and the line gets 100 ms
                // before SOH, so a stale byte cannot pass as the SOH echo.
                _SP.DiscardInBuffer();
                _SP.DiscardOutBuffer();
                Thread.Sleep(100);
                bool retval = true;
                byte opByte = 0;
                retval = WriteByte(SOH);
                if (!retval)
                {
                    return false;
                }
                retval = ReadByte(ref opByte);
                if (!retval || (opByte != SOH))
                {
                    return false;
                }
                retval = ReadByte(ref opByte);
                if (!retval || (opByte != 0x55))
                {
                    return false;
                }

                retval = WriteByte(command);
                if (!retval)
                {
                    return false;
                }
                retval = ReadByte(ref opByte);
                if (!retval || (opByte != command))
                {
                    return false;
                }
                retval = WriteByte(command);
                if (!retval)
                {
                    return false;
                }
                retval = ReadByte(ref opByte);
                if (!retval || (opByte != command))
                {
                    return false;
                }
                // LOGOFF gets no closing byte, so waiting for one would use up the full read
                // timeout and then fail.
                if (command != G3_950_LOGOFF)
                {
                    retval = ReadByte(ref opByte);
                    if (!retval || (opByte != 0xAA))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendCommandLCB failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool GetLockVersion(ref string sVersion)
        {
            // Issues DL_LOCKVER and reads exactly four bytes, turning each into one character with
            // a dot after the second: characters '0','1','2','5' give "01.25". sVersion is set
            // only after all four bytes have arrived.
            try
            {
                _SP.DiscardInBuffer();
                _SP.DiscardOutBuffer();
                Thread.Sleep(100);

                bool retval = true;

                retval = SendCommandLCB(G3_950_DL_LOCKVER);
                if (!retval)
                {
                    return false;
                }

                byte[] VerBuf = new byte[4];
                retval = ReadBuffer(ref VerBuf);
                if (!retval)
                {
                    return false;
                }

                sVersion = string.Empty;
                sVersion += Convert.ToChar(VerBuf[0]);
                // A char plus a string is string concatenation, so this appends the second
                // character and the dot together.
                sVersion += Convert.ToChar(VerBuf[1]) + ".";
                sVersion += Convert.ToChar(VerBuf[2]);
                sVersion += Convert.ToChar(VerBuf[3]);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol GetLockVersion failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool GetLockTime(ref DateTime dtLockTime)
        {
            // Issues DL_TIME and reads three bytes that form a big-endian minute count from the
            // fixed base created below. Example: bytes 0x00,0x05,0xA0 give 0x05A0 = 1440 minutes,
            // exactly one day past the base. The largest count, 0xFFFFFF = 16,777,215 minutes, is
            // about 31.9 years.
            try
            {
                bool retval = true;

                retval = SendCommandLCB(G3_950_DL_TIME);
                if (!retval)
                {
                    return false;
                }

                byte[] DateTimeBuf = new byte[3];
                retval = ReadBuffer(ref DateTimeBuf);
                if (!retval)
                {
                    return false;
                }

                // Builds the same value ReadBigWord would; the masks keep each shifted byte in its
                // own position.
                uint iMinutes = 0;
                iMinutes |= (uint)(DateTimeBuf[0] << 16) & 0x00ff0000;
                iMinutes |= (uint)(DateTimeBuf[1] << 8) & 0x0000ff00;
                iMinutes |= (uint)(DateTimeBuf[2]) & 0x000000ff;
                DateTime dBase = new DateTime(1990, 1, 1, 0, 0, 0, 0);
                // No time zone or daylight shift is applied to the result.
                dtLockTime = dBase.AddMinutes(iMinutes);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol GetLockTime failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool GetLockConfigurationPartial(ref LockConfigInfo950 LockConfig)
        {
            // Issues DL_LOCKID and reads the header fields in the order they arrive: a 4-byte
            // fcode; data_format and lockid, each as many bytes as its preallocated array holds;
            // five master level words; passage begin and end words; then the passage_v, passage,
            // locktype and time_usid bytes. With a 4-byte data_format and an 8-byte lockid that is
            // 4+4+8+10+4+4 = 34 bytes. It returns at the first failed read, leaving earlier fields
            // filled.
            try
            {
                bool retval = true;

                retval = SendCommandLCB(G3_950_DL_LOCKID);

                if (!retval)
                {
                    return false;
                }

                retval = ReadUInt32(ref LockConfig.fcode);
                if (!retval)
                {
                    return false;
                }

                retval = ReadBuffer(ref LockConfig.data_format);
                if (!retval)
                {
                    return false;
                }

                retval = ReadBuffer(ref LockConfig.lockid);
                if (!retval)
                {
                    return false;
                }

                // Each lockid byte is appended to sLockID as one char; the string is added to, not
                // replaced.
                for (int i = 0; i < LockConfig.lockid.Length; i++)
                {
                    LockConfig.sLockID += (Char)LockConfig.lockid[i];
                }

                // masterlevel needs at least five elements; a shorter array throws, and the
                // exception is caught and reported as false.
                retval = ReadWord(ref LockConfig.masterlevel[0]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[1]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[2]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[3]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[4]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.psg_begin);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.psg_end);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.passage_v);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.passage);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.locktype);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.time_usid);
                if (!retval)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendLockLogOff failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool GetLockConfigurationAndUsers(ref LockConfigInfo950 LockConfig)
        {
            // Reads the full configuration with two commands. DL_LOCKDATA returns the same header
            // as GetLockConfigurationPartial, followed by 18 holiday words (36 bytes), 4 vacation
            // begin/end pairs (16 bytes) and 64 timezone records (384 bytes). DL_USERS then
            // returns a user count word and that many 7-byte user records. Every array in
            // LockConfig must be allocated to these sizes beforehand.
            try
            {
                bool retval = true;

                retval = SendCommandLCB(G3_950_DL_LOCKDATA);

                if (!retval)
                {
                    return false;
                }

                Thread.Sleep(100);


                retval = ReadUInt32(ref LockConfig.fcode);
                if (!retval)
                {
                    return false;
                }

                retval = ReadBuffer(ref LockConfig.data_format);
                if (!retval)
                {
                    return false;
                }

                retval = ReadBuffer(ref LockConfig.lockid);
                if (!retval)
                {
                    return false;
                }

                for (int i = 0; i < LockConfig.lockid.Length; i++)
                {
                    LockConfig.sLockID += (Char)LockConfig.lockid[i];
                }


                retval = ReadWord(ref LockConfig.masterlevel[0]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[1]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[2]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[3]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.masterlevel[4]);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.psg_begin);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref LockConfig.psg_end);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.passage_v);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.passage);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.locktype);
                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockConfig.time_usid);
                if (!retval)
                {
                    return false;
                }

                // Holiday dates: 18 big-endian words, filling hol_date indexes 0 to 17.
                for (int i = 0; i < G3_950_MAX_HOLIDAYS; i++)
                {
                    retval = ReadWord(ref LockConfig.Holiday.hol_date[i]);
                    if (!retval)
                    {
                        return false;
                    }
                }

                // Vacation periods arrive interleaved, begin then end for each slot, not all
                // begins followed by all ends.
                for (int i = 0; i < G3_950_MAX_VACATION; i++)
                {
                    retval = ReadWord(ref LockConfig.Vacation.vac_begin[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadWord(ref LockConfig.Vacation.vac_end[i]);
                    if (!retval)
                    {
                        return false;
                    }
                }

                // Each timezone record is 6 bytes: a start word, an end word, a vacation byte and
                // a week/holiday byte, in that order.
                for (int i = 0; i < G3_950_MAX_TIMEZONE; i++)
                {
                    retval = ReadWord(ref LockConfig.Timezone.start[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadWord(ref LockConfig.Timezone.end[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadByte(ref LockConfig.Timezone.vacation[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadByte(ref LockConfig.Timezone.week_holi[i]);
                    if (!retval)
                    {
                        return false;
                    }
                }

                // A one-second pause after the configuration block before the second command;
                // SendCommandLCB also discards anything still unread at that point.
                Thread.Sleep(1000);
                retval = SendCommandLCB(G3_950_DL_USERS);
                if (!retval)
                {
                    return false;
                }
                Thread.Sleep(100);

                LockConfig.UserCount = 0;
                retval = ReadWord(ref LockConfig.UserCount);
                if (!retval)
                {
                    return false;
                }

                // The loop runs UserCount times, as sent by the lock, so user_id, seq_no and
                // usr_info need at least that many slots; an overrun throws and ends as false.
                // Each record is a 4-byte id, a 2-byte sequence number and one flag byte, so 75
                // users take 2 + 75 × 7 = 527 bytes after the command.
                for (int i = 0; i < LockConfig.UserCount; i++)
                {
                    retval = ReadUInt32(ref LockConfig.UserData.user_id[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadWord(ref LockConfig.UserData.seq_no[i]);
                    if (!retval)
                    {
                        return false;
                    }

                    retval = ReadByte(ref LockConfig.UserData.usr_info[i]);
                    if (!retval)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol GetLockConfiguration failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes each audit entry in LockAudit.Log as a text block to AUDIT.TXT, numbered from 1
        /// in list order. Fields that do not apply to a record's access type print "-". The loop
        /// runs to log_size, so log_size must not exceed the number of entries in Log; an index
        /// past the end throws and is caught as false.
        /// </summary>
        public bool LogLoadedAudit(LockAuditInfo950 LockAudit)
        {
            int i = 0;

            // Turns on file logging to AUDIT.TXT for this logger; nothing in this method turns it
            // off.
            Logger.EnableFileLogging("AUDIT.TXT", true);
            try
            {
                for (; i < LockAudit.log_size; i++)
                {
                    LogAuditRecord950 AuditRecord = (LogAuditRecord950)LockAudit.Log[i];
                    // Entries still holding access type 0 and DateTime.MinValue are skipped, so
                    // the audit numbers in the output can jump.
                    if (AuditRecord.access_type == 0 && AuditRecord.curdate == System.DateTime.MinValue)
                        continue;

                    string strLogMessage = "\r\n______________________ AUDIT #: " + (i + 1).ToString() + "\r\n\r\n";
                    strLogMessage += "ACCESS TYPE = ";

                    strLogMessage += AccessTypeText(AuditRecord.access_type);
                    strLogMessage += "\r\n";
                    strLogMessage += "INS_NO = ";

                    // The three type lists below differ: INS_NO uses the widest set, SEQ_NO only
                    // PROX_ID and PIN, and ACCESS a mixed subset. A new access type has to be
                    // added to each list where its field should print.
                    if (AuditRecord.access_type == ((byte)LockAuditAccessTypes.PROX_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.PIN)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.IR_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.iBUTTON)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_PROX_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_PIN)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_IR_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_iBUTTON)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_LogPrimary)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_LogSecondary)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.LogPrimary)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.KEYCARD)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_KEYCARD)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_KEYCARDLEARN))
                    {
                        strLogMessage += AuditRecord.ins_no.ToString();
                    }
                    else
                    {
                        strLogMessage += "-";
                    }
                    strLogMessage += "\r\n";
                    strLogMessage += "SEQ_NO = ";

                    if (AuditRecord.access_type == ((byte)LockAuditAccessTypes.PROX_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.PIN))
                    {
                        strLogMessage += ((int)AuditRecord.seq_no).ToString();
                    }
                    else
                    {
                        strLogMessage += "-";
                    }
                    strLogMessage += "\r\n";
                    strLogMessage += "ACCESS = ";

                    if (AuditRecord.access_type == ((byte)LockAuditAccessTypes.PROX_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.PIN)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_PROX_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_IR_ID)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_LogPrimary)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.LogPrimary)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.KEYCARD)
                        || AuditRecord.access_type == ((byte)LockAuditAccessTypes.IR_ID))
                    {
                        strLogMessage += ((int)AuditRecord.access).ToString();
                    }
                    else
                    {
                        strLogMessage += "-";
                    }
                    strLogMessage += "\r\n";
                    strLogMessage += "CUR_DATE = ";

                    // DateTime.ToString() with no format uses the current culture's default date
                    // and time pattern.
                    strLogMessage += AuditRecord.curdate.ToString();
                    strLogMessage += "\r\n";
                    strLogMessage += "USER = ";

                    // For the listed types the USER line reads "N/A"; for any other type nothing
                    // follows "USER = ".
                    if (AuditRecord.access_type == ((byte)LockAuditAccessTypes.PROX_ID)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.IR_ID)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.iBUTTON)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_PROX_ID)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_PIN)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_IR_ID)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_iBUTTON)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_LogPrimary)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_LogSecondary)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.LogPrimary)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.ENDURA_KEYCARD)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.KEYCARD)
                         || AuditRecord.access_type == ((byte)LockAuditAccessTypes.PIN))
                    {
                        strLogMessage += "N/A";
                    }
                    else
                    {
                        strLogMessage = strLogMessage == null ? String.Empty : strLogMessage;
                    }

                    // Each block is written with one extra line break after it.
                    Logger.LogToFile(strLogMessage + "\r\n");
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol GetLockConfiguration failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The text of an audit record's access type. Access types 0 to 24 index AuditDefinitions
        /// directly. Five other codes have their own text. Any other value gives an empty text.
        /// </summary>
        public static string AccessTypeText(byte access_type)
        {
            // A new C950AuditInfo is built on each call just to read its table, and
            // AuditDefinitions needs at least 25 entries for codes up to 24.
            string strText = string.Empty;
            if (access_type >= 0 && access_type <= 24)
            {
                C950AuditInfo TXTs = new C950AuditInfo();
                strText = TXTs.AuditDefinitions[access_type];
            }
            else if (access_type == 0x4d)
            {
                strText = TalveVel.PLayer.Properties.Resources.StrLockAuditMechOverride;
            }
            else if (access_type == 0x41)
            {
                strText = TalveVel.PLayer.Properties.Resources.StrLockAuditAutoLock;
            }
            else if (access_type == 0x4c)
            {
                strText = TalveVel.PLayer.Properties.Resources.StrLockAuditLockMode;
            }
            else if (access_type == 0x4f)
            {
                strText = TalveVel.PLayer.Properties.Resources.StrLockAuditOpenMode;
            }
            else if (access_type == 0xff)
            {
                strText = TalveVel.PLayer.Properties.Resources.StrLockAuditUnprogrammed;
            }
            return strText;
        }

        //--G3-950
        public bool GetLockAudit(ref LockAuditInfo950 LockAudit, LockInterface_Enterprise CallerRef)
        {
            // Issues DL_AUDIT and reads a header: a lock type byte, a record count word
            // (iFirstIndex) and a buffer length word (iBufferLength). It then reads iFirstIndex
            // records of 16 bytes each: access type 1, ins_no 4, seq_no 2, date 3, access 1,
            // auth_id 1, card creation date 3, card count 1. Progress goes to CallerRef for each
            // record. After a full read the records are reordered and written to AUDIT.TXT. On an
            // exception this method also shows a message box.
            try
            {
                UInt16 iBufferLength, iFirstIndex;
                bool retval;
                int temp, temp2;
                // The result is reset first, so no records from an earlier audit remain in Log.
                LockAudit.LockType = 0;
                LockAudit.log_size = 0;
                LockAudit.Log.Clear();
                iFirstIndex = iBufferLength = 0;
                retval = true;

                retval = SendCommandLCB(G3_950_DL_AUDIT);

                if (!retval)
                {
                    return false;
                }

                retval = ReadByte(ref LockAudit.LockType);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref iFirstIndex);
                if (!retval)
                {
                    return false;
                }

                retval = ReadWord(ref iBufferLength);
                if (!retval)
                {
                    return false;
                }

                // log_size takes the record count from the header before any record is read.
                LockAudit.log_size = iFirstIndex;

                // Records are 16 bytes (1+4+2+3+1+1+3+1), so this converts the buffer length to
                // records; the value seeds the countdown that sets the rotation below.
                temp = (iBufferLength / 16);

                for (int i = 0; i < iFirstIndex; i++)
                {
                    LogAuditRecord950 AuditRecord = new LogAuditRecord950();
                    AuditRecord.curdate = System.DateTime.MinValue;
                    AuditRecord.cardcreat = System.DateTime.MinValue;
                    AuditRecord.access = 0;
                    AuditRecord.access_type = 0;
                    AuditRecord.cardcount = 0;
                    AuditRecord.seq_no = 0;
                    AuditRecord.ins_no = 0;
                    AuditRecord.auth_id = 0;
                    byte auditByte = 0;
                    UInt16 auditWord = 0;
                    UInt32 auditUInt32 = 0;

                    // Percent of records read so far: record 150 of 600 reports 25. Inside this
                    // loop it peaks at (n-1)/n × 100, e.g. 99 for 600 records.
                    double dPercentComplete = ((double)i / (double)iFirstIndex) * 100;
                    CallerRef.ShowOverallProgress((Int32)dPercentComplete, "Auditing...");

                    if (!ReadByte(ref auditByte)) return false; AuditRecord.access_type = auditByte;
                    if (!ReadUInt32(ref auditUInt32)) return false; AuditRecord.ins_no = auditUInt32;
                    if (!ReadWord(ref auditWord)) return false; AuditRecord.seq_no = auditWord;
                    // Both dates are 3-byte big-endian minute counts from the same base as in
                    // GetLockTime, read with ReadBigWord.
                    if (!ReadBigWord(ref auditUInt32)) return false;
                    DateTime dBase = new DateTime(1990, 01, 01, 0, 0, 0, 0);
                    AuditRecord.curdate = dBase.AddMinutes(auditUInt32);
                    if (!ReadByte(ref auditByte)) return false; AuditRecord.access = auditByte;
                    if (!ReadByte(ref auditByte)) return false; AuditRecord.auth_id = auditByte;
                    if (!ReadBigWord(ref auditUInt32)) return false;
                    AuditRecord.cardcreat = dBase.AddMinutes(auditUInt32);
                    if (!ReadByte(ref auditByte)) return false; AuditRecord.cardcount = auditByte;

                    if (AuditRecord.access == ((byte)LockAuditAccessTypes.LogCancelled))
                    {
                        AuditRecord.access = 0;
                    }

                    // Countdown: it starts at iBufferLength / 16, drops by one per record and
                    // wraps to iFirstIndex - 1 after reaching 0. Its value after the last record
                    // decides how far the list is rotated.
                    if (temp == 0)
                    {
                        temp = iFirstIndex - 1;
                    }
                    else
                    {
                        temp--;
                    }
                    // Inserting at index 0 leaves the list in reverse read order.
                    LockAudit.Log.Insert(0, AuditRecord);
                }

                // Moves the last entry to the front temp + 1 times. Example: 4 records with
                // iBufferLength 32 make temp go 2, 1, 0, then wrap to 3, then 2. The list
                // [R3,R2,R1,R0] rotated three times becomes [R2,R1,R0,R3]. The Count test makes an
                // empty audit skip the loop.
                for (temp2 = 0; LockAudit.Log.Count > 0 && temp2 < temp + 1; temp2++)
                {
                    LogAuditRecord950 AuditRecord = new LogAuditRecord950();
                    AuditRecord = (LogAuditRecord950)(LockAudit.Log[LockAudit.Log.Count - 1]);
                    LockAudit.Log.RemoveAt(LockAudit.Log.Count - 1);
                    LockAudit.Log.Insert(0, AuditRecord);
                }

                // Its return value is not checked, so a failure to write the text file does not
                // fail the audit.
                LogLoadedAudit(LockAudit);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol GetLockAudit failed: " + e.Message);
                EVVETIA.TalveVel.ACSNetEPlexMessageBox msgBox = new EVVETIA.TalveVel.ACSNetEPlexMessageBox();
                msgBox.Show("Failed to audit lock");
                return false;
            }
        }

        /// <summary>
        /// Sets every element to 0x00 in place.
        /// </summary>
        private void ClearBuf(ref byte[] buf)
        {
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = 0x00;
            }
        }

        /// <summary>
        /// Private exchange that SendLockConfiguration runs before UL_LOCKID. It sends SOH and
        /// expects SOH then 0x55; sends ACK and expects ACK back; sends ACK again; then reads 16,
        /// 16 and 8 bytes and drops them. The bytes are not kept, so the caller learns only whether
        /// the whole sequence succeeded.
        /// </summary>
        private bool GetLockID()
        {
            PCMUDebugTrace.Append("GetLockID Start");
            _SP.DiscardInBuffer();
            _SP.DiscardOutBuffer();
            // One 16-byte buffer serves all three reads; the last read asks for 8, so only the
            // first half of the buffer is filled.
            byte[] buf = new byte[16];
            ClearBuf(ref buf);

            Thread.Sleep(100);

            bool retval = WriteByte(SOH);
            if (!retval)
            {
                return false;
            }

            retval = ReadByte(ref buf[0]);
            if (!retval)
            {
                return false;
            }

            retval = ReadByte(ref buf[1]);
            if (!retval)
            {
                return false;
            }

            // Both bytes are read before either is checked, so a wrong SOH echo still waits for
            // the second byte.
            if ((buf[0] != SOH) || (buf[1] != 0x55))
            {
                return false;
            }

            retval = WriteByte(ACK);
            if (!retval)
            {
                return false;
            }

            retval = ReadByte(ref buf[0]);
            if (!retval || (buf[0] != ACK))
            {
                return false;
            }

            retval = WriteByte(ACK);
            if (!retval)
            {
                return false;
            }

            retval = ReadBuffer(ref buf);
            if (!retval)
            {
                return false;
            }

            ClearBuf(ref buf);
            retval = ReadBuffer(ref buf);
            if (!retval)
            {
                return false;
            }

            ClearBuf(ref buf);
            retval = ReadBuffer(ref buf, 8);
            if (!retval)
            {
                return false;
            }

            PCMUDebugTrace.Append("GetLockID End");
            return true;
        }

        /// <summary>
        /// Sends one byte and requires the lock to send the same byte back. The upload helpers
        /// build on this, so each byte of a payload is confirmed before the next goes out. A
        /// timeout or a different byte gives false and a trace line.
        /// </summary>
        private bool SendByteWithEcho(byte TxByte)
        {
            byte RxByte = 0x00;

            bool retval = WriteByte(TxByte);
            if (!retval)
            {
                PCMUDebugTrace.Append("SendByteWithEcho WriteByte failed");
                return false;
            }

            retval = ReadByte(ref RxByte);
            if (!retval)
            {
                PCMUDebugTrace.Append("SendByteWithEcho ReadByte failed");
                return false;
            }

            if (RxByte != TxByte)
            {
                PCMUDebugTrace.Append("SendByteWithEcho Wrong Echo received");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a 16-bit value high byte first, each byte echo-checked: 0x1234 goes out as 0x12
        /// then 0x34. Val / 256 is at most 255, so Convert.ToByte cannot overflow.
        /// </summary>
        private bool SendWordWithEcho(UInt16 Val)
        {
            byte[] buf = new byte[2];
            buf[0] = Convert.ToByte(Val / PACKETSIZE);
            buf[1] = Convert.ToByte(Val % PACKETSIZE);

            if (!SendByteWithEcho(buf[0]))
            {
                PCMUDebugTrace.Append("SendWordWithEcho fail A");
                return false;
            }

            if (!SendByteWithEcho(buf[1]))
            {
                PCMUDebugTrace.Append("SendWordWithEcho fail B");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Echo-checked send of a whole array in index order; an empty array sends nothing and
        /// returns true. Unlike SendByteWithEcho, it writes no trace line on failure.
        /// </summary>
        private bool SendBufferWithEcho(byte[] buf)
        {
            int idx = 0;
            byte Rxbyte = 0x00;
            bool retval = false;

            for (; idx < buf.Length; idx++)
            {
                if (!WriteByte(buf[idx]))
                {
                    return false;
                }

                retval = ReadByte(ref Rxbyte);
                if (!retval || (Rxbyte != buf[idx]))
                {
                    return false;
                }
            }

            return true;
        }

        //--G3-950
        public bool SendLockConfiguration(LockConfigInfo950 LockConfig)
        {
            // Uploads the configuration in the same field order and sizes that
            // GetLockConfigurationAndUsers reads after DL_LOCKDATA, with every byte echo-checked.
            // It first runs GetLockID, then the UL_LOCKID command. Users are not part of this
            // upload and go through SendLockUsers. A failure stops the upload with false, after
            // whatever bytes the lock has already accepted.
            try
            {
                PCMUDebugTrace.Append("SendLockConfiguration Start");

                bool retval = GetLockID();
                if (!retval)
                {
                    return false;
                }

                retval = SendCommandLCB(G3_950_UL_LOCKID);
                if (!retval)
                {
                    return false;
                }

                // fcode goes out big-endian by shifting and truncating to a byte: 0x0A0B0C0D sends
                // 0x0A, 0x0B, 0x0C, 0x0D.
                if (!SendByteWithEcho((byte)(LockConfig.fcode >> 24)))
                {
                    return false;
                }

                if (!SendByteWithEcho((byte)(LockConfig.fcode >> 16)))
                {
                    return false;
                }

                if (!SendByteWithEcho((byte)(LockConfig.fcode >> 8)))
                {
                    return false;
                }

                if (!SendByteWithEcho((byte)LockConfig.fcode))
                {
                    return false;
                }

                PCMUDebugTrace.Append("Write data format start");
                // The number of bytes sent for data_format and lockid is each array's length.
                if (!SendBufferWithEcho(LockConfig.data_format))
                {
                    return false;
                }
                PCMUDebugTrace.Append("Write data format end");

                if (!SendBufferWithEcho(LockConfig.lockid))
                {
                    return false;
                }

                PCMUDebugTrace.Append("Write master levels");
                if (!SendWordWithEcho(LockConfig.masterlevel[0]))
                {
                    return false;
                }

                if (!SendWordWithEcho(LockConfig.masterlevel[1]))
                {
                    return false;
                }

                if (!SendWordWithEcho(LockConfig.masterlevel[2]))
                {
                    return false;
                }

                if (!SendWordWithEcho(LockConfig.masterlevel[3]))
                {
                    return false;
                }

                if (!SendWordWithEcho(LockConfig.masterlevel[4]))
                {
                    return false;
                }

                PCMUDebugTrace.Append("Write passage begin");
                if (!SendWordWithEcho(LockConfig.psg_begin))
                {
                    return false;
                }
                PCMUDebugTrace.Append("Write passage end");

                if (!SendWordWithEcho(LockConfig.psg_end))
                {
                    return false;
                }
                PCMUDebugTrace.Append("Write passageV");

                if (!SendByteWithEcho(LockConfig.passage_v))
                {
                    return false;
                }
                PCMUDebugTrace.Append("Write passage");

                if (!SendByteWithEcho(LockConfig.passage))
                {
                    return false;
                }

                PCMUDebugTrace.Append("Write lock type");
                if (!SendByteWithEcho(LockConfig.locktype))
                {
                    return false;
                }
                PCMUDebugTrace.Append("Write Tamper Shutdown time");

                if (!SendByteWithEcho(LockConfig.time_usid))
                {
                    return false;
                }

                PCMUDebugTrace.Append("Write Holidays");
                // holiday configuration
                for (int i = 0; i < G3_950_MAX_HOLIDAYS; i++)
                {
                    if (!SendWordWithEcho(LockConfig.Holiday.hol_date[i]))
                    {
                        return false;
                    }
                }

                PCMUDebugTrace.Append("Write vacations");
                // vacation configuration
                for (int i = 0; i < G3_950_MAX_VACATION; i++)
                {
                    if (!SendWordWithEcho(LockConfig.Vacation.vac_begin[i]))
                    {
                        return false;
                    }

                    if (!SendWordWithEcho(LockConfig.Vacation.vac_end[i]))
                    {
                        return false;
                    }
                }

                PCMUDebugTrace.Append("Write timezones");

                // timezone configuration
                for (int i = 0; i < G3_950_MAX_TIMEZONE; i++)
                {
                    // One trace line per timezone, numbered 1 to 64, so a stalled upload shows
                    // which record it stopped in.
                    PCMUDebugTrace.Append("Timezone Line " + (i + 1).ToString());
                    if (!SendWordWithEcho(LockConfig.Timezone.start[i]))
                    {
                        return false;
                    }

                    if (!SendWordWithEcho(LockConfig.Timezone.end[i]))
                    {
                        return false;
                    }

                    if (!SendByteWithEcho(LockConfig.Timezone.vacation[i]))
                    {
                        return false;
                    }

                    if (!SendByteWithEcho(LockConfig.Timezone.week_holi[i]))
                    {
                        return false;
                    }
                }
                PCMUDebugTrace.Append("SendLockConfiguration End");
                return true;

            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendLockConfiguration failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool SendLockUsers(LockConfigInfo950 LockConfig)
        {
            // Uploads the user table after UL_USERS. The lock answers with a type byte: 1 allows
            // 1000 users, any other value 75. Over the limit, 0x00 is written, a message box is
            // shown and false is returned; for example, 80 users on a type-0 lock are refused.
            // Otherwise 0x01 is sent with echo, then the count word, then 7 bytes per user: a
            // 4-byte id, a 2-byte sequence number and a flag byte.
            try
            {
                PCMUDebugTrace.Append("Sending Users");

                if (!SendCommandLCB(G3_950_UL_USERS)) return false;

                byte lockType = 0;

                if (!ReadByte(ref lockType)) return false;
                int iMaxUsers = 0;
                if (lockType == G3_950_TYPE_32k)
                {
                    iMaxUsers = G3_950_MAXUSERS_32k;
                }
                else
                {
                    iMaxUsers = G3_950_MAXUSERS_8k;
                }

                if (LockConfig.UserCount > iMaxUsers)
                {
                    // Written without an echo check; nothing is read back after declining.
                    this.WriteByte(0x00);
                    EVVETIA.TalveVel.ACSNetEPlexMessageBox msgBox = new EVVETIA.TalveVel.ACSNetEPlexMessageBox();
                    if (lockType == G3_950_TYPE_8k)
                    {
                        msgBox.Show("Too many users for this 8K lock type");
                    }
                    else if (lockType == G3_950_TYPE_32k)
                    {
                        msgBox.Show("Too many users for this 32K lock type");
                    }
                    else
                    {
                        msgBox.Show("Too many users for this lock type");
                    }
                    return false;
                }

                if (!SendByteWithEcho(0x01)) return false;
                PCMUDebugTrace.Append("Sending user count start");

                if (!SendWordWithEcho(LockConfig.UserCount)) return false;
                PCMUDebugTrace.Append("Sending user count end");

                for (int i = 0; i < LockConfig.UserCount; i++)
                {
                    PCMUDebugTrace.Append("Sending User ID");

                    if (!Send4ByteWordWithEcho(LockConfig.UserData.user_id[i])) return false;
                    PCMUDebugTrace.Append("Sending Sequence No");

                    if (!SendWordWithEcho(LockConfig.UserData.seq_no[i])) return false;
                    PCMUDebugTrace.Append("Sending User Flags");

                    if (!SendByteWithEcho(LockConfig.UserData.usr_info[i])) return false;

                    PCMUDebugTrace.Append("Finished this user");
                }
                return true;

            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendLockConfiguration failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool SendLockTime()
        {
            // Sends the PC clock as a minute count from the base, always in standard time,
            // followed by a mode byte that tells whether daylight saving is in effect. Example:
            // with a one-hour daylight delta, 14:30 local time is sent as the count for 13:30 plus
            // mode ADVANCED.
            try
            {
                DateTime dBase = new DateTime(1990, 1, 1, 0, 0, 0, 0);
                DateTime dNow = DateTime.Now;
                // TimeZone.CurrentTimeZone is the machine's local zone; it supplies both the
                // daylight test and the delta for the current year.
                TimeZone localZone = TimeZone.CurrentTimeZone;
                DateTime dNowStnd = dNow;
                byte iTimeMode = G3_950_STANDARD_TIME;

                if (localZone.IsDaylightSavingTime(dNow))
                {
                    iTimeMode = G3_950_ADVANCED_TIME;
                    System.Globalization.DaylightTime localDST = localZone.GetDaylightChanges(dNow.Year);
                    dNowStnd = dNow.Subtract(localDST.Delta);
                }
                else
                {
                    iTimeMode = G3_950_STANDARD_TIME;
                }

                TimeSpan tsNow = dNowStnd - dBase;

                // Convert.ToUInt32 rounds fractional minutes to the nearest whole number, with
                // halves going to even. It throws on a negative span, which is caught as false.
                uint iMinutes = System.Convert.ToUInt32(tsNow.TotalMinutes);
                PCMUDebugTrace.Append("Sending Time");
                if (!SendCommandLCB(G3_950_UL_TIME)) return false;

                // Only the low 24 bits are sent, because each byte is taken modulo 256, so a count
                // above 0xFFFFFF loses its top bits.
                if (!Send3ByteWordWithEcho(iMinutes)) return false;

                if (!SendByteWithEcho(iTimeMode)) return false;

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendLockLogOff failed: " + e.Message);
                return false;
            }
        }

        //--G3-950
        public bool SendLockLogOff()
        {
            // Ends the session with the LOGOFF command, for which SendCommandLCB expects no
            // closing byte.
            try
            {
                bool retval = true;

                retval = SendCommandLCB(G3_950_LOGOFF);
                if (!retval)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol SendLockLogOff failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one raw byte and reads nothing back; the echo-checked senders call this and then
        /// read the reply themselves. A write timeout (0.5 s) or a closed port gives false.
        /// </summary>
        public bool WriteByte(byte Val)
        {
            try
            {
                byte[] TxBytes = new byte[1];
                TxBytes[0] = Val;
                _SP.Write(TxBytes, 0, 1);
                PCMUDebugTrace.Append("Send1: " + Val.ToString("X02"));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol WriteByte failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a 16-bit value high byte first in a single port call and reads nothing back.
        /// </summary>
        public bool WriteWord(UInt16 Val)
        {
            try
            {
                byte[] TxBytes = new byte[2];
                TxBytes[0] = (byte)((Val >> 8) & 0xFF);
                TxBytes[1] = (byte)(Val & 0xFF);

                _SP.Write(TxBytes, 0, 2);
                PCMUDebugTrace.Append(String.Format("Send2: {0:X02},{1:X02}", TxBytes[0], TxBytes[1]));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol WriteWord failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the low 24 bits of Val high byte first, each byte echo-checked: 100000 (0x0186A0)
        /// goes out as 0x01, 0x86, 0xA0.
        /// </summary>
        public bool Send3ByteWordWithEcho(UInt32 Val)
        {
            byte[] buf = new byte[3];
            buf[0] = Convert.ToByte(((Val / 65536) % PACKETSIZE));
            buf[1] = Convert.ToByte(((Val / PACKETSIZE) % PACKETSIZE));
            buf[2] = Convert.ToByte((Val % PACKETSIZE));
            if (!SendByteWithEcho(buf[0])) return false;

            if (!SendByteWithEcho(buf[1])) return false;

            if (!SendByteWithEcho(buf[2])) return false;

            return true;
        }

        /// <summary>
        /// Four echo-checked bytes, high first: 0x00012345 goes out as 0x00, 0x01, 0x23, 0x45. Val
        /// / 16777216 is at most 255 for any UInt32, so the top byte never needs the modulo.
        /// </summary>
        public bool Send4ByteWordWithEcho(UInt32 Val)
        {
            byte[] buf = new byte[4];
            buf[0] = Convert.ToByte(((Val / 16777216) % PACKETSIZE));
            buf[1] = Convert.ToByte(((Val / 65536) % PACKETSIZE));
            buf[2] = Convert.ToByte(((Val / PACKETSIZE) % PACKETSIZE));
            buf[3] = Convert.ToByte((Val % PACKETSIZE));

            if (!SendByteWithEcho(buf[0])) return false;

            if (!SendByteWithEcho(buf[1])) return false;

            if (!SendByteWithEcho(buf[2])) return false;

            if (!SendByteWithEcho(buf[3])) return false;

            return true;
        }

        /// <summary>
        /// Three-byte big-endian write with no echo read; the masks drop bits above 24.
        /// </summary>
        public bool WriteBigWord(UInt32 Val)
        {
            try
            {
                byte[] TxBytes = new byte[3];
                TxBytes[0] = (byte)((Val >> 16) & 0xFF);
                TxBytes[1] = (byte)((Val >> 8) & 0xFF);
                TxBytes[2] = (byte)(Val & 0xFF);

                _SP.Write(TxBytes, 0, 3);
                PCMUDebugTrace.Append(String.Format("Send3: {0:X02},{1:X02},{2:X02}", TxBytes[0], TxBytes[1], TxBytes[2]));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol WriteWord failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Four-byte big-endian write in one port call with no echo read.
        /// </summary>
        public bool WriteUInt32(UInt32 Val)
        {
            try
            {
                byte[] TxBytes = new byte[4];
                TxBytes[0] = (byte)((Val >> 24) & 0xFF);
                TxBytes[1] = (byte)((Val >> 16) & 0xFF);
                TxBytes[2] = (byte)((Val >> 8) & 0xFF);
                TxBytes[3] = (byte)(Val & 0xFF);

                _SP.Write(TxBytes, 0, 4);
                PCMUDebugTrace.Append(String.Format("Send4: {0:X02},{1:X02},{2:X02},{3:X02}", TxBytes[0], TxBytes[1], TxBytes[2], TxBytes[3]));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol WriteUInt32 failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the whole array in one call, then traces it as comma-separated hex. A null array
        /// throws inside the try and returns false.
        /// </summary>
        public bool WriteBuffer(byte[] Val)
        {
            try
            {
                _SP.Write(Val, 0, Val.Length);
                string txMessage = "SendN: ";
                for (int i = 0; i < Val.Length; i++)
                {
                    txMessage += Val[i].ToString("X02");
                    if ((i + 1) < Val.Length)
                    {
                        txMessage += ",";
                    }
                }
                PCMUDebugTrace.Append(txMessage);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol WriteBuffer failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Blocks up to the 10 s read timeout for one byte. A timeout adds only a trace line before
        /// returning false; other exceptions, such as a closed port, are logged as errors.
        /// </summary>
        public bool ReadByte(ref byte Val)
        {
            try
            {
                int i = _SP.ReadByte();
                Val = (byte)i;
                PCMUDebugTrace.Append("        Read: " + Val.ToString("X02"));
                return true;

            }
            catch (TimeoutException)
            {
                PCMUDebugTrace.Append("ReadByte caught TimeoutException");
                return false;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol ReadByte failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads two bytes, high first: 0x01,0x2C gives 300. Val is cleared before reading, so a
        /// failure leaves 0. Unlike ReadByte, a timeout here is logged as an error, and if only the
        /// first byte arrives it is consumed anyway.
        /// </summary>
        public bool ReadWord(ref UInt16 Val)
        {
            try
            {
                Val = 0;
                byte a = 0;
                byte b = 0;

                a = Convert.ToByte(_SP.ReadByte());
                b = Convert.ToByte(_SP.ReadByte());
                Val |= (UInt16)((a << 8) & 0xff00);
                Val |= (UInt16)(b & 0x00ff);
                PCMUDebugTrace.Append(String.Format("        Read2: {0:X02},{1:X02}", a, b));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol ReadWord failed: " + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Three bytes, high first: 0x00,0x05,0xA0 gives 1440. GetLockAudit reads its minute-count
        /// dates with this method. Val is cleared first, so a failed read leaves 0.
        /// </summary>
        public bool ReadBigWord(ref UInt32 Val)
        {
            try
            {
                Val = 0;
                byte a = 0;
                byte b = 0;
                byte c = 0;

                a = Convert.ToByte(_SP.ReadByte());
                b = Convert.ToByte(_SP.ReadByte());
                c = Convert.ToByte(_SP.ReadByte());
                Val |= (UInt32)((a << 16) & 0xff0000);
                Val |= (UInt32)((b << 8) & 0x00ff00);
                Val |= (UInt32)(c & 0x0000ff);
                PCMUDebugTrace.Append(String.Format("        Read3: {0:X02},{1:X02},{2:X02}", a, b, c));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol ReadWord failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Four bytes, high first: 0x00,0x01,0x86,0xA0 gives 100000. It clears Val and logs errors
        /// the same way ReadWord does.
        /// </summary>
        public bool ReadUInt32(ref UInt32 Val)
        {
            try
            {
                Val = 0;
                byte a = 0;
                byte b = 0;
                byte c = 0;
                byte d = 0;
                a = Convert.ToByte(_SP.ReadByte());
                b = Convert.ToByte(_SP.ReadByte());
                c = Convert.ToByte(_SP.ReadByte());
                d = Convert.ToByte(_SP.ReadByte());

                Val |= (UInt32)((a << 24) & 0xff000000);
                Val |= (UInt32)((b << 16) & 0x00ff0000);
                Val |= (UInt32)((c << 8) & 0x0000ff00);
                Val |= (UInt32)(d & 0x000000ff);
                PCMUDebugTrace.Append(String.Format("        Read4: {0:X02},{1:X02},{2:X02},{3:X02}", a, b, c, d));
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol ReadULong failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads exactly Val.Length bytes, so Val must already have the expected size; a null array
        /// throws here, outside any try.
        /// </summary>
        public bool ReadBuffer(ref byte[] Val)
        {
            return ReadBuffer(ref Val, Val.Length);
        }

        /// <summary>
        /// Fills the first len bytes of Val. SerialPort.Read may return fewer bytes than requested,
        /// so after a short read this waits 100 ms and tries once more for the rest; if it is still
        /// short, the result is false. Example: asking for 16 with 10 available reads 10, then asks
        /// for the remaining 6 at offset 10. A read timeout throws, which is logged and returns
        /// false.
        /// </summary>
        public bool ReadBuffer(ref byte[] Val, int len)
        {
            try
            {
                int iRead = _SP.Read(Val, 0, len);
                if (iRead < len)
                {
                    Thread.Sleep(100);
                    iRead += _SP.Read(Val, iRead, len - iRead);
                }
                if (iRead < len)
                {
                    return false;
                }
                string rxMessage = "        ReadN: ";
                for (int i = 0; i < len; i++)
                {
                    rxMessage += Val[i].ToString("X02");
                    if ((i + 1) < len)
                    {
                        rxMessage += ",";
                    }
                }
                PCMUDebugTrace.Append(rxMessage);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("C950CommunicationProtocol ReadBuffer failed: " + e.Message);
                return false;
            }
        }
    }
}
