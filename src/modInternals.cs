/*
 * Supplies pointer-level helpers that mirror native runtime, COM and container operations, all as
 * static members of one partial class working directly on raw addresses. Checked arithmetic
 * helpers write a result only when it fits and otherwise return -2147024362, memcpy_s validates
 * every argument before moving bytes, and the handle helpers pass ownership by copying and zeroing
 * an 8-byte slot. Vector iterators here are a single 8-byte address: Begin copies the container's
 * first pointer into it, increments add a fixed byte stride per element type, and comparisons and
 * dereferences read that address. Array accessors add index times a fixed stride to a stored base
 * pointer, with no range check. twoPi is shared state that InitTwoPi must set before ArcBulge
 * reads it, and many of the remaining members only return their first argument or do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// The check order matters. A zero _SourceSize returns 0 before either pointer is looked at, so
    /// (null, 0, null, 0) succeeds. A null destination or source sets errno to 22, calls
    /// _invalid_parameter_noinfo and returns 22. A destination smaller than the source sets errno
    /// to 34 and returns 34. Bytes move only after every check passes, so copying 8 bytes into a
    /// 4-byte destination copies nothing and returns 34.
    /// </summary>
    internal static unsafe int memcpy_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        if (_SourceSize == 0ul)
        {
            return 0;
        }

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

        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        /* 重叠的源数据和目标数据将进行复制,就好像没有重叠一样。 */
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// A value whose signed form is zero or negative passes through unchanged, so 0 stays 0 and an
    /// existing failure code is not wrapped a second time. A positive value keeps its low 16 bits
    /// and gains 0x80070000 (2147942400). For example, 5 becomes 0x80070005, which is negative as
    /// an int.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        return (int)((int)x <= 0 ? x : ((x & 65535u) | 2147942400u));
    }

    /// <summary>
    /// The product is formed in 64 bits, where two 32-bit factors cannot overflow, and is then
    /// compared with uint.MaxValue. 70000 × 70000 = 4 900 000 000 is too large, so -2147024362 is
    /// returned and *piResult is left untouched. 60000 × 60000 = 3 600 000 000 fits, so it is
    /// stored and 0 is returned.
    /// </summary>
    internal static unsafe int UIntMult(uint* piResult, uint iLeft, uint iRight)
    {
        ulong num = (ulong)iLeft * iRight;
        if (num > uint.MaxValue)
        {
            return -2147024362;
        }

        *piResult = (uint)num;
        return 0;
    }

    /// <summary>
    /// No exception arguments are passed: the argument count is 0 and the argument pointer is 0.
    /// </summary>
    internal static unsafe void AtlRaiseException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, 0L);
    }

    /// <summary>
    /// The code -2147024882 is sent to AfxThrowMemoryException first. Every other value, 0 and
    /// positive codes included, goes straight to AfxThrowOleException.
    /// </summary>
    internal static void AtlThrowHresult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Leaves the memory as it is; the section becomes usable only through CriticalSectionInit.
    /// </summary>
    internal static unsafe void CriticalSectionConstruct(ATL.CComCriticalSection* _Left)
    {
    }

    /// <summary>
    /// The wrapper is cast straight to the Win32 structure, so the critical section must sit at
    /// offset 0 of CComCriticalSection. The result is 0 on success. When
    /// InitializeCriticalSectionEx reports failure, the thread's last error goes through the same
    /// mapping as HRESULT_FROM_WIN32, so error 5 would become 0x80070005.
    /// </summary>
    internal static unsafe int CriticalSectionInit(ATL.CComCriticalSection* _Left)
    {
        int result = 0;
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)_Left, 0u, 0u) == 0)
        {
            uint lastError = GetLastError();
            result = (int)(((int)lastError <= 0) ? lastError : lastError & 0xFFFF | 0x80070000);
        }
        return result;
    }

    /// <summary>
    /// Always reports 0. DeleteCriticalSection runs on whatever the structure holds, so pair this
    /// call with a successful CriticalSectionInit.
    /// </summary>
    internal static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* _Left)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_Left);
        return 0;
    }

    /// <summary>
    /// The first 8 bytes of CComBSTR are read as the string pointer, and a null pointer gives null
    /// back. Otherwise a new string is allocated with the byte length that SysStringByteLen
    /// reports, so embedded zero characters and odd byte counts survive the copy. The caller owns
    /// the returned string.
    /// </summary>
    internal static unsafe char* BstrCopy(ATL.CComBSTR* _Left)
    {
        ulong num = (ulong)(*(long*)_Left);
        if (num == 0ul)
        {
            return null;
        }

        if (num != 0ul)
        {
            return SysAllocStringByteLen((sbyte*)*(long*)_Left, SysStringByteLen((char*)num));
        }

        return SysAllocStringByteLen(null, 0u);
    }

    /// <summary>
    /// True only when the stored pointer is null; an allocated empty string counts as not null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrIsNull(ATL.CComBSTR* _Left)
    {
        return *(long*)_Left == 0L;
    }

    /// <summary>
    /// The CComVariant is treated as a bare tagVARIANT, and VariantCopy's result code is returned
    /// as is.
    /// </summary>
    internal static unsafe int VariantInternalCopy(ATL.CComVariant* _Left, tagVARIANT* _Pvar)
    {
        return VariantCopy((tagVARIANT*)_Left, _Pvar);
    }

    /// <summary>
    /// Stores the manager pointer in the first 8 bytes; nothing else in the object is set.
    /// </summary>
    internal static unsafe void NilStringDataConstruct(ATL.CNilStringData* _Left, ATL.IAtlStringMgr* _RightMgr)
    {
        *(long*)_Left = (long)_RightMgr;
    }

    /// <summary>
    /// Copies the 8-byte span value and returns _Left so that assignments can chain.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* _Left, ATL.CFileTimeSpan* _RightSpan)
    {
        *(long*)_Left = *(long*)_RightSpan;
        return _Left;
    }

    /// <summary>
    /// Reports 0 without doing any work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Copies nothing from dcSrc; _Left comes back as it was.
    /// </summary>
    [SpecialName]
    internal static unsafe CDumpContext* DumpContextAssign(CDumpContext* _Left, CDumpContext* dcSrc)
    {
        return _Left;
    }

    /// <summary>
    /// Moves ownership in three steps: the value is read from _Right, _Right is cleared, then _Left
    /// is written. Writing last keeps self-assignment intact: with _Left == _Right holding 0x40,
    /// the slot is zeroed and then set back to 0x40. The handle already in _Left is overwritten,
    /// not closed, here.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* HandleAssign(ATL.CHandle* _Left, ATL.CHandle* _Right)
    {
        void* value = (void*)*(long*)_Right;
        *(long*)_Right = 0L;
        *(long*)_Left = (long)value;
        return _Left;
    }

    /// <summary>
    /// Takes the handle by plain overwrite; any earlier value in the slot is not closed here.
    /// </summary>
    internal static unsafe void HandleAttach(ATL.CHandle* _Left, void* hObject)
    {
        *(long*)_Left = (long)hObject;
    }

    /// <summary>
    /// Hands back the stored handle and zeroes the slot, so the wrapper no longer refers to it. A
    /// second call therefore returns null.
    /// </summary>
    internal static unsafe void* HandleDetach(ATL.CHandle* _Left)
    {
        long result = (*(long*)_Left);
        *(long*)_Left = 0L;
        return (void*)result;
    }

    /// <summary>
    /// Returns its argument untouched; nothing is initialised.
    /// </summary>
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* _Left)
    {
        return _Left;
    }

    /// <summary>
    /// Hands the address of ExitStringMgr to _atexit_m so that it runs at shutdown.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m(&ExitStringMgr);
    }

    /// <summary>
    /// A plain cast: the string manager object is used directly as its interface, so the interface
    /// has to begin at the start of CAtlStringMgr.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* StringMgrGetInterface(ATL.CAtlStringMgr* _Left)
    {
        return (ATL.IAtlStringMgr*)_Left;
    }

    internal static void StaticInitNoOp()
    {
    }

    internal static unsafe void StringMgrDestruct(ATL.CAtlStringMgr* _Left)
    {
    }

    /// <summary>
    /// Calls GetStringMgr only for whatever setup that call performs and discards the returned
    /// value. StringMgrStaticInitialize below does the same without an object.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* StringMgrStaticInitializerConstruct(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* _Left)
    {
        GetStringMgr();

        return _Left;
    }

    internal static unsafe void StringMgrStaticInitialize()
    {
        GetStringMgr();
    }

    /// <summary>
    /// Returns long.MaxValue, 9 223 372 036 854 775 807.
    /// </summary>
    internal static long MaxInt64()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Passes the raw address on; releasing what it holds is left to __ExceptionPtrDestroy.
    /// </summary>
    internal static unsafe void ExceptionPtrDestroy(std.exception_ptr* _Left)
    {
        __ExceptionPtrDestroy((void*)_Left);
    }

    /// <summary>
    /// The copy into _Left is done by __ExceptionPtrCopy, and _Left is returned so that assignments
    /// can chain.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* _Left, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)_Left, (void*)_Rhs);
        return _Left;
    }

    /// <summary>
    /// Copies a single byte.
    /// </summary>
    internal static unsafe void CharAssign(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Empty, like the Swap and Adopt members that follow; their container and iterator arguments
    /// are not read.
    /// </summary>
    internal static unsafe void ContainerBase0OrphanAll(std._Container_base0* _Left)
    {

    }

    internal static unsafe void ContainerBase0Swap(std._Container_base0* _Left, std._Container_base0* _Param)
    {
    }

    internal static unsafe void IteratorBase0Adopt(std._Iterator_base0* _Left, void* _Param)
    {
    }

    /// <summary>
    /// Clears the first 8 bytes of _Left and reads nothing from _Param, so an assigned container
    /// starts with that slot at zero instead of sharing the source's value.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base12* ContainerBase12Assign(std._Container_base12* _Left, std._Container_base12* _Param)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Copies the parent's first 8 bytes into the iterator. A null parent leaves the iterator's
    /// slot as it was rather than zeroing it.
    /// </summary>
    internal static unsafe void IteratorBase12Adopt(std._Iterator_base12* _Left, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)_Left = *(long*)_Parent;
        }
    }

    /// <summary>
    /// Returns the count unchanged.
    /// </summary>
    internal static ulong PassCount(ulong _Count)
    {
        return _Count;
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static ulong PassLength(ulong _Len)
    {
        return _Len;
    }

    /// <summary>
    /// HostAlloc receives the size as given; unlike AllocateBlock, there is no zero-size branch
    /// here.
    /// </summary>
    internal static unsafe void* AllocateMemory(ulong size)
    {
        return HostAlloc(size);
    }

    /// <summary>
    /// Null is skipped, so callers may pass a pointer that was never set; HostFree only ever sees
    /// non-null pointers.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        if (p != null)
        {
            HostFree(p);
        }
    }

    /// <summary>
    /// Copies the 4-byte color value; EntityColorCopy below does exactly the same.
    /// </summary>
    [SpecialName]
    internal static unsafe ZcCmEntityColor* EntityColorAssign(ZcCmEntityColor* _Left, ZcCmEntityColor* color)
    {
        *(int*)_Left = *(int*)color;
        return _Left;
    }

    internal static unsafe ZcCmEntityColor* EntityColorCopy(ZcCmEntityColor* _Left, ZcCmEntityColor* color)
    {
        *(int*)_Left = *(int*)color;
        return _Left;
    }

    /// <summary>
    /// Copies the 4-byte transparency value and returns _Left.
    /// </summary>
    [SpecialName]
    internal static unsafe ZcCmTransparency* TransparencyAssign(ZcCmTransparency* _Left, ZcCmTransparency* other)
    {
        *(int*)_Left = *(int*)other;
        return _Left;
    }

    /// <summary>
    /// A new id starts as 0 in its 8-byte slot.
    /// </summary>
    internal static unsafe ZcDbObjectId* ObjectIdConstruct(ZcDbObjectId* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    internal static unsafe ZcDbObjectId* ObjectIdCopy(ZcDbObjectId* _Left, ZcDbObjectId* _Id)
    {
        *(long*)_Left = *(long*)_Id;
        return _Left;
    }

    /// <summary>
    /// Reads the first 8 bytes as the dimension pointer; no ownership passes to the caller.
    /// </summary>
    internal static unsafe ZcDbDimension* DimDataGetDimension(ZcDbDimData* _Left)
    {
        return (ZcDbDimension*)*(long*)_Left;
    }

    /// <summary>
    /// Returns the grip data's own address typed as the point, so the point occupies offset 0.
    /// </summary>
    internal static unsafe ZcGePoint3d* GripDataGetPoint(ZcDbGripData* _Left)
    {
        return (ZcGePoint3d*)_Left;
    }

    /// <summary>
    /// Same null guard as FreeMemory, but the string goes to HostFreeString.
    /// </summary>
    internal static unsafe void FreeWideString(char* pwsz)
    {
        if (pwsz != null)
        {
            HostFreeString(pwsz);
        }
    }

    /// <summary>
    /// Writes the number into the node's first 4 bytes.
    /// </summary>
    internal static unsafe void DMMNodeSetNumber(ZcDMMNode* _Left, int number)
    {
        *(int*)_Left = number;
    }

    /// <summary>
    /// CopyXMLAttribute does the copying, and _Left is returned for chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe ZcDMMXMLAttribute* XMLAttributeAssign(ZcDMMXMLAttribute* _Left, ZcDMMXMLAttribute* src)
    {
        CopyXMLAttribute(_Left, src);
        return _Left;
    }

    /// <summary>
    /// Reads the first 8 bytes as a character pointer. No copy is made, so the string is only valid
    /// while the attribute holds it.
    /// </summary>
    internal static unsafe char* XMLAttributeGetFirstString(ZcDMMXMLAttribute* _Left)
    {
        return (char*)*(long*)_Left;
    }

    /// <summary>
    /// Nothing is copied; _Left is returned unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.gx* EmptyAssign(std.gx* _Left, std.gx* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// Atan(1) is π/4, so eight of it gives 2π ≈ 6.283185307. ArcBulge reads twoPi, so this must
    /// run before any bulge is computed.
    /// </summary>
    internal static void InitTwoPi()
    {
        twoPi = Math.Atan(1d) * 8.0;
    }

    internal static unsafe CombineHelper* CombineHelperConstruct(CombineHelper* _Left)
    {
        return _Left;
    }

    internal static unsafe void CombineHelperDestruct(CombineHelper* _Left)
    {
    }

    /// <summary>
    /// Takes the sweep from the start angle to the end angle, shifts it up by 2π when it is
    /// negative, and returns tan(sweep / 4). For example, start 0 and end π/2 give tan(π/8) ≈
    /// 0.4142. Start 3π/2 and end π/2 give −π, which is shifted to π, so the result is tan(π/4) =
    /// 1.
    /// </summary>
    internal static unsafe double ArcBulge(ZcDbArc** pArc)
    {
        double dAngleE;
        double dAngleB = ArcStartAngle(*pArc);
        dAngleE = ArcEndAngle(*pArc) - dAngleB;
        // Without the shift, an end angle below the start angle would yield a negative bulge.
        if (dAngleE < 0.0)
        {
            dAngleE = twoPi + dAngleE;
        }
        return Math.Tan(dAngleE * 0.25);
    }

    /// <summary>
    /// Each iterator is one 8-byte address, so two are unequal exactly when those addresses differ.
    /// An end check is only meaningful when both iterators come from the same vector.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std._Vector_const_iterator<DrawPoint>* _Left, std._Vector_const_iterator<DrawPoint>* _Right)
    {
        return !(*(long*)_Left == *(long*)_Right);
    }

    /// <summary>
    /// Returns the stored address as the element. There is no bounds check, so the iterator must
    /// not sit at the end.
    /// </summary>
    internal static unsafe DrawPoint* IteratorDereference(std._Vector_iterator<DrawPoint>* _Left)
    {
        return (DrawPoint*)*(long*)_Left;
    }

    /// <summary>
    /// A default iterator holds address 0 and must be set, for example by Begin, before it is
    /// dereferenced.
    /// </summary>
    internal static unsafe std._Vector_iterator<DrawPoint>* IteratorConstruct(std._Vector_iterator<DrawPoint>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left, std._Vector_const_iterator<std.vector<DrawPoint>>* _Right)
    {
        return !(*(long*)_Left == *(long*)_Right);
    }

    internal static unsafe std.vector<DrawPoint>* IteratorDereference(std._Vector_iterator<std.vector<DrawPoint>>* _Left)
    {
        return (std.vector<DrawPoint>*)*(long*)_Left;
    }

    internal static unsafe std._Vector_iterator<std.vector<DrawPoint>>* IteratorConstruct(std._Vector_iterator<std.vector<DrawPoint>>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Copies the vector's first 8 bytes into _Right, and the iterator then treats that value as
    /// the first element's address. A vector whose first pointer is 0 gives an iterator at 0.
    /// </summary>
    internal static unsafe std._Vector_iterator<std.vector<DrawPoint>>* Begin(std.vector<std.vector<DrawPoint>>* _Left, std._Vector_iterator<std.vector<DrawPoint>>* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    /// <summary>
    /// Forwards to EmplaceBack, passing _Val by address.
    /// </summary>
    internal static unsafe void PushBack(std.vector<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _Val)
    {
        EmplaceBack(_Left, _Val);
    }

    /// <summary>
    /// All cleanup is left to DestroyVector.
    /// </summary>
    internal static unsafe void Tidy(std.vector<std.vector<DrawPoint>>* _Left)
    {
        DestroyVector(_Left);
    }

    /// <summary>
    /// Same pattern as the nested-vector Begin above: the iterator receives the vector's first
    /// pointer.
    /// </summary>
    internal static unsafe std._Vector_iterator<DrawPoint>* Begin(std.vector<DrawPoint>* _Left, std._Vector_iterator<DrawPoint>* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    internal static unsafe void PushBack(std.vector<DrawPoint>* _Left, DrawPoint* _Val)
    {
        EmplaceBack(_Left, _Val);
    }

    internal static unsafe void Tidy(std.vector<DrawPoint>* _Left)
    {
        DestroyVector(_Left);
    }

    /// <summary>
    /// Compares the two 8-byte addresses, as the DrawPoint overload does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std._Vector_const_iterator<PointNum>* _Left, std._Vector_const_iterator<PointNum>* _Right)
    {
        return !(*(long*)_Left == *(long*)_Right);
    }

    /// <summary>
    /// Returns the stored address unchecked, so the iterator must point at a live element.
    /// </summary>
    internal static unsafe PointNum* IteratorDereference(std._Vector_iterator<PointNum>* _Left)
    {
        return (PointNum*)*(long*)_Left;
    }

    internal static unsafe std._Vector_iterator<PointNum>* IteratorConstruct(std._Vector_iterator<PointNum>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Compares the two 8-byte addresses, as the other overloads do.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std._Vector_const_iterator<NumMap>* _Left, std._Vector_const_iterator<NumMap>* _Right)
    {
        return !(*(long*)_Left == *(long*)_Right);
    }

    internal static unsafe NumMap* IteratorDereference(std._Vector_iterator<NumMap>* _Left)
    {
        return (NumMap*)*(long*)_Left;
    }

    internal static unsafe std._Vector_iterator<NumMap>* IteratorConstruct(std._Vector_iterator<NumMap>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// The iterator receives the vector's first pointer.
    /// </summary>
    internal static unsafe std._Vector_iterator<PointNum>* Begin(std.vector<PointNum>* _Left, std._Vector_iterator<PointNum>* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    internal static unsafe void PushBack(std.vector<PointNum>* _Left, PointNum* _Val)
    {
        EmplaceBack(_Left, _Val);
    }

    internal static unsafe void Tidy(std.vector<PointNum>* _Left)
    {
        DestroyVector(_Left);
    }

    internal static unsafe std._Vector_iterator<NumMap>* Begin(std.vector<NumMap>* _Left, std._Vector_iterator<NumMap>* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    internal static unsafe void PushBack(std.vector<NumMap>* _Left, NumMap* _Val)
    {
        EmplaceBack(_Left, _Val);
    }

    internal static unsafe void Tidy(std.vector<NumMap>* _Left)
    {
        DestroyVector(_Left);
    }

    /// <summary>
    /// Empty: the pair is not read.
    /// </summary>
    internal static unsafe void PairDestruct(std.kb* _Left)
    {

    }

    internal static unsafe void PairDestruct(std.kf* _Left)
    {

    }

    internal static unsafe void StringValueDestruct(std.kj* _Left)
    {

    }

    /// <summary>
    /// True exactly when both iterators hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std._Vector_const_iterator<DrawPoint>* _Left, std._Vector_const_iterator<DrawPoint>* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    internal static unsafe DrawPoint* IteratorDereference(std._Vector_const_iterator<DrawPoint>* _Left)
    {
        return (DrawPoint*)*(long*)_Left;
    }

    internal static unsafe std._Vector_const_iterator<DrawPoint>* IteratorConstruct(std._Vector_const_iterator<DrawPoint>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Steps forward 16 bytes per call, the same stride MakeIterator uses for an offset, so three
    /// increments from Begin reach byte 48.
    /// </summary>
    internal static unsafe std._Vector_iterator<DrawPoint>* IteratorIncrement(std._Vector_iterator<DrawPoint>* _Left)
    {
        *(long*)_Left += 16L;
        return _Left;
    }

    /// <summary>
    /// Only the element address is stored; _Pvector is not read.
    /// </summary>
    internal static unsafe std._Vector_iterator<DrawPoint>* IteratorConstruct(std._Vector_iterator<DrawPoint>* _Left, DrawPoint* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    /// <summary>
    /// Returns the pair's own address typed as the first-element slot. GetAllocator and
    /// GetWrappedAllocator return that same address under other types, so all three share offset 0.
    /// </summary>
    internal static unsafe DrawPoint** GetFirst(std.kk* _Left)
    {
        return (DrawPoint**)_Left;
    }

    internal static unsafe std.kl* GetAllocator(std.kk* _Left)
    {
        return (std.kl*)_Left;
    }

    internal static unsafe std.km* GetWrappedAllocator(std.kk* _Left)
    {
        return (std.km*)_Left;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left, std._Vector_const_iterator<std.vector<DrawPoint>>* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    internal static unsafe std.vector<DrawPoint>* IteratorDereference(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left)
    {
        return (std.vector<DrawPoint>*)*(long*)_Left;
    }

    internal static unsafe std._Vector_const_iterator<std.vector<DrawPoint>>* IteratorConstruct(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Steps 24 bytes per call for the nested-vector element type.
    /// </summary>
    internal static unsafe std._Vector_iterator<std.vector<DrawPoint>>* IteratorIncrement(std._Vector_iterator<std.vector<DrawPoint>>* _Left)
    {
        *(long*)_Left += 24L;
        return _Left;
    }

    /// <summary>
    /// Only the element address is kept; the container argument is ignored.
    /// </summary>
    internal static unsafe std._Vector_iterator<std.vector<DrawPoint>>* IteratorConstruct(std._Vector_iterator<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe std.vector<DrawPoint>** GetFirst(std.kn* _Left)
    {
        return (std.vector<DrawPoint>**)_Left;
    }

    internal static unsafe std.ko* GetAllocator(std.kn* _Left)
    {
        return (std.ko*)_Left;
    }

    internal static unsafe std.kp* GetWrappedAllocator(std.kn* _Left)
    {
        return (std.kp*)_Left;
    }

    /// <summary>
    /// Empty: the range is not examined.
    /// </summary>
    internal static unsafe void OrphanRange(std.vector<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last)
    {

    }

    internal static unsafe void OrphanRange(std.vector<DrawPoint>* _Left, DrawPoint* _First, DrawPoint* _Last)
    {

    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std._Vector_const_iterator<PointNum>* _Left, std._Vector_const_iterator<PointNum>* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    internal static unsafe PointNum* IteratorDereference(std._Vector_const_iterator<PointNum>* _Left)
    {
        return (PointNum*)*(long*)_Left;
    }

    internal static unsafe std._Vector_const_iterator<PointNum>* IteratorConstruct(std._Vector_const_iterator<PointNum>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Steps 32 bytes per call for PointNum elements.
    /// </summary>
    internal static unsafe std._Vector_iterator<PointNum>* IteratorIncrement(std._Vector_iterator<PointNum>* _Left)
    {
        *(long*)_Left += 32L;
        return _Left;
    }

    internal static unsafe std._Vector_iterator<PointNum>* IteratorConstruct(std._Vector_iterator<PointNum>* _Left, PointNum* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe PointNum** GetFirst(std.kq* _Left)
    {
        return (PointNum**)_Left;
    }

    internal static unsafe std.kr* GetAllocator(std.kq* _Left)
    {
        return (std.kr*)_Left;
    }

    internal static unsafe std.ks* GetWrappedAllocator(std.kq* _Left)
    {
        return (std.ks*)_Left;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std._Vector_const_iterator<NumMap>* _Left, std._Vector_const_iterator<NumMap>* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    internal static unsafe NumMap* IteratorDereference(std._Vector_const_iterator<NumMap>* _Left)
    {
        return (NumMap*)*(long*)_Left;
    }

    internal static unsafe std._Vector_const_iterator<NumMap>* IteratorConstruct(std._Vector_const_iterator<NumMap>* _Left)
    {
        *(long*)_Left = 0L;
        return _Left;
    }

    /// <summary>
    /// Steps 16 bytes per call for NumMap elements.
    /// </summary>
    internal static unsafe std._Vector_iterator<NumMap>* IteratorIncrement(std._Vector_iterator<NumMap>* _Left)
    {
        *(long*)_Left += 16L;
        return _Left;
    }

    internal static unsafe std._Vector_iterator<NumMap>* IteratorConstruct(std._Vector_iterator<NumMap>* _Left, NumMap* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe NumMap** GetFirst(std.kt* _Left)
    {
        return (NumMap**)_Left;
    }

    /// <summary>
    /// Returns the same address as GetFirst above.
    /// </summary>
    internal static unsafe NumMap** GetFirstConst(std.kt* _Left)
    {
        return (NumMap**)_Left;
    }

    internal static unsafe std.ku* GetAllocator(std.kt* _Left)
    {
        return (std.ku*)_Left;
    }

    internal static unsafe std.kv* GetWrappedAllocator(std.kt* _Left)
    {
        return (std.kv*)_Left;
    }

    internal static unsafe void OrphanRange(std.vector<PointNum>* _Left, PointNum* _First, PointNum* _Last)
    {
    }

    internal static unsafe void OrphanRange(std.vector<NumMap>* _Left, NumMap* _First, NumMap* _Last)
    {
    }

    internal static unsafe void StringBufferDestruct(std.kj._Bxty* _Left)
    {
    }

    /// <summary>
    /// Returns _Left and copies nothing from _Al.
    /// </summary>
    internal static unsafe std.ky* AllocatorCopy(std.ky* _Left, std.ky* _Al)
    {
        return _Left;
    }

    /// <summary>
    /// The value sits at offset 0 of the pair, so the pair's address is returned.
    /// </summary>
    internal static unsafe std.kj* GetValue(std.kb* _Left)
    {
        return (std.kj*)_Left;
    }

    internal static unsafe std.kj* GetValueConst(std.kb* _Left)
    {
        return (std.kj*)_Left;
    }

    internal static unsafe std.ky* GetAllocator(std.kb* _Left)
    {
        return (std.ky*)_Left;
    }

    internal static unsafe std.ky* GetAllocatorConst(std.kb* _Left)
    {
        return (std.ky*)_Left;
    }

    internal static unsafe void FreeProxy(std.kb* _Left)
    {
    }

    /// <summary>
    /// Returns long.MaxValue reinterpreted as unsigned. This is half the limit that MaxSize(std.ky)
    /// gives with ulong.MaxValue.
    /// </summary>
    internal static unsafe ulong MaxSize(std.gd* _Left)
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Compares the two values as unsigned 64-bit numbers and returns a pointer, not a value. Ties
    /// return _Left: 3 against 3 gives _Left, and 2 against 5 gives _Right.
    /// </summary>
    internal static unsafe ulong* MaxOf(ulong* _Left, ulong* _Right)
    {
        return (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right) ? _Right : _Left;
    }

    internal static unsafe sbyte* Allocate(std.ky* _Left, ulong _Count)
    {
        void* rawNodes;
        if (_Count >= 4096ul)
        {
            rawNodes = AllocateVectorAligned(_Count);
        }
        else if (_Count != 0ul)
        {
            rawNodes = (sbyte*)@new(_Count);
        }
        else
        {
            rawNodes = (void*)0;
        }
        return (sbyte*)rawNodes;
    }

    internal static unsafe std.kl* GetAllocator(std.le* _Left)
    {
        return (std.kl*)_Left;
    }

    internal static unsafe std.km* GetWrappedAllocator(std.le* _Left)
    {
        return (std.km*)_Left;
    }

    internal static unsafe void IteratorCompat(std._Vector_const_iterator<DrawPoint>* _Left, std._Vector_const_iterator<DrawPoint>* _Right)
    {

    }

    /// <summary>
    /// Steps 16 bytes, matching the mutable DrawPoint iterator.
    /// </summary>
    internal static unsafe std._Vector_const_iterator<DrawPoint>* IteratorIncrement(std._Vector_const_iterator<DrawPoint>* _Left)
    {
        *(long*)_Left += 16L;
        return _Left;
    }

    internal static unsafe std._Vector_const_iterator<DrawPoint>* IteratorConstruct(std._Vector_const_iterator<DrawPoint>* _Left, DrawPoint* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe void PairDestruct(std.kk* _Left)
    {

    }

    internal static unsafe std.ko* GetAllocator(std.lf* _Left)
    {
        return (std.ko*)_Left;
    }

    internal static unsafe std.kp* GetWrappedAllocator(std.lf* _Left)
    {
        return (std.kp*)_Left;
    }

    internal static unsafe void IteratorCompat(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left, std._Vector_const_iterator<std.vector<DrawPoint>>* _Right)
    {
    }

    /// <summary>
    /// Steps 24 bytes, matching the mutable nested-vector iterator.
    /// </summary>
    internal static unsafe std._Vector_const_iterator<std.vector<DrawPoint>>* IteratorIncrement(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left)
    {
        *(long*)_Left += 24L;
        return _Left;
    }

    internal static unsafe std._Vector_const_iterator<std.vector<DrawPoint>>* IteratorConstruct(std._Vector_const_iterator<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe void PairDestruct(std.kn* _Left)
    {

    }

    /// <summary>
    /// Passes the range to DestroyElements, with the outer vector's address reinterpreted as the
    /// allocator.
    /// </summary>
    internal static unsafe void DestroyRange(std.vector<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last)
    {
        DestroyElements(_First, _Last, (std.kp*)_Left);
    }

    /// <summary>
    /// Empty: DrawPoint elements in this range are left untouched.
    /// </summary>
    internal static unsafe void DestroyRange(std.vector<DrawPoint>* _Left, DrawPoint* _First, DrawPoint* _Last)
    {
    }

    internal static unsafe std.kr* GetAllocator(std.lg* _Left)
    {
        return (std.kr*)_Left;
    }

    internal static unsafe std.ks* GetWrappedAllocator(std.lg* _Left)
    {
        return (std.ks*)_Left;
    }

    internal static unsafe void IteratorCompat(std._Vector_const_iterator<PointNum>* _Left, std._Vector_const_iterator<PointNum>* _Right)
    {

    }

    /// <summary>
    /// Steps 32 bytes, matching the mutable PointNum iterator.
    /// </summary>
    internal static unsafe std._Vector_const_iterator<PointNum>* IteratorIncrement(std._Vector_const_iterator<PointNum>* _Left)
    {
        *(long*)_Left += 32L;
        return _Left;
    }

    internal static unsafe std._Vector_const_iterator<PointNum>* IteratorConstruct(std._Vector_const_iterator<PointNum>* _Left, PointNum* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe void PairDestruct(std.kq* _Left)
    {

    }

    internal static unsafe std.ku* GetAllocator(std.lh* _Left)
    {
        return (std.ku*)_Left;
    }

    internal static unsafe std.kv* GetWrappedAllocator(std.lh* _Left)
    {
        return (std.kv*)_Left;
    }

    internal static unsafe void IteratorCompat(std._Vector_const_iterator<NumMap>* _Left, std._Vector_const_iterator<NumMap>* _Right)
    {

    }

    /// <summary>
    /// Steps 16 bytes, matching the mutable NumMap iterator.
    /// </summary>
    internal static unsafe std._Vector_const_iterator<NumMap>* IteratorIncrement(std._Vector_const_iterator<NumMap>* _Left)
    {
        *(long*)_Left += 16L;
        return _Left;
    }

    internal static unsafe std._Vector_const_iterator<NumMap>* IteratorConstruct(std._Vector_const_iterator<NumMap>* _Left, NumMap* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_Left = (long)_Parg;
        return _Left;
    }

    internal static unsafe std.ku* GetAllocatorConst(std.kt* _Left)
    {
        return (std.ku*)_Left;
    }

    internal static unsafe void PairDestruct(std.kt* _Left)
    {
    }

    internal static unsafe void DestroyRange(std.vector<PointNum>* _Left, PointNum* _First, PointNum* _Last)
    {
    }

    internal static unsafe void DestroyRange(std.vector<NumMap>* _Left, NumMap* _First, NumMap* _Last)
    {
    }

    internal static unsafe std.kj* GetValue(std.kf* _Left)
    {
        return (std.kj*)_Left;
    }

    internal static unsafe std.kj* GetValueConst(std.kf* _Left)
    {
        return (std.kj*)_Left;
    }

    internal static unsafe std.ky* GetAllocator(std.kf* _Left)
    {
        return (std.ky*)_Left;
    }

    internal static unsafe std.ky* GetAllocatorConst(std.kf* _Left)
    {
        return (std.ky*)_Left;
    }

    /// <summary>
    /// Returns ulong.MaxValue whatever the allocator holds.
    /// </summary>
    internal static unsafe ulong MaxSize(std.ky* _Unnamed)
    {
        return ulong.MaxValue;
    }

    internal static unsafe DrawPoint** GetFirstConst(std.kk* _Left)
    {
        return (DrawPoint**)_Left;
    }

    internal static unsafe std.kl* GetAllocatorConst(std.kk* _Left)
    {
        return (std.kl*)_Left;
    }

    internal static unsafe std.vector<DrawPoint>** GetFirstConst(std.kn* _Left)
    {
        return (std.vector<DrawPoint>**)_Left;
    }

    internal static unsafe std.ko* GetAllocatorConst(std.kn* _Left)
    {
        return (std.ko*)_Left;
    }

    internal static unsafe PointNum** GetFirstConst(std.kq* _Left)
    {
        return (PointNum**)_Left;
    }

    internal static unsafe std.kr* GetAllocatorConst(std.kq* _Left)
    {
        return (std.kr*)_Left;
    }

    internal static unsafe std.ku* GetAllocatorConst(std.lh* _Left)
    {
        return (std.ku*)_Left;
    }

    internal static unsafe std.kl* GetAllocatorConst(std.le* _Left)
    {
        return (std.kl*)_Left;
    }

    internal static unsafe std.ko* GetAllocatorConst(std.lf* _Left)
    {
        return (std.ko*)_Left;
    }

    internal static unsafe std.kr* GetAllocatorConst(std.lg* _Left)
    {
        return (std.kr*)_Left;
    }

    /// <summary>
    /// Checks the headroom before adding, so the sum never wraps. With tLeft = ulong.MaxValue − 1
    /// and tRight = 2, the room is 1, which is less than 2, so -2147024362 is returned and
    /// *ptResult is not written.
    /// </summary>
    internal static unsafe int ULongAdd(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (ulong.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// This and the following construct overloads return _Left as is; pszCategoryName is neither
    /// read nor stored.
    /// </summary>
    internal static unsafe ATL.ln* TraceCategoryConstruct(ATL.ln* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.lq* TraceCategoryConstruct(ATL.lq* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.ls* TraceCategoryConstruct(ATL.ls* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.lu* TraceCategoryConstruct(ATL.lu* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.lx* TraceCategoryConstruct(ATL.lx* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.lz* TraceCategoryConstruct(ATL.lz* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mb* TraceCategoryConstruct(ATL.mb* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.md* TraceCategoryConstruct(ATL.md* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mf* TraceCategoryConstruct(ATL.mf* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mh* TraceCategoryConstruct(ATL.mh* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mj* TraceCategoryConstruct(ATL.mj* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.ml* TraceCategoryConstruct(ATL.ml* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mn* TraceCategoryConstruct(ATL.mn* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mp* TraceCategoryConstruct(ATL.mp* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mr* TraceCategoryConstruct(ATL.mr* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mt* TraceCategoryConstruct(ATL.mt* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mv* TraceCategoryConstruct(ATL.mv* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mx* TraceCategoryConstruct(ATL.mx* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.mz* TraceCategoryConstruct(ATL.mz* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.nb* TraceCategoryConstruct(ATL.nb* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.nd* TraceCategoryConstruct(ATL.nd* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.nf* TraceCategoryConstruct(ATL.nf* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    internal static unsafe ATL.nh* TraceCategoryConstruct(ATL.nh* _Left, char* pszCategoryName)
    {
        return _Left;
    }

    /// <summary>
    /// A zero tLeft writes 0 at once, which also keeps the division below from dividing by zero.
    /// Otherwise ulong.MaxValue / tLeft is the largest factor that still fits. For example, with
    /// both factors 2^32 the quotient is 2^32 − 1, so the call fails and nothing is written.
    /// </summary>
    internal static unsafe int ULongMult(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (tLeft == 0ul)
        {
            *(long*)ptResult = 0L;
            return 0;
        }
        if (ulong.MaxValue / tLeft < tRight)
        {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft * tRight);
        return 0;
    }

    /// <summary>
    /// For 2147483000 + 1000 the room is 647, which is less than 1000, so the call fails and the
    /// result is untouched. For 2147483000 + 600 it stores 2147483600 and returns 0.
    /// </summary>
    internal static unsafe int IntAdd(int* ptResult, int tLeft, int tRight)
    {
        if (int.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Hands the pointer to DestroyOwningPointer.
    /// </summary>
    internal static unsafe void DestroyObject(ATL.jo* _Ptr)
    {
        DestroyOwningPointer(_Ptr);
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign by adding nAlign − 1 and clearing the low bits, which
    /// gives that result only when nAlign is a power of two. For n = 10 and nAlign = 8, 17 &amp; ~7
    /// = 16, and n = 16 stays 16. Addition binds tighter than &amp; in C#, so the whole sum is
    /// masked.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return n + (int)nAlign - 1 & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Same headroom check as ULongAdd. For 4000000000 + 300000000 the room is 294967295, which is
    /// less than 300000000, so the call fails.
    /// </summary>
    internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }

        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Returns _Right only when it is strictly smaller, so ties give _Left, as in MaxOf.
    /// </summary>
    internal static unsafe ulong* MinOf(ulong* _Left, ulong* _Right)
    {
        return (ulong)(*(long*)_Right) < (ulong)(*(long*)_Left) ? _Right : _Left;
    }

    /// <summary>
    /// Passes no per-element callback, unlike XMLAttributeArrayDestruct and
    /// PlotPropertyArrayDestruct, which hand their element destroy functions to ArrayDestroy.
    /// </summary>
    internal static unsafe void WideStringArrayDestruct(ZcArray<ZcDMMWideString>* _Left)
    {
        ArrayDestroy(_Left, null);
    }

    /// <summary>
    /// The first 8 bytes hold the element buffer address, and the element sits index × 24 bytes
    /// past it, so index 2 is 48 bytes in. There is no range check, so index must lie within the
    /// array.
    /// </summary>
    internal static unsafe ZcDMMWideString* WideStringArrayAt(ZcArray<ZcDMMWideString>* _Left, int index)
    {
        return (ZcDMMWideString*)((long)index * 24L + *(long*)_Left);
    }

    /// <summary>
    /// Passes 0 to ArrayConstruct and returns the same array.
    /// </summary>
    internal static unsafe ZcArray<ZcDMMWideString>* WideStringArrayConstruct(ZcArray<ZcDMMWideString>* _Left)
    {
        ArrayConstruct(_Left, 0);
        return _Left;
    }

    internal static unsafe void XMLAttributeArrayDestruct(ZcArray<ZcDMMXMLAttribute>* _Left)
    {
        ArrayDestroy(_Left, &DestroyXMLAttribute);
    }

    /// <summary>
    /// Skips the copy when both arguments are the same array, so assigning an array to itself
    /// leaves it as is.
    /// </summary>
    internal static unsafe ZcArray<ZcDMMXMLAttribute>* XMLAttributeArrayAssign(ZcArray<ZcDMMXMLAttribute>* _Left, ZcArray<ZcDMMXMLAttribute>* p)
    {
        if (_Left != p)
        {
            ArrayAssign(_Left, p);
        }
        return _Left;
    }

    internal static unsafe void PlotPropertyArrayDestruct(ZcArray<ZcDMMEPlotProperty>* _Left)
    {
        ArrayDestroy(_Left, &DestroyPlotProperty);
    }

    /// <summary>
    /// Uses a 64-byte stride, so index 3 lands 192 bytes past the stored base; there is no range
    /// check.
    /// </summary>
    internal static unsafe ZcDMMEPlotProperty* PlotPropertyArrayAt(ZcArray<ZcDMMEPlotProperty>* _Left, int index)
    {
        return (ZcDMMEPlotProperty*)((long)index * 64L + *(long*)_Left);
    }

    internal static unsafe ZcArray<ZcDMMEPlotProperty>* PlotPropertyArrayConstruct(ZcArray<ZcDMMEPlotProperty>* _Left)
    {
        ArrayConstruct(_Left, 0);
        return _Left;
    }

    /// <summary>
    /// Slots are 8 bytes each, so index 5 lands 40 bytes in; each slot is read as a curve pointer.
    /// </summary>
    internal static unsafe ZcDbCurve** CurveArrayAt(ZcArray<nint>* _Left, int index)
    {
        return (ZcDbCurve**)((long)index * 8L + *(long*)_Left);
    }

    /// <summary>
    /// Returns the raw address held in the iterator.
    /// </summary>
    internal static unsafe DrawPoint* UnwrapIterator(std._Vector_iterator<DrawPoint>* _It)
    {
        return (DrawPoint*)*(long*)_It;
    }

    internal static unsafe std.ko* Forward(std.ko* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// MoveConstruct moves _Ptr_container's content into _Ptr; the allocator argument is not read.
    /// </summary>
    internal static unsafe void ConstructElement(std.kp* __unnamed000, std.vector<DrawPoint>* _Ptr, std.vector<DrawPoint>* _Ptr_container)
    {
        MoveConstruct(_Ptr, _Ptr_container);
    }

    internal static unsafe std.kl* Forward(std.kl* _Val)
    {
        return _Val;
    }

    internal static unsafe std.kr* Forward(std.kr* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ku* Forward(std.ku* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyElement(std.kv* __unnamed000, NumMap* _Ptr)
    {
    }

    internal static unsafe sbyte* Unfancy(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyPointer(std.ky* __unnamed000, sbyte** _Ptr)
    {

    }

    /// <summary>
    /// Copies the 8-byte pointer value from _Ptr_container into _Ptr.
    /// </summary>
    internal static unsafe void ConstructPointer(std.ky* __unnamed000, sbyte** _Ptr, sbyte** _Ptr_container)
    {
        *(long*)_Ptr = *(long*)_Ptr_container;
    }

    internal static unsafe void* AllocateBlock(ulong _Bytes)
    {
        if (_Bytes >= 4096ul)
        {
            return AllocateVectorAligned(_Bytes);
        }
        if (_Bytes != 0ul)
        {
            return (sbyte*)@new(_Bytes);
        }
        return null;
    }

    internal static unsafe void DestroyElements(DrawPoint* _First, DrawPoint* _Last, std.km* _Al)
    {
    }

    internal static unsafe void DestroyElements(PointNum* _First, PointNum* _Last, std.ks* _Al)
    {
    }

    internal static unsafe void DestroyElements(NumMap* _First, NumMap* _Last, std.kv* _Al)
    {
    }

    internal static unsafe DrawPoint* UncheckedIterator(std._Vector_iterator<DrawPoint>* _It)
    {
        return (DrawPoint*)*(long*)_It;
    }

    /// <summary>
    /// The address is the container's first pointer plus _Offset × 16, so offset 3 lands 48 bytes
    /// in. This stride matches IteratorIncrement for DrawPoint.
    /// </summary>
    internal static unsafe std._Vector_iterator<DrawPoint>* MakeIterator(std.kk* _Left, std._Vector_iterator<DrawPoint>* _Result, ulong _Offset)
    {
        *(long*)_Result = (long)_Offset * 16L + *(long*)_Left;
        return _Result;
    }

    /// <summary>
    /// Calls UninitializedMove with the outer vector's address as the allocator and drops the end
    /// pointer it returns; MoveRangeResult below returns that pointer instead.
    /// </summary>
    internal static unsafe void MoveRange(std.vector<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last, std.vector<DrawPoint>* _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (std.kp*)_Left);
    }

    internal static unsafe std.vector<DrawPoint>* MoveRangeResult(std.vector<std.vector<DrawPoint>>* _Left, std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last, std.vector<DrawPoint>* _Dest)
    {
        return UninitializedMove(_First, _Last, _Dest, (std.kp*)_Left);
    }

    /// <summary>
    /// Returns a fixed constant whatever the vector holds.
    /// </summary>
    internal static unsafe ulong MaxSize(std.vector<std.vector<DrawPoint>>* _Left)
    {
        return 768614336404564650ul;
    }
}
