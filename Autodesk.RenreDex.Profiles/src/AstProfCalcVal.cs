using System;
using System.Runtime.InteropServices;

/// <summary>
/// Calculation data of a generic profile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 144)]
[System.Runtime.CompilerServices.NativeCppClass]
[CLSCompliant(false)]
public struct AstProfCalcVal
{
}
