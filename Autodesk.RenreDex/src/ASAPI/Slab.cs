/*
 * Mirrors a native C++ class as an opaque 16-byte struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal struct Slab
    {
        /// <summary>
        /// This holds 8 bytes, and Size sets the full length at 16.
        /// </summary>
        private long nativeData;
    }
}
