/*
 * Holds an array of schedule records whose length is fixed by the constructor argument.
 */
namespace EVVETIA.TalveVel.BLayer
{
    internal class FileSchedules_5700 : LockFile_5700
    {
        public ScheduleRecord_5700[] Schedules;

        public FileSchedules_5700(int NumSchedules)
        {
            Schedules = new ScheduleRecord_5700[NumSchedules];
        }
    }
}
