/*
 * Marks a beam as straight. It reports kStraightBeam from Type and IsKindOf and adds a saw-cut
 * validity query forwarded to the native object. Disposal runs its empty managed cleanup and then
 * Beam's.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class StraightBeam : Beam
    {
        public StraightBeam()
        {
        }

        public unsafe StraightBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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
        /// Returns the native int unchanged, or 0 when no native object is attached, so a detached
        /// wrapper looks the same as a 0 result.
        /// </summary>
        public unsafe int HasValidSawCut()
        {
            int result = 0;
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null)
            {
                result = NativeMethods.StraightBeam_hasValidSawCut((ASAPI.StraightBeam*) pObject);
            }
            return result;
        }

        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() => 
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kStraightBeam;

        /// <summary>
        /// True for kStraightBeam; Beam answers for all other kinds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kStraightBeam)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }
    }
}
