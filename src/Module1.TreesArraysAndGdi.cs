/*
 * Provides low-level helpers over native memory: element access and copying for growable arrays of
 * points, ints, line segments, ids and pointers; node allocation and iteration for two ordered
 * trees keyed by object ids; GDI pen and region creation; GDI+ and image static setup; and a
 * reference-counted lock shared by the process. Array accessors read the element buffer pointer
 * from the array's first 8 bytes and offset it by index times a fixed stride. Tree iterators hold
 * only a node pointer, so comparing, dereferencing and stepping all work on that one 8-byte field,
 * and each entry's value starts 32 bytes into its node. Key order for both trees comes from
 * c5ObjIdIsLessThan on the stub pointer inside each id. EnterLock and ExitLock need a lock object,
 * which AddLockRef creates, and ReleaseLockRef frees the handle once the count falls back to zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Passes the same address, reinterpreted as the base draw type, to ehb.
	/// </summary>
	internal static unsafe void DestroyCustomWorldDrawForVP(AsdkCustomWorldDrawForVP* b)
	{
		ehb((AsdkCustomWorldDraw*)b);
	}

	internal static unsafe void DestroyCustomWorldGeometryForVP(AsdkCustomWorldGeometryForVP* b)
	{
		eex((AsdkCustomWorldGeometry*)b);
	}

	internal static unsafe void DestroyPointArray(ZcArray<ZcGePoint3d>* b)
	{
		// Passes null as the element callback, so no per-element teardown runs before the storage
		// is released; the id, int, pointer, string and matrix arrays do the same.
		ArrayDestroy(b, null);
	}

	/// <summary>
	/// Reads the buffer pointer from the array's first 8 bytes and steps 24 bytes per index, so
	/// index 2 lands 48 bytes past the start. The index is not checked against the length, so
	/// callers must keep it in range.
	/// </summary>
	internal static unsafe ZcGePoint3d* PointArrayAt(ZcArray<ZcGePoint3d>* b, int A_0)
	{
		return (ZcGePoint3d*)(A_0 * 24L + *((long*)b));
	}

	internal static unsafe ZcArray<ZcGePoint3d>* ConstructPointArray(ZcArray<ZcGePoint3d>* b)
	{
		// Builds an empty array in place with a zero argument and returns the same pointer, so
		// construction can be used inside an expression.
		ArrayConstruct(b, 0);
		return b;
	}

	internal static unsafe void DestroyIntArray(ZcArray<int>* b)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe int* IntArrayAt(ZcArray<int>* b, int A_0)
	{
		// Steps 4 bytes per index, so index 3 is 12 bytes past the buffer start; there is no range
		// check.
		return (int*)(A_0 * 4L + *((long*)b));
	}

	internal static unsafe ZcArray<int>* ConstructIntArray(ZcArray<int>* b)
	{
		ArrayConstruct(b, 0);
		return b;
	}

	internal static unsafe void DestroyStringArray(ZcArray<nint>* b)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void DestroyLineSegArray(ZcArray<ZcGeLineSeg3d>* b)
	{
		// Unlike the other destroy helpers, passes DestroyLineSeg as the element callback, so each
		// segment's geometry entity is torn down before the storage goes.
		ArrayDestroy(b, &DestroyLineSeg);
	}

	internal static unsafe ZcGeLineSeg3d* LineSegArrayAt(ZcArray<ZcGeLineSeg3d>* b, int A_0)
	{
		// Steps 16 bytes per segment, so index 1 starts 16 bytes in. LineSegArrayAtConst computes
		// the same address.
		return (ZcGeLineSeg3d*)(A_0 * 16L + *((long*)b));
	}

	internal static unsafe ZcGeLineSeg3d* LineSegArrayAtConst(ZcArray<ZcGeLineSeg3d>* b, int A_0)
	{
		return (ZcGeLineSeg3d*)(A_0 * 16L + *((long*)b));
	}

	internal static unsafe void DestroyMatrixArray(ZcArray<ZcGeMatrix3d>* b)
	{
		ArrayDestroy(b, null);
	}

	/// <summary>
	/// Overwrites the whole 32-bit field rather than OR-ing bits in, so any bits set earlier are
	/// cleared.
	/// </summary>
	internal static unsafe zn* AssignBits(zn* b, uint bitData)
	{
		*((int*)b) = (int)bitData;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TestBit(zn* b, uint bit)
	{
		int result;
		// True when any bit of the mask is set. With a stored 5 (binary 101), bit 4 gives true and
		// bit 2 gives false; a mask of 6 also gives true because its 4 bit matches.
		if ((*((int*)b) & (int)bit) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal static unsafe int* ForwardIntPtr(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyLineSeg(ZcGeLineSeg3d* b)
	{
		DestroyGeEntity((ZcGeEntity3d*)b);
	}

	/// <summary>
	/// Always destroys the geometry entity, but frees the 16-byte block only when the low bit of
	/// A_0 is set, so a flag of 0 leaves the storage to the caller. Returns b in both cases.
	/// </summary>
	internal static unsafe void* DeleteLineSeg(ZcGeLineSeg3d* b, uint A_0)
	{
		DestroyGeEntity((ZcGeEntity3d*)b);
		if ((A_0 & 1u) != 0)
		{
			delete((void*)b, 16uL);
		}
		return (void*)b;
	}

	/// <summary>
	/// Lengths are element counts scaled by 8 bytes per pointer. bSameBuffer selects the
	/// overlap-safe memmove path in MoveMemoryChecked; otherwise memcpy_s copies, with nBufLen
	/// bounding the destination. A zero nCount copies nothing.
	/// </summary>
	internal static unsafe void CopyStringPtrs(ZcUniqueString** pDest, ulong nBufLen, ZcUniqueString** pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckStringPtrCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		if (nCount > 0)
		{
			if (bSameBuffer)
			{
				MoveMemoryChecked((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
			else
			{
				memcpy_s((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
		}
	}

	/// <summary>
	/// Same pattern at 4 bytes per int: nBufLen 10 and nCount 3 give a 40-byte destination limit
	/// and a 12-byte copy.
	/// </summary>
	internal static unsafe void CopyInts(int* pDest, ulong nBufLen, int* pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckIntCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		if (nCount > 0)
		{
			if (bSameBuffer)
			{
				MoveMemoryChecked((void*)pDest, nBufLen * 4, (void*)pSource, nCount * 4);
			}
			else
			{
				memcpy_s((void*)pDest, nBufLen * 4, (void*)pSource, nCount * 4);
			}
		}
	}

	/// <summary>
	/// Same pattern at 24 bytes per point: nBufLen 5 and nCount 2 give a 120-byte limit and a
	/// 48-byte copy. CopyIds and CopyPtrs use 8 bytes per element.
	/// </summary>
	internal static unsafe void CopyPoints(ZcGePoint3d* pDest, ulong nBufLen, ZcGePoint3d* pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckPointCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		if (nCount > 0)
		{
			if (bSameBuffer)
			{
				MoveMemoryChecked((void*)pDest, nBufLen * 24, (void*)pSource, nCount * 24);
			}
			else
			{
				memcpy_s((void*)pDest, nBufLen * 24, (void*)pSource, nCount * 24);
			}
		}
	}

	internal static unsafe ZcGePoint3d* ForwardPoint(ZcGePoint3d* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ZcGeLineSeg3d* ForwardLineSeg(ZcGeLineSeg3d* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ZcGeMatrix3d* ForwardMatrix(ZcGeMatrix3d* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CheckMatrixCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcGeMatrix3d* pDest, ulong nBufLen, ZcGeMatrix3d* pSource, ulong nCount)
	{
	}

	internal static unsafe void CheckLineSegCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcGeLineSeg3d* pDest, ulong nBufLen, ZcGeLineSeg3d* pSource, ulong nCount)
	{
	}

	internal static unsafe void CheckStringPtrCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcUniqueString** pDest, ulong nBufLen, ZcUniqueString** pSource, ulong nCount)
	{
	}

	internal static unsafe void CheckIntCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, int* pDest, ulong nBufLen, int* pSource, ulong nCount)
	{
	}

	internal static unsafe void CheckPointCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcGePoint3d* pDest, ulong nBufLen, ZcGePoint3d* pSource, ulong nCount)
	{
	}

	internal static unsafe void RegisterFirstModuleExit()
	{
		// Registers ExitImageStatics with _atexit_m, so the image statics built by
		// InitImageStatics are torn down when the module exits.
		_atexit_m(&ExitImageStatics);
	}

	internal static unsafe void RunFirstInitializer()
	{
		// Calls GetStringMgr only for its effect and discards the result; RunSecondInitializer
		// does the same.
		GetStringMgr();
	}

	internal static unsafe int MoveMemoryChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		int result;
		// A zero source size returns 0 before any pointer is checked, so null pointers with
		// nothing to copy still succeed.
		if (_SourceSize == 0)
		{
			result = 0;
		}
		else if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			result = 34;
		}
		else
		{
			// Reached only after all checks pass; memmove copes with overlapping ranges, which is
			// why the same-buffer copies route here.
			memmove(_Destination, _Source, _SourceSize);
			result = 0;
		}
		return result;
	}

	internal static unsafe tagRECT* GetRectPointer(CRect* b)
	{
		return (tagRECT*)b;
	}

	internal static unsafe void* AllocateBuffer(ulong nSize)
	{
		return @new(nSize);
	}

	internal static unsafe void RegisterSecondModuleExit()
	{
		// Registers ExitGDIPlus to run at module exit.
		_atexit_m(&ExitGDIPlus);
	}

	internal static unsafe void RunSecondInitializer()
	{
		GetStringMgr();
	}

	internal static unsafe int CreatePenHandle(CPen* b, int nPenStyle, int nWidth, uint crColor)
	{
		// Creates a GDI pen and attaches its handle to the wrapper object. The return value is
		// GdiObjectAttach's result, not the handle.
		return GdiObjectAttach((CGdiObject*)b, CreatePen(nPenStyle, nWidth, crColor));
	}

	internal static unsafe int CreateRectRegion(CRgn* b, int x1, int y1, int x2, int y2)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateRectRgn(x1, y1, x2, y2));
	}

	internal static unsafe int CreatePolygonRegion(CRgn* b, tagPOINT* lpPoints, int nCount, int nMode)
	{
		// lpPoints must hold nCount points; nMode is the polygon fill mode passed straight to
		// CreatePolygonRgn.
		return GdiObjectAttach((CGdiObject*)b, CreatePolygonRgn(lpPoints, nCount, nMode));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullId(ZcDbObjectId* b)
	{
		// An id counts as null when its stub pointer, stored in the first 8 bytes, is zero.
		return *(long*)b == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIdLessThan(ZcDbObjectId* b, ZcDbObjectId* A_0)
	{
		// Orders ids by the stub pointers in their first 8 bytes through c5ObjIdIsLessThan.
		// CompareKeys, SetKeyLess and MapKeyLess apply the same rule for the two trees.
		ZcDbStub* right = (ZcDbStub*)*(long*)A_0;
		return c5ObjIdIsLessThan((ZcDbStub*)*(long*)b, right);
	}

	internal static unsafe char* GetStringChars(ZcString* b)
	{
		return ZcStringKwszPtr(b);
	}

	internal static unsafe ZcString* AssignString(ZcString* b, char* pwsz)
	{
		return ZcStringAssign(b, pwsz);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(ZcString* b, char* pwsz)
	{
		int result;
		// Maps ZcStringEqual's int result to bool, with any nonzero value counting as a match.
		if (ZcStringEqual(b, pwsz) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Overwrites the first 8 bytes of the GraphicsPath with the native path pointer.
	/// </summary>
	internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* b, Gdiplus.GpPath* nativePath)
	{
		*(long*)b = (long)nativePath;
	}

	internal static unsafe ATL.ATLImplementationDetails.CImageStaticInitializer* InitImageStatics(ATL.ATLImplementationDetails.CImageStaticInitializer* b)
	{
		// Constructs the DC cache first and then the GDI+ init object, returning b unchanged.
		ConstructDCCache();
		ConstructInitGDIPlus();
		return b;
	}

	internal static unsafe void InitGdiPlus(ATL.CImage.CInitGDIPlus* b)
	{
		StartGDIPlus(b);
	}

	internal static void UpdateVisibleFuzz()
	{
		// Stores the reciprocal of g_iLength: a length of 200 gives 0.005. Because the division is
		// floating point, a zero length gives infinity instead of throwing.
		g_visibleFuzz = 1.0 / g_iLength;
	}

	internal static unsafe void RegisterThirdModuleExit()
	{
		_atexit_m(&ExitModulePen);
	}

	internal static unsafe void changePenByIdx(CDC* pMemDC, ushort nIdx, double dWid, int nPenStyle)
	{
		// The old pen is selected back first because GDI should not delete a pen while it is still
		// selected into a device context; only then is g_pPen deleted and rebuilt.
		DCSelectObject(pMemDC, g_pOldPen);
		GdiObjectDelete((CGdiObject*)g_pPen);
		uint rGB = zcedGetRGB(nIdx);
		// The width is truncated toward zero, so 2.7 becomes a 2-pixel pen. The colour comes from
		// the index through zcedGetRGB.
		GdiObjectAttach((CGdiObject*)g_pPen, CreatePen(nPenStyle, (int)dWid, rGB));
		DCSelectObject(pMemDC, g_pPen);
	}

	internal static void initApp()
	{
	}

	internal static void unloadApp()
	{
	}

	internal static int getNon0Int(double num)
	{
		// The cast truncates toward zero, and negatives are clamped to 0: 5.9 gives 5, -3.7 gives
		// -3 and then 0, and 0.4 gives 0.
		int num2 = (int)num;
		int num3 = (num2 >= 0) ? num2 : 0;
		num2 = num3;
		return num2;
	}

	internal static unsafe void releaseBitMap(void* pBuffer)
	{
		// A null buffer is skipped; otherwise the block is freed with a size argument of 0.
		if (pBuffer != null)
		{
			delete(pBuffer, 0uL);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorNotEqual(std.aci* b, std.aci* _Right)
	{
		// Iterators are equal exactly when they hold the same node pointer; the value is never
		// compared.
		return *(long*)b != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEqual(std.aci* b, std.aci* _Right)
	{
		return *(long*)b == *(long*)_Right;
	}

	internal static unsafe std.ada* SetIteratorValue(std.acz* b)
	{
		// An entry's value starts 32 bytes into its node. The arrow and value helpers for the set,
		// list and map iterators all use this offset.
		return (std.ada*)(*((long*)b) + 32L);
	}

	internal static unsafe std.acz* ConstructSetIterator(std.acz* b)
	{
		*(long*)b = 0;
		return b;
	}

	internal static unsafe std.acz* SetBegin(std.adb* b, std.acz* h)
	{
		*(long*)h = **(long**)b;
		return h;
	}

	internal static unsafe std.ade* MapIteratorValue(std.adc* b)
	{
		return (std.ade*)(*((long*)b) + 32L);
	}

	internal static unsafe std.ade* MoveMapValue(std.ade* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ada* MoveSetValue(std.ada* _Val)
	{
		return _Val;
	}

	internal static unsafe std.aci* ConstructListIterator(std.aci* b)
	{
		*(long*)b = 0;
		return b;
	}

	internal static unsafe std.acz* IncrementSetIterator(std.acz* b)
	{
		// Advances through IncrementTreeIterator. The cast works because every iterator here holds
		// only the node pointer in its first 8 bytes.
		IncrementTreeIterator((std.adt*)b);
		return b;
	}

	internal static unsafe std.ada* SetIteratorArrow(std.acz* b)
	{
		return (std.ada*)(*((long*)b) + 32L);
	}

	internal static unsafe std.acz* ConstructSetIterator(std.acz* b, std.adk* _Pnode, std.adl* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe std.adk** SetNodesCapacityEnd(std.adl* b)
	{
		// The node vector keeps three pointers: first at offset 0, last at 8 and capacity end at
		// 16.
		return (std.adk**)(*((long*)b) + 16L);
	}

	internal static unsafe std.adk** SetNodesFirst(std.adl* b)
	{
		return (std.adk**)(*(long*)b);
	}

	internal static unsafe std.adk** SetNodesLast(std.adl* b)
	{
		return (std.adk**)(*((long*)b) + 8L);
	}

	internal static unsafe std.adl* GetSetNodeVector(std.adm* b)
	{
		return (std.adl*)b;
	}

	internal static unsafe std.adn* GetSetHeadNode(std.adm* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe void FreeSetHead(std.adm* b)
	{
		// Frees the head node whose pointer is stored in the container's first 8 bytes; the field
		// is left holding that address.
		DeallocateSetNode((std.adu*)b, (std.adk*)*(long*)b);
	}

	internal static unsafe std.acz* SetFind(std.adb* b, std.acz* h, ZcDbObjectId* _Keyval)
	{
		*(long*)h = (long)FindNode(b, _Keyval);
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapListIteratorEqual(std.acj* b, std.acj* _Right)
	{
		return *(long*)b == *(long*)_Right;
	}

	internal static unsafe std.ade* MapIteratorArrow(std.adc* b)
	{
		return (std.ade*)(*((long*)b) + 32L);
	}

	internal static unsafe std.adp** MapNodesCapacityEnd(std.ado* b)
	{
		return (std.adp**)(*((long*)b) + 16L);
	}

	internal static unsafe std.adp** MapNodesFirst(std.ado* b)
	{
		return (std.adp**)(*(long*)b);
	}

	internal static unsafe std.adp** MapNodesLast(std.ado* b)
	{
		return (std.adp**)(*((long*)b) + 8L);
	}

	internal static unsafe std.ado* GetMapNodeVector(std.adq* b)
	{
		return (std.ado*)b;
	}

	internal static unsafe std.adn* GetMapHeadNode(std.adq* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe void FreeMapHead(std.adq* b)
	{
		DeallocateMapNode((std.adx*)b, (std.adp*)*(long*)b);
	}

	internal static unsafe std.adc* MapFind(std.adf* b, std.adc* h, ZcDbObjectId* _Keyval)
	{
		*(long*)h = (long)FindNode(b, _Keyval);
		return h;
	}

	internal static unsafe std.adc* MapBegin(std.adf* b, std.adc* h)
	{
		*(long*)h = **(long**)b;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareKeys(std.adn* b, ZcDbObjectId* _Left, ZcDbObjectId* _Right)
	{
		ZcDbStub* right = (ZcDbStub*)*(long*)_Right;
		return c5ObjIdIsLessThan((ZcDbStub*)*(long*)_Left, right);
	}

	internal static unsafe std.ads* GetSetScaryIterator(std.adr* b)
	{
		return (std.ads*)b;
	}

	internal static unsafe std.adn* GetSetScaryNode(std.adr* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe std.adl* GetSetScaryVector(std.ads* b)
	{
		return (std.adl*)b;
	}

	internal static unsafe std.adt* ConstructTreeIterator(std.adt* b)
	{
		*(long*)b = 0;
		return b;
	}

	internal static unsafe std.aci* IncrementListIterator(std.aci* b)
	{
		IncrementTreeIterator((std.adt*)b);
		return b;
	}

	internal static unsafe std.ada* ListIteratorValue(std.aci* b)
	{
		return (std.ada*)(*((long*)b) + 32L);
	}

	internal static unsafe std.aci* ConstructListIterator(std.aci* b, std.adk* _Pnode, std.adl* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe std.adu* GetSetAllocator(std.adm* b)
	{
		return (std.adu*)b;
	}

	internal static unsafe void FreeSetNode(std.adm* b, std.adk* _Pnode)
	{
		DeallocateSetNode((std.adu*)b, _Pnode);
	}

	internal static unsafe ZcDbObjectId* GetSetKey(std.adb* b, std.ada* _Val)
	{
		return (ZcDbObjectId*)_Val;
	}

	internal static unsafe std.adw* GetMapScary(std.adv* b)
	{
		return (std.adw*)b;
	}

	internal static unsafe std.adn* GetMapScaryNode(std.adv* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe std.ado* GetMapScaryVector(std.adw* b)
	{
		return (std.ado*)b;
	}

	internal static unsafe std.ade* MapListIteratorValue(std.acj* b)
	{
		return (std.ade*)(*((long*)b) + 32L);
	}

	internal static unsafe std.adc* ConstructMapIterator(std.adc* b, std.adp* _Pnode, std.ado* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe std.adx* GetMapAllocator(std.adq* b)
	{
		return (std.adx*)b;
	}

	internal static unsafe void FreeMapNode(std.adq* b, std.adp* _Pnode)
	{
		DeallocateMapNode((std.adx*)b, _Pnode);
	}

	internal static unsafe ZcDbObjectId* GetMapKey(std.adf* b, std.ade* _Val)
	{
		return (ZcDbObjectId*)_Val;
	}

	internal static unsafe std.adu* GetScaryAllocator(std.ads* b)
	{
		return (std.adu*)b;
	}

	internal static unsafe std.adt* ConstructTreeIterator(std.adt* b, std.adk* _Pnode, std.adl* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe void InitSetHead(std.adm* b)
	{
		*(long*)b = (long)NewHeadNode(b);
	}

	internal static unsafe std.adx* GetMapScaryAllocator(std.adw* b)
	{
		return (std.adx*)b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapListIteratorNotEqual(std.acj* b, std.acj* _Right)
	{
		return *(long*)b != *(long*)_Right;
	}

	internal static unsafe std.acj* ConstructMapListIterator(std.acj* b, std.adp* _Pnode, std.ado* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe void InitMapHead(std.adq* b)
	{
		*(long*)b = (long)NewHeadNode(b);
	}

	internal static unsafe std.ady* ConstructMapTreeIterator(std.ady* b, std.adp* _Pnode, std.ado* _Plist)
	{
		*(long*)b = (long)_Pnode;
		return b;
	}

	internal static unsafe std.acj* IncrementMapListIterator(std.acj* b)
	{
		IncrementTreeIterator((std.ady*)b);
		return b;
	}

	internal static unsafe std.adk* AllocateSetNodes(std.adu* b, ulong _Count)
	{
		// Each node is 48 bytes. Counts above 384307168202282325 would make the product exceed
		// ulong.MaxValue (that count times 48 is 18446744073709551600), so they request
		// ulong.MaxValue instead of a wrapped size.
		ulong size = _Count * 48;
		if (384307168202282325uL < _Count)
		{
			size = ulong.MaxValue;
		}
		else if (size < 4096)
		{
			// Requests under 4096 bytes use plain new: 10 nodes take 480 bytes this way, while 100
			// nodes (4800 bytes) go to AllocateVectorAligned. A count of 0 returns null without
			// allocating.
			return (std.adk*)((size != 0) ? @new(size) : null);
		}
		return (std.adk*)AllocateVectorAligned(size);
	}

	internal static unsafe std.adp* AllocateMapNodes(std.adx* b, ulong _Count)
	{
		ulong size = _Count * 48;
		if (384307168202282325uL < _Count)
		{
			size = ulong.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.adp*)((size != 0) ? @new(size) : null);
		}
		return (std.adp*)AllocateVectorAligned(size);
	}

	internal static unsafe void DestroyPtrArray(ZcArray<nint>* b)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe void** PtrArrayAt(ZcArray<nint>* b, int A_0)
	{
		// Steps 8 bytes per pointer; IdArrayAt uses the same stride for ids. Neither checks the
		// index.
		return (void**)(A_0 * 8L + *((long*)b));
	}

	internal static unsafe void DestroyIdArray(ZcArray<ZcDbObjectId>* b)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe ZcDbObjectId* IdArrayAt(ZcArray<ZcDbObjectId>* b, int A_0)
	{
		return (ZcDbObjectId*)(A_0 * 8L + *((long*)b));
	}

	internal static unsafe ZcArray<ZcDbObjectId>* ConstructIdArray(ZcArray<ZcDbObjectId>* b)
	{
		ArrayConstruct(b, 0);
		return b;
	}

	internal static unsafe ZcArray<ZcGeLineSeg3d>* ConstructLineSegArray(ZcArray<ZcGeLineSeg3d>* b)
	{
		ArrayConstruct(b, 0);
		return b;
	}

	internal static unsafe void DestroyCurveArray(ZcArray<nint>* b)
	{
		ArrayDestroy(b, null);
	}

	internal static unsafe std.adl* ForwardSetNodes(std.adl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ade* ForwardMapEntry(std.ade* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ada* ForwardSetEntry(std.ada* _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroySetEntry(std.adu* __unnamed000, std.ada* _Ptr)
	{
	}

	internal static unsafe void DeallocateSetNode(std.adu* _Al, std.adk* _Ptr)
	{
		// Frees a single 48-byte node, matching the node size used for allocation. The allocator
		// argument is not used.
		delete((void*)_Ptr, 48uL);
	}

	internal static unsafe void DestroyMapEntry(std.adx* __unnamed000, std.ade* _Ptr)
	{
	}

	internal static unsafe void DeallocateMapNode(std.adx* _Al, std.adp* _Ptr)
	{
		delete((void*)_Ptr, 48uL);
	}

	internal static unsafe std.ado* ForwardMapNodes(std.ado* _Val)
	{
		return _Val;
	}

	internal static unsafe ZcDbObjectId* SetEntryAddress(std.ada* _Val)
	{
		return (ZcDbObjectId*)_Val;
	}

	internal static unsafe ZcDbObjectId* MapEntryAddress(std.ade* _Val)
	{
		return (ZcDbObjectId*)_Val;
	}

	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		// Swaps the two bytes through a temporary. Passing the same address for both leaves the
		// byte unchanged.
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	internal static unsafe std.adk** ForwardSetNodePtr(std.adk** _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructSetNodePtr(std.adu* __unnamed000, std.adk** _Ptr, std.adk** b)
	{
		*(long*)_Ptr = *(long*)b;
	}

	internal static unsafe std.adp** ForwardMapNodePtr(std.adp** _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructMapNodePtr(std.adx* __unnamed000, std.adp** _Ptr, std.adp** b)
	{
		*(long*)_Ptr = *(long*)b;
	}

	internal static ulong GetAllocationSize(ulong _Count)
	{
		ulong size = _Count * 48;
		// Uses the same overflow rule as the node allocators: a count of 2 gives 96, and any count
		// above the limit gives ulong.MaxValue.
		return (384307168202282325uL >= _Count) ? size : ulong.MaxValue;
	}

	internal static unsafe std.adl* GetSetNodeVectorConst(std.adm* b)
	{
		return (std.adl*)b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetKeyLess(std.adb* b, ZcDbObjectId* _Left, ZcDbObjectId* _Right)
	{
		ZcDbStub* right = (ZcDbStub*)*(long*)_Right;
		return c5ObjIdIsLessThan((ZcDbStub*)*(long*)_Left, right);
	}

	internal static unsafe std.ado* GetMapNodeVectorConst(std.adq* b)
	{
		return (std.ado*)b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapKeyLess(std.adf* b, ZcDbObjectId* _Left, ZcDbObjectId* _Right)
	{
		ZcDbStub* right = (ZcDbStub*)*(long*)_Right;
		return c5ObjIdIsLessThan((ZcDbStub*)*(long*)_Left, right);
	}

	internal static unsafe std.ads* GetSetScaryIteratorConst(std.adr* b)
	{
		return (std.ads*)b;
	}

	internal static unsafe std.adl* GetSetScaryVectorConst(std.ads* b)
	{
		return (std.adl*)b;
	}

	internal static unsafe std.adn* GetSetHeadNodeConst(std.adm* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe std.adw* GetMapScaryConst(std.adv* b)
	{
		return (std.adw*)b;
	}

	internal static unsafe std.ado* GetMapScaryVectorConst(std.adw* b)
	{
		return (std.ado*)b;
	}

	internal static unsafe std.adn* GetMapHeadNodeConst(std.adq* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe std.adn* GetSetScaryNodeConst(std.adr* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe std.adn* GetMapScaryNodeConst(std.adv* b)
	{
		return (std.adn*)b;
	}

	internal static unsafe ZcDbObjectId* ForwardId(ZcDbObjectId* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ushort* ForwardUShort(ushort* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adz* ForwardPairResult(std.adz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe tagRECT** ForwardRectPtr(tagRECT** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.aeb* ForwardNodeHolder(std.aeb* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroySetNodePtr(std.adu* __unnamed000, std.adk** _Ptr)
	{
	}

	internal static unsafe void DestroyMapNodePtr(std.adx* __unnamed000, std.adp** _Ptr)
	{
	}

	internal static unsafe std.adn* ForwardHeadNode(std.adn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._Zero_then_variadic_args_t* ForwardArgsTag(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte* ForwardByte(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adk** PassSetNodePtr(std.adk** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adp** PassMapNodePtr(std.adp** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adu* GetSetAllocatorRef(std.adu* b)
	{
		return b;
	}

	internal static unsafe std.adx* GetMapAllocatorRef(std.adx* b)
	{
		return b;
	}

	internal static unsafe void CopyIds(ZcDbObjectId* pDest, ulong nBufLen, ZcDbObjectId* pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckIdCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		if (nCount > 0)
		{
			if (bSameBuffer)
			{
				MoveMemoryChecked((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
			else
			{
				memcpy_s((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
		}
	}

	internal static unsafe void CopyPtrs(void** pDest, ulong nBufLen, void** pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckPtrCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		if (nCount > 0)
		{
			if (bSameBuffer)
			{
				MoveMemoryChecked((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
			else
			{
				memcpy_s((void*)pDest, nBufLen * 8, (void*)pSource, nCount * 8);
			}
		}
	}

	internal static unsafe void CheckIdCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcDbObjectId* pDest, ulong nBufLen, ZcDbObjectId* pSource, ulong nCount)
	{
	}

	internal static unsafe void CheckPtrCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, void** pDest, ulong nBufLen, void** pSource, ulong nCount)
	{
	}

	internal static unsafe std.acz* StepSetIterator(std.acz* b)
	{
		IncrementTreeIterator((std.adt*)b);
		return b;
	}

	internal static unsafe void ReleaseSetNode(std.adm* b, std.adk* _Pnode)
	{
		DeallocateSetNode((std.adu*)b, _Pnode);
	}

	internal static unsafe void DiscardSetNode(std.adb* b, std.adk* _Newnode)
	{
		DeallocateSetNode((std.adu*)b, _Newnode);
	}

	internal static unsafe std.adc* StepMapIterator(std.adc* b)
	{
		IncrementTreeIterator((std.ady*)b);
		return b;
	}

	internal static unsafe void ReleaseMapNode(std.adq* b, std.adp* _Pnode)
	{
		DeallocateMapNode((std.adx*)b, _Pnode);
	}

	internal static unsafe void DiscardMapNode(std.adf* b, std.adp* _Newnode)
	{
		DeallocateMapNode((std.adx*)b, _Newnode);
	}

	internal static unsafe std.aci* StepListIterator(std.aci* b)
	{
		IncrementTreeIterator((std.adt*)b);
		return b;
	}

	internal static unsafe std.acj* StepMapListIterator(std.acj* b)
	{
		IncrementTreeIterator((std.ady*)b);
		return b;
	}

	internal static unsafe ZcDbObjectId* PassId(ZcDbObjectId* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ade* PassMapEntry(std.ade* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ada* PassSetEntry(std.ada* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ulong SetMaxSize(std.adb* b)
	{
		// Reports the same count limit that the allocators treat as the largest safe product.
		return 384307168202282325uL;
	}

	internal static unsafe ulong MapMaxSize(std.adf* b)
	{
		return 384307168202282325uL;
	}

	internal static unsafe ulong SetAllocatorMaxSize(std.adu* A_0)
	{
		return 384307168202282325uL;
	}

	internal static unsafe std.adu* GetSetNodeAllocator(std.adm* b)
	{
		return (std.adu*)b;
	}

	internal static unsafe ulong MapAllocatorMaxSize(std.adx* A_0)
	{
		return 384307168202282325uL;
	}

	internal static unsafe std.adx* GetMapNodeAllocator(std.adq* b)
	{
		return (std.adx*)b;
	}

	internal static unsafe std.adu* GetScaryAllocatorConst(std.ads* b)
	{
		return (std.adu*)b;
	}

	internal static unsafe std.adx* GetMapScaryAllocatorConst(std.adw* b)
	{
		return (std.adx*)b;
	}

	internal static unsafe std.adp* KeepMapNode(std.adf* b, std.adp* _Node, std.ade* __unnamed001)
	{
		// Returns the node unchanged and ignores the value argument.
		return _Node;
	}

	internal static unsafe std.adc* ForwardMapIterator(std.adc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* ForwardBool(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adc* MoveMapIterator(std.adc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adk* KeepSetNode(std.adb* b, std.adk* _Node, std.ada* __unnamed001)
	{
		return _Node;
	}

	internal static unsafe std.acz* ForwardSetIterator(std.acz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.acz* MoveSetIterator(std.acz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe tagRECT** MoveRectPtr(tagRECT** _Arg)
	{
		return _Arg;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		// Wraps the stored pointer back into a GCHandle and boxes it; returns null when no handle
		// has been stored.
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		// Clears the stored handle pointer before StoreLockObject records the new object.
		lockHandle = null;
		StoreLockObject(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject()
	{
		int num;
		if (GetLockObject() == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		if (!HasLockObject())
		{
			// The first reference creates a fresh lock object and resets the count, so the count
			// is 1 after this call.
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockRef()
	{
		// When the count drops to zero, the handle is freed, and the next AddLockRef creates a new
		// lock object.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		// Monitor.Enter throws on a null object, so the lock object must already exist;
		// TryEnterLock checks for it first.
		Monitor.Enter(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// Returns false without locking when no lock object exists. Callers should call ExitLock
		// only when this returned true.
		if (HasLockObject())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		// Mirrors TryEnterLock: it exits only when a lock object exists and reports whether it
		// did.
		if (HasLockObject())
		{
			ExitLock();
			result = true;
		}
		return result;
	}
}
