/*
 * Opaque 48-byte block that ProfileGapCollection holds a pointer to.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.NativeCppClass]
[CLSCompliant(false)]
public struct AstProfGapCollection
{
}
