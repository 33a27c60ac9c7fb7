/*
 * Mirrors a native C++ class as an opaque 16-byte value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WorkingPlane
    {
        /// <summary>
        /// This holds 8 bytes, and the declared Size supplies the rest.
        /// </summary>
        private long nativeData;
    }
}
