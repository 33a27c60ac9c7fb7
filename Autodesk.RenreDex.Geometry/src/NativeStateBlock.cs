/*
 * A 32-byte sequential struct, padded past its one long field by Size; Initialize hands its
 * pointer to XG.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Autodesk.RenreDex.Geometry;

[StructLayout(LayoutKind.Sequential, Size = 32, Pack = 0), NativeCppClass]
public struct NativeStateBlock
{
    private long _storage;

    [SpecialName]
    public static unsafe void Initialize(NativeStateBlock* block)
    {
        XG.NativeStateBlock_initialize(block);
    }
}
