using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Converts the native time_t (seconds since 1970-01-01 UTC) to and from local DateTime.
    /// </summary>
    public static class Utility
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime ConvertToDateTime(int timeT)
        {
            return Epoch.AddSeconds(timeT).ToLocalTime();
        }

        public static int ConvertToTimeT(DateTime value)
        {
            return (int)(value.ToUniversalTime() - Epoch).TotalSeconds;
        }
    }
}
