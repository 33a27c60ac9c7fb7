/*
 * Mirrors a native C++ class as 16 opaque bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal partial struct WeldPattern
    {
        /// <summary>
        /// The long fills only the first 8 of the 16 bytes.
        /// </summary>
        private long nativeData;
    }
}
