/*
 * Wraps a native screw or bolt pattern for classes derived from BoltPattern. Each property casts
 * the inherited m_pFilerObject to ASAPI.ScrewBoltPattern* and forwards to a native getter or
 * setter only when that pointer is non-null; otherwise it returns 0, 0.0 or false and ignores
 * writes. Lengths, diameter, gap flag, binding values, hole tolerance and assembly location can be
 * set, while head, tool, nut, summed-height and maximum-diameter values are read-only.
 * Constructors are protected, so instances come only through subclasses such as AnchorPattern,
 * which adds anchor members and hides the two maximum-diameter properties.
 */
using System;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink;

namespace Autodesk.RenreDex.Modelling
{
    public class ScrewBoltPattern : BoltPattern
    {
            /// <summary>
            /// Only read, through ScrewBoltType, by integer cast from the native value; a detached
            /// wrapper reports tFinitRect (0).
            /// </summary>
            public enum eScrewBoltType 
           {
               tFinitRect = 0,
               tInfinitRect = 1,
               tInfinitMid = 2,
               tCircle = 3,
               tAnchor = 4,
           }

            /// <summary>
            /// Reports kScrewBoltPattern; AnchorPattern overrides this with its own code.
            /// </summary>
            public override FilerObject.eObjectType Type()
            {
                return FilerObject.eObjectType.kScrewBoltPattern;
            }
            /// <summary>
            /// Returns true for kScrewBoltPattern and otherwise asks BoltPattern, so
            /// AnchorPattern.IsKindOf(kScrewBoltPattern) misses its own test, reaches this one and
            /// returns true.
            /// </summary>
            public override bool IsKindOf(FilerObject.eObjectType objType)
            {
                if (objType == FilerObject.eObjectType.kScrewBoltPattern)
                    return true;
                return base.IsKindOf(objType);
            }
            //------------------------------------------------------------------
            unsafe protected ScrewBoltPattern(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
            /// <summary>
            /// Both constructors are protected, so code outside the hierarchy cannot create a bare
            /// ScrewBoltPattern.
            /// </summary>
            protected ScrewBoltPattern() { }
            //------------------------------------------------------------------
            unsafe public double ScrewLength 
            {
                get
                {
                    // 0.0 is returned when no native object is attached.
                    double res = 0.0;
                    // The cast only reinterprets the pointer; pBP is dereferenced only after the
                    // null check.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        res = pBP->GetScrewLength();
                    return res;
                }
                set 
                { 
                    // Writes are dropped silently when detached, and the value is not
                    // range-checked on this side.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        pBP->SetScrewLength(value);
                }
            }
            //------------------------------------------------------------------
            unsafe public double ScrewDiameter 
            {
                // Same forwarding as ScrewLength through GetScrewDiameter and SetScrewDiameter.
                get 
                {
                    double res = 0.0;
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        res = pBP->GetScrewDiameter();
                    return res;
                }
                set
                {
                    // Dropped silently when detached; no check keeps the diameter positive here.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        pBP->SetScrewDiameter(value);
                }
            }
            //------------------------------------------------------------------
            unsafe public bool IgnoreMaxGap 
            {
                get
                {
                    // Defaults to false when detached, which a caller cannot tell apart from a
                    // native false.
                    bool res = false;
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        res = pBP->GetIgnoreMaxGap();
                    return res;
                }
                set
                {
                    // The bool reaches the native SetIgnoreMaxGap as given.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        pBP->SetIgnoreMaxGap(value);
                }
            }
        //------------------------------------------------------------------
            unsafe public double BindingLength 
            {
                // Same shape as ScrewLength, through GetBindingLength and SetBindingLength.
                get
                {
                    double res = 0.0;
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)
                        res = pBP->GetBindingLength();
                    return res;
                }
                set
                {
                    // Dropped when detached; no range check here.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        pBP->SetBindingLength(value);
                }
            }
        //------------------------------------------------------------------

