/*
 * Writes error and warning entries to the log named by Resources.StrPCMUErrorLogName. Every call
 * creates a new LogMessages with that name as both constructor arguments, so no logger state is
 * kept between calls.
 */
using System;

using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel.BLayer
{
    internal static class PCMUUtilities
    {
        public static void LogError(string msg)
        {
            LogMessages LG = new LogMessages(Resources.StrPCMUErrorLogName, Resources.StrPCMUErrorLogName);
            LG.LogError(msg);
        }

        public static void LogWarning(string msg)
        {
            LogMessages LG = new LogMessages(Resources.StrPCMUErrorLogName, Resources.StrPCMUErrorLogName);
            LG.LogWarning(msg);
        }

        public static void LogError(Exception ex)
        {
            LogMessages LG = new LogMessages(Resources.StrPCMUErrorLogName, Resources.StrPCMUErrorLogName);
            LG.LogError(ex);
        }
    }
}
