/*
 * Opaque 16-byte native string; Assign and Destroy forward both raw pointers unchanged to
 * Native_PInvokes, checking nothing.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstString
{
	public static unsafe void Assign(AstString* target, AstString* source)
	{
		Native_PInvokes.AstStringAssign(target, source);
	}

	public static unsafe void Destroy(AstString* target)
	{
		Native_PInvokes.AstStringDestroy(target);
	}

}
