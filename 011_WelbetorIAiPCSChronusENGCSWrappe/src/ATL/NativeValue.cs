/*
 * Wraps a four-byte native value type. Assignment and destruction both go through native routines
 * on Module1, which take raw pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct NativeValue
	{
		public static unsafe void Assign(NativeValue* target, NativeValue* source)
		{
			Module1.NativeValue_Assign(target, source);
		}
		public static unsafe void Destroy(NativeValue* value)
		{
			Module1.NativeValue_Destructor(value);
		}
	}
}
