using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.DotNetRoots.Units;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.InteropServices;
using System;
using System.Runtime.ExceptionServices;

#region ASMgdGR namespace

namespace Autodesk.RenreDex.Modelling
{
  /// <summary>
  /// Class to represent a beam
  /// </summary>
  public partial class Beam : MainAlias
  {
    /// <summary>
    /// Get the type of this object
    /// </summary>
    /// <returns>The type of this object</returns>
    public override FilerObject.eObjectType Type()
    {
      // IsKindOf compares against this constant, so it must not be shared with another class.
      return FilerObject.eObjectType.kBeam;
    }

    /// <summary>
    /// Verify if the parameter is kind of this
    /// </summary>
    /// <param name="objType"> Object type to check.</param>
    /// <returns>true if the object is kind of the object type</returns>
    public override bool IsKindOf(FilerObject.eObjectType objType)
    {
      // Beam answers true for kBeam and then, through its bases, for kMainAlias and kAtomicElem.
      if (objType == FilerObject.eObjectType.kBeam)
        return true;

      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Construct a new managed object passing a native TrueDbObjectPtr
    /// </summary>
    /// <param name="pTrueObj"> Pointer to a AcTrueDbObject</param>
    protected unsafe Beam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    protected Beam()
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
      // The base dispose runs in the finally block, so the native object is released even if the
      // local release throws.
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
    /// Get the actual weights.
    /// </summary>
    /// <param name="code">
    /// Code of the belonging to the calculation method.
    /// Valid values are specified under FilerObject.CalcCode.
    /// </param>
    /// <returns>
    /// Actual weight.
    /// </returns>
    public double GetWeight(int code)
    {
      unsafe
      {
        double dRes = 0.0;
        // The code is sent to the native side without being checked, and 0.0 is returned when
        // there is no native object.
        if (m_pFilerObject != null)
          dRes = ASAPI.Module1.Beam_getWeight((ASAPI.Beam*)m_pFilerObject,
            code);
        return dRes;
      }
    }

    /// <summary>
    /// Get the actual weights per meter.
    /// </summary>
    /// <returns>
    /// Actual weight per meter.
    /// </returns>
    public double GetWeightPerMeter()
    {
      unsafe
      {
        double dRes = 0.0;
        if (m_pFilerObject != null)
          dRes = ASAPI.Module1.Beam_getWeightPerMeter((ASAPI.Beam*)m_pFilerObject);
        return dRes;
      }
    }

    /// <summary>
    /// Set a rotation to the input angle.
    /// It's possible through this method to move an element along a path
    /// </summary>
    /// <param name="angle"> radians to be rotated.</param>
    /// <returns>0 = passed
    /// -1 = Unable to rotate the input object </returns>
    public int SetXRotation(double angle)
    {
      unsafe
      {
        int nRes = 0;
        // Returns 0, the success code, when there is no native object, so a caller cannot detect
        // that nothing was rotated.
        if (m_pFilerObject != null)
          nRes = ASAPI.Module1.Beam_setXRotation((ASAPI.Beam*) m_pFilerObject,
                                         angle);
        return nRes;
      }
    }

    /// <summary>
    /// Tags an element in position (input param can be LCStoGCS)
    /// Note: to permit the synchronization of tags between 2 parts of the same 
    /// element, the side of the element labelled is store as well. 
    /// 
    /// </summary>
    /// <param name ="pPnt">
    /// Point where the tag has to be printed.
    /// </param>
    /// <param name = "tag">
    /// Elector between this side or not.
    /// </param>
    public void SetUpDownTag(Point3d pPnt, eTag tag)
    {
      unsafe
      {
        // The managed enum value is cast straight to the native eTag, so the numeric values of the
        // two must match.
        if (m_pFilerObject != null)
          ASAPI.Module1.Beam_setUpDownTag((ASAPI.Beam*)m_pFilerObject,
                                  (AstGeomPoint3d*)pPnt.Native, (ASAPI.Beam.eTag)tag);
      }
    }

    #region Properties

    /// <summary>
    /// Retrieve the length between its extreme points.
    /// </summary>
    public double SysLength
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.Beam_getSysLength((ASAPI.Beam*)m_pFilerObject);
        }
        return 0;
      }
    }

    /// <summary>
    /// Getter/Setter for the beams reference axis.
    /// </summary>
    public eRefAxis RefAxis
    {
      get
      {
        // The fallback is 4, which is kSysSys, the value returned when no native object exists.
        int refAxis = 4; // kSysSys
        unsafe
        {
          if (m_pFilerObject != null)
            refAxis = (int) ASAPI.Module1.Beam_getRefAxis((ASAPI.Beam*) m_pFilerObject);
        }
        return (eRefAxis) refAxis;
      }
      set
      {
        unsafe
        {
          // The value is cast to the native enumeration without range checking; the values 101,
          // 104 and 107 must exist on the native side too.
          if (m_pFilerObject != null)
            ASAPI.Module1.Beam_setRefAxis((ASAPI.Beam*) m_pFilerObject,
                                           (ASAPI.Beam.eRefAxis) value);
        }
      }
    }

    /// <summary>
    /// Getter/Setter rolling angle (in radians)
    /// </summary>
    public double Angle
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.Beam_getAngle((ASAPI.Beam*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.Beam_setAngle((ASAPI.Beam*)m_pFilerObject,
                                     value);
        }
      }
    }

    /// <summary>
    /// Getter for the amount the beams ends have been shortened to prevent length precision problems in the material list.
    /// </summary>
    public double ShrinkValue
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.Beam_getShrinkValue((ASAPI.Beam*) m_pFilerObject);
        }
        // This property is read-only; the native object decides how much to shorten the ends.
        return 0.0;
      }
    }

    /// <summary>
    /// Override start and end length: 
    ///     Meaning of start / end
    ///     AS_BEA_LENG_FROM   : Start and end length between intersection width system line
    ///     AS_BEA_LENG_TO     : Start and end length between intersection width TO
    ///
    /// Examples (new system line length = dStart + old + dEnd)
    ///  dStart = 0, dEnd = 0 "No changes"
    ///  dStart = 1, dEnd = 2 "Beam length will be longer at start is 1, at end  2" 
    ///  dStart = -1, dEnd = -1 "Beam length will be shorter at start -1, at end -1" 
    ///  dStart &gt; 0 , end = calculate "Beam length calculate but start is fix" 
    ///  dStart &lt; 0 , end = calculate "Beam length calculate but start is fix" 
    /// 
    /// Example
    ///  variant = AS_BEA_LENG_FROM, dStart = -2, dEnd=1 
    ///  Input Beam length L = 100
    ///    The calculates System line length SL = 100  &lt;- Problem!!
    ///  M n
    ///  a e
    ///  t w
    ///  e s
    ///  r y
    ///  ia line length PathLength = -2 + SL + 1      &lt;- Self calculated
    ///  
    /// </summary>
    /// <param name="dStart"> start lenght.</param>
    /// <param name="dEnd"> end lenght.</param>
    public void SetLengthOffset(double dStart, double dEnd)
    {
      // New system line length = dStart + old + dEnd. For example, with dStart = -2, dEnd = 1 and
      // a length of 100, the result is 99.
      unsafe
      {
        if (m_pFilerObject != null)
          ASAPI.Module1.Beam_setLengthOffset((ASAPI.Beam*) m_pFilerObject,
                                     dStart, dEnd);
      }
    }

    /// <summary>
    /// Getter/Setter for the attribute properties CrossSectionMirrored.
    /// </summary>
    public bool CrossSectionMirrored
    {
      get
      {
        unsafe
        {
          if (m_pFilerObject != null)
            return ASAPI.Module1.Beam_getCrossSectionMirrored((ASAPI.Beam*) m_pFilerObject);
        }
        return false;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.Beam_setCrossSectionMirrored((ASAPI.Beam*) m_pFilerObject,
                                               value);
        }
      }
    }

    /// <summary>
    /// Set the start of the beam's system line.
    /// </summary>
    /// <param name ="ptStart"> Point of the new the start.</param>
    /// <return>
    ///  True if successful
    /// </return>
    public bool SetSysStart(Point3d ptStart)
    {
      // Uses the same native call as SetSysEnd and passes only the point, so it is the native side
      // that decides which end moves.
      unsafe
      {
        bool bRes = false;
        // Returns false when there is no native object, the same as a failed move.
        if (m_pFilerObject != null)
          bRes = ASAPI.Module1.Beam_setSysStartOrEnd((ASAPI.Beam*) m_pFilerObject,
                                            (AstGeomPoint3d*) ptStart.Native);
        return bRes;
      }
    }

    /// <summary>
    /// Set the end of the beam's system line.
    /// </summary>
    /// <param name ="ptEnd"> Point of the new the End.</param>
    /// <return>
    /// true if successful
    /// </return>
    public bool SetSysEnd(Point3d ptEnd)
    {
      unsafe
      {
        bool bRes = false;
        if (m_pFilerObject != null)
          bRes = ASAPI.Module1.Beam_setSysStartOrEnd((ASAPI.Beam*) m_pFilerObject,
                                            (AstGeomPoint3d*) ptEnd.Native);
        return bRes;
      }
    }

    /// <summary>
    /// Getter/Setter for the beam's specific deviation magnitude which controls whether 
    /// the original BeamSegmentation will be updated or not and if it will be "merged"
    /// 1/ getter = 0 -> will not be update if changed
    /// 2/ getter > 0 -> will be updated and merged if it is possible
    /// 2/ getter &lt; 0 -> will be updated but not merged
    /// </summary>
    public double Deviation
    {
      get
      {
        unsafe
        {
          // A sign rule applies: 0 means the segmentation is not updated, a positive value means
          // it is updated and merged, and a negative value means it is updated but not merged.
          if (m_pFilerObject != null)
            return ASAPI.Module1.Beam_getSegmentDeviation((ASAPI.Beam*) m_pFilerObject);
        }
        return 0.0;
      }
      set
      {
        unsafe
        {
          if (m_pFilerObject != null)
            ASAPI.Module1.Beam_setSegmentDeviation((ASAPI.Beam*) m_pFilerObject,
                                           value);
        }
      }
    }

    #endregion

    /// <summary>
    /// Provides information on how to saw a beam.
    /// </summary>
    /// <param name="flangeAngleAtStart">
    /// The angle at the start of the flange. (in rad)
    /// </param>
    /// <param name="webAngleAtStart">
    /// The angle at the start of the web. (in rad)
    /// </param>
    /// <param name="flangeAngleAtEnd">
    /// The angle at the end of the flange. (in rad)
    /// </param>
    /// <param name="webAngleAtEnd">
    /// The angle at the end of the web. (in rad)
    /// </param>
    /// <param name="sawLength">
    /// The length of the beam that will be sawn.
    /// </param>
    /// <returns>
    /// 0 : ok
    /// -1 : general error
    /// </returns>
    public int GetSawInformation(out double sawLength, out double flangeAngleAtStart, out double webAngleAtStart,
                                 out double flangeAngleAtEnd, out double webAngleAtEnd)
    {
      // Passes 0 for both the RUR/OR flag and the final argument of the full overload.
      return GetSawInformation(out sawLength, out flangeAngleAtStart, out webAngleAtStart,
                               out flangeAngleAtEnd, out webAngleAtEnd, 0, 0);
    }

    /// <summary>
    /// Provides information on how to saw a beam.
    /// </summary>
    /// <param name="flangeAngleAtStart">
    /// The angle at the start of the flange. (in rad)
    /// </param>
    /// <param name="webAngleAtStart">
    /// The angle at the start of the web. (in rad)
    /// </param>
    /// <param name="flangeAngleAtEnd">
    /// The angle at the end of the flange. (in rad)
    /// </param>
    /// <param name="webAngleAtEnd">
    /// The angle at the end of the web. (in rad)
    /// </param>
    /// <param name="sawLength">
    /// The length of the beam that will be sawn.
    /// </param>
    /// <param name="bIsRUROProfile">
    /// Flag indicating if the profile is s RUR or OR profile.
    /// </param>
    /// <returns>
    /// 0 : ok
    /// -1 : general error
    /// </returns>
    public int GetSawInformation(out double sawLength, out double flangeAngleAtStart, out double webAngleAtStart,
                                 out double flangeAngleAtEnd, out double webAngleAtEnd, int bIsRUROProfile)
    {
      // Passes the flag on unchanged and keeps the final argument at 0.
      return GetSawInformation(out sawLength, out flangeAngleAtStart, out webAngleAtStart,
                              out flangeAngleAtEnd, out webAngleAtEnd, bIsRUROProfile, 0);
    }

    #region Enums

    /// <summary>
    /// Defines the ends of a beam.
    /// </summary>
    public enum eEnd
    {
      /// <summary>
      /// The numbering starts at kMid = 0, so kStart is 1 and not 0.
      /// </summary>
      kMid = 0,
      kStart = 1,
      kEnd = 2,
      kNoEnd = 3
    };

    /// <summary>
    /// Defines the geometry ids of a beam.
    /// </summary>
    public enum eGeomId
    {
      kStartGId = 0,
      kEndGId = 1,
      kCountGId = 2
    };

    /// <summary>
    /// Defines the possible reference axes of a beam.
    /// </summary>
    public enum eRefAxis
    {
      /// <summary>
      /// Values 0 to 8 form a 3x3 grid of upper/mid/lower against left/system/right, with kSysSys =
      /// 4 at the centre. The web variants are 100 plus their grid counterpart.
      /// </summary>
      kUpperLeft = 0,
      kUpperSys = 1,
      kUpperRight = 2,
      kMidLeft = 3,
      kSysSys = 4,
      kMidRight = 5,
      kLowerLeft = 6,
      kLowerSys = 7,
      kLowerRight = 8,
      kContourCenter = 9,
      kUpperWeb = 101,
      kSysWeb = 104,
      kLowerWeb = 107
    };

    /// <summary>
    /// Defines the sides of a beam.
    /// </summary>
    public enum eSide
    {
      kUpper = 1,
      kLower = 2
    };

    /// <summary>
    /// Defines the side on which a tag is placed.
    /// </summary>
    public enum eTag
    {
      kThisSide = 0,
      kOtherSide = 1
    };

    #endregion
  };
};
#endregion
