/*
 * Opaque 16-byte native name that ProfileName points to; Assign and Destroy pass raw pointers
 * straight to Native_PInvokes with no null checks.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[CLSCompliant(false)]
public struct AstProfName
{
	public static unsafe void Assign(AstProfName* target, AstProfName* source)
	{
		Native_PInvokes.AstProfNameAssign(target, source);
	}

	public static unsafe void Destroy(AstProfName* target)
	{
		Native_PInvokes.AstProfNameDestroy(target);
	}
}
