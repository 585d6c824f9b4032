/*
 * Holds three version strings (assembly, file and product) as plain get/set properties over
 * private fields. Init resets all three to empty and always returns true.
 */
using System;

using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    [Serializable()]
    public class CVersionInfo : CBaseWorkingClass
    {
        public string AssemblyVersion
        {
            get { return m_AssemblyVersion; }
            set { m_AssemblyVersion = value; }
        }
        private string m_AssemblyVersion;

        /// <summary>
        /// The class does not parse or compare versions. Each value is stored exactly as the caller
        /// supplies it, including null.
        /// </summary>
        public string FileVersion
        {
            get { return m_FileVersion; }
            set { m_FileVersion = value; }
        }
        private string m_FileVersion;

        public string ProductVersion
        {
            get { return m_ProductVersion; }
            set { m_ProductVersion = value; }
        }
        private string m_ProductVersion;

        #region Constructor
        /// <summary>
        /// The constructor adds no work of its own beyond calling the base constructor.
        /// </summary>
        public CVersionInfo()
            : base()
        {
        }
        #endregion

        #region CBaseWorkingClass Implementation

        public override bool Init()
        {
            m_AssemblyVersion = string.Empty;
            m_FileVersion = string.Empty;
            m_ProductVersion = string.Empty;
			return true;
        }

        #endregion
    }
}
