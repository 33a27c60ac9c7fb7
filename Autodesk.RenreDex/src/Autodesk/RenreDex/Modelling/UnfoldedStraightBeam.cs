/*
 * Wraps a native unfolded straight beam and exposes its thickness, portioning, cross-section
 * polyline, and per-vertex positions and radii. Each member casts the shared m_pFilerObject
 * pointer to the native unfolded-beam type and calls ASAPI.Module1 only when that pointer is not
 * null. Otherwise getters fall back to 0, 0.0, false or kUnknown, and setters do nothing. Vertex
 * access works by index, with GetNumberOfVertices giving the count to iterate, and indexes go to
 * the native calls without managed checks.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// This object represents a straight unfolded beam.
  /// </summary>
  public class UnfoldedStraightBeam : StraightBeam
  {
    #region Type
    /// <summary>
    /// This type of object is kUnfoldedStraightBeam.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kUnfoldedStraightBeam;
    }

    /// <summary>
    /// Matches kUnfoldedStraightBeam here and defers to StraightBeam for every other kind.
    /// </summary>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kUnfoldedStraightBeam)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public UnfoldedStraightBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }

    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public UnfoldedStraightBeam() { }
    #endregion

    #region methods

    #endregion

    #region properties
    /// <summary>
    /// Plate thickness
    /// </summary>
    unsafe public double Thickness
    {
      get
      {
        // With no native object the getter returns 0.0 and the setter below does nothing.
        double thickness = 0.0;
        ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
        if (pFO != null)
          thickness = ASAPI.Module1.UnfoldedStraightBeam_getThickness(pFO);
        return thickness;
      }
      set
      {
        ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
        if (pFO != null)
          ASAPI.Module1.UnfoldedStraightBeam_setThickness(pFO, value);
      }
    }

    /// <summary>
    /// Portion split to cut representation  
    /// </summary>
    unsafe public double Portioning
    {
      get
      {
        // Same pattern as Thickness: 0.0 without a native object, and writes are dropped in that
        // case.
        double portioning = 0.0;
        ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
        if (pFO != null)
          portioning = ASAPI.Module1.UnfoldedStraightBeam_getPortioning(pFO);
        return portioning;
      }
      set
      {
        ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
        if (pFO != null)
          ASAPI.Module1.UnfoldedStraightBeam_setPortioning(pFO, value);
      }
    }

    /// <summary>
    /// Enumeration of section types.
    /// </summary>
    public enum eSectionType
    {
      /// <summary>
      /// The values are explicit because GetSectionType casts the native result through int
      /// straight into this enum, so these numbers must line up with what the native call returns.
      /// </summary>
      kUnknown = 0,
      kPolyline = 1,
      kArc = 2
    }
    /// <summary>
    /// The native result goes through int into eSectionType. With no native object it stays 0,
    /// which reads as kUnknown, and a native value outside 0 to 2 becomes an unnamed enum value
    /// rather than an error.
    /// </summary>
    unsafe public eSectionType GetSectionType(Polyline3d line)
    {
      int estType = 0;
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        estType = (int)ASAPI.Module1.UnfoldedStraightBeam_getSectionType(pFO, (AstGeomPolyline3d*)line.Native);
      return (eSectionType)estType;
    }

    /// <summary>
    /// The polyline's native form is passed by pointer; with no native object nothing is set.
    /// </summary>
    unsafe public void SetCrossSection(Polyline3d lineCross)
    {
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.UnfoldedStraightBeam_setCrossSection(pFO, (AstGeomPolyline3d*)lineCross.Native);
    }

    unsafe public int GetNumberOfVertices()
    {
      // Returns 0 both when no native object is attached and when the beam has no vertices, so a
      // loop from 0 to this count does not run in either case.
      int nCount = 0;
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        nCount = ASAPI.Module1.UnfoldedStraightBeam_getNumOfVertices(pFO);
      return nCount;
    }

    /// <summary>
    /// nVertexIndex is passed to the native call as is, with no range check on the managed side.
    /// </summary>
    unsafe public void SetVertexAt(int nVertexIndex, Point3d ptVertex)
    {
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.UnfoldedStraightBeam_setVertexAt(pFO, nVertexIndex, (AstGeomPoint3d*)ptVertex.Native);
    }

    unsafe public double GetRadiusAt(int nVertexIndex)
    {
      // Returns 0.0 without a native object; otherwise it returns whatever radius the native side
      // holds at that index.
      double dRadius = 0.0;
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        dRadius = ASAPI.Module1.UnfoldedStraightBeam_getRadiusAt(pFO, nVertexIndex);
      return dRadius;
    }

    unsafe public void SetRadiusAt(int nVertexIndex, double dRadius)
    {
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        ASAPI.Module1.UnfoldedStraightBeam_setRadiusAt(pFO, nVertexIndex, dRadius);
    }

    unsafe public bool IsClosed()
    {
      // Returns false when no native object is attached, so an unattached wrapper reads as open.
      bool isClosed = false;
      ASAPI.UnfoldedStraightBeam* pFO = (ASAPI.UnfoldedStraightBeam*)m_pFilerObject;
      if (pFO != null)
        isClosed = ASAPI.Module1.UnfoldedStraightBeam_isClosed(pFO);
      return isClosed;
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Internal Use Only
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose(bool disposing)
    {
      // The empty try means both branches only pass the flag on to the base Dispose.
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
