/*
 * Holds one card credential for a user: PIV and CAC certificate bytes and names, a DESFire serial,
 * validity dates, and HID proximity data kept both as facility and card numbers and as raw byte
 * buffers. Init gives every field a placeholder value. The static helpers move HID data between
 * four forms: "facility-card" text, integer facility and card numbers, a 26-bit word, and byte
 * buffers or hex strings. In the word, bit 0 and bit 25 are parity, bits 1-16 hold the card and
 * bits 17-24 the facility. The builders write that word low byte first into a 16-byte buffer, the
 * decoders take it back apart, and the string helpers turn buffers into hex text and back.
 */
using System;


namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region Card Class
    [Serializable()]
    public class CCardData : CBaseWorkingClass
    {
        private UInt32 m_uiUserID;
        private UInt32 m_uiCardTypeID;
        private UInt32 m_uiActive;
        private UInt32 m_uiCACIssuerID;
        private String m_sPIVSubjectName;
        private String m_sPIVIssuerName;
        private String m_sFASCNVal;
        private String m_sPIVSerialNumber;
        private DateTime m_dtPIVIssuanceDate;
        private DateTime m_dtPIVExpiryDate;
        private byte[] m_bytearrayPIVCertificate;
        private byte[] m_bytearrayCHUIDCertificate;
        private byte[] m_bytearrayCACCertificate;
        private UInt32 m_uiAssuranceLevelCapability;
        private Int32 m_iCardCount;
        private String m_sDESFireSerialNumber;
        private DateTime m_dtValidFrom;
        private DateTime m_dtValidTo;
        private UInt64 m_uiHIDFacilityID;
        private UInt64 m_uiHIDCardID;
        /// <summary>
        /// HasRawData reads this array and the smart card array below. Init points both at the same
        /// one-byte zero array.
        /// </summary>
        private byte[] m_bytearrayHIDCardData;
        private byte[] m_bytearraySmartCardData;
        private DateTime m_dtCreationDate;
        private UInt32 m_uiAccessInfoID;
        private UInt32 m_uiUserGroupID;
        private int m_Sol950UserID;
        private int m_SolCardCount;

        public int SolCardCount
        {
            get { return m_SolCardCount; }
            set { m_SolCardCount = value; }
        }

        public int Sol950UserID
        {
            get { return m_Sol950UserID; }
            set { m_Sol950UserID = value; }
        }

        public UInt32 uiUserID
        {
            get { return m_uiUserID; }
            set { m_uiUserID = value; }
        }
        public UInt32 uiCardTypeID
        {
            get { return m_uiCardTypeID; }
            set { m_uiCardTypeID = value; }
        }
        public UInt32 uiActive
        {
            get { return m_uiActive; }
            set { m_uiActive = value; }
        }
        public UInt32 uiCACIssuerID
        {
            get { return m_uiCACIssuerID; }
            set { m_uiCACIssuerID = value; }
        }
        public String sPIVSubjectName
        {
            get { return m_sPIVSubjectName; }
            set { m_sPIVSubjectName = value; }
        }
        public String sPIVIssuerName
        {
            get { return m_sPIVIssuerName; }
            set { m_sPIVIssuerName = value; }
        }
        public String sFASCNVal
        {
            get { return m_sFASCNVal; }
            set { m_sFASCNVal = value; }
        }
        public String sPIVSerialNumber
        {
            get { return m_sPIVSerialNumber; }
            set { m_sPIVSerialNumber = value; }
        }
        public DateTime dtPIVIssuanceDate
        {
            get { return m_dtPIVIssuanceDate; }
            set { m_dtPIVIssuanceDate = value; }
        }
        public DateTime dtPIVExpiryDate
        {
            get { return m_dtPIVExpiryDate; }
            set { m_dtPIVExpiryDate = value; }
        }
        public byte[] bytearrayPIVCertificate
        {
            get { return m_bytearrayPIVCertificate; }
            set { m_bytearrayPIVCertificate = value; }
        }
        public byte[] bytearrayCHUIDCertificate
        {
            get { return m_bytearrayCHUIDCertificate; }
            set { m_bytearrayCHUIDCertificate = value; }
        }
        public byte[] bytearrayCACCertificate
        {
            get { return m_bytearrayCACCertificate; }
            set { m_bytearrayCACCertificate = value; }
        }
        public UInt32 uiAssuranceLevelCapability
        {
            get { return m_uiAssuranceLevelCapability; }
            set { m_uiAssuranceLevelCapability = value; }
        }
        public Int32 iCardCount
        {
            get { return m_iCardCount; }
            set { m_iCardCount = value; }
        }
        public String sDESFireSerialNumber
        {
            get { return m_sDESFireSerialNumber; }
            set { m_sDESFireSerialNumber = value; }
        }
        public DateTime dtValidFrom
        {
            get { return m_dtValidFrom; }
            set { m_dtValidFrom = value; }
        }
        public DateTime dtValidTo
        {
            get { return m_dtValidTo; }
            set { m_dtValidTo = value; }
        }
        public UInt64 uiHIDFacilityID
        {
            get { return m_uiHIDFacilityID; }
            set { m_uiHIDFacilityID = value; }
        }
        public UInt64 uiHIDCardID
        {
            get { return m_uiHIDCardID; }
            set { m_uiHIDCardID = value; }
        }
        public byte[] bytearraySmartCardData
        {
            get { return m_bytearraySmartCardData; }
            set { m_bytearraySmartCardData = value; }
        }
        public byte[] bytearrayHIDCardData
        {
            get { return m_bytearrayHIDCardData; }
            set { m_bytearrayHIDCardData = value; }
        }
        public DateTime dtCreationDate
        {
            get { return m_dtCreationDate; }
            set { m_dtCreationDate = value; }
        }

        public UInt32 uiAccessInfoID
        {
            get { return m_uiAccessInfoID; }
            set { m_uiAccessInfoID = value; }
        }
        public UInt32 uiUserGroupID
        {
            get { return m_uiUserGroupID; }
            set { m_uiUserGroupID = value; }
        }
        /// <summary>
        /// True once either HIDCardData or SmartCardData holds any nonzero byte. Each loop stops at
        /// the first one it finds, and the second loop does no work if the first already found one.
        /// Both arrays must be non-null. Init sets them to a one-byte zero array, so a freshly
        /// initialised card reports false.
        /// </summary>
        public Boolean HasRawData
        {
            get{
                int j = 0;
                bool Result = false;

                while (!Result && j < bytearrayHIDCardData.Length)
                {
                    if (bytearrayHIDCardData[j] != 0)
                    {
                        Result = true;
                    }
                    j++;
                }

                j = 0;
                while (!Result && j < bytearraySmartCardData.Length)
                {
                    if (bytearraySmartCardData[j] != 0)
                    {
                        Result = true;
                    }
                    j++;
                }
                return Result;
            }
        }
        
        public CCardData()
        {
        }
        

        public override bool Init()
        {
            // One array instance goes to all five byte fields, so they share storage until a field
            // is given a new array. Writing an element through one property shows up in all five.
            byte[] l_bytearray = new byte[]{0};
            m_uiUserID = 0;                   
            m_uiCardTypeID = 0;               
            m_uiActive = 0;                   
            m_uiCACIssuerID = 0;              
            m_sPIVSubjectName = String.Empty;
            m_sPIVIssuerName = String.Empty;
            m_sFASCNVal = String.Empty;
            m_sPIVSerialNumber = String.Empty;
            // Every DateTime field here starts at 1 January 2000 rather than DateTime.MinValue.
            m_dtPIVIssuanceDate = new DateTime(2000, 1, 1);
            m_dtPIVExpiryDate = new DateTime(2000, 1, 1);
            m_uiAssuranceLevelCapability = 0;
            m_iCardCount = 0;
            m_sDESFireSerialNumber = String.Empty;
            m_dtValidFrom = new DateTime(2000, 1, 1);
            m_dtValidTo = new DateTime(2000, 1, 1);
            m_uiHIDFacilityID = 0;
            m_uiHIDCardID = 0;
            m_dtCreationDate = new DateTime(2000, 1, 1);
            m_bytearrayPIVCertificate = l_bytearray;
            m_bytearrayCHUIDCertificate = l_bytearray;
            m_bytearrayCACCertificate = l_bytearray;
            m_bytearrayHIDCardData = l_bytearray;
            m_bytearraySmartCardData = l_bytearray;
            m_uiAccessInfoID = 0;
            m_uiUserGroupID = 0;

            // Sol950UserID and SolCardCount are not reset here and keep whatever values they held.
            return true;
        }
        

        /// <summary>
        /// Splits text such as "12-345" at its first '-' into facility 12 and card 345 and returns
        /// true. A facility above 255 returns false before the card is parsed, leaving CardID at 0.
        /// A card above 65535 returns false with both parsed values left in the out parameters.
        /// Non-digit text makes Convert.ToUInt32 throw FormatException.
        /// </summary>
        public static bool ParseWiegandFields(string strCardData, 
                                              out UInt32 FacID,
                                              out UInt32 CardID)
        {
            FacID = 0;
            CardID = 0;
            bool Result = false;

            int l_seperator_index = strCardData.IndexOf('-');
            string sFacID = strCardData.Substring(0, l_seperator_index);
            FacID = Convert.ToUInt32(sFacID);
            if(FacID > 255)
            {
                return Result;
            }

            // Takes everything after the first separator, so any further '-' reaches
            // Convert.ToUInt32 as part of the card text.
            string sCardID = strCardData.Substring(l_seperator_index + 1, strCardData.Length - (l_seperator_index + 1));
            CardID = Convert.ToUInt32(sCardID);
            if(CardID > 65535)
            {
                return Result;
            }

            Result = true;
            return Result;
        }

        /// <summary>
        /// Expects a fixed layout: three facility digits at positions 0-2, one ignored character at
        /// position 3, and five card digits at positions 4-8. For example, "012-34567" gives
        /// facility 12 and card 34567. Shorter text makes Substring throw
        /// ArgumentOutOfRangeException. The overload it calls takes the card first.
        /// </summary>
        public static bool ConvertFacilityAndCardIDToRawDataWithParity(
                                                                       string strFormattedCardData,
                                                                       ref byte[] HIDCardDataBufferWithParity)
        {
            string SFacility = strFormattedCardData.Substring(0, 3);
            UInt32 FacVal = Convert.ToUInt32(SFacility);

            string SCardData = strFormattedCardData.Substring(4, 5);
            UInt32 CardVal = Convert.ToUInt32(SCardData);

            return ConvertFacilityAndCardIDToRawDataWithParity(CardVal, FacVal, ref HIDCardDataBufferWithParity);
        }

        /// <summary>
        /// Builds the same 26-bit word as the numeric parity builder, but by counting bits in a
        /// 24-bit value with the facility in bits 16-23 and the card in bits 0-15. It returns true
        /// in every case that does not throw.
        /// </summary>
        public static bool ConvertFacCardIDToDBRawDataFormat(
                                                             uint uiCardIDVal,
                                                             uint uiFacilityIDVal,
                                                             ref byte[] HIDCardDataBufferWithParity)
        {
            bool IsDPUD = false;
            bool IsDPLD = false;
            uint base26bitNTDS37 = 0;


            // Example: facility 1 and card 1 give 0x010001.
            base26bitNTDS37 = uiFacilityIDVal;
            base26bitNTDS37 <<= 16;
            base26bitNTDS37 += uiCardIDVal;

            // These are the upper 12 bits: the facility plus the top four card bits. An odd count
            // of ones sets IsDPUD, which becomes the leading parity bit and makes this half even.
            // For 0x010001 the count is 1, so IsDPUD is true.
            uint temp = (base26bitNTDS37 & 0xFFF000);

            int i = 0;

            while (temp != 0)
            {
                if ((temp % 2) != 0)
                {
                    i++;
                }

                temp /= 2;
            }

            if ((i%2) != 0)
            {
                IsDPUD = true;
            }

            // These are the lower 12 card bits. An even count sets IsDPLD, the trailing parity
            // bit, which makes this half odd. For 0x010001 the count is 1, so IsDPLD stays false.
            temp = (base26bitNTDS37 & 0xFFF);

            i = 0;

            while (temp != 0)
            {
                if ((temp % 2) != 0)
                {
                    i++;
                }

                temp /= 2;
            }

            if ((i % 2) == 0)
            {
                IsDPLD = true;
            }

            // Assembles the word from the top down: parity, facility, card, then parity. For
            // facility 1 and card 1 this is ((1<<8 | 1)<<16 | 1)<<1 = 0x2020002, the same word the
            // numeric builder produces.
            uint EOC = 0;
            if (IsDPUD)
            {
                EOC = 1;
            }

            EOC <<= 8;
            EOC += uiFacilityIDVal;
            EOC <<= 16;
            EOC += uiCardIDVal;
            EOC <<= 1;

            if (IsDPLD)
            {
                EOC += 1;
            }

            // Bytes 0-3 receive EOC low byte first, so 0x2020002 gives 02 00 02 02. The loop below
            // zeroes bytes 4-15, which new byte[] has already zeroed.
            HIDCardDataBufferWithParity = new byte[16];
            HIDCardDataBufferWithParity[0] = Convert.ToByte(EOC % 256);
            HIDCardDataBufferWithParity[1] = Convert.ToByte((EOC / 256) % 256);
            HIDCardDataBufferWithParity[2] = Convert.ToByte((EOC / (256 * 256)) % 256);
            HIDCardDataBufferWithParity[3] = Convert.ToByte((EOC / (256 * 256 * 256)) % 256);


            for (int l_index = 4; l_index < HIDCardDataBufferWithParity.Length; l_index++)
            {
                HIDCardDataBufferWithParity[l_index] = 0;
            }
            return true;
        }

        /// <summary>
        /// Shifts the card left 1 bit and the facility left 17 bits, so bits 0 and 25 stay free for
        /// parity. Bits 0-12 and bits 13-25 are counted separately. Bit 0 is set when the low count
        /// is even, making that half odd. Bit 25 is set when the high count is odd, making that
        /// half even. The method returns true or throws: a caught exception is rethrown as a plain
        /// Exception with its message appended.
        /// </summary>
        public static bool ConvertFacilityAndCardIDToRawDataWithParity(
                                                                       uint uiCardIDVal, 
                                                                       uint uiFacilityIDVal, 
                                                                       ref byte[] HIDCardDataBufferWithParity)
        {
            bool Result = true;

            try 
	        {
                uint PreParityFacility = uiFacilityIDVal * 2 * 256 * 256;
                uint PreParityCard = uiCardIDVal * 2;

                uint rawWiegandData = 0;
                rawWiegandData = PreParityCard;
                rawWiegandData |= PreParityFacility;

                uint hVal = 0;
                uint fBit = rawWiegandData;

                //First parity bit should create an Odd count
                bool b0 = false;
                bool b25 = false;

                hVal = 0;
                // Counts ones in bits 0-12. fBit is shifted as it goes, so the next loop starts at
                // bit 13.
                for (uint l_index = 0; l_index < 13; l_index++)
                {
                    if ((fBit & 0x00000001) == 0x00000001)
                    {
                        hVal++;
                    }
                    fBit >>= 1;
                }

                if (hVal % 2 != 0)
                {
                    b0 = true;
                }

                // Counts bits 13-25; bit 25 is still clear here. For facility 1 and card 1 the
                // word is 0x20002. Its single low bit sets b0 and its single high bit sets b25, so
                // bit 0 stays clear, bit 25 is set, and the result is 0x2020002.
                hVal = 0;
                for (uint l_index = 0; l_index < 13; l_index++)
                {
                    if ((fBit & 0x00000001) == 0x00000001)
                    {
                        hVal++;
                    }
                    fBit >>= 1;
                }

                if (hVal % 2 != 0)
                {
                    b25 = true;
                }

                if (!b0)
                {
                    rawWiegandData |= 1;
                }

                if (b25)
                {
                    rawWiegandData |= 0x02000000;
                }


                // Replaces whatever array the caller passed with a new 16-byte one. Only bytes 0-3
                // are filled, low byte first; the rest stay zero.
                HIDCardDataBufferWithParity = new byte[16];
                HIDCardDataBufferWithParity[0] = (byte)(rawWiegandData & 0xFF);
                HIDCardDataBufferWithParity[1] = (byte)((rawWiegandData >>  8) & 0xFF);
                HIDCardDataBufferWithParity[2] = (byte)((rawWiegandData >> 16) & 0xFF);
                HIDCardDataBufferWithParity[3] = (byte)((rawWiegandData >> 24) & 0xFF);
	        }
	        catch (Exception e)
	        {
                Result = false;
                throw new Exception("CCardData -- Could not convert Facility and CardID to raw data." + e.Message);
	        }

            return Result;
        }




        /// <summary>
        /// Reverses the order of RawData's eight bytes and then takes the facility from bits 17 to
        /// 24 and the card from bits 1 to 16. Always returns true.
        /// </summary>
        public static bool ConvertDBRawDataToFacCardID(
                                                       UInt64 RawData,
                                                       out uint uiCardIDVal,
                                                       out uint uiFacilityIDVal)
        {
            uint FacilityID_NoParity = 0;
            uint CardID_NoParity = 0;

            // Reverses the eight bytes, so 0x0200020200000000 becomes 0x0000000002020002, which
            // decodes below to facility 1 and card 1.
            ulong WiegandData = 0;
            ulong tempDBOrderData = RawData;
            for (int i = 0; i < 8; i++)
            {
                WiegandData *= 256;
                WiegandData += tempDBOrderData % 256;
                tempDBOrderData /= 256;
            }

            ulong locVal;
            // Shifting left 39 and right 56 keeps only bits 17-24, the facility.
            locVal = WiegandData;
            locVal <<= 39;
            locVal >>= 56;

            FacilityID_NoParity = Convert.ToUInt32(locVal);


            locVal = WiegandData;
            locVal <<= 47;
            locVal >>= 48;
            CardID_NoParity = Convert.ToUInt32(locVal);

            uiCardIDVal = CardID_NoParity;
            uiFacilityIDVal = FacilityID_NoParity;
            return true;
        }

        /// <summary>
        /// Packs up to the first eight bytes with the first as most significant, then lets the
        /// UInt64 overload reverse them. A buffer laid out low byte first, like the builders' 02 00
        /// 02 02 00..., therefore decodes to facility 1 and card 1. A buffer shorter than eight
        /// bytes fills only the low bytes of RawData, and the reversal moves them to the top. An
        /// empty buffer yields zero for both values.
        /// </summary>
        public static bool ConvertDBRawDataToFacCardID(
                                                        byte[] RawDataBuf,
                                                        out uint uiCardIDVal,
                                                        out uint uiFacilityIDVal)
        {

            ulong RawData = 0;
            for (int i = 0; (i < 8 && i < RawDataBuf.Length); i++)
            {
                RawData *= 256;
                RawData += RawDataBuf[i];
            }


            return ConvertDBRawDataToFacCardID(RawData, out uiCardIDVal, out uiFacilityIDVal);
        }



        /// <summary>
        /// Takes the facility from bits 17 to 24 and the card from bits 1 to 16, then rebuilds the
        /// word with parity and reports whether it equals RawData. A false result still leaves the
        /// extracted values in the out parameters.
        /// </summary>
        public static bool ConvertRawDataToFacilityAndCardID(
                                                             UInt64 RawData,
                                                             out uint uiCardIDVal,
                                                             out uint uiFacilityIDVal)
        {
            // No byte reversal is done here. RawData 0x2020002 yields facility 1 and card 1, and
            // its rebuild matches, so the result is true. 0x2020003 yields the same numbers but
            // fails the comparison.
            ulong location = RawData;
            ulong FacilityID = (location << 39) >> 56;
            // Shifting left 47 and right 48 keeps 16 card bits, starting at bit 1.
            ulong CardID = (location << 47) >> 48;

            uiFacilityIDVal = Convert.ToUInt32(FacilityID);
            uiCardIDVal = Convert.ToUInt32(CardID);

            // This array is only a placeholder; the builder swaps in its own 16-byte array through
            // ref.
            byte[] buffer = new byte[4];
            bool Result = ConvertFacilityAndCardIDToRawDataWithParity(uiCardIDVal, uiFacilityIDVal, ref buffer);
            ulong SimulatedID = 0;
            // Reads the four rebuilt bytes low byte first, as the builder stored them.
            for (int i = 3; (i >= 0); i--)
            {
                SimulatedID *= 256;
                SimulatedID += Convert.ToUInt64(buffer[i]);
            }

            //We know we have a result if the values are equal;
            Result = (SimulatedID == RawData);

            return Result;
        }

        /// <summary>
        /// Packs up to the first eight bytes with the first as most significant and does no
        /// reversal, so callers must pass the word high byte first. For example, 02 02 00 02 gives
        /// 0x2020002. Bytes after the eighth are ignored.
        /// </summary>
        public static bool ConvertRawDataToFacilityAndCardID(
                                                              byte[] HIDCardDataBuffer,
                                                              out uint uiCardIDVal,
                                                              out uint uiFacilityIDVal)
        {

            ulong RawData = 0;
            for (int i = 0; (i < 8 && i < HIDCardDataBuffer.Length); i++)
            {
                RawData *= 256;
                RawData += HIDCardDataBuffer[i];
            }


            return ConvertRawDataToFacilityAndCardID(RawData, out uiCardIDVal, out uiFacilityIDVal);
        }



        /// <summary>
        /// Parses hex text, with or without a "0x" or "0X" prefix, into a new 16-byte buffer, low
        /// byte first. For example, "0x2020002" gives 02 00 02 02 followed by zeros, and a value of
        /// zero leaves the buffer all zero. At most eight bytes are written because the value is a
        /// UInt64. More than 16 hex digits overflow, non-hex text throws FormatException, and the
        /// text needs at least two characters for the prefix check.
        /// </summary>
        public static bool ConvertStringToRawDBProxData(string str, ref byte[] DataBuf)
        {
            DataBuf = new byte[16];
            for (int i = 0; i < 15; i++)
            {
                DataBuf[i] = 0;
            }

            //Remove any "0X" value from the string;
            String tString = str.Substring(0,2).ToUpper();
            if (tString.CompareTo("0X") == 0)
            {
                str = str.Substring(2, str.Length - 2);
            }

            UInt64 sVal = Convert.ToUInt64(str, 16);

            int i_index = 0;

            while (sVal != 0)
            {
                DataBuf[i_index] = Convert.ToByte(sVal % 256);
                sVal /= 256;
                i_index++;
            }
            return true;
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte in array order. For example, 02 00 02 02 gives
        /// "02000202", and a 16-byte buffer gives 32 characters. outString is assigned only on
        /// success. Errors are rethrown as Exception, so false is never returned.
        /// </summary>
        public static bool ConvertRawDataToString(byte[] HIDCardDataBuffer, ref string outString)
        {
            bool Result = true;
            string locString = String.Empty;
            try
            {
                for (int i = 0; i < HIDCardDataBuffer.Length; i++)
                {
                    locString += String.Format("{0:x2}", HIDCardDataBuffer[i]);
                }

                outString = locString;
            }
            catch (Exception e)
            {
                Result = false;
                throw new Exception("CCardData -- Could not convert raw data to string." + e.Message);
            }


            return Result;
        }


        /// <summary>
        /// Appends '0' characters on the right until the string is 32 characters long, the hex
        /// length of 16 bytes. For example, "02000202" gains 24 zeros. Empty strings and strings of
        /// 32 or more characters are left unchanged. A null string ends in a rethrown Exception.
        /// </summary>
        public static bool PaddDataStringTo16Bytes(ref string DataString)
        {
            bool Result = true;
            int remainder = 0;
            string pString = String.Empty;
            char paddchar = '0';

            try
            {
                //We want the strings to be 32 characters long;
                if (DataString.Length > 0)
                {
                    if (DataString.Length < 32)
                    {
                        remainder = 32 - DataString.Length;
                        pString = DataString.PadRight(DataString.Length + remainder, paddchar);
                        DataString = pString;
                    }
                }

            }
            catch (Exception e)
            {
                Result = false;
                throw new Exception("CCardData -- Could not padd Data string." + e.Message);
            }


            return Result;
        }


    }  //End of Card Class
    #endregion
}
