/*
 * Mirrors a native C++ class as an opaque 16-byte block.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct Wall
    {
        /// <summary>
        /// This holds 8 bytes, and the attribute sets the full 16.
        /// </summary>
        private long nativeData;
    }
}
