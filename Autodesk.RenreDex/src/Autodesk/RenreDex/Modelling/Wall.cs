using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modelling;
using System;
using System.Linq;


namespace Autodesk.RenreDex.Modelling
{
    /// <summary>
    /// Represents the RenreDex wall object.
    /// </summary>
    public partial class Wall : PlateBase
    {


        #region Access to existing objects
        /// <summary>
        /// Constructs a <see cref="Autodesk.RenreDex.Modelling.Wall"/> from a pointer to a native Filer object. 
        /// </summary>
        /// <param name="pTrueObj">Pointer to an existing Filer object.</param>
        public unsafe Wall(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        /// <summary>
        /// Creates a wall with no native object attached; every native call below is then skipped
        /// and the readers return their defaults.
        /// </summary>
        public Wall() { }
        #endregion
        #region Get information
        /// <summary>
        /// Gets type of the object in an enumerated form.
        /// </summary>
        /// <returns>Enumerated type of the object.</returns>
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kWall;
        }

        /// <summary>
        /// Test if the object belongs to a given type.
        /// </summary>
        /// <param name="objType">Enumerated type of the object that needs to be tested.</param>
        /// <returns>FALSE if object is not of the given enumerated type.</returns>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            // Answers for the wall type itself and defers every other type to the base chain, so a
            // wall also reports as its base kinds.
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kWall)
                return true;
            return base.IsKindOf(objType);
        }


        public void GetLinearEnds(out Autodesk.RenreDex.Geometry.Point3d ptStart,
                                   out Autodesk.RenreDex.Geometry.Point3d ptEnd)
        {
            // Always passes false for the third argument; use the three-argument overload for the
            // other mode.
            GetLinearEnds(out ptStart, out ptEnd, false);
        }
        #endregion

        #region Set information
        /// <summary>
        /// Always passes false for bSetVerticalEnds; otherwise the same as the three-argument
        /// overload.
        /// </summary>
        public unsafe void SetLinearEnds(Autodesk.RenreDex.Geometry.Point3d ptStart, Autodesk.RenreDex.Geometry.Point3d ptEnd)
        {
            // Call native function with pointers
            ASAPI.FilerObject* _ptrObj = m_pFilerObject;
            // With no native object attached the call is silently skipped, so no error reaches the
            // caller.
            if (_ptrObj != null)
            {
                Module1.Wall_SetLinearEnds(
                    (ASAPI.Wall*)_ptrObj,
                    (AstGeomPoint3d*)ptStart.Native,
                    (AstGeomPoint3d*)ptEnd.Native, false);
            }
        }

        public unsafe void SetLinearEnds(
            Point3d ptStart,
            Point3d ptEnd,
            bool bSetVerticalEnds)
        {
            // Call native function with pointers
            ASAPI.FilerObject* _ptrObj = m_pFilerObject;
            if (_ptrObj != null)
            {
                Module1.Wall_SetLinearEnds(
                    (ASAPI.Wall*)_ptrObj,
                    (AstGeomPoint3d*)ptStart.Native,
                    (AstGeomPoint3d*)ptEnd.Native,
                    bSetVerticalEnds);
            }
        }

        /// <summary>
        /// Returns 0 when no native object is attached, which callers cannot tell apart from a real
        /// zero height.
        /// </summary>
        public unsafe double Height
        {
            get
            {
                double retValue = 0;
                ASAPI.FilerObject* _ptrObj = m_pFilerObject;
                if (_ptrObj != null)
                {
                    retValue = Module1.Wall_GetHeight(
                        (ASAPI.Wall*)_ptrObj);
                }

                return retValue;
            }
        }

        /// <summary>
        /// Does nothing when no native object is attached; no range check is made on dHeight here.
        /// </summary>
        public unsafe void SetHeight(double dHeight, bool bIgnoreRaster)
        {
            // Call native function with pointers
            ASAPI.FilerObject* _ptrObj = m_pFilerObject;
            if (_ptrObj != null)
            {
                Module1.Wall_SetHeight(
                    (ASAPI.Wall*)_ptrObj,
                    dHeight,
                    bIgnoreRaster);
            }
        }
        #endregion

        #region Miscellanous
        /// <summary>
        /// Returns false when no native object is attached, the same answer as a wall that is not
        /// free.
        /// </summary>
        public unsafe bool IsFree()
        {
            // Call native function with pointers
            bool retValue = false;
            ASAPI.FilerObject* _ptrObj = m_pFilerObject;
            if (_ptrObj != null)
            {
                retValue = Module1.Wall_IsFree(
                    (ASAPI.Wall*)_ptrObj);
            }

            return retValue;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The empty try with base disposal in finally makes sure base.Dispose(true) still
                // runs if an exception is thrown during disposal.
                try 
                {
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        #endregion
    }


}
