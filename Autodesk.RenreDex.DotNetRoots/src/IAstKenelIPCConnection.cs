/*
 * Declares a connection contract with three members: Connect, which reports success as a bool,
 * Disconnect, and isConnected, which reports the current state.
 */
namespace Autodesk.RenreDex.DotNetRoots
{
    public interface IAstKenelIPCConnection
    {
        bool Connect();
        void Disconnect();
        bool isConnected();
    }
}
