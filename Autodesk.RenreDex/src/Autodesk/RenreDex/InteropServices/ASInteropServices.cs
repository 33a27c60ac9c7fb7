using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.Geometry;
using System;
using System.Runtime.InteropServices;
using Autodesk.RenreDex.InteropServices;

namespace Autodesk.RenreDex.InteropServices
{
  /// <summary>
  /// Static class with methods to handle converting between managed and unmanaged strings
  /// </summary>
  public static class ASInteropServices
  {
    /// <summary>
    /// Converts an unmanaged string to a managed one.
    /// </summary>
    /// <param name="strToConvert">Pointer to the unmanaged string that should be converted.</param>
    /// <returns>Managed string.</returns>
    public static unsafe string ManagedString(AstString* strToConvert)
    {      
      // Waits on the native string before reading it, so the pointer read next refers to ready
      // content.
      ASAPI.Module1.AstString_wait(strToConvert);
      // Reads the buffer as a UTF-16 string up to the first null character; a null pointer gives
      // null.
      return Marshal.PtrToStringUni(new IntPtr(ASAPI.Module1.AstString_get(strToConvert)));   
    }
  }
}
