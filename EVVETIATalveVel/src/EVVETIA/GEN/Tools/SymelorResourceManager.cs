using System;
using System.Reflection;
using System.Resources;

namespace EVVETIA.GEN.Tools
{
    public enum eSymelorLanguages
    {
        English = 0
    }

    /// <summary>
    /// Reads strings from the resource table named by ProductStringResource in CallingAssembly.
    /// When the table or the token is absent, the token itself is returned.
    /// </summary>
    public class SymelorResourceManager
    {
        private static readonly SymelorResourceManager m_Instance = new SymelorResourceManager();

        public static SymelorResourceManager Instance
        {
            get { return m_Instance; }
        }

        public string ProductStringResource { get; set; }

        public Assembly CallingAssembly { get; set; }

        public string GetString(string token, eSymelorLanguages language)
        {
            try
            {
                string value = new ResourceManager(ProductStringResource, CallingAssembly).GetString(token);
                return value ?? token;
            }
            catch (Exception)
            {
                return token;
            }
        }
    }
}
