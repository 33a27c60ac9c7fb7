// Stand-in for the CAD host's native kernel (see Kernel.cs): the native entry points the managed API (004) calls, each
// reading or writing its object's named values in the kernel, in the holders and call styles the API uses.
using System;
using System.Collections.Generic;
using ApiKernel;
using ObjectType = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

internal unsafe partial class Module1
{
    internal static ASAPI.ParametersContainer* ParametersContainer_create() => (ASAPI.ParametersContainer*)Kernel.Create(0, false).Ptr;
    internal static ASAPI.BuildingStructureManager* BuildingStructureManager_get() => (ASAPI.BuildingStructureManager*)Kernel.Open(Kernel.BuildingManager);
    internal static void BuildingStructureManager_linkObject(ASAPI.ConstructionElement* p, ASAPI.OpenDatabase* a)
    {
        var bsm = Kernel.BuildingManager;
        object v;
        if (bsm == null || Kernel.Of(p) == null) return;
        if (!bsm.Values.TryGetValue("Linked", out v)) bsm.Values["Linked"] = v = new List<NativeObject>();
        if (!((List<NativeObject>)v).Contains(Kernel.Of(p))) ((List<NativeObject>)v).Add(Kernel.Of(p));
        Kernel.Touch(bsm);
    }
    internal static ASAPI.BuildingStructureTreeObjectData* BuildingStructureTreeObjectData_createNewNode() => (ASAPI.BuildingStructureTreeObjectData*)Kernel.Create(0, false).Ptr;
    internal static int WorkingPlane_getLinkBehavior(ASAPI.WorkingPlane* p) => Kernel.Get<int>(p, "WorkingPlaneLinkBehavior");
    internal static void WorkingPlane_setLinkBehavior(ASAPI.WorkingPlane* p, int a) => Kernel.Set(p, "WorkingPlaneLinkBehavior", a);
    internal static bool DWGTableUtilities_isActiveLayoutModel() => Kernel.Document != null;
    internal static void adui_FilerObj_close(ASAPI.FilerObject* p)
    {
        var o = Kernel.Of(p);
        if (o == null) return;
        o.OpenCount--;
        if (o.Changed && o.Id != 0 && !o.Erased) Kernel.RaiseObjectEvent(1, o);
        o.Changed = false;
    }
    internal static int AcDbEntity_setLayer(ASAPI.FilerObject* p, GcDbObjectId a, bool b) { Kernel.Set(p, "Layer", *(long*)&a); return 0; }
    internal static int acbActConElem_numDrvConObjs(ASAPI.ActiveConstructionElement* p) => Kernel.Get<NativeObject>(p, "DrvConObj") != null ? 1 : 0;
    internal static ASAPI.PassiveConstructionObject* acbActConElem_getDrvConObj(ASAPI.ActiveConstructionElement* p, int a)
        => a == 0 ? (ASAPI.PassiveConstructionObject*)Kernel.Ref(p, "DrvConObj") : null;
    internal static void FracListFct_AStFilerObj_transformBy(ASAPI.ConstructionElement* p, AstGeomMatrix3d* a) => Kernel.Set(p, "Transform", Kernel.Geo(a));
    internal static int FracListFct_AStConElem_reprMode(ASAPI.ConstructionElement* p) => Kernel.Get<int>(p, "ReprMode");
    internal static void FracListFct_AStConElem_set_reprMode(ASAPI.ConstructionElement* p, short a) => Kernel.Set(p, "ReprMode", a);
    internal static int FracListFct_AStConElem_numReprModes(ASAPI.ConstructionElement* p) => Kernel.Get<int>(p, "NumReprModes");
    internal static int FracListFct_AStConElem_nextVisibleReprMode(ASAPI.ConstructionElement* p, short a) => (a + 1) % Math.Max(1, Kernel.Get<int>(p, "NumReprModes"));
    internal static void FracListFct_AStConElem_nextReprMode(ASAPI.ConstructionElement* p)
        => Kernel.Set(p, "ReprMode", (Kernel.Get<int>(p, "ReprMode") + 1) % Math.Max(1, Kernel.Get<int>(p, "NumReprModes")));
    internal static int FracListFct_AStConElem_compoundReprMode(ASAPI.ConstructionElement* p) => Kernel.Get<int>(p, "CompoundReprMode");
    internal static void FracListFct_AStConElem_set_compoundReprMode(ASAPI.ConstructionElement* p, short a) => Kernel.Set(p, "CompoundReprMode", a);
    internal static bool FracListFct_AStConElem_hasDrvConObj(ASAPI.ConstructionElement* p) => Kernel.Get<NativeObject>(p, "DrvConObj") != null;
    internal static bool FracListFct_AStConElem_geomNotEditable(ASAPI.ConstructionElement* p) => Kernel.Get<bool>(p, "GeomNotEditable");
    internal static void FracListFct_AStConElem_set_drvConObj(ASAPI.ConstructionElement* p, ASAPI.PassiveConstructionObject* a) => Kernel.Set(p, "DrvConObj", Kernel.Obj(a));
    internal static void FracListFct_AStConElem_delReference(ASAPI.ConstructionElement* p) { Kernel.Of(p)?.Values.Remove("DrvConObj"); }
    internal static ASAPI.FilerObject* adfi_FeatureObject_getOwner(ASAPI.FeatureObject* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Owner");
    internal static int adfi_FeatureObject_objectIndex(ASAPI.FeatureObject* p) => Kernel.Get<int>(p, "ObjectIndex");
    internal static void adfi_FeatureObject_setObjectIndex(ASAPI.FeatureObject* p, int a) => Kernel.Set(p, "ObjectIndex", a);
    internal static bool adfi_FeatureObject_isGap(ASAPI.FeatureObject* p) => Kernel.Get<bool>(p, "UseGap");
    internal static void adfi_FeatureObject_setGap(ASAPI.FeatureObject* p, bool a) => Kernel.Set(p, "UseGap", a);
    internal static int adfi_FeatureObject_featureType(ASAPI.FeatureObject* p) => Kernel.Get<int>(p, "FeatureType");
    internal static bool adfi_FeatureObject_isFromFitter(ASAPI.FeatureObject* p) => Kernel.Get<bool>(p, "FromFitter");
    internal static void acptConObj_update(ASAPI.PassiveConstructionObject* p) => Kernel.Touch(Kernel.Of(p));
    internal static void Document_release(ASAPI.Document* p) { }
    internal static ASAPI.OpenDatabase* Document_getDatabase(ASAPI.Document* p) => p == null || Kernel.Of(p) == null ? null : (ASAPI.OpenDatabase*)Kernel.Get<NativeObject>(p, "Database").Ptr;
    internal static void Document_setContextIsExport(ASAPI.Document* p, bool a) => Kernel.Set(p, "ContextIsExport", a);
    internal static bool Document_getContextIsExport(ASAPI.Document* p) => Kernel.Get<bool>(p, "ContextIsExport");
    internal static void Document_startTransaction(ASAPI.Document* p) { Kernel.StartTransaction(); }
    internal static int Document_lock(ASAPI.Document* p) { if (Kernel.Document == null) return 0; Kernel.LockCount++; return 1; }
    internal static long Document_getBuildingManagerObjectId(ASAPI.Document* p) => Kernel.BuildingManager == null ? 0 : Kernel.BuildingManager.Id;
    internal static int Document_unlock(ASAPI.Document* p) { if (Kernel.LockCount == 0) return 0; Kernel.LockCount--; return 1; }
    internal static void Document_endTransaction(ASAPI.Document* p) { Kernel.EndTransaction(); }
    internal static ASAPI.Document* DocumentManager_getCurrentDocument() => Kernel.Document == null ? null : (ASAPI.Document*)Kernel.Document.Ptr;
    internal static void Document_markUndo(ASAPI.Document* p) { Kernel.UndoMarks++; }
    internal static double CircleScrewBoltPattern_getRadius(ASAPI.CircleScrewBoltPattern* p) => Kernel.Get<double>(p, "Radius");
    internal static void CircleScrewBoltPattern_setRadius(ASAPI.CircleScrewBoltPattern* p, double a) => Kernel.Set(p, "Radius", a);
    internal static int CircleScrewBoltPattern_getNumberOfScrews(ASAPI.CircleScrewBoltPattern* p) => Kernel.Get<int>(p, "NumberOfScrews");
    internal static void CircleScrewBoltPattern_setNumberOfScrews(ASAPI.CircleScrewBoltPattern* p, int a) => Kernel.Set(p, "NumberOfScrews", a);
    internal static int ConnectionHoleBeam_getEnd(ASAPI.ConnectionHoleBeam* p) => Kernel.Get<int>(p, "End");
    internal static ASAPI.FilerObject* ConnectionHoleBeam_getBeam(ASAPI.ConnectionHoleBeam* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Owner");
    internal static int CountableScrewBoltPattern_getCountX(ASAPI.CountableScrewBoltPattern* p) => Kernel.Get<int>(p, "CountX");
    internal static void CountableScrewBoltPattern_setCountX(ASAPI.CountableScrewBoltPattern* p, int a) => Kernel.Set(p, "CountX", a);
    internal static int CountableScrewBoltPattern_getCountY(ASAPI.CountableScrewBoltPattern* p) => Kernel.Get<int>(p, "CountY");
    internal static void CountableScrewBoltPattern_setCountY(ASAPI.CountableScrewBoltPattern* p, int a) => Kernel.Set(p, "CountY", a);
    internal static double CountableScrewBoltPattern_getSpacingX(ASAPI.CountableScrewBoltPattern* p) => Kernel.Get<double>(p, "SpacingX");
    internal static void CountableScrewBoltPattern_setSpacingX(ASAPI.CountableScrewBoltPattern* p, double a) => Kernel.Set(p, "SpacingX", a);
    internal static double CountableScrewBoltPattern_getSpacingY(ASAPI.CountableScrewBoltPattern* p) => Kernel.Get<double>(p, "SpacingY");
    internal static void CountableScrewBoltPattern_setSpacingY(ASAPI.CountableScrewBoltPattern* p, double a) => Kernel.Set(p, "SpacingY", a);
    internal static double CountableScrewBoltPattern_getLength(ASAPI.CountableScrewBoltPattern* p) => (Kernel.Get<int>(p, "CountX") - 1) * Kernel.Get<double>(p, "SpacingX");
    internal static double CountableScrewBoltPattern_getHeight(ASAPI.CountableScrewBoltPattern* p) => (Kernel.Get<int>(p, "CountY") - 1) * Kernel.Get<double>(p, "SpacingY");
    internal static double FinitRectScrewBoltPattern_getWx(ASAPI.FinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Wx");
    internal static void FinitRectScrewBoltPattern_setWx(ASAPI.FinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Wx", a);
    internal static double FinitRectScrewBoltPattern_getWy(ASAPI.FinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Wy");
    internal static void FinitRectScrewBoltPattern_setWy(ASAPI.FinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Wy", a);
    internal static double FinitRectScrewBoltPattern_getLength(ASAPI.FinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Length");
    internal static void FinitRectScrewBoltPattern_setLength(ASAPI.FinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Length", a);
    internal static void FinitRectScrewBoltPattern_setLength(ASAPI.FinitRectScrewBoltPattern* p, double a, int b) => Kernel.Set(p, "Length", a);
    internal static double FinitRectScrewBoltPattern_getHeight(ASAPI.FinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Height");
    internal static void FinitRectScrewBoltPattern_setHeight(ASAPI.FinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Height", a);
    internal static void FinitRectScrewBoltPattern_setHeight(ASAPI.FinitRectScrewBoltPattern* p, double a, int b) => Kernel.Set(p, "Height", a);
    internal static int FoldedPlate_getMainFoldId(ASAPI.FoldedPlate* p) => Kernel.Get<NativeObject>(p, "MainFold") == null ? -1 : Kernel.Get<int>((void*)Kernel.Get<NativeObject>(p, "MainFold").Ptr, "Id");
    internal static void FoldedPlate_setMainFoldId(ASAPI.FoldedPlate* p, int a)
        => Kernel.Set(p, "MainFold", new List<NativeObject>(Kernel.Owned(p, "Parent")).Find(f => Kernel.Get<int>((void*)f.Ptr, "Id") == a));
    internal static ASAPI.FilerObject* FoldedPlate_getMainFold(ASAPI.FoldedPlate* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "MainFold");
    internal static void FoldedPlate_setMainFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) => Kernel.Set(p, "MainFold", Kernel.Obj(a));
    internal static ASAPI.FilerObject* FoldedPlate_getFold(ASAPI.FoldedPlate* p, AstGeomPoint3d* a)
    {
        double[] q = Kernel.Pt(a);
        NativeObject best = null;
        foreach (var f in Kernel.Owned(p, "Parent"))
        {
            var at = (double[])f.Values["Position"];
            if (best == null || Kernel.Distance(at, q) < Kernel.Distance((double[])best.Values["Position"], q)) best = f;
        }
        return (ASAPI.FilerObject*)Kernel.Open(best);
    }
    internal static ASAPI.FilerObject* FoldedPlate_getFold(ASAPI.FoldedPlate* p, int a)
        => (ASAPI.FilerObject*)Kernel.Open(new List<NativeObject>(Kernel.Owned(p, "Parent")).Find(f => Kernel.Get<int>((void*)f.Ptr, "Id") == a));
    internal static void FoldedPlate_addFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) => Kernel.Set(a, "Parent", Kernel.Of(p));
    internal static void FoldedPlate_removeFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) { Kernel.Of(a)?.Values.Remove("Parent"); Kernel.Touch(Kernel.Of(p)); }
    internal static void FoldedPlate_update(ASAPI.FoldedPlate* p) => Kernel.Touch(Kernel.Of(p));
    internal static double InfinitRectScrewBoltPattern_getWx(ASAPI.InfinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Wx");
    internal static void InfinitRectScrewBoltPattern_setWx(ASAPI.InfinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Wx", a);
    internal static double InfinitRectScrewBoltPattern_getWy(ASAPI.InfinitRectScrewBoltPattern* p) => Kernel.Get<double>(p, "Wy");
    internal static void InfinitRectScrewBoltPattern_setWy(ASAPI.InfinitRectScrewBoltPattern* p, double a) => Kernel.Set(p, "Wy", a);
    internal static ASAPI.FilerObject* PlateFeat_getPlate(ASAPI.PlateFeat* p, bool a)
    {
        var plate = Kernel.Get<NativeObject>(p, "Owner");
        if (a && plate != null && plate.Type == ObjectType.kPlateFold) plate = Kernel.Get<NativeObject>((void*)plate.Ptr, "Parent");
        return (ASAPI.FilerObject*)Kernel.Open(plate);
    }
    internal static double PlateFeatContour_getGap(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "Gap");
    internal static void PlateFeatContour_setGap(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "Gap", a);
    internal static double PlateFeatContour_getWidth(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "Width");
    internal static void PlateFeatContour_setWidth(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "Width", a);
    internal static double PlateFeatContour_getLength(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "Length");
    internal static void PlateFeatContour_setLength(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "Length", a);
    internal static double PlateFeatContour_getLengthIncrement(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "LengthIncrement");
    internal static void PlateFeatContour_setLengthIncrement(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "LengthIncrement", a);
    internal static double PlateFeatContour_getRadius(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "Radius");
    internal static void PlateFeatContour_setRadius(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "Radius", a);
    internal static double PlateFeatContour_getRadIncrement(ASAPI.PlateFeatContour* p) => Kernel.Get<double>(p, "RadIncrement");
    internal static void PlateFeatContour_setRadIncrement(ASAPI.PlateFeatContour* p, double a) => Kernel.Set(p, "RadIncrement", a);
    internal static void PlateFeatContour_setContourType(ASAPI.PlateFeatContour* p, ASAPI.FilerObject.eContourTypes a) => Kernel.Set(p, "ContourType", a);
    internal static short PlateFeatContour_getNumberOfEcs(ASAPI.PlateFeatContour* p) => Kernel.Get<short>(p, "NumberOfEcs");
    internal static int PlateFeatEdge_getContourIndex(ASAPI.PlateFeatEdge* p) => Kernel.Get<int>(p, "ContourIndex");
    internal static void PlateFeatEdge_setContourIndex(ASAPI.PlateFeatEdge* p, short a) => Kernel.Set(p, "ContourIndex", a);
    internal static int PlateFeatEdge_getEdgeIndex(ASAPI.PlateFeatEdge* p) => Kernel.Get<int>(p, "EdgeIndex");
    internal static void PlateFeatEdge_setEdgeIndex(ASAPI.PlateFeatEdge* p, short a) => Kernel.Set(p, "EdgeIndex", a);
    internal static double PlateFeatShortening_getSuctionDistance(ASAPI.PlateFeatShortening* p) => Kernel.Get<double>(p, "SuctionDistance");
    internal static void PlateFeatShortening_setSuctionDistance(ASAPI.PlateFeatShortening* p, double a) => Kernel.Set(p, "SuctionDistance", a);
    internal static double PlateFeatShortening_getDistance(ASAPI.PlateFeatShortening* p) => Kernel.Get<double>(p, "Distance");
    internal static void PlateFeatShortening_setDistance(ASAPI.PlateFeatShortening* p, double a) => Kernel.Set(p, "Distance", a);
    internal static double PlateFeatShortening_getAngle(ASAPI.PlateFeatShortening* p) => Kernel.Get<double>(p, "Angle");
    internal static void PlateFeatShortening_setAngle(ASAPI.PlateFeatShortening* p, double a) => Kernel.Set(p, "Angle", a);
    internal static double PlateFeatShortening_getStraightCutOffset(ASAPI.PlateFeatShortening* p) => Kernel.Get<double>(p, "StraightCutOffset");
    internal static void PlateFeatShortening_setStraightCutOffset(ASAPI.PlateFeatShortening* p, double a) => Kernel.Set(p, "StraightCutOffset", a);
    internal static bool PlateFeatShortening_isCutStraight(ASAPI.PlateFeatShortening* p) => Kernel.Get<bool>(p, "IsCutStraight");
    internal static void PlateFeatShortening_setIsCutStraight(ASAPI.PlateFeatShortening* p, bool a) => Kernel.Set(p, "IsCutStraight", a);
    internal static int PlateFeatVertex_getContourIndex(ASAPI.PlateFeatVertex* p) => Kernel.Get<int>(p, "ContourIndex");
    internal static void PlateFeatVertex_setContourIndex(ASAPI.PlateFeatVertex* p, short a) => Kernel.Set(p, "ContourIndex", a);
    internal static int PlateFeatVertex_getVertexIndex(ASAPI.PlateFeatVertex* p) => Kernel.Get<int>(p, "VertexIndex");
    internal static void PlateFeatVertex_setVertexIndex(ASAPI.PlateFeatVertex* p, short a) => Kernel.Set(p, "VertexIndex", a);
    internal static double PlateFeatVertFillet_getRadius(ASAPI.PlateFeatVertFillet* p) => Kernel.Get<double>(p, "Radius");
    internal static void PlateFeatVertFillet_setRadius(ASAPI.PlateFeatVertFillet* p, double a) => Kernel.Set(p, "Radius", a);
    internal static double PlateFeatVertFillet_getRadiusIncrement(ASAPI.PlateFeatVertFillet* p) => Kernel.Get<double>(p, "RadiusIncrement");
    internal static void PlateFeatVertFillet_setRadiusIncrement(ASAPI.PlateFeatVertFillet* p, double a) => Kernel.Set(p, "RadiusIncrement", a);
    internal static double PlateFeatVertFillet_getLength1(ASAPI.PlateFeatVertFillet* p) => Kernel.Get<double>(p, "Length1");
    internal static void PlateFeatVertFillet_setLength1(ASAPI.PlateFeatVertFillet* p, double a) => Kernel.Set(p, "Length1", a);
    internal static double PlateFeatVertFillet_getLength2(ASAPI.PlateFeatVertFillet* p) => Kernel.Get<double>(p, "Length2");
    internal static void PlateFeatVertFillet_setLength2(ASAPI.PlateFeatVertFillet* p, double a) => Kernel.Set(p, "Length2", a);
    internal static int PlateFeatVertFillet_getFilletType(ASAPI.PlateFeatVertFillet* p) => Kernel.Get<int>(p, "FilletType");
    internal static void PlateFeatVertFillet_setFilletType(ASAPI.PlateFeatVertFillet* p, ASAPI.FilerObject.eFilletTypes a) => Kernel.Set(p, "FilletType", a);
    internal static int PlateFold_getId(ASAPI.PlateFold* p) => Kernel.Get<int>(p, "Id");
    internal static void PlateFold_setId(ASAPI.PlateFold* p, int a) => Kernel.Set(p, "Id", a);
    internal static ASAPI.FilerObject* PlateFold_getParent(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Parent");
    internal static void PlateFold_setParent(ASAPI.PlateFold* p, ASAPI.FoldedPlate* a) => Kernel.Set(p, "Parent", Kernel.Obj(a));
    internal static ASAPI.FilerObject* PlateFold_getDriver(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Driver");
    internal static ASAPI.FilerObject* PlateFold_getMainPlate(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "MainPlate");
    internal static void Wall_SetLinearEnds(ASAPI.Wall* p, AstGeomPoint3d* a, AstGeomPoint3d* b, bool c)
    {
        Kernel.Set(p, "LinearStart", Kernel.Pt(a));
        Kernel.Set(p, "LinearEnd", Kernel.Pt(b));
        Kernel.Set(p, "VerticalEnds", c);
    }
    internal static double Wall_GetHeight(ASAPI.Wall* p) => Kernel.Get<double>(p, "Height");
    internal static void Wall_SetHeight(ASAPI.Wall* p, double a, bool b) => Kernel.Set(p, "Height", a);
    internal static bool Wall_IsFree(ASAPI.Wall* p) => Kernel.Get<bool>(p, "Free");
}

internal static unsafe partial class NativeApi
{
    internal static ASAPI.FilerObject* BeamMultiContourNotch_GetBeam(ASAPI.BeamMultiContourNotch* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Owner");
    internal static double BeamMultiContourNotch_GetGap(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "Gap");
    internal static void BeamMultiContourNotch_SetGap(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "Gap", a);
    internal static double BeamMultiContourNotch_GetWidth(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "Width");
    internal static void BeamMultiContourNotch_SetWidth(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "Width", a);
    internal static double BeamMultiContourNotch_GetLength(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "Length");
    internal static void BeamMultiContourNotch_SetLength(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "Length", a);
    internal static double BeamMultiContourNotch_GetLengthIncrement(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "LengthIncrement");
    internal static void BeamMultiContourNotch_SetLengthIncrement(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "LengthIncrement", a);
    internal static double BeamMultiContourNotch_GetRadius(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "Radius");
    internal static void BeamMultiContourNotch_SetRadius(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "Radius", a);
    internal static double BeamMultiContourNotch_GetRadIncrement(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<double>(p, "RadIncrement");
    internal static void BeamMultiContourNotch_SetRadIncrement(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "RadIncrement", a);
    internal static void BeamMultiContourNotch_SetContourType(ASAPI.BeamMultiContourNotch* p, ASAPI.FilerObject.eContourTypes a) => Kernel.Set(p, "ContourType", a);
    internal static int BeamMultiContourNotch_GetEnd(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<int>(p, "End");
    internal static void BeamMultiContourNotch_SetEnd(ASAPI.BeamMultiContourNotch* p, ASAPI.Beam.eEnd a) => Kernel.Set(p, "End", a);
    internal static void BeamMultiContourNotch_AddUpperClip(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "UpperClip", a);
    internal static void BeamMultiContourNotch_DelUpperClip(ASAPI.BeamMultiContourNotch* p) { Kernel.Of(p)?.Values.Remove("UpperClip"); }
    internal static void BeamMultiContourNotch_AddLowerClip(ASAPI.BeamMultiContourNotch* p, double a) => Kernel.Set(p, "LowerClip", a);
    internal static void BeamMultiContourNotch_DelLowerClip(ASAPI.BeamMultiContourNotch* p) { Kernel.Of(p)?.Values.Remove("LowerClip"); }
    internal static short BeamMultiContourNotch_GetNumberOfEcs(ASAPI.BeamMultiContourNotch* p) => Kernel.Get<short>(p, "NumberOfEcs");
    internal static void BeamMultiContourNotch_SetUseGap(ASAPI.BeamMultiContourNotch* p, bool a) => Kernel.Set(p, "UseGap", a);
    internal static ASAPI.FilerObject* BeamShortening_GetBeam(ASAPI.BeamShortening* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Owner");
    internal static double BeamShortening_GetInsLength(ASAPI.BeamShortening* p) => Kernel.Get<double>(p, "InsLength");
    internal static void BeamShortening_SetInsLength(ASAPI.BeamShortening* p, double a) => Kernel.Set(p, "InsLength", a);
    internal static double BeamShortening_GetCutStraightOffset(ASAPI.BeamShortening* p) => Kernel.Get<double>(p, "CutStraightOffset");
    internal static void BeamShortening_SetCutStraightOffset(ASAPI.BeamShortening* p, double a) => Kernel.Set(p, "CutStraightOffset", a);
    internal static double BeamShortening_GetCutStraightRelativeOffset(ASAPI.BeamShortening* p) => Kernel.Get<double>(p, "CutStraightRelativeOffset");
    internal static void BeamShortening_SetCutStraightRelativeOffset(ASAPI.BeamShortening* p, double a) => Kernel.Set(p, "CutStraightRelativeOffset", a);
    internal static int BeamShortening_GetCutStraight(ASAPI.BeamShortening* p) => Kernel.Get<int>(p, "CutStraight");
    internal static void BeamShortening_SetCutStraight(ASAPI.BeamShortening* p, bool a) => Kernel.Set(p, "CutStraight", a);
    internal static int BeamShortening_GetCutStraightType(ASAPI.BeamShortening* p) => Kernel.Get<int>(p, "CutStraightType");
    internal static void BeamShortening_SetCutStraightType(ASAPI.BeamShortening* p, int a) => Kernel.Set(p, "CutStraightType", a);
    internal static int BeamShortening_GetEnd(ASAPI.BeamShortening* p) => Kernel.Get<int>(p, "End");
    internal static void BeamShortening_SetEnd(ASAPI.BeamShortening* p, ASAPI.Beam.eEnd a) => Kernel.Set(p, "End", a);
    internal static double BeamShortening_GetAngleOnY(ASAPI.BeamShortening* p) => Kernel.Get<double>(p, "AngleOnY");
    internal static void BeamShortening_SetAngleOnY(ASAPI.BeamShortening* p, double a) => Kernel.Set(p, "AngleOnY", a);
    internal static double BeamShortening_GetAngleOnZ(ASAPI.BeamShortening* p) => Kernel.Get<double>(p, "AngleOnZ");
    internal static void BeamShortening_SetAngleOnZ(ASAPI.BeamShortening* p, double a) => Kernel.Set(p, "AngleOnZ", a);
    internal static short BeamShortening_GetNumberOfEcs(ASAPI.BeamShortening* p) => Kernel.Get<short>(p, "NumberOfEcs");
    internal static void AstGeomVector2d_Assign(AstGeomVector2d* p, AstGeomVector2d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomVector2d), sizeof(AstGeomVector2d));
    internal static void AstGeomVector2d_Release(AstGeomVector2d* p) { }
    internal static void AstGeomVector3d_Assign(AstGeomVector3d* p, AstGeomVector3d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomVector3d), sizeof(AstGeomVector3d));
    internal static void AstGeomVector3d_Release(AstGeomVector3d* p) { }
    internal static void AstGeomMatrix3d_Assign(AstGeomMatrix3d* p, AstGeomMatrix3d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomMatrix3d), sizeof(AstGeomMatrix3d));
    internal static bool CompoundBeam_GetUseCompoundAsOneBeam(ASAPI.CompoundBeam* p) => Kernel.Get<bool>(p, "UseCompoundAsOneBeam");
    internal static void CompoundBeam_SetUseCompoundAsOneBeam(ASAPI.CompoundBeam* p, bool a) => Kernel.Set(p, "UseCompoundAsOneBeam", a);
    internal static void BeamTapered_SetLengthAt(ASAPI.BeamTapered* p, int a, double b) => Kernel.Set(p, "LengthAt" + a, b);
    internal static double BeamTapered_GetLengthAt(ASAPI.BeamTapered* p, int a) => Kernel.Get<double>(p, "LengthAt" + a);
    internal static void BeamTapered_SetHeightAt(ASAPI.BeamTapered* p, int a, double b) => Kernel.Set(p, "HeightAt" + a, b);
    internal static double BeamTapered_GetHeightAt(ASAPI.BeamTapered* p, int a) => Kernel.Get<double>(p, "HeightAt" + a);
    internal static void BeamTapered_AddSegment(ASAPI.BeamTapered* p, double a, double b, double c)
    {
        int n = Kernel.Get<int>(p, "Segments");
        Kernel.Set(p, "LengthAt" + n, a);
        Kernel.Set(p, "HeightAt" + n, b);
        Kernel.Set(p, "WebThicknessAt" + n, c);
        Kernel.Set(p, "Segments", n + 1);
    }
    internal static void BeamTapered_RemoveSegment(ASAPI.BeamTapered* p, int a)
    {
        var o = Kernel.Of(p);
        int n = Kernel.Get<int>(p, "Segments");
        if (o == null || a < 0 || a >= n) return;
        for (int i = a; i < n - 1; i++) foreach (var s in new[] { "LengthAt", "HeightAt", "WebThicknessAt" }) o.Values[s + i] = o.Values[s + (i + 1)];
        Kernel.Set(p, "Segments", n - 1);
    }
    internal static void Camera_setZClipping(ASAPI.Camera* p, ASAPI.Camera.eZClip a, double b, double c)
    {
        Kernel.Set(p, "ZClip", a);
        Kernel.Set(p, "ZClipFront", b);
        Kernel.Set(p, "ZClipBack", c);
    }
    internal static void Camera_setXYExtents(ASAPI.Camera* p, ASAPI.Camera.eXYExtents a, double b, double c)
    {
        Kernel.Set(p, "XYExtents", a);
        Kernel.Set(p, "ExtentX", b);
        Kernel.Set(p, "ExtentY", c);
    }
    internal static double Camera_getScale(ASAPI.Camera* p) => Kernel.Get<double>(p, "Scale");
    internal static void Camera_setScale(ASAPI.Camera* p, double a) => Kernel.Set(p, "Scale", a);
    internal static int Camera_getDetailStyle(ASAPI.Camera* p) => Kernel.Get<int>(p, "DetailStyle");
    internal static int Camera_getDetailStyleLocation(ASAPI.Camera* p) => Kernel.Get<int>(p, "DetailStyleLocation");
    internal static void Camera_transformBy(ASAPI.Camera* p, AstGeomMatrix3d* a) => Kernel.Set(p, "TransformBy", Kernel.Geo(a));
    internal static void Arranger_Destroy(ASAPI.Arranger* p) => Kernel.Free(p);
    internal static ASAPI.Arranger* Arranger_GetCopy(ASAPI.Arranger* p) => (ASAPI.Arranger*)Kernel.Clone(Kernel.Of(p)).Ptr;
    internal static void Arranger_SetFrom(ASAPI.Arranger* p, ASAPI.Arranger* a) => Kernel.Assign(p, a);
    internal static int Arranger_GetType(ASAPI.Arranger* p) => Kernel.Get<int>(p, "Type");
    internal static int Arranger_IsSameWith(ASAPI.Arranger* p, ASAPI.Arranger* a) => Kernel.Same(p, a) ? 1 : 0;
    internal static int Arranger_GetNumberOfElements(ASAPI.Arranger* p) => Kernel.Get<int>(p, "NumberOfElements");
    internal static void Arranger_SetNumberOfElements(ASAPI.Arranger* p, int a) => Kernel.Set(p, "NumberOfElements", a);
    internal static double Arranger_getWx(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Wx");
    internal static void Arranger_setWx(ASAPI.Arranger* p, double a) => Kernel.Set(p, "Wx", a);
    internal static double Arranger_getWy(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Wy");
    internal static void Arranger_setWy(ASAPI.Arranger* p, double a) => Kernel.Set(p, "Wy", a);
    internal static double Arranger_getDx(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Dx");
    internal static void Arranger_setDx(ASAPI.Arranger* p, double a) => Kernel.Set(p, "Dx", a);
    internal static double Arranger_getDy(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Dy");
    internal static void Arranger_setDy(ASAPI.Arranger* p, double a) => Kernel.Set(p, "Dy", a);
    internal static int Arranger_getNx(ASAPI.Arranger* p) => Kernel.Get<int>(p, "Nx");
    internal static void Arranger_setNx(ASAPI.Arranger* p, int a) => Kernel.Set(p, "Nx", a);
    internal static int Arranger_getNy(ASAPI.Arranger* p) => Kernel.Get<int>(p, "Ny");
    internal static void Arranger_setNy(ASAPI.Arranger* p, int a) => Kernel.Set(p, "Ny", a);
    internal static int Arranger_GetBoundedSide(ASAPI.Arranger* p) => Kernel.Get<int>(p, "BoundedSide");
    internal static void Arranger_SetBoundedSide(ASAPI.Arranger* p, ASAPI.Arranger.eBoundedSide a) => Kernel.Set(p, "BoundedSide", a);
    internal static double Arranger_GetWidth(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Width");
    internal static void Arranger_SetWidth(ASAPI.Arranger* p, double a, ASAPI.Arranger.eFixSide b) => Kernel.Set(p, "Width", a);
    internal static double Arranger_GetLength(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Length");
    internal static void Arranger_SetLength(ASAPI.Arranger* p, double a, ASAPI.Arranger.eFixSide b) => Kernel.Set(p, "Length", a);
    internal static double Arranger_GetRadius(ASAPI.Arranger* p) => Kernel.Get<double>(p, "Radius");
    internal static void Arranger_SetRadius(ASAPI.Arranger* p, double a) => Kernel.Set(p, "Radius", a);
    internal static double Arranger_GetAngleToElement(ASAPI.Arranger* p, int a)
        => Kernel.Get<int>(p, "NumberOfElements") == 0 ? 0.0 : 2 * Math.PI * a / Kernel.Get<int>(p, "NumberOfElements");
    internal static void Arranger_SetMatLocal2ObjectCS(ASAPI.Arranger* p, AstGeomMatrix2d* a) => Kernel.Set(p, "MatLocal2ObjectCS", Kernel.Geo(a));

    internal static class Entity
    {
        internal static class PlateContourNotch
        {
            internal static double GetGap(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "Gap");
            internal static void SetGap(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "Gap", a);
            internal static double GetWidth(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "Width");
            internal static void SetWidth(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "Width", a);
            internal static double GetLength(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "Length");
            internal static void SetLength(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "Length", a);
            internal static double GetLengthIncr(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "LengthIncr");
            internal static void SetLengthIncr(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "LengthIncr", a);
            internal static double GetRadius(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "Radius");
            internal static void SetRadius(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "Radius", a);
            internal static double GetRadiusIncr(ASAPI.PlateContourNotch* p) => Kernel.Get<double>(p, "RadiusIncr");
            internal static void SetRadiusIncr(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "RadiusIncr", a);
            internal static void SetContourType(ASAPI.PlateContourNotch* p, ASAPI.FilerObject.eContourTypes a) => Kernel.Set(p, "ContourType", a);
            internal static bool GetIsStraightCut(ASAPI.PlateContourNotch* p) => Kernel.Get<bool>(p, "IsStraightCut");
            internal static void SetIsStraightCut(ASAPI.PlateContourNotch* p, bool a) => Kernel.Set(p, "IsStraightCut", a);
            internal static void SetUpperClip(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "UpperClip", a);
            internal static void DelUpperClip(ASAPI.PlateContourNotch* p) { Kernel.Of(p)?.Values.Remove("UpperClip"); }
            internal static void SetLowerClip(ASAPI.PlateContourNotch* p, double a) => Kernel.Set(p, "LowerClip", a);
            internal static void DelLowerClip(ASAPI.PlateContourNotch* p) { Kernel.Of(p)?.Values.Remove("LowerClip"); }
            internal static short GetNumberOfEcs(ASAPI.PlateContourNotch* p) => Kernel.Get<short>(p, "NumberOfEcs");
        }

        internal static class FeatureObject
        {
            internal static void SetUseGap(ASAPI.FeatureObject* p, bool a) => Kernel.Set(p, "UseGap", a);
        }
    }

    internal static class UserInteraction
    {
        internal static bool ExistsPickFirstSet() => Kernel.Selection.Count > 0;
    }
}

internal static unsafe class NativeMethods
{
    internal static void Hole_Delete(ASAPI.Hole* p) => Kernel.Free(p);
    internal static int Hole_getType(ASAPI.Hole* p) => Kernel.Get<int>(p, "Type");
    internal static double Hole_getDiameter(ASAPI.Hole* p) => Kernel.Get<double>(p, "Diameter");
    internal static void Hole_setDiameter(ASAPI.Hole* p, double a) => Kernel.Set(p, "Diameter", a);
    internal static ASAPI.Hole* Hole_GetCopy(ASAPI.Hole* p) => (ASAPI.Hole*)Kernel.Clone(Kernel.Of(p)).Ptr;
    internal static bool Hole_Equal(ASAPI.Hole* p, ASAPI.Hole* a) => Kernel.Same(p, a);
    internal static void Hole_Assign(ASAPI.Hole* p, ASAPI.Hole* a) => Kernel.Assign(p, a);
    internal static double SlottedHole_getSlotLength(ASAPI.SlottedHole* p) => Kernel.Get<double>(p, "SlotLength");
    internal static void SlottedHole_setSlotLength(ASAPI.SlottedHole* p, double a) => Kernel.Set(p, "SlotLength", a);
    internal static int SlottedHole_getSlotDirection(ASAPI.SlottedHole* p) => Kernel.Get<int>(p, "SlotDirection");
    internal static void SlottedHole_setSlotDirection(ASAPI.SlottedHole* p, ASAPI.SlottedHole.eDirection a) => Kernel.Set(p, "SlotDirection", a);
    internal static double PlateFeatWeldFillet_getRadius(ASAPI.PlateFeatWeldFillet* p) => Kernel.Get<double>(p, "Radius");
    internal static void PlateFeatWeldFillet_setRadius(ASAPI.PlateFeatWeldFillet* p, double a, bool b) => Kernel.Set(p, "Radius", a);
    internal static double PlateFeatWeldFillet_getIncrement(ASAPI.PlateFeatWeldFillet* p) => Kernel.Get<double>(p, "Increment");
    internal static void PlateFeatWeldFillet_setIncrement(ASAPI.PlateFeatWeldFillet* p, double a) => Kernel.Set(p, "Increment", a);
    internal static int PlateFeatWeldFillet_getFilletType(ASAPI.PlateFeatWeldFillet* p) => Kernel.Get<int>(p, "FilletType");
    internal static void PlateFeatWeldFillet_setFilletType(ASAPI.PlateFeatWeldFillet* p, ASAPI.FilerObject.eFilletTypes a) => Kernel.Set(p, "FilletType", a);
    internal static void PlateFeatWeldPreparation_SetUseEqualisationOnLeft(ASAPI.PlateFeatWeldPreparation* p, bool a, bool b) => Kernel.Set(p, "UseEqualisationOnLeft", a);
    internal static void PlateFeatWeldPreparation_SetUseEqualisationOnRight(ASAPI.PlateFeatWeldPreparation* p, bool a, bool b) => Kernel.Set(p, "UseEqualisationOnRight", a);
    internal static bool PlateFeatWeldPreparation_isVisible(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<bool>(p, "Visible");
    internal static void PlateFeatWeldPreparation_setVisible(ASAPI.PlateFeatWeldPreparation* p, bool a) => Kernel.Set(p, "Visible", a);
    internal static double PlateFeatWeldPreparation_getStartOffset(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<double>(p, "StartOffset");
    internal static void PlateFeatWeldPreparation_setStartOffset(ASAPI.PlateFeatWeldPreparation* p, double a) => Kernel.Set(p, "StartOffset", a);
    internal static double PlateFeatWeldPreparation_getEndOffset(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<double>(p, "EndOffset");
    internal static void PlateFeatWeldPreparation_setEndOffset(ASAPI.PlateFeatWeldPreparation* p, double a) => Kernel.Set(p, "EndOffset", a);
    internal static double PlateFeatWeldPreparation_getDistanceOnX(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<double>(p, "DistanceOnX");
    internal static void PlateFeatWeldPreparation_setDistanceOnX(ASAPI.PlateFeatWeldPreparation* p, double a) => Kernel.Set(p, "DistanceOnX", a);
    internal static double PlateFeatWeldPreparation_getDistanceOnY(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<double>(p, "DistanceOnY");
    internal static void PlateFeatWeldPreparation_setDistanceOnY(ASAPI.PlateFeatWeldPreparation* p, double a, bool b) => Kernel.Set(p, "DistanceOnY", a);
    internal static int PlateFeatWeldPreparation_getPlateSide(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<int>(p, "PlateSide");
    internal static void PlateFeatWeldPreparation_setPlateSide(ASAPI.PlateFeatWeldPreparation* p, int a) => Kernel.Set(p, "PlateSide", a);
    internal static bool PlateFeatWeldPreparation_getUseEqualisationOnRight(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<bool>(p, "UseEqualisationOnRight");
    internal static bool PlateFeatWeldPreparation_getUseEqualisationOnLeft(ASAPI.PlateFeatWeldPreparation* p) => Kernel.Get<bool>(p, "UseEqualisationOnLeft");
    internal static ASAPI.ProjectData* ProjectDataManager_GetProjectData() => Kernel.ProjectData == null ? null : (ASAPI.ProjectData*)Kernel.ProjectData.Ptr;
    internal static ASAPI.ProjectData* ProjectDataManager_GetProjectData(ASAPI.OpenDatabase* p)
        => Kernel.Of(p) != Kernel.Database || Kernel.ProjectData == null ? null : (ASAPI.ProjectData*)Kernel.ProjectData.Ptr;
    internal static double SpecialPart_get_Weight(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "Weight");
    internal static void SpecialPart_put_Weight(ASAPI.SpecialPart* p, double a) => Kernel.Set(p, "Weight", a);
    internal static double SpecialPart_get_Scale(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "Scale");
    internal static void SpecialPart_put_Scale(ASAPI.SpecialPart* p, double a) => Kernel.Set(p, "Scale", a);
    internal static double SpecialPart_get_PaintArea(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "PaintArea");
    internal static void SpecialPart_put_PaintArea(ASAPI.SpecialPart* p, double a) => Kernel.Set(p, "PaintArea", a);
    internal static double SpecialPart_get_Length(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "Length");
    internal static double SpecialPart_get_Width(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "Width");
    internal static double SpecialPart_get_Depth(ASAPI.SpecialPart* p) => Kernel.Get<double>(p, "Depth");
    internal static int StraightBeam_hasValidSawCut(ASAPI.StraightBeam* p) => Kernel.Get<int>(p, "HasValidSawCut");
    internal static ASAPI.FilerObject* StudShear_Connect(ASAPI.StudShear* p, ASAPI.FilerObject* a, void* b)
    {
        var w = Kernel.Create(ObjectType.kWeldStraight, true);
        w.Values["Stud"] = Kernel.Of(p);
        w.Values["Connected"] = Kernel.Of(a);
        w.Values["Transform"] = Kernel.Geo((AstGeomMatrix3d*)b);
        Kernel.RaiseObjectEvent(0, w);
        return (ASAPI.FilerObject*)Kernel.Open(w);
    }
    internal static double WeldPattern_getThickness(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => Kernel.Get<double>(p, "Thickness" + (int)a);
    internal static void WeldPattern_setThickness(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, double b) => Kernel.Set(p, "Thickness" + (int)a, b);
    internal static int WeldPattern_getFaceShape(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => Kernel.Get<int>(p, "FaceShape" + (int)a);
    internal static void WeldPattern_setFaceShape(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, ASAPI.WeldPattern.eWeldSurface b)
        => Kernel.Set(p, "FaceShape" + (int)a, b);
    internal static int WeldPattern_getExecuting(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => Kernel.Get<int>(p, "Executing" + (int)a);
    internal static void WeldPattern_setExecuting(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, ASAPI.WeldPattern.eExecType b)
        => Kernel.Set(p, "Executing" + (int)a, b);
    internal static int WeldPattern_IsCombiWelding(ASAPI.WeldPattern* p) => Kernel.Get<int>(p, "CombiWelding");
    internal static int WeldPattern_getWeldType(ASAPI.WeldPattern* p) => Kernel.Get<int>(p, "WeldType");
    internal static void WeldPattern_setWeldType(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eWeldType a) => Kernel.Set(p, "WeldType", a);
    internal static bool WeldPattern_IsClosed(ASAPI.WeldPattern* p) => Kernel.Get<bool>(p, "Closed");
    internal static void WeldPattern_setAsClosed(ASAPI.WeldPattern* p, bool a) => Kernel.Set(p, "Closed", a);
    internal static double WeldPattern_getThickness(ASAPI.WeldPattern* p) => Kernel.Get<double>(p, "Thickness");
    internal static void WeldPattern_setThickness(ASAPI.WeldPattern* p, double a) => Kernel.Set(p, "Thickness", a);
    internal static double WeldPattern_getLength(ASAPI.WeldPattern* p) => Kernel.Get<double>(p, "Length");
    internal static int WeldPattern_getAssemblyLocation(ASAPI.WeldPattern* p) => Kernel.Get<int>(p, "AssemblyLocation");
    internal static void WeldPattern_setAssemblyLocation(ASAPI.WeldPattern* p, int a) => Kernel.Set(p, "AssemblyLocation", a);
    internal static double WeldPattern_getSeamDistance(ASAPI.WeldPattern* p) => Kernel.Get<double>(p, "SeamDistance");
    internal static void WeldPattern_setSeamDistance(ASAPI.WeldPattern* p, double a) => Kernel.Set(p, "SeamDistance", a);
    internal static double WeldPattern_getSingleSeamLength(ASAPI.WeldPattern* p) => Kernel.Get<double>(p, "SingleSeamLength");
    internal static void WeldPattern_setSingleSeamLength(ASAPI.WeldPattern* p, double a) => Kernel.Set(p, "SingleSeamLength", a);
}

internal static unsafe class SimpleNativeAPIs
{
    internal static int GetGratingGratingType(ASAPI.Grating* p) => Kernel.Get<int>(p, "GratingGratingType");
    internal static void SetGratingGratingType(ASAPI.Grating* p, ASAPI.Grating.eGratingType a) => Kernel.Set(p, "GratingGratingType", a);
    internal static bool GetGratingGratingUseStandardHatch(ASAPI.Grating* p) => Kernel.Get<bool>(p, "GratingGratingUseStandardHatch");
    internal static void SetGratingGratingUseStandardHatch(ASAPI.Grating* p, bool a) => Kernel.Set(p, "GratingGratingUseStandardHatch", a);
    internal static int GetGratingConnectorType(ASAPI.Grating* p) => Kernel.Get<int>(p, "GratingConnectorType");
    internal static void SetGratingConnectorType(ASAPI.Grating* p, ASAPI.Grating.eConnectorType a) => Kernel.Set(p, "GratingConnectorType", a);
    internal static int GetGratingConnectorQuantity(ASAPI.Grating* p) => Kernel.Get<int>(p, "GratingConnectorQuantity");
    internal static void SetGratingConnectorQuantity(ASAPI.Grating* p, int a) => Kernel.Set(p, "GratingConnectorQuantity", a);
    internal static bool GetGratingIsTopOnUpperPlane(ASAPI.Grating* p) => Kernel.Get<bool>(p, "GratingIsTopOnUpperPlane");
    internal static void SetGratingIsTopOnUpperPlane(ASAPI.Grating* p, bool a) => Kernel.Set(p, "GratingIsTopOnUpperPlane", a);
    internal static void SetGratingDirection(ASAPI.Grating* p, AstGeomVector3d* a) => Kernel.Set(p, "GratingDirection", Kernel.Geo(a));
    internal static void SetGratingRotateDirectionBy(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingRotateDirectionBy", a);
    internal static bool GetGratingMatCoatDBDefined(ASAPI.Grating* p) => Kernel.Get<bool>(p, "GratingMatCoatDBDefined");
    internal static void SetGratingMatCoatDBDefined(ASAPI.Grating* p, bool a) => Kernel.Set(p, "GratingMatCoatDBDefined", a);
    internal static double GetGratingWidthExtensionLeft(ASAPI.Grating* p) => Kernel.Get<double>(p, "GratingWidthExtensionLeft");
    internal static void SetGratingWidthExtensionLeft(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingWidthExtensionLeft", a);
    internal static double GetGratingWidthExtensionRight(ASAPI.Grating* p) => Kernel.Get<double>(p, "GratingWidthExtensionRight");
    internal static void SetGratingWidthExtensionRight(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingWidthExtensionRight", a);
    internal static bool GetGratingUseStandardED(ASAPI.Grating* p) => Kernel.Get<bool>(p, "GratingUseStandardED");
    internal static void SetGratingUseStandardED(ASAPI.Grating* p, bool a) => Kernel.Set(p, "GratingUseStandardED", a);
    internal static double GetGratingEDValue(ASAPI.Grating* p) => Kernel.Get<double>(p, "GratingEDValue");
    internal static void SetGratingEDValue(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingEDValue", a);
    internal static double GetGratingOEDValue(ASAPI.Grating* p) => Kernel.Get<double>(p, "GratingOEDValue");
    internal static int GetGratingConnectorKey(ASAPI.Grating* p) => Kernel.Get<int>(p, "GratingConnectorKey");
    internal static void SetGratingConnectorKey(ASAPI.Grating* p, int a) => Kernel.Set(p, "GratingConnectorKey", a);
    internal static void SetGratingLengthCalculated(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingLengthCalculated", a);
    internal static void SetGratingWidthCalculated(ASAPI.Grating* p, double a) => Kernel.Set(p, "GratingWidthCalculated", a);
    internal static double CalculateGratingPaintArea(ASAPI.Grating* p) => Kernel.Get<double>(p, "CalculateGratingPaintArea");
    internal static int NumberOfBearingBars(ASAPI.Grating* p) => Kernel.Get<int>(p, "NumberOfBearingBars");
    internal static int NumberOfCrossBars(ASAPI.Grating* p) => Kernel.Get<int>(p, "NumberOfCrossBars");
    internal static double BearingBarSpacingDistance(ASAPI.Grating* p) => Kernel.Get<double>(p, "BearingBarSpacingDistance");
    internal static double CrossBarSpacingDistance(ASAPI.Grating* p) => Kernel.Get<double>(p, "CrossBarSpacingDistance");
    internal static int BearingBarSpacingKey(ASAPI.Grating* p) => Kernel.Get<int>(p, "BearingBarSpacingKey");
    internal static int CrossBarSpacingKey(ASAPI.Grating* p) => Kernel.Get<int>(p, "CrossBarSpacingKey");
    internal static double ThicknessOfABearingBar(ASAPI.Grating* p) => Kernel.Get<double>(p, "ThicknessOfABearingBar");
    internal static double ThicknessOfACrossBar(ASAPI.Grating* p) => Kernel.Get<double>(p, "ThicknessOfACrossBar");
}

internal static unsafe class RenreDexAPImanaged
{
    internal static ASAPI.Arranger* getArranger(ASAPI.Connector* p) => (ASAPI.Arranger*)Kernel.Copy(p, "Arranger");
    internal static void setArranger(ASAPI.Connector* p, ASAPI.Arranger* a) => Kernel.Set(p, "Arranger", Kernel.Clone(Kernel.Of(a)));
    internal static int getArrangerType(ASAPI.Connector* p) => Kernel.Get<int>(p, "ArrangerType");
    internal static void setArrangerType(ASAPI.Connector* p, ASAPI.Arranger.eArrangerType a) => Kernel.Set(p, "ArrangerType", a);
    internal static double getBoltDiameter(ASAPI.Connector* p) => Kernel.Get<double>(p, "BoltDiameter");
    internal static void setBoltDiameter(ASAPI.Connector* p, double a) => Kernel.Set(p, "BoltDiameter", a);
    internal static double getBoltLength(ASAPI.Connector* p) => Kernel.Get<double>(p, "BoltLength");
    internal static void setBoltLength(ASAPI.Connector* p, double a) => Kernel.Set(p, "BoltLength", a);
    internal static double getRadius(ASAPI.Connector* p) => Kernel.Get<double>(p, "Radius");
    internal static void setRadius(ASAPI.Connector* p, double a) => Kernel.Set(p, "Radius", a);
    internal static double getDx(ASAPI.Connector* p) => Kernel.Get<double>(p, "Dx");
    internal static void setDx(ASAPI.Connector* p, double a) => Kernel.Set(p, "Dx", a);
    internal static double getDy(ASAPI.Connector* p) => Kernel.Get<double>(p, "Dy");
    internal static void setDy(ASAPI.Connector* p, double a) => Kernel.Set(p, "Dy", a);
    internal static int getNx(ASAPI.Connector* p) => Kernel.Get<int>(p, "Nx");
    internal static void setNx(ASAPI.Connector* p, int a) => Kernel.Set(p, "Nx", a);
    internal static int getNy(ASAPI.Connector* p) => Kernel.Get<int>(p, "Ny");
    internal static void setNy(ASAPI.Connector* p, int a) => Kernel.Set(p, "Ny", a);
    internal static double getLength(ASAPI.Connector* p) => Kernel.Get<double>(p, "Length");
    internal static void setLength(ASAPI.Connector* p, double a) => Kernel.Set(p, "Length", a);
    internal static double getWidth(ASAPI.Connector* p) => Kernel.Get<double>(p, "Width");
    internal static void setWidth(ASAPI.Connector* p, double a) => Kernel.Set(p, "Width", a);
    internal static double getWx(ASAPI.Connector* p) => Kernel.Get<double>(p, "Wx");
    internal static void setWx(ASAPI.Connector* p, double a) => Kernel.Set(p, "Wx", a);
    internal static double getWy(ASAPI.Connector* p) => Kernel.Get<double>(p, "Wy");
    internal static void setWy(ASAPI.Connector* p, double a) => Kernel.Set(p, "Wy", a);
    internal static int getNumberOfElements(ASAPI.Connector* p) => Kernel.Get<int>(p, "NumberOfElements");
    internal static void setNumberOfElements(ASAPI.Connector* p, int a) => Kernel.Set(p, "NumberOfElements", a);
    internal static double getBoltHeadDiameter(ASAPI.Connector* p) => Kernel.Get<double>(p, "BoltHeadDiameter");
    internal static double getBoltHeadHeight(ASAPI.Connector* p) => Kernel.Get<double>(p, "BoltHeadHeight");
}

internal static unsafe class ABuildingStructureFunctionalities
{
    internal static void updateObjectsVisibility(bool p, int a)
    {
        if (Kernel.BuildingManager == null) return;
        Kernel.BuildingManager.Values["ObjectsVisible"] = p;
        Kernel.BuildingManager.Values["VisibilityMode"] = a;
    }
}

internal static unsafe class AscdDatabaseManager
{
    internal static ASAPI.OpenDatabase* getCurrentDatabase() => Kernel.Database == null ? null : (ASAPI.OpenDatabase*)Kernel.Database.Ptr;
}

namespace ASAPI
{
    internal static unsafe partial class Module1
    {
        internal static ASAPI.Arranger* ConnectionHoleFeature_getArranger(ASAPI.ConnectionHoleFeature* p) => (ASAPI.Arranger*)Kernel.Copy(p, "Arranger");
        internal static void ConnectionHoleFeature_setArranger(ASAPI.ConnectionHoleFeature* p, ASAPI.Arranger* a) => Kernel.Set(p, "Arranger", Kernel.Clone(Kernel.Of(a)));
        internal static ASAPI.Hole* ConnectionHoleFeature_getHole(ASAPI.ConnectionHoleFeature* p) => (ASAPI.Hole*)Kernel.Copy(p, "Hole");
        internal static void ConnectionHoleFeature_setHole(ASAPI.ConnectionHoleFeature* p, ASAPI.Hole* a) => Kernel.Set(p, "Hole", Kernel.Clone(Kernel.Of(a)));
        internal static double ConnectionHoleFeature_getDepth(ASAPI.ConnectionHoleFeature* p) => Kernel.Get<double>(p, "Depth");
        internal static void ConnectionHoleFeature_setDepth(ASAPI.ConnectionHoleFeature* p, double a) => Kernel.Set(p, "Depth", a);
        internal static void ConnectionHoleFeature_setDepth(ASAPI.ConnectionHoleFeature* p, AstGeomPoint3d* a) => Kernel.Set(p, "DepthPoint", Kernel.Pt(a));
        internal static double ConnectionHoleFeature_getAngle(ASAPI.ConnectionHoleFeature* p) => Kernel.Get<double>(p, "Angle");
        internal static void ConnectionHoleFeature_setAngle(ASAPI.ConnectionHoleFeature* p, double a) => Kernel.Set(p, "Angle", a);
        internal static void ConnectionHoleFeature_translate(ASAPI.ConnectionHoleFeature* p, AstGeomVector3d* a) => Kernel.Set(p, "Offset", Kernel.Geo(a));
        internal static bool ConnectionHoleFeature_isHoleControlledByBolt(ASAPI.ConnectionHoleFeature* p) => Kernel.Get<bool>(p, "HoleControlledByBolt");
        internal static ASAPI.FilerObject* ConnectionHoleFeature_getBoltController(ASAPI.ConnectionHoleFeature* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "BoltController");
        internal static bool ConnectionHoleFeature_isHoleControlledByAnchor(ASAPI.ConnectionHoleFeature* p) => Kernel.Get<bool>(p, "HoleControlledByAnchor");
        internal static bool ConnectionHoleFeature_isSameAs(ASAPI.ConnectionHoleFeature* p, ASAPI.ConnectionHoleFeature* a)
            => Kernel.SameParts(p, a, "Hole") && Kernel.SameParts(p, a, "Arranger");
        internal static int AtomicElement_delAllFeatures(ASAPI.AtomicElement* p) { foreach (var f in Kernel.Owned(p, "Owner")) f.Erased = true; Kernel.Touch(Kernel.Of(p)); return 0; }
        internal static short AtomicElement_numFeatures(ASAPI.AtomicElement* p) => (short)new List<NativeObject>(Kernel.Owned(p, "Owner")).Count;
        internal static bool AtomicElement_getUnwind(ASAPI.AtomicElement* p) => Kernel.Get<bool>(p, "Unwind");
        internal static void AtomicElement_setUnwind(ASAPI.AtomicElement* p, bool a) => Kernel.Set(p, "Unwind", a);
        internal static double AtomicElement_getUnwindStartFactor(ASAPI.AtomicElement* p) => Kernel.Get<double>(p, "UnwindStartFactor");
        internal static void AtomicElement_setUnwindStartFactor(ASAPI.AtomicElement* p, double a) => Kernel.Set(p, "UnwindStartFactor", a);
        internal static double AtomicElement_getSpecificGravity(ASAPI.AtomicElement* p) => Kernel.Get<double>(p, "SpecificGravity");
        internal static int AtomicElement_getNumberOfHoles(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "NumberOfHoles");
        internal static int AtomicElement_getExplicitQuantity(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "ExplicitQuantity");
        internal static bool AtomicElement_getIsMainPart(ASAPI.AtomicElement* p) => Kernel.Get<bool>(p, "IsMainPart");
        internal static void AtomicElement_setIsMainPart(ASAPI.AtomicElement* p, bool a) => Kernel.Set(p, "IsMainPart", a);
        internal static bool AtomicElement_getIsAttachedPart(ASAPI.AtomicElement* p) => Kernel.Get<bool>(p, "IsAttachedPart");
        internal static int AtomicElement_getSinglePartUsedForNumbering(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "SinglePartUsedForNumbering");
        internal static void AtomicElement_setSinglePartUsedForNumbering(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "SinglePartUsedForNumbering", a);
        internal static int AtomicElement_getMainPartUsedForNumbering(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "MainPartUsedForNumbering");
        internal static void AtomicElement_setMainPartUsedForNumbering(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "MainPartUsedForNumbering", a);
        internal static int AtomicElement_getSinglePartUsedForBOM(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "SinglePartUsedForBOM");
        internal static void AtomicElement_setSinglePartUsedForBOM(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "SinglePartUsedForBOM", a);
        internal static int AtomicElement_getMainPartUsedForBOM(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "MainPartUsedForBOM");
        internal static void AtomicElement_setMainPartUsedForBOM(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "MainPartUsedForBOM", a);
        internal static int AtomicElement_getSinglePartUsedForCollisionCheck(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "SinglePartUsedForCollisionCheck");
        internal static void AtomicElement_setSinglePartUsedForCollisionCheck(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "SinglePartUsedForCollisionCheck", a);
        internal static int AtomicElement_getMainPartUsedForCollisionCheck(ASAPI.AtomicElement* p) => Kernel.Get<int>(p, "MainPartUsedForCollisionCheck");
        internal static void AtomicElement_setMainPartUsedForCollisionCheck(ASAPI.AtomicElement* p, int a) => Kernel.Set(p, "MainPartUsedForCollisionCheck", a);
        internal static double MainAlias_getStandardWeight(ASAPI.MainAlias* p, int a, int b) => Kernel.Get<double>(p, "StandardWeight");
        internal static double ExtendedHole_getAlpha_e(ASAPI.ExtendedHole* p) => Kernel.Get<double>(p, "E");
        internal static void ExtendedHole_setAlpha_e(ASAPI.ExtendedHole* p, double a) => Kernel.Set(p, "E", a);
        internal static double ExtendedHole_getSunkDepth(ASAPI.ExtendedHole* p) => Kernel.Get<double>(p, "SunkDepth");
        internal static void ExtendedHole_setSunkDepth(ASAPI.ExtendedHole* p, double a) => Kernel.Set(p, "SunkDepth", a);
        internal static double ExtendedHole_getHeadDiameter(ASAPI.ExtendedHole* p) => Kernel.Get<double>(p, "HeadDiameter");
        internal static void ExtendedHole_setHeadDiameter(ASAPI.ExtendedHole* p, double a) => Kernel.Set(p, "HeadDiameter", a);
        internal static bool ExtendedHole_isTappingRight(ASAPI.ExtendedHole* p) => Kernel.Get<bool>(p, "TappingRight");
        internal static void ExtendedHole_setIsTappingRight(ASAPI.ExtendedHole* p, bool a) => Kernel.Set(p, "TappingRight", a);
        internal static double Beam_getWeight(ASAPI.Beam* p, int a) => Kernel.Get<double>(p, "WeightPerMeter") * Beam_getSysLength(p) / 1000;
        internal static double Beam_getWeightPerMeter(ASAPI.Beam* p) => Kernel.Get<double>(p, "WeightPerMeter");
        internal static int Beam_setXRotation(ASAPI.Beam* p, double a) { Kernel.Set(p, "XRotation", a); return 0; }
        internal static void Beam_setUpDownTag(ASAPI.Beam* p, AstGeomPoint3d* a, ASAPI.Beam.eTag b) { Kernel.Set(p, "UpDownTagPoint", Kernel.Pt(a)); Kernel.Set(p, "UpDownTag", b); }
        internal static double Beam_getSysLength(ASAPI.Beam* p)
            => Kernel.Get<double[]>(p, "SysStart") == null || Kernel.Get<double[]>(p, "SysEnd") == null
            ? Kernel.Get<double>(p, "SysLength") : Kernel.Distance(Kernel.Get<double[]>(p, "SysStart"), Kernel.Get<double[]>(p, "SysEnd"));
        internal static int Beam_getRefAxis(ASAPI.Beam* p) => Kernel.Get<int>(p, "RefAxis");
        internal static void Beam_setRefAxis(ASAPI.Beam* p, ASAPI.Beam.eRefAxis a) => Kernel.Set(p, "RefAxis", a);
        internal static double Beam_getAngle(ASAPI.Beam* p) => Kernel.Get<double>(p, "Angle");
        internal static void Beam_setAngle(ASAPI.Beam* p, double a) => Kernel.Set(p, "Angle", a);
        internal static double Beam_getShrinkValue(ASAPI.Beam* p) => Kernel.Get<double>(p, "ShrinkValue");
        internal static void Beam_setLengthOffset(ASAPI.Beam* p, double a, double b) { Kernel.Set(p, "StartOffset", a); Kernel.Set(p, "EndOffset", b); }
        internal static bool Beam_getCrossSectionMirrored(ASAPI.Beam* p) => Kernel.Get<bool>(p, "CrossSectionMirrored");
        internal static void Beam_setCrossSectionMirrored(ASAPI.Beam* p, bool a) => Kernel.Set(p, "CrossSectionMirrored", a);
        internal static bool Beam_setSysStartOrEnd(ASAPI.Beam* p, AstGeomPoint3d* a)
        {
            double[] q = Kernel.Pt(a), s = Kernel.Get<double[]>(p, "SysStart"), e = Kernel.Get<double[]>(p, "SysEnd");
            if (s == null || e == null) return false;
            Kernel.Set(p, Kernel.Distance(q, s) <= Kernel.Distance(q, e) ? "SysStart" : "SysEnd", q);
            return true;
        }
        internal static double Beam_getSegmentDeviation(ASAPI.Beam* p) => Kernel.Get<double>(p, "SegmentDeviation");
        internal static void Beam_setSegmentDeviation(ASAPI.Beam* p, double a) => Kernel.Set(p, "SegmentDeviation", a);
        internal static double BeamFeatEdge_getStartOffset(ASAPI.BeamFeatEdge* p) => Kernel.Get<double>(p, "StartOffset");
        internal static void BeamFeatEdge_setStartOffset(ASAPI.BeamFeatEdge* p, double a) => Kernel.Set(p, "StartOffset", a);
        internal static double BeamFeatEdge_getEndOffset(ASAPI.BeamFeatEdge* p) => Kernel.Get<double>(p, "EndOffset");
        internal static void BeamFeatEdge_setEndOffset(ASAPI.BeamFeatEdge* p, double a) => Kernel.Set(p, "EndOffset", a);
        internal static double BeamFeatEdge_getSecondaryEdgeLength(ASAPI.BeamFeatEdge* p) => Kernel.Get<double>(p, "SecondaryEdgeLength");
        internal static void BeamFeatEdge_setSecondaryEdgeLength(ASAPI.BeamFeatEdge* p, double a) => Kernel.Set(p, "SecondaryEdgeLength", a);
        internal static double BeamFeatEdge_getRadius(ASAPI.BeamFeatEdge* p) => Kernel.Get<double>(p, "Radius");
        internal static void BeamFeatEdge_setRadius(ASAPI.BeamFeatEdge* p, double a) => Kernel.Set(p, "Radius", a);
        internal static void BeamFeatEdge_setFilletType(ASAPI.BeamFeatEdge* p, ASAPI.FilerObject.eFilletTypes a) => Kernel.Set(p, "FilletType", a);
        internal static double BeamFeatEdge_getIncrement(ASAPI.BeamFeatEdge* p) => Kernel.Get<double>(p, "Increment");
        internal static void BeamFeatEdge_setIncrement(ASAPI.BeamFeatEdge* p, double a) => Kernel.Set(p, "Increment", a);
        internal static int BeamFeatEdge_eStatus(ASAPI.BeamFeatEdge* p) => Kernel.Get<int>(p, "EStatus");
        internal static void BeamFeatEdge_setPosition(ASAPI.BeamFeatEdge* p, AstGeomPoint3d* a) => Kernel.Set(p, "Position", Kernel.Pt(a));
        internal static double BentBeamBase_getCurveOffset(ASAPI.BentBeamBase* p) => Kernel.Get<double>(p, "CurveOffset");
        internal static double BentBeamBase_getOffsetCurveRadius(ASAPI.BentBeamBase* p) => Kernel.Get<double>(p, "OffsetCurveRadius");
        internal static double BentBeamBase_getSystemlineRadius(ASAPI.BentBeamBase* p) => Kernel.Get<double>(p, "SystemlineRadius");
        internal static void BentBeamBase_setSystemline(ASAPI.BentBeamBase* p, AstGeomPoint3d* a, AstGeomPoint3d* b, AstGeomPoint3d* c)
        {
            Kernel.Set(p, "SysStart", Kernel.Pt(a));
            Kernel.Set(p, "SysPointOnArc", Kernel.Pt(b));
            Kernel.Set(p, "SysEnd", Kernel.Pt(c));
        }
        internal static int BoltPattern_getNumberOfScrews(ASAPI.BoltPattern* p)
            => Kernel.Get<int>(p, "NumberOfScrews") != 0 ? Kernel.Get<int>(p, "NumberOfScrews")
            : Kernel.Get<int>(p, "CountX") * Kernel.Get<int>(p, "CountY") + Kernel.Get<int>(p, "NumberOnX") * Kernel.Get<int>(p, "NumberOnY");
        internal static bool BoltPattern_getBoltIsInverted(ASAPI.BoltPattern* p) => Kernel.Get<bool>(p, "BoltIsInverted");
        internal static void BoltPattern_setBoltIsInverted(ASAPI.BoltPattern* p, bool a) => Kernel.Set(p, "BoltIsInverted", a);
        internal static ASAPI.FilerObject* ConnectionHolePlate_getPlate(ASAPI.ConnectionHolePlate* p) => (ASAPI.FilerObject*)Kernel.Ref(p, "Owner");
        internal static double UnfoldedStraightBeam_getThickness(ASAPI.UnfoldedStraightBeam* p) => Kernel.Get<double>(p, "Thickness");
        internal static void UnfoldedStraightBeam_setThickness(ASAPI.UnfoldedStraightBeam* p, double a) => Kernel.Set(p, "Thickness", a);
        internal static double UnfoldedStraightBeam_getPortioning(ASAPI.UnfoldedStraightBeam* p) => Kernel.Get<double>(p, "Portioning");
        internal static void UnfoldedStraightBeam_setPortioning(ASAPI.UnfoldedStraightBeam* p, double a) => Kernel.Set(p, "Portioning", a);
        internal static int UnfoldedStraightBeam_getSectionType(ASAPI.UnfoldedStraightBeam* p, AstGeomPolyline3d* a) => Kernel.Get<int>(p, "SectionType");
        internal static void UnfoldedStraightBeam_setCrossSection(ASAPI.UnfoldedStraightBeam* p, AstGeomPolyline3d* a) => Kernel.Set(p, "CrossSection", Kernel.Geo(a));
        internal static int UnfoldedStraightBeam_getNumOfVertices(ASAPI.UnfoldedStraightBeam* p) => Kernel.Get<int>(p, "NumOfVertices");
        internal static void UnfoldedStraightBeam_setVertexAt(ASAPI.UnfoldedStraightBeam* p, int a, AstGeomPoint3d* b) => Kernel.Set(p, "VertexAt" + a, Kernel.Pt(b));
        internal static double UnfoldedStraightBeam_getRadiusAt(ASAPI.UnfoldedStraightBeam* p, int a) => Kernel.Get<double>(p, "RadiusAt" + a);
        internal static void UnfoldedStraightBeam_setRadiusAt(ASAPI.UnfoldedStraightBeam* p, int a, double b) => Kernel.Set(p, "RadiusAt" + a, b);
        internal static bool UnfoldedStraightBeam_isClosed(ASAPI.UnfoldedStraightBeam* p) => Kernel.Get<bool>(p, "Closed");
    }

    public unsafe partial struct AnchorPattern
    {
        public int GetNumberOnX() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<int>(P, "NumberOnX"); } }
        public void SetNumberOnX(int a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "NumberOnX", a); } }
        public int GetNumberOnY() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<int>(P, "NumberOnY"); } }
        public void SetNumberOnY(int a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "NumberOnY", a); } }
        public double GetLength() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Length"); } }
        public void SetArrangerLength(double a, int b) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Length", a); } }
        public void SetArrangerLength(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Length", a); } }
        public double GetHeight() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Height"); } }
        public void SetArrangerHeight(double a, int b) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Height", a); } }
        public void SetArrangerHeight(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Height", a); } }
        public double GetDx() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Dx"); } }
        public void SetDx(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Dx", a); } }
        public double GetDy() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Dy"); } }
        public void SetDy(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Dy", a); } }
        public void SetNumberOfScrews(int a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "NumberOfScrews", a); } }
        public double GetRadius() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Radius"); } }
        public void SetRadius(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Radius", a); } }
        public void SetAnchorLength(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "AnchorLength", a); } }
        public double GetThreadLength() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "ThreadLength"); } }
        public double GetAnchorUnfoldedLength() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "AnchorUnfoldedLength"); } }
        public int GetOrientationType() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<int>(P, "OrientationType"); } }
        public void SetOrientationType(ASAPI.AnchorPattern.eOrientationType a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "OrientationType", a); } }
        public double GetWx() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Wx"); } }
        public void SetWx(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Wx", a); } }
        public double GetWy() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "Wy"); } }
        public void SetWy(double a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "Wy", a); } }
        public int GetBoundedSide() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<int>(P, "BoundedSide"); } }
        public void SetBoundedSide(ASAPI.AnchorPattern.eBoundedSide a) { fixed (ASAPI.AnchorPattern* P = &this) { Kernel.Set(P, "BoundedSide", a); } }
        public int GetAnchorType() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<int>(P, "AnchorType"); } }
        public double GetMaxTopDiameter() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "MaxTopDiameter"); } }
        public double GetMaxBottomDiameter() { fixed (ASAPI.AnchorPattern* P = &this) { return Kernel.Get<double>(P, "MaxBottomDiameter"); } }
    }

    internal unsafe partial struct ScrewBoltPattern
    {
        public double GetScrewLength() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "ScrewLength"); } }
        public void SetScrewLength(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "ScrewLength", a); } }
        public double GetScrewDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "ScrewDiameter"); } }
        public void SetScrewDiameter(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "ScrewDiameter", a); } }
        public bool GetIgnoreMaxGap() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<bool>(P, "IgnoreMaxGap"); } }
        public void SetIgnoreMaxGap(bool a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "IgnoreMaxGap", a); } }
        public double GetBindingLength() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "BindingLength"); } }
        public void SetBindingLength(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "BindingLength", a); } }
        public double GetBindingLengthAd() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "BindingLengthAd"); } }
        public void SetBindingLengthAd(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "BindingLengthAd", a); } }
        public double GetHoleTolerance() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "HoleTolerance"); } }
        public void SetHoleTolerance(double a, bool b) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "HoleTolerance", a); } }
        public int GetAssemblyLocation() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<int>(P, "AssemblyLocation"); } }
        public void SetAssemblyLocation(int a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { Kernel.Set(P, "AssemblyLocation", a); } }
        public int GetScrewBoltType() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<int>(P, "ScrewBoltType"); } }
        public double GetHeadHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "HeadHeight"); } }
        public double GetHeadDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "HeadDiameter"); } }
        public int GetHeadNumEdges() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<int>(P, "HeadNumEdges"); } }
        public double GetBottomToolHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "BottomToolHeight"); } }
        public double GetBottomToolDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "BottomToolDiameter"); } }
        public double GetTopToolHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "TopToolHeight"); } }
        public double GetTopToolDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "TopToolDiameter"); } }
        public double GetSumTopHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "SumTopHeight"); } }
        public double GetSumToSetHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "SumToSetHeight"); } }
        public double GetSumBottomSetHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "SumBottomSetHeight"); } }
        public double GetSumBottomHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "SumBottomHeight"); } }
        public double GetMaxTopDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "MaxTopDiameter"); } }
        public double GetMaxBottomDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "MaxBottomDiameter"); } }
        public double GetNutHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "NutHeight"); } }
        public double GetNutDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return Kernel.Get<double>(P, "NutDiameter"); } }
    }

    internal unsafe partial struct PolyBeam
    {
        public void SetPolyline(AstGeomPolyline3d* a) { fixed (ASAPI.PolyBeam* P = &this) { Kernel.Set(P, "Polyline", Kernel.Geo(a)); } }
        public int GetOrientation() { fixed (ASAPI.PolyBeam* P = &this) { return Kernel.Get<int>(P, "Orientation"); } }
        public void SetOrientation(ASAPI.PolyBeam.eOrientation a) { fixed (ASAPI.PolyBeam* P = &this) { Kernel.Set(P, "Orientation", a); } }
    }
}

