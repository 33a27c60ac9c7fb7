/*
 * Mirrors a native C++ class as an opaque 16-byte block.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal struct PlateFold
    {
        /// <summary>
        /// This holds 8 bytes, and StructLayout Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
