/*
 * Opaque value type for a native C++ class that exposes nothing to managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct StraightBeam
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
