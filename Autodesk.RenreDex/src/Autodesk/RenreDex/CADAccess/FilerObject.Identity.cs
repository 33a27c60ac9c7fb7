/*
 * Turns opened native filer objects into managed wrappers and defines how wrappers compare. The
 * pointer overload of GetFilerObject reads the native type code and builds the matching managed
 * subclass, which takes ownership of the pointer. The ObjectId overload first opens the object for
 * reading through DatabaseManager and then hands the result to the pointer overload. Equality and
 * hashing both go by the wrapped native pointer, so two wrappers of one native object count as the
 * same object.
 */
using System;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.Modelling;

namespace Autodesk.RenreDex.CADAccess
{
    public partial class FilerObject
    {
        /// <summary>
        /// Returns the type of the object.
        /// </summary>
        public virtual eObjectType Type()
        {
            // The base reports kFilerObject; overrides in derived wrappers report their own kind.
            return eObjectType.kFilerObject;
        }

        /// <summary>
        /// Returns true if the object is of the given type; each subclass adds its own kind.
        /// </summary>
        public virtual bool IsKindOf(eObjectType objType)
        {
            // This is the base case of the kind check: at this level every type value other than
            // kFilerObject gives false.
            return objType == eObjectType.kFilerObject;
        }

        public static bool operator !=(FilerObject left, FilerObject right)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(left == right);
        }

        /// <summary>
        /// Two wrappers are equal when they refer to the same native object.
        /// </summary>
        public override unsafe bool Equals(object obj)
        {
            // Using as means an argument that is not a FilerObject becomes null and compares
            // unequal, instead of throwing.
            FilerObject other = obj as FilerObject;
            // A wrapper always equals itself, even without a native object. Two different wrappers
            // are equal only when both hold the same non-null pointer, so two wrappers whose
            // pointers are null are not equal.
            return !object.ReferenceEquals(other, null) && (object.ReferenceEquals(other, this) || (m_pFilerObject != null && other.m_pFilerObject == m_pFilerObject));
        }

        public override unsafe int GetHashCode()
        {
            // Hashes the native pointer, which keeps the hash in step with Equals: wrappers equal
            // by pointer, or the same wrapper, give the same hash.
            return new IntPtr(m_pFilerObject).GetHashCode();
        }

        /// <summary>
        /// Opens the object with the given id for reading and wraps it; null when there is no such object.
        /// </summary>
        public static unsafe FilerObject GetFilerObject(ObjectId id)
        {
            // The managed id's native storage is read as a GcDbObjectId and opened for reading
            // with kUnknown, so no type is required. If the open fails, the pointer overload gets
            // null and returns null.
            return GetFilerObject(DatabaseManager.Open(*(GcDbObjectId*)id.Native, ASAPI.FilerObject.eOpenMode.kForRead, ASAPI.FilerObject.eObjectType.kUnknown));
        }

