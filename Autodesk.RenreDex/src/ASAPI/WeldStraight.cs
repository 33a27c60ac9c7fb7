/*
 * Opaque value type for a native C++ class with no managed accessors.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64)]
    internal struct WeldStraight
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
