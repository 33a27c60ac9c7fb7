using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.CADAccess;
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace Autodesk.RenreDex.ConstructionTypes
{
    /// <summary>
    /// This class provides passive construction objects in RenreDex.
    /// </summary>
    public class PassiveConstructionObject : ConstructionElement
    {
        /// <summary>
        /// Constructor used for internal purposes.
        /// </summary>
        /// <param name="pFilerObj">Unmanaged RenreDex object to which the new instance refers.</param>
        public unsafe PassiveConstructionObject(ASAPI.FilerObject* pFilerObj) : base(pFilerObj)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PassiveConstructionObject()
        {
        }

        /// <summary>
        /// Gets the object type.
        /// </summary>
        public override eObjectType Type()
        {
            // This kind is reported ahead of the construction element kinds that IsKindOf reaches
            // through the base class.
            return eObjectType.kPassiveConstructionObject;
        }

        /// <summary>
        /// Returns true if the object is of the given type.
        /// </summary>
        /// <param name="objType">The type to check.</param>
        public override bool IsKindOf(eObjectType objType)
        {
            if (objType == eObjectType.kPassiveConstructionObject)
            {
                return true;
            }
            // Any kind not matched here goes to ConstructionElement and then FilerObject.
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Updates the representation of the passive construction object.
        /// </summary>
        public unsafe void Update()
        {
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            if (pFirerObj != null)
            {
                // With no native object, no update happens and no error is raised.
                Module1.acptConObj_update((ASAPI.PassiveConstructionObject*)pFirerObj);
            }
        }

    }
}
