using System;
using System.Data;

namespace EVVETIA.TalveVel.BLayer
{
	/// <summary>
	/// Minimum sized message: XX = (#HVs * 8 + 6)
	/// 
	/// byte 0-1:  XX							Number of Bytes
	/// byte 2:    CMD_SET_HOLIDAY				Msg ID for Set Holidays Request
	/// byte 3:    HolidayAndVacationCounts		Total Count of Holidays and Vacations
	///    For each included Holiday or Vacation:
	/// byte 4-7:  Start Time of Holidays and Vacations (secondssincey2k)
	/// byte 8-11: End Time of Holidays and Vacations (secondssincey2k)
	/// byte (XX - 2): 0xFF					1st Bookend Byte
	/// byte (XX - 1): 0xFF					2nd Bookend Byte
	/// </summary>
	internal class MsgSetHolidaysRequest : CommonRequestMsg_FIPS
	{
		public MsgSetHolidaysRequest()
		{
			m_MsgType = MessageTypes.CMD_SET_HOLIDAY;
			m_Buf = null;
			FillHeader();
		}

		protected override void ParseReceivedData(ref ErrorInfo EI)
		{
		} // ParseReceivedData

		protected override void BuildSendMsg(ref ErrorInfo EI)
		{
			int loopCounter = 0;
			try
			{
				if (GlobalValues.CurrentDoorHolVacSet._Table.Rows.Count == 0)
				{
					// An empty list still sends one period, so the size is 1 * 8 + 6 = 14.
					m_Buf = new byte[14];
					m_Buf[0] = 14;
					m_Buf[1] = 0;
					m_Buf[2] = Convert.ToByte(MessageTypes.CMD_SET_HOLIDAY);
					m_Buf[3] = 1;
					loopCounter = 4;
					for (; loopCounter <= 7; loopCounter++)
					{
						m_Buf[loopCounter] = 0;
					}

					// The placeholder period starts at 0 and ends at 1 second, since the end bytes
					// are little-endian.
					m_Buf[8] = 1;

					for (loopCounter = 9; loopCounter <= 11; loopCounter++)
					{
						m_Buf[loopCounter] = 0;
					}
				}
				else
				{

					// Each period takes 8 bytes and the frame adds 6, so two periods give 22
					// bytes; more than 255 rows makes the count byte's conversion throw an
					// OverflowException, which the catch below does not handle.
					m_Buf = new byte[GlobalValues.CurrentDoorHolVacSet._Table.Rows.Count * 8 + 6];
					// The length goes out little-endian, low byte first: 22 becomes 22, 0.
					m_Buf[0] = Convert.ToByte(m_Buf.Length % 256);
					m_Buf[1] = Convert.ToByte(m_Buf.Length / 256);
					m_Buf[2] = Convert.ToByte(MessageTypes.CMD_SET_HOLIDAY);
					m_Buf[3] = Convert.ToByte(GlobalValues.CurrentDoorHolVacSet._Table.Rows.Count);
					// Starts one below the first period byte, because the writes use offsets +1 to
					// +8, placing the first period at bytes 4 to 11.
					loopCounter = 3;
					uint unixTime;

					DateTime temp;

					foreach (DataRow currRow in GlobalValues.CurrentDoorHolVacSet._Table.Rows)
					{
						temp = Convert.ToDateTime(currRow["STARTDATE"]);
						System.TimeZone zone = System.TimeZone.CurrentTimeZone;
						System.Globalization.DaylightTime dst = zone.GetDaylightChanges(temp.Year);
						unixTime = TalveVelConvert.ToSecondsSinceY2K(temp);
						// The seconds are written little-endian, lowest byte first.
						m_Buf[loopCounter + 1] = Convert.ToByte(unixTime % 256);
						m_Buf[loopCounter + 2] = Convert.ToByte((unixTime / 256) % 256);
						m_Buf[loopCounter + 3] = Convert.ToByte((unixTime / 65536) % 256);
						m_Buf[loopCounter + 4] = Convert.ToByte(unixTime / 16777216);

						temp = Convert.ToDateTime(currRow["ENDDATE"]);
						unixTime = TalveVelConvert.ToSecondsSinceY2K(temp);
						m_Buf[loopCounter + 5] = Convert.ToByte(unixTime % 256);
						m_Buf[loopCounter + 6] = Convert.ToByte((unixTime / 256) % 256);
						m_Buf[loopCounter + 7] = Convert.ToByte((unixTime / 65536) % 256);
						m_Buf[loopCounter + 8] = Convert.ToByte(unixTime / 16777216);

						loopCounter += 8;
					}
				}
				// These two bytes come after the last period, because periods end at index 3 + 8n
				// = length - 3.
				m_Buf[m_Buf.Length-2] = 255;
				m_Buf[m_Buf.Length-1] = 255;
			}
			catch (FormatException ex)
			{
				EI.SetIfClear("Format Exception in MsgSetHolidaysRequest.BuildSendMsg: " + ex.Message, ErrorInfo.ErrorTypes.FormatException);
				return;
			}
		} // BuildSendMsg

		protected override string GetMsgName()
		{
			return "Set Holidays Request";
		} // GetMsgName
	} // class MsgSetHolidaysRequest
} // namespace
