/*
 * Turns the current door's schedule table into a set-schedule command buffer, and reads nothing
 * back from the reply. BuildSendMsg first checks that exactly one row is named Always, ignoring
 * case. It then writes a little-endian length, the message type, the row count, seven bytes per
 * row and two 0xFF end bytes. Along the way it refills the shared GlobalValues.ScheduleMap, which
 * maps each schedule id to its row position.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EVVETIA.TalveVel.BLayer
{
    internal class MsgSetSchedulesRequest : CommonRequestMsg_FIPS
    {
        private uint SelectedDoorID { get; set; }

        public MsgSetSchedulesRequest(uint CurDoorID)
        {
            SelectedDoorID = CurDoorID;
            m_MsgType = MessageTypes.CMD_SET_SCHEDULE;
            // m_Buf is assigned only when validation passes in BuildSendMsg, so a failed build
            // leaves it null.
            m_Buf = null;
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
        }

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            string sScheduleName = string.Empty;
            byte bDays = 0;

            if (GlobalValues.ScheduleMap == null)
                GlobalValues.ScheduleMap = new Dictionary<int, int>();
            // The map is cleared before validation, so it stays empty after a failed build. Add
            // below throws if the same ACCESSSCHEDULEID appears twice.
            GlobalValues.ScheduleMap.Clear();

            uint alwaysCnt = 0;
            foreach (DataRow DR in GlobalValues.CurrentDoorScheduleSet._Table.Rows)
            {
                sScheduleName = Convert.ToString(DR["SCHEDULENAME"]);
                if (0 == sScheduleName.ToUpper().CompareTo("ALWAYS"))
                    ++alwaysCnt;
            }

            // A table with no Always row, or with more than one, stops the build. Names are
            // upper-cased first, so "always" and "Always" both count.
            if (0 == alwaysCnt)
                EI.SetIfClear("No Always schedule in Schedule list", ErrorInfo.ErrorTypes.Unspecified);
            else if (alwaysCnt > 1)
                EI.SetIfClear("Multiple Always schedules found in Schedule list", ErrorInfo.ErrorTypes.Unspecified);

            if (EI.ErrorDetected == false)
            {
                // With 3 rows the size is 3*7+6 = 27 bytes: 4 header bytes, 21 row bytes and 2 end
                // bytes. Byte 3 is a plain cast, so only row counts up to 255 are carried exactly.
                m_MsgSize = (GlobalValues.CurrentDoorScheduleSet._Table.Rows.Count * 7) + 6;
                m_Buf = new byte[m_MsgSize];
                m_Buf[0] = Convert.ToByte(m_MsgSize % 256);
                m_Buf[1] = Convert.ToByte(m_MsgSize / 256);
                m_Buf[2] = Convert.ToByte(m_MsgType);
                m_Buf[3] = (byte)GlobalValues.CurrentDoorScheduleSet._Table.Rows.Count;
                for (int i = 0; i < GlobalValues.CurrentDoorScheduleSet._Table.Rows.Count; ++i)
                {
                    bDays = 0;
                    GlobalValues.ScheduleMap.Add(
                        Convert.ToInt32(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["ACCESSSCHEDULEID"]),
                        i);

                    byte bAccessOverrideModeId = 0;
                    sScheduleName =
                        Convert.ToString(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["SCHEDULENAME"]);
                    // An Always row sends day mask 128 and zero start and end times. Other rows
                    // set bits 0 to 6 for Sunday through Saturday, so Monday plus Friday gives
                    // 0x02|0x20 = 0x22.
                    if (0 == sScheduleName.ToUpper().CompareTo("ALWAYS"))
                        bDays = 128;
                    else
                    {
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["SUNDAY"]))
                            bDays |= 0x01;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["MONDAY"]))
                            bDays |= 0x02;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["TUESDAY"]))
                            bDays |= 0x04;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["WEDNESDAY"]))
                            bDays |= 0x08;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["THURSDAY"]))
                            bDays |= 0x10;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["FRIDAY"]))
                            bDays |= 0x20;
                        if (Convert.ToBoolean(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["SATURDAY"]))
                            bDays |= 0x40;
                    }
                    bAccessOverrideModeId =
                        Convert.ToByte(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["PASSAGEMODEID"]);


                    // Row i takes bytes 4+7i through 10+7i: day mask, credential type, passage
                    // mode, start minutes and end minutes. Each minute value is written low byte
                    // first.
                    m_Buf[4 + (i * 7)] = bDays;
                    byte bCredentialTypeID =
                        Convert.ToByte(GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["CREDENTIALTYPEID"]);
                    m_Buf[5 + (i * 7)] = bCredentialTypeID;
                    m_Buf[6 + (i * 7)] = bAccessOverrideModeId;


                    if (128 == bDays)
                    {
                        m_Buf[7 + (i * 7)] = 0;
                        m_Buf[8 + (i * 7)] = 0;
                    }
                    else
                    {
                        DateTime dt = Convert.ToDateTime(
                            GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["SCHEDULESTART"]);
                        // Only hour and minute are used, so 08:30 becomes 510 minutes, written as
                        // 254 then 1.
                        int iMinutes = dt.Hour * 60 + dt.Minute;
                        m_Buf[7 + (i * 7)] = Convert.ToByte(iMinutes % 256);
                        m_Buf[8 + (i * 7)] = Convert.ToByte(iMinutes / 256);
                    }

                    if (128 == bDays)
                    {
                        m_Buf[9 + (i * 7)] = 0;
                        m_Buf[10 + (i * 7)] = 0;
                    }
                    else
                    {
                        DateTime dt2 = Convert.ToDateTime(
                            GlobalValues.CurrentDoorScheduleSet._Table.Rows[i]["SCHEDULEEND"]);
                        // One minute is taken off the end time, so 17:00 is sent as 16:59, which
                        // is 1019 minutes written as 251 then 3. An end of 00:00 wraps to 23:59,
                        // which is 1439.
                        dt2 -= new TimeSpan(0, 1, 0);
                        int iMinutes = dt2.Hour * 60 + dt2.Minute;
                        m_Buf[9 + (i * 7)] = Convert.ToByte(iMinutes % 256);
                        m_Buf[10 + (i * 7)] = Convert.ToByte(iMinutes / 256);
                    }
                }

                // These two 0xFF bytes close the message after the last row.
                m_Buf[m_MsgSize - 2] = 0xFF;
                m_Buf[m_MsgSize - 1] = 0xFF;
            }
        }

        protected override string GetMsgName()
        {
            return "Set Schedules Request";
        }
    }
}
