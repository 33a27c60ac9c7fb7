/*
 * Adapts an AstPipe, created from the given pipe name, to the kernel IPC connection interface by
 * forwarding connect, status and disconnect calls straight to the pipe.
 */
using System;

namespace Autodesk.RenreDex.DotNetRoots
{
    public class AstKernelPipeConnection : IAstKenelIPCConnection
    {
        protected AstPipe m_pipe;

        public AstKernelPipeConnection(string pipeName)
        {
            m_pipe = new AstPipe(pipeName);
        }

        public Boolean Connect()
        {
            // Passes the pipe's Open result straight back, with no retry here.
            return m_pipe.Open();
        }

        public Boolean isConnected()
        {
            return m_pipe.isOpened();
        }

        public void Disconnect()
        {
            m_pipe.Close();
        }       
    }
}
