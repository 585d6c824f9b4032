using System;

namespace EVVETIA
{
    /// <summary>
    /// Base of the working data classes. The constructor runs Init(), so every subclass starts from
    /// the defaults its Init() sets.
    /// </summary>
    [Serializable]
    public abstract class CBaseWorkingClass
    {
        protected CBaseWorkingClass()
        {
            Init();
        }

        public abstract bool Init();
    }
}
