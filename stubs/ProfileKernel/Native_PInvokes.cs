// Stand-in for the native profile kernel of the CAD host: the copy/destroy functions that 006
// calls as Native_PInvokes, and the layout of the native names they handle. A profile name is two
// native UTF-16 strings (section class key, section key: the TypeNameText and SectionName of the
// profile catalogue), a string is one native UTF-16 string; a null pointer is an empty string.
using System;
using System.Runtime.InteropServices;

internal static unsafe class Native_PInvokes
{
	internal static void* Alloc(int size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
			p[i] = 0;
		return p;
	}

	private static void SetString(IntPtr* slot, string value)
	{
		if (*slot != IntPtr.Zero)
			Marshal.FreeHGlobal(*slot);
		*slot = value == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(value);
	}

	private static string GetString(IntPtr* slot)
	{
		return *slot == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(*slot);
	}

	/// <summary>Section class key and section key of a native profile name.</summary>
	internal static void AstProfNameGet(AstProfName* name, out string classKey, out string sectionKey)
	{
		classKey = GetString((IntPtr*)name);
		sectionKey = GetString((IntPtr*)name + 1);
	}

	internal static void AstProfNameSet(AstProfName* name, string classKey, string sectionKey)
	{
		SetString((IntPtr*)name, classKey);
		SetString((IntPtr*)name + 1, sectionKey);
	}

	internal static void AstProfNameAssign(AstProfName* target, AstProfName* source)
	{
		string classKey, sectionKey;
		AstProfNameGet(source, out classKey, out sectionKey);
		AstProfNameSet(target, classKey, sectionKey);
	}

	internal static void AstProfNameDestroy(AstProfName* target)
	{
		AstProfNameSet(target, null, null);
	}

	internal static void AstStringAssign(AstString* target, AstString* source)
	{
		SetString((IntPtr*)target, GetString((IntPtr*)source));
	}

	internal static void AstStringDestroy(AstString* target)
	{
		SetString((IntPtr*)target, null);
	}

	internal static void AstGeomPoint3dAssign(AstGeomPoint3d* target, AstGeomPoint3d* source)
	{
		for (int i = 0; i < 3; i++)
			((double*)target)[i] = ((double*)source)[i];
	}

	internal static void AstGeomPoint3dDestroy(AstGeomPoint3d* target)
	{
	}
}
