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

	// ~ZcArray: destroys the block's elements where they own something, frees the block; flag 1 deletes the array itself too
	internal static unsafe void ArrayDestroy<T>(ZcArray<T>* b, uint flags, delegate*<T*, void> destroyElement) where T : unmanaged
	{
		for (int i = 0; destroyElement != null && i < b->mPhysicalLen; i++)
		{
			destroyElement(b->mpArray + i);
		}
		delete(b->mpArray);
		b->mpArray = null;
		if ((flags & 1U) != 0U)
		{
			delete(b, (ulong)sizeof(ZcArray<T>));
		}
	}

	internal static unsafe void eje(yr* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void ejf(yr* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void ejh(yq* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void eji(yq* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void ejj(nw* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void ekl(zl* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void ejl(zl* b, uint flags)
	{
		ArrayDestroy(b, flags, &DestroyLineSeg);
	}

	internal static unsafe void ejp(zm* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void eva(nt* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void evc(gv* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void evd(gv* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void dxa(ha* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void dsu(gw* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void dsv(gw* b, uint flags)
	{
		ArrayDestroy(b, flags, null);
	}

	internal static unsafe void dsz(ny* b, int initPhysicalLength)
	{
		ArrayConstruct(b, initPhysicalLength);
	}

	internal static unsafe void dta(ny* b, uint flags)
	{
		ArrayDestroy(b, flags, &dgb);
	}

	internal static unsafe void dsw(nx* b, uint flags)
	{
		ArrayDestroy(b, flags, &dfq);
	}

	// operator=: the other array's attributes assigned into a block of its own, grown when too short
	internal static unsafe void dsx(nx* b, nx* src)
	{
		if (b->mPhysicalLen < src->mLogicalLen)
		{
			dsw(b, 0U);
			ArrayConstruct(b, src->mLogicalLen);
		}
		for (int i = 0; i < src->mLogicalLen; i++)
		{
			dfp(b->mpArray + i, src->mpArray + i);
		}
		b->mLogicalLen = src->mLogicalLen;
	}
}
