/*
 * Wraps a native shear stud connector. Its one operation, Connect, joins the stud to another filer
 * object in a given coordinate system and returns the resulting weld as a WeldLevel.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using Autodesk.RenreDex.Geometry;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class StudShear : Connector
    {
        public unsafe StudShear(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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

        /// <summary>
        /// Needs both an attached native stud and a non-null target; otherwise it returns null
        /// without calling native code.
        /// </summary>
        public unsafe WeldLevel Connect(FilerObject objToconnect, Matrix3d inputCs)
        {
            ASAPI.FilerObject* pWeld;
            WeldLevel weldLevel = null;
            ASAPI.FilerObject* pObject = this.m_pFilerObject;
            if (pObject != null && objToconnect != null)
            {
                ASAPI.FilerObject* pTarget = objToconnect.GetFilerObject();
                // The input matrix is passed through its Native value.
                pWeld = (ASAPI.FilerObject*) NativeMethods.StudShear_Connect((ASAPI.StudShear*) pObject, pTarget, inputCs.Native);
                // The returned native pointer is wrapped in a new WeldLevel as it comes back.
                weldLevel = new WeldLevel(pWeld);
            }
            return weldLevel;
        }
    }
}
