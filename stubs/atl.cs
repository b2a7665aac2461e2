using System.Runtime.InteropServices;

// Stand-in for the ATL (atlbase, atlstr, atlimage) and GDI+ types and exports that the module uses.
// GDI+ is not rebuilt: its start-ups are counted until released.
namespace ATL
{
	internal struct IAtlStringMgr { }
	internal struct CAtlStringMgr { }
	internal unsafe struct CNilStringData { internal IAtlStringMgr* pStringMgr; }
	internal struct CAtlReleaseManagedClassFactories { }
	internal unsafe struct CComBSTR { internal char* m_str; }
	internal struct CComVariant { internal tagVARIANT v; }
	internal struct CComCriticalSection { internal _RTL_CRITICAL_SECTION m_sec; }
	internal struct CFileTimeSpan { internal long m_nSpan; }
	internal unsafe struct CHandle { internal void* m_h; }

	// an owning pointer, freed by its destructor
	internal unsafe struct jo { internal void* m_p; }

	internal struct CImage
	{
		// GDI+'s start-up for CImage: its token, nonzero while started
		internal struct CInitGDIPlus { internal ulong m_dwToken; }
	}

	namespace ATLImplementationDetails
	{
		internal struct CAtlStringMgrStaticInitializer { }
		internal struct CImageStaticInitializer { }
	}

	// trace categories
	internal struct ln { }
	internal struct lq { }
	internal struct ls { }
	internal struct lu { }
	internal struct lx { }
	internal struct lz { }
	internal struct mb { }
	internal struct md { }
	internal struct mf { }
	internal struct mh { }
	internal struct mj { }
	internal struct ml { }
	internal struct mn { }
	internal struct mp { }
	internal struct mr { }
	internal struct mt { }
	internal struct mv { }
	internal struct mx { }
	internal struct mz { }
	internal struct nb { }
	internal struct nd { }
	internal struct nf { }
	internal struct nh { }
}

namespace Gdiplus
{
	internal struct GpPath { }
	internal unsafe struct GraphicsPath { internal GpPath* nativePath; }
}

internal partial class Module1
{
	// the module's string manager, made on the first call
	private static unsafe ATL.CAtlStringMgr* stringMgr;

	// CImage's statics set up (ConstructDCCache, ConstructInitGDIPlus) and GDI+ start-ups, not yet released
	internal static int imageStatics;
	internal static int gdiplusStartups;

	internal static unsafe ATL.CAtlStringMgr* GetStringMgr()
	{
		if (stringMgr == null)
		{
			stringMgr = (ATL.CAtlStringMgr*)NativeMemory.AllocZeroed((nuint)sizeof(ATL.CAtlStringMgr));
		}
		return stringMgr;
	}

	// CImage's DC cache and GDI+ holder
	internal static void ConstructDCCache()
	{
		imageStatics++;
	}

	internal static void ConstructInitGDIPlus()
	{
		imageStatics++;
	}

	internal static unsafe void ReleaseImageStatics(ATL.ATLImplementationDetails.CImageStaticInitializer* self)
	{
		imageStatics = 0;
	}

	// CInitGDIPlus: starts GDI+ once
	internal static unsafe void StartGDIPlus(ATL.CImage.CInitGDIPlus* self)
	{
		if (self->m_dwToken == 0UL)
		{
			// No GDI+ is started here: the token is just the running count. ATL's CInitGDIPlus
			// calls GdiplusStartup instead.
			self->m_dwToken = (ulong)++gdiplusStartups;
		}
	}

	internal static unsafe void ReleaseGDIPlus(ATL.CImage.CInitGDIPlus* self)
	{
		if (self->m_dwToken != 0UL)
		{
			self->m_dwToken = 0UL;
			gdiplusStartups--;
		}
	}

	internal static unsafe void DestroyOwningPointer(ATL.jo* self)
	{
		NativeMemory.Free(self->m_p);
		self->m_p = null;
	}
}
