/*
 * Mirrors a native C++ class as 16 opaque bytes that managed code has no way to read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct PlateFeatEdge
    {
        /// <summary>
        /// The long covers only half of the declared size.
        /// </summary>
        private long nativeData;
    }
}
