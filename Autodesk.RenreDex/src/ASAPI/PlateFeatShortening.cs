/*
 * Opaque value type that keeps the byte size of a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct PlateFeatShortening
    {
        /// <summary>
        /// This holds 8 bytes, and StructLayout Size makes the struct 16.
        /// </summary>
        private long nativeData;
    }
}
