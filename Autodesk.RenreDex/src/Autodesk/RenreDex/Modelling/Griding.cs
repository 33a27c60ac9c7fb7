/*
 * Defines thin managed wrappers for four native model entity kinds: a grating, a slab, a plate
 * contour notch and a straight weld. Each class reports its own object type through Type and
 * IsKindOf and defers to its base class for every other type. On explicit disposal, each class
 * runs an empty CleanUp before the base disposal. The property accessors and feature methods cast
 * the inherited m_pFilerObject pointer to the matching native type and forward to a native getter
 * or setter. When that pointer is null, getters return a fixed fallback value and setters and
 * actions do nothing.
 */
using System.Runtime.ExceptionServices;
using Autodesk.RenreDex.CADAccess;

namespace Autodesk.RenreDex.Modelling
{
    /// <summary>Represents the grating in the model</summary>
    public class Grating : Plate
    {
        /// <summary>
        /// Members are cast by number to ASAPI.Grating.eGratingType in the setter and back from an
        /// int in the getter, so each value here must equal its native counterpart; kStandard (0)
        /// is also what the getter reports when there is no native object.
        /// </summary>
        public enum eGratingType
        {
            kStandard = 0,
            kVariable = 1,
            kBar = 2
        }

        /// <summary>
        /// Converted by numeric value to and from ASAPI.Grating.eConnectorType, so the numbers must
        /// stay aligned with the native enum; kNone (0) doubles as the getter's fallback when there
        /// is no native object.
        /// </summary>
        public enum eConnectorType
        {
            kNone = 0,
            kDatabaseDefined = 1,
            kCustom = 2,
            kFromList = 3
        }

        /// <summary>
        /// Identifies the wrapper as a grating regardless of what the Plate base reports.
        /// </summary>
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kGrating;
        }

        /// <summary>
        /// True for kGrating; any other type is passed up the Plate chain, so a Grating also
        /// answers true for whatever Plate and its bases accept.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kGrating)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// On explicit disposal, the finally block makes base.Dispose(true) run even if CleanUp
        /// throws; on the finalizer path (disposing false), CleanUp is skipped and only the base
        /// disposal runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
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
        /// Holds no code, so disposing a Grating does exactly what Plate's disposal does.
        /// </summary>
        private void CleanUp()
        {
        }

