/*
 * Gives the ZRX structs and enums only the fields that the module reads, and backs a few exports
 * with plain code: object ids compare by the raw addresses of their stubs, arc angles are read
 * straight from two fields, and ZcString and XML-attribute assignment makes a _wcsdup copy before
 * freeing the old string, so assigning a record's own string back to it still works.
 */
using System;
using System.Runtime.InteropServices;

// Stand-in for the ZWCAD SDK (ZRX) types and the zwcad exports that the module uses. ZWCAD is not rebuilt:
// an object id orders by its stub, an arc holds its angles, a ZcString and the DMM records own copies of their strings.
internal unsafe struct ZcDbObjectId { internal ZcDbStub* mId; }
internal struct ZcDbStub { }
internal struct ZcDbArc
{
	internal double m_startAngle;
	internal double m_endAngle;
}
internal struct ZcDbCurve { }
internal struct ZcDbDimension { }
internal unsafe struct ZcDbDimData { internal ZcDbDimension* mpDim; }
internal struct ZcDbGripData { internal ZcGePoint3d m_gripPt; }

internal struct ZcGePoint2d
{
	internal double x;
	internal double y;
}
internal struct ZcGePoint3d
{
	internal double x;
	internal double y;
	internal double z;
}
internal struct ZcGeVector3d
{
	internal double x;
	internal double y;
	internal double z;
}
internal unsafe struct ZcGeMatrix3d { internal fixed double entry[16]; }

// a Ge entity: its implementation, deleted with it when mDelEnt is set
internal unsafe struct ZcGeEntity3d
{
	internal void* mpImpEnt;
	internal int mDelEnt;
}
internal struct ZcGeLineSeg3d { internal ZcGeEntity3d _base; }
internal struct ZcGeCircArc3d { internal ZcGeEntity3d _base; }
internal struct ZcGeCurve3d { internal ZcGeEntity3d _base; }
internal struct ZcGePolyline3d { internal ZcGeEntity3d _base; }
internal struct ZcGeSplineEnt3d { internal ZcGeEntity3d _base; }
internal struct ZcGeLine3d { internal ZcGeEntity3d _base; }
internal struct ZcGeLinearEnt3d { internal ZcGeEntity3d _base; }
internal struct ZcGeRay3d { internal ZcGeEntity3d _base; }

internal struct ZcCmEntityColor { internal int mRGBM; }
internal struct ZcCmTransparency { internal int mAM; }

internal struct ZcRxObject { }
internal struct ZcGiContext { }
internal struct ZcGiContextImp { }
internal struct ZcGiCommonDraw { }
internal struct ZcGiWorldDraw { }
internal struct ZcGiGeometry { internal enum TransparencyMode { } }
internal struct ZcGiWorldGeometry { }
internal struct ZcGiSubEntityTraits
{
	internal enum SelectionFlags { kNoSelectionFlags = 0 }
	internal enum ShadowFlags { kShadowsCastAndReceive = 0 }
}
internal struct ZcGiDrawableTraits { internal enum HighlightProperty { } }
internal struct ZcGiClipBoundary { }
internal struct ZcGiFill { }
internal struct ZcGiGdiDrawObject { }
internal struct ZcGiImageBGRA32 { }
internal struct ZcGiKernelDescriptor { internal ZcArray<nint> _base; }
internal struct ZcGiMapper { }
internal struct ZcGiPolyline { }
internal struct ZcGiVariant { }
internal enum ZcGiRegenType { kZcGiStandardDisplay = 2 }
internal enum ZcGiArcType { }
internal enum ZcGiLineType { }
internal struct ZcFontHandle { }
internal struct TextParams { }
internal struct FontInfo { }
internal enum Charset { }

internal static class ZcDb
{
	internal enum LineWeight { kLnWt000 = 0 }
	internal enum PlotStyleNameType { kPlotStyleNameByLayer = 0 }
}

internal static class Zcad
{
	internal enum ErrorStatus { eOk = 0, eNotImplementedYet = 1 }
}

internal static class ZcRx
{
	internal enum AppMsgCode { kInitAppMsg = 1, kUnloadAppMsg = 2 }
	internal enum AppRetCode { kRetOK = 0 }
}

internal unsafe struct ZcString { internal char* m_pStr; }
internal struct ZcUniqueString { }

