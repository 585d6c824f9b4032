/*
 * Holds a 16-byte key buffer that starts zeroed and can be read or replaced whole through one
 * property.
 */
using System;

namespace EVVETIA.TalveVel.BLayer {
    public class CommunicationKey {
        private Byte[] m_key;

        public CommunicationKey() {
            m_key = new Byte[16];
            for (int i = 0; i < 16; i++) {
                m_key[i] = 0;
            }
        }

        public Byte[] key {
		get { return m_key;}
		set { m_key = value; }
	}
    }
}
