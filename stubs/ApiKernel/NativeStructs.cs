// Stand-in for the CAD host's native kernel (see Kernel.cs): the native object images the managed API (004) points to
// and no file declares. The API never reads their bytes; each address is a kernel object. Nested enums carry the
// managed enums' values by cast.
using System.Runtime.InteropServices;

/// <summary>A native string: the address of its UTF-16 text.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct AstString { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct AstDerivedDocument { }

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ActiveConstructionElement {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct AnchorPattern { public enum eBoundedSide { } public enum eOrientationType { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Arranger { public enum eArrangerType { } public enum eBoundedSide { } public enum eFixSide { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct AtomicElement {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Beam { public enum eEnd { } public enum eRefAxis { } public enum eTag { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BeamFeatEdge {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BeamMultiContourNotch {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BeamShortening {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BeamTapered {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BentBeamBase {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BoltPattern {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BuildingStructureManager {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BuildingStructureTreeObjectData {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Camera { public enum eXYExtents { } public enum eZClip { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct CircleScrewBoltPattern {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ClassTypeFilter {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct CompoundBeam {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ConnectionHoleBeam {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ConnectionHoleFeature {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ConnectionHolePlate {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Connector {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ConstructionElement {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct CountableScrewBoltPattern {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct DatabaseIterator {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Document {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ExtendedHole {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct FeatureObject {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct FilerObject { public enum eContourTypes { } public enum eFilletTypes { } public enum eObjectType { kUnknown = 0 } public enum eOpenMode { kForRead = 0 } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct FinitRectScrewBoltPattern {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct FoldedPlate {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Grating { public enum eConnectorType { } public enum eGratingType { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Hole {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct InfinitRectScrewBoltPattern {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct MainAlias {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct OpenDatabase {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct ParametersContainer {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct PassiveConstructionObject {}
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Plate {}
    internal partial struct PolyBeam { public enum eOrientation { } }
    internal partial struct SlottedHole { public enum eDirection { } }
    internal partial struct WeldPattern { public enum eExecType { } public enum eSeamPosition { } public enum eWeldSurface { } public enum eWeldType { } }
}
