/// <summary>
/// Opaque 32-byte native value type; managed code declares no fields.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstGeomVector3d
{
}
