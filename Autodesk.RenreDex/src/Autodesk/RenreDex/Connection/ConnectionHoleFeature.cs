/*
 * Wraps a native connection-hole object so managed code can read and change its arranger, hole,
 * depth and angle, move it, and ask whether a bolt or an anchor controls it. Every accessor
 * follows the same path. It casts the shared m_pFilerObject pointer to the native hole type and
 * calls the matching ASAPI.Module1 function only when that pointer is not null. With no native
 * object attached, getters return null, 0.0 or false and setters do nothing. Type and IsKindOf
 * provide the runtime kind check, and Dispose passes cleanup on to the base class.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Arrangement;
using Autodesk.RenreDex.Contours;
using Autodesk.RenreDex.ConstructionTypes;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Connection
{
  /// <summary>
  ///  This connection feature object represents connection holes.
  /// </summary>
  public class ConnectionHoleFeature : ConnectionFeature
  {
    #region Type
    /// <summary>
    /// This type of object is kConnectionHoleFeature.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kConnectionHoleFeature;
    }

    /// <summary>
    /// Answers true for its own kind and otherwise defers up the chain, so a hole feature also
    /// passes the kConnectionFeature check that ConnectionFeature.IsKindOf adds.
    /// </summary>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kConnectionHoleFeature)
        return true;

      return base.IsKindOf(objType);
    }


    /// <summary>
    /// Protected, so only subclasses such as ConnectionHolePlate build this wrapper around an
    /// existing native pointer.
    /// </summary>
    unsafe protected ConnectionHoleFeature(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Internal Use Only
    /// </summary>
    protected ConnectionHoleFeature() { }

    private void ConnectionHoleFeature_Dispose()
    {
    }
    #endregion

    #region methods

    #endregion

    #region properties
    unsafe public Arranger Arranger
    {
      get
      {
        // Stays null when there is no native object; otherwise Arranger.GetArranger wraps the
        // native arranger that the call returns.
        Arranger arr   = null;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          arr = Arranger.GetArranger(ASAPI.Module1.ConnectionHoleFeature_getArranger(pFO));
        return arr;
      }
      set
      {
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        // When a native object is attached, value.Native is read before the call, so assigning
        // null throws a NullReferenceException.
        if (pFO != null)
          ASAPI.Module1.ConnectionHoleFeature_setArranger(pFO, value.Native);
      }
    }
    unsafe public Hole Hole
    {
      get
      {
        Hole hl = null;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          hl = Hole.GetHole(ASAPI.Module1.ConnectionHoleFeature_getHole(pFO));
        return hl;
      }
      set
      {
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        // Same rule as the Arranger setter: a null Hole throws once a native object is attached.
        if (pFO != null)
          ASAPI.Module1.ConnectionHoleFeature_setHole(pFO, value.Native);
      }
    }

    unsafe public double Depth
    {
      get
      {
        // 0.0 doubles as the no-object result, so this value alone cannot tell a missing native
        // object from a zero depth.
        double fVal = 0.0;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          fVal = ASAPI.Module1.ConnectionHoleFeature_getDepth(pFO);
        return fVal;
      }
      set
      {
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          ASAPI.Module1.ConnectionHoleFeature_setDepth(pFO, value);
      }
    }

    /// <summary>
    /// Calls a second native setDepth overload that takes a point instead of a length; the native
    /// side decides what depth follows from that point.
    /// </summary>
    unsafe public void SetDepth(Point3d ptDepth)
    {
      ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.ConnectionHoleFeature_setDepth(pFO, (AstGeomPoint3d*)ptDepth.Native);
    }

    unsafe public double Angle
    {
      get
      {
        double fVal = 0.0;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          fVal = ASAPI.Module1.ConnectionHoleFeature_getAngle(pFO);
        return fVal;
      }
      set
      {
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          ASAPI.Module1.ConnectionHoleFeature_setAngle(pFO, value);
      }
    }

    /// <summary>
    /// The offset vector's native form is passed by pointer; with no native object the call is
    /// skipped and nothing moves.
    /// </summary>
    unsafe public void Translate(Vector3d vOffset)
    {
      ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.ConnectionHoleFeature_translate(pFO, (AstGeomVector3d*)vOffset.Native);
    }

    unsafe public bool IsHoleControlledByBolt
    {
      get
      {
        bool bVal = false;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          bVal = ASAPI.Module1.ConnectionHoleFeature_isHoleControlledByBolt(pFO);
        return bVal;
      }
    }

    /// <summary>
    /// The native controller pointer is wrapped through FilerObject.GetFilerObject and cast to
    /// AtomicElement, so a wrapper of an unrelated type throws InvalidCastException; without a
    /// native object the result is null.
    /// </summary>
    unsafe public AtomicElement GetBoltController()
    {
      AtomicElement fo = null;
      ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
      if (pFO != null)
        fo = (AtomicElement)FilerObject.GetFilerObject((ASAPI.FilerObject*)ASAPI.Module1.ConnectionHoleFeature_getBoltController(pFO));
      return fo;
    }

    unsafe public bool IsHoleControlledByAnchor
    {
      get
      {
        bool bVal = false;
        ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
        if (pFO != null)
          bVal = ASAPI.Module1.ConnectionHoleFeature_isHoleControlledByAnchor(pFO);
        return bVal;
      }
    }

    /// <summary>
    /// other.GetFilerObject() is evaluated only when this object has a native pointer, and a null
    /// other then throws; the comparison itself happens natively.
    /// </summary>
    unsafe public bool IsSameAs(ConnectionHoleFeature other)
    {
      bool bVal = false;
      ASAPI.ConnectionHoleFeature* pFO = (ASAPI.ConnectionHoleFeature*)m_pFilerObject;
      if (pFO != null)
        bVal = ASAPI.Module1.ConnectionHoleFeature_isSameAs(pFO, (ASAPI.ConnectionHoleFeature*)other.GetFilerObject());
      return bVal;
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Internal Use Only
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose(bool disposing)
    {
      // Managed disposal runs this class's cleanup step first, and the finally block makes sure
      // base.Dispose(true) still runs if that step throws; the finalizer path only calls
      // base.Dispose(false).
      if (disposing)
      {
        try
        {
          ConnectionHoleFeature_Dispose();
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
