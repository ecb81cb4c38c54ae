using System;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log
{
    /// <summary>
    /// Log of the alarm-setpoint programs, written to the suite's log.
    /// </summary>
    public static class LogUtil
    {
        private const string Source = "AlarmSetpoint";

        /// <summary>
        /// Writes one entry; with an exception, the exception follows the message.
        /// </summary>
        public static void Write(LogType type, Exception exception, string message)
        {
            Logger.SetLog(type, CommonValue.MSGNO_ERR_NONE, Source, message);
            if (exception != null)
            {
                Logger.SetExceptionLog(type, CommonValue.MSGNO_ERR_NONE, Source, exception);
            }
        }
    }
}
