/*
 * Wraps a native bolt pattern as an AtomicElement and adds a screw count and an inverted-bolt
 * flag, both read from or written to the native object. Each member casts the shared
 * m_pFilerObject pointer to the native bolt-pattern type and skips the native call when that
 * pointer is null. Type and IsKindOf identify the object as kBoltPattern while still matching
 * every kind its base classes accept.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using Autodesk.RenreDex.ConstructionTypes;
using System;
using System.Runtime.ExceptionServices;


namespace Autodesk.RenreDex.Modelling
{

  /// <summary>
  /// This object represents a BoltPattern.
  /// </summary>
  public class BoltPattern : AtomicElement
  {
    #region Type
    /// <summary>
    /// This type of object is kBoltPattern.
    /// </summary>
    /// <returns>The type of the object.</returns>
    public override FilerObject.eObjectType Type()
    {
      return FilerObject.eObjectType.kBoltPattern;
    }

    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      if (objType == FilerObject.eObjectType.kBoltPattern)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Internal Use Only
    /// </summary>
    unsafe protected BoltPattern(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }
    #endregion

    #region constructors and destructor
    /// <summary>
    /// Default constructor
    /// </summary>
    protected BoltPattern() { }

    private void BoltPattern_Dispose()
    {
    }
    #endregion

    #region methods

    /// <summary>
    /// Starts at -1 so a missing native object can be told apart from a real count. With no native
    /// pointer the result is -1, while any count the native call reports, including 0, passes
    /// through unchanged.
    /// </summary>
    unsafe public int getNumberOfScrews()
    {
      int nVal = -1;
      ASAPI.BoltPattern* pFO = (ASAPI.BoltPattern*)m_pFilerObject;
      if (pFO != null)
        nVal = ASAPI.Module1.BoltPattern_getNumberOfScrews(pFO);
      return nVal;
    }

    #endregion

    #region properties
    unsafe public bool BoltIsInverted
    {
      get
      {
        // With no native object the getter reports false and the setter does nothing, so a write
        // is silently dropped.
        bool bVal = false;
        ASAPI.BoltPattern* pFO = (ASAPI.BoltPattern*)m_pFilerObject;
        if (pFO != null)
          bVal = ASAPI.Module1.BoltPattern_getBoltIsInverted(pFO);
        return bVal;
      }
      set
      {
        ASAPI.BoltPattern* pFO = (ASAPI.BoltPattern*)m_pFilerObject;
        if (pFO != null)
          ASAPI.Module1.BoltPattern_setBoltIsInverted(pFO, value);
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
      // base.Dispose(true) sits in finally so the base cleanup still runs if this class's own step
      // throws.
      if (disposing)
      {
        try
        {
          BoltPattern_Dispose();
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
