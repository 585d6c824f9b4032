/*
 * Builds the binary set-users command for a door terminal from rows of a DoorUserListSet table,
 * packing at most 30 users per message. The constructor stores the table, door ID and PIN length
 * and calls FillHeader. SetStartingUserIndex picks the first table row. BuildSendMsg then lays out
 * a 6-byte header, a fixed 59-byte record per user and a two-byte 0xFF trailer in m_Buf. Problems
 * are reported through the ErrorInfo argument instead of being thrown: the first one recorded
 * stops further users, and format or overflow exceptions are caught and recorded the same way.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace EVVETIA.TalveVel.BLayer
{
    class MsgSetUsersRequest : CommonRequestMsg_FIPS
    {
        /// <summary>
        /// Highest accepted user type ID; larger types are rejected, and only this type gets all
        /// eight PIN digits regardless of m_PINLength.
        /// </summary>
        const int UserTypeIDMASTER = 5;

        /// <summary>
        /// Zero-based table row of the first user in this message, also sent in header bytes 3 and
        /// 4 low byte first.
        /// </summary>
        int m_StartingUserIndex;
        uint SelectedDoorID;
        /// <summary>
        /// Number of PIN digits sent for non-master users; later PIN positions are padded with
        /// 0xFF.
        /// </summary>
        int m_PINLength;
        DoorUserListSet m_dooruser;

        public void SetStartingUserIndex(int i)
        {
            m_StartingUserIndex = i;
        }
        /// <summary>
        /// Returns the starting row set by SetStartingUserIndex; it changes nothing.
        /// </summary>
        public int SetUserIndex()
        {
            return m_StartingUserIndex;
        }

        public MsgSetUsersRequest(uint CurDoorID, int PINLength, ref DoorUserListSet dooruser)
        {
            m_dooruser = dooruser;
            m_MsgType = MessageTypes.CMD_SET_USERS;
            // m_Buf stays null until BuildSendMsg allocates it.
            m_Buf = null;
            FillHeader();
            m_StartingUserIndex = 0;
            SelectedDoorID = CurDoorID;
            m_PINLength = PINLength;
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            //No data follows this message header
        }

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            int tzo;
            uint seconds;
            string s;
            int index, i, numbytes=0;
            string cardstr = string.Empty;
            int temp;
            byte[] pinarray = null;
            int pinindex;
            int curuserindex = m_StartingUserIndex;

            char[] delimiterS = new char[] { ';' };
            char[] delimiterC = new char[] { ',' };

            try
            {
                //Determine the number of users to send in this message

                index = m_dooruser._Table.Rows.Count - m_StartingUserIndex;
                // Caps the batch at 30 users. The size is 6 header bytes plus 2 trailer bytes plus
                // 59 bytes per user, so 30 users give 8 + 30*59 = 1778 and 3 users give 185. Rows
                // past the cap need another message with a later starting index.
                if (index > 30)
                {
                    numbytes = 1778;
                    i = 30;
                }
                else
                {
                    i = index;
                    numbytes = 8 + (i * 59);
                }

                //Now fill the message
                m_Buf = new byte[numbytes];
                // Length and starting index are stored low byte first, so 1778 becomes 0xF2, 0x06.
                // A starting index of 65536 or more makes Convert.ToByte throw OverflowException,
                // which is caught below.
                m_Buf[0] = Convert.ToByte(numbytes % 256);
                m_Buf[1] = Convert.ToByte(numbytes / 256);
                m_Buf[2] = Convert.ToByte(MessageTypes.CMD_SET_USERS);
                m_Buf[3] = Convert.ToByte(m_StartingUserIndex % 256);
                m_Buf[4] = Convert.ToByte(m_StartingUserIndex / 256);
                // The user count fits one byte because of the 30-user cap.
                m_Buf[5] = Convert.ToByte(i);
                index = 6;

                // The loop also stops as soon as any error is recorded, leaving the rest of the
                // buffer zero.
                for (curuserindex = m_StartingUserIndex; curuserindex < m_StartingUserIndex + i && !EI.ErrorDetected; curuserindex++)
                {
                    //User Type & flags
                    m_Buf[index] = 0;
                    // The low bits of the first record byte carry the user type, 0 to 5; option
                    // flags 0x08 to 0x40 are OR-ed in below.
                    if (m_dooruser._Table[curuserindex].USERTYPEID >= 0 && m_dooruser._Table[curuserindex].USERTYPEID <= UserTypeIDMASTER)
                    {
                        m_Buf[index] |= Convert.ToByte(m_dooruser._Table[curuserindex].USERTYPEID);
                    }
                    else
                    {
                        EI.SetIfClear("Unknown UserType in SetUsersRequest msg", ErrorInfo.ErrorTypes.Unspecified);
                    }

                    if (!EI.ErrorDetected)
                    {
                        if (m_dooruser._Table[curuserindex].OVERRIDEPRIVACY > 0)
                        {
                            m_Buf[index] |= 0x08;
                        }
                        if (m_dooruser._Table[curuserindex].OVERRIDEHOLYDAY > 0)
                        {
                            m_Buf[index] |= 0x10;
                        }
                        if (m_dooruser._Table[curuserindex].FIRSTAUTHORIZED > 0)
                        {
                            m_Buf[index] |= 0x20;
                        }
                        if (m_dooruser._Table[curuserindex].PINONLY)
                        {
                            m_Buf[index] |= 0x40;
                        }
                        index++;

                        //Schedule assignments - there are 16 of these 1-bit flags spread over two bytes;
                        s = m_dooruser._Table[curuserindex].SCHEDULELIST;
                        // Both schedule bytes are cleared before the 16 slot bits are set. Slot n
                        // goes to bit n%8 of the first byte for n below 8, and of the second byte
                        // otherwise.
                        m_Buf[index] = m_Buf[index + 1] = 0;
                        // With no schedules, user types other than 0 keep both bytes at zero.
                        if (s == string.Empty)
                        {
                            //No schedules assigned - allow user type 0 full access;
                            if (m_dooruser._Table[curuserindex].USERTYPEID == 0)
                            {
                                m_Buf[index] = 0xFF;
                                m_Buf[index + 1] = 0xFF;
                            }
                        }
                        else
                        {
                            // User schedules similar to the door schedule datagrid - 
                            // a list of schednumber, dayocc value pairs
                            var userschedules = s.Split(delimiterS);

                            foreach (var mapping in userschedules)
                            {
                                // separate out the mapping and look for this mapping in the days 
                                // table for the selected door
                                var schedaydaysplit = mapping.Split(delimiterC);

                                // Only the schedule number before the comma is used; the day part
                                // of each pair is not read here. A non-numeric number throws
                                // FormatException, which is caught below.
                                string schedIndStr = schedaydaysplit[0];// index in door schedule;

                                int schedInd = Convert.ToInt32(schedIndStr);
                                int slotInd = 0;
                                // ScheduleMap turns the schedule number into a slot from 0 to 15.
                                // A number that is not found records an error and leaves the
                                // mapping loop.
                                if (!GlobalValues.ScheduleMap.TryGetValue(schedInd, out slotInd))
                                {
                                    // the assigned user schedule isn't found in the door schedule list
                                    EI.SetIfClear("Assigned User schedule not found in Door Schedule List", ErrorInfo.ErrorTypes.Unspecified);
                                    break;
                                }
                                else
                                {
                                    // found the schedule being set for this swipe, now set the bit
                                    // accordingly in the message byte
                                    switch (slotInd)
                                    {
                                        // Example: slot 9 sets 0x02 in the second byte; slot 3
                                        // sets 0x08 in the first.
                                        case 0:
                                            m_Buf[index] |= 0x01;
                                            break;
                                        case 1:
                                            m_Buf[index] |= 0x02;
                                            break;
                                        case 2:
                                            m_Buf[index] |= 0x04;
                                            break;
                                        case 3:
                                            m_Buf[index] |= 0x08;
                                            break;
                                        case 4:
                                            m_Buf[index] |= 0x10;
                                            break;
                                        case 5:
                                            m_Buf[index] |= 0x20;
                                            break;
                                        case 6:
                                            m_Buf[index] |= 0x40;
                                            break;
                                        case 7:
                                            m_Buf[index] |= 0x80;
                                            break;
                                        case 8:
                                            m_Buf[index + 1] |= 0x01;
                                            break;
                                        case 9:
                                            m_Buf[index + 1] |= 0x02;
                                            break;
                                        case 10:
                                            m_Buf[index + 1] |= 0x04;
                                            break;
                                        case 11:
                                            m_Buf[index + 1] |= 0x08;
                                            break;
                                        case 12:
                                            m_Buf[index + 1] |= 0x10;
                                            break;
                                        case 13:
                                            m_Buf[index + 1] |= 0x20;
                                            break;
                                        case 14:
                                            m_Buf[index + 1] |= 0x40;
                                            break;
                                        case 15:
                                            m_Buf[index + 1] |= 0x80;
                                            break;
                                        // An out-of-range slot records an error but does not leave
                                        // the foreach, unlike a missing schedule.
                                        default:
                                            EI.SetIfClear("Invalid Schedule Assignment in User Msg", ErrorInfo.ErrorTypes.Unspecified);
                                            break;
                                    }
                                }
                            }

                        }

                    }

                    // Steps past the two schedule bytes even after an error, so index stays
                    // aligned with the record layout.
                    index += 2;

                    if (!EI.ErrorDetected)
                    {
                        //Allow a Card count 0 .. 65535;
                        if (m_dooruser._Table[curuserindex].CARDCOUNT >= 0 && m_dooruser._Table[curuserindex].CARDCOUNT <= 65535)
                        {
                            // Counts are written as two bytes, low byte first: 300 becomes 0x2C,
                            // 0x01.
                            m_Buf[index++] = Convert.ToByte(m_dooruser._Table[curuserindex].CARDCOUNT % 256);
                            m_Buf[index++] = Convert.ToByte(m_dooruser._Table[curuserindex].CARDCOUNT / 256);
                        }
                        else
                        {
                            s = string.Format("Invalid CardCount for user ID {0:d}", m_dooruser._Table[curuserindex].USERID);
                            EI.SetIfClear(s, ErrorInfo.ErrorTypes.Unspecified);
                        }
                    }
                    if (!EI.ErrorDetected)
                    {
                        //Allowable Temp Card count bet 0..65535;
                        if (m_dooruser._Table[curuserindex].TEMPCARDCOUNT >= 0 && m_dooruser._Table[curuserindex].TEMPCARDCOUNT <= 65535)
                        {
                            m_Buf[index++] = Convert.ToByte(m_dooruser._Table[curuserindex].TEMPCARDCOUNT % 256);
                            m_Buf[index++] = Convert.ToByte(m_dooruser._Table[curuserindex].TEMPCARDCOUNT / 256);
                        }
                        else
                        {
                            s = string.Format("Invalid Temporary CardCount for user ID {0:d}", m_dooruser._Table[curuserindex].USERID);
                            EI.SetIfClear(s, ErrorInfo.ErrorTypes.Unspecified);
                        }
                    }

                    if (!EI.ErrorDetected)
                    {
                        //Valid from date;
                        seconds = TalveVelConvert.ToSecondsSinceY2K(m_dooruser._Table[curuserindex].VALIDFROM);
                        // Each date is the value from ToSecondsSinceY2K written as four bytes,
                        // lowest first, by repeated % 256 and / 256.
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);

                        //Valid until date;
                        seconds = TalveVelConvert.ToSecondsSinceY2K(m_dooruser._Table[curuserindex].VALIDTO);
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);

                        //Temp Card Expiry;
                        seconds = TalveVelConvert.ToSecondsSinceY2K(m_dooruser._Table[curuserindex].TEMPCARDEXPIRY);
                        if (seconds < 0)
                        {
                            seconds = 0;
                        }
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);
                        seconds /= 256;
                        m_Buf[index++] = Convert.ToByte(seconds % 256);

                        //Service User day expiry;
                        if (m_dooruser._Table[curuserindex].USERTYPEID == 3)
                        {
                            // Only user type 3 sends a service expiry value. It must fit one byte,
                            // or Convert.ToByte throws OverflowException.
                            tzo = Convert.ToInt16(m_dooruser._Table[curuserindex].SERVICEUSEREXPIRY);
                        }
                        else
                        {
                            tzo = 0;
                        }
                        m_Buf[index++] = Convert.ToByte(tzo);

                        //User PIN BCD Digits;

                        if (m_dooruser._Table[curuserindex].USERPIN.Trim().ToUpper() == "XXX" ||
                            m_dooruser._Table[curuserindex].USERPIN == string.Empty)
                        {
                            // PIN marked as XXX is a bioexempt user - send 8 FFs, or if PIN is empty
                            for (tzo = 0; tzo < 8; tzo++)
                            {
                                m_Buf[index++] = 0xFF;
                            }
                        }
                        else
                        {
                            // The PIN is parsed as an integer and its digits are taken from the
                            // right, so leading positions with no digit come out as '0'.
                            temp = Convert.ToInt32(m_dooruser._Table[curuserindex].USERPIN);
                            pinarray = new byte[8];
                            pinindex = 7;

                            // Positions are filled from 7 down to 0 as ASCII digit codes. PIN 1234
                            // with m_PINLength 4 for a non-master gives '1','2','3','4' and then
                            // four 0xFF. A master user with PIN 1234 gets
                            // '0','0','0','0','1','2','3','4'.
                            for (; pinindex >= 0; pinindex--)
                            {
                                // Pad beyond the end of the user's PIN with 0xFF for a non-master user. Master user gets full 8 digits in the pin.
                                if ((pinindex + 1 > m_PINLength) && (m_dooruser._Table[curuserindex].USERTYPEID != UserTypeIDMASTER))
                                {
                                    pinarray[pinindex] = 0xFF;
                                }
                                else
                                {
                                    // The format yields the digit followed by a space; only the
                                    // first character is kept.
                                    s = string.Format("{0:d01} ", temp % 10);
                                    pinarray[pinindex] = Convert.ToByte(s[0]);
                                    temp /= 10;
                                }
                            }
                            //Place the BCD Pin in the Msg;
                            for (pinindex = 0; pinindex < 8; pinindex++)
                            {
                                m_Buf[index++] = pinarray[pinindex];
                            }
                        }

                        //Card Type ID - 0 for no card, or not enrolled
                        m_Buf[index++] = Convert.ToByte(m_dooruser._Table[curuserindex].CARDTYPEID);

                        // Card data must be exactly 50 hex characters, which pack into the
                        // record's 25 card bytes.
                        cardstr = m_dooruser._Table[curuserindex].CardData;
                        if (cardstr.Length != 50)
                            EI.SetIfClear("Invalid Card Data length (" + cardstr.Length.ToString() + ") in User Send Msg", ErrorInfo.ErrorTypes.Unspecified);
                    }
                    if (!EI.ErrorDetected)
                    {
                        //Convert the Card chars to BCD required by terminal;
                        //EPLEX Card Format;
                        int c = 0;

                        // Each pair of hex characters becomes one byte, with the first character
                        // in the high nibble, so "A3" gives 0xA3. A non-hex character throws
                        // FormatException.
                        while (c < cardstr.Length)
                        {
                            s = cardstr.Substring(c++, 1);
                            tzo = Convert.ToInt32(s, 16);
                            m_Buf[index] = Convert.ToByte(tzo);
                            m_Buf[index] <<= 4;
                            m_Buf[index] &= 0xF0;
                            s = cardstr.Substring(c++, 1);
                            tzo = Convert.ToInt32(s, 16);
                            m_Buf[index++] |= Convert.ToByte(tzo);
                        }
                        //place user ID in the buffer;
                        tzo = Convert.ToInt32(m_dooruser._Table[curuserindex].USERID);
                        m_Buf[index++] = Convert.ToByte(tzo % 256);
                        tzo /= 256;
                        m_Buf[index++] = Convert.ToByte(tzo % 256);
                        tzo /= 256;
                        m_Buf[index++] = Convert.ToByte(tzo % 256);
                        tzo /= 256;
                        m_Buf[index++] = Convert.ToByte(tzo % 256);

                        //FREE Byte , some reserved used;
                        m_Buf[index++] = 0;
                    }
                }
                // Two 0xFF bytes end the message. They are written at the current index even when
                // an error stopped the user loop early.
                m_Buf[index++] = 0xFF;
                m_Buf[index++] = 0xFF;
            }


            catch (FormatException)
            {
                // Conversion failures from any field end the build and are stored in EI rather
                // than propagated; m_Buf keeps whatever was written so far.
                EI.SetIfClear("Format Exception in User Msg", ErrorInfo.ErrorTypes.FormatException);
            }
            catch (OverflowException)
            {
                EI.SetIfClear("Overflow Exception in User Msg", ErrorInfo.ErrorTypes.OverflowException);
            }
        }

        protected override string GetMsgName()
        {
            return "Set Users Request";
        }
    }
}
