/*
 * Opaque value type that mirrors a native C++ class and exposes no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct PlateBase
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
