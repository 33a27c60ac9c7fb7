/*
 * Opaque 16-byte value type that mirrors a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal partial struct PolyBeam
    {
        /// <summary>
        /// This holds 8 bytes, and the declared Size doubles that footprint.
        /// </summary>
        private long nativeData;
    }
}
