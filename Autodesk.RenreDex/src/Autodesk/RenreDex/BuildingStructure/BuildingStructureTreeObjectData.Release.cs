namespace Autodesk.RenreDex.BuildingStructure
{
  public partial class BuildingStructureTreeObjectData
  {
    /// <summary>
    /// Releases the native tree node data.
    /// </summary>
    private unsafe void ReleaseTreeNode()
    {
      if (this.m_pTrueObj != null)
        Module1.adui_release(this.m_pTrueObj);
      this.m_pTrueObj = null;
    }
  }
}
