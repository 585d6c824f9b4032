/*
 * Checks the static conversions in TalveVelConvert that the lock protocols use: lock times counted
 * in seconds from 2000, big-endian byte order, connection modes and BHMA lock function values.
 */
using System;
using EVVETIA.TalveVel.BLayer;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// The conversions the lock protocols rest on.
    /// </summary>
    public class ConvertTests
    {
        [Fact]
        public void LockTimeRoundTripsThroughSecondsSince2000()
        {
            // Winter dates, so both ends have the same UTC offset.
            DateTime t = new DateTime(2026, 1, 15, 12, 30, 15);
            Assert.Equal(t, TalveVelConvert.ToDateTime(TalveVelConvert.ToSecondsSinceY2K(t)));
            // A date before 2000 is expected to give 0.
            Assert.Equal(0u, TalveVelConvert.ToSecondsSinceY2K(new DateTime(1999, 1, 1)));
        }

        [Fact]
        public void MultiByteValuesAreBigEndian()
        {
            // The most significant byte comes first, so 0x12345678 gives 12 34 56 78 and not 78 56
            // 34 12.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, TalveVelConvert.UI32ToBytes(0x12345678));
            Assert.Equal(new byte[] { 0x12, 0x34 }, TalveVelConvert.UI16ToBytes(0x1234));
        }

        [Fact]
        public void ConnectionModeAcceptsOnlyFirmwareAndBootstrapper()
        {
            Assert.Equal(ConnectionModes.Firmware, TalveVelConvert.ToConnectionModes((int)ConnectionModes.Firmware));
            Assert.Equal(ConnectionModes.Bootstrapper, TalveVelConvert.ToConnectionModes((int)ConnectionModes.Bootstrapper));
            // 7 is neither mode, so the conversion must throw EPlexException instead of returning
            // a value.
            Assert.Throws<EPlexException>(() => TalveVelConvert.ToConnectionModes(7));
        }

        [Fact]
        public void BhmaValuesMapToLockFunctionsAndBack()
        {
            // Each of the seven functions must come back unchanged from its BHMA value.
            foreach (LockFunctions lf in new[] { LockFunctions.Entry, LockFunctions.Privacy, LockFunctions.Residence,
                                                  LockFunctions.Storeroom, LockFunctions.LatchHoldback, LockFunctions.ExitTrim, LockFunctions.Swingbolt })
            {
                Assert.Equal(lf, TalveVelConvert.ToLockFunctions(TalveVelConvert.ToBHMAVal(lf)));
            }
            // On a narrow lock the entry value means latch holdback.
            Assert.Equal(LockFunctions.LatchHoldback, TalveVelConvert.ToLockFunctions((int)BHMALockFunctions.ENTRY_LOCK, true));
            // A value that matches no known lock function gives Unknown instead of throwing.
            Assert.Equal(LockFunctions.Unknown, TalveVelConvert.ToLockFunctions(3));
        }
    }
}
