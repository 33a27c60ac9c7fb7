/*
 * Wraps a native weld as an atomic element: weld type, closed flag, thickness, length, assembly
 * location, seam spacing, and per-seam thickness, face shape and execution. Every member reads the
 * inherited m_pFilerObject and, when it is set, casts it to the native weld pattern type and
 * forwards the call. When it is null, getters return a default (0, 0.0, false, or kCounterWeld for
 * WeldType) and setters do nothing. Seam positions and all other enum arguments cross to the
 * native side by numeric value. The constructors are protected, so the class is used through
 * subclasses such as WeldLevel.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using Autodesk.RenreDex.ConstructionTypes;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class WeldPattern : AtomicElement
    {
        protected WeldPattern()
        {
        }

        /// <summary>
        /// The pointer must refer to a weld pattern, because every member casts to that type.
        /// </summary>
        protected unsafe WeldPattern(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
        {
        }

        private void DisposeManaged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
        /// Thickness of one seam, e.g. kLower is passed as 1. Returns 0.0 when detached.
        /// </summary>
        public unsafe double GetSeamThickness(eSeamPosition seamPos)
        {
            ASAPI.FilerObject* pObject;
            double result = 0.0;
            pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                result = NativeMethods.WeldPattern_getThickness((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos);
            }
            return result;
        }

        /// <summary>
        /// Uses the same native setter name as the Thickness property; the extra seam argument
        /// selects this overload.
        /// </summary>
        public unsafe void SetSeamThickness(eSeamPosition seamPos, double dThick)
        {
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                NativeMethods.WeldPattern_setThickness((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos, dThick);
            }
        }

        /// <summary>
        /// A detached wrapper yields 0, which is kUndefined.
        /// </summary>
        public unsafe eWeldSurface GetFaceShape(eSeamPosition seamPos)
        {
            int result = 0;
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                result = (int) NativeMethods.WeldPattern_getFaceShape((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos);
            }
            return (eWeldSurface) result;
        }

        public unsafe void SetFaceShape(eSeamPosition seamPos, eWeldSurface weldSurface)
        {
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                NativeMethods.WeldPattern_setFaceShape((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos, (ASAPI.WeldPattern.eWeldSurface) weldSurface);
            }
        }

        /// <summary>
        /// The detached default 0 also maps to kUndefined in eExecType.
        /// </summary>
        public unsafe eExecType GetSeamExecuting(eSeamPosition seamPos)
        {
            int result = 0;
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                result = (int) NativeMethods.WeldPattern_getExecuting((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos);
            }
            return (eExecType) result;
        }

        public unsafe void SetSeamExecuting(eSeamPosition seamPos, eExecType execType)
        {
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                NativeMethods.WeldPattern_setExecuting((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eSeamPosition) seamPos, (ASAPI.WeldPattern.eExecType) execType);
            }
        }

        /// <summary>
        /// Raw int from native code; 0 when detached.
        /// </summary>
        public unsafe int IsCombiWelding()
        {
            int result = 0;
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                result = NativeMethods.WeldPattern_IsCombiWelding((ASAPI.WeldPattern*) pObject);
            }
            return result;
        }

        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() => 
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kWeldPattern;

        /// <summary>
        /// kWeldPattern is matched here; other kinds go up to AtomicElement.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kWeldPattern)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        public unsafe eWeldType WeldType
        {
            get
            {
                // The default 20 is kCounterWeld, returned when no native object is attached.
                int result = 20;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = (int) NativeMethods.WeldPattern_getWeldType((ASAPI.WeldPattern*) pObject);
                }
                return (eWeldType) result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setWeldType((ASAPI.WeldPattern*) pObject, (ASAPI.WeldPattern.eWeldType) value);
                }
            }
        }

        /// <summary>
        /// Reads false when detached. Writes go to the native setAsClosed call.
        /// </summary>
        public unsafe bool IsClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = false;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_IsClosed((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setAsClosed((ASAPI.WeldPattern*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Overall thickness, using the overloads of the native thickness functions that take no
        /// seam position.
        /// </summary>
        public unsafe double Thickness
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_getThickness((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setThickness((ASAPI.WeldPattern*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Read-only length from native code; 0.0 when detached.
        /// </summary>
        public unsafe double Length
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_getLength((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
        }

        /// <summary>
        /// Assembly location as a raw int; 0 when detached.
        /// </summary>
        public unsafe int AssemblyLocation
        {
            get
            {
                int result = 0;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_getAssemblyLocation((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setAssemblyLocation((ASAPI.WeldPattern*) pObject, value);
                }
            }
        }

        /// <summary>
        /// SeamDistance and SingleSeamLength read 0.0 when detached and ignore writes.
        /// </summary>
        public unsafe double SeamDistance
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_getSeamDistance((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setSeamDistance((ASAPI.WeldPattern*) pObject, value);
                }
            }
        }

        public unsafe double SingleSeamLength
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.WeldPattern_getSingleSeamLength((ASAPI.WeldPattern*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.WeldPattern_setSingleSeamLength((ASAPI.WeldPattern*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Execution kinds used by GetSeamExecuting and SetSeamExecuting, converted to the native
        /// enum by number.
        /// </summary>
        public enum eExecType
        {
            kAddendumUsed = 4,
            kPadUsed = 5,
            kRootElaborated = 1,
            kSeamSmoothed = 2,
            kSeamTransitionsWrought = 3,
            kUndefined = 0
        }

        /// <summary>
        /// Selects which seam the per-seam methods address; kUpper is 0 and kLower is 1.
        /// </summary>
        public enum eSeamPosition
        {
            kLower = 1,
            kUpper = 0
        }

        /// <summary>
        /// Face shapes for GetFaceShape and SetFaceShape. kUndefined (0) is also the detached
        /// result.
        /// </summary>
        public enum eWeldSurface
        {
            kConcav = 3,
            kConvex = 2,
            kFlat = 1,
            kUndefined = 0
        }

        /// <summary>
        /// Values 1 to 20 and 0x3e9 (1001) to 0x3f3 (1011) are used. All of them cross to the
        /// native enum by number, and 20 (kCounterWeld) is the detached default of WeldType.
        /// </summary>
        public enum eWeldType
        {
            kSquareEdgeWeld = 13,
            kHalfSquareEdgeWeld = 14,
            kSpotWeld = 11,
            kFrontFlushWeld = 15,
            kLineWeld = 12,
            kDIWeld = 0x3ea,
            kProfileWeld = 0x10,
            kSeamWeld = 0x12,
            kCounterWeld = 20,
            kResufaceWeld = 0x13,
            kSlantWeld = 0x11,
            kIWeld = 2,
            kVWeld = 3,
            kHVWeld = 4,
            kYWeld = 5,
            kHYWeld = 6,
            kUWeld = 7,
            kHUWeld = 8,
            kTWeld = 9,
            kPerforationWeld = 10,
            kFlangeButtWeldingJointWithCounterWeld = 0x3e9,
            kFlangeButtWelding = 1,
            kVWeldWithCounterWeld = 0x3eb,
            kXWeld = 0x3ec,
            kKWeld = 0x3ed,
            kDYWeld = 0x3ee,
            kKWebWeld = 0x3ef,
            kDUWeld = 0x3f0,
            kDHUWeld = 0x3f1,
            kVUWeld = 0x3f2,
            kDoubleFilletWeld = 0x3f3
        }
    }
}
