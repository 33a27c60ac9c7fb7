/*
 * Hands a derived-object update to the kernel application reached through the running object
 * table. Send reads the model name, relative document name, template run name, template key and
 * template location from the update, then passes them, together with the update itself, to
 * CreateUpdForExternalBom.
 */
using System.Runtime.InteropServices.ComTypes;
using Autodesk.RenreDex.DotNetRoots;

namespace Autodesk.RenreDex.BomViewer
{
  class AstBomKernelROTConnection : AstKernelROTConnection, IAstBomKernelIPCConnection
  {
    public AstBomKernelROTConnection(int kernelProcessId) : base(kernelProcessId)
    {
    }

    #region public methodes
    public void Send(ref DSCROOTSCOMLib.UpdReqDerivedObject updDerivedObject)
    {
      // Without a successful Connect, m_asApp is null and the update is dropped with no error.
      if (isConnected())
      {
        string fullModelName = updDerivedObject.FullModelName;
        string relativeDocName = updDerivedObject.RelativeDocName;
        string templateRunName = updDerivedObject.TemplateRunName;
        int templateKey = updDerivedObject.TemplateKey;
        int templateLocation = updDerivedObject.TemplateLocation;

        m_asApp.CreateUpdForExternalBom(fullModelName, relativeDocName, templateRunName, templateKey, templateLocation, (AstSTEELAUTOMATIONLib.IUpdReqDerivedObject)updDerivedObject);
      }
    }
    #endregion
  }
}
