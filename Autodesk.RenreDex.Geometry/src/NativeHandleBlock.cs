/*
 * Declares a 32-byte sequential struct whose Size pads well past its single long field; Initialize
 * passes a pointer to it to XG.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Autodesk.RenreDex.Geometry;

[StructLayout(LayoutKind.Sequential, Size = 32, Pack = 0), NativeCppClass]
public struct NativeHandleBlock
{
    private long _storage;

    [SpecialName]
    public static unsafe void Initialize(NativeHandleBlock* block)
    {
        XG.NativeHandleBlock_initialize(block);
    }
}
