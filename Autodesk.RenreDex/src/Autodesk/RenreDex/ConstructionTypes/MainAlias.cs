using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.InteropServices;
using System;
using System.Runtime.ExceptionServices;

#region ASMgdGR namespace

namespace Autodesk.RenreDex.ConstructionTypes
{
  /// <summary>
  /// Class to represent a main alias
  /// </summary>
  public class MainAlias : AtomicElement
  {
    /// <summary>
    /// Get the type of this object
    /// </summary>
    /// <returns>The type of this object</returns>
    public override FilerObject.eObjectType Type()
    {
      // Each class returns its own constant, and IsKindOf relies on it when it walks up to the
      // base types.
      return FilerObject.eObjectType.kMainAlias;
    }

    /// <summary>
    /// Verify if the parameter is kind of this
    /// </summary>
    /// <param name="objType"> Object type to check.</param>
    /// <returns>true if the object is kind of the object type</returns>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      // Matches the main-alias type and then defers to AtomicElement for the ancestor types.
      if (objType == FilerObject.eObjectType.kMainAlias)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Construct a new managed object passing a native TrueDbObjectPtr
    /// </summary>
    /// <param name="pTrueObj"> Pointer to a AcTrueDbObject</param>
    protected unsafe MainAlias(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    protected MainAlias()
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
      // Follows the same dispose pattern as AtomicElement: the base is always disposed, and
      // managed release happens only on an explicit dispose.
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
    private void ReleaseUnmanagedReferences()
    {
      // no references
    }

    /// <summary>
    /// Get the standard weights [kg/m].
    /// </summary>
    /// <param name="calcMethod">
    /// Code of the calculation method.
    /// (0 = Metal, 1 = Metal/external surface, 2 = Metal/internal surface, 3 = Contour/external surface, 4 = Contour/internal surface).
    /// default value = eStandardWeight.kStandardWeightMetalExt
    /// </param>
    /// <returns>
    /// Standard weights
    /// </returns>
    public double GetStandardWeight(int calcMethod)
    {
      // The trailing 0 sent to the native call is fixed; callers choose only the calculation
      // method.
      unsafe
      {
        double dRes = 0.0;
        // Without a native object the weight reads 0.0, whatever method was asked for.
        if (m_pFilerObject != null)
          dRes = ASAPI.Module1.MainAlias_getStandardWeight((ASAPI.MainAlias*)m_pFilerObject, calcMethod, 0);
        return dRes;
      }
    }

    /// <summary>
    /// Get the standard weights [kg/m].
    /// </summary>
    /// <returns>
    /// Standard weights
    /// </returns>
    public double GetStandardWeight()
    {
      // Fixes the method at 1, even though the documentation of the overload that takes a method
      // names a different default.
      unsafe
      {
        double dRes = 0.0;
        if (m_pFilerObject != null)
          dRes = ASAPI.Module1.MainAlias_getStandardWeight((ASAPI.MainAlias*)m_pFilerObject, 1, 0);
        return dRes;
      }
    }
  };
};
#endregion
