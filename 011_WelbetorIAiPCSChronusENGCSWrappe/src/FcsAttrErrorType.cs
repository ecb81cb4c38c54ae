/*
 * Result codes for FCS attribute operations, with zero meaning success.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public enum FcsAttrErrorType
    {
        Succeed = 0,
        Project_Error = 1,
        Fcs_Error = 2,
        Create_Fcs_Path_Failed = 3,
        Api_Interface_Failed = 4
    }
}
