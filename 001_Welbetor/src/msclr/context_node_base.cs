/*
 * Base class of the interop holder classes, carrying one static flag set to true.
 */
namespace msclr
{
    namespace interop
    {
        internal partial class context_node_base
        {
            public static bool _Needs_Context = true;
        }
    }
}
