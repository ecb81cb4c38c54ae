using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Maps a failed native call to the wrappers' error code.
    /// </summary>
    public static class BkCommon
    {
        /// <summary>Bit that marks a wrapper error code.</summary>
        public const uint ErrorBit = 0x80000000u;

        /// <summary>
        /// Returns the error code for a failed call (never 0) and, when asked, logs the failure.
        /// </summary>
        public static long ToErrorCode(string methodName, string className, uint code, bool writeLog)
        {
            if (writeLog)
            {
                Logger.SetLog(LogType.ERROR, code, className, methodName + " failed.");
            }
            return ErrorBit | code;
        }
    }
}
