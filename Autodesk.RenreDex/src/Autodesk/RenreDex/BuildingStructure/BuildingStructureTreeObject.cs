/*
 * Managed wrapper for a building structure tree object, deriving from ConstructionElement; it
 * contributes its own object type and kind check and leaves disposal to the base.
 */
namespace Autodesk.RenreDex.BuildingStructure
{
  public class BuildingStructureTreeObject : Autodesk.RenreDex.ConstructionTypes.ConstructionElement
  {
    public override eObjectType Type()
    {
      return eObjectType.kBuildingStructureTreeObject;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      // Its own type matches directly; every other value is answered by the base.
      if (objType == eObjectType.kBuildingStructureTreeObject)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe BuildingStructureTreeObject(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public BuildingStructureTreeObject()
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
