/*
 * Opaque 16-byte value type that mirrors a native C++ class and offers no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct UserAutoConstructionObject
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
