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
        QuitSavingQuestion,

        // Other spellings the forms use; each equals the kind it means.
        Information = Info,
        INFO = Info,
        INFORMATION = Info,
        WARNING = Warning,
        ERROR = Error,
        QUESTION = DoSavingQuestion,
        QUESTION_DO_SAVE = DoSavingQuestion,
        SAVE = QuitSavingQuestion,
        QUESTION_QUIT_SAVE = QuitSavingQuestion
    }
}
