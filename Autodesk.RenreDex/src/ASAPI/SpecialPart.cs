/*
 * Mirrors a native C++ class as 16 opaque bytes with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64), NativeCppClass]
    internal struct SpecialPart
    {
        /// <summary>
        /// The long fills only the first 8 bytes.
        /// </summary>
        private long nativeData;
    }
}
