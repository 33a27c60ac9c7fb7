/*
 * Declares BentBeam, a BentBeamBase subtype that adds only its kind code: Type reports kBentBeam
 * and IsKindOf accepts that code before deferring to the base chain.
 */
using System;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink;

namespace Autodesk.RenreDex.Modelling
{
    public class BentBeam: BentBeamBase
    {
            public override FilerObject.eObjectType Type()
            {
                return FilerObject.eObjectType.kBentBeam;
            }
            //------------------------------------------------------------------
            public override bool IsKindOf(FilerObject.eObjectType objType)
            {
                // Example: IsKindOf(kBentBeam) returns true here; any other code is answered by
                // BentBeamBase.IsKindOf.
                if (objType == FilerObject.eObjectType.kBentBeam)
                    return true;
                return base.IsKindOf(objType);
            }

        unsafe public BentBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public BentBeam() { }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // With disposing false only the base finalizer path runs; managed cleanup is skipped.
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
    }
}
