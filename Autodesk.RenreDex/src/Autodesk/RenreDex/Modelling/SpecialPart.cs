/*
 * Wraps a native special part as an atomic element. Weight, scale and paint area can be read and
 * written; length, width and depth can only be read. Each accessor checks the inherited
 * m_pFilerObject, casts it to the native special part type and calls the matching get_ or put_
 * function. With no native object, getters return 0.0 and setters ignore the value. Type and
 * IsKindOf report kSpecialPart and defer to AtomicElement for other kinds.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using Autodesk.RenreDex.ConstructionTypes;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class SpecialPart : AtomicElement
    {
        /// <summary>
        /// Leaves the native pointer as the AtomicElement default constructor sets it.
        /// </summary>
        public SpecialPart()
        {
        }

        /// <summary>
        /// The filer object must be a native special part, since every accessor casts to that type.
        /// </summary>
        public unsafe SpecialPart(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kSpecialPart;

        /// <summary>
        /// A query for kSpecialPart returns true here; any other kind is answered by the base
        /// chain.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kSpecialPart)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// A read of 0.0 may be a stored zero or a detached wrapper; the getter does not tell them
        /// apart.
        /// </summary>
        public unsafe double Weight
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.SpecialPart_get_Weight((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.SpecialPart_put_Weight((ASAPI.SpecialPart*) pObject, value);
                }
            }
        }

        /// <summary>
        /// A write to Scale is dropped without error when no native object is attached, and so is
        /// one to PaintArea.
        /// </summary>
        public unsafe double Scale
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.SpecialPart_get_Scale((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.SpecialPart_put_Scale((ASAPI.SpecialPart*) pObject, value);
                }
            }
        }

        public unsafe double PaintArea
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.SpecialPart_get_PaintArea((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
            set
            {
                ASAPI.FilerObject* pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    NativeMethods.SpecialPart_put_PaintArea((ASAPI.SpecialPart*) pObject, value);
                }
            }
        }

        /// <summary>
        /// Length, Width and Depth have no setter here; they are only read from the native part.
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
                    result = NativeMethods.SpecialPart_get_Length((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
        }

        public unsafe double Width
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.SpecialPart_get_Width((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
        }

        public unsafe double Depth
        {
            get
            {
                ASAPI.FilerObject* pObject;
                double result = 0.0;
                pObject = this.m_pFilerObject;
                if (pObject != null)
                {
                    result = NativeMethods.SpecialPart_get_Depth((ASAPI.SpecialPart*) pObject);
                }
                return result;
            }
        }
    }
}
