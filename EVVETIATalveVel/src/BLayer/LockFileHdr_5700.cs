/*
 * Describes the header of one 5700 lock file: its ID and type, open, write-protect and full-buffer
 * flags, record size, first empty record, version and a link to another file. Most properties
 * store what they are given. FileType and FileID are checked by turning the value into its string
 * form and parsing it back with TalveVelConvert. A value that comes back Unknown is refused with
 * EPlexException. FileName is built from FileID each time it is read.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    public class LockFileHdr_5700
    {
        private LockFiles_5700 m_FileID;
        private FileTypes m_FileType;
        private bool m_FileOpen;
        private bool m_CircBufferFull;
        private bool m_WriteProtected;
        private int m_RecordSize;
        private UInt16 m_FirstEmptyRecord;
        private Int32 m_Version;
        private UInt16 m_NextFile;

        public UInt16 NextFilePtr
        {
            get { return m_NextFile; }
            set { this.m_NextFile = value; }
        }

        public Int32 Version
        {
            get { return m_Version; }
            set { this.m_Version = value; }
        }

        public UInt16 FirstEmptyRecord
        {
            get { return m_FirstEmptyRecord; }
            set { this.m_FirstEmptyRecord = value; }
        }

        public int RecordSize
        {
            get { return m_RecordSize; }
            set { this.m_RecordSize = value; }
        }

        public bool WriteProtected
        {
            get { return m_WriteProtected; }
            set { this.m_WriteProtected = value; }
        }

        public bool CircBufferFull
        {
            get { return m_CircBufferFull; }
            set { this.m_CircBufferFull = value; }
        }

        public bool FileOpen
        {
            get { return m_FileOpen; }
            set { this.m_FileOpen = value; }
        }

        public FileTypes FileType
        {
            get { return m_FileType; }
            set {
                // If the round trip gives Unknown, the exception is thrown before the assignment,
                // so the earlier file type stays in place.
                if (TalveVelConvert.ToLockFileType_5700(TalveVelConvert.ToString(value)) == FileTypes.Unknown)
                {
                    throw new EPlexException("Invalid 5700 File Type");
                }
                this.m_FileType = value; 
                }
        }

        public LockFiles_5700 FileID
        {
            get { return m_FileID; }
            set { 
                    // This uses the same round-trip check as FileType, here against the
                    // LockFiles_5700 table, and a refused ID leaves m_FileID unchanged.
                    if (TalveVelConvert.ToLockFiles_5700(TalveVelConvert.ToString(value)) == LockFiles_5700.Unknown)
                    {
                        throw new EPlexException("Invalid 5700 File ID");
                    }
                this.m_FileID = value; 
                }
        }

        public string FileName
        {
            // Because it is computed on every read, it follows the current FileID. Before FileID
            // is set, it reflects the enum's default value.
            get { return TalveVelConvert.ToString(FileID); }
        }
    }
}
