/*
 * Gives the assembly a single shared access point for looking up localized strings. On first
 * access, the lazily built instance points a SymelorResourceManager at this assembly's "strings"
 * resource, and each lookup then goes straight to that manager with a token and a language.
 */
using System.Text;
using System.Reflection;

using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public class CEPLEXTools
    {
        #region Instance
        private static CEPLEXTools m_instance = null;
        private static readonly object padlock = new object();
        public static CEPLEXTools Instance
        {
            get
            {
                // The lock is taken on every access, not only the first, so two threads that
                // arrive together can never both build an instance and run the constructor's setup
                // twice.
                lock (padlock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new CEPLEXTools();
                    }
                    return CEPLEXTools.m_instance;
                }
            }
        }

        #endregion

        #region members
        private SymelorResourceManager m_ResourceManager = null;
        #endregion


        /// <summary>
        /// This configuration runs once, when the singleton is first built, and writes onto the
        /// object returned by SymelorResourceManager.Instance. GetExecutingAssembly is evaluated
        /// here, so it yields the assembly containing this class.
        /// </summary>
        private CEPLEXTools()
        {
            m_ResourceManager = SymelorResourceManager.Instance;
            
            m_ResourceManager.ProductStringResource = @"EVVETIA.EPLEX.BLayer.EPLEXTools.strings";
            m_ResourceManager.CallingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        }

        #region exposed methods
        /// <summary>
        /// Passes token and language straight to the manager; what comes back for an unknown token
        /// is up to SymelorResourceManager.
        /// </summary>
        public string GetResourceString(string token, eSymelorLanguages langageID)
        {
            return m_ResourceManager.GetString(token, langageID);
        }
        #endregion
    }
}
