/*
 * Opaque 8-byte value type that mirrors a native C++ class, and its one long field fills it
 * exactly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Autodesk.RenreDex.DocumentManagement
{
    [StructLayout(LayoutKind.Sequential, Size = 8), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct Handler
    {
        private long nativeData;
    }
}
