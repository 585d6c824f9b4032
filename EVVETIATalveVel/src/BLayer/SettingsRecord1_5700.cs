/*
 * Holds one lock settings record and decodes it from a raw record buffer. Every limited setting
 * goes through a setter that checks an inclusive range and throws EPlexException when the value is
 * outside it. Both the constructor's defaults and ParseBufferData assign through those setters, so
 * the same limits apply to values read from the device. The record index, count and penalty end
 * time are stored unchecked.
 */
using System;
using EVVETIA.TalveVel.PLayer;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel.BLayer
{
    public class SettingsRecord1_5700 : LockRecordBase5700
    {
        /// <summary>
        /// Inclusive bounds checked by the matching setters.
        /// </summary>
        private const byte FailedAttemptLimitMin = 3;
        private const byte FailedAttemptLimitMax = 9;
        private const byte FailedAttemptPenaltyMin = 0;
        private const byte FailedAttemptPenaltyMax = 90;
        private const byte UnlockTimeMin = 2;
        private const byte UnlockTimeMax = 20;
        private const byte BuzzerVolMin = 0;
        private const byte BuzzerVolMax = 3;

        private byte m_PMDuration;
        private bool m_EnablePMMenu;
        private bool m_DisableKMLKey;
        private byte m_BuzzerVol;
        private byte m_UnlockTime;
        private byte m_FailedAttemptCount;
        private uint m_FailedAttemptPenaltyEnd;
        private byte m_MasterPINLen;
        private byte m_UserPINLen;
        private byte m_FailedAttemptLimit;
        private byte m_FailedAttemptPenalty;
        private ProxModes m_ProxMode;

        /// <summary>
        /// The defaults pass through the checking setters, so each must stay within its range;
        /// UnlockTime 2 and FailedAttemptLimit 3 sit exactly on their minimums.
        /// </summary>
        public SettingsRecord1_5700()
        {
            PMDuration = 0;
            EnablePMMenu = false;
            DisableKMLKey = false;
            BuzzerVol = 0;
            UnlockTime = 2;
            FailedAttemptPenalty = 0;
            FailedAttemptCount = 0;
            FailedAttemptPenaltyEnd = 0;
            MasterPINLen = 8;
            UserPINLen = 4;
            FailedAttemptLimit = 3;
            ProxMode = ProxModes.Unknown;
        }

        public byte PMDuration
        {
            get { return m_PMDuration; }
            set { m_PMDuration = value; }
        }

        public bool EnablePMMenu
        {
            get { return (m_EnablePMMenu); }
            set { m_EnablePMMenu = value; }
        }

        public bool DisableKMLKey
        {
            get { return (m_DisableKMLKey); }
            set { m_DisableKMLKey = value; }
        }

        public ProxModes ProxMode
        {
            get { return (m_ProxMode); }
            set { m_ProxMode = value; }
        }
        public byte BuzzerVol
        {
            get { return (m_BuzzerVol); }
            set 
            {
                if (value <= BuzzerVolMax && value >= BuzzerVolMin)
                {
                    m_BuzzerVol = value;
                }
                else
                {
                    throw new EPlexException("Invalid Buzzer Volume (" + value.ToString() + ")");
                }
            }
        }

        public byte UnlockTime
        {
            get { return (m_UnlockTime); }
            set
            {
                if (value <= UnlockTimeMax && value >= UnlockTimeMin)
                {
                    m_UnlockTime = value;
                }
                else
                {
                    throw new EPlexException("Invalid Unlock Time (" + value.ToString() + ")");
                }
            }
        }

        public byte FailedAttemptPenalty
        {
            get { return (m_FailedAttemptPenalty); }
            set
            {
                if (value <= FailedAttemptPenaltyMax && value >= FailedAttemptPenaltyMin)
                {
                    m_FailedAttemptPenalty = value;
                }
                else
                {
                    throw new EPlexException("Invalid Failed Attempt Penalty (" + value.ToString() + ")");
                }
            }
        }

        public byte FailedAttemptLimit
        {
            get { return (m_FailedAttemptLimit); }
            set
            {
                if (value <= FailedAttemptLimitMax && value >= FailedAttemptLimitMin)
                {
                    m_FailedAttemptLimit = value;
                }
                else
                {
                    throw new EPlexException("Invalid Failed Attempt Limit (" + value.ToString() + ")");
                }
            }
        }

        public byte UserPINLen
        {
            get { return (m_UserPINLen); }
            set
            {
                // PIN lengths are checked against a 4 to 8 range written inline instead of named
                // constants.
                if (value <= 8 && value >= 4)
                {
                    m_UserPINLen = value;
                }
                else
                {
                    throw new EPlexException("Invalid value for User PIN length (" + value.ToString() + ")");
                }
            }
        }
        public byte MasterPINLen
        {
            get { return (m_MasterPINLen); }
            set
            {
                if (value <= 8 && value >= 4)
                {
                    m_MasterPINLen = value;
                }
                else
                {
                    throw new EPlexException("Invalid value for MasterPIN length (" + value.ToString() + ")");
                }
            }
        }

        public uint FailedAttemptPenaltyEnd
        {
            get { return (m_FailedAttemptPenaltyEnd); }
            set { m_FailedAttemptPenaltyEnd = value; }
        }
        public byte FailedAttemptCount
        {
            get { return (m_FailedAttemptCount); }
            set { m_FailedAttemptCount = value; }
        }

        /// <summary>
        /// Reads fixed offsets: byte 3 is the failure count, bytes 4 to 7 the penalty end, bytes 8
        /// to 13 single settings, byte 14 the prox mode, byte 15 flags and byte 16 the duration.
        /// Bytes 0 to 2 are not read here. The buffer needs at least 17 bytes, or indexing throws.
        /// Returns true whenever it finishes; any failure is an exception.
        /// </summary>
        public override bool ParseBufferData(byte[] data)
        {
            int i = 0;

            FailedAttemptCount = data[3];
            i = 4;
            FailedAttemptPenaltyEnd = 0;
            // Most significant byte first: for bytes 00 00 01 02 the value goes 0, 0, 1, then
            // 1*256+2 = 258.
            for (; i <= 7; i++)
            {
                FailedAttemptPenaltyEnd *= 256;
                FailedAttemptPenaltyEnd += Convert.ToUInt32(data[i]);
            }
            // These go through the range-checked setters, so for example an unlock time byte of 25
            // throws EPlexException, and the fields assigned before it keep their new values.
            MasterPINLen            = data[8];
            UserPINLen              = data[9];
            FailedAttemptLimit      = data[10];
            FailedAttemptPenalty    = data[11];
            UnlockTime              = data[12];
            BuzzerVol               = data[13];

            // Only the low four bits are used, and exactly one of them may be set. A value such as
            // 3 (two bits) reaches the default case and throws; the upper four bits are ignored.
            switch (data[14] & 15)
            {
                case 8: ProxMode = ProxModes.Raw25Digits; break;
                case 4: ProxMode = ProxModes.HIDFacility34; break;
                case 2: ProxMode = ProxModes.HIDDefault34; break;
                case 1: ProxMode = ProxModes.HIDDefault26; break;
                case 0: ProxMode = ProxModes.Unknown; break;
                default: throw new EPlexException(PLayer.Properties.Resources.StrErrBadProxMode);
            }

            // Bit 6 (mask 64) disables the key, and bit 0 (mask 1) enables the menu. The other
            // bits of byte 15 are ignored.
            DisableKMLKey = !((data[15] & 64) == 0);
            EnablePMMenu = !((data[15] & 1) == 0);

            PMDuration = data[16];
            return true;
        }
    }
}
