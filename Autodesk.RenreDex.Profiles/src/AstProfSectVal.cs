using System;
using System.Runtime.InteropServices;

/// <summary>
/// Section calculation data of a generic profile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 96)]
[CLSCompliant(false)]
[System.Runtime.CompilerServices.NativeCppClass]
public struct AstProfSectVal
{
}
