/*
 * Managed wrapper for a building structure object, deriving from ConstructionElement, that adds
 * only its own object type and kind check on top of the base.
 */
namespace Autodesk.RenreDex.BuildingStructure
{
  public class BuildingStructureObject : Autodesk.RenreDex.ConstructionTypes.ConstructionElement
  {
    public override eObjectType Type()
    {
      return eObjectType.kBuildingStructureObject;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      // Returns true for its own type, then defers to the base chain.
      if (objType == eObjectType.kBuildingStructureObject)
        return true;
      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Passes the native pointer straight to ConstructionElement.
    /// </summary>
    public unsafe BuildingStructureObject(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public BuildingStructureObject()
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
