using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.InteropServices;
using System;
using System.Runtime.ExceptionServices;

#region ASMgdGR namespace

namespace Autodesk.RenreDex.Modelling
{
  /// <summary>
  /// Class representing a BeamFeatEdge
  /// </summary>
  public class BeamFeatEdge : FeatureObject
  {
    /// <summary>
    /// Get the type of this object
    /// </summary>
    /// <returns>The type of this object</returns>
    override public FilerObject.eObjectType Type()
    {
      // Other code compares against this constant when it identifies an edge feature.
      return FilerObject.eObjectType.kBeamFeatEdge;
    }

    /// <summary>
    /// Verify if the parameter is kind of this
    /// </summary>
    /// <param name="objType"> Object type to check.</param>
    /// <returns>true if the object is kind of the object type</returns>
    override public bool IsKindOf(FilerObject.eObjectType objType)
    {
      // Checks its own type and then defers to FeatureObject for the ancestor types.
      if (objType == FilerObject.eObjectType.kBeamFeatEdge)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Construct a new managed object passing a native TrueDbObjectPtr
    /// </summary>
    /// <param name="pTrueObj"> Pointer to a AcTrueDbObject</param>
    unsafe public BeamFeatEdge(ASAPI.FilerObject* pTrueObj): base(pTrueObj)
    {   
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public BeamFeatEdge()
    {
    }

    /// <summary>
    /// Overide the current dispose to release internal references.
    /// </summary>
    /// <param name="bDisposing">
    /// false if the dispose was called by the garbage collector
    /// true if the dispose was called by the user
    /// </param>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool bDisposing)
    {
      // This public-constructible wrapper uses the same dispose pattern as the other wrappers: the
      // base is always disposed.
      if (bDisposing)
      {
        try
        {
          ReleaseUnmanagedReferences();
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

    /// <summary>
    /// Releases unmanaged references.
    /// </summary>
    /// <returns>
    /// Nothing
    /// </returns>
    void ReleaseUnmanagedReferences()
    {
      // no references
    }

    /// <summary>
    /// property StartOffset
    /// </summary>
    public double StartOffset
    {
      get
      {
        unsafe
        {
          // Without a native object the offsets read 0.0, and writes to them are ignored.
          if (m_pFilerObject != null)
            return ASAPI.Module1.BeamFeatEdge_getStartOffset((ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setStartOffset((ASAPI.BeamFeatEdge*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// property EndOffset
    /// </summary>
    public double EndOffset
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.BeamFeatEdge_getEndOffset((ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setEndOffset((ASAPI.BeamFeatEdge*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the beam feature's length.
    /// </summary>
    public double SecEdgeLength
    {
      get
      {
        unsafe
        {
          // The native call reads the secondary edge length of the feature.
          if (m_pFilerObject != null)
            return ASAPI.Module1.BeamFeatEdge_getSecondaryEdgeLength((ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setSecondaryEdgeLength(
              (ASAPI.BeamFeatEdge*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the fillet radius.
    /// </summary>
    public double Radius
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.BeamFeatEdge_getRadius(
              (ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setRadius(
              (ASAPI.BeamFeatEdge*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Setter for the feature fillet type.
    /// </summary>
    public FilerObject.eFilletTypes FilletType
    {
      // There is no getter, so the fillet type cannot be read back through this wrapper.
      set
      {
        unsafe
        {
          // The managed enum is cast straight to the native eFilletTypes, so the numeric values of
          // the two must stay aligned.
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setFilletType(
              (ASAPI.BeamFeatEdge*) m_pFilerObject, (ASAPI.FilerObject.eFilletTypes) value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the beam feature's step size in u-position.
    /// </summary>
    public double Increment
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.BeamFeatEdge_getIncrement(
              (ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        // Without a native object the step size in the u-position reads 0.0.
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.BeamFeatEdge_setIncrement(
              (ASAPI.BeamFeatEdge*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter for status.
    /// </summary>
    public eBeamFeatEdgeStatus Status
    {
      get
      {
        // The fallback is 2, which is kOnOtherFeature, used when no native object exists; a caller
        // cannot tell it from a real status of 2.
        int status = 2; // kOnOtherFeature
        unsafe
        {
          if (m_pFilerObject != null)
            status = (int) ASAPI.Module1.BeamFeatEdge_eStatus((ASAPI.BeamFeatEdge*) m_pFilerObject);
        }
        return (eBeamFeatEdgeStatus) status;
      }
    }

    /// <summary>
    /// Setter for position.
    /// </summary>
    public Point3d Position
    {
      set
      {
        unsafe
        {
          // Setting a null point, or setting with no native object, is ignored without any error.
          if (m_pFilerObject != null && value != null)
            ASAPI.Module1.BeamFeatEdge_setPosition(
              (ASAPI.BeamFeatEdge*) m_pFilerObject, (AstGeomPoint3d*) value.Native);
        }
      }
    }

    #region Enums

    /// <summary>
    /// Defines the beam feature status.
    /// A feature cannot be applied on another feature.
    /// </summary>
    public enum eBeamFeatEdgeStatus
    {
      /// <summary>
      /// These values are cast from the native status, so their order and numbers must match the
      /// native side.
      /// </summary>
      kAlongBeamSystemline = 0,
      kBeamEndFeature = 1,
      kOnOtherFeature = 2,
      kBadFeature = 3
    }

    #endregion
  }
}
#endregion
