using System;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.Modeler;

namespace Autodesk.RenreDex.CADAccess
{
    /// <summary>
    /// Represents the base of renredex objects.
    /// </summary>
    public partial class FilerObject : IDisposable
    {
        /// <summary>
        /// The unmanaged RenreDex object to which this FilerObject refers.
        /// </summary>
        protected unsafe ASAPI.FilerObject* m_pFilerObject;

        /// <summary>
        /// Calls Dispose.
        /// </summary>
        public void Dispose()
        {
            // Runs the disposing path, which closes the native object.
            Dispose(true);
            // The finalizer is suppressed because the native object is already closed; a finalizer
            // pass would only find a null pointer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by the FilerObject.
        /// </summary>
        protected unsafe virtual void Dispose(bool disposing)
        {
            // The native object is closed only on explicit disposal, never from a finalizer
            // thread.
            if (disposing)
            {
                UnmanagedDispose();
            }
        }

        /// <summary>
        /// Releases all resources used by the FilerObject.
        /// </summary>
        private unsafe void UnmanagedDispose()
        {
            ASAPI.FilerObject* pFiOb = m_pFilerObject;
            // Objects built with the default constructor hold no native object, so there is
            // nothing to close.
            if (pFiOb != null)
            {
                Module1.adui_FilerObj_close(pFiOb);
            }
            // Clearing the pointer makes a second Dispose a no-op and makes the null checks in
            // derived classes skip native calls after disposal.
            m_pFilerObject = null;
        }

        /// <summary>
        /// Protected constructor used for internal purposes.
        /// </summary>
        /// <param name="filerObj">Unmanaged RenreDex object to which the new FilerObject instance refers.</param>
        protected unsafe FilerObject(ASAPI.FilerObject* filerObj)
        {
            // The instance takes over the pointer: Dispose later closes it, so the same native
            // object should not be wrapped and disposed twice.
            m_pFilerObject = filerObj;
        }

        /// <summary>
        /// The default constructor creates a FilerObject that refers to no unmanaged object.
        /// </summary>
        protected unsafe FilerObject()
        {
            m_pFilerObject = null;
        }


        /// <summary>
        /// Check for equality between two FilerObjects.
        /// </summary>
        /// <param name="left">one FilerObject.</param>
        /// <param name="right">other FilerObject.</param>
        public static bool operator ==(FilerObject left, FilerObject right)
        {
            // This also covers both operands being null, which counts as equal.
            if(object.ReferenceEquals(left, right))
            {
                return true;
            }

            // A null left operand with a non-null right one is unequal; this check keeps Equals
            // from being called on null.
            if(object.ReferenceEquals(left, null))
            {
                return false;
            }

            // Any other case is decided by Equals, so a null right operand is handled there.
            return left.Equals(right);
        }


        /// <summary>
        /// Erases the current Filer Object from the database of its parent.
        /// </summary>
        public unsafe void DelFromDb()
        {
            ASAPI.FilerObject* pFilerObj = this.m_pFilerObject;
            // Unlike most members, this does not check for a null native pointer first.
            Module1.adui_FilerObj_eraseFromDb(pFilerObj);
        }

        /// <summary>
        /// Sets the CAD layer on which this Filer Object will be drawn.
        /// </summary>
        /// <param name="newVal">The Id of the new CAD layer.</param>
        /// <param name="doSubents">If <c>true</c> the Id of all the subentities will also be set.</param>
        /// <returns>The Status code for the layer set.</returns>
        public unsafe int SetLayer(Autodesk.RenreDex.CADLink.Database.ObjectId newVal, bool doSubents)
        {
            ASAPI.FilerObject* pFilerObj = this.m_pFilerObject;
            // The managed ObjectId is read through its Native pointer, and the native id it points
            // to is passed by value.
            return Module1.AcDbEntity_setLayer(pFilerObj, ((GcDbObjectId*)(newVal.Native))[0], doSubents);
        }


        /// <summary>
        /// Gets the RenreDex object pointed by the FilerObject. This method exposes unmanaged code for internal purposes.
        /// </summary>
        public unsafe ASAPI.FilerObject* GetFilerObject()
        {
            // This is the raw pointer owned by this wrapper: it may be null, and it becomes null
            // after Dispose, so callers must not keep it.
            return m_pFilerObject;
        }

        /// <summary>
        /// Represents the contour types.
        /// </summary>
        public enum eContourTypes
        {
            RECTANGLE = 0,
            CIRCLE = 1,
            POLYGONE = 2,
            CONTOUR_UNDEFINED = 3
        };

        /// <summary>
        /// Represents the fillet types.
        /// </summary>
        public enum eFilletTypes
        {
            kFilletConvex = 0,
            kFilletConcav = 1,
            kFilletStraight = 2
        };

        /// <summary>
        /// Represents the object types.
        /// </summary>
        public enum eObjectType
        {
            /// <summary>
            /// The values are explicit and have gaps, so each new member needs its own explicit
            /// number and existing numbers must stay as they are.
            /// </summary>
            kUnknown = 0,
            kFilerObject = 1,
            kConstructionElem = 2,
            kActConstructionElem = 3,
            kAtomicElem = 4,
            kFeatureObject = 5,
            kPassiveConstructionObject = 6,
            kConnectionFeature = 16,
            kAutoConstructionObject = 18,
            kUserAutoConstructionObject = 19,
            kCamera = 90,
            kBeam = 200,
            kStraightBeam = 203,
            kBeamShortening = 206,
            kBeamMultiContourNotch = 213,
            kBentBeam = 214,
            kUnfoldedStraightBeam = 215,
            kCompoundBeam = 216,
            kCompoundStraightBeam = 217,
            kPolyBeam = 218,
            kConcreteBeam = 220,
            kTimberBeam = 221,
            kConcreteBentBeam = 223,
            kBeamTapered = 225,
            kBeamFeatEdge = 226,
            kPlateBase = 250,
            kBentBeamBase = 255,
            kPlate = 300,
            kPlateFeat = 301,
            kPlateFeatVertex = 302,
            kPlateFeatVertFillet = 304,
            kPlateFeatContour = 305,
            kPlateContourNotch = 306,
            kPlateFeatEdge = 307,
            kPlateFeatWeldPreparation = 308,
            kPlateFeatWeldFillet = 310,
            kPlateFold = 312,
            kFoldedPlate = 314,
            kGrating = 315,
            kPlateFeatShortening = 316,
            kWall = 335,
            kSlab = 336,
            kBoltPattern = 400,
            kScrewBoltPattern = 401,
            kCircleScrewBoltPattern = 402,
            kCountableScrewBoltPattern = 403,
            kFinitRectScrewBoltPattern = 404,
            kInfinitRectScrewBoltPattern = 405,
            kInfinitMidScrewBoltPattern = 406,
            kAnchorPattern = 407,
            kMainAlias = 750,
            kWeldPattern = 800,
            kWeldLevel = 801,
            kWeldStraight = 803,
            kConnectionHoleFeature = 1000,
            kConnectionHoleBeam = 1001,
            kConnectionHolePlate = 1002,
            kConnector = 1070,
            kSpecialPart = 1100,
            kBuildingStructureManager = 1402,
            kBuildingStructureObject = 1403,
            kBuildingStructureItem = 1404,
            kModelViewObject = 1405,
            kBuildingStructureTreeObject = 1406,
            kLevelObject = 1407,
            kObjectsGroup = 1408,
            kWorkingPlane = 1409,
            kObjectsQuery = 1410,
            kBuildingStructureManagerListObject = 1411
        };

        /// <summary>
        /// Represents the open modes.
        /// </summary>
        public enum eOpenMode
        {
            kNormal = 0,
            kToShadow = 1
        };

    }
}
