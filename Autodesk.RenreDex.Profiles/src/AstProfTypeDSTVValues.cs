using System;
using System.Runtime.InteropServices;

/// <summary>
/// Dstv data of a profile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 240)]
[CLSCompliant(false)]
[System.Runtime.CompilerServices.NativeCppClass]
public struct AstProfTypeDSTVValues
{
}
