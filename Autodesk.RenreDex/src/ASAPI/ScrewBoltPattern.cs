/*
 * Opaque value type sized to a native C++ class with no accessors.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal partial struct ScrewBoltPattern
    {
        /// <summary>
        /// This covers half of the 16 bytes set by StructLayout.
        /// </summary>
        private long nativeData;
    }
}
