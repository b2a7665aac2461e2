using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// Stand-in for the Win32, GDI and COM (OleAut32) calls and types that the module imports.
// GDI does not run here: a GDI object's handle points at what the object was made from
// (a pen at its LOGPEN, a brush at its LOGBRUSH, a rectangle region at its RECT, a polygon region at
// its fill mode and point count, then the points), and lives until DeleteObject.
internal struct tagPOINT
{
	internal int x;
	internal int y;
}

internal struct tagRECT
{
	internal int left;
	internal int top;
	internal int right;
	internal int bottom;
}

internal struct tagLOGPEN
{
	internal uint lopnStyle;
	internal tagPOINT lopnWidth;
	internal uint lopnColor;
}

internal struct tagLOGBRUSH
{
	internal uint lbStyle;
	internal uint lbColor;
	internal ulong lbHatch;
}

// VARIANT: the type, then the value (a 4-byte int or a BSTR among others)
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct tagVARIANT
{
	[FieldOffset(0)] internal ushort vt;
	[FieldOffset(8)] internal int lVal;
	[FieldOffset(8)] internal char* bstrVal;
}

internal unsafe struct _RTL_CRITICAL_SECTION
{
	internal void* DebugInfo;
	internal int LockCount;
	internal int RecursionCount;
	internal void* OwningThread;
	internal void* LockSemaphore;
	internal ulong SpinCount;
}

internal partial class Module1
{
	// the GDI objects not yet deleted
	internal static readonly HashSet<IntPtr> gdiObjects = new HashSet<IntPtr>();

	private static unsafe void* NewGdiObject(ulong bytes)
	{
		void* h = NativeMemory.AllocZeroed((nuint)bytes);
		gdiObjects.Add((IntPtr)h);
		return h;
	}

	internal static unsafe void* CreatePen(int iStyle, int cWidth, uint color)
	{
		tagLOGPEN* pen = (tagLOGPEN*)NewGdiObject((ulong)sizeof(tagLOGPEN));
		pen->lopnStyle = (uint)iStyle;
		pen->lopnWidth.x = cWidth;
		pen->lopnColor = color;
		return pen;
	}

	internal static unsafe void* CreateSolidBrush(uint color)
	{
		tagLOGBRUSH* brush = (tagLOGBRUSH*)NewGdiObject((ulong)sizeof(tagLOGBRUSH));
		brush->lbColor = color;
		return brush;
	}

	internal static unsafe void* CreateRectRgn(int x1, int y1, int x2, int y2)
	{
		tagRECT* rect = (tagRECT*)NewGdiObject((ulong)sizeof(tagRECT));
		*rect = new tagRECT { left = x1, top = y1, right = x2, bottom = y2 };
		return rect;
	}

	internal static unsafe void* CreatePolygonRgn(tagPOINT* pptl, int cPoint, int iMode)
	{
		int* rgn = (int*)NewGdiObject(8UL + (ulong)(cPoint * sizeof(tagPOINT)));
		rgn[0] = iMode;
		rgn[1] = cPoint;
		memmove(rgn + 2, pptl, (ulong)(cPoint * sizeof(tagPOINT)));
		return rgn;
	}

	internal static unsafe int DeleteObject(void* ho)
	{
		if (!gdiObjects.Remove((IntPtr)ho))
		{
			return 0;
		}
		NativeMemory.Free(ho);
		return 1;
	}

	// InitializeCriticalSectionEx: nonzero on success
	internal static unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* lpCriticalSection, uint dwSpinCount, uint Flags)
	{
		*lpCriticalSection = new _RTL_CRITICAL_SECTION { LockCount = -1, SpinCount = dwSpinCount };
		return 1;
	}

	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection)
	{
		*lpCriticalSection = default(_RTL_CRITICAL_SECTION);
	}

	internal static uint GetLastError()
	{
		return (uint)Marshal.GetLastPInvokeError();
	}

	internal static void RaiseException(uint dwExceptionCode, uint dwExceptionFlags, uint nNumberOfArguments, long lpArguments)
	{
		// This throws a managed exception instead of raising a structured exception; the flags and
		// arguments are ignored.
		throw new ExternalException("exception 0x" + dwExceptionCode.ToString("X8"), (int)dwExceptionCode);
	}

	// a BSTR: its byte length, the bytes, then a null character; a null source gives zeroed bytes
	internal static unsafe char* SysAllocStringByteLen(sbyte* psz, uint len)
	{
		byte* block = (byte*)NativeMemory.AllocZeroed((nuint)len + 6U);
		*(uint*)block = len;
		if (psz != null)
		{
			memmove(block + 4, psz, len);
		}
		return (char*)(block + 4);
	}

	internal static unsafe uint SysStringByteLen(char* bstr)
	{
		return (bstr == null) ? 0U : *(uint*)((byte*)bstr - 4);
	}

	// VariantCopy: the value, with a BSTR of its own
	internal static unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
	{
		*pvargDest = *pvargSrc;
		// Only a BSTR gets a copy of its own. Unlike OleAut32, the destination is not cleared
		// first and interface pointers are not AddRef'd.
		if (pvargSrc->vt == 8 && pvargSrc->bstrVal != null)
		{
			pvargDest->bstrVal = SysAllocStringByteLen((sbyte*)pvargSrc->bstrVal, SysStringByteLen(pvargSrc->bstrVal));
		}
		return 0;
	}
}
