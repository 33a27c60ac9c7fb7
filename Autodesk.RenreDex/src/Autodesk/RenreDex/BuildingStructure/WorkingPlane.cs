/*
 * Managed wrapper for a working plane, deriving from BuildingStructureItem, that reads and writes
 * an integer link behavior on the native object held in m_pFilerObject. Both accessors cast that
 * pointer to the working plane type and skip the native call when it is null.
 */
namespace Autodesk.RenreDex.BuildingStructure
{
  public class WorkingPlane : BuildingStructureItem
  {
    public override eObjectType Type()
    {
      return eObjectType.kWorkingPlane;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kWorkingPlane)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe WorkingPlane(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public WorkingPlane()
    {
    }

    public unsafe int WorkingPlaneLinkBehavior()
    {
      // Stays 0 when no native object is attached, so a detached wrapper reads as behavior 0.
      int behavior = 0;
      ASAPI.FilerObject* gwpFilerObject = this.m_pFilerObject;
      if (gwpFilerObject != null)
        behavior = Module1.WorkingPlane_getLinkBehavior((ASAPI.WorkingPlane*) gwpFilerObject);
      return behavior;
    }

    public unsafe void SetWorkingPlaneLinkBehavior(int nBehavior)
    {
      ASAPI.FilerObject* gwpFilerObject = this.m_pFilerObject;
      // Without a native object the new value is dropped.
      if (gwpFilerObject != null)
        Module1.WorkingPlane_setLinkBehavior((ASAPI.WorkingPlane*) gwpFilerObject, nBehavior);
    }

    protected override void Dispose(bool n)
    {
      if (n)
      {
        try
        {
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
  }
}
