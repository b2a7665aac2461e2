/*
 * Checks that changePenByIdx replaces the module's shared pen, selects it into the device context
 * and drops the old pen's handle from gdiObjects, and that attaching a null handle answers zero.
 */
using System;
using Xunit;

public unsafe class GdiTests
{
	[Fact]
	public void ChangePenByIdxSwapsTheModulePen()
	{
		CDC dc = default;
		Module1.changePenByIdx(&dc, 1, 2.0, 0);
		void* red = Module1.g_pPen->m_hObject;
		Assert.True(dc.m_pPen == Module1.g_pPen);
		// Index 1 maps to colour 0x0000FF, and the width argument 2.0 becomes a logical width of
		// 2.
		Assert.Equal(0x0000FFu, ((tagLOGPEN*)red)->lopnColor);
		Assert.Equal(2, ((tagLOGPEN*)red)->lopnWidth.x);
		Module1.changePenByIdx(&dc, 5, 1.0, 2);
		Assert.True(dc.m_pPen == Module1.g_pPen);
		Assert.Equal(0xFF0000u, ((tagLOGPEN*)Module1.g_pPen->m_hObject)->lopnColor);
		Assert.Equal(2u, ((tagLOGPEN*)Module1.g_pPen->m_hObject)->lopnStyle);
		Assert.DoesNotContain((IntPtr)red, Module1.gdiObjects);
	}

	[Fact]
	public void AttachOfANullHandleAnswersZero()
	{
		CGdiObject obj = default;
		Assert.Equal(0, Module1.GdiObjectAttach(&obj, null));
		Assert.True(obj.m_hObject == null);
	}
}
