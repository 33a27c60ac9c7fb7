using Autodesk.RenreDex.Modeler;
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace Autodesk.RenreDex.ConstructionTypes
{
    /// <summary>
    /// This class provides RenreDex construction elements that are driven through passive construction objects.
    /// </summary>
    public class ActiveConstructionElement : ConstructionElement
    {
        /// <summary>
        /// Constructor used for internal purposes.
        /// </summary>
        /// <param name="pFilerObj">Unmanaged RenreDex object to which the new instance refers.</param>
        public unsafe ActiveConstructionElement(ASAPI.FilerObject* pFilerObj) : base(pFilerObj)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ActiveConstructionElement()
        {
        }

        /// <summary>
        /// Gets the object type.
        /// </summary>
        public override eObjectType Type()
        {
            return eObjectType.kActConstructionElem;
        }

        /// <summary>
        /// Returns true if the object is of the given type.
        /// </summary>
        /// <param name="objType">The type to check.</param>
        public override bool IsKindOf(eObjectType objType)
        {
            if (objType == eObjectType.kActConstructionElem)
            {
                return true;
            }
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Gets the number of driven construction objects.
        /// </summary>
        public unsafe int NumberOfDrivenConObj
        {
            get
            {
                // -1 means there is no native object, which is different from a count of zero.
                int res = -1;
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    res = Module1.acbActConElem_numDrvConObjs((ASAPI.ActiveConstructionElement*)pFirerObj);
                }
                return res;
            }
        }

        /// <summary>
        /// Returns a passive construction object driving the construction element given its index.
        /// </summary>
        /// <param name="n">The index of the driven construction element.</param>
        public unsafe PassiveConstructionObject GetDrivenConObj(int n)
        {
            PassiveConstructionObject res = null;
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            if (pFirerObj != null)
            {
                // The index n is passed through unchecked, so the valid range is whatever the
                // native side accepts.
                ASAPI.PassiveConstructionObject* pConO = Module1.acbActConElem_getDrvConObj((ASAPI.ActiveConstructionElement*)pFirerObj, n);
                // A null native result gives null rather than an empty wrapper.
                if (pConO != null)
                {
                    // The new wrapper takes over the returned pointer and closes it when disposed.
                    res = new PassiveConstructionObject((ASAPI.FilerObject*)pConO);
                }
            }
            return res;
        }
    }
}