namespace Autodesk.RenreDex.CADAccess
{
    public unsafe partial class CADUtilities
    {
        internal static void* getCADWindow() => null;
    }

    public unsafe partial class ClassTypeFilter
    {
        internal static void acceptAllFirst(ASAPI.ClassTypeFilter* p) => Kernel.Set(p, "Accept", true);
        internal static void rejectAllFirst(ASAPI.ClassTypeFilter* p) => Kernel.Set(p, "Accept", false);
        internal static void AppendAcceptedClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => Kernel.Add(p, "AcceptedClasses", a);
        internal static void AppendRejectedClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => Kernel.Add(p, "RejectedClasses", a);
        internal static void AppendAcceptedBaseClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => Kernel.Add(p, "AcceptedBaseClasses", a);
        internal static void AppendRejectedBaseClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => Kernel.Add(p, "RejectedBaseClasses", a);
        internal static void Reset(ASAPI.ClassTypeFilter* p) { Kernel.Of(p).Values.Clear(); Kernel.Set(p, "Accept", true); }
        internal static int Filter(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => Kernel.Accepts(Kernel.Of(p), (ObjectType)a) ? (int)a : 0;
    }

    public unsafe partial class DatabaseIterator
    {
        internal static ASAPI.FilerObject* next(ASAPI.DatabaseIterator* p)
        {
            var list = Kernel.Get<List<NativeObject>>(p, "Objects");
            int i = Kernel.Get<int>(p, "Position");
            Kernel.Set(p, "Position", i + 1);
            return i < list.Count ? (ASAPI.FilerObject*)Kernel.Open(list[i]) : null;
        }
        internal static int getNumberOfObjects(ASAPI.DatabaseIterator* p) => Kernel.Get<int>(p, "NumberOfObjects");
    }
}

namespace Autodesk.RenreDex.DocumentManagement
{
    public unsafe partial class OpenDatabase
    {
        internal static void newRelease(ASAPI.OpenDatabase* p) { }
        internal static int isDbConnectedToMultiuser(ASAPI.OpenDatabase* p) => Kernel.Get<int>(p, "DbConnectedToMultiuser");
    }
}

namespace Autodesk.RenreDex.Modelling
{
    public unsafe partial class Plate
    {
        internal static void SetLengthAndWidth(ASAPI.Plate* p, double a, double b, int c) { Kernel.Set(p, "Length", a); Kernel.Set(p, "Width", b); }
        internal static bool shrinkBy(ASAPI.Plate* p, double a)
        {
            double l = Kernel.Get<double>(p, "Length") - 2 * a, w = Kernel.Get<double>(p, "Width") - 2 * a;
            if (l <= 0 || w <= 0) return false;
            Kernel.Set(p, "Length", l);
            Kernel.Set(p, "Width", w);
            return true;
        }
        internal static bool SetBaseContourVertex(ASAPI.Plate* p, int a, AstGeomPoint3d* b) { Kernel.Set(p, "Vertex" + a, Kernel.Pt(b)); return true; }
        internal static bool MoveBaseContourEdgeTo(ASAPI.Plate* p, int a, AstGeomPoint3d* b) { Kernel.Set(p, "Edge" + a, Kernel.Pt(b)); return true; }
    }

