/*
 * Opaque value type sized to a native C++ class and hidden from managed access.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
    internal struct PlateFeatVertex
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
