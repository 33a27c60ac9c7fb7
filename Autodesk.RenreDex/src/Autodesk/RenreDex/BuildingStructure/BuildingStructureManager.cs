/*
 * Managed wrapper for the building structure manager native object, built on ConstructionElement.
 * It reports its own object type and extends the inherited kind check. It fetches the manager
 * through a static native lookup and links a construction element into an open database.
 */
using System;

namespace Autodesk.RenreDex.BuildingStructure
{
  public class BuildingStructureManager : Autodesk.RenreDex.ConstructionTypes.ConstructionElement
  {
    public override eObjectType Type()
    {
      return eObjectType.kBuildingStructureManager;
    }

    /// <summary>
    /// An exact type match returns true at once; any other value falls through to
    /// ConstructionElement's check, so the result also covers whatever kinds the base accepts.
    /// </summary>
    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kBuildingStructureManager)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe BuildingStructureManager(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public BuildingStructureManager()
    {
    }

    public static unsafe BuildingStructureManager getBuildingStructureManager()
    {
      ASAPI.BuildingStructureManager* n = Module1.BuildingStructureManager_get();
      // A null native result yields null rather than a wrapper around a null pointer.
      if ((IntPtr) n != IntPtr.Zero)
        return new BuildingStructureManager((ASAPI.FilerObject*) n);
      return (BuildingStructureManager) null;
    }

    public static unsafe void LinkObject(ConstructionTypes.ConstructionElement newObject, DocumentManagement.OpenDatabase database)
    {
      Module1.BuildingStructureManager_linkObject((ASAPI.ConstructionElement*) newObject.GetFilerObject(), database.GetDatabase());
    }

    protected override void Dispose(bool n)
    {
      if (n)
      {
        // There is no state of its own to free; the finally block makes base disposal run with
        // true.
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
