/*
 * Wraps a native plate weld preparation with visibility, start and end offsets, X and Y distances,
 * plate side, and left and right equalisation flags. Each accessor reads the inherited
 * m_pFilerObject, casts it to the native weld preparation type and forwards the call. When the
 * pointer is null, getters return 0.0, 0 or false, and setters and the equalisation methods do
 * nothing. The equalisation flags can be read through properties but are changed only through the
 * SetUseEqualisationOn methods. Type and IsKindOf report kPlateFeatWeldPreparation and fall back
 * to PlateFeatEdge for other kinds.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using Autodesk.RenreDex.Geometry;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class PlateFeatWeldPreparation : PlateFeatEdge
    {
        /// <summary>
        /// Protected, so instances come from derived classes such as PlateFeatWeldFillet.
        /// </summary>
        protected PlateFeatWeldPreparation()
        {
        }

        /// <summary>
        /// Marked protected internal, so code inside this assembly can also wrap a native object
        /// directly.
        /// </summary>
        protected internal unsafe PlateFeatWeldPreparation(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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
        /// Forwards to the two-argument overload with 1.0 as the second argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetPolygon(out Polyline3d polygon) => 
            this.GetPolygon(out polygon, 1.0);

        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() => 
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kPlateFeatWeldPreparation;

        /// <summary>
        /// Returns true for kPlateFeatWeldPreparation; PlateFeatEdge decides every other kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kPlateFeatWeldPreparation)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// bAddEqualisation is forwarded unchanged together with bVal. Nothing happens when no
        /// native object is attached.
        /// </summary>
        public unsafe void SetUseEqualisationOnLeft([MarshalAs(UnmanagedType.U1)] bool bVal, [MarshalAs(UnmanagedType.U1)] bool bAddEqualisation)
        {
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                NativeMethods.PlateFeatWeldPreparation_SetUseEqualisationOnLeft((ASAPI.PlateFeatWeldPreparation*) pObject, bVal, bAddEqualisation);
            }
        }

        /// <summary>
        /// Shorthand that always passes true for bAddEqualisation.
        /// </summary>
        public void SetUseEqualisationOnLeft([MarshalAs(UnmanagedType.U1)] bool bVal)
        {
            this.SetUseEqualisationOnLeft(bVal, true);
        }

        public unsafe void SetUseEqualisationOnRight([MarshalAs(UnmanagedType.U1)] bool bVal, [MarshalAs(UnmanagedType.U1)] bool bAddEqualisation)
        {
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                NativeMethods.PlateFeatWeldPreparation_SetUseEqualisationOnRight((ASAPI.PlateFeatWeldPreparation*) pObject, bVal, bAddEqualisation);
            }
        }

        /// <summary>
        /// Like the left-side shorthand, this passes true for bAddEqualisation.
        /// </summary>
        public void SetUseEqualisationOnRight([MarshalAs(UnmanagedType.U1)] bool bVal)
        {
            this.SetUseEqualisationOnRight(bVal, true);
        }

        /// <summary>
        /// Reads false when detached; a write is dropped.
        /// </summary>
        public unsafe bool IsVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = false;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_isVisible((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldPreparation_setVisible((ASAPI.PlateFeatWeldPreparation*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Start and end offsets, and the X and Y distances below, read 0.0 when detached and
        /// ignore writes.
        /// </summary>
        public unsafe double StartOffset
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getStartOffset((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldPreparation_setStartOffset((ASAPI.PlateFeatWeldPreparation*) pObject, value);
                }
            }
        }

        public unsafe double EndOffset
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getEndOffset((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldPreparation_setEndOffset((ASAPI.PlateFeatWeldPreparation*) pObject, value);
                }
            }
        }

        public unsafe double DistanceOnX
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getDistanceOnX((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldPreparation_setDistanceOnX((ASAPI.PlateFeatWeldPreparation*) pObject, value);
                }
            }
        }

        public unsafe double DistanceOnY
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getDistanceOnY((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    // Unlike the other setters, this native call takes a third argument, passed as
                    // false.
                    NativeMethods.PlateFeatWeldPreparation_setDistanceOnY((ASAPI.PlateFeatWeldPreparation*) pObject, value, false);
                }
            }
        }

        /// <summary>
        /// Plate side as a raw int from the native object; 0 when detached.
        /// </summary>
        public unsafe int PlateSide
        {
            get
            {
                int result = 0;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getPlateSide((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldPreparation_setPlateSide((ASAPI.PlateFeatWeldPreparation*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Read-only here; change it with SetUseEqualisationOnRight.
        /// </summary>
        public unsafe bool UseEqualisationOnRight
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = false;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getUseEqualisationOnRight((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
        }

        /// <summary>
        /// Read-only here; change it with SetUseEqualisationOnLeft.
        /// </summary>
        public unsafe bool UseEqualisationOnLeft
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = false;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldPreparation_getUseEqualisationOnLeft((ASAPI.PlateFeatWeldPreparation*) pObject);
                }
                return result;
            }
        }
    }
}
