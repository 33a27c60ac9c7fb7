/*
 * Managed wrapper for the building structure manager list object: it reports its own object type,
 * chains the kind check to ConstructionElement and passes disposal straight to the base.
 */
namespace Autodesk.RenreDex.BuildingStructure
{
  public class BuildingStructureManagerListObject : Autodesk.RenreDex.ConstructionTypes.ConstructionElement
  {
    public override eObjectType Type()
    {
      return eObjectType.kBuildingStructureManagerListObject;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      // An exact match short-circuits; otherwise the base class decides.
      if (objType == eObjectType.kBuildingStructureManagerListObject)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe BuildingStructureManagerListObject(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public BuildingStructureManagerListObject()
    {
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
