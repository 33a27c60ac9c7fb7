/*
 * Declares Send, the one step both BOM connections add to the shared connect and disconnect
 * contract.
 */
namespace Autodesk.RenreDex.BomViewer
{
  interface IAstBomKernelIPCConnection : Autodesk.RenreDex.DotNetRoots.IAstKenelIPCConnection
  {
    void Send(ref DSCROOTSCOMLib.UpdReqDerivedObject updDerivedObject);
  }
}
