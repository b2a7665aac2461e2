/*
 * Tests the arc bulge, which is tan of a quarter of the sweep (π/2 gives tan(π/8)), and the
 * visible fuzz set from the preview length.
 */
using System;
using Xunit;

public unsafe class ArcTests
{
	[Fact]
	public void ArcBulgeWrapsAnEndBelowTheStart()
	{
		ZcDbArc arc = new ZcDbArc { m_startAngle = 0.0, m_endAngle = Math.PI / 2.0 };
		ZcDbArc* pArc = &arc;
		Assert.Equal(Math.Tan(Math.PI / 8.0), Module1.ArcBulge(&pArc), 12);
		// This reuses the same local, so pArc stays valid. The end lies below the start, so the
		// sweep wraps to π/2 − 3π/2 + 2π = π, and tan(π/4) gives 1.
		arc = new ZcDbArc { m_startAngle = 1.5 * Math.PI, m_endAngle = Math.PI / 2.0 };
		Assert.Equal(1.0, Module1.ArcBulge(&pArc), 12);
	}

	[Fact]
	public void VisibleFuzzFollowsThePreviewLength()
	{
		Module1.g_iLength = 200;
		Module1.UpdateVisibleFuzz();
		Assert.Equal(0.005, Module1.g_visibleFuzz, 12);
	}
}
