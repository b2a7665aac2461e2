/*
 * Exercises the array helpers: building and destroying empty ZcArray buffers, deep-copying
 * assignment of XML attribute arrays, overlapping and plain integer copies, checked copies that
 * report errno codes, and overflow-aware arithmetic returning HRESULTs.
 */
using System;
using Xunit;

public unsafe class ArrayTests
{
	[Fact]
	public void ArraysConstructEmptyAndDestroy()
	{
		ZcArray<ZcGePoint3d> points;
		Module1.ConstructPointArray(&points);
		Assert.True(points.mpArray == null);
		Assert.Equal((0, 0, 8), (points.mPhysicalLen, points.mLogicalLen, points.mGrowLen));
		Module1.DestroyPointArray(&points);
		ZcArray<ZcGeLineSeg3d> segs;
		Module1.ConstructLineSegArray(&segs);
		Module1.DestroyLineSegArray(&segs);
		Assert.True(segs.mpArray == null);
	}

	[Fact]
	public void AssignGivesTheArrayItsOwnAttributes()
	{
		ZcDMMXMLAttribute attr = default;
		fixed (char* name = "layer")
		{
			attr.m_pNamespace = Module1._wcsdup(name);
		}
		ZcArray<ZcDMMXMLAttribute> src = new ZcArray<ZcDMMXMLAttribute> { mpArray = &attr, mPhysicalLen = 1, mLogicalLen = 1 };
		ZcArray<ZcDMMXMLAttribute> copy = default;
		Module1.XMLAttributeArrayAssign(&copy, &src);
		Assert.Equal(1, copy.mLogicalLen);
		// Assignment must allocate a new buffer and duplicate each namespace string rather than
		// share the source's pointers.
		Assert.True(copy.mpArray != src.mpArray && copy.mpArray->m_pNamespace != attr.m_pNamespace);
		Assert.Equal("layer", new string(copy.mpArray->m_pNamespace));
		Module1.XMLAttributeArrayDestruct(&copy);
		Assert.True(copy.mpArray == null);
	}

	[Fact]
	public void CopiesMoveWithinABlockAndCopyIntoAnother()
	{
		int* block = stackalloc int[] { 1, 2, 3, 4 };
		// This moves three ints one slot right within the block. A forward element-by-element copy
		// would smear 1 across it, while a true move yields 1,1,2,3.
		Module1.CopyInts(block + 1, 3, block, 3, true);
		Assert.Equal(new[] { 1, 1, 2, 3 }, new Span<int>(block, 4).ToArray());
		int* other = stackalloc int[4];
		Module1.CopyInts(other, 4, block, 4, false);
		Assert.Equal(new[] { 1, 1, 2, 3 }, new Span<int>(other, 4).ToArray());
	}

	[Fact]
	public void CheckedCopyRefusesBadArguments()
	{
		int source = 7, dest = 0;
		// 22 and 34 are the C runtime's EINVAL and ERANGE, and each failure also stores its code
		// in errno. The 2-byte destination below cannot take 4 bytes, so dest keeps 0.
		Assert.Equal(22, Module1.memcpy_s(&dest, 4, null, 4));
		Assert.Equal(22, *Module1._errno());
		Assert.Equal(34, Module1.MoveMemoryChecked(&dest, 2, &source, 4));
		Assert.Equal(34, *Module1._errno());
		Assert.Equal(0, dest);
		Assert.Equal(0, Module1.MemmoveChecked(null, 0, null, 0));
	}

	[Fact]
	public void SafeArithmeticAnswersOverflow()
	{
		uint u;
		ulong ul;
		// 70000 × 70000 is about 4.9e9, which exceeds uint's 4294967295. The result is the
		// arithmetic-overflow HRESULT, which is Win32 code 0x216 in facility 7.
		Assert.Equal(unchecked((int)0x80070216), Module1.UIntMult(&u, 70000, 70000));
		Assert.Equal(unchecked((int)0x80070216), Module1.ULongAdd(&ul, ulong.MaxValue, 1));
		Assert.Equal(16, Module1.AlignUp(13, 8));
		Assert.Equal(unchecked((int)0x80070005), Module1.HRESULT_FROM_WIN32(5));
		Assert.Equal(0, Module1.HRESULT_FROM_WIN32(0));
	}
}
