using System.Runtime.InteropServices;

// The module's own types, each with only the size and the fields that the module's offsets and strides read.

// a point of an entity's outline
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct DrawPoint { }

// a numbered point
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct PointNum { }

// a number's map entry
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NumMap { }

internal struct CombineHelper { }

// the preview's own world draw, its geometry and context, and their kinds for viewports
internal struct AsdkCustomContext { }
internal struct AsdkCustomWorldGeometry { }
internal struct AsdkCustomWorldGeometryForVP { }
internal struct AsdkCustomWorldDraw { }
internal struct AsdkCustomWorldDrawForVP { }

// a 32-bit flag word
internal struct zn { internal uint mBits; }

// the edges that DrawEdges is handed
internal struct aas { }
