/*
 * Reports the folder and version of the running assembly. Both are worked out again on every
 * property read.
 */
using System;
using System.IO;
using System.Reflection;


namespace EVVETIA.GEN.Tools
{
    static class MobileAppInfo
    {
        /// <summary>
        /// Get the path to the application directory
        /// </summary>
        private static string GetAppPath()
        {
            Assembly MyAssembly = Assembly.GetExecutingAssembly();
            // The full file path of the assembly's manifest module; GetDirectoryName then removes
            // the file name so only the folder remains.
            string sCodeBase = MyAssembly.ManifestModule.FullyQualifiedName;
            string sAssemblyPath = Path.GetDirectoryName(sCodeBase);

            return sAssemblyPath;
        }

        /// <summary>
        /// Get application version
        /// </summary>
        private static string GetAppVersion()
        {
            // Version is converted to its dotted four-part string form.
            string AsmVer = Convert.ToString(Assembly.GetExecutingAssembly().GetName().Version);
            return AsmVer;
        }

        
        /// <summary>
        /// Returns path to the application directory
        /// </summary>
        public static string AppPath
        { get { return GetAppPath(); } }

        /// <summary>
        /// Gets application version
        /// </summary>
        public static string AppVersion
        { get { return GetAppVersion(); } }
    }
}