        /// <summary>
        /// Wraps an existing native object by handing its pointer to the Plate constructor; the
        /// members below treat that pointer as an ASAPI.Grating.
        /// </summary>
        public unsafe Grating(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        /// <summary>
        /// Adds nothing beyond Plate's parameterless constructor.
        /// </summary>
        public Grating() { }

        #region PROPERTIES

        public unsafe eGratingType GratingType
        {
            get
            {
                int retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = (int)SimpleNativeAPIs.GetGratingGratingType((ASAPI.Grating*)m_pFilerObject);
                }
                return (eGratingType)retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingGratingType((ASAPI.Grating*)m_pFilerObject, (ASAPI.Grating.eGratingType)value);
                }
            }
        }

        /// <summary>
        /// Reports false when there is no native object, which cannot be told apart from a grating
        /// that really uses no standard hatch.
        /// </summary>
        public unsafe bool IsUsingStandardHatch
        {
            get
            {
                bool retVal = false;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingGratingUseStandardHatch((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingGratingUseStandardHatch((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Shortcut with the same effect as setting IsUsingStandardHatch to true.
        /// </summary>
        public unsafe void SetUseStandardHatch()
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingGratingUseStandardHatch((ASAPI.Grating*)m_pFilerObject, true);
            }
        }

        public unsafe eConnectorType ConnectorType
        {
            get
            {
                int retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = (int)SimpleNativeAPIs.GetGratingConnectorType((ASAPI.Grating*)m_pFilerObject);
                }
                return (eConnectorType)retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingConnectorType((ASAPI.Grating*)m_pFilerObject, (ASAPI.Grating.eConnectorType)value);
                }
            }
        }

        /// <summary>
        /// The getter returns -1 when there is no native object, so a real count of zero stays
        /// distinguishable from a missing object.
        /// </summary>
        public unsafe int ConnectorQuantity
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingConnectorQuantity((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingConnectorQuantity((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        public unsafe bool IsTopOnUpperPlane
        {
            get
            {
                bool retVal = false;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingIsTopOnUpperPlane((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingIsTopOnUpperPlane((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Same effect as setting IsTopOnUpperPlane to true.
        /// </summary>
        public unsafe void SetTopOnUpperPlane()
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingIsTopOnUpperPlane((ASAPI.Grating*)m_pFilerObject, true);
            }
        }

        /// <summary>
        /// Write-only. The vector reaches native code through its Native pointer cast to
        /// AstGeomVector3d*, so a null value throws a NullReferenceException when a native grating
        /// is present.
        /// </summary>
        public unsafe Geometry.Vector3d Direction
        {
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingDirection((ASAPI.Grating*)m_pFilerObject, (AstGeomVector3d*)value.Native);
                }
            }
        }

        /// <summary>
        /// This wrapper does no conversion of dAngle; it is passed to the native call as given.
        /// </summary>
        public unsafe void RotateDirectionBy(double dAngle)
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingRotateDirectionBy((ASAPI.Grating*)m_pFilerObject, dAngle);
            }
        }

        public unsafe bool IsMatCoatDbDefined
        {
            get
            {
                bool retVal = false;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingMatCoatDBDefined((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingMatCoatDBDefined((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Same effect as setting IsMatCoatDbDefined to true.
        /// </summary>
        public unsafe void SetMatCoatDbDefined()
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingMatCoatDBDefined((ASAPI.Grating*)m_pFilerObject, true);
            }
        }

        /// <summary>
        /// Returns 0 when there is no native object, the same as a real zero extension;
        /// WidthExtensionRight follows the same rule.
        /// </summary>
        public unsafe double WidthExtensionLeft
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingWidthExtensionLeft((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingWidthExtensionLeft((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        public unsafe double WidthExtensionRight
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingWidthExtensionRight((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingWidthExtensionRight((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// This wrapper does not tie IsUsingStandardED to EDValue; each property calls its own
        /// native getter and setter.
        /// </summary>
        public unsafe bool IsUsingStandardED
        {
            get
            {
                bool retVal = false;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingUseStandardED((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingUseStandardED((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        public unsafe double EDValue
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingEDValue((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingEDValue((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Read-only; returns 0 without a native object.
        /// </summary>
        public unsafe double OEDValue
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingOEDValue((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        /// <summary>
        /// -1 is the fallback for a missing native object.
        /// </summary>
        public unsafe int ConnectorKey
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.GetGratingConnectorKey((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    SimpleNativeAPIs.SetGratingConnectorKey((ASAPI.Grating*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Forwards to the native calculated-length setter; this class has no getter for that
        /// value.
        /// </summary>
        public unsafe void SetLengthOnSpanDirection(double dNewLength)
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingLengthCalculated((ASAPI.Grating*)m_pFilerObject, dNewLength);
            }
        }

        /// <summary>
        /// Width counterpart of SetLengthOnSpanDirection, forwarding to the native calculated-width
        /// setter.
        /// </summary>
        public unsafe void SetWidthOnSpanDirection(double dNewWidth)
        {
            if (m_pFilerObject != null)
            {
                SimpleNativeAPIs.SetGratingWidthCalculated((ASAPI.Grating*)m_pFilerObject, dNewWidth);
            }
        }

        /// <summary>
        /// Computed by native code on every call rather than cached here; returns 0.0 when there is
        /// no native object.
        /// </summary>
        public unsafe double GetExactPaintArea()
        {
            double area = 0.0;
            if (m_pFilerObject != null)
            {
                area = SimpleNativeAPIs.CalculateGratingPaintArea((ASAPI.Grating*)m_pFilerObject);
            }
            return area;
        }

        /// <summary>
        /// Read-only count from native code, -1 when there is no native object; CrossBarQuantity
        /// below follows the same rule.
        /// </summary>
        public unsafe int BearingBarQuantity
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.NumberOfBearingBars((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        public unsafe int CrossBarQuantity
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.NumberOfCrossBars((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Spacing as a distance, 0 without a native object. This differs from BearingBarSpacing
        /// below, which returns an integer key and -1 in that case.
        /// </summary>
        public unsafe double BearingBarSpacingDistance
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.BearingBarSpacingDistance((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        public unsafe double CrossBarSpacingDistance
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.CrossBarSpacingDistance((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Integer spacing key rather than a distance; -1 signals a missing native object.
        /// </summary>
        public unsafe int BearingBarSpacing
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.BearingBarSpacingKey((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        public unsafe int CrossBarSpacing
        {
            get
            {
                int retVal = -1;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.CrossBarSpacingKey((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Read-only, 0 when there is no native object; the cross bar counterpart follows the same
        /// rule.
        /// </summary>
        public unsafe double ThicknessOfABearingBar
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.ThicknessOfABearingBar((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        public unsafe double ThicknessOfACrossBar
        {
            get
            {
                double retVal = 0;
                if (m_pFilerObject != null)
                {
                    retVal = SimpleNativeAPIs.ThicknessOfACrossBar((ASAPI.Grating*)m_pFilerObject);
                }
                return retVal;
            }
        }

        #endregion
    }

    /// <summary>Represents a Slab in the model</summary>
    public class Slab : PlateBase
    {
        /// <summary>
        /// Identifies the wrapper as a slab; unlike Grating, Slab derives from PlateBase, not
        /// Plate.
        /// </summary>
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kSlab;
        }

        /// <summary>
        /// True for kSlab; otherwise the answer comes from PlateBase and its bases.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kSlab)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Same disposal order as Grating: CleanUp under try, base.Dispose(true) in finally, and
        /// only the base disposal on the finalizer path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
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
        /// Empty, so Slab disposal is entirely PlateBase's.
        /// </summary>
        private void CleanUp()
        {
        }

        /// <summary>
        /// Hands the native pointer to PlateBase; Slab adds no members that read it.
        /// </summary>
        public unsafe Slab(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public Slab() { }
    }

    /// <summary>
    /// Wraps a native plate contour notch. Every member except SetUseGap casts m_pFilerObject to
    /// ASAPI.PlateContourNotch and calls the NativeApi.Entity.PlateContourNotch functions.
    /// </summary>
    public class PlateContourNotch : PlateFeatVertex
    {
        /// <summary>
        /// Reports kPlateContourNotch.
        /// </summary>
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kPlateContourNotch;
        }

        /// <summary>
        /// True for kPlateContourNotch, otherwise passed on to PlateFeatVertex.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kPlateContourNotch)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Same explicit and finalizer disposal paths as the other classes in this file.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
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
        /// Empty, so nothing notch-specific is released.
        /// </summary>
        private void CleanUp()
        {
        }

        /// <summary>
        /// Hands the native pointer to PlateFeatVertex.
        /// </summary>
        public unsafe PlateContourNotch(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public PlateContourNotch() { }

        #region PROPERTIES

        /// <summary>Gets/sets Gap of the plate notch</summary>
        public unsafe double Gap
        {
            // Like the other double getters in this class, returns 0.0 when there is no native
            // object, so a zero gap and a missing object look alike.
            get
            {
                double gap = 0.0;
                if (m_pFilerObject != null)
                {
                    gap = NativeApi.Entity.PlateContourNotch.GetGap((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return gap;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetGap((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>Gets/sets Width of the plate notch</summary>
        public unsafe double Width
        {
            get
            {
                double pWidth = 0.0;
                if (m_pFilerObject != null)
                {
                    pWidth = NativeApi.Entity.PlateContourNotch.GetWidth((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return pWidth;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetWidth((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>Gets/sets Length of the plate notch</summary>
        public unsafe double Length
        {
            get
            {
                double pLength = 0.0;
                if (m_pFilerObject != null)
                {
                    pLength = NativeApi.Entity.PlateContourNotch.GetLength((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return pLength;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetLength((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>Gets/sets Length Increment of the plate notch</summary>
        public unsafe double LengthIncrement
        {
            get
            {
                double pLengthIncr = 0.0;
                if (m_pFilerObject != null)
                {
                    pLengthIncr = NativeApi.Entity.PlateContourNotch.GetLengthIncr((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return pLengthIncr;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetLengthIncr((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>Gets/sets Radius of the plate notch</summary>
        public unsafe double Radius
        {
            get
            {
                double radius = 0.0;
                if (m_pFilerObject != null)
                {
                    radius = NativeApi.Entity.PlateContourNotch.GetRadius((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return radius;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetRadius((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>Gets/sets Radius Increment of the plate notch</summary>
        public unsafe double RadIncrement
        {
            get
            {
                double radiusIncr = 0.0;
                if (m_pFilerObject != null)
                {
                    radiusIncr = NativeApi.Entity.PlateContourNotch.GetRadiusIncr((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return radiusIncr;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetRadiusIncr((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        /// <summary>
        /// Write-only. The managed value is cast by number to ASAPI.FilerObject.eContourTypes, so
        /// both enums must share their numeric values.
        /// </summary>
        public unsafe FilerObject.eContourTypes ContourType
        {
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetContourType((ASAPI.PlateContourNotch*)m_pFilerObject, (ASAPI.FilerObject.eContourTypes)value);
                }
            }
        }

        /// <summary>
        /// Returns false when there is no native object.
        /// </summary>
        public unsafe bool IsStraightCut
        {
            get
            {
                bool strightcut = false;
                if (m_pFilerObject != null)
                {
                    strightcut = NativeApi.Entity.PlateContourNotch.GetIsStraightCut((ASAPI.PlateContourNotch*)m_pFilerObject);
                }
                return strightcut;
            }
            set
            {
                if (m_pFilerObject != null)
                {
                    NativeApi.Entity.PlateContourNotch.SetIsStraightCut((ASAPI.PlateContourNotch*)m_pFilerObject, value);
                }
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Despite the Add name, this passes val to the native SetUpperClip; DelUpperClip is its
        /// removal counterpart.
        /// </summary>
        public unsafe void AddUpperClip(double val)
        {
            if (m_pFilerObject != null)
            {
                NativeApi.Entity.PlateContourNotch.SetUpperClip((ASAPI.PlateContourNotch*)m_pFilerObject, val);
            }
        }

        public unsafe void DelUpperClip()
        {
            if (m_pFilerObject != null)
            {
                NativeApi.Entity.PlateContourNotch.DelUpperClip((ASAPI.PlateContourNotch*)m_pFilerObject);
            }
        }

        /// <summary>
        /// Lower-clip counterpart of AddUpperClip, forwarding val to the native SetLowerClip.
        /// </summary>
        public unsafe void AddLowerClip(double val)
        {
            if (m_pFilerObject != null)
            {
                NativeApi.Entity.PlateContourNotch.SetLowerClip((ASAPI.PlateContourNotch*)m_pFilerObject, val);
            }
        }

        public unsafe void DelLowerClip()
        {
            if (m_pFilerObject != null)
            {
                NativeApi.Entity.PlateContourNotch.DelLowerClip((ASAPI.PlateContourNotch*)m_pFilerObject);
            }
        }

        /// <summary>
        /// Returns the native count as a short, or 0 when there is no native object.
        /// </summary>
        public unsafe short GetNumberOfEcs()
        {
            short numberOfEcs = 0;
            if (m_pFilerObject != null)
            {
                numberOfEcs = NativeApi.Entity.PlateContourNotch.GetNumberOfEcs((ASAPI.PlateContourNotch*)m_pFilerObject);
            }
            return numberOfEcs;
        }

        /// <summary>
        /// Unlike the other members, this reinterprets m_pFilerObject as an ASAPI.FeatureObject and
        /// calls the shared NativeApi.Entity.FeatureObject setter, so the gap flag goes through the
        /// feature-object API rather than a notch-specific one.
        /// </summary>
        public unsafe void SetUseGap(bool bUseGap)
        {
            if (m_pFilerObject != null)
            {
                NativeApi.Entity.FeatureObject.SetUseGap((ASAPI.FeatureObject*)m_pFilerObject, bUseGap);
            }
        }

        #endregion
    }

    /// <summary>
    /// Straight weld wrapper derived from WeldPattern that adds only its own type identity and the
    /// common disposal pattern.
    /// </summary>
    public class WeldStraight : WeldPattern
    {
        /// <summary>
        /// Reports kWeldStraight.
        /// </summary>
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kWeldStraight;
        }

        /// <summary>
        /// True for kWeldStraight; otherwise the answer comes from WeldPattern.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kWeldStraight)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Runs CleanUp then base.Dispose(true) on explicit disposal, and only the base disposal on
        /// the finalizer path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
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
        /// Empty, so WeldStraight disposal is entirely WeldPattern's.
        /// </summary>
        private void CleanUp()
        {
        }

        /// <summary>
        /// Hands the native pointer to WeldPattern.
        /// </summary>
        public unsafe WeldStraight(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public WeldStraight() { }
    }
}
