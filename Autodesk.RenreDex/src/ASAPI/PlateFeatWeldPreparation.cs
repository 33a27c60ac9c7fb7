/*
 * Opaque value type for a native C++ class that exposes no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal struct PlateFeatWeldPreparation
    {
        /// <summary>
        /// This holds 8 bytes, and the Size of 16 fixes the real length.
        /// </summary>
        private long nativeData;
    }
}
