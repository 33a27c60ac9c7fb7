/*
 * COM-visible contract under a fixed GUID for configuring and opening a dialog.
 */
using System.Runtime.InteropServices;  

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    [ComVisible(true)]
    [Guid("96A9AC21-1582-4FCB-9E50-064CC98F7DA7")]    
    public interface IAutoConnectionConfigStart
    {
        string DwgFullPathName { get; set; }

        AstSTEELAUTOMATIONLib.AstDotNetExchangeUtilities KernelEvent { get; set; }

        /// <summary>
        /// Takes the owner window's native handle.
        /// </summary>
        void RunDialog(nint parentHWND);
    }
}
