using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// This object represents a concrete beam.
  /// </summary>
  public class ConcreteBeam : Beam
  {
    #region Type
    /// <summary>
    /// This type of object is kConcreteBeam.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kConcreteBeam;
    }

    /// <summary>
    /// Only kConcreteBeam is answered here; any other type is passed down to Beam, so ancestor
    /// checks still return true.
    /// </summary>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kConcreteBeam)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public ConcreteBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }

    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public ConcreteBeam() { }
    #endregion

    #region methods

    #endregion

    #region properties
    #endregion

    #region Dispose
    /// <summary>
    /// Internal Use Only
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose(bool disposing)
    {
      // Nothing of its own to release; base.Dispose(true) runs in finally so the chain always
      // completes.
      if (disposing)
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
      {
        base.Dispose(false);
      }
    }
    #endregion

  }
}
