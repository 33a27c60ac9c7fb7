/*
 * Exposes extra native hole parameters as read-write properties over the pointer held by the Hole
 * base: Alpha_e, sunk depth, head diameter and tapping direction. Each accessor reinterprets
 * m_pNative as an ExtendedHole pointer and calls ASAPI.Module1 directly.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Contours
{
  /// <summary>
  /// This object represents an extended Hole feature.
  /// </summary>
  public class ExtendedHole : Hole
  {
    #region constructors and destructor
    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe public ExtendedHole(ASAPI.Hole* pNative) : base(pNative)
    {
    }
    #endregion

    #region methods

    #endregion

    #region properties
    /// <summary>
    /// There is no null guard on m_pNative here, so the native pointer given to the constructor
    /// must stay valid for every get and set.
    /// </summary>
    unsafe public double Alpha_e
    {
      get
      {
        return ASAPI.Module1.ExtendedHole_getAlpha_e((ASAPI.ExtendedHole*)m_pNative);
      }
      set
      {
        ASAPI.Module1.ExtendedHole_setAlpha_e((ASAPI.ExtendedHole*)m_pNative, value);
      }
    }
    unsafe public double SunkDepth
    {
      get
      {
        return ASAPI.Module1.ExtendedHole_getSunkDepth((ASAPI.ExtendedHole*)m_pNative);
      }
      set
      {
        ASAPI.Module1.ExtendedHole_setSunkDepth((ASAPI.ExtendedHole*)m_pNative, value);
      }
    }
    unsafe public double HeadDiameter
    {
      get
      {
        return ASAPI.Module1.ExtendedHole_getHeadDiameter((ASAPI.ExtendedHole*)m_pNative);
      }
      set
      {
        ASAPI.Module1.ExtendedHole_setHeadDiameter((ASAPI.ExtendedHole*)m_pNative, value);
      }
    }
    unsafe public bool IsTappingRight
    {
      get
      {
        return ASAPI.Module1.ExtendedHole_isTappingRight((ASAPI.ExtendedHole*)m_pNative);
      }
      set
      {
        ASAPI.Module1.ExtendedHole_setIsTappingRight((ASAPI.ExtendedHole*)m_pNative, value);
      }
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Internal Use Only
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose(bool disposing)
    {
      // The try block is empty, so both branches only forward the same flag to the base Dispose.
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
