/*
 * Exposes the fillet variant of a plate weld preparation: radius, increment and fillet type, read
 * from and written to the native filer object. Every accessor first checks the inherited
 * m_pFilerObject pointer. With no native object, a getter returns a fixed default and a setter
 * does nothing. Type and IsKindOf identify the object as kPlateFeatWeldFillet and chain to the
 * base class for wider kinds.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class PlateFeatWeldFillet : PlateFeatWeldPreparation
    {
        /// <summary>
        /// Leaves the native pointer as the base default constructor sets it.
        /// </summary>
        public PlateFeatWeldFillet()
        {
        }

        /// <summary>
        /// Wraps an existing native filer object, which must be a plate weld fillet because the
        /// accessors cast to that type.
        /// </summary>
        public unsafe PlateFeatWeldFillet(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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

        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() => 
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kPlateFeatWeldFillet;

        /// <summary>
        /// Matches its own kind first and then defers to PlateFeatWeldPreparation, so a query for
        /// kPlateFeatWeldPreparation also returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kPlateFeatWeldFillet)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Returns 0.0 when no native object is attached.
        /// </summary>
        public unsafe double Radius
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldFillet_getRadius((ASAPI.PlateFeatWeldFillet*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    // Passes false as the native call's third argument; a detached wrapper ignores
                    // the value.
                    NativeMethods.PlateFeatWeldFillet_setRadius((ASAPI.PlateFeatWeldFillet*) pObject, value, false);
                }
            }
        }

        /// <summary>
        /// Increment follows the same rule: it reads 0.0 when detached, and a write is dropped.
        /// </summary>
        public unsafe double Increment
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.PlateFeatWeldFillet_getIncrement((ASAPI.PlateFeatWeldFillet*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.PlateFeatWeldFillet_setIncrement((ASAPI.PlateFeatWeldFillet*) pObject, value);
                }
            }
        }

        public unsafe Autodesk.RenreDex.CADAccess.FilerObject.eFilletTypes FilletType
        {
            get
            {
                // The default 2 is cast unchanged to eFilletTypes when no native object is
                // attached.
                int result = 2;
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = (int) NativeMethods.PlateFeatWeldFillet_getFilletType((ASAPI.PlateFeatWeldFillet*) pObject);
                }
                return (Autodesk.RenreDex.CADAccess.FilerObject.eFilletTypes) result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    // The managed enum crosses to the native enum by its numeric value.
                    NativeMethods.PlateFeatWeldFillet_setFilletType((ASAPI.PlateFeatWeldFillet*) pObject, (ASAPI.FilerObject.eFilletTypes) value);
                }
            }
        }
    }
}
