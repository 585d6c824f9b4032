/*
 * A client message that carries one miscellaneous code. Its protected Init override sets the code
 * to TimeSynch; the constructor only calls the base constructor.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [System.SerializableAttribute()]
    public class CGatewayMiscMessage : CBaseClientMessage
    {
        public eMiscMessage MiscMessage;

        #region Constructor

        public CGatewayMiscMessage()
            : base()
        {
        }

        #endregion

        #region Init

        protected override void Init()
        {
            MiscMessage = eMiscMessage.TimeSynch;
        }

        #endregion
    }
}
