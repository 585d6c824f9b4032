using System.Configuration;

namespace EVVETIA.TalveVel.PLayer.Properties
{
    /// <summary>
    /// Per-user settings kept by the .NET settings store (user.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DiagnosticLockTypeIndex
        {
            get { return (int)this["DiagnosticLockTypeIndex"]; }
            set { this["DiagnosticLockTypeIndex"] = value; }
        }
    }
}
