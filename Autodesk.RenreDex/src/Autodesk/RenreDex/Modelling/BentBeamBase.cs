using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// This represents a generic bent beam.
  /// A bent beam is a type of beam that has or may have a circular arc as centerline and may be bent or straight plane.
  /// Thus this bent beam could be a straight beam, or a curved beam with arc open angle up to 180 degree inclusive.  
  /// </summary>
  public class BentBeamBase : Beam
  {
    #region Type
    /// <summary>
    /// This type of object is kBentBeamBase.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kBentBeamBase;
    }

    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kBentBeamBase)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe protected BentBeamBase(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    protected BentBeamBase() { }

    private void BentBeamBase_Dispose()
    {
    }
    #endregion

    #region enums
    /// <summary>
    /// kCountGId follows the three ids, so it equals 3 and is a count, not an id.
    /// </summary>
    public enum eGeomId
    {
      kStartGId = 0,
      kEndGId,
      kBulgeGId,
      kCountGId
    }
    #endregion

    #region methods
    /// <summary>
    /// Uses the kExactDetailing body context; call the two-argument overload for any other context.
    /// </summary>
    public void Get3dPhysicalArc(out Autodesk.RenreDex.Geometry.CircArc3d arcPhys)
    {
      Get3dPhysicalArc(out arcPhys, Modeler.BodyContext.eBodyContext.kExactDetailing);
    }
    #endregion

    #region properties
    /// <summary>
    /// Read-only; returns 0.0 when no native object is attached. The same holds for the two radius
    /// properties below.
    /// </summary>
    unsafe public double CurveOffset
    {
      get
      {
        double fVal = 0.0;
        ASAPI.BentBeamBase* pFO = (ASAPI.BentBeamBase*)m_pFilerObject;
        if (pFO != null)
          fVal = ASAPI.Module1.BentBeamBase_getCurveOffset(pFO);
        return fVal;
      }
    }

    unsafe public double OffsetCurveRadius
    {
      get
      {
        double fVal = 0.0;
        ASAPI.BentBeamBase* pFO = (ASAPI.BentBeamBase*)m_pFilerObject;
        if (pFO != null)
          fVal = ASAPI.Module1.BentBeamBase_getOffsetCurveRadius(pFO);
        return fVal;
      }
    }

    unsafe public double SystemlineRadius
    {
      get
      {
        double fVal = 0.0;
        ASAPI.BentBeamBase* pFO = (ASAPI.BentBeamBase*)m_pFilerObject;
        if (pFO != null)
          fVal = ASAPI.Module1.BentBeamBase_getSystemlineRadius(pFO);
        return fVal;
      }
    }

    /// <summary>
    /// Start, a point on the curve and end, in this order, define the arc. None of the points may
    /// be null once a native object is attached.
    /// </summary>
    unsafe public void SetSystemline(Point3d start, Point3d anyPointOnCurve, Point3d end)
    {
      ASAPI.BentBeamBase* pFO = (ASAPI.BentBeamBase*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.BentBeamBase_setSystemline(pFO,
                                                    (AstGeomPoint3d*)start.Native,
                                                    (AstGeomPoint3d*)anyPointOnCurve.Native,
                                                    (AstGeomPoint3d*)end.Native);
    }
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
          BentBeamBase_Dispose();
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
