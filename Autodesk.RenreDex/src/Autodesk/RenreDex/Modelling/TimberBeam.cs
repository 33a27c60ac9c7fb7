/*
 * Marks a beam as timber. It overrides only Type and IsKindOf to report kTimberBeam and relies on
 * Beam for everything else, including native disposal.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class TimberBeam : Beam
    {
        public TimberBeam()
        {
        }

        /// <summary>
        /// Wraps an existing native filer object; the parameterless constructor leaves that to
        /// Beam's default.
        /// </summary>
        public unsafe TimberBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kTimberBeam;

        /// <summary>
        /// kTimberBeam matches here; Beam checks every other kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kTimberBeam)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }
    }
}
