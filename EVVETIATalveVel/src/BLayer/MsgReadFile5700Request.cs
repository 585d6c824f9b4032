using System;
using System.Collections.Generic;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Reads records of one of a 5700 lock's files, in the 5800 message framing
    /// (CommonRequestMsg_FIPS). Numbers in the message are low byte first; the records are the
    /// lock's file records as the *Record*_5700 classes parse them.
    /// Request payload (5): file (LockFiles_5700 value), first record 2, record count 2. In the
    /// circular audit file record 0 is the newest.
    /// Reply data from byte 4: file type (FileTypes value), flags (0x01 open, 0x02 circular buffer
    /// full, 0x04 write-protected), record size, first empty record 2, then the records, each
    /// record size bytes: [file][record number 2, high first][record data from byte 3].
    /// </summary>
    internal class MsgReadFile5700Request : CommonRequestMsg_FIPS
    {
        private const int FirstRecordIndex = 9;

        private LockFiles_5700 m_File;
        private int m_FirstRecord;
        private int m_RecordCount;

        public MsgReadFile5700Request(LockFiles_5700 File, int FirstRecord, int RecordCount)
        {
            m_File = File;
            m_FirstRecord = FirstRecord;
            m_RecordCount = RecordCount;
            Records = new List<byte[]>();
            m_MsgType = MessageTypes.CMD_READ_FILE;
            m_Buf = null;
            FillHeader();
        }

        /// <summary>
        /// The file's header as the lock reported it.
        /// </summary>
        public LockFileHdr_5700 Header { get; private set; }

        /// <summary>
        /// The records read, in the order the lock sent them.
        /// </summary>
        public List<byte[]> Records { get; private set; }

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            m_Buf[3] = (byte)m_File;
            m_Buf[4] = (byte)m_FirstRecord;
            m_Buf[5] = (byte)(m_FirstRecord >> 8);
            m_Buf[6] = (byte)m_RecordCount;
            m_Buf[7] = (byte)(m_RecordCount >> 8);
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            try
            {
                Header = new LockFileHdr_5700();
                Header.FileID = m_File;
                Header.FileType = (FileTypes)m_Buf[4];
                Header.FileOpen = (m_Buf[5] & 0x01) != 0;
                Header.CircBufferFull = (m_Buf[5] & 0x02) != 0;
                Header.WriteProtected = (m_Buf[5] & 0x04) != 0;
                Header.RecordSize = m_Buf[6];
                Header.FirstEmptyRecord = (ushort)(m_Buf[7] | (m_Buf[8] << 8));

                if (Header.RecordSize < 4)
                    EI.SetIfClear(GetMsgName() + ": invalid record size " + Header.RecordSize);

                for (int index = FirstRecordIndex; !EI.ErrorDetected && index + Header.RecordSize <= m_Buf.Length - 2; index += Header.RecordSize)
                {
                    byte[] record = new byte[Header.RecordSize];
                    Array.Copy(m_Buf, index, record, 0, Header.RecordSize);
                    Records.Add(record);
                }
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("Index out of range in " + GetMsgName());
            }
            catch (EPlexException ex)
            {
                EI.SetIfClear(GetMsgName() + ": " + ex.Message);
            }
        }

        protected override string GetMsgName()
        {
            return "Read File " + TalveVelConvert.ToString(m_File);
        }
    }
}
