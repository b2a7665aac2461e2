/*
 * Covers the COM glue: BSTR copies into a fresh block, HRESULTs mapped to exceptions, and XML
 * attribute assignment duplicating its string.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class GlueTests
{
	[Fact]
	public void BstrCopyMakesABlockOfItsOwn()
	{
		fixed (char* abc = "abc")
		{
			// Six bytes hold the three UTF-16 characters of abc, and the copy must report the same
			// byte length.
			ATL.CComBSTR bstr = new ATL.CComBSTR { m_str = Module1.SysAllocStringByteLen((sbyte*)abc, 6) };
			char* copy = Module1.BstrCopy(&bstr);
			Assert.True(copy != bstr.m_str);
			Assert.Equal("abc", new string(copy));
			Assert.Equal(6u, Module1.SysStringByteLen(copy));
		}
		ATL.CComBSTR none = default;
		Assert.True(Module1.BstrCopy(&none) == null);
	}

	[Fact]
	public void AtlThrowHresultThrowsOutOfMemoryOrTheHresult()
	{
		// E_OUTOFMEMORY becomes OutOfMemoryException, while E_FAIL surfaces as a COMException
		// carrying that HRESULT.
		Assert.Throws<OutOfMemoryException>(() => Module1.AtlThrowHresult(unchecked((int)0x8007000E)));
		Assert.Equal(unchecked((int)0x80004005), Assert.Throws<COMException>(() => Module1.AtlThrowHresult(unchecked((int)0x80004005))).HResult);
	}

	[Fact]
	public void XmlAttributeAssignLeavesTheCopyItsOwnString()
	{
		ZcDMMXMLAttribute source = default, copy = default;
		fixed (char* name = "layer")
		{
			source.m_pNamespace = Module1._wcsdup(name);
		}
		Module1.XMLAttributeAssign(&copy, &source);
		// Changing the source afterwards shows that the copy does not share its buffer.
		source.m_pNamespace[0] = 'x';
		Assert.Equal("layer", new string(Module1.XMLAttributeGetFirstString(&copy)));
		Module1.DestroyXMLAttribute(&source);
		Module1.DestroyXMLAttribute(&copy);
	}
}
