/// <summary>
/// Opaque 136-byte native value type with no managed fields, marked UnsafeValueType.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 136)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstCS3d
{
}
