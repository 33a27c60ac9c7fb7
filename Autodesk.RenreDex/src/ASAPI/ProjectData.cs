/*
 * Public opaque 8-byte value type that mirrors a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 8), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    public struct ProjectData
    {
        /// <summary>
        /// This single long exactly fills the declared 8-byte size, so nothing is padded.
        /// </summary>
        private long nativeData;
    }
}
