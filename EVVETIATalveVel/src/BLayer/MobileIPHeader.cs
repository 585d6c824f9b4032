namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// A mobile message generally an XML string would be 
    /// sent from the Mobile device to the Base station and back;
    /// This helps with inter compatibility between different systems and development platforms
    /// </summary>
    public struct MobileIPHeader
    {
        public int CmdMessageLength;
        public int DataMessageLength;
        public int TransNo;

        /// <summary>
        /// Each field is written as a zero-padded decimal of this many digits, so values must fit
        /// in ten digits.
        /// </summary>
        public static readonly int DecimalSize = 10;
        private static readonly int NoOfFields = 3;
        
        /// <summary>
        /// Yields "{0:D10}", so 42 becomes "0000000042".
        /// </summary>
        public static readonly string MsgFormat = "{0:D" + DecimalSize.ToString() + "}";
        /// <summary>
        /// Three fields of ten digits give a 30-character header.
        /// </summary>
        public static readonly int IPBufferSize = DecimalSize * NoOfFields;
        public byte[] IPBuffer;
    }
}
