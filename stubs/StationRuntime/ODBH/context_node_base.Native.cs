// Stand-in for the native heap calls the msclr context nodes make by their bare names (sized
// "delete" in part 001's handles, unsized "Delete" in part 008's): both go to the heap Module1
// keeps, the one the blocks came from.
namespace msclr
{
    namespace interop
    {
        internal partial class context_node_base
        {
            protected static unsafe void delete(void* block, uint size)
            {
                Module1.delete(block, size);
            }

            protected static unsafe void Delete(void* block)
            {
                Module1.OperatorDeleteArray(block);
            }
        }
    }
}
