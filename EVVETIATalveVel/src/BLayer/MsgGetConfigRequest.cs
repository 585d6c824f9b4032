/*
 * Requests a lock's configuration and decodes the reply into a LockConfig_FIPS that LC exposes.
 * Sending needs no body, so BuildSendMsg is empty. ParseReceivedData reads fixed offsets of m_Buf:
 * a four-byte lock ID at 4 to 7, two 16-byte keys at 8 to 23 and 24 to 39, then single-byte
 * settings from 40 to 49. LC stays null until a reply has been parsed. The ErrorInfo checks
 * between groups of fields let a conversion error stop the fields that follow.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{    
    internal class MsgGetConfigRequest : CommonRequestMsg_FIPS
    {
        LockConfig_FIPS m_LC;
        
        #region [ Boiler Code ]

        public MsgGetConfigRequest()
        {
            m_LC = null;
            m_MsgType   = MessageTypes.CMD_GET_CONFIG;
            m_Buf       = null;

            FillHeader();        
        }

        #endregion

        #region [ Msg Build & Parse ]

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {            
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            int j;
            int i;

            // A new config object is created on every parse, even when an error is already flagged
            // on entry, so after any parse LC is non-null but may hold only default values.
            m_LC = new LockConfig_FIPS();

            if (!EI.ErrorDetected)
            {
                //
                //  Put the Lock ID in LockConfig.  
                //
                m_LC.LockID = Convert.ToUInt32(m_Buf[7]);
                // The bytes are folded from 7 down to 4, most significant first, so the ID is
                // little-endian: bytes 4..7 = 01 02 00 00 give 2*256 + 1 = 513.
                m_LC.LockID *= 256;
                m_LC.LockID += Convert.ToUInt32(m_Buf[6]);
                m_LC.LockID *= 256;
                m_LC.LockID += Convert.ToUInt32(m_Buf[5]);
                m_LC.LockID *= 256;
                m_LC.LockID += Convert.ToUInt32(m_Buf[4]);

                j = 8;
                i = 0;
                // Copies the 16 bytes at 8 to 23 inclusive into CommKey.key from index 0, so that
                // array must hold at least 16 entries.
                while (j <= 23)
                {
                    m_LC.CommKey.key[i] = m_Buf[j];
                    i++;
                    j++;
                }

                j = 24;
                i = 0;
                // The same 16-byte copy, taking bytes 24 to 39 into DESKey.key.
                while (j <= 39)
                {
                    m_LC.DESKey.key[i] = m_Buf[j];
                    i++;
                    j++;
                }
            }
            
            if (!EI.ErrorDetected)
            {
                // Byte 40 is an index that the converter maps to a lock function.
                m_LC.LockFunction = TalveVelConvert.IndexToLockFunction(m_Buf[40]);                
            }

            if (!EI.ErrorDetected)
            {                
                //byte1
                if ((m_Buf[41] & 0X01) == 1)
                {
                    // Only bit 0 of byte 41 is tested, so the other bits of that byte do not
                    // affect remote unlock.
                    m_LC.RemoteUnlockEnabled = true;
                }
                else
                {
                    m_LC.RemoteUnlockEnabled = false;
                }
                //byte2
                m_LC.TamperCount = Convert.ToInt32(m_Buf[42]);  
                //byte3
                m_LC.TamperShutdownTime = Convert.ToInt32(m_Buf[43]);                
                //byte4
                m_LC.UnlockTime = Convert.ToInt32(m_Buf[44]);                
                //byte5
                m_LC.BuzzerVol = Convert.ToInt32(m_Buf[45]);                  
                //byte6
                m_LC.PassageHrs = Convert.ToInt32(m_Buf[46]);                  
                //byte7
                m_LC.PINLength = Convert.ToInt32(m_Buf[47]);
                //byte8
                m_LC.FIPSAssuranceLevel = TalveVelConvert.ToFIPSAssuranceLevel(m_Buf[48], ref EI);
            }       
            // ToFIPSAssuranceLevel can flag an error through EI, and in that case byte 49 is not
            // read and the master credential keeps its default.
            if (!EI.ErrorDetected)
            {
                m_LC.MasterAccessCredential = TalveVelConvert.ToAccessCredentialType(m_Buf[49]);
            }
            
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Null until ParseReceivedData has run.
        /// </summary>
        public LockConfig_FIPS LC
        {
            get { return m_LC; }
        }
        protected override string GetMsgName()
        {
            return ("Get Config Request");
        }

        #endregion

    }  

}
