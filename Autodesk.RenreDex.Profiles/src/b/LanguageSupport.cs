/*
 * Opaque 8-byte native value type in namespace b; managed code declares no fields.
 */
using System.Runtime.InteropServices;

namespace b
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LanguageSupport
    {
    }
}
