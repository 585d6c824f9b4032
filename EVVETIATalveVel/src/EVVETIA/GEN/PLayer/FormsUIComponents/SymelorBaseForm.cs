using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// Common base of the application's main forms.
    /// </summary>
    public class SymelorBaseForm : Form
    {
        /// <summary>
        /// Application name, read and written by the derived base forms.
        /// </summary>
        protected string m_sApplicationName;
    }
}
