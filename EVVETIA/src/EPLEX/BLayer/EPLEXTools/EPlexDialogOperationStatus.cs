namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Success and ParameterFailure map to OK and Cancel dialog results.
    /// </summary>
    public enum EPlexDialogOperationStatus
    {
        None,
        Success, //equals return vbOK
        ParameterFailure, //equals return vbCancel
        InternalFailure,
        FatalFailure
    };
}
