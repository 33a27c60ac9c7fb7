/*
 * Adds polyline, orientation and continuity members to the PolyBeam beam wrapper. Native calls go
 * through m_pFilerObject cast to ASAPI.PolyBeam*, each guarded by a null check so a detached
 * wrapper ignores writes and reports default values; kind-code checks chain up through Beam.
 */
using System;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink;
using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
    public partial class PolyBeam : Beam
    {
        /// <summary>
        /// Converted to and from ASAPI.PolyBeam.eOrientation by integer value, so the numbers must
        /// match the native enum.
        /// </summary>
        public enum eOrientation
        {
            kKeepOrientation = 0,
            kKeepContinuity = 1,
        }

        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kPolyBeam;
        }
        //------------------------------------------------------------------
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kPolyBeam)
                return true;
            return base.IsKindOf(objType);
        }
        unsafe public PolyBeam(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public PolyBeam() { }
        /// <summary>
        /// newPolyline.Native is read only when a native beam is attached, so a null newPolyline
        /// then throws NullReferenceException; with no native beam the call does nothing.
        /// </summary>
        unsafe public void SetPolyline(Polyline3d newPolyline)
        {
            ASAPI.PolyBeam* pPB	= (ASAPI.PolyBeam*)(void*)m_pFilerObject;
            if (m_pFilerObject != null)    
                pPB->SetPolyline((AstGeomPolyline3d*)(void*)newPolyline.Native);
        }
        //------------------------------------------------------------------
        unsafe public eOrientation Orientation
        {
            get
            {
                // Defaults to kKeepContinuity (1), not to 0, when no native object is attached.
                int res = (int)eOrientation.kKeepContinuity;
                ASAPI.PolyBeam* pPB	= (ASAPI.PolyBeam*)(void*)m_pFilerObject;
                if (m_pFilerObject != null)    
                    res = (int)pPB->GetOrientation();
                return (eOrientation)res;
            }
            set
            {
                ASAPI.PolyBeam* pPB	= (ASAPI.PolyBeam*)(void*)m_pFilerObject;
                // E.g. kKeepContinuity is passed to SetOrientation as native value 1.
                if (m_pFilerObject != null)    
                    pPB->SetOrientation((ASAPI.PolyBeam.eOrientation)((int)value));
            }
        }
        //------------------------------------------------------------------
        public bool IsContinuous()
        {
            // defaut max distance:  0.000001
            return IsContinuous(new Tol(1e-6, 1e-6));
        }
        //------------------------------------------------------------------
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Finalizer path: only base.Dispose(false) runs.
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
