/*
 * Frees the native parameter container once and clears the pointer, so a repeated call does
 * nothing.
 */
namespace Autodesk.RenreDex.Application
{
  public partial class ParametersContainer
  {
    /// <summary>
    /// Releases the native container.
    /// </summary>
    private unsafe void ReleaseContainer()
    {
      if (this.m_pParams != null)
        Module1.adui_release(this.m_pParams);
      this.m_pParams = null;
    }
  }
}