        /// <summary>
        /// Wraps an opened native object in the managed class of its type. The wrapper owns the pointer; a type
        /// with no managed class of its own is closed again and gives null.
        /// </summary>
        public static unsafe FilerObject GetFilerObject(ASAPI.FilerObject* pFiOb)
        {
            // Open can fail and give null; the check keeps null away from the native type query.
            if (pFiOb == null)
            {
                return null;
            }
            // The native type code is cast to the managed eObjectType, so each case compares
            // against the managed enum's values. Each case passes the pointer to a new wrapper,
            // which then owns it.
            switch ((eObjectType)Module1.adui_FilerObj_type(pFiOb))
            {
                case eObjectType.kActConstructionElem: return new ConstructionTypes.ActiveConstructionElement(pFiOb);
                case eObjectType.kPassiveConstructionObject: return new ConstructionTypes.PassiveConstructionObject(pFiOb);
                case eObjectType.kUserAutoConstructionObject: return new ConstructionTypes.UserAutoConstructionObject(pFiOb);
                case eObjectType.kCamera: return new ConstructionHelper.Camera(pFiOb);
                // Beam kinds, including concrete, timber, tapered and compound beams, each get
                // their own wrapper class.
                case eObjectType.kStraightBeam: return new StraightBeam(pFiOb);
                case eObjectType.kBeamShortening: return new BeamShortening(pFiOb);
                case eObjectType.kBeamMultiContourNotch: return new BeamMultiContourNotch(pFiOb);
                case eObjectType.kBentBeam: return new BentBeam(pFiOb);
                case eObjectType.kUnfoldedStraightBeam: return new UnfoldedStraightBeam(pFiOb);
                case eObjectType.kCompoundStraightBeam: return new CompoundStraightBeam(pFiOb);
                case eObjectType.kPolyBeam: return new PolyBeam(pFiOb);
                case eObjectType.kConcreteBeam: return new ConcreteBeam(pFiOb);
                case eObjectType.kTimberBeam: return new TimberBeam(pFiOb);
                case eObjectType.kConcreteBentBeam: return new ConcreteBentBeam(pFiOb);
                case eObjectType.kBeamTapered: return new BeamTapered(pFiOb);
                case eObjectType.kBeamFeatEdge: return new BeamFeatEdge(pFiOb);
                // Plate kinds, together with their features, folds and gratings.
                case eObjectType.kPlate: return new Plate(pFiOb);
                case eObjectType.kPlateFeatVertFillet: return new PlateFeatVertFillet(pFiOb);
                case eObjectType.kPlateFeatContour: return new PlateFeatContour(pFiOb);
                case eObjectType.kPlateContourNotch: return new PlateContourNotch(pFiOb);
                case eObjectType.kPlateFeatWeldFillet: return new PlateFeatWeldFillet(pFiOb);
                case eObjectType.kPlateFeatWeldPreparation: return new PlateFeatWeldPreparation(pFiOb);
                case eObjectType.kPlateFold: return new PlateFold(pFiOb);
                case eObjectType.kFoldedPlate: return new FoldedPlate(pFiOb);
                case eObjectType.kGrating: return new Grating(pFiOb);
                case eObjectType.kPlateFeatShortening: return new PlateFeatShortening(pFiOb);
                case eObjectType.kWall: return new Wall(pFiOb);
                case eObjectType.kSlab: return new Slab(pFiOb);
                // Screw bolt and anchor patterns, welds, connection holes, connectors and special
                // parts.
                case eObjectType.kCircleScrewBoltPattern: return new CircleScrewBoltPattern(pFiOb);
                case eObjectType.kFinitRectScrewBoltPattern: return new FinitRectScrewBoltPattern(pFiOb);
                case eObjectType.kInfinitRectScrewBoltPattern: return new InfinitRectScrewBoltPattern(pFiOb);
                case eObjectType.kInfinitMidScrewBoltPattern: return new InfinitMidScrewBoltPattern(pFiOb);
                case eObjectType.kAnchorPattern: return new AnchorPattern(pFiOb);
                case eObjectType.kWeldLevel: return new WeldLevel(pFiOb);
                case eObjectType.kWeldStraight: return new WeldStraight(pFiOb);
                case eObjectType.kConnectionHoleBeam: return new ConnectionHoleBeam(pFiOb);
                case eObjectType.kConnectionHolePlate: return new ConnectionHolePlate(pFiOb);
                case eObjectType.kConnector: return new Connector(pFiOb);
                case eObjectType.kSpecialPart: return new SpecialPart(pFiOb);
                // Building-structure kinds, such as managers, items, levels, groups, working
                // planes and queries.
                case eObjectType.kBuildingStructureManager: return new BuildingStructure.BuildingStructureManager(pFiOb);
                case eObjectType.kBuildingStructureObject: return new BuildingStructure.BuildingStructureObject(pFiOb);
                case eObjectType.kBuildingStructureItem: return new BuildingStructure.BuildingStructureItem(pFiOb);
                case eObjectType.kModelViewObject: return new BuildingStructure.ModelViewObject(pFiOb);
                case eObjectType.kBuildingStructureTreeObject: return new BuildingStructure.BuildingStructureTreeObject(pFiOb);
                case eObjectType.kLevelObject: return new BuildingStructure.LevelObject(pFiOb);
                case eObjectType.kObjectsGroup: return new BuildingStructure.ObjectsGroup(pFiOb);
                case eObjectType.kWorkingPlane: return new BuildingStructure.WorkingPlane(pFiOb);
                case eObjectType.kObjectsQuery: return new BuildingStructure.ObjectsQuery(pFiOb);
                case eObjectType.kBuildingStructureManagerListObject: return new BuildingStructure.BuildingStructureManagerListObject(pFiOb);
            }
            // A type with no case here, for example kFilerObject itself, is closed right away so
            // the opened native object is not left without an owner; the caller gets null.
            Module1.adui_FilerObj_close(pFiOb);
            return null;
        }
    }
}
