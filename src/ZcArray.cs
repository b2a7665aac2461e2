global using yr = ZcArray<ZcGePoint3d>;
global using yq = ZcArray<int>;
global using nw = ZcArray<nint>;
global using zl = ZcArray<ZcGeLineSeg3d>;
global using zm = ZcArray<ZcGeMatrix3d>;
global using nt = ZcArray<nint>;
global using gv = ZcArray<ZcDbObjectId>;
global using ha = ZcArray<nint>;
global using gw = ZcArray<ZcDMMWideString>;
global using ny = ZcArray<ZcDMMEPlotProperty>;
global using nx = ZcArray<ZcDMMXMLAttribute>;

using System.Runtime.InteropServices;

// The ZcArray instantiations that the module compiles: the block first, then the physical, logical and grow lengths.
// nw holds ZcUniqueString pointers, nt void pointers and ha ZcDbCurve pointers.
internal unsafe struct ZcArray<T> where T : unmanaged
{
	internal T* mpArray;
	internal int mPhysicalLen;
	internal int mLogicalLen;
	internal int mGrowLen;
}

internal partial class Module1
{
	// ZcArray(initPhysicalLength): a zeroed block of that many elements (none for 0), no element in use, the starting grow length
	internal static unsafe void ArrayConstruct<T>(ZcArray<T>* b, int initPhysicalLength) where T : unmanaged
	{
		b->mpArray = (initPhysicalLength == 0) ? null : (T*)NativeMemory.AllocZeroed((nuint)initPhysicalLength, (nuint)sizeof(T));
		b->mPhysicalLen = initPhysicalLength;
		b->mLogicalLen = 0;
		b->mGrowLen = 8;
	}

	// ~ZcArray: destroys the block's elements where they own something, frees the block
	internal static unsafe void ArrayDestroy<T>(ZcArray<T>* b, delegate*<T*, void> destroyElement) where T : unmanaged
	{
		for (int i = 0; destroyElement != null && i < b->mPhysicalLen; i++)
		{
			destroyElement(b->mpArray + i);
		}
		delete(b->mpArray);
		b->mpArray = null;
	}

	internal static unsafe void eje(yr* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void ejf(yr* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void ejh(yq* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void eji(yq* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void ejj(nw* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void ekl(zl* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void ejl(zl* b, int A_0)
	{
		ArrayDestroy(b, &DestroyLineSeg);
	}

	internal static unsafe void ejp(zm* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void eva(nt* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void evc(gv* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void evd(gv* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void dxa(ha* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void dsu(gw* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void dsv(gw* b, int A_0)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void dsz(ny* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void dta(ny* b, int A_0)
	{
		ArrayDestroy(b, &dgb);
	}

	internal static unsafe void dsw(nx* b, int A_0)
	{
		ArrayDestroy(b, &dfq);
	}

	// operator=: the other array's attributes assigned into a block of its own, grown when too short
	internal static unsafe void dsx(nx* b, nx* src)
	{
		if (b->mPhysicalLen < src->mLogicalLen)
		{
			dsw(b, 0);
			ArrayConstruct(b, src->mLogicalLen);
		}
		for (int i = 0; i < src->mLogicalLen; i++)
		{
			dfp(b->mpArray + i, src->mpArray + i);
		}
		b->mLogicalLen = src->mLogicalLen;
	}
}
