/*
 * Mirrors a native C++ class as 16 opaque bytes with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct PlateFeatWeldFillet
    {
        /// <summary>
        /// The long fills only the first 8 of 16 bytes.
        /// </summary>
        private long nativeData;
    }
}
