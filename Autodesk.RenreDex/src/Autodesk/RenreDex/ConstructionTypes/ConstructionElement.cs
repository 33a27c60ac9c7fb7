using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.Geometry;
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;


namespace Autodesk.RenreDex.ConstructionTypes
{
    /// <summary>
    /// This class provides RenreDex construction elements.
    /// </summary>
    public class ConstructionElement : FilerObject
    {
        /// <summary>
        /// Protected constructor used for internal purposes.
        /// </summary>
        /// <param name="pTrueObj">Unmanaged RenreDex object to which the new instance refers.</param>
        protected unsafe ConstructionElement(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected ConstructionElement()
        {
        }

        /// <summary>
        /// Gets the object type.
        /// </summary>
        public override eObjectType Type()
        {
            // Each subclass overrides this with its own kind, while IsKindOf walks up the chain so
            // the base kinds still match.
            return eObjectType.kConstructionElem;
        }

        /// <summary>
        /// Returns true if the object is of the given type.
        /// </summary>
        /// <param name="objType">The type to check.</param>
        public override bool IsKindOf(eObjectType objType)
        {
            if (objType == eObjectType.kConstructionElem)
            {
                return true;
            }
            // Any kind not matched here goes to the base class, so a construction element also
            // reports the kinds of FilerObject.
            return base.IsKindOf(objType);
        }

        /// <summary>
        /// Applies a transformation matrix to this construction element.
        /// </summary>
        /// <param name="mat">The transformation matrix.</param>
        public unsafe void TransformBy(Matrix3d mat)
        {
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            // With no native object this does nothing and gives no error.
            if (pFirerObj != null)
            {
                Module1.FracListFct_AStFilerObj_transformBy((ASAPI.ConstructionElement*)pFirerObj, (AstGeomMatrix3d*)mat.Native);
            }
        }

        /// <summary>
        /// Gets or sets the representation mode of the construction element.
        /// </summary>
        public unsafe int ReprMode
        {
            get
            {
                // -1 is returned when there is no native object.
                int res = -1;
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    res = Module1.FracListFct_AStConElem_reprMode((ASAPI.ConstructionElement*)pFirerObj);
                }
                return res;
            }
            set
            {
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    // The value is narrowed to short, so a value outside -32768..32767 wraps, for
                    // example 40000 becomes -25536.
                    Module1.FracListFct_AStConElem_set_reprMode((ASAPI.ConstructionElement*)pFirerObj, (short)value);
                }
            }
        }

        /// <summary>
        /// Gets the number of representation modes of the construction element.
        /// </summary>
        public unsafe int NumberOfReprModes
        {
            get
            {
                // -1 means there is no native object, not that the element has zero modes.
                int res = -1;
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    res = Module1.FracListFct_AStConElem_numReprModes((ASAPI.ConstructionElement*)pFirerObj);
                }
                return res;
            }
        }

        /// <summary>
        /// Gets the next visible representation mode relative to a give mode.
        /// </summary>
        /// <param name="nCurrentMode">The index of the reference representation mode.</param>
        /// <returns>The index of the next visible representation mode. If the reference mode is the last visible one, the result is -1.</returns>
        public unsafe int GetNextVisibleReprMode(int nCurrentMode)
        {
            int res = -1;
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            if (pFirerObj != null)
            {
                // nCurrentMode is narrowed to short before the native call, and -1 is returned
                // both with no native object and after the last visible mode.
                res = Module1.FracListFct_AStConElem_nextVisibleReprMode((ASAPI.ConstructionElement*)pFirerObj, (short)nCurrentMode);
            }
            return res;
        }


        /// <summary>
        /// Makes the current representation mode not visible and sets the next visible representation mode as visible.
        /// </summary>
        public unsafe void SetNextVisibleReprMode()
        {
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            if (pFirerObj != null)
            {
                Module1.FracListFct_AStConElem_nextReprMode((ASAPI.ConstructionElement*)pFirerObj);
            }
        }

        /// <summary>
        /// Gets or sets the representation mode for compound subentities when drawing. Special values: -1 = detailed; -2 = not applicable.
        /// </summary>
        public unsafe int CompoundReprMode
        {
            get
            {
                // -1 is returned when there is no native object, which is the same value the
                // summary uses for "detailed".
                int res = -1;
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    res = Module1.FracListFct_AStConElem_compoundReprMode((ASAPI.ConstructionElement*)pFirerObj);
                }
                return res;
            }
            set
            {
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    // The value is narrowed to short, so -1 and -2 pass through unchanged.
                    Module1.FracListFct_AStConElem_set_compoundReprMode((ASAPI.ConstructionElement*)pFirerObj, (short)value);
                }
            }
        }

        /// <summary>
        /// Returns true if the construction element has at least one of its construction objects driven by a passive construction object.
        /// </summary>
        public unsafe bool HasDrivingPassiveConstructionObject
        {
            get
            {
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                // With no native object, false is returned.
                bool res = false;
                if (pFirerObj != null)
                {
                    res = Module1.FracListFct_AStConElem_hasDrvConObj((ASAPI.ConstructionElement*)pFirerObj);
                }
                return res;
            }
        }

        /// <summary>
        /// Returns true if it is not allowed to edit the geometry of the construction element.
        /// </summary>
        public unsafe bool IsGeometryNotEditable
        {
            get
            {
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                bool res = false;
                if (pFirerObj != null)
                {
                    res = Module1.FracListFct_AStConElem_geomNotEditable((ASAPI.ConstructionElement*)pFirerObj);
                }
                return res;
            }
        }

        /// <summary>
        /// Sets a reference to the passive construction object directly driving this construction element.
        /// </summary>
        public unsafe PassiveConstructionObject DrivingPassiveConstructionObject
        {
            set
            {
                ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
                if (pFirerObj != null)
                {
                    // A null value throws NullReferenceException at GetFilerObject, even if this
                    // element has a native object.
                    Module1.FracListFct_AStConElem_set_drvConObj((ASAPI.ConstructionElement*)pFirerObj, (ASAPI.PassiveConstructionObject*)value.GetFilerObject());
                }
            }
        }

        /// <summary>
        /// Removes the reference to the driving passive construction object.
        /// </summary>
        public unsafe void DelReference()
        {
            ASAPI.FilerObject* pFirerObj = this.m_pFilerObject;
            if (pFirerObj != null)
            {
                // With no native object this does nothing.
                Module1.FracListFct_AStConElem_delReference((ASAPI.ConstructionElement*)pFirerObj);
            }
        }
    }
}
