/*
 * Opaque value type sized to match a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct TimberBeam
    {
        /// <summary>
        /// This holds 8 bytes, and the declared Size of 16 sets the length.
        /// </summary>
        private long nativeData;
    }
}
