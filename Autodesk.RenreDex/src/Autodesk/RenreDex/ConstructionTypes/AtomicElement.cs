using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.InteropServices;
using System;
using System.Runtime.ExceptionServices;

#region ASMgdGR namespace

namespace Autodesk.RenreDex.ConstructionTypes
{
  /// <summary>
  /// Class to represent an atomic element
  /// </summary>
  public partial class AtomicElement : ActiveConstructionElement
  {
    /// <summary>
    /// Get the type of this object
    /// </summary>
    /// <returns>The type of this object</returns>
    public override FilerObject.eObjectType Type()
    {
      // Callers compare this value against the other object types, so it must stay unique to this
      // class.
      return FilerObject.eObjectType.kAtomicElem;
    }

    /// <summary>
    /// Verify if the parameter is kind of this
    /// </summary>
    /// <param name="objType"> Object type to check.</param>
    /// <returns>true if the object is kind of the object type</returns>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      // Each level of the hierarchy checks its own type and then defers to its base, so one object
      // answers true for every type it derives from.
      if (objType == FilerObject.eObjectType.kAtomicElem)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Construct a new managed object passing a native TrueDbObjectPtr
    /// </summary>
    /// <param name="pTrueObj"> Pointer to a AcTrueDbObject</param>
    protected unsafe AtomicElement(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    protected AtomicElement()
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
      // Managed cleanup runs only on an explicit dispose; the base is always disposed, even if the
      // release step throws.
      if (bDisposing)
      {
        try
        {
          ReleaseUnmanagedReferences();
        }
        finally
        {
          // The finally block makes sure the base releases its native object even when releasing
          // the references here fails.
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path other managed objects may already be collected, so only the base
        // cleanup runs.
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Deletes all features.
    /// </summary>
    /// <returns>
    /// 0 if the features were deleted
    /// -1 otherwise
    /// </returns>
    public int DelAllFeatures()
    {
      // With no native object nothing is deleted, yet the result is still 0, the same as a
      // successful delete.
      var res = 0; // ok
      unsafe
      {
        // Every member of this wrapper checks the native pointer first and, when it is null, falls
        // back to a neutral value instead of throwing.
        if (m_pFilerObject != null)
          res = ASAPI.Module1.AtomicElement_delAllFeatures((ASAPI.AtomicElement*)m_pFilerObject);
      }
      return res;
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
    /// Number of features applied on the element.
    /// </summary>
    /// <returns>
    /// The number of features applied on the element.
    /// </returns>
    public short NumFeatures()
    {
      unsafe
      {
        if (m_pFilerObject != null)
        {
          return ASAPI.Module1.AtomicElement_numFeatures((ASAPI.AtomicElement*) m_pFilerObject);
        }
      }
      // A wrapper with no native object reports zero features.
      return 0;
    }

    /// <summary>
    /// Getter/Setter for the flag to unwind an object.
    /// </summary>
    public bool Unwind
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.AtomicElement_getUnwind((ASAPI.AtomicElement*) m_pFilerObject);
        }
        // Without a native object the flag reads false, and writes to it are silently dropped.
        return false;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setUnwind((ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the unwind start factor. [0 - 1]
    /// </summary>
    public double UnwindStartFactor
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.AtomicElement_getUnwindStartFactor((ASAPI.AtomicElement*) m_pFilerObject);
        }
        // The documented range is 0 to 1, but the value is passed through to the native object
        // unchecked.
        return 0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setUnwindStartFactor((ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the specific gravity [kg/m3]
    /// </summary>
    public double SpecificGravity
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.AtomicElement_getSpecificGravity((ASAPI.AtomicElement*) m_pFilerObject);
        }
        // A value of 0.0 means either that no native object exists or that it reports zero; the
        // caller cannot tell these apart.
        return 0.0;
      }
    }

    /// <summary>
    /// Get the number of holes
    /// </summary>
    public int NumberOfHoles
    {
      get
      {
        // Stays 0 when there is no native object, which looks the same as a part that has no
        // holes.
        int nNumber = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nNumber = ASAPI.Module1.AtomicElement_getNumberOfHoles((ASAPI.AtomicElement*) m_pFilerObject);
        }
        return nNumber;
      }
    }

    /// <summary>
    /// Get explicit quantity of Atomic Element.
    /// </summary>
    public int ExplicitQuantity
    {
      get
      {
        // -1 marks that there is no native object, as distinct from any quantity the native side
        // returns.
        int nQuantity = -1;
        unsafe
        {
          if (m_pFilerObject != null)
          {
            nQuantity = ASAPI.Module1.AtomicElement_getExplicitQuantity((ASAPI.AtomicElement*) m_pFilerObject);
          }
        }
        return nQuantity;
      }
    }

    /// <summary>
    /// Retrieves the position number of the main part in the assembling structure.
    /// </summary>
    /// <returns>
    /// The position number of main part in the assembling structure.
    /// </returns>
    public string GetMainPartPositionNumber()
    {
      // This overload uses the in-shop assembly level and an empty extra argument, the same
      // defaults as the other short overloads.
      return GetMainPartPositionNumber(eAssemblyLocation.kInShop, "");
    }

    /// <summary>
    /// Retrieves the position number of the main part in the assembling structure.
    /// </summary>
    /// <param name="level">
    /// Specify the assembling level for to calculate.
    /// Attention: Level = AssemblyLocation
    /// </param>
    /// <returns>
    /// The position number of main part in the assembling structure. 
    /// </returns>
    public string GetMainPartPositionNumber(eAssemblyLocation level)
    {
      // Passes an empty string for the third argument that the full overload takes.
      return GetMainPartPositionNumber(level, "");
    }

    /// <summary>
    /// Gets the quantity of the main part from the current element if not split.
    /// </summary>
    /// <param name="singlePartState">
    /// Specifies if the main part is used as single part or not.
    /// Attention: pState = MainPrtAsSinglePrtsToo, if used not as single part.
    /// </param>
    /// <param name="level">
    /// Specify the assembling level for to calculate.
    /// Attention: Level = AssemblingLocation
    /// </param>
    /// <returns>
    /// The quantity of a main part relative to the selected model level.
    /// </returns>
    public int GetQuantityInModel(eSingpartState singlePartState, eAssemblyLocation level)
    {
      // Uses the same empty-string default as the position-number overloads.
      return GetQuantityInModel(singlePartState, level, "");
    }

    /// <summary>
    /// Getter/Setter for the attribute properties IsMainPart.
    /// </summary>
    public bool IsMainPart
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.AtomicElement_getIsMainPart((ASAPI.AtomicElement*) m_pFilerObject);
        }
        return false;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setIsMainPart((ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter for the attribute properties IsAttachedPart.
    /// </summary>
    public bool IsAttachedPart
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.AtomicElement_getIsAttachedPart((ASAPI.AtomicElement*) m_pFilerObject);
        }
        return false;
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute properties nSinglePartForNumbering.
    /// </summary>
    public int SinglePartUsedForNumbering
    {
      get
      {
        // Each numbering, BOM and collision getter below starts at 0, so a missing native object
        // reads as 0.
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getSinglePartUsedForNumbering(
              (ASAPI.AtomicElement*)m_pFilerObject);
        }
        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setSinglePartUsedForNumbering(
              (ASAPI.AtomicElement*)m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute property nMainPartForNumbering.
    /// </summary>
    public int MainPartUsedForNumbering
    {
      get
      {
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getMainPartUsedForNumbering(
              (ASAPI.AtomicElement*) m_pFilerObject);
        }
        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setMainPartUsedForNumbering((ASAPI.AtomicElement*)m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute property nSinglePartForBOM.
    /// </summary>
    public int SinglePartUsedForBOM
    {
      get
      {
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getSinglePartUsedForBOM(
              (ASAPI.AtomicElement*) m_pFilerObject);
        }
        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setSinglePartUsedForBOM(
              (ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute property nMainPartForBOM.
    /// </summary>
    public int MainPartUsedForBOM
    {
      get
      {
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getMainPartUsedForBOM((ASAPI.AtomicElement*)m_pFilerObject);
        }
        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setMainPartUsedForBOM((ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute property nSinglePartForCollisionCheck.
    /// </summary>
    public int SinglePartUsedForCollisionCheck
    {
      get
      {
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getSinglePartUsedForCollisionCheck(
              (ASAPI.AtomicElement*) m_pFilerObject);
        }
        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setSinglePartUsedForCollisionCheck(
              (ASAPI.AtomicElement*) m_pFilerObject, value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute property nMainPartForCollisionCheck.
    /// </summary>
    public int MainPartUsedForCollisionCheck
    {
      get
      {
        int nValue = 0;
        unsafe
        {
          if (m_pFilerObject != null)
            nValue = ASAPI.Module1.AtomicElement_getMainPartUsedForCollisionCheck(
              (ASAPI.AtomicElement*) m_pFilerObject);
        }

        return nValue;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.AtomicElement_setMainPartUsedForCollisionCheck(
              (ASAPI.AtomicElement*)m_pFilerObject, value);
        }
      }
    }

    #region Enums

    /// <summary>
    /// Defines if only the single parts as such are using in the model (kOnlySingleParts), 
    /// if the main part is also used as single part (kMainPartAsSinglePartsToo), or if the 
    /// philosophy of the main part is determining whether the part is counted as single part 
    /// or not (kDependOnPhilosophy).
    /// </summary>
    public enum eSingpartState
    {
      /// <summary>
      /// The values are numbered in order from 0, so any new entry must go at the end, or every
      /// later value shifts.
      /// </summary>
      kOnlySingleParts = 0,
      kDependOnPhilosophy,
      kMainPartAsSinglePartsToo
    };
 
    /// <summary>
    /// Defines the possible assembling levels.
    /// </summary>
    public enum eAssemblyLocation
    {
      /// <summary>
      /// These values are cast straight to the native side, so the negative sentinels must match
      /// the native enumeration.
      /// </summary>
      kOnSite = 0,
      kSiteDrill = 1,
      kInShop = 2,
      kUnknown = -1,
      kWrong = -2
    };

    #endregion
  };
};
#endregion
