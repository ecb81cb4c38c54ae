namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKECHGHistLog
    {
        /// <summary>
        /// Releases the native log object and the resource library, each if held; clearing the
        /// fields makes a second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            if (histLog != null)
            {
                Module1.CBKECHGHistLog_Destructor(histLog);
                Module1.OperatorDelete(histLog);
                histLog = null;
            }
            if (s_hInstance != null)
            {
                Module1.BKEEngFreeLibrary(s_hInstance);
                s_hInstance = null;
            }
        }
    }
}
