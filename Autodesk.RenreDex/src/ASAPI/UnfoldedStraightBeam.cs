/*
 * Mirrors a native C++ class as 16 opaque bytes that managed code cannot read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct UnfoldedStraightBeam
    {
        /// <summary>
        /// The long covers half of the declared size.
        /// </summary>
        private long nativeData;
    }
}
