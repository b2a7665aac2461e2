// The destructors of the preview's own world draw and geometry: their ZcGi bases' in turn.
internal partial class Module1
{
	internal unsafe static void ehb(AsdkCustomWorldDraw* self)
	{
		DestroyWorldDraw((ZcGiWorldDraw*)self);
		DestroyCommonDraw((ZcGiCommonDraw*)self);
		DestroyRxObject((ZcRxObject*)self);
	}

	internal unsafe static void eex(AsdkCustomWorldGeometry* self)
	{
		DestroyWorldGeometry((ZcGiWorldGeometry*)self);
		DestroyGeometry((ZcGiGeometry*)self);
		DestroyRxObject((ZcRxObject*)self);
	}
}