    public unsafe partial class PlateBase
    {
        internal static double getPortioning(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Portioning");
        internal static void setPortioning(ASAPI.PlateBase* p, double a) => Kernel.Set(p, "Portioning", a);
        internal static double getThickness(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Thickness");
        internal static void setThickness(ASAPI.PlateBase* p, double a) => Kernel.Set(p, "Thickness", a);
        internal static int getTopIsZPos(ASAPI.PlateBase* p) => Kernel.Get<int>(p, "TopIsZPos");
        internal static void setTopIsZPos(ASAPI.PlateBase* p, short a) => Kernel.Set(p, "TopIsZPos", a);
        internal static void setDefinitionPlane(ASAPI.PlateBase* p, AstGeomPlane* a) => Kernel.Set(p, "DefinitionPlane", Kernel.Geo(a));
        internal static double getLowerZPos(ASAPI.PlateBase* p) => -Kernel.Get<double>(p, "Thickness") * Kernel.Get<double>(p, "Portioning");
        internal static double getUpperZPos(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Thickness") * (1 - Kernel.Get<double>(p, "Portioning"));
        internal static double getLength(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Length");
        internal static void SetLength(ASAPI.PlateBase* p, double a, int b) => Kernel.Set(p, "Length", a);
        internal static double getWidth(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Width");
        internal static void SetWidth(ASAPI.PlateBase* p, double a, int b) => Kernel.Set(p, "Width", a);
        internal static double getLengthIncrement(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "LengthIncrement");
        internal static void setLengthIncrement(ASAPI.PlateBase* p, double a) => Kernel.Set(p, "LengthIncrement", a);
        internal static double getRadius(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "Radius");
        internal static void SetRadius(ASAPI.PlateBase* p, double a, int b) => Kernel.Set(p, "Radius", a);
        internal static double getRadIncrement(ASAPI.PlateBase* p) => Kernel.Get<double>(p, "RadIncrement");
        internal static void setRadIncrement(ASAPI.PlateBase* p, double a) => Kernel.Set(p, "RadIncrement", a);
        internal static void setOffset(ASAPI.PlateBase* p, AstGeomVector2d* a) => Kernel.Set(p, "Offset", Kernel.Geo(a));
        internal static double getArea(ASAPI.PlateBase* p, int a) => Kernel.Get<double>(p, "Length") * Kernel.Get<double>(p, "Width");
        internal static double getWeight(ASAPI.PlateBase* p, int a) => getArea(p, a) * Kernel.Get<double>(p, "Thickness") * Kernel.Get<double>(p, "SpecificGravity");
        internal static double getCircumference(ASAPI.PlateBase* p) => 2 * (Kernel.Get<double>(p, "Length") + Kernel.Get<double>(p, "Width"));
        internal static bool isRectangular(ASAPI.PlateBase* p) => Kernel.Get<bool>(p, "Rectangular");
        internal static int isPntInSys(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            double[] q = Kernel.Pt(a);
            return q[0] >= 0 && q[1] >= 0 && q[0] <= getLength(p) && q[1] <= getWidth(p) && q[2] >= getLowerZPos(p) && q[2] <= getUpperZPos(p) ? 1 : 0;
        }
        internal static int isVertexManipulationPossible(ASAPI.PlateBase* p) => Kernel.Get<int>(p, "VertexManipulationPossible");
        internal static bool removeVertexNear(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            if (isVertexManipulationPossible(p) == 0) return false;
            Kernel.Set(p, "RemovedVertex", Kernel.Pt(a));
            return true;
        }
        internal static bool splitEdgeNear(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            if (isVertexManipulationPossible(p) == 0) return false;
            Kernel.Set(p, "SplitPoint", Kernel.Pt(a));
            return true;
        }
    }
}

namespace Autodesk.RenreDex.Services
{
    public unsafe partial class KernelServices
    {
        internal static int ASTIsNumberingUpToDate() => Kernel.NumberingUpToDate ? 1 : 0;
        internal static int ASIModelWasSaved() => Kernel.Saved ? 1 : 0;
    }
}
