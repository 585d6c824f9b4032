using System;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Base for lock record decoders. ParseBufferData takes the raw bytes of one record; the
    /// subclass shown always returns true and throws instead of returning false.
    /// </summary>
    public abstract class LockRecordBase5700
    {
        protected const byte MasterPINLengthMin = 4;
        protected const byte MasterPINLengthMax = 8;

        protected const byte UserPINLengthMin = 4;
        protected const byte UserPINLengthMax = 8;
        public const int MaxPINLength = 8;

        protected const int ProxTokenIDLength = 11;
        protected const int UserFlagsLength = 2;

        protected const byte BitMask_0 = 0x01;
        protected const byte BitMask_1 = 0x02;
        protected const byte BitMask_2 = 0x04;
        protected const byte BitMask_3 = 0x08;
        protected const byte BitMask_4 = 0x10;
        protected const byte BitMask_5 = 0x20;
        protected const byte BitMask_6 = 0x40;
        protected const byte BitMask_7 = 0x80;

        public abstract bool ParseBufferData(byte[] data);
    }

    /// <summary>
    /// Decodes one downloaded user record. The buffer must hold at least 40 bytes, since indexes 3
    /// through 39 are read without a length check and a shorter array raises
    /// IndexOutOfRangeException.
    /// </summary>
    internal class UserRecordN_5700 : LockRecordBase5700
    {
        /// <summary>
        /// Expiry seconds count from this base. Kind is Unspecified, so ExpiryTime carries no time
        /// zone.
        /// </summary>
        readonly DateTime m_TimeBase = new DateTime(2000, 1, 1, 0, 0, 0);

        public UserRecordN_5700()
            : base()
        {
            LockRecordNo = 0;
            AVLProxBalance = 0;
            AVLPINBalance = 0;
            AVLRightPINChild = 0;
            AVLLeftPINChild = 0;
            AVLLeftProxChild = 0;
            AVLRightProxChild = 0;
            UserEnabled = false;
            FirstEntryPM = false;
            DeadboltOverride = false;
            HolidayOverride = false;
            PalmMenuAccess = false;
            AutoExpire = false;
            CanOpen = false;
            HasCard = false;
            UserType = UserTypes.Unknown;
            // Always eleven bytes, the same size as the span copied from data[7..17] in
            // ParseBufferData.
            m_ProxTokenID = new byte[ProxTokenIDLength];
            for (int i = 0; i < ProxTokenIDLength; i++)
            {
                ProxTokenID[i] = 0;
            }
            UserFlags = new byte[UserFlagsLength];
            for (int i = 0; i < UserFlagsLength; i++)
            {
                UserFlags[i] = 0;
            }
            GroupID = 0;
            Schedules = 0;
            ServiceUserHrs = 0;
        }

        /// <summary>
        /// Flags for user record
        /// Byte 0 & 1.  First byte is the MSB. See description below:
        /// FIRST BYTE  SECOND BYTE
        /// 32768 - (MSB) USER ENABLED FLAG
        /// 16384 - (MSB) FIRST ENTRY PM EXCEPTION
        /// 8192  - (MSB) DEADBOLT OVERRIDE FLAG
        /// 4096  - (MSB) HOLIDAY OVERRIDE VERIFIER
        /// 2048  - (MSB) PALM MENU ACCESS VERIFIER
        /// 1024  - (MSB) AUTO EXPIRE FLAG
        /// 512   - (MSB) CAN OPEN FLAG
        /// 256   - (MSB) HAS CARD FLAG
        /// 32    - bit 0-3 (LSB) M/UNIT USR. 
        /// 16    - bit 0-3 (LSB) SERVICE USR
        /// 8     - bit 0-3 (LSB) GUEST USR
        /// 4     - bit 0-3 (LSB) ACCESS USR
        /// 2     - bit 0-3 (LSB) MANAGER USR
        /// 1     - bit 0-3 

        private const ushort UserEnabledFlag = 0x8000;
        private const ushort FirstEntryPMFlag = 0x4000;
        private const ushort DeadboltOverrideFlag = 0x2000;
        private const ushort HolidayOverrideFlag = 0x1000;
        private const ushort PalmMenuAccessFlag = 0x0800;
        private const ushort AutoExpireFlag = 0x0400;
        private const ushort CanOpenFlag = 0x200;
        private const ushort HasCardFlag = 0x100;
        /// <summary>
        /// Low six bits carry the user type. Exactly one of them must be set; a zero value or any
        /// mix of bits decodes as Unknown.
        /// </summary>
        private const ushort UserTypeFlags = 0x003F;
        private const ushort MUUserFlag = 0x0020;
        private const ushort ServiceUserFlag = 0x0010;
        private const ushort GuestUserFlag = 0x0008;
        private const ushort AccessUserFlag = 0x0004;
        private const ushort ManagerUserFlag = 0x0002;
        private const ushort MasterUserFlag = 0x0001;

        /// <summary>
        /// Byte 39 packs two four-bit balances: the PIN balance in the high nibble and the prox
        /// balance in the low nibble.
        /// </summary>
        const byte AVLPINBalanceFlag = 0xF0;
        const byte AVLProxBalanceFlag = 0x0F;

        private const int FullPINLength = 8;

        string m_UserPIN;
        int m_PINLength;
        ushort m_LockRecordNo;
        byte[] m_ProxTokenID;
        byte[] m_UserFlags;
        bool m_UserEnabled;
        bool m_FirstEntryPM;
        bool m_DeadboltOverride;
        bool m_HolidayOverride;
        bool m_PalmMenuAccess;
        bool m_AutoExpire;
        bool m_CanOpen;
        bool m_HasCard;
        int m_GroupID;
        UserTypes m_UserType;
        ushort m_Schedules;
        uint m_ServiceUserHrs;
        DateTime m_ExpiryTime;
        ushort m_AVLLeftProxChild;
        ushort m_AVLRightProxChild;
        ushort m_AVLLeftPINChild;
        ushort m_AVLRightPINChild;
        int m_AVLPINBalance;
        int m_AVLProxBalance;


        /// <summary>
        /// The fields are decoded in buffer order. The PIN comes first, so a bad PIN throws before
        /// any later field is set, and values from an earlier parse stay in place.
        /// </summary>
        public override bool ParseBufferData(byte[] data)
        {
            int bIdx = 0;
            byte rByte = 0;
            ushort usFlags = 0;
            string userpin = string.Empty;
            // bytes 3,4,5 and 6 convert to an 8-digit key code.
            for (int i = 3; i <= 6; i++)
            {
                // Each byte holds two packed decimal digits, high nibble first, so 0x12 0x34 0x56
                // 0x78 yields "12345678". A nibble above 9 gives a two-character piece such as
                // "10", the string grows past eight characters, and the UserPIN setter then
                // throws.
                userpin += Convert.ToString(data[i] / 16);
                userpin += Convert.ToString(data[i] % 16);
            }
            // The setter rejects anything that is not exactly eight characters or does not convert
            // to Int32, so a malformed record throws here and ParseBufferData never returns false.
            UserPIN = userpin;

            // ' Prox Token ID
            // 7	EMPTY
            // 8	MSB OF "PROX TOKEN 2"
            // 9	LSB OF "PROX TOKEN 2"
            // 10	MSB OF PROX TOKEN 1
            // 11	LSB OF PROX TOKEN 1
            // 12	CONSISTENCY BYTE OF PROX TOKEN 1 (UNUSED)
            // 13	CONSISTENCY BYTE OF PROX TOKEN 2 (UNUSED)
            // 14	CHECKSUM BYTE OF PROX TOKEN 1
            // 15	CHECKSUM BYTE OF PROX TOKEN 2
            // 16	EMPTY
            // 17	EMPTY
            for (int i = 7; i <= 17; i++)
            {
                // The byte array is reused, so any caller holding a reference to ProxTokenID sees
                // its contents overwritten.
                ProxTokenID[i-7] = data[i];
            }

            // ' User Flags
            // First Byte is the MSB
            // 0 - USER ENABLED FLAG
            // 1 - EMPTY
            // 2 - EMPTY
            // 3 - EMPTY
            // 4 - FIRST ENTRY PM EXCEPTION
            // 5 - DEADBOLT OVERRIDE FLAG
            // 6 - HOLIDAY OVERRIDE VERIFIER
            // 7 - PALM MENU ACCESS VERIFIER
            // 8 - AUTO EXPIRE FLAG
            // 9 - CAN OPEN FLAG
            // 10 - HAS CARD FLAG
            // 11 - EMPTY
            // 12 - EMPTY
            // 13 - EMPTY
            // 14 - EMPTY
            // 15 - EMPTY
            // 18 - M/UNIT USR BIT 0     32 
            // 19 - M/UNIT USR BIT 1        
            // 20 - M/UNIT USR BIT 2   
            // 21 - M/UNIT USR BIT 3   
            // 
            // 22 - SERVICE USR BIT 0   16
            // 23 - SERVICE USR BIT 1   
            // 24 - SERVICE USR BIT 2   
            // 25 - SERVICE USR BIT 3    
            // 
            // 26 - GUEST USR BIT 0   8
            // 27 - GUEST USR BIT 1  
            // 28 - GUEST USR BIT 2   
            // 29 - GUEST USR BIT 3 
            //     
            // 30 - ACCESS USR BIT 0   4     
            // 31 - ACCESS USR BIT 1
            // 32 - ACCESS USR BIT 2
            // 33 - ACCESS USR BIT 3 
            // 
            // 34 - MGR USR BIT 0    2
            // 35 - MGR USR BIT 1  
            // 36 - MGR USR BIT 2  
            // 37 - MGR USR BIT 3  
            // 
            // 38 - MASTER USR BIT 0  1
            // 39 - MASTER USR BIT 1  1

            //'****************************************************************
            //' The flag bytes need to be treated as an integer value

            usFlags = Convert.ToUInt16(data[18]);
            // Big-endian: data[18] is the high byte. For example 0x81 0x04 gives 0x8104, which is
            // enabled, has a card, and is an Access user.
            usFlags *= 256;
            usFlags += Convert.ToUInt16(data[19]);

            // byte 18
            UserEnabled = !((usFlags & UserEnabledFlag) == 0);
            FirstEntryPM = !((usFlags & FirstEntryPMFlag) == 0);

            DeadboltOverride = !((usFlags & DeadboltOverrideFlag) == 0);

            HolidayOverride = !((usFlags & HolidayOverrideFlag) == 0);

            PalmMenuAccess = !((usFlags & PalmMenuAccessFlag) == 0);

            AutoExpire = !((usFlags & AutoExpireFlag) == 0);

            CanOpen = !((usFlags & CanOpenFlag) == 0);

            HasCard = !((usFlags & HasCardFlag) == 0);

            // byte 19
            if ((usFlags & UserTypeFlags) == MUUserFlag)
            {
                UserType = UserTypes.MUnit;
            }
            else if ((usFlags & UserTypeFlags) == ServiceUserFlag)
            {
                UserType = UserTypes.Service;
            }
            else if ((usFlags & UserTypeFlags) == GuestUserFlag)
            {
                UserType = UserTypes.Guest;
            }
            else if ((usFlags & UserTypeFlags) == AccessUserFlag)
            {
                UserType = UserTypes.Access;
            }
            else if ((usFlags & UserTypeFlags) == ManagerUserFlag)
            {
                UserType = UserTypes.Manager;
            }
            else if ((usFlags & UserTypeFlags) == MasterUserFlag)
            {
                UserType = UserTypes.Master;
            }
            else
            {
                UserType = UserTypes.Unknown;
            }

            // byte 20
            GroupID = Convert.ToInt32(data[20]);

            // bytes 21,22
            Schedules = Convert.ToUInt16(data[21]);
            // Read as a big-endian ushort. For example 0x01 0x02 gives 258.
            Schedules *= 256;
            Schedules += Convert.ToUInt16(data[22]);

            // bytes 23, 24, 25, 26
            ServiceUserHrs = 0;
            for (int i = 23; i <= 26; i++)
            {
                // Big-endian over four bytes. The shift by multiply cannot overflow because the
                // value starts at zero and takes exactly four bytes.
                ServiceUserHrs *= 256;
                ServiceUserHrs += Convert.ToUInt32(data[i]);
            }

            // bytes 27, 28, 29, 30
            uint timeNum = 0;
            for (int i = 27; i <= 30; i++)
            {
                timeNum *= 256;
                timeNum += Convert.ToUInt32(data[i]);
            }
            // The uint is cast to Int64 before multiplying, so the full 32-bit range of seconds
            // cannot overflow. For example 86400 seconds gives 2000-01-02.
            TimeSpan expiryTime = new TimeSpan((Int64)timeNum * TimeSpan.TicksPerSecond);

            // All-zero bytes give the base date itself, 2000-01-01 00:00.
            ExpiryTime = m_TimeBase + expiryTime;

            // bytes 31, 32
            AVLLeftProxChild = Convert.ToUInt16(data[31]);
            AVLLeftProxChild *= 256;
            AVLLeftProxChild += Convert.ToUInt16(data[32]);

            // bytes 33, 34
            AVLRightProxChild = Convert.ToUInt16(data[33]);
            AVLRightProxChild *= 256;
            AVLRightProxChild += Convert.ToUInt16(data[34]);
            
            // bytes 35, 36
            AVLLeftPINChild = Convert.ToUInt16(data[35]);
            AVLLeftPINChild *= 256;
            AVLLeftPINChild += Convert.ToUInt16(data[36]);
            
            // bytes 37,38
            AVLRightPINChild = Convert.ToUInt16(data[37]);
            AVLRightPINChild *= 256;
            AVLRightPINChild += Convert.ToUInt16(data[38]);

            // byte 39
            rByte = Convert.ToByte(data[39] & AVLPINBalanceFlag);
            int nLow = TalveVelConvert.UnsignedToInt32(rByte);
            // The high nibble is shifted down by dividing by 16. For example 0x3A gives a PIN
            // balance of 3 and a prox balance of 10.
            AVLPINBalance = nLow / 16;

            rByte = Convert.ToByte(data[39] & AVLProxBalanceFlag);
            nLow = TalveVelConvert.UnsignedToInt32(rByte);
            AVLProxBalance = nLow;

            return true;
        }

        /// <summary>
        /// PIN Length
        /// </summary>
        public int PINLength
        {
            get { return m_PINLength; }
            set
            {
                m_PINLength = value;
            }
        }

        /// <summary>
        /// Eight digit User PIN
        /// </summary>
        public string UserPIN
        {
            get { return m_UserPIN; }
            set
            {
                // Throws on a null value, since Length is read before any null check.
                if (value.Length != FullPINLength)
                {
                    throw new EPlexException("Incorrect PIN Length: (" + value.Length.ToString() + ")");
                }

                try
                {
                    // Only checks that the string parses as a number; the result is discarded.
                    // Leading zeros are kept because the original string is what gets stored.
                    Convert.ToInt32(value);
                }
                catch (FormatException)
                {
                    throw new EPlexException("Invalid numeric string for User PIN (" + value + ")");
                }

                m_UserPIN = value;
            }
        }


        /// <summary>
        /// Prox Token Id
        /// </summary>
        public byte[] ProxTokenID
        {
            get { return m_ProxTokenID; }
            set { m_ProxTokenID = value; }
        }

        /// <summary>
        /// User flags
        /// </summary>
        public byte[] UserFlags
        {
            get { return m_UserFlags; }
            set { m_UserFlags = value; }
        }

        /// <summary>
        /// User Enabled Flag
        /// </summary>
        public bool UserEnabled
        {
            get { return m_UserEnabled; }
            set { m_UserEnabled = value; }
        }

        /// <summary>
        /// FirstEntryPM
        /// </summary>
        public bool FirstEntryPM
        {
            get { return m_FirstEntryPM; }
            set { m_FirstEntryPM = value; }
        }

        /// <summary>
        /// Deadbolt Override
        /// </summary>
        public bool DeadboltOverride
        {
            get { return m_DeadboltOverride; }
            set { m_DeadboltOverride = value; }
        }

        /// <summary>
        /// Holiday Override
        /// </summary>
        public bool HolidayOverride
        {
            get { return m_HolidayOverride; }
            set { m_HolidayOverride = value; }
        }

        /// <summary>
        /// Palm menu access
        /// </summary>
        public bool PalmMenuAccess
        {
            get { return m_PalmMenuAccess; }
            set { m_PalmMenuAccess = value; }
        }

        /// <summary>
        /// AutoExpire
        /// </summary>
        public bool AutoExpire
        {
            get { return m_AutoExpire; }
            set { m_AutoExpire = value; }
        }

        /// <summary>
        /// CanOpen
        /// </summary>
        public bool CanOpen
        {
            get { return m_CanOpen; }
            set { m_CanOpen = value; }
        }

        /// <summary>
        /// HasCard
        /// </summary>
        public bool HasCard
        {
            get { return m_HasCard; }
            set { m_HasCard = value; }
        }

        /// <summary>
        /// UserType
        /// </summary>
        public UserTypes UserType
        {
            get { return m_UserType; }
            // The value goes through a numeric round trip via TalveVelConvert, so the stored
            // value is whatever ToUserType maps it to, which may differ from the value assigned.
            set { m_UserType = TalveVelConvert.ToUserType(TalveVelConvert.ToInt64(value)); }
        }

        /// <summary>
        /// GroupID
        /// </summary>
        public int GroupID
        {
            get { return m_GroupID; }
            set
            {
                // Range of an unsigned 16-bit value. Anything outside it throws before the field
                // changes.
                if (value < 0 || value > 65535)
                {
                    throw new EPlexException("Invalid Group ID (" + value.ToString() + ")");
                }
                m_GroupID = value;
            }
        }

        /// <summary>
        /// Schedules
        /// </summary>
        public ushort Schedules
        {
            get { return m_Schedules; }
            set { m_Schedules = value; }
        }

        /// <summary>
        /// ServiceUserHrs
        /// </summary>
        public uint ServiceUserHrs
        {
            get { return m_ServiceUserHrs; }
            set { m_ServiceUserHrs = value; }
        }

        /// <summary>
        /// ExpiryTime
        /// </summary>
        public DateTime ExpiryTime
        {
            get { return m_ExpiryTime; }
            set { m_ExpiryTime = value; }
        }

        /// <summary>
        /// AVLLeftProxChild
        /// </summary>
        public ushort AVLLeftProxChild
        {
            get { return m_AVLLeftProxChild; }
            set { m_AVLLeftProxChild = value; }
        }

        /// <summary>
        /// AVLRightProxChild
        /// </summary>
        public ushort AVLRightProxChild
        {
            get { return m_AVLRightProxChild; }
            set { m_AVLRightProxChild = value; }
        }

        /// <summary>
        /// AVLLeftPINChild
        /// </summary>
        public ushort AVLLeftPINChild
        {
            get { return m_AVLLeftPINChild; }
            set { m_AVLLeftPINChild = value; }
        }

        /// <summary>
        /// AVLRightPINChild
        /// </summary>
        public ushort AVLRightPINChild
        {
            get { return m_AVLRightPINChild; }
            set { m_AVLRightPINChild = value; }
        }

        /// <summary>
        /// AVLPINBalance
        /// </summary>
        public int AVLPINBalance
        {
            get { return m_AVLPINBalance; }
            set { m_AVLPINBalance = value; }
        }

        /// <summary>
        /// AVLProxBalance
        /// </summary>
        public int AVLProxBalance
        {
            get { return m_AVLProxBalance; }
            set { m_AVLProxBalance = value; }
        }

        /// <summary>
        /// LockRecordNo
        /// </summary>
        public ushort LockRecordNo
        {
            get { return m_LockRecordNo; }
            set { m_LockRecordNo = value; }
        }
    }
}
