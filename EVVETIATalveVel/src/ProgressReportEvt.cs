/*
 * Event arguments that report progress as a current value val against a maximum max. Both can be
 * changed after construction, and nothing checks that val stays within max.
 */
using System;

namespace EVVETIA.TalveVel
{
    public class ProgressReportEvt : System.EventArgs
    {
        private int m_max;
        private int m_val;

        public ProgressReportEvt(int Max, int Val)
        {
            this.m_max = Max;
            this.m_val = Val;
        }

        public int max
        {
            get { return m_max; }
            set { this.m_max = value; }
        }

        public int val
        {
            get { return this.m_val; }
            set { this.m_val = value; }
        }
    }
}
