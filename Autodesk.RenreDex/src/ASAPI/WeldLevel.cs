/*
 * Opaque value type that keeps a native C++ class's byte size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64), StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WeldLevel
    {
        /// <summary>
        /// This holds 8 bytes, and StructLayout Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
