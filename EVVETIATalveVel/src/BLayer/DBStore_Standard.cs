/*
 * A DBStore subclass that adds no behavior; both constructors pass their arguments unchanged to
 * DBStore.
 */
namespace EVVETIA.TalveVel.BLayer
{
    class DBStore_Standard : DBStore
    {
        public DBStore_Standard(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype, bool UseEncryption) : base(datatype, UseEncryption)
        {
        }
        /// <summary>
        /// Takes no encryption flag, so the base one-argument constructor decides it.
        /// </summary>
        public DBStore_Standard(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype)
            : base(datatype)
        {
        }
    }
}