internal unsafe struct ZcDMMXMLAttribute
{
	internal char* m_pNamespace;
	internal char* m_pNamespaceUrl;
	internal char* m_pAttName;
	internal char* m_pAttValue;
}
internal unsafe struct ZcDMMEPlotProperty
{
	internal char* m_pId;
	internal char* m_pType;
	internal char* m_pName;
	internal char* m_pValue;
	internal char* m_pUnits;
	internal char* m_pCategory;
	internal char* m_pNamespace;
	internal char* m_pNamespaceUrl;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ZcDMMWideString { }
internal struct ZcDMMNode { internal int m_nodeNumber; }

internal partial class Module1
{
	internal static unsafe bool c5ObjIdIsLessThan(ZcDbStub* lhs, ZcDbStub* rhs)
	{
		return lhs < rhs;
	}

	internal static unsafe bool c5ObjIdIsEqualTo(ZcDbStub* lhs, ZcDbStub* rhs)
	{
		return lhs == rhs;
	}

	// ZcDbArc::startAngle, endAngle
	internal static unsafe double ArcStartAngle(ZcDbArc* self)
	{
		return self->m_startAngle;
	}

	internal static unsafe double ArcEndAngle(ZcDbArc* self)
	{
		return self->m_endAngle;
	}

	// ~ZcGeEntity3d
	internal static unsafe void DestroyGeEntity(ZcGeEntity3d* self)
	{
		if (self->mDelEnt != 0)
		{
			NativeMemory.Free(self->mpImpEnt);
		}
		self->mpImpEnt = null;
	}

	// the RGB of an ACI colour as a COLORREF (0x00BBGGRR): the standard colours 0-9; 10-249 the hue wheel,
	// 15 degrees a ten, the last digit the shade (odd ones half saturated); 250-255 the greys
	internal static uint zcedGetRGB(int color)
	{
		uint[] standard = { 0x000000, 0x0000FF, 0x00FFFF, 0x00FF00, 0xFFFF00, 0xFF0000, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
		if (color < 10)
		{
			return standard[color];
		}
		if (color >= 250)
		{
			return (uint)(51 + (color - 250) * 204 / 5) * 0x010101U;
		}
		double[] shades = { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 };
		double hue = (color / 10 - 1) * 15.0, saturation = (color % 2 == 0) ? 1.0 : 0.5;
		uint rgb = 0U;
		for (int k = 0; k < 3; k++)
		{
			double level = Math.Clamp((120.0 - Math.Abs((hue - k * 120.0 + 540.0) % 360.0 - 180.0)) / 60.0, 0.0, 1.0);
			rgb |= (uint)Math.Round(shades[color % 10] * (1.0 - saturation + saturation * level) * 255.0) << (8 * k);
		}
		return rgb;
	}

	// ZcString: its characters, assignment (a copy of its own), equality (nonzero when equal)
	internal static unsafe char* ZcStringKwszPtr(ZcString* self)
	{
		return self->m_pStr;
	}

	internal static unsafe ZcString* ZcStringAssign(ZcString* self, char* pwsz)
	{
		char* copy = _wcsdup(pwsz);
		NativeMemory.Free(self->m_pStr);
		self->m_pStr = copy;
		return self;
	}

	internal static unsafe int ZcStringEqual(ZcString* self, char* pwsz)
	{
		return (new string(self->m_pStr) == new string(pwsz)) ? 1 : 0;
	}

	// ZcDMMXMLAttribute: assignment (copies of its own of the source's strings) and destructor
	internal static unsafe void CopyXMLAttribute(ZcDMMXMLAttribute* self, ZcDMMXMLAttribute* src)
	{
		for (int i = 0; i < 4; i++)
		{
			char* copy = _wcsdup(((char**)src)[i]);
			NativeMemory.Free(((char**)self)[i]);
			((char**)self)[i] = copy;
		}
	}

	internal static unsafe void DestroyXMLAttribute(ZcDMMXMLAttribute* self)
	{
		FreeStrings((char**)self, 4);
	}

	// ~ZcDMMEPlotProperty
	internal static unsafe void DestroyPlotProperty(ZcDMMEPlotProperty* self)
	{
		FreeStrings((char**)self, 8);
	}

	private static unsafe void FreeStrings(char** strings, int count)
	{
		for (int i = 0; i < count; i++)
		{
			NativeMemory.Free(strings[i]);
			strings[i] = null;
		}
	}

	// the host's heap: allocate, free, free a string that it handed out
	internal static unsafe void* HostAlloc(ulong size)
	{
		return NativeMemory.Alloc((nuint)size);
	}

	internal static unsafe void HostFree(void* p)
	{
		NativeMemory.Free(p);
	}

	internal static unsafe void HostFreeString(void* p)
	{
		NativeMemory.Free(p);
	}
}
