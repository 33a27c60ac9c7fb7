/*
 * Opaque 16-byte value type that mirrors a native C++ class and has no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASAPI
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct PlateContourNotch
    {
        /// <summary>
        /// The long covers only the first half of the declared size.
        /// </summary>
        private long nativeData;
    }
}
