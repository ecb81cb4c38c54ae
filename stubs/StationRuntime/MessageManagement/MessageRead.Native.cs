// Stand-in for the native message-runtime entry points part 008's MessageRead calls as its own
// static members (T_*): they go to the message runtime stand-in, Module1.
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    public partial class MessageRead
    {
        private static unsafe int T_BKHMsRegistChange(HWND__* window, uint messageId, uint bufferKinds)
        {
            return Module1.BKHMsRegistChange(window, messageId, bufferKinds);
        }

        private static unsafe int T_BKHMsCancelChange(HWND__* window)
        {
            return Module1.BKHMsCancelChange(window);
        }

        private static unsafe void T_BasLog(LogType type, ulong code, sbyte* source, sbyte* message)
        {
            Module1.WriteLog(type, code, source, message);
        }

        private static ulong T_BpeMakeErrorCode(SeverityCode severity, uint module, uint detail)
        {
            return Module1.MakeErrorCode(severity, module, detail);
        }
    }
}
