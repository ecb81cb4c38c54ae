/*
 * Turns a method token carried inside a function-pointer value into the real entry address of that
 * method, resolved against this module.
 */
using System;
using System.Diagnostics;
using System.Security;

internal partial class Module1
{
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle module = GetThisModuleHandle();
		RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
		IntPtr pointer = method.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
