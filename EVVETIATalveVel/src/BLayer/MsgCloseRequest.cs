/*
 * Builds a close-connection request that carries no body. The constructor sets the message type,
 * clears the buffer and fills the header. The build and parse overrides do nothing.
 */
namespace EVVETIA.TalveVel.BLayer
{    
    internal class MsgCloseRequest : CommonRequestMsg_FIPS
    {

        #region [ Boiler Code ]

        public MsgCloseRequest() 
        {
            m_MsgType   = MessageTypes.CMD_CLOSE_CONNECTION;
            m_Buf       = null;

            FillHeader();
        }
        #endregion

        #region [ Msg Build & Parse ]

        /// <summary>
        /// Nothing is added for this request, so only the header filled in the constructor goes
        /// out.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {            
        }

        #endregion

        #region [ Private & Protected Methods ]

        protected override string GetMsgName()
        {
            return ("Close Connection Request");
        }

        #endregion

    }
}
