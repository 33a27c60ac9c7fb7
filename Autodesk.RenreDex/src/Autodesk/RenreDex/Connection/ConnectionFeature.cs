using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.ConstructionTypes;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Connection
{
  /// <summary>
  ///  Abstract class for all connection features. Base class for connection holes.
  /// </summary>
  public class ConnectionFeature : FeatureObject
  {
    #region Type
    /// <summary>
    /// This type of object is kConnectionFeature.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kConnectionFeature;
    }

    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kConnectionFeature)
        return true;

      return base.IsKindOf(objType);
    }


    /// <summary>
    /// Protected: only subclasses can wrap a native object as a connection feature.
    /// </summary>
    unsafe protected ConnectionFeature(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Internal Use Only
    /// </summary>
    protected ConnectionFeature() { }

    private void ConnectionFeature_Dispose()
    {
    }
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
      // The class hook runs first; base.Dispose(true) sits in finally so it still runs if the hook
      // throws.
      if (disposing)
      {
        try
        {
          ConnectionFeature_Dispose();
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
