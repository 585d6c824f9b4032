namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Names and limits shared between the services and the locks.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Remoting for HMS Service to Server
        /// </summary>
        public const string HubManagerServicesServer2HMS = "objHubManagerServicesServer2HMS";
        /// <summary>
        /// Remoting for Sever to HMS Service
        /// </summary>
        public const string HubManagerServicesHMS2Server = "objHubManagerServicesHMS2Server";

        /// <summary>
        /// Remoting for HMS Service to ws_Wireless.asmx web service
        /// </summary>
        public const string WirelessWebServiceAPI = "objWirelessWebServiceAPI";

        /// <summary>
        /// Indicates an asynchronous operation, where we have no particular 
        /// UI client that cares about this transaction.
        /// </summary>
        public const uint InternalClientTransID = 0xFFFFFFFF;
        /// <summary>
        /// Limits on how many vacation and holiday periods can be sent to a Solitaire lock.
        /// </summary>
        public const int MaxNumberOfSolitaireVacations = 4;
        public const int MaxNumberOfSolitaireHolidays = 18;
        /// <summary>
        /// Fixed size of a magnetic card buffer, in bytes.
        /// </summary>
        public const int MagCardBufferLength = 42;
        /// <summary>
        /// Separates fields inside a message string, so field values must not contain this
        /// character.
        /// </summary>
        public const char MessageSeparator = '^';
    }
}
