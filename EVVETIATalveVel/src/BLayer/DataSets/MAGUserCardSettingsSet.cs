namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Declared in GlobalValues only; nothing reads or writes it, so its "Table" has no columns.
    /// </summary>
    public class MAGUserCardSettingsSet : DeclaredOnlySet
    {
    }
}
