/*
 * Numeric codes for a kill request and its answer; an answer of 0 means no action.
 */
namespace CENTUMVP.ENG.UTY.HISCVLIB
{
    public enum msgCodeKillAns
    {
        ReqKill              = 1035,
        CanKill              = 1034
    }

    public enum retCodeKillAns
    {
        AnsNop               = 0, 
        AnsYes               = 256, 
        AnsNo                = 512, 
    }
}
