/*
 * Defines a client message type with no data of its own whose Init always throws an Exception.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CLockRFState : CBaseClientMessage
    {


        public CLockRFState()
        { }
        protected override void Init()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
