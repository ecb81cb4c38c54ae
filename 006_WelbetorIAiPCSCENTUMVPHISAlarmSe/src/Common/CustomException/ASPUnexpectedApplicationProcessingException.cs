using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.CustomException
{
    /// <summary>
    /// Thrown when the alarm-setpoint programs are used in a way their processing does not allow.
    /// </summary>
    public class ASPUnexpectedApplicationProcessingException : ApplicationException
    {
        public ASPUnexpectedApplicationProcessingException(string message)
            : base(message)
        {
        }
    }
}
