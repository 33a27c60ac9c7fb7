/*
 * Opaque 24-byte native point; Assign and Destroy hand both raw pointers unchanged to the matching
 * Native_PInvokes calls, with no null checks here.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstGeomPoint3d
{
	public static unsafe void Assign(AstGeomPoint3d* target, AstGeomPoint3d* source)
	{
		Native_PInvokes.AstGeomPoint3dAssign(target, source);
	}

	public static unsafe void Destroy(AstGeomPoint3d* target)
	{
		Native_PInvokes.AstGeomPoint3dDestroy(target);
	}
}
