using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// A concrete bent beam is a concrete beam that is either straight or a curved beam with an arc open angle up to 180 degree inclusive.
  /// </summary>
  public class ConcreteBentBeam : BentBeamBase
  {
    #region Type
    /// <summary>
    /// This type of object is kConcreteBentBeam.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kConcreteBentBeam;
    }

    /// <summary>
    /// Only kConcreteBentBeam is answered here; other types go down through BentBeamBase, so a
    /// check for kBentBeamBase also succeeds.
    /// </summary>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kConcreteBentBeam)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public ConcreteBentBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public ConcreteBentBeam() { }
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
