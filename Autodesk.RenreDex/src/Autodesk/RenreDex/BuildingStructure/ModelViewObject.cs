/*
 * Managed wrapper for model view objects, deriving from BuildingStructureItem. It reports its
 * object type, chains the kind check to the base, and defines a view-kind enumeration that
 * GetModelViewType answers with kModelView.
 */
using System;

namespace Autodesk.RenreDex.BuildingStructure
{
  public class ModelViewObject : BuildingStructureItem
  {
    public override eObjectType Type()
    {
      return eObjectType.kModelViewObject;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kModelViewObject)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe ModelViewObject(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public ModelViewObject()
    {
    }

    /// <summary>
    /// Virtual; this implementation returns kModelView without consulting the native object.
    /// </summary>
    public virtual ModelViewObject.eModelViewType GetModelViewType()
    {
      return ModelViewObject.eModelViewType.kModelView;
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

    /// <summary>
    /// Underlying values run from 0 for kUnkType to 3 for kAll.
    /// </summary>
    public enum eModelViewType
    {
      kUnkType,
      kModelView,
      kLevel,
      kAll,
    }
  }
}