            unsafe public double BindingLengthAddition 
            {
                // Maps to the native GetBindingLengthAd and SetBindingLengthAd pair; 0.0 when
                // detached.
                get
                {
                    double res = 0.0;
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        res = pBP->GetBindingLengthAd();
                    return res;
                }
                set
                {
                    // Written through the native SetBindingLengthAd; ignored when detached.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        pBP->SetBindingLengthAd(value);
                }
            }
        //------------------------------------------------------------------
            unsafe public double HoleTolerance 
            {
                // 0.0 when detached, like the other double properties.
                get
                {
                    double res = 0.0;
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        res = pBP->GetHoleTolerance();
                    return res;
                }
                set
                {
                    // Always passes false as the second native argument, so setHoleTolerance is
                    // the only member here that can send true.
                    ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        pBP->SetHoleTolerance(value, false);
                }
            }
            //------------------------------------------------------------------
            unsafe public void setHoleTolerance(double dTol, bool bForwardToAllHoldes)
            {
                // Same native call as the HoleTolerance setter but with the caller's
                // bForwardToAllHoldes flag; e.g. setHoleTolerance(2.0, false) has the same effect
                // as HoleTolerance = 2.0.
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    pBP->SetHoleTolerance(dTol, bForwardToAllHoldes);
            }
        //------------------------------------------------------------------
        unsafe public int AssemblyLocation{
          get
          {
            // A plain int on both sides, passed through without mapping; 0 when detached.
            int res = 0;
            ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                res = pBP->GetAssemblyLocation();
            return res;
          }
          set
          {
            // Any int, including negatives, is forwarded unchanged.
            ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetAssemblyLocation(value);
          }
        }
        //------------------------------------------------------------------
        unsafe public eScrewBoltType ScrewBoltType
        { get
          {
            // Stays 0 when detached, which casts to tFinitRect; since C# enum casts do not
            // validate, a native value outside 0 to 4 would come back as an unnamed value.
            int res = 0;
            ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                res = (int)pBP->GetScrewBoltType();
            return (eScrewBoltType)res;
          }
        }

        unsafe public double BoltHeadHeight
        {
            // Read-only through native GetHeadHeight; the managed name adds a Bolt prefix the
            // native call lacks.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetHeadHeight();
                return res;
            }
        }
        unsafe public double BoltHeadDiameter
        {
            // Read-only through native GetHeadDiameter; 0.0 when detached.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetHeadDiameter();
                return res;
            }
        }
        unsafe public int BoltHeadNumEdges
        {
            // An int count from native GetHeadNumEdges; 0 when detached, which a caller cannot
            // tell apart from a native 0.
            get
            {
                int res = 0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetHeadNumEdges();
                return res;
            }
        }
        unsafe public double BottomToolHeight
        {
            // The four tool properties share one shape: read-only, one native getter each, 0.0
            // when detached.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetBottomToolHeight();
                return res;
            }
        }
        unsafe public double BottomToolDiameter
        {
            get
            {
                // 0.0 when detached; otherwise whatever native GetBottomToolDiameter reports.
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetBottomToolDiameter();
                return res;
            }
        }
        unsafe public double TopToolHeight
        {
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetTopToolHeight();
                return res;
            }
        }
        unsafe public double TopToolDiameter
        {
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetTopToolDiameter();
                return res;
            }
        }
        unsafe public double SumTopHeight
        {
            // The four Sum properties are read straight from native getters; no summing happens on
            // the managed side.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetSumTopHeight();
                return res;
            }
        }
        unsafe public double SumToSetHeight
        {
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetSumToSetHeight();
                return res;
            }
        }
        unsafe public double SumBottomSetHeight
        {
            get
            {
                // 0.0 when detached, like every Sum property.
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetSumBottomSetHeight();
                return res;
            }
        }
        unsafe public double SumBottomHeight
        {
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetSumBottomHeight();
                return res;
            }
        }
        unsafe public double MaxTopDiameter
        {
            // AnchorPattern declares its own MaxTopDiameter that hides this one; a
            // ScrewBoltPattern-typed reference to an anchor pattern still runs this getter through
            // ASAPI.ScrewBoltPattern*.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetMaxTopDiameter();
                return res;
            }
        }
        unsafe public double MaxBottomDiameter
        {
            // Hidden in AnchorPattern the same way as MaxTopDiameter.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetMaxBottomDiameter();
                return res;
            }
        }
        //------------------------------------------------------------------
        unsafe public double NutHeight
        {
            // Read-only through native GetNutHeight; 0.0 when detached.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetNutHeight();
                return res;
            }
        }
        //------------------------------------------------------------------
        unsafe public double NutDiameter
        {
            // Read-only through native GetNutDiameter; 0.0 when detached.
            get
            {
                double res = 0.0;
                ASAPI.ScrewBoltPattern* pBP = (ASAPI.ScrewBoltPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = pBP->GetNutDiameter();
                return res;
            }
        }
        //------------------------------------------------------------------
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // With disposing false the finalizer path goes straight to base.Dispose(false) and
            // returns, skipping managed cleanup.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            // base.Dispose(true) is in finally, so it runs whatever happens in the try.
            try
            {
                DisposeManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }

        /// <summary>
        /// Has an empty body; Dispose(true) calls it before the base cleanup.
        /// </summary>
        private void DisposeManaged()
        {
        }
    }
}
