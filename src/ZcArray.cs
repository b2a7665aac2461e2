using System.Runtime.InteropServices;

// The ZcArray instantiations that the module compiles: the block first, then the physical, logical and grow lengths.
// An array of pointers (ZcUniqueString*, void*, ZcDbCurve*) is a ZcArray<nint>.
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
		// Zeroed, so slots past the logical length hold zeroed elements.
		b->mpArray = (initPhysicalLength == 0) ? null : (T*)NativeMemory.AllocZeroed((nuint)initPhysicalLength, (nuint)sizeof(T));
		b->mPhysicalLen = initPhysicalLength;
		b->mLogicalLen = 0;
		// Each construction starts the grow length at 8.
		b->mGrowLen = 8;
	}

	// ~ZcArray: destroys the block's elements where they own something, frees the block
	internal static unsafe void ArrayDestroy<T>(ZcArray<T>* b, delegate*<T*, void> destroyElement) where T : unmanaged
	{
		// Every physical slot is destroyed, not just the logical ones, so destroyElement has to
		// accept a zeroed element; a null destroyElement skips this.
		for (int i = 0; destroyElement != null && i < b->mPhysicalLen; i++)
		{
			destroyElement(b->mpArray + i);
		}
		delete(b->mpArray);
		b->mpArray = null;
	}

	// operator=: the other array's attributes assigned into a block of its own, grown when too short
	internal static unsafe void ArrayAssign(ZcArray<ZcDMMXMLAttribute>* b, ZcArray<ZcDMMXMLAttribute>* src)
	{
		// A long enough block is reused, keeping any extra physical slots beyond the source's
		// length.
		if (b->mPhysicalLen < src->mLogicalLen)
		{
			ArrayDestroy(b, &DestroyXMLAttribute);
			ArrayConstruct(b, src->mLogicalLen);
		}
		for (int i = 0; i < src->mLogicalLen; i++)
		{
			// Each slot is either freshly zeroed or still holds an earlier attribute that the copy
			// overwrites.
			CopyXMLAttribute(b->mpArray + i, src->mpArray + i);
		}
		b->mLogicalLen = src->mLogicalLen;
	}
}
