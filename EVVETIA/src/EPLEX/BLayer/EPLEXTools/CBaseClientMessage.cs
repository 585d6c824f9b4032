using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Base of the client messages. The constructor runs Init(), which each message overrides to
    /// set its defaults and create its lists.
    /// </summary>
    [Serializable]
    public abstract class CBaseClientMessage
    {
        protected CBaseClientMessage()
        {
            Init();
        }

        protected abstract void Init();
    }
}
