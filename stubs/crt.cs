using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

// Stand-in for the C runtime that the module imports: operator new and delete, memmove, errno and the
// invalid-parameter report, _wcsdup, the module exit list, and exception_ptr's copy and release.
internal partial class Module1
{
	[ThreadStatic]
	private static unsafe int* errnoCell;

	// the module's exit routines, run last-first when the process ends
	internal static readonly Stack<IntPtr> exitRoutines = new Stack<IntPtr>();

	internal static unsafe void* @new(ulong _Size)
	{
		return NativeMemory.Alloc((nuint)_Size);
	}

	internal static unsafe void delete(void* p)
	{
		NativeMemory.Free(p);
	}

	internal static unsafe void delete(void* p, ulong _Size)
	{
		NativeMemory.Free(p);
	}

	internal static unsafe void* memmove(void* _Dst, void* _Src, ulong _Size)
	{
		Buffer.MemoryCopy(_Src, _Dst, _Size, _Size);
		return _Dst;
	}

	internal static unsafe int* _errno()
	{
		if (errnoCell == null)
		{
			errnoCell = (int*)NativeMemory.AllocZeroed(sizeof(int));
		}
		return errnoCell;
	}

	internal static void _invalid_parameter_noinfo()
	{
		Trace.WriteLine("invalid parameter passed to a C runtime function");
	}

	internal static unsafe char* _wcsdup(char* _String)
	{
		if (_String == null)
		{
			return null;
		}
		ulong bytes = (ulong)(MemoryMarshal.CreateReadOnlySpanFromNullTerminated(_String).Length + 1) * 2UL;
		return (char*)memmove(NativeMemory.Alloc((nuint)bytes), _String, bytes);
	}

	internal static unsafe int _atexit_m(delegate*<void> _Function)
	{
		if (exitRoutines.Count == 0)
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
			{
				while (exitRoutines.Count > 0)
				{
					((delegate*<void>)exitRoutines.Pop())();
				}
			};
		}
		exitRoutines.Push((IntPtr)_Function);
		return 0;
	}

	// exception_ptr: _Data1 the exception, _Data2 its reference count
	internal static unsafe void __ExceptionPtrCopy(void* _Dest, void* _Src)
	{
		*(std.exception_ptr*)_Dest = *(std.exception_ptr*)_Src;
		if (((std.exception_ptr*)_Src)->_Data2 != null)
		{
			++*(long*)((std.exception_ptr*)_Src)->_Data2;
		}
	}

	internal static unsafe void __ExceptionPtrDestroy(void* _Ptr)
	{
		std.exception_ptr* ptr = (std.exception_ptr*)_Ptr;
		if (ptr->_Data2 != null && --*(long*)ptr->_Data2 == 0L)
		{
			NativeMemory.Free(ptr->_Data1);
			NativeMemory.Free(ptr->_Data2);
		}
		ptr->_Data1 = ptr->_Data2 = null;
	}
}
