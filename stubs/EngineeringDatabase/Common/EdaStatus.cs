// Stand-in for the native engineering libraries: the processing codes they return (0 = done).
// 0x2000010B (not found) and 0x20000116 (no information) are the codes the wrappers themselves
// name; the others are this stand-in's, in the same range.
namespace EngineeringDatabase
{
    internal static class EdaStatus
    {
        public const uint OK = 0u;
        public const uint NotOpen = 0x20000101u;
        public const uint AlreadyOpen = 0x20000102u;
        public const uint ReadOnly = 0x20000103u;
        public const uint NotLocked = 0x20000104u;
        public const uint AccessDenied = 0x20000105u;
        public const uint NotInitialized = 0x20000106u;
        public const uint InvalidArgument = 0x20000107u;
        public const uint TableNotOpen = 0x20000108u;
        public const uint TableLocked = 0x20000109u;
        public const uint NoProject = 0x2000010Au;
        public const uint NotFound = 0x2000010Bu;
        public const uint NoInfo = 0x20000116u;
    }
}
