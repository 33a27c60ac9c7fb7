/*
 * Mirrors a native C++ class as an opaque 16-byte struct with no accessors.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal struct PlateFeatVertFillet
    {
        /// <summary>
        /// This holds 8 bytes, and the remaining 8 come from Size.
        /// </summary>
        private long nativeData;
    }
}
