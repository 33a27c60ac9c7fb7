using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// The host's entry to the dialog: it sets the drawing and its callback, then runs the dialog
    /// modal over its own window.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AutoConnectionConfigStart : IAutoConnectionConfigStart
    {
        public string DwgFullPathName { get; set; }

        public AstSTEELAUTOMATIONLib.AstDotNetExchangeUtilities KernelEvent { get; set; }

        public void RunDialog(nint parentHWND)
        {
            using (MainForm form = new MainForm())
            {
                form.DwgFullPathName = DwgFullPathName;
                form.KernelEvents = KernelEvent;
                form.ShowDialog(parentHWND == 0 ? null : new ParentWindow(parentHWND));
            }
        }

        private sealed class ParentWindow : IWin32Window
        {
            private readonly IntPtr m_handle;

            public ParentWindow(IntPtr handle) { m_handle = handle; }

            public IntPtr Handle { get { return m_handle; } }
        }
    }
}
