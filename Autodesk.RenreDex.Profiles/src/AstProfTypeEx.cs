using System;
using System.Runtime.InteropServices;

/// <summary>
/// Common data of a profile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
[CLSCompliant(false)]
public struct AstProfTypeEx
{
}
