/*
 * Holds a raw native tree-node pointer, either adopted from the caller or created by
 * CreateNewNode. getAstTreeNode hands the same pointer back, and Dispose(true) frees it through
 * ReleaseTreeNode.
 */
using System;

namespace Autodesk.RenreDex.BuildingStructure
{
  public partial class BuildingStructureTreeObjectData: IDisposable
  {
    private unsafe ASAPI.BuildingStructureTreeObjectData* m_pTrueObj;

    public unsafe BuildingStructureTreeObjectData(ASAPI.BuildingStructureTreeObjectData* pTrueObj)
    {
      // Stored as given with no null check, so a null input gives a wrapper whose getter returns
      // null.
      this.m_pTrueObj = pTrueObj;
    }

    public static unsafe BuildingStructureTreeObjectData CreateNewNode()
    {
      return new BuildingStructureTreeObjectData(Module1.BuildingStructureTreeObjectData_createNewNode());
    }

    public unsafe ASAPI.BuildingStructureTreeObjectData* getAstTreeNode()
    {
      return this.m_pTrueObj;
    }

    protected virtual void Dispose(bool n)
    {
      if (n)
        this.ReleaseTreeNode();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
