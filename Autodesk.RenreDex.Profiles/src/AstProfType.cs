/*
 * Opaque 96-byte native value type; managed code declares no fields.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96)]
[System.Runtime.CompilerServices.NativeCppClass]
[CLSCompliant(false)]
public struct AstProfType
{
}
