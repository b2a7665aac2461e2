using System;

// The module's vector<DrawPoint>, vector<vector<DrawPoint>>, vector<PointNum> and vector<NumMap>:
// push_back, growth, relocation, copy and _Tidy, as MSVC's <vector> instantiates them.
internal partial class Module1
{
	// _Allocate_manually_vector_aligned: a block of 4096 bytes or more; a size past MaxSize comes as ulong.MaxValue,
	// which operator new can't give, so it fails with OutOfMemoryException
	internal unsafe static void* AllocateVectorAligned(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	// push_back's slot: the last while there is room; else a block grown by half the capacity (at least to size + 1)
	// through the vector's Allocate, the old elements moved there by its Relocate and the old block freed
	internal unsafe static T* PushBackSlot<T, TAlloc, TVector>(T** v, delegate*<TAlloc*, ulong, T*> allocate, delegate*<TVector*, T*, T*, T*, void> relocate) where T : unmanaged where TAlloc : unmanaged where TVector : unmanaged
	{
		if (v[1] == v[2])
		{
			ulong size = (ulong)(v[1] - v[0]);
			ulong capacity = (ulong)(v[2] - v[0]);
			// Capacity 4 grows to 6; capacity 1 gives 1 + 0, so size + 1 makes it 2; capacity 0
			// gives 1.
			ulong newCapacity = Math.Max(capacity + capacity / 2UL, size + 1UL);
			T* block = allocate((TAlloc*)v, newCapacity);
			// Elements are moved before the old block is freed; for vectors of vectors the
			// moved-from inner vectors are left empty, so freeing the old block frees no inner
			// block twice.
			relocate((TVector*)v, v[0], v[1], block);
			delete(v[0]);
			v[0] = block;
			v[1] = block + size;
			v[2] = block + newCapacity;
		}
		// Answers the free slot and advances last; the caller writes the element into it.
		return v[1]++;
	}

	internal unsafe static void EmplaceBack(std.vector<DrawPoint>* self, DrawPoint* _Val)
	{
		// Copied first because _Val may point into this vector's block, which growth frees.
		DrawPoint val = *_Val;
		*PushBackSlot<DrawPoint, std.km, std.vector<DrawPoint>>((DrawPoint**)self, &Allocate, &Relocate) = val;
	}

	internal unsafe static void EmplaceBack(std.vector<std.vector<DrawPoint>>* self, std.vector<DrawPoint>* _Val)
	{
		std.vector<DrawPoint> copy;
		// Copied before growth for the same reason: _Val may lie in the block that gets freed.
		CopyConstruct(&copy, _Val);
		*PushBackSlot<std.vector<DrawPoint>, std.kp, std.vector<std.vector<DrawPoint>>>((std.vector<DrawPoint>**)self, &Allocate, &MoveRange) = copy;
	}

	internal unsafe static void EmplaceBack(std.vector<PointNum>* self, PointNum* _Val)
	{
		PointNum val = *_Val;
		*PushBackSlot<PointNum, std.ks, std.vector<PointNum>>((PointNum**)self, &Allocate, &Relocate) = val;
	}

	internal unsafe static void EmplaceBack(std.vector<NumMap>* self, NumMap* _Val)
	{
		NumMap val = *_Val;
		*PushBackSlot<NumMap, std.kv, std.vector<NumMap>>((NumMap**)self, &Allocate, &Relocate) = val;
	}

	// moves plain elements into raw memory; answers the end of the destination
	internal unsafe static T* MoveElements<T>(T* _First, T* _Last, T* _Dest) where T : unmanaged
	{
		// memmove allows the ranges to overlap; a bitwise move is enough only because these
		// elements own nothing.
		memmove(_Dest, _First, (ulong)((byte*)_Last - (byte*)_First));
		return _Dest + (_Last - _First);
	}

	internal unsafe static DrawPoint* UninitializedMove(DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest, std.km* _Al)
	{
		return MoveElements(_First, _Last, _Dest);
	}

	internal unsafe static PointNum* UninitializedMove(PointNum* _First, PointNum* _Last, PointNum* _Dest, std.ks* _Al)
	{
		return MoveElements(_First, _Last, _Dest);
	}

	internal unsafe static NumMap* UninitializedMove(NumMap* _First, NumMap* _Last, NumMap* _Dest, std.kv* _Al)
	{
		return MoveElements(_First, _Last, _Dest);
	}

	internal unsafe static DrawPoint* UninitializedCopy(DrawPoint* _First, DrawPoint* _Last, DrawPoint* _Dest, std.km* _Al)
	{
		// DrawPoint owns nothing, so copying is the same bitwise move.
		return MoveElements(_First, _Last, _Dest);
	}

	// moves vectors into raw memory, the sources left empty; answers the end of the destination
	internal unsafe static std.vector<DrawPoint>* UninitializedMove(std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last, std.vector<DrawPoint>* _Dest, std.kp* _Al)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			MoveConstruct(_Dest, _First);
		}
		return _Dest;
	}

	// vector<DrawPoint>(const vector&): a block of its own with the same points
	internal unsafe static void CopyConstruct(std.vector<DrawPoint>* self, std.vector<DrawPoint>* _Right)
	{
		// The new block holds exactly the source's size, so capacity equals size.
		self->_Myfirst = Allocate((std.km*)self, (ulong)(_Right->_Mylast - _Right->_Myfirst));
		self->_Mylast = self->_Myend = CopyToEnd(self, _Right->_Myfirst, _Right->_Mylast, self->_Myfirst);
	}

	// vector<DrawPoint>(vector&&): takes the block, the source left empty
	internal unsafe static void MoveConstruct(std.vector<DrawPoint>* self, std.vector<DrawPoint>* _Right)
	{
		*self = *_Right;
		*_Right = default(std.vector<DrawPoint>);
	}

	// ~vector (its _Tidy): frees the block and clears first, last and end
	internal unsafe static void TidyBlock<T>(T** v) where T : unmanaged
	{
		delete(v[0]);
		// Cleared so that the vector reads as empty afterwards.
		v[0] = v[1] = v[2] = null;
	}

	internal unsafe static void DestroyVector(std.vector<DrawPoint>* self)
	{
		TidyBlock((DrawPoint**)self);
	}

	internal unsafe static void DestroyVector(std.vector<std.vector<DrawPoint>>* self)
	{
		// The inner vectors' blocks are freed before the outer block; freeing only the outer block
		// would leave them unfreed.
		DestroyElements(self->_Myfirst, self->_Mylast, (std.kp*)self);
		TidyBlock((std.vector<DrawPoint>**)self);
	}

	internal unsafe static void DestroyVector(std.vector<PointNum>* self)
	{
		TidyBlock((PointNum**)self);
	}

	internal unsafe static void DestroyVector(std.vector<NumMap>* self)
	{
		TidyBlock((NumMap**)self);
	}

	internal unsafe static void DestroyElements(std.vector<DrawPoint>* _First, std.vector<DrawPoint>* _Last, std.kp* _Al)
	{
		for (; _First != _Last; _First++)
		{
			DestroyVector(_First);
		}
	}
}
