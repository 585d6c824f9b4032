namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// A class representing the certificate of an Issuing Certificate
    /// Authority.  At the core of this class is its IssuerNameHash
    /// property, which is the hash of the issuing CA's Distinguished
    /// Name.  Also part of the record are the IssuerID and the
    /// IssuerName properties.  The associated public key is also part
    /// of the record.
    /// </summary>
    class CACertificate
    {
        private byte[] m_PublicKey;
        private byte[] m_IssuerNameHash;
        private string m_IssuerName;
        private long m_IssuerID;

        /// <summary>
        /// A CACertificate object with its members initialized.
        /// </summary>
        public CACertificate()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize this object's properties to default values.  Done at
        /// creation time.
        /// </summary>
        private void Initialize()
        {
            // These two stay null until set, so readers must check for null.
            m_IssuerNameHash = null;
            m_PublicKey = null;
            // The setter still accepts null, so this empty default does not rule null out.
            m_IssuerName = string.Empty;
            m_IssuerID = 0;
        }

        /// <summary>
        /// The key size of the PublicKey property.
        /// </summary>
        public int PublicKeySize
        {
            get {
                if (m_PublicKey != null) {
                    // The size is the array's length in bytes, not a key length in bits. A missing
                    // key reports 0, so 0 also means no key has been set.
                    return (m_PublicKey.Length);
                }
                return 0;
            }
        }

        /// <summary>
        /// The ID of the issuing CA.
        /// </summary>
        public long IssuerID
        {
            get { return (m_IssuerID); }
            set { m_IssuerID = value; }
        }

        /// <summary>
        /// The hash of the issuing CA's Distinguished Name.
        /// </summary>
        public byte[] IssuerNameHash
        {
            get { return (m_IssuerNameHash); }
            // As with PublicKey, the array is stored by reference.
            set { m_IssuerNameHash = value; }
        }

        /// <summary>
        /// The public key of the issuing CA.
        /// </summary>
        public byte[] PublicKey
        {
            get { return (m_PublicKey); }
            // The caller's array is stored as is, not copied, so later changes to it show up in
            // this record.
            set { m_PublicKey = value; }
        }

        /// <summary>
        /// The issuing CA's Distinguished Name.
        /// </summary>
        public string IssuerName
        {
            get { return (m_IssuerName); }
            set { m_IssuerName = value; }
        }
    }
}
