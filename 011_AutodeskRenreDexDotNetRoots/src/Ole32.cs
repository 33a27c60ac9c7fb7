using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Autodesk.RenreDex.DotNetRoots
{
    /// <summary>
    /// The running object table and bind contexts of the COM library (ole32). A failing HRESULT
    /// is thrown as its exception.
    /// </summary>
    public static class Ole32
    {
        [DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
        private static extern int getRunningObjectTable(int reserved, out IRunningObjectTable rot);

        [DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
        private static extern int createBindCtx(int reserved, out IBindCtx ctx);

        public static IRunningObjectTable GetRunningObjectTable(int reserved)
        {
            Marshal.ThrowExceptionForHR(getRunningObjectTable(reserved, out IRunningObjectTable rot));
            return rot;
        }

        public static IBindCtx CreateBindCtx(int reserved)
        {
            Marshal.ThrowExceptionForHR(createBindCtx(reserved, out IBindCtx ctx));
            return ctx;
        }
    }
}
