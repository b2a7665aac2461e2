/*
 * Provides allocation, relocation and pointer-arithmetic helpers for native vectors of DrawPoint
 * (16 bytes per element), PointNum (32 bytes), NumMap (16 bytes) and vectors of DrawPoint (24
 * bytes), along with deleting destructors and checked memory copies. Each Allocate turns an
 * element count into a byte size, saturating it when the product would overflow, and then picks an
 * allocation routine by size. Relocate and RelocateToEnd reinterpret the vector's own address as
 * the std.k* argument that UninitializedMove takes. Distance overloads read iterator slots as raw
 * 64-bit addresses and divide by the element size. Most graphics-interface context, traits and
 * geometry methods here ignore their arguments and return fixed values, so callers always receive
 * defaults.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Allocates storage for vectors of DrawPoint at 24 bytes each and chooses a path from the byte
	/// size, the same pattern the other Allocate overloads follow.
	/// </summary>
	internal unsafe static std.vector<DrawPoint>* Allocate(std.kp* self, ulong _Count)
	{
		// The product is computed before the range check and can wrap for huge counts, so the
		// first branch discards it.
		ulong num = _Count * 24UL;
		void* result;
		// 768614336404564650 is ulong.MaxValue / 24 rounded down, the largest count whose byte
		// size fits in 64 bits. Anything above it asks for ulong.MaxValue bytes instead of a
		// wrapped small size.
		if (768614336404564650UL < _Count)
		{
			num = ulong.MaxValue;
			result = AllocateVectorAligned(num);
		}
		else if (num >= 4096UL)
		{
			// Requests of 4096 bytes or more go through AllocateVectorAligned, and smaller nonzero
			// ones through @new. For example, 100 vectors come to 2400 bytes and use @new, while
			// 200 come to 4800 and use the aligned path.
			result = AllocateVectorAligned(num);
		}
		else if (num != 0UL)
		{
			result = (void*)@new(num);
		}
		else
		{
			// A zero count returns null without calling either routine, so callers must accept
			// null for empty storage.
			result = null;
		}
		return (std.vector<DrawPoint>*)result;
	}

	/// <summary>
	/// Returns the same pointer, with no copy or adjustment.
	/// </summary>
	internal unsafe static std.kp* GetAllocator(std.kp* self)
	{
		return self;
	}

	/// <summary>
	/// Hands the move to UninitializedMove, passing the vector's own address reinterpreted as
	/// std.km*, and drops the returned end pointer.
	/// </summary>
	internal unsafe static void Relocate(std.vector<DrawPoint>* self, DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest)
	{
		UninitializedMove(_First, _Last, _Dest, (std.km*)self);
	}

	/// <summary>
	/// Same move as Relocate, but returns whatever UninitializedMove returns.
	/// </summary>
	internal unsafe static DrawPoint* RelocateToEnd(std.vector<DrawPoint>* self, DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest)
	{
		return UninitializedMove(_First, _Last, _Dest, (std.km*)self);
	}

	internal unsafe static ulong MaxSize(std.vector<DrawPoint>* self)
	{
		// 1152921504606846975 is 2^60 − 1, which is ulong.MaxValue / 16 and matches DrawPoint's
		// 16-byte element size.
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Allocates DrawPoint storage at 16 bytes per element, using the same saturate, 4096-byte
	/// threshold and null-on-zero rules as the 24-byte version.
	/// </summary>
	internal unsafe static DrawPoint* Allocate(std.km* self, ulong _Count)
	{
		ulong num = _Count * 16UL;
		void* result;
		// Counts above 2^60 − 1 would overflow count × 16, so the size saturates to
		// ulong.MaxValue.
		if (1152921504606846975UL < _Count)
		{
			num = ulong.MaxValue;
			result = AllocateVectorAligned(num);
		}
		else if (num >= 4096UL)
		{
			result = AllocateVectorAligned(num);
		}
		else if (num != 0UL)
		{
			result = (void*)@new(num);
		}
		else
		{
			result = null;
		}
		return (DrawPoint*)result;
	}

	internal unsafe static std.km* GetAllocator(std.km* self)
	{
		return self;
	}

	internal unsafe static void Relocate(std.vector<PointNum>* self, PointNum* _First, PointNum* _Last, PointNum* _Dest)
	{
		UninitializedMove(_First, _Last, _Dest, (std.ks*)self);
	}

	internal unsafe static PointNum* RelocateToEnd(std.vector<PointNum>* self, PointNum* _First, PointNum* _Last, PointNum* _Dest)
	{
		return UninitializedMove(_First, _Last, _Dest, (std.ks*)self);
	}

	internal unsafe static ulong MaxSize(std.vector<PointNum>* self)
	{
		// 576460752303423487 is 2^59 − 1, which is ulong.MaxValue / 32 and matches PointNum's
		// 32-byte elements.
		return 576460752303423487UL;
	}

	internal unsafe static PointNum* Allocate(std.ks* self, ulong _Count)
	{
		ulong num = _Count * 32UL;
		void* result;
		if (576460752303423487UL < _Count)
		{
			num = ulong.MaxValue;
			result = AllocateVectorAligned(num);
		}
		else if (num >= 4096UL)
		{
			result = AllocateVectorAligned(num);
		}
		else if (num != 0UL)
		{
			result = (void*)@new(num);
		}
		else
		{
			result = null;
		}
		return (PointNum*)result;
	}

	internal unsafe static std.ks* GetAllocator(std.ks* self)
	{
		return self;
	}

	internal unsafe static void Relocate(std.vector<NumMap>* self, NumMap* _First, NumMap* _Last, NumMap* _Dest)
	{
		UninitializedMove(_First, _Last, _Dest, (std.kv*)self);
	}

	internal unsafe static NumMap* RelocateToEnd(std.vector<NumMap>* self, NumMap* _First, NumMap* _Last, NumMap* _Dest)
	{
		return UninitializedMove(_First, _Last, _Dest, (std.kv*)self);
	}

	internal unsafe static ulong MaxSize(std.vector<NumMap>* self)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Allocates NumMap storage at 16 bytes per element, with the same limit and branches as the
	/// DrawPoint overload.
	/// </summary>
	internal unsafe static NumMap* Allocate(std.kv* self, ulong _Count)
	{
		ulong num = _Count * 16UL;
		void* result;
		if (1152921504606846975UL < _Count)
		{
			num = ulong.MaxValue;
			result = AllocateVectorAligned(num);
		}
		else if (num >= 4096UL)
		{
			result = AllocateVectorAligned(num);
		}
		else if (num != 0UL)
		{
			result = (void*)@new(num);
		}
		else
		{
			result = null;
		}
		return (NumMap*)result;
	}

	internal unsafe static std.kv* GetAllocator(std.kv* self)
	{
		return self;
	}

	/// <summary>
	/// Ignores _Al and returns self unchanged.
	/// </summary>
	internal unsafe static std.km* CopyAllocator(std.km* self, std.km* _Al)
	{
		return self;
	}

	internal unsafe static ulong MaxSize(std.km* allocator)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static std.km* AsAllocator(std.kk* self)
	{
		// Reinterprets the pointer as std.km* with no offset, so the two types share one address.
		return (std.km*)self;
	}

	internal unsafe static ulong MaxSize(std.kp* allocator)
	{
		// This limit equals the count check in Allocate(std.kp*), so sizes derived from it never
		// overflow at 24 bytes per element.
		return 768614336404564650UL;
	}

	internal unsafe static std.kp* AsAllocator(std.kn* self)
	{
		return (std.kp*)self;
	}

	internal unsafe static void Relocate(std.vector<std.vector<DrawPoint>>* self, std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last, std.vector<DrawPoint>* _Dest, std.cy tag)
	{
		// The tag parameter only selects this overload and is otherwise unused.
		UninitializedMove(_First, _Last, _Dest, (std.kp*)self);
	}

	internal unsafe static void Relocate(std.vector<DrawPoint>* self, DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest, std.cy tag)
	{
		UninitializedMove(_First, _Last, _Dest, (std.km*)self);
	}

	internal unsafe static ulong MaxSize(std.ks* allocator)
	{
		return 576460752303423487UL;
	}

	internal unsafe static std.ks* AsAllocator(std.kq* self)
	{
		return (std.ks*)self;
	}

	internal unsafe static ulong MaxSize(std.kv* allocator)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static std.kv* AsAllocator(std.kt* self)
	{
		return (std.kv*)self;
	}

	internal unsafe static void Relocate(std.vector<PointNum>* self, PointNum* _First, PointNum* _Last, PointNum* _Dest, std.dn tag)
	{
		UninitializedMove(_First, _Last, _Dest, (std.ks*)self);
	}

	internal unsafe static void Relocate(std.vector<NumMap>* self, NumMap* _First, NumMap* _Last, NumMap* _Dest, std.cy tag)
	{
		UninitializedMove(_First, _Last, _Dest, (std.kv*)self);
	}

	internal unsafe static std.kj._Bxty* GetBuffer(std.kj._Bxty* self)
	{
		return self;
	}

	internal unsafe static std.km* AsAllocator(std.le* self)
	{
		return (std.km*)self;
	}

	internal unsafe static std.kp* AsAllocator(std.lf* self)
	{
		return (std.kp*)self;
	}

	internal unsafe static std.ks* AsAllocator(std.lg* self)
	{
		return (std.ks*)self;
	}

	internal unsafe static std.kv* AsAllocator(std.lh* self)
	{
		return (std.kv*)self;
	}

	internal unsafe static void DestroyRange(std._Vector_iterator<DrawPoint>* _First, std._Vector_iterator<DrawPoint>* _Last)
	{
	}

	/// <summary>
	/// Returns self; the first and last arguments are not read.
	/// </summary>
	internal unsafe static std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, NumMap** first, NumMap** last)
	{
		return self;
	}

	internal unsafe static std.ky* Forward(std.ky* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** Forward(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRange(DrawPoint* first, DrawPoint* last, std.km* allocator, std.cy tag)
	{
	}

	internal unsafe static void DestroyRange(PointNum* first, PointNum* last, std.ks* allocator, std.cy tag)
	{
	}

	internal unsafe static void DestroyRange(NumMap* first, NumMap* last, std.kv* allocator, std.cy tag)
	{
	}

	internal unsafe static long Distance(std.vector<DrawPoint>** _First, std.vector<DrawPoint>** _Last)
	{
		// Reads both iterator slots as raw addresses and divides the byte difference by 24.
		// Addresses 0x1000 and 0x1030 are 48 bytes apart, giving 2; swapping them gives −2.
		return (*(long*)_Last - *(long*)_First) / 24L;
	}

	internal static ulong BytesForDrawPointVectors(ulong _Count)
	{
		// Saturating byte count: 10 vectors give 240 bytes, and any count above 768614336404564650
		// gives ulong.MaxValue, the same cutoff that Allocate uses.
		return (768614336404564650UL >= _Count) ? (_Count * 24UL) : ulong.MaxValue;
	}

	internal unsafe static long Distance(DrawPoint** _First, DrawPoint** _Last)
	{
		// The subtraction binds before the shift, so the byte difference is shifted right by 4,
		// dividing it by 16. For exact multiples of 16 this equals ordinary division, including
		// negative results.
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal unsafe static DrawPoint* CopyToEnd(std.vector<DrawPoint>* self, DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest)
	{
		// Copies rather than moves, through UninitializedCopy, and returns its result.
		return UninitializedCopy(_First, _Last, _Dest, (std.km*)self);
	}

	internal static ulong BytesForDrawPoints(ulong _Count)
	{
		// Returns count × 16, or ulong.MaxValue once the count passes 2^60 − 1; for example, 5
		// gives 80.
		return (1152921504606846975UL >= _Count) ? (_Count * 16UL) : ulong.MaxValue;
	}

	internal unsafe static long Distance(PointNum** _First, PointNum** _Last)
	{
		// Shifting right by 5 divides the byte difference by PointNum's 32-byte size.
		return *(long*)_Last - *(long*)_First >> 5;
	}

	internal static ulong BytesForPointNums(ulong _Count)
	{
		// Returns count × 32, or ulong.MaxValue once the count passes 2^59 − 1; for example, 3
		// gives 96.
		return (576460752303423487UL >= _Count) ? (_Count * 32UL) : ulong.MaxValue;
	}

	internal unsafe static long Distance(NumMap** _First, NumMap** _Last)
	{
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal unsafe static void* DeletingDestructor(ZcDMMXMLAttribute* self, uint flags)
	{
		// The destructor always runs. The 32-byte block is freed only when bit 0 of flags is set.
		DestroyXMLAttribute(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 32UL);
		}
		// Returns the original pointer value in both cases, including when the memory has just
		// been freed.
		return self;
	}

	internal unsafe static void* DeletingDestructor(ZcDMMEPlotProperty* self, uint flags)
	{
		// Same pattern as the attribute version, but this object is 64 bytes.
		DestroyPlotProperty(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 64UL);
		}
		return self;
	}

	internal unsafe static ZcDMMWideString* Forward(ZcDMMWideString* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* Max(int* _Left, int* _Right)
	{
		// On a tie, the left pointer is returned. The result is a pointer to an operand, not a
		// copied value.
		return (*_Left >= *_Right) ? _Left : _Right;
	}

	internal unsafe static ZcDMMEPlotProperty* Forward(ZcDMMEPlotProperty* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ZcDbCurve** Forward(ZcDbCurve** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRange(std._Vector_iterator<DrawPoint>* first, std._Vector_iterator<DrawPoint>* last, std.dn tag)
	{
	}

	internal unsafe static void DestroyElement(std.kp* allocator, std.vector<DrawPoint>* _Ptr)
	{
		// The allocator argument is ignored. Only DestroyVector runs, and the slot itself is not
		// freed.
		DestroyVector(_Ptr);
	}

	internal unsafe static std.vector<DrawPoint>* Unfancy(std.vector<DrawPoint>* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long Distance(std.vector<DrawPoint>** _First, std.vector<DrawPoint>** _Last, std.random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 24L;
	}

	internal unsafe static std.vector<DrawPoint>* UnwrapCount(std.vector<DrawPoint>* _Src, long count)
	{
		return _Src;
	}

	internal unsafe static std._Unused_parameter* ConstructUnusedParameter(std._Unused_parameter* self, std.cy* value)
	{
		return self;
	}

	/// <summary>
	/// Stores the unwrapped pointer back into the iterator slot, overwriting its previous position.
	/// </summary>
	internal unsafe static void SeekWrapped(std.vector<DrawPoint>** _It, std.vector<DrawPoint>* _UIt)
	{
		*_It = _UIt;
	}

	internal unsafe static DrawPoint* Unfancy(DrawPoint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long Distance(DrawPoint** _First, DrawPoint** _Last, std.random_access_iterator_tag tag)
	{
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal unsafe static DrawPoint* UnwrapCount(DrawPoint* _Src, long count)
	{
		return _Src;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, DrawPoint** first, DrawPoint** last)
	{
		return self;
	}

	internal unsafe static void SeekWrapped(DrawPoint** _It, DrawPoint* _UIt)
	{
		*_It = _UIt;
	}

	internal unsafe static std.km* Forward(std.km* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PointNum* Unfancy(PointNum* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long Distance(PointNum** _First, PointNum** _Last, std.random_access_iterator_tag tag)
	{
		return *(long*)_Last - *(long*)_First >> 5;
	}

	internal unsafe static PointNum* UnwrapCount(PointNum* _Src, long count)
	{
		return _Src;
	}

	internal unsafe static void SeekWrapped(PointNum** _It, PointNum* _UIt)
	{
		*_It = _UIt;
	}

	internal unsafe static NumMap* Unfancy(NumMap* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long Distance(NumMap** _First, NumMap** _Last, std.random_access_iterator_tag tag)
	{
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal unsafe static NumMap* UnwrapCount(NumMap* _Src, long count)
	{
		return _Src;
	}

	internal unsafe static void SeekWrapped(NumMap** _It, NumMap* _UIt)
	{
		*_It = _UIt;
	}

	internal unsafe static void CheckCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcDMMEPlotProperty* pDest, ulong nBufLen, ZcDMMEPlotProperty* pSource, ulong nCount)
	{
	}

	internal unsafe static void CheckCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcDMMXMLAttribute* pDest, ulong nBufLen, ZcDMMXMLAttribute* pSource, ulong nCount)
	{
	}

	internal unsafe static ZcDMMXMLAttribute* Forward(ZcDMMXMLAttribute* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void CheckCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcDMMWideString* pDest, ulong nBufLen, ZcDMMWideString* pSource, ulong nCount)
	{
	}

	/// <summary>
	/// Destroys the vector object, then frees its 24 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeletingDestructor(std.vector<DrawPoint>* self, uint flags)
	{
		DestroyVector(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 24UL);
		}
		return self;
	}

	internal unsafe static void DestroyContainerProxy(std.ot* self)
	{
	}

	internal unsafe static std.vector<DrawPoint>* Forward(std.vector<DrawPoint>* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PointNum* Forward(PointNum* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* GetCopyIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, DrawPoint** first, DrawPoint** last)
	{
		return self;
	}

	internal unsafe static std.vector<DrawPoint>* Move(std.vector<DrawPoint>* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Construct(std.kp* allocator, std.vector<DrawPoint>* _Ptr, std.vector<DrawPoint>* source)
	{
		// Copy-constructs source into the memory at _Ptr; the allocator argument is unused.
		CopyConstruct(_Ptr, source);
	}

	internal unsafe static PointNum* Move(PointNum* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PointNum* PassThrough(PointNum* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Lengths are counts of pointers and become byte sizes at 8 bytes each. With nBufLen 4 and
	/// nCount 3, the call sees a 32-byte destination and a 24-byte source.
	/// </summary>
	internal unsafe static void CopyCurvePointers(ZcDbCurve** pDest, ulong nBufLen, ZcDbCurve** pSource, ulong nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
	{
		CheckCopy(bSameBuffer, pDest, nBufLen, pSource, nCount);
		// nCount is unsigned, so this test only catches zero, and nothing is copied.
		if (nCount <= 0UL)
		{
			return;
		}
		// When both ranges lie in one buffer they can overlap, so the move-based routine is used;
		// separate buffers go through memcpy_s.
		if (bSameBuffer)
		{
			MoveMemoryChecked(pDest, nBufLen * 8UL, pSource, nCount * 8UL);
			return;
		}
		memcpy_s(pDest, nBufLen * 8UL, pSource, nCount * 8UL);
	}

	internal unsafe static void AssignAllocator(std.kk* self, std.kk* _Right)
	{
	}

	internal unsafe static DrawPoint* Forward(DrawPoint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.km* Move(std.km* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void CheckCopy([MarshalAs(UnmanagedType.U1)] bool bSameBuffer, ZcDbCurve** pDest, ulong nBufLen, ZcDbCurve** pSource, ulong nCount)
	{
	}

	/// <summary>
	/// Returns 0 on success or an errno-style code, setting errno and calling
	/// _invalid_parameter_noinfo before each failing return.
	/// </summary>
	internal unsafe static int MemmoveChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		// A zero-length copy succeeds before any pointer check, so null pointers pass when nothing
		// is moved.
		if (_SourceSize == 0UL)
		{
			return 0;
		}
		// A null pointer is reported as 22 (EINVAL).
		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		// A destination smaller than the source is reported as 34 (ERANGE); equal sizes are
		// allowed. A 16-byte destination with a 24-byte source returns 34.
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		// memmove is used because the ranges may overlap.
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	internal static double abs(double _Xx)
	{
		return Math.Abs(_Xx);
	}

	internal unsafe static CObject* ConstructObject(CObject* self)
	{
		return self;
	}

	internal unsafe static void DestroyObject(CObject* self)
	{
	}

	internal unsafe static void Serialize(CObject* self, CArchive* ar)
	{
	}

	internal unsafe static void OperatorDelete(void* p)
	{
		delete(p);
	}

	internal unsafe static void AssertValid(CObject* self)
	{
	}

	internal unsafe static void Dump(CObject* self, CDumpContext* dc)
	{
	}

	internal unsafe static void RegisterExitHandler()
	{
		// Registers ExitNoOp to run at process exit through _atexit_m.
		_atexit_m(&ExitNoOp);
	}

	internal unsafe static void RunInitializer()
	{
		// Called only for its side effect; the returned manager is discarded.
		GetStringMgr();
	}

	internal unsafe static int CreateBrush(CBrush* self, uint crColor)
	{
		// Creates a GDI solid brush from the COLORREF value and attaches it to the CBrush, viewed
		// as its CGdiObject base, returning the attach result.
		return GdiObjectAttach((CGdiObject*)self, CreateSolidBrush(crColor));
	}

	internal unsafe static void DestroyRxObject(ZcRxObject* self)
	{
	}

	internal unsafe static ZcCmTransparency* ConstructTransparency(ZcCmTransparency* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static void DestroyTransparency(ZcCmTransparency* self)
	{
	}

	internal unsafe static ZcDbStub* GetStub(ZcDbObjectId* self)
	{
		// Reads the first pointer-sized field of the id as its stub.
		return *(ZcDbStub**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectIdEquals(ZcDbObjectId* self, ZcDbObjectId* other)
	{
		ZcDbStub* stub = *(ZcDbStub**)other;
		// Two ids are compared through their stub pointers by c5ObjIdIsEqualTo, not by comparing
		// the id structs directly.
		return c5ObjIdIsEqualTo(*(ZcDbStub**)self, stub);
	}

	internal unsafe static void DestroyKernelDescriptor(ZcGiKernelDescriptor* self)
	{
		// Treats the descriptor's memory as a ZcArray<nint> and destroys it with a null second
		// argument.
		ArrayDestroy((ZcArray<nint>*)self, null);
	}

	internal unsafe static void DestroyContext(ZcGiContext* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPsOut(ZcGiContext* self)
	{
		// Like the other context queries below, this ignores self and always answers with the same
		// fixed value.
		return false;
	}

	internal unsafe static ZcDb.LineWeight ByBlockLineWeight(ZcGiContext* self)
	{
		return ZcDb.LineWeight.kLnWt000;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPlotGeneration(ZcGiContext* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBoundaryClipping(ZcGiContext* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNesting(ZcGiContext* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SupportsTrueTypeText(ZcGiContext* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SupportsFillTrueTypeText(ZcGiContext* self)
	{
		return false;
	}

	internal unsafe static ZcGiContextImp* GetImplementation(ZcGiContext* self)
	{
		return null;
	}

	internal unsafe static ZcGiContextImp* GetConstImplementation(ZcGiContext* self)
	{
		return null;
	}

	internal unsafe static void SetContextFlag(ZcGiContext* self, int propertyFlag, [MarshalAs(UnmanagedType.U1)] bool bIsSet)
	{
	}

	internal unsafe static int GetTextExtentsBox(ZcGiContext* self, ZcGePoint3d* location, char* text, int length, TextParams* tp, ZcGePoint3d* bbox, float* char_widths)
	{
		return 0;
	}

	internal unsafe static int GetTextExtents(ZcGiContext* self, char* text, Charset charset, double height, int style, int bold, int italic, short weight, short pitch, double widthFactor, double obliqueAngle, ZcGePoint2d* minPoint, ZcGePoint2d* maxPoint)
	{
		// Unlike the neighbouring measurement methods, which return 0, this one returns −1 and
		// leaves minPoint and maxPoint unwritten.
		return -1;
	}

	internal unsafe static int MeasureText(ZcGiContext* self, ZcGePoint3d* position, ZcGeVector3d* normal, double height, double width, double oblique, [MarshalAs(UnmanagedType.U1)] bool raw, [MarshalAs(UnmanagedType.U1)] bool vertical)
	{
		return 0;
	}

	internal unsafe static int MeasureString(ZcGiContext* self, char* text, double height, int length, [MarshalAs(UnmanagedType.U1)] bool raw, TextParams* textParams, Charset charset)
	{
		return 0;
	}

	internal unsafe static int GetTextQuality(ZcGiContext* self)
	{
		return 0;
	}

	internal unsafe static void ClearFontCache(ZcGiContext* self)
	{
	}

	internal unsafe static ZcFontHandle* GetFontHandle(ZcGiContext* self, char* fontName, [MarshalAs(UnmanagedType.U1)] bool bold, [MarshalAs(UnmanagedType.U1)] bool italic, Charset charset, int pitchAndFamily, FontInfo* fontInfo)
	{
		// No font handle is ever produced, so callers must handle null.
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDragging(ZcGiCommonDraw* self)
	{
		return false;
	}

	internal unsafe static void SetPlotStyleName(ZcGiSubEntityTraits* self, ZcDb.PlotStyleNameType type, ZcDbObjectId* id)
	{
	}

	internal unsafe static ZcDb.PlotStyleNameType GetPlotStyleName(ZcGiSubEntityTraits* self, ZcDbObjectId* idResult)
	{
		// Always reports ByLayer and never writes to idResult.
		return ZcDb.PlotStyleNameType.kPlotStyleNameByLayer;
	}

	internal unsafe static void PushMarkerOverride(ZcGiSubEntityTraits* self, [MarshalAs(UnmanagedType.U1)] bool flag, long markerId)
	{
	}

	internal unsafe static void PopMarkerOverride(ZcGiSubEntityTraits* self)
	{
	}

	internal unsafe static void ClearMarkerOverride(ZcGiSubEntityTraits* self)
	{
	}

	internal unsafe static void SetMaterial(ZcGiSubEntityTraits* self, ZcDbObjectId materialId)
	{
	}

	internal unsafe static void SetMapper(ZcGiSubEntityTraits* self, ZcGiMapper* mapper)
	{
	}

	internal unsafe static ZcGiMapper* GetMapper(ZcGiSubEntityTraits* self)
	{
		return null;
	}

	internal unsafe static void SetVisualStyle(ZcGiSubEntityTraits* self, ZcDbObjectId visualStyleId)
	{
	}

	internal unsafe static void SetSectionable(ZcGiSubEntityTraits* self, [MarshalAs(UnmanagedType.U1)] bool bSectionable)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSectionable(ZcGiSubEntityTraits* self)
	{
		return false;
	}

	internal unsafe static Zcad.ErrorStatus SetDrawFlags(ZcGiSubEntityTraits* self, uint flags)
	{
		// The setter always reports eNotImplementedYet, and GetDrawFlags below always returns 0,
		// so no flags are kept.
		return Zcad.ErrorStatus.eNotImplementedYet;
	}

	internal unsafe static uint GetDrawFlags(ZcGiSubEntityTraits* self)
	{
		return 0U;
	}

	internal unsafe static Zcad.ErrorStatus SetShadowFlags(ZcGiSubEntityTraits* self, ZcGiSubEntityTraits.ShadowFlags flags)
	{
		return Zcad.ErrorStatus.eNotImplementedYet;
	}

	internal unsafe static ZcGiSubEntityTraits.ShadowFlags GetShadowFlags(ZcGiSubEntityTraits* self)
	{
		// Reports cast-and-receive regardless of any earlier SetShadowFlags call.
		return ZcGiSubEntityTraits.ShadowFlags.kShadowsCastAndReceive;
	}

	internal unsafe static void SetSelectionGeom(ZcGiSubEntityTraits* self, [MarshalAs(UnmanagedType.U1)] bool bSelectionflag)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSelectionGeom(ZcGiSubEntityTraits* self)
	{
		return false;
	}

	internal unsafe static void SetTransparency(ZcGiSubEntityTraits* self, ZcCmTransparency* transparency)
	{
	}

	internal unsafe static void SetFill(ZcGiSubEntityTraits* self, ZcGiFill* pFill)
	{
	}

	internal unsafe static ZcGiFill* GetFill(ZcGiSubEntityTraits* self)
	{
		return null;
	}

	internal unsafe static ZcGiContext* GetContext(ZcGiDrawableTraits* self)
	{
		return null;
	}

	internal unsafe static void SetDrawableFlags(ZcGiDrawableTraits* self, byte flags)
	{
	}

	internal unsafe static void AddLight(ZcGiDrawableTraits* self, ZcDbObjectId* lightId)
	{
	}

	internal unsafe static void SetLinePattern(ZcGiDrawableTraits* self, ZcGiLineType linePattern)
	{
	}

	internal unsafe static ZcGiLineType GetLinePattern(ZcGiDrawableTraits* self)
	{
		return default(ZcGiLineType);
	}

	internal unsafe static Zcad.ErrorStatus SetSelectionFlags(ZcGiDrawableTraits* self, ZcGiSubEntityTraits.SelectionFlags flags)
	{
		// Reports eOk but stores nothing, so GetSelectionFlags still returns no flags afterward.
		return Zcad.ErrorStatus.eOk;
	}

	internal unsafe static ZcGiSubEntityTraits.SelectionFlags GetSelectionFlags(ZcGiDrawableTraits* self)
	{
		return ZcGiSubEntityTraits.SelectionFlags.kNoSelectionFlags;
	}

	internal unsafe static Zcad.ErrorStatus SetHighlightProperty(ZcGiDrawableTraits* self, ZcGiDrawableTraits.HighlightProperty property, ZcGiVariant* value)
	{
		return Zcad.ErrorStatus.eOk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawGdiObject(ZcGiGeometry* self, ZcGiGdiDrawObject* pObject, ZcGePoint3d* position, ZcGeVector3d* u, ZcGeVector3d* v)
	{
		// Reports success without drawing anything.
		return true;
	}

	internal unsafe static void DestroyWorldGeometry(ZcGiWorldGeometry* self)
	{
	}

	internal unsafe static void dummyPrintfA(char* pMsg)
	{
	}

	internal static double rad2degree(double rad)
	{
		// Uses pi truncated to ten decimals, so an input of 3.1415926535 gives exactly 180, while
		// Math.PI gives a value slightly above 180.
		return rad / 3.1415926535 * 180.0;
	}

	internal unsafe static void DestroyDrawableTraits(ZcGiDrawableTraits* self)
	{
	}

	internal unsafe static void DestroySubEntityTraits(ZcGiSubEntityTraits* self)
	{
	}

	internal unsafe static void ReleaseContext(ZcGiContext* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPsOut(AsdkCustomContext* self)
	{
		// The custom context gives the same fixed false answers as the base context methods above.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPlotGeneration(AsdkCustomContext* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBoundaryClipping(AsdkCustomContext* self)
	{
		return false;
	}

	internal unsafe static void ReleaseWorldGeometry(ZcGiWorldGeometry* self)
	{
	}

	internal unsafe static void DestroyGeometry(ZcGiGeometry* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawPolyline(AsdkCustomWorldGeometry* self, ZcGiPolyline* polylineObj)
	{
		// Each custom world-geometry draw call ignores its inputs and returns false without
		// drawing.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawPolylines(AsdkCustomWorldGeometry* self, uint nbPolylines, ZcGiPolyline* pPolylines)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawPolygonSet(AsdkCustomWorldGeometry* self, uint numPolygonIndices, uint* numPolygonPositions, ZcGePoint3d* polygonPositions, uint* numPolygonPoints, ZcGePoint3d* polygonPoints, ZcCmEntityColor* outlineColors, ZcGiLineType* outlineTypes, ZcCmEntityColor* fillColors, ZcCmTransparency* fillOpacities)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawImage(AsdkCustomWorldGeometry* self, ZcGiImageBGRA32* imageSource, ZcGePoint3d* position, ZcGeVector3d* u, ZcGeVector3d* v, ZcGiGeometry.TransparencyMode transparencyMode)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawEllipticalArc(AsdkCustomWorldGeometry* self, ZcGePoint3d* center, ZcGeVector3d* normal, double majorAxisLength, double minorAxisLength, double startDegreeInRads, double endDegreeInRads, double tiltDegreeInRads, ZcGiArcType arcType)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawEdges(AsdkCustomWorldGeometry* self, aas* edges)
	{
		return false;
	}

	internal unsafe static void SetExtents(AsdkCustomWorldGeometry* self, ZcGePoint3d* pNewExtents)
	{
	}

	internal unsafe static void DestroyGeEntity(ZcGeCircArc3d* self)
	{
		// Each typed overload converts its pointer to ZcGeEntity3d* and forwards to that overload
		// for the actual destruction.
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGeCurve3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGePolyline3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGeSplineEnt3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGeLine3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGeLinearEnt3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	internal unsafe static void DestroyGeEntity(ZcGeRay3d* self)
	{
		DestroyGeEntity((ZcGeEntity3d*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawRowOfDots(AsdkCustomWorldGeometry* self, int count, ZcGePoint3d* start, ZcGeVector3d* step)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PushClipBoundary(AsdkCustomWorldGeometry* self, ZcGiClipBoundary* pBoundary)
	{
		return false;
	}

	internal unsafe static void PopClipBoundary(AsdkCustomWorldGeometry* self)
	{
	}

	internal unsafe static void DestroyWorldDraw(ZcGiWorldDraw* self)
	{
	}

	internal unsafe static void DestroyCommonDraw(ZcGiCommonDraw* self)
	{
	}

	internal unsafe static ZcGiRegenType GetRegenType(AsdkCustomWorldDraw* self)
	{
		// The custom world draw always reports standard display, no abort and no dragging.
		return ZcGiRegenType.kZcGiStandardDisplay;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RegenAbort(AsdkCustomWorldDraw* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDragging(AsdkCustomWorldDraw* self)
	{
		return false;
	}

	internal unsafe static uint NumberOfIsolines(AsdkCustomWorldDraw* self)
	{
		// Always reports a single isoline.
		return 1U;
	}
}
