/*
 * Parses the lock's audit reply into rows of a shared DoorAuditInfoSet_FIPS table.
 * MsgGetLockAuditRequest holds the parsing, and MsgGetLockAuditContinueRequest supplies the
 * message type and an empty body. Because the caller's set is passed in by reference and kept,
 * every parsed reply appends its rows to the same table. Reset lets one request object be sent
 * again for the next batch.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    abstract class MsgGetLockAuditRequest : CommonRequestMsg_FIPS
    {
        /// <summary>
        /// Table that receives the parsed rows; it is created on first parse if the caller supplied
        /// none.
        /// </summary>
        protected DoorAuditInfoSet_FIPS m_AuditEventSet;

        protected void Initialize()
        {
            // Drops any previous reply before FillHeader runs, so a reused request never parses
            // stale bytes.
            this.m_Buf = null;
            this.FillHeader();

        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            if (this.m_AuditEventSet == null)
            {
                this.m_AuditEventSet = new DoorAuditInfoSet_FIPS();
            }
            // go through the audit data and store it
            const int firstAuditRecordIndex = 5;
            // Records start after a 5-byte prefix and lie back to back. A record is 16 bytes with
            // a 4-byte UID payload, or 37 bytes with a 25-byte card-data payload.
            int index = firstAuditRecordIndex;
            // The final two bytes are never taken as the start of a record. The loop also ends as
            // soon as any step sets EI.
            while (index < (this.m_Buf.Length - 2) && !EI.ErrorDetected)
            {
                LockAuditEvent curEvent = new LockAuditEvent();

                if (!EI.ErrorDetected) { curEvent.CardType = TalveVelConvert.ToCardType(this.m_Buf[index], ref EI); }
                // The same byte yields both CardType and EventDataType, so index advances only
                // after the second read.
                if (!EI.ErrorDetected) { curEvent.EventDataType = TalveVelConvert.ToEventDataType(this.m_Buf[index++], ref EI); }
                // Get EventType
                if (!EI.ErrorDetected) { curEvent.LockAuditEventType = Convert.ToInt32(this.m_Buf[index++]); }
                // Get TimeStamp
                uint Time;
                if (!EI.ErrorDetected)
                {
                    // Little-endian seconds since 2000-01-01. For example, bytes 10 0E 00 00 give
                    // 3600, which is 01:00 on that day.
                    Time = Convert.ToUInt32(this.m_Buf[index++]);
                    Time |= (Convert.ToUInt32(this.m_Buf[index++] << 8));
                    Time |= (Convert.ToUInt32(this.m_Buf[index++] << 16));
                    Time |= (Convert.ToUInt32(this.m_Buf[index++] << 24));

                    // The epoch is built directly, independent of the current culture.
                    curEvent.EventTime = new DateTime(2000, 1, 1);
                    curEvent.EventTime = curEvent.EventTime.AddSeconds(Time);
                }
                // Get Sequence number.  First byte is LSB, forth is MSB
                if (!EI.ErrorDetected)
                {
                    // Little-endian, same as the timestamp. Bytes 01 02 00 00 give 1 + 2*0x100 =
                    // 513.
                    curEvent.SeqNo = Convert.ToUInt32(this.m_Buf[index++]);
                    curEvent.SeqNo += (Convert.ToUInt32(this.m_Buf[index++]) * 0x100);
                    curEvent.SeqNo += (Convert.ToUInt32(this.m_Buf[index++]) * 0x10000);
                    curEvent.SeqNo += (Convert.ToUInt32(this.m_Buf[index++]) * 0x1000000);
                }
                // Get CardNumber
                if (!EI.ErrorDetected)
                {
                    curEvent.CardNumber = Convert.ToUInt16(this.m_Buf[index++]);
                    curEvent.CardNumber += Convert.ToUInt16(Convert.ToUInt16(this.m_Buf[index++]) * 0x100);
                }
                // Setup the correct size for the curEvent.Data field
                if (!EI.ErrorDetected)
                {
                    // The payload length depends on the data type. An unknown type sets EI, which
                    // skips the remaining steps and ends the loop.
                    switch (curEvent.EventDataType)
                    {
                        case EventDataTypes.ACS_UID:
                            curEvent.Data = new byte[4];
                            break;
                        case EventDataTypes.CardData:
                            curEvent.Data = new byte[25];
                            break;
                        default:
                            EI.SetIfClear("Unknown EventDataType while parsing Audit Event", ErrorInfo.ErrorTypes.Unspecified);
                            break;
                    }
                }

                // Get the audit event data
                if (!EI.ErrorDetected)
                {
                    int i = 0;
                    while (i < curEvent.Data.Length)
                    {
                        curEvent.Data[i++] = this.m_Buf[index++];
                    }
                }

                // Save the data off to the Database - Convert it to a String first if its Card Data
                if (!EI.ErrorDetected)
                {

                    string DataString = string.Empty;
                    UInt32 UID = 0;

                    if (curEvent.EventDataType == EventDataTypes.CardData)
                    {
                        DataString = TalveVelConvert.ToString(curEvent.Data);
                    }
                    else if (curEvent.EventDataType == EventDataTypes.ACS_UID)
                    {
                        // Data[0] is the least significant byte. Data {01,02,03,04} gives UID
                        // 0x04030201.
                        for (int i = 3; i >= 0; i--)
                        {
                            UID *= 0x100;
                            UID += Convert.ToUInt32(curEvent.Data[i]);
                        }
                    }

                    // Save Data off to the Table
                    curEvent.PIN = 0;
                    // Card-data rows carry an empty UID of 0, and UID rows carry an empty
                    // DataString. PIN is always stored as 0.
                    this.m_AuditEventSet._Table.Add_TableRow(TalveVelConvert.ToInt(curEvent.CardType, ref EI),
                        (Int64)curEvent.SeqNo,
                        (int)curEvent.LockAuditEventType,
                        1,
                        curEvent.EventTime,
                        curEvent.PIN,
                        DataString,
                        (Int64)UID,
                        Convert.ToInt32(curEvent.LockAuditEventType),
                        curEvent.CardNumber,
                        0,
                        curEvent.RawAuditData);
                }


            }
        }
    }

    class MsgGetLockAuditContinueRequest : MsgGetLockAuditRequest
    {
        #region Public Methods

        public MsgGetLockAuditContinueRequest(ref DoorAuditInfoSet_FIPS AuditEventSet
            )
        {
            // The caller's set is kept, not copied, so rows from each continue reply accumulate in
            // it.
            this.m_AuditEventSet = AuditEventSet;
            // The type is assigned before Initialize, so it is already in place when FillHeader
            // runs.
            this.m_MsgType = MessageTypes.CMD_GET_AUDITS_CONT;
            this.Initialize();
        }

        /// <summary>
        /// Adds no body, so the request consists only of what Initialize and the base class
        /// prepare.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {

        }//end BuildSendMsg

        /// <summary>
        /// Clears the previous reply for another round trip while keeping the audit set and its
        /// rows.
        /// </summary>
        public void Reset()
        {
            this.Initialize();
        }
        #endregion

        protected override string GetMsgName()
        {
            return ("Get Lock Audit Continue Request");
        }
    }
}
