namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Message kinds shown to the operator, including save prompts.
    /// </summary>
    public enum EPlexMessageTypes
    {
        Info,
        Warning,
        Error,
        DoSavingQuestion,
        QuitSavingQuestion
    }
}
