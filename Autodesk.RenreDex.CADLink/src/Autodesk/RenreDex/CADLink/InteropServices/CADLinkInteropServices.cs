/*
 * Turns a pointer to a null-terminated UTF-16 buffer into a managed string through
 * Marshal.PtrToStringUni; a null pointer yields null.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.CADLink.InteropServices
{
  public static class CADLinkInteropServices
  {
    public static unsafe string ManagedString(char* wzNativeBuffer)
    {
      return Marshal.PtrToStringUni((IntPtr)wzNativeBuffer);
    }
  }
}
