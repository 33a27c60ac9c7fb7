/*
 * Declares AutoConstructionObject, a PassiveConstructionObject subtype that reports its own kind
 * code and defers other IsKindOf queries to its base; its protected constructors leave creation to
 * subclasses.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.CADLink;
using System;

namespace Autodesk.RenreDex.ConstructionTypes
{
    public class AutoConstructionObject : PassiveConstructionObject
    {
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kAutoConstructionObject;
        }
        /// <summary>
        /// Returns true only for kAutoConstructionObject itself; other codes go to
        /// PassiveConstructionObject.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kAutoConstructionObject)
                return true;
            return base.IsKindOf(objType);
        }
        unsafe protected AutoConstructionObject(ASAPI.FilerObject* pTrueObject) : base(pTrueObject) { }
        protected AutoConstructionObject() { }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // With disposing false the base finalizer path runs alone and the method returns.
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
