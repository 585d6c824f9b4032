using System.Windows.Forms;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public static class EPLEXStaticUtilities
    {
        /// <summary>
        /// A user's schedule list is two bytes of flags, one bit per schedule.
        /// </summary>
        public const int MAX_SCHEDULES = 16;

        /// <summary>
        /// Sets the bar's value, kept within its Minimum and Maximum.
        /// </summary>
        public static void SetProgressBarValue(int value, ref ProgressBar bar)
        {
            bar.Value = System.Math.Max(bar.Minimum, System.Math.Min(bar.Maximum, value));
        }
    }
}
