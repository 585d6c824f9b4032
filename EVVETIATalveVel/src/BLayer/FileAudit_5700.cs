/*
 * Holds the audit records read from a 5700 lock file, either as one record or as a list that
 * starts empty rather than null.
 */
using System.Collections.Generic;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.BLayer
{
    class FileAudit_5700 : LockFile_5700
    {
        public AuditRecord_5700 SingleRecord;
        public List<AuditRecord_5700> RecordList;

        public FileAudit_5700()
        {
            RecordList = new List<AuditRecord_5700>();
        }

    }
}
