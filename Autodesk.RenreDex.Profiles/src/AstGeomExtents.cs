/// <summary>
/// Opaque 64-byte native value type; managed code declares no fields.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstGeomExtents
{
}
