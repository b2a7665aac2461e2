/*
 * Checks the default answers of the custom world draw, geometry and context objects: standard
 * display regen, no abort or dragging, one isoline, and false from the polyline, dot-row, clip and
 * context queries.
 */
using Xunit;

public unsafe class WorldDrawTests
{
	[Fact]
	public void WorldDrawAnswersAsZwcadReadsThem()
	{
		AsdkCustomWorldDraw draw;
		AsdkCustomWorldGeometry geometry;
		AsdkCustomContext context;
		Assert.Equal(ZcGiRegenType.kZcGiStandardDisplay, Module1.GetRegenType(&draw));
		Assert.False(Module1.RegenAbort(&draw) || Module1.IsDragging(&draw));
		Assert.Equal(1u, Module1.NumberOfIsolines(&draw));
		Assert.False(Module1.DrawPolyline(&geometry, null) || Module1.DrawRowOfDots(&geometry, 0, null, null) || Module1.PushClipBoundary(&geometry, null));
		Assert.False(Module1.IsPsOut(&context) || Module1.IsPlotGeneration(&context) || Module1.IsBoundaryClipping(&context));
		// Pointer casts let the ForVP destroy helpers tear down these same locals.
		Module1.DestroyCustomWorldDrawForVP((AsdkCustomWorldDrawForVP*)&draw);
		Module1.DestroyCustomWorldGeometryForVP((AsdkCustomWorldGeometryForVP*)&geometry);
	}
}
