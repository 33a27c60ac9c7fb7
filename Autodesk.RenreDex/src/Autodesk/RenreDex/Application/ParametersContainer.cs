/*
 * Wraps a native parameters container that is created as soon as the object is constructed and
 * handed out raw by container(); Dispose(true) frees it through ReleaseContainer.
 */
using System;

namespace Autodesk.RenreDex.Application
{
  public partial class ParametersContainer: IDisposable
  {
    private unsafe ASAPI.ParametersContainer* m_pParams;

    public unsafe ParametersContainer()
    {
      this.m_pParams = Module1.ParametersContainer_create();
    }

    public unsafe ASAPI.ParametersContainer* container()
    {
      return this.m_pParams;
    }

    protected virtual void Dispose(bool n)
    {
      // Only explicit disposal frees the container; the false path does nothing.
      if (n)
        this.ReleaseContainer();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
