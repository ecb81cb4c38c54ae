// Stand-in for the operator station's native runtime as part 001's marshalers call it through
// NativeModule: the sized delete of the native heap, the same heap Module1 keeps.
internal static unsafe class NativeModule
{
    internal static void delete(void* block, uint size)
    {
        Module1.delete(block, size);
    }
}
