/*
 * Mirrors a native C++ class as an opaque 16-byte value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct StudShear
    {
        /// <summary>
        /// This holds 8 bytes, and StructLayout Size supplies the other 8.
        /// </summary>
        private long nativeData;
    }
}
