/*
 * A client message type with no fields of its own. Its constructor only calls the base
 * constructor.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [System.SerializableAttribute()]
    public class CTimeSynchRequestMessage : CBaseClientMessage
    {
        public CTimeSynchRequestMessage()
        
            : base()
        
        {
        }

        #region CBaseWorkingClass Implementation

        protected override void Init()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
