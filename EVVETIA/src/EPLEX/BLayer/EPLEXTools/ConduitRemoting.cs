/*
 * Lists message kinds, most of them named as MU responses, with no explicit values, so each
 * member's number is its position counted from zero; MUNone is 22 and Unused is 23.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum ConduitRemoting
    {
        MULoginResponse,
        MULogoutResponse,
        MUGetDoorListResponse,
        MUGetGlobalInfoResponse,
        MUGetDoorInfoResponse,
        MUGetDoorUsersResponse,
        MUSaveDoorsAuditsResponse,
        MUSaveSystemAuditsResponse,
        MUSaveDoorDiagnosticsResponse,
        MUUnknownCMDResponse,
        MUCommunicationErrorResponse,
        MUSaveDBErrorResponse,
        MUSaveDBOKResponse,
        MUPingResponse,
        MUGetDoorInfoResponseCFG0,
        MUGetDoorInfoResponseSCH0,
        MUGetDoorInfoResponseHVAC0,
        MUGetGlobalInfoResponseGCA,
        MUGetGlobalInfoResponseGK,
        MUGetGlobalInfoResponseLAD,
        MUGetGlobalInfoResponseSTZ,
        MUSaveAuditHeader_Standard,
        MUNone,

        // Names the data store and the mobile link use for no file, their cache slots and their
        // error reports.
        Unused,
        /// <summary>
        /// The members after Unused run from MUSaveDoorConfigRequest at 24 to Send at 28, and
        /// inserting any member above them renumbers all of them.
        /// </summary>
        MUSaveDoorConfigRequest,
        MUTrailDataResponse,
        MUSystemDataResponse,
        MUPasswordListResponse,
        Send
    }
}
