using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// Represents Curved/Straight Compound Beam.
  /// </summary>
  public class CompoundStraightBeam : CompoundBeam
  {
    #region Type
    /// <summary>
    /// This type of object is kCompoundStraightBeam.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kCompoundStraightBeam;
    }

    /// <summary>
    /// Only kCompoundStraightBeam is answered here; any other type is left to the CompoundBeam
    /// chain, so checks against base types still hold.
    /// </summary>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kCompoundStraightBeam)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public CompoundStraightBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }

    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public CompoundStraightBeam() { }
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
