/*
 * Concrete weld pattern that identifies itself as kWeldLevel; StudShear.Connect returns welds of
 * this type. All weld settings come from WeldPattern.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.CADAccess;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class WeldLevel : WeldPattern
    {
        public WeldLevel()
        {
        }

        /// <summary>
        /// Public, unlike WeldPattern's protected constructors, so native weld objects can be
        /// wrapped directly.
        /// </summary>
        public unsafe WeldLevel(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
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

        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() => 
            Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kWeldLevel;

        /// <summary>
        /// Returns true for kWeldLevel. A query for kWeldPattern falls through to WeldPattern,
        /// which also returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType)
        {
            if (objType == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kWeldLevel)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }
    }
}
