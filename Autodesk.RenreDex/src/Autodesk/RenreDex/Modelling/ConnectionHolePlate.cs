using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Connection;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{
  /// <summary>
  /// This object represents a Hole in a Plate.
  /// </summary>
  public class ConnectionHolePlate : ConnectionHoleFeature
  {
    #region Type
    /// <summary>
    /// This type of object is kConnectionHolePlate.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kConnectionHolePlate;
    }

    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kConnectionHolePlate)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public ConnectionHolePlate(ASAPI.FilerObject* pNative) : base(pNative)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public ConnectionHolePlate() { }

    #endregion

    #region methods

    #endregion

    #region properties
    /// <summary>
    /// The result is cast to Plate, so a returned object of another kind throws
    /// InvalidCastException. Null when no native object is attached.
    /// </summary>
    unsafe public Plate GetPlate()
    {
      Plate pl = null;
      ASAPI.ConnectionHolePlate* pFO = (ASAPI.ConnectionHolePlate*)m_pFilerObject;
      if (pFO != null)
        pl = (Plate)FilerObject.GetFilerObject((ASAPI.FilerObject*)ASAPI.Module1.ConnectionHolePlate_getPlate(pFO));
      return pl;
    }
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
