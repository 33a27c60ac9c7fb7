/*
 * Opaque value type that keeps a native C++ class's 16-byte size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal partial struct SlottedHole
    {
        /// <summary>
        /// This holds 8 bytes, and the attribute pads the rest.
        /// </summary>
        private long nativeData;
    }
}
