/*
 * Mirrors a native C++ class as 16 bytes that managed code cannot read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct RectangularArranger
    {
        /// <summary>
        /// This holds 8 bytes, and Size pads the struct to 16.
        /// </summary>
        private long nativeData;
    }
}
