/*
 * Mirrors a native C++ class as a block of bytes that managed code cannot read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct PlateFeat
    {
        /// <summary>
        /// This holds 8 bytes, and the attribute's Size of 16 sets the real length.
        /// </summary>
        private long nativeData;
    }
}
