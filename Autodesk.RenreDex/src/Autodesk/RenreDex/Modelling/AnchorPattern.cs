/*
 * Exposes a native anchor pattern through AnchorPattern, a ScrewBoltPattern subtype, adding grid
 * counts, spacings, sizes, orientation, bounded side and anchor-type members. Every member casts
 * the inherited m_pFilerObject pointer to ASAPI.AnchorPattern* and calls the matching native
 * getter or setter only when that pointer is non-null; otherwise getters return a fixed default
 * and setters do nothing, with no exception. The three nested enums are converted to and from
 * their native counterparts by integer value, so their numbering must stay in step with the native
 * enums. Type and IsKindOf add kAnchorPattern to the kind-code chain inherited from
 * ScrewBoltPattern.
 */
using System;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink;
using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
    public class AnchorPattern: ScrewBoltPattern
    {

        /// <summary>
        /// BoundedSide converts these by integer value, so renumbering a member changes which
        /// native value it selects; 0 is also what a detached wrapper reports.
        /// </summary>
        public enum eBoundedSide
        {
            kUndefinedBounding = 0,
            kAll = 1,
            kLowerLeft = 2
        }

        /// <summary>
        /// Sent to and read from ASAPI.AnchorPattern.eOrientationType by integer value in
        /// OrientationType; kNormalOrientation (0) is the detached default.
        /// </summary>
        public enum eOrientationType
        {
            kNormalOrientation	= 0,
            kDiagonalInside		= 1,
            kDiagonalOutside	= 2,
            kAllOutside			= 3,
            kAllInside			= 4,
            kInsideRotated		= 5,
            kOutsideRotated		= 6
        };

        /// <summary>
        /// Only read here, through AnchorType; there is no setter, and kNormal (0) is returned with
        /// no native object.
        /// </summary>
        public enum eAnchorType 
        {
            kNormal         = 0,
            kHeaded         = 1,
            kThreaded       = 2,
            kHooked         = 3,
            kJ              = 4,
        };

            public override FilerObject.eObjectType Type()
                {
                    return FilerObject.eObjectType.kAnchorPattern;
                }
        /// <summary>
        /// Matches kAnchorPattern here; any other code, e.g. kScrewBoltPattern, is answered by
        /// ScrewBoltPattern.IsKindOf, which returns true for that one.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
                {
                    if (objType == FilerObject.eObjectType.kAnchorPattern)
                        return true;
                    return base.IsKindOf(objType);
                }
        /// <summary>
        /// Both constructors are public, unlike the protected ones of ScrewBoltPattern, so anchor
        /// patterns can be created directly.
        /// </summary>
        unsafe public AnchorPattern(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public AnchorPattern() { }
        //------------------------------------------------------------------
        unsafe public int NumberOnX {
            get {
                // Starts at -1, the value returned when m_pFilerObject is null, unlike the 0.0
                // default of the double properties below.
                int res = -1;
                // The cast only reinterprets the pointer; pBP is dereferenced only after the null
                // check passes.
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetNumberOnX();
                return res;
            }
            // With no native object the assigned count is dropped silently; the value is not
            // range-checked here.
            set {
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    pBP->SetNumberOnX(value);
            }
        }
        //------------------------------------------------------------------
        unsafe public int NumberOnY {
            get {
                // Same -1 default as NumberOnX when no native object is attached.
                int res = -1;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetNumberOnY();
                return res;
            }
            set  {
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    pBP->SetNumberOnY(value);
            }
        }
        //------------------------------------------------------------------
        unsafe public double Length {
            // No setter; 0.0 is returned when m_pFilerObject is null.
            get {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetLength();
                return res;
            }
        }
        //------------------------------------------------------------------
        unsafe public void SetArrangerLength(double dVal, int nDirection) {
            // Passes both dVal and nDirection to the native two-argument SetArrangerLength;
            // nothing happens without a native object.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetArrangerLength(dVal, nDirection);
        }
        unsafe public void SetArrangerLength(double dVal) {
            // Calls the native one-argument overload; unlike the form above, no direction is
            // passed.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetArrangerLength(dVal);
        }
        //------------------------------------------------------------------
            unsafe public double Height {
            // No setter, like Length; 0.0 without a native object.
            get {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetHeight();
                return res;
            }
        }
        //------------------------------------------------------------------
            unsafe public void SetArrangerHeight(double dVal, int nDirection) {
            // Mirrors SetArrangerLength: dVal and nDirection go unchanged to the native
            // two-argument SetArrangerHeight.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetArrangerHeight(dVal, nDirection);
            }
            unsafe public void SetArrangerHeight(double dVal) {
            // One-argument form; the native call receives no direction.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetArrangerHeight(dVal);
            }
        //------------------------------------------------------------------
            unsafe public double Dx {
                // Reads through native GetDx and writes through SetDx; a detached wrapper reads
                // 0.0 and ignores writes.
                get
                {
                    double res = 0.0;
                    ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        res =pBP->GetDx();
                    return res;
                }
                set {
                    ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                        pBP->SetDx(value);
                }
            }
        //------------------------------------------------------------------
        unsafe public double Dy {
            // Same shape as Dx, using GetDy and SetDy.
            get
            {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res =pBP->GetDy();
                return res;
            }
            set
            {
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    pBP->SetDy(value);
            }
        }
        //------------------------------------------------------------------
        unsafe public void SetNumberOfScrews(int nVal)
        {
            // Write-only here: nVal reaches the native SetNumberOfScrews unchecked, so zero or
            // negative counts are passed through as given.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pBP->SetNumberOfScrews(nVal);
        }
        //------------------------------------------------------------------
        unsafe public double Radius {
            // 0.0 when detached; the setter forwards the radius unchanged.
            get {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null) 
                    res = pBP->GetRadius();
                return res;
            }
            set {
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null) 
                    pBP->SetRadius(value);
            }
        }
        //------------------------------------------------------------------
        unsafe public void SetAnchorLength(double dLength) {
            // Write-only; no property in this class reads the anchor length back under this name.
            ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
            if (m_pFilerObject != null) 
                pBP->SetAnchorLength(dLength);
        }
        //------------------------------------------------------------------
        unsafe public double ThreadLength {
            // Read-only, from native GetThreadLength; 0.0 when detached.
            get {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null) 
                    res = pBP->GetThreadLength();
                return res;
            } 
        }
        //------------------------------------------------------------------
        unsafe public double AnchorUnfoldedLength {
            // Read-only, from native GetAnchorUnfoldedLength; 0.0 when detached.
            get  {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null) 
                    res = pBP->GetAnchorUnfoldedLength();
                return res;
            }
        }
        //------------------------------------------------------------------
        unsafe public eOrientationType OrientationType 
        { 
            // The native enum is cast to int and then to eOrientationType; C# enum casts do not
            // validate, so a native value outside 0 to 6 would come back as an unnamed value.
            get
            {
                int res = 0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    res = (int)pBP->GetOrientationType();
                return (eOrientationType)res;
            }
            set
            {
                // Cast through int to the native enum, e.g. kAllInside (4) is sent as native value
                // 4.
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)
                    pBP->SetOrientationType((ASAPI.AnchorPattern.eOrientationType)((int)value));
            }
        }
        //------------------------------------------------------------------
            unsafe public double Wx {
                // Same pattern as Dx, through GetWx and SetWx.
                get
                {
                    double res = 0.0;
                    ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)    
                       res =  pBP->GetWx();
                    return res;
                }
                set {
                    ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                    if (m_pFilerObject != null)   
                        pBP->SetWx(value);
                }
            }
        //------------------------------------------------------------------
        unsafe public double Wy {
            // Same pattern as Dy, through GetWy and SetWy.
            get
            {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetWy();
                return res;
            }
            set
            {
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    pBP->SetWy(value);
            }
        }
        //------------------------------------------------------------------
        unsafe public eBoundedSide BoundedSide 
        {
            get
            {
                // Stays 0 with no native object, so the getter then returns kUndefinedBounding.
                int res = 0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = (int)pBP->GetBoundedSide();
                return (eBoundedSide)res;
            }
            set
            {
                // E.g. kLowerLeft (2) reaches the native SetBoundedSide as value 2; no validation
                // is done on this side.
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    pBP->SetBoundedSide((ASAPI.AnchorPattern.eBoundedSide)((int)value));
            }
        }
        //------------------------------------------------------------------
        unsafe public eAnchorType AnchorType
        {
            get
            {
                // 0 maps to kNormal when detached; native values are cast by number as in
                // OrientationType.
                int res = 0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = (int)pBP->GetAnchorType();
                return (eAnchorType)res;
            }
        }
        //------------------------------------------------------------------
        unsafe public double MaxTopDiameter
        {
            // Not declared override: this hides ScrewBoltPattern.MaxTopDiameter, so the static
            // type of the reference decides which getter runs; this one calls through
            // ASAPI.AnchorPattern*.
            get
            {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetMaxTopDiameter();
                return res;
            }
        }
        //------------------------------------------------------------------
        unsafe public double MaxBottomDiameter
        {
            // Hides the base MaxBottomDiameter in the same way, reading native
            // GetMaxBottomDiameter through the anchor pattern pointer.
            get
            {
                double res = 0.0;
                ASAPI.AnchorPattern* pBP	= (ASAPI.AnchorPattern*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = pBP->GetMaxBottomDiameter();
                return res;
            }
        }
            //------------------------------------------------------------------
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finalizer path passes false straight to the base and returns.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
            }
            finally
            {
                base.Dispose(true);
            }
        }

        private void DisposeManaged()
        {
        }
        
        //------------------------------------------------------------------
    }
}
