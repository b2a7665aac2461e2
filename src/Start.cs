using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The module's globals, its start (the units' static initializers), its exit routines, its lock and its entry point.
internal partial class Module1
{
	// the module lock: the lock object's GCHandle as a pointer, and the count of references
	internal static unsafe void* lockHandle;
	internal static int lockRefCount;

	// 2*pi, set by InitTwoPi
	internal static double twoPi;

	// the preview length that the caller sets, and the visible fuzz, 1 / g_iLength
	internal static int g_iLength;
	/// <summary>
	/// With g_iLength at 200 the fuzz is 0.005.
	/// </summary>
	internal static double g_visibleFuzz;

	// the module pen, held from the load, and the pen that it replaced in the memory DC
	internal static unsafe CPen* g_pPen = (CPen*)NativeMemory.AllocZeroed((nuint)sizeof(CPen));
	internal static unsafe CPen* g_pOldPen;

	// CImage's statics and its GDI+ start-up, set up at the load
	internal static unsafe ATL.ATLImplementationDetails.CImageStaticInitializer* s_imageStaticInitializer = (ATL.ATLImplementationDetails.CImageStaticInitializer*)NativeMemory.AllocZeroed((nuint)sizeof(ATL.ATLImplementationDetails.CImageStaticInitializer));
	internal static unsafe ATL.CImage.CInitGDIPlus* s_initGDIPlus = (ATL.CImage.CInitGDIPlus*)NativeMemory.AllocZeroed((nuint)sizeof(ATL.CImage.CInitGDIPlus));

	// the module's start: the static initializers of Module1.VectorsAndGi.cs, Module1.TreesArraysAndGdi.cs and modInternals.cs, in order
	[ModuleInitializer]
	internal static unsafe void ModuleStart()
	{
		// The steps run in the units' order, each unit's exit registration just before or after
		// its initializer as shown; keep the sequence when adding a unit.
		RegisterExitHandler();
		RunInitializer();
		RegisterFirstModuleExit();
		RunFirstInitializer();
		RegisterSecondModuleExit();
		RunSecondInitializer();
		InitImageStatics(s_imageStaticInitializer);
		InitGdiPlus(s_initGDIPlus);
		RegisterThirdModuleExit();
		RegisterAtExit();
		StaticInitNoOp();
		StringMgrStaticInitialize();
		// Until this last step twoPi holds 0, so nothing earlier in the start may read it.
		InitTwoPi();
	}

	// ZWCAD starts and ends a ZRX module through its entry point
	internal static unsafe ZcRx.AppRetCode zcrxEntryPoint(ZcRx.AppMsgCode msg, void* pkt)
	{
		if (msg == ZcRx.AppMsgCode.kInitAppMsg)
		{
			initApp();
		}
		else if (msg == ZcRx.AppMsgCode.kUnloadAppMsg)
		{
			unloadApp();
		}
		// Every message, handled or not, answers kRetOK.
		return ZcRx.AppRetCode.kRetOK;
	}

	// the exit routines, each undoing what its unit set up
	internal static void ExitNoOp()
	{
	}

	internal static unsafe void ExitImageStatics()
	{
		ReleaseImageStatics(s_imageStaticInitializer);
	}

	internal static unsafe void ExitGDIPlus()
	{
		ReleaseGDIPlus(s_initGDIPlus);
	}

	internal static unsafe void ExitModulePen()
	{
		GdiObjectDelete((CGdiObject*)g_pPen);
	}

	internal static unsafe void ExitStringMgr()
	{
		StringMgrDestruct(GetStringMgr());
	}

	// the lock object: a new handle for it in lockHandle; the object, or null; the handle freed and lockHandle cleared
	internal static unsafe void StoreLockObject(object value)
	{
		// A Normal handle keeps the object reachable until FreeLockHandle frees it; the pointer
		// form lets it sit in a void* field.
		lockHandle = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(value));
	}

	internal static unsafe object GetLockObject()
	{
		// A null lockHandle means no object is stored; GCHandle.FromIntPtr would throw on a zero
		// pointer, so null is answered instead.
		return (lockHandle == null) ? null : GCHandle.FromIntPtr((IntPtr)lockHandle).Target;
	}

	internal static unsafe void FreeLockHandle()
	{
		GCHandle.FromIntPtr((IntPtr)lockHandle).Free();
		// Cleared so that GetLockObject answers null afterwards rather than resolving a freed
		// handle.
		lockHandle = null;
	}
}
