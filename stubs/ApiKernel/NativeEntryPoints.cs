// Stand-in for the CAD host's native kernel (see Kernel.cs): the native entry points the managed API (004) calls, each
// reading or writing its object's named values in the kernel, in the holders and call styles the API uses.
using System;
using System.Collections.Generic;
using ApiKernel;
using T = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

internal unsafe partial class Module1
{
    internal static ASAPI.ParametersContainer* ParametersContainer_create() => (ASAPI.ParametersContainer*)K.Create(0, false).Ptr;
    internal static ASAPI.BuildingStructureManager* BuildingStructureManager_get() => (ASAPI.BuildingStructureManager*)K.Open(K.BuildingManager);
    internal static void BuildingStructureManager_linkObject(ASAPI.ConstructionElement* p, ASAPI.OpenDatabase* a)
    {
        var bsm = K.BuildingManager;
        object v;
        if (bsm == null || K.Of(p) == null) return;
        if (!bsm.Values.TryGetValue("Linked", out v)) bsm.Values["Linked"] = v = new List<NativeObject>();
        if (!((List<NativeObject>)v).Contains(K.Of(p))) ((List<NativeObject>)v).Add(K.Of(p));
        K.Touch(bsm);
    }
    internal static ASAPI.BuildingStructureTreeObjectData* BuildingStructureTreeObjectData_createNewNode() => (ASAPI.BuildingStructureTreeObjectData*)K.Create(0, false).Ptr;
    internal static int WorkingPlane_getLinkBehavior(ASAPI.WorkingPlane* p) => K.Get<int>(p, "WorkingPlaneLinkBehavior");
    internal static void WorkingPlane_setLinkBehavior(ASAPI.WorkingPlane* p, int a) => K.Set(p, "WorkingPlaneLinkBehavior", a);
    internal static bool DWGTableUtilities_isActiveLayoutModel() => K.Document != null;
    internal static void adui_FilerObj_close(ASAPI.FilerObject* p)
    {
        var o = K.Of(p);
        if (o == null) return;
        o.OpenCount--;
        if (o.Changed && o.Id != 0 && !o.Erased) K.RaiseObjectEvent(1, o);
        o.Changed = false;
    }
    internal static int AcDbEntity_setLayer(ASAPI.FilerObject* p, GcDbObjectId a, bool b) { K.Set(p, "Layer", *(long*)&a); return 0; }
    internal static int acbActConElem_numDrvConObjs(ASAPI.ActiveConstructionElement* p) => K.Get<NativeObject>(p, "DrvConObj") != null ? 1 : 0;
    internal static ASAPI.PassiveConstructionObject* acbActConElem_getDrvConObj(ASAPI.ActiveConstructionElement* p, int a)
        => a == 0 ? (ASAPI.PassiveConstructionObject*)K.Ref(p, "DrvConObj") : null;
    internal static void FracListFct_AStFilerObj_transformBy(ASAPI.ConstructionElement* p, AstGeomMatrix3d* a) => K.Set(p, "Transform", K.Geo(a));
    internal static int FracListFct_AStConElem_reprMode(ASAPI.ConstructionElement* p) => K.Get<int>(p, "ReprMode");
    internal static void FracListFct_AStConElem_set_reprMode(ASAPI.ConstructionElement* p, short a) => K.Set(p, "ReprMode", a);
    internal static int FracListFct_AStConElem_numReprModes(ASAPI.ConstructionElement* p) => K.Get<int>(p, "NumReprModes");
    internal static int FracListFct_AStConElem_nextVisibleReprMode(ASAPI.ConstructionElement* p, short a) => (a + 1) % Math.Max(1, K.Get<int>(p, "NumReprModes"));
    internal static void FracListFct_AStConElem_nextReprMode(ASAPI.ConstructionElement* p)
        => K.Set(p, "ReprMode", (K.Get<int>(p, "ReprMode") + 1) % Math.Max(1, K.Get<int>(p, "NumReprModes")));
    internal static int FracListFct_AStConElem_compoundReprMode(ASAPI.ConstructionElement* p) => K.Get<int>(p, "CompoundReprMode");
    internal static void FracListFct_AStConElem_set_compoundReprMode(ASAPI.ConstructionElement* p, short a) => K.Set(p, "CompoundReprMode", a);
    internal static bool FracListFct_AStConElem_hasDrvConObj(ASAPI.ConstructionElement* p) => K.Get<NativeObject>(p, "DrvConObj") != null;
    internal static bool FracListFct_AStConElem_geomNotEditable(ASAPI.ConstructionElement* p) => K.Get<bool>(p, "GeomNotEditable");
    internal static void FracListFct_AStConElem_set_drvConObj(ASAPI.ConstructionElement* p, ASAPI.PassiveConstructionObject* a) => K.Set(p, "DrvConObj", K.Obj(a));
    internal static void FracListFct_AStConElem_delReference(ASAPI.ConstructionElement* p) { K.Of(p)?.Values.Remove("DrvConObj"); }
    internal static ASAPI.FilerObject* adfi_FeatureObject_getOwner(ASAPI.FeatureObject* p) => (ASAPI.FilerObject*)K.Ref(p, "Owner");
    internal static int adfi_FeatureObject_objectIndex(ASAPI.FeatureObject* p) => K.Get<int>(p, "ObjectIndex");
    internal static void adfi_FeatureObject_setObjectIndex(ASAPI.FeatureObject* p, int a) => K.Set(p, "ObjectIndex", a);
    internal static bool adfi_FeatureObject_isGap(ASAPI.FeatureObject* p) => K.Get<bool>(p, "UseGap");
    internal static void adfi_FeatureObject_setGap(ASAPI.FeatureObject* p, bool a) => K.Set(p, "UseGap", a);
    internal static int adfi_FeatureObject_featureType(ASAPI.FeatureObject* p) => K.Get<int>(p, "FeatureType");
    internal static bool adfi_FeatureObject_isFromFitter(ASAPI.FeatureObject* p) => K.Get<bool>(p, "FromFitter");
    internal static void acptConObj_update(ASAPI.PassiveConstructionObject* p) => K.Touch(K.Of(p));
    internal static void Document_release(ASAPI.Document* p) { }
    internal static ASAPI.OpenDatabase* Document_getDatabase(ASAPI.Document* p) => p == null || K.Of(p) == null ? null : (ASAPI.OpenDatabase*)K.Get<NativeObject>(p, "Database").Ptr;
    internal static void Document_setContextIsExport(ASAPI.Document* p, bool a) => K.Set(p, "ContextIsExport", a);
    internal static bool Document_getContextIsExport(ASAPI.Document* p) => K.Get<bool>(p, "ContextIsExport");
    internal static void Document_startTransaction(ASAPI.Document* p) { K.StartTransaction(); }
    internal static int Document_lock(ASAPI.Document* p) { if (K.Document == null) return 0; K.LockCount++; return 1; }
    internal static long Document_getBuildingManagerObjectId(ASAPI.Document* p) => K.BuildingManager == null ? 0 : K.BuildingManager.Id;
    internal static int Document_unlock(ASAPI.Document* p) { if (K.LockCount == 0) return 0; K.LockCount--; return 1; }
    internal static void Document_endTransaction(ASAPI.Document* p) { K.EndTransaction(); }
    internal static ASAPI.Document* DocumentManager_getCurrentDocument() => K.Document == null ? null : (ASAPI.Document*)K.Document.Ptr;
    internal static void Document_markUndo(ASAPI.Document* p) { K.UndoMarks++; }
    internal static double CircleScrewBoltPattern_getRadius(ASAPI.CircleScrewBoltPattern* p) => K.Get<double>(p, "Radius");
    internal static void CircleScrewBoltPattern_setRadius(ASAPI.CircleScrewBoltPattern* p, double a) => K.Set(p, "Radius", a);
    internal static int CircleScrewBoltPattern_getNumberOfScrews(ASAPI.CircleScrewBoltPattern* p) => K.Get<int>(p, "NumberOfScrews");
    internal static void CircleScrewBoltPattern_setNumberOfScrews(ASAPI.CircleScrewBoltPattern* p, int a) => K.Set(p, "NumberOfScrews", a);
    internal static int ConnectionHoleBeam_getEnd(ASAPI.ConnectionHoleBeam* p) => K.Get<int>(p, "End");
    internal static ASAPI.FilerObject* ConnectionHoleBeam_getBeam(ASAPI.ConnectionHoleBeam* p) => (ASAPI.FilerObject*)K.Ref(p, "Owner");
    internal static int CountableScrewBoltPattern_getCountX(ASAPI.CountableScrewBoltPattern* p) => K.Get<int>(p, "CountX");
    internal static void CountableScrewBoltPattern_setCountX(ASAPI.CountableScrewBoltPattern* p, int a) => K.Set(p, "CountX", a);
    internal static int CountableScrewBoltPattern_getCountY(ASAPI.CountableScrewBoltPattern* p) => K.Get<int>(p, "CountY");
    internal static void CountableScrewBoltPattern_setCountY(ASAPI.CountableScrewBoltPattern* p, int a) => K.Set(p, "CountY", a);
    internal static double CountableScrewBoltPattern_getSpacingX(ASAPI.CountableScrewBoltPattern* p) => K.Get<double>(p, "SpacingX");
    internal static void CountableScrewBoltPattern_setSpacingX(ASAPI.CountableScrewBoltPattern* p, double a) => K.Set(p, "SpacingX", a);
    internal static double CountableScrewBoltPattern_getSpacingY(ASAPI.CountableScrewBoltPattern* p) => K.Get<double>(p, "SpacingY");
    internal static void CountableScrewBoltPattern_setSpacingY(ASAPI.CountableScrewBoltPattern* p, double a) => K.Set(p, "SpacingY", a);
    internal static double CountableScrewBoltPattern_getLength(ASAPI.CountableScrewBoltPattern* p) => (K.Get<int>(p, "CountX") - 1) * K.Get<double>(p, "SpacingX");
    internal static double CountableScrewBoltPattern_getHeight(ASAPI.CountableScrewBoltPattern* p) => (K.Get<int>(p, "CountY") - 1) * K.Get<double>(p, "SpacingY");
    internal static double FinitRectScrewBoltPattern_getWx(ASAPI.FinitRectScrewBoltPattern* p) => K.Get<double>(p, "Wx");
    internal static void FinitRectScrewBoltPattern_setWx(ASAPI.FinitRectScrewBoltPattern* p, double a) => K.Set(p, "Wx", a);
    internal static double FinitRectScrewBoltPattern_getWy(ASAPI.FinitRectScrewBoltPattern* p) => K.Get<double>(p, "Wy");
    internal static void FinitRectScrewBoltPattern_setWy(ASAPI.FinitRectScrewBoltPattern* p, double a) => K.Set(p, "Wy", a);
    internal static double FinitRectScrewBoltPattern_getLength(ASAPI.FinitRectScrewBoltPattern* p) => K.Get<double>(p, "Length");
    internal static void FinitRectScrewBoltPattern_setLength(ASAPI.FinitRectScrewBoltPattern* p, double a) => K.Set(p, "Length", a);
    internal static void FinitRectScrewBoltPattern_setLength(ASAPI.FinitRectScrewBoltPattern* p, double a, int b) => K.Set(p, "Length", a);
    internal static double FinitRectScrewBoltPattern_getHeight(ASAPI.FinitRectScrewBoltPattern* p) => K.Get<double>(p, "Height");
    internal static void FinitRectScrewBoltPattern_setHeight(ASAPI.FinitRectScrewBoltPattern* p, double a) => K.Set(p, "Height", a);
    internal static void FinitRectScrewBoltPattern_setHeight(ASAPI.FinitRectScrewBoltPattern* p, double a, int b) => K.Set(p, "Height", a);
    internal static int FoldedPlate_getMainFoldId(ASAPI.FoldedPlate* p) => K.Get<NativeObject>(p, "MainFold") == null ? -1 : K.Get<int>((void*)K.Get<NativeObject>(p, "MainFold").Ptr, "Id");
    internal static void FoldedPlate_setMainFoldId(ASAPI.FoldedPlate* p, int a)
        => K.Set(p, "MainFold", new List<NativeObject>(K.Owned(p, "Parent")).Find(f => K.Get<int>((void*)f.Ptr, "Id") == a));
    internal static ASAPI.FilerObject* FoldedPlate_getMainFold(ASAPI.FoldedPlate* p) => (ASAPI.FilerObject*)K.Ref(p, "MainFold");
    internal static void FoldedPlate_setMainFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) => K.Set(p, "MainFold", K.Obj(a));
    internal static ASAPI.FilerObject* FoldedPlate_getFold(ASAPI.FoldedPlate* p, AstGeomPoint3d* a)
    {
        double[] q = K.Pt(a);
        NativeObject best = null;
        foreach (var f in K.Owned(p, "Parent"))
        {
            var at = (double[])f.Values["Position"];
            if (best == null || K.Distance(at, q) < K.Distance((double[])best.Values["Position"], q)) best = f;
        }
        return (ASAPI.FilerObject*)K.Open(best);
    }
    internal static ASAPI.FilerObject* FoldedPlate_getFold(ASAPI.FoldedPlate* p, int a)
        => (ASAPI.FilerObject*)K.Open(new List<NativeObject>(K.Owned(p, "Parent")).Find(f => K.Get<int>((void*)f.Ptr, "Id") == a));
    internal static void FoldedPlate_addFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) => K.Set(a, "Parent", K.Of(p));
    internal static void FoldedPlate_removeFold(ASAPI.FoldedPlate* p, ASAPI.PlateFold* a) { K.Of(a)?.Values.Remove("Parent"); K.Touch(K.Of(p)); }
    internal static void FoldedPlate_update(ASAPI.FoldedPlate* p) => K.Touch(K.Of(p));
    internal static double InfinitRectScrewBoltPattern_getWx(ASAPI.InfinitRectScrewBoltPattern* p) => K.Get<double>(p, "Wx");
    internal static void InfinitRectScrewBoltPattern_setWx(ASAPI.InfinitRectScrewBoltPattern* p, double a) => K.Set(p, "Wx", a);
    internal static double InfinitRectScrewBoltPattern_getWy(ASAPI.InfinitRectScrewBoltPattern* p) => K.Get<double>(p, "Wy");
    internal static void InfinitRectScrewBoltPattern_setWy(ASAPI.InfinitRectScrewBoltPattern* p, double a) => K.Set(p, "Wy", a);
    internal static ASAPI.FilerObject* PlateFeat_getPlate(ASAPI.PlateFeat* p, bool a)
    {
        var plate = K.Get<NativeObject>(p, "Owner");
        if (a && plate != null && plate.Type == T.kPlateFold) plate = K.Get<NativeObject>((void*)plate.Ptr, "Parent");
        return (ASAPI.FilerObject*)K.Open(plate);
    }
    internal static double PlateFeatContour_getGap(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "Gap");
    internal static void PlateFeatContour_setGap(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "Gap", a);
    internal static double PlateFeatContour_getWidth(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "Width");
    internal static void PlateFeatContour_setWidth(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "Width", a);
    internal static double PlateFeatContour_getLength(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "Length");
    internal static void PlateFeatContour_setLength(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "Length", a);
    internal static double PlateFeatContour_getLengthIncrement(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "LengthIncrement");
    internal static void PlateFeatContour_setLengthIncrement(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "LengthIncrement", a);
    internal static double PlateFeatContour_getRadius(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "Radius");
    internal static void PlateFeatContour_setRadius(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "Radius", a);
    internal static double PlateFeatContour_getRadIncrement(ASAPI.PlateFeatContour* p) => K.Get<double>(p, "RadIncrement");
    internal static void PlateFeatContour_setRadIncrement(ASAPI.PlateFeatContour* p, double a) => K.Set(p, "RadIncrement", a);
    internal static void PlateFeatContour_setContourType(ASAPI.PlateFeatContour* p, ASAPI.FilerObject.eContourTypes a) => K.Set(p, "ContourType", a);
    internal static short PlateFeatContour_getNumberOfEcs(ASAPI.PlateFeatContour* p) => K.Get<short>(p, "NumberOfEcs");
    internal static int PlateFeatEdge_getContourIndex(ASAPI.PlateFeatEdge* p) => K.Get<int>(p, "ContourIndex");
    internal static void PlateFeatEdge_setContourIndex(ASAPI.PlateFeatEdge* p, short a) => K.Set(p, "ContourIndex", a);
    internal static int PlateFeatEdge_getEdgeIndex(ASAPI.PlateFeatEdge* p) => K.Get<int>(p, "EdgeIndex");
    internal static void PlateFeatEdge_setEdgeIndex(ASAPI.PlateFeatEdge* p, short a) => K.Set(p, "EdgeIndex", a);
    internal static double PlateFeatShortening_getSuctionDistance(ASAPI.PlateFeatShortening* p) => K.Get<double>(p, "SuctionDistance");
    internal static void PlateFeatShortening_setSuctionDistance(ASAPI.PlateFeatShortening* p, double a) => K.Set(p, "SuctionDistance", a);
    internal static double PlateFeatShortening_getDistance(ASAPI.PlateFeatShortening* p) => K.Get<double>(p, "Distance");
    internal static void PlateFeatShortening_setDistance(ASAPI.PlateFeatShortening* p, double a) => K.Set(p, "Distance", a);
    internal static double PlateFeatShortening_getAngle(ASAPI.PlateFeatShortening* p) => K.Get<double>(p, "Angle");
    internal static void PlateFeatShortening_setAngle(ASAPI.PlateFeatShortening* p, double a) => K.Set(p, "Angle", a);
    internal static double PlateFeatShortening_getStraightCutOffset(ASAPI.PlateFeatShortening* p) => K.Get<double>(p, "StraightCutOffset");
    internal static void PlateFeatShortening_setStraightCutOffset(ASAPI.PlateFeatShortening* p, double a) => K.Set(p, "StraightCutOffset", a);
    internal static bool PlateFeatShortening_isCutStraight(ASAPI.PlateFeatShortening* p) => K.Get<bool>(p, "IsCutStraight");
    internal static void PlateFeatShortening_setIsCutStraight(ASAPI.PlateFeatShortening* p, bool a) => K.Set(p, "IsCutStraight", a);
    internal static int PlateFeatVertex_getContourIndex(ASAPI.PlateFeatVertex* p) => K.Get<int>(p, "ContourIndex");
    internal static void PlateFeatVertex_setContourIndex(ASAPI.PlateFeatVertex* p, short a) => K.Set(p, "ContourIndex", a);
    internal static int PlateFeatVertex_getVertexIndex(ASAPI.PlateFeatVertex* p) => K.Get<int>(p, "VertexIndex");
    internal static void PlateFeatVertex_setVertexIndex(ASAPI.PlateFeatVertex* p, short a) => K.Set(p, "VertexIndex", a);
    internal static double PlateFeatVertFillet_getRadius(ASAPI.PlateFeatVertFillet* p) => K.Get<double>(p, "Radius");
    internal static void PlateFeatVertFillet_setRadius(ASAPI.PlateFeatVertFillet* p, double a) => K.Set(p, "Radius", a);
    internal static double PlateFeatVertFillet_getRadiusIncrement(ASAPI.PlateFeatVertFillet* p) => K.Get<double>(p, "RadiusIncrement");
    internal static void PlateFeatVertFillet_setRadiusIncrement(ASAPI.PlateFeatVertFillet* p, double a) => K.Set(p, "RadiusIncrement", a);
    internal static double PlateFeatVertFillet_getLength1(ASAPI.PlateFeatVertFillet* p) => K.Get<double>(p, "Length1");
    internal static void PlateFeatVertFillet_setLength1(ASAPI.PlateFeatVertFillet* p, double a) => K.Set(p, "Length1", a);
    internal static double PlateFeatVertFillet_getLength2(ASAPI.PlateFeatVertFillet* p) => K.Get<double>(p, "Length2");
    internal static void PlateFeatVertFillet_setLength2(ASAPI.PlateFeatVertFillet* p, double a) => K.Set(p, "Length2", a);
    internal static int PlateFeatVertFillet_getFilletType(ASAPI.PlateFeatVertFillet* p) => K.Get<int>(p, "FilletType");
    internal static void PlateFeatVertFillet_setFilletType(ASAPI.PlateFeatVertFillet* p, ASAPI.FilerObject.eFilletTypes a) => K.Set(p, "FilletType", a);
    internal static int PlateFold_getId(ASAPI.PlateFold* p) => K.Get<int>(p, "Id");
    internal static void PlateFold_setId(ASAPI.PlateFold* p, int a) => K.Set(p, "Id", a);
    internal static ASAPI.FilerObject* PlateFold_getParent(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)K.Ref(p, "Parent");
    internal static void PlateFold_setParent(ASAPI.PlateFold* p, ASAPI.FoldedPlate* a) => K.Set(p, "Parent", K.Obj(a));
    internal static ASAPI.FilerObject* PlateFold_getDriver(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)K.Ref(p, "Driver");
    internal static ASAPI.FilerObject* PlateFold_getMainPlate(ASAPI.PlateFold* p) => (ASAPI.FilerObject*)K.Ref(p, "MainPlate");
    internal static void Wall_SetLinearEnds(ASAPI.Wall* p, AstGeomPoint3d* a, AstGeomPoint3d* b, bool c)
    {
        K.Set(p, "LinearStart", K.Pt(a));
        K.Set(p, "LinearEnd", K.Pt(b));
        K.Set(p, "VerticalEnds", c);
    }
    internal static double Wall_GetHeight(ASAPI.Wall* p) => K.Get<double>(p, "Height");
    internal static void Wall_SetHeight(ASAPI.Wall* p, double a, bool b) => K.Set(p, "Height", a);
    internal static bool Wall_IsFree(ASAPI.Wall* p) => K.Get<bool>(p, "Free");
}

internal static unsafe partial class NativeApi
{
    internal static ASAPI.FilerObject* BeamMultiContourNotch_GetBeam(ASAPI.BeamMultiContourNotch* p) => (ASAPI.FilerObject*)K.Ref(p, "Owner");
    internal static double BeamMultiContourNotch_GetGap(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "Gap");
    internal static void BeamMultiContourNotch_SetGap(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "Gap", a);
    internal static double BeamMultiContourNotch_GetWidth(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "Width");
    internal static void BeamMultiContourNotch_SetWidth(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "Width", a);
    internal static double BeamMultiContourNotch_GetLength(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "Length");
    internal static void BeamMultiContourNotch_SetLength(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "Length", a);
    internal static double BeamMultiContourNotch_GetLengthIncrement(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "LengthIncrement");
    internal static void BeamMultiContourNotch_SetLengthIncrement(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "LengthIncrement", a);
    internal static double BeamMultiContourNotch_GetRadius(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "Radius");
    internal static void BeamMultiContourNotch_SetRadius(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "Radius", a);
    internal static double BeamMultiContourNotch_GetRadIncrement(ASAPI.BeamMultiContourNotch* p) => K.Get<double>(p, "RadIncrement");
    internal static void BeamMultiContourNotch_SetRadIncrement(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "RadIncrement", a);
    internal static void BeamMultiContourNotch_SetContourType(ASAPI.BeamMultiContourNotch* p, ASAPI.FilerObject.eContourTypes a) => K.Set(p, "ContourType", a);
    internal static int BeamMultiContourNotch_GetEnd(ASAPI.BeamMultiContourNotch* p) => K.Get<int>(p, "End");
    internal static void BeamMultiContourNotch_SetEnd(ASAPI.BeamMultiContourNotch* p, ASAPI.Beam.eEnd a) => K.Set(p, "End", a);
    internal static void BeamMultiContourNotch_AddUpperClip(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "UpperClip", a);
    internal static void BeamMultiContourNotch_DelUpperClip(ASAPI.BeamMultiContourNotch* p) { K.Of(p)?.Values.Remove("UpperClip"); }
    internal static void BeamMultiContourNotch_AddLowerClip(ASAPI.BeamMultiContourNotch* p, double a) => K.Set(p, "LowerClip", a);
    internal static void BeamMultiContourNotch_DelLowerClip(ASAPI.BeamMultiContourNotch* p) { K.Of(p)?.Values.Remove("LowerClip"); }
    internal static short BeamMultiContourNotch_GetNumberOfEcs(ASAPI.BeamMultiContourNotch* p) => K.Get<short>(p, "NumberOfEcs");
    internal static void BeamMultiContourNotch_SetUseGap(ASAPI.BeamMultiContourNotch* p, bool a) => K.Set(p, "UseGap", a);
    internal static ASAPI.FilerObject* BeamShortening_GetBeam(ASAPI.BeamShortening* p) => (ASAPI.FilerObject*)K.Ref(p, "Owner");
    internal static double BeamShortening_GetInsLength(ASAPI.BeamShortening* p) => K.Get<double>(p, "InsLength");
    internal static void BeamShortening_SetInsLength(ASAPI.BeamShortening* p, double a) => K.Set(p, "InsLength", a);
    internal static double BeamShortening_GetCutStraightOffset(ASAPI.BeamShortening* p) => K.Get<double>(p, "CutStraightOffset");
    internal static void BeamShortening_SetCutStraightOffset(ASAPI.BeamShortening* p, double a) => K.Set(p, "CutStraightOffset", a);
    internal static double BeamShortening_GetCutStraightRelativeOffset(ASAPI.BeamShortening* p) => K.Get<double>(p, "CutStraightRelativeOffset");
    internal static void BeamShortening_SetCutStraightRelativeOffset(ASAPI.BeamShortening* p, double a) => K.Set(p, "CutStraightRelativeOffset", a);
    internal static int BeamShortening_GetCutStraight(ASAPI.BeamShortening* p) => K.Get<int>(p, "CutStraight");
    internal static void BeamShortening_SetCutStraight(ASAPI.BeamShortening* p, bool a) => K.Set(p, "CutStraight", a);
    internal static int BeamShortening_GetCutStraightType(ASAPI.BeamShortening* p) => K.Get<int>(p, "CutStraightType");
    internal static void BeamShortening_SetCutStraightType(ASAPI.BeamShortening* p, int a) => K.Set(p, "CutStraightType", a);
    internal static int BeamShortening_GetEnd(ASAPI.BeamShortening* p) => K.Get<int>(p, "End");
    internal static void BeamShortening_SetEnd(ASAPI.BeamShortening* p, ASAPI.Beam.eEnd a) => K.Set(p, "End", a);
    internal static double BeamShortening_GetAngleOnY(ASAPI.BeamShortening* p) => K.Get<double>(p, "AngleOnY");
    internal static void BeamShortening_SetAngleOnY(ASAPI.BeamShortening* p, double a) => K.Set(p, "AngleOnY", a);
    internal static double BeamShortening_GetAngleOnZ(ASAPI.BeamShortening* p) => K.Get<double>(p, "AngleOnZ");
    internal static void BeamShortening_SetAngleOnZ(ASAPI.BeamShortening* p, double a) => K.Set(p, "AngleOnZ", a);
    internal static short BeamShortening_GetNumberOfEcs(ASAPI.BeamShortening* p) => K.Get<short>(p, "NumberOfEcs");
    internal static void AstGeomVector2d_Assign(AstGeomVector2d* p, AstGeomVector2d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomVector2d), sizeof(AstGeomVector2d));
    internal static void AstGeomVector2d_Release(AstGeomVector2d* p) { }
    internal static void AstGeomVector3d_Assign(AstGeomVector3d* p, AstGeomVector3d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomVector3d), sizeof(AstGeomVector3d));
    internal static void AstGeomVector3d_Release(AstGeomVector3d* p) { }
    internal static void AstGeomMatrix3d_Assign(AstGeomMatrix3d* p, AstGeomMatrix3d* a) => Buffer.MemoryCopy(a, p, sizeof(AstGeomMatrix3d), sizeof(AstGeomMatrix3d));
    internal static bool CompoundBeam_GetUseCompoundAsOneBeam(ASAPI.CompoundBeam* p) => K.Get<bool>(p, "UseCompoundAsOneBeam");
    internal static void CompoundBeam_SetUseCompoundAsOneBeam(ASAPI.CompoundBeam* p, bool a) => K.Set(p, "UseCompoundAsOneBeam", a);
    internal static void BeamTapered_SetLengthAt(ASAPI.BeamTapered* p, int a, double b) => K.Set(p, "LengthAt" + a, b);
    internal static double BeamTapered_GetLengthAt(ASAPI.BeamTapered* p, int a) => K.Get<double>(p, "LengthAt" + a);
    internal static void BeamTapered_SetHeightAt(ASAPI.BeamTapered* p, int a, double b) => K.Set(p, "HeightAt" + a, b);
    internal static double BeamTapered_GetHeightAt(ASAPI.BeamTapered* p, int a) => K.Get<double>(p, "HeightAt" + a);
    internal static void BeamTapered_AddSegment(ASAPI.BeamTapered* p, double a, double b, double c)
    {
        int n = K.Get<int>(p, "Segments");
        K.Set(p, "LengthAt" + n, a);
        K.Set(p, "HeightAt" + n, b);
        K.Set(p, "WebThicknessAt" + n, c);
        K.Set(p, "Segments", n + 1);
    }
    internal static void BeamTapered_RemoveSegment(ASAPI.BeamTapered* p, int a)
    {
        var o = K.Of(p);
        int n = K.Get<int>(p, "Segments");
        if (o == null || a < 0 || a >= n) return;
        for (int i = a; i < n - 1; i++) foreach (var s in new[] { "LengthAt", "HeightAt", "WebThicknessAt" }) o.Values[s + i] = o.Values[s + (i + 1)];
        K.Set(p, "Segments", n - 1);
    }
    internal static void Camera_setZClipping(ASAPI.Camera* p, ASAPI.Camera.eZClip a, double b, double c)
    {
        K.Set(p, "ZClip", a);
        K.Set(p, "ZClipFront", b);
        K.Set(p, "ZClipBack", c);
    }
    internal static void Camera_setXYExtents(ASAPI.Camera* p, ASAPI.Camera.eXYExtents a, double b, double c)
    {
        K.Set(p, "XYExtents", a);
        K.Set(p, "ExtentX", b);
        K.Set(p, "ExtentY", c);
    }
    internal static double Camera_getScale(ASAPI.Camera* p) => K.Get<double>(p, "Scale");
    internal static void Camera_setScale(ASAPI.Camera* p, double a) => K.Set(p, "Scale", a);
    internal static int Camera_getDetailStyle(ASAPI.Camera* p) => K.Get<int>(p, "DetailStyle");
    internal static int Camera_getDetailStyleLocation(ASAPI.Camera* p) => K.Get<int>(p, "DetailStyleLocation");
    internal static void Camera_transformBy(ASAPI.Camera* p, AstGeomMatrix3d* a) => K.Set(p, "TransformBy", K.Geo(a));
    internal static void Arranger_Destroy(ASAPI.Arranger* p) => K.Free(p);
    internal static ASAPI.Arranger* Arranger_GetCopy(ASAPI.Arranger* p) => (ASAPI.Arranger*)K.Clone(K.Of(p)).Ptr;
    internal static void Arranger_SetFrom(ASAPI.Arranger* p, ASAPI.Arranger* a) => K.Assign(p, a);
    internal static int Arranger_GetType(ASAPI.Arranger* p) => K.Get<int>(p, "Type");
    internal static int Arranger_IsSameWith(ASAPI.Arranger* p, ASAPI.Arranger* a) => K.Same(p, a) ? 1 : 0;
    internal static int Arranger_GetNumberOfElements(ASAPI.Arranger* p) => K.Get<int>(p, "NumberOfElements");
    internal static void Arranger_SetNumberOfElements(ASAPI.Arranger* p, int a) => K.Set(p, "NumberOfElements", a);
    internal static double Arranger_getWx(ASAPI.Arranger* p) => K.Get<double>(p, "Wx");
    internal static void Arranger_setWx(ASAPI.Arranger* p, double a) => K.Set(p, "Wx", a);
    internal static double Arranger_getWy(ASAPI.Arranger* p) => K.Get<double>(p, "Wy");
    internal static void Arranger_setWy(ASAPI.Arranger* p, double a) => K.Set(p, "Wy", a);
    internal static double Arranger_getDx(ASAPI.Arranger* p) => K.Get<double>(p, "Dx");
    internal static void Arranger_setDx(ASAPI.Arranger* p, double a) => K.Set(p, "Dx", a);
    internal static double Arranger_getDy(ASAPI.Arranger* p) => K.Get<double>(p, "Dy");
    internal static void Arranger_setDy(ASAPI.Arranger* p, double a) => K.Set(p, "Dy", a);
    internal static int Arranger_getNx(ASAPI.Arranger* p) => K.Get<int>(p, "Nx");
    internal static void Arranger_setNx(ASAPI.Arranger* p, int a) => K.Set(p, "Nx", a);
    internal static int Arranger_getNy(ASAPI.Arranger* p) => K.Get<int>(p, "Ny");
    internal static void Arranger_setNy(ASAPI.Arranger* p, int a) => K.Set(p, "Ny", a);
    internal static int Arranger_GetBoundedSide(ASAPI.Arranger* p) => K.Get<int>(p, "BoundedSide");
    internal static void Arranger_SetBoundedSide(ASAPI.Arranger* p, ASAPI.Arranger.eBoundedSide a) => K.Set(p, "BoundedSide", a);
    internal static double Arranger_GetWidth(ASAPI.Arranger* p) => K.Get<double>(p, "Width");
    internal static void Arranger_SetWidth(ASAPI.Arranger* p, double a, ASAPI.Arranger.eFixSide b) => K.Set(p, "Width", a);
    internal static double Arranger_GetLength(ASAPI.Arranger* p) => K.Get<double>(p, "Length");
    internal static void Arranger_SetLength(ASAPI.Arranger* p, double a, ASAPI.Arranger.eFixSide b) => K.Set(p, "Length", a);
    internal static double Arranger_GetRadius(ASAPI.Arranger* p) => K.Get<double>(p, "Radius");
    internal static void Arranger_SetRadius(ASAPI.Arranger* p, double a) => K.Set(p, "Radius", a);
    internal static double Arranger_GetAngleToElement(ASAPI.Arranger* p, int a)
        => K.Get<int>(p, "NumberOfElements") == 0 ? 0.0 : 2 * Math.PI * a / K.Get<int>(p, "NumberOfElements");
    internal static void Arranger_SetMatLocal2ObjectCS(ASAPI.Arranger* p, AstGeomMatrix2d* a) => K.Set(p, "MatLocal2ObjectCS", K.Geo(a));

    internal static class Entity
    {
        internal static class PlateContourNotch
        {
            internal static double GetGap(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "Gap");
            internal static void SetGap(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "Gap", a);
            internal static double GetWidth(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "Width");
            internal static void SetWidth(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "Width", a);
            internal static double GetLength(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "Length");
            internal static void SetLength(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "Length", a);
            internal static double GetLengthIncr(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "LengthIncr");
            internal static void SetLengthIncr(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "LengthIncr", a);
            internal static double GetRadius(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "Radius");
            internal static void SetRadius(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "Radius", a);
            internal static double GetRadiusIncr(ASAPI.PlateContourNotch* p) => K.Get<double>(p, "RadiusIncr");
            internal static void SetRadiusIncr(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "RadiusIncr", a);
            internal static void SetContourType(ASAPI.PlateContourNotch* p, ASAPI.FilerObject.eContourTypes a) => K.Set(p, "ContourType", a);
            internal static bool GetIsStraightCut(ASAPI.PlateContourNotch* p) => K.Get<bool>(p, "IsStraightCut");
            internal static void SetIsStraightCut(ASAPI.PlateContourNotch* p, bool a) => K.Set(p, "IsStraightCut", a);
            internal static void SetUpperClip(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "UpperClip", a);
            internal static void DelUpperClip(ASAPI.PlateContourNotch* p) { K.Of(p)?.Values.Remove("UpperClip"); }
            internal static void SetLowerClip(ASAPI.PlateContourNotch* p, double a) => K.Set(p, "LowerClip", a);
            internal static void DelLowerClip(ASAPI.PlateContourNotch* p) { K.Of(p)?.Values.Remove("LowerClip"); }
            internal static short GetNumberOfEcs(ASAPI.PlateContourNotch* p) => K.Get<short>(p, "NumberOfEcs");
        }

        internal static class FeatureObject
        {
            internal static void SetUseGap(ASAPI.FeatureObject* p, bool a) => K.Set(p, "UseGap", a);
        }
    }

    internal static class UserInteraction
    {
        internal static bool ExistsPickFirstSet() => K.Selection.Count > 0;
    }
}

internal static unsafe class NativeMethods
{
    internal static void Hole_Delete(ASAPI.Hole* p) => K.Free(p);
    internal static int Hole_getType(ASAPI.Hole* p) => K.Get<int>(p, "Type");
    internal static double Hole_getDiameter(ASAPI.Hole* p) => K.Get<double>(p, "Diameter");
    internal static void Hole_setDiameter(ASAPI.Hole* p, double a) => K.Set(p, "Diameter", a);
    internal static ASAPI.Hole* Hole_GetCopy(ASAPI.Hole* p) => (ASAPI.Hole*)K.Clone(K.Of(p)).Ptr;
    internal static bool Hole_Equal(ASAPI.Hole* p, ASAPI.Hole* a) => K.Same(p, a);
    internal static void Hole_Assign(ASAPI.Hole* p, ASAPI.Hole* a) => K.Assign(p, a);
    internal static double SlottedHole_getSlotLength(ASAPI.SlottedHole* p) => K.Get<double>(p, "SlotLength");
    internal static void SlottedHole_setSlotLength(ASAPI.SlottedHole* p, double a) => K.Set(p, "SlotLength", a);
    internal static int SlottedHole_getSlotDirection(ASAPI.SlottedHole* p) => K.Get<int>(p, "SlotDirection");
    internal static void SlottedHole_setSlotDirection(ASAPI.SlottedHole* p, ASAPI.SlottedHole.eDirection a) => K.Set(p, "SlotDirection", a);
    internal static double PlateFeatWeldFillet_getRadius(ASAPI.PlateFeatWeldFillet* p) => K.Get<double>(p, "Radius");
    internal static void PlateFeatWeldFillet_setRadius(ASAPI.PlateFeatWeldFillet* p, double a, bool b) => K.Set(p, "Radius", a);
    internal static double PlateFeatWeldFillet_getIncrement(ASAPI.PlateFeatWeldFillet* p) => K.Get<double>(p, "Increment");
    internal static void PlateFeatWeldFillet_setIncrement(ASAPI.PlateFeatWeldFillet* p, double a) => K.Set(p, "Increment", a);
    internal static int PlateFeatWeldFillet_getFilletType(ASAPI.PlateFeatWeldFillet* p) => K.Get<int>(p, "FilletType");
    internal static void PlateFeatWeldFillet_setFilletType(ASAPI.PlateFeatWeldFillet* p, ASAPI.FilerObject.eFilletTypes a) => K.Set(p, "FilletType", a);
    internal static void PlateFeatWeldPreparation_SetUseEqualisationOnLeft(ASAPI.PlateFeatWeldPreparation* p, bool a, bool b) => K.Set(p, "UseEqualisationOnLeft", a);
    internal static void PlateFeatWeldPreparation_SetUseEqualisationOnRight(ASAPI.PlateFeatWeldPreparation* p, bool a, bool b) => K.Set(p, "UseEqualisationOnRight", a);
    internal static bool PlateFeatWeldPreparation_isVisible(ASAPI.PlateFeatWeldPreparation* p) => K.Get<bool>(p, "Visible");
    internal static void PlateFeatWeldPreparation_setVisible(ASAPI.PlateFeatWeldPreparation* p, bool a) => K.Set(p, "Visible", a);
    internal static double PlateFeatWeldPreparation_getStartOffset(ASAPI.PlateFeatWeldPreparation* p) => K.Get<double>(p, "StartOffset");
    internal static void PlateFeatWeldPreparation_setStartOffset(ASAPI.PlateFeatWeldPreparation* p, double a) => K.Set(p, "StartOffset", a);
    internal static double PlateFeatWeldPreparation_getEndOffset(ASAPI.PlateFeatWeldPreparation* p) => K.Get<double>(p, "EndOffset");
    internal static void PlateFeatWeldPreparation_setEndOffset(ASAPI.PlateFeatWeldPreparation* p, double a) => K.Set(p, "EndOffset", a);
    internal static double PlateFeatWeldPreparation_getDistanceOnX(ASAPI.PlateFeatWeldPreparation* p) => K.Get<double>(p, "DistanceOnX");
    internal static void PlateFeatWeldPreparation_setDistanceOnX(ASAPI.PlateFeatWeldPreparation* p, double a) => K.Set(p, "DistanceOnX", a);
    internal static double PlateFeatWeldPreparation_getDistanceOnY(ASAPI.PlateFeatWeldPreparation* p) => K.Get<double>(p, "DistanceOnY");
    internal static void PlateFeatWeldPreparation_setDistanceOnY(ASAPI.PlateFeatWeldPreparation* p, double a, bool b) => K.Set(p, "DistanceOnY", a);
    internal static int PlateFeatWeldPreparation_getPlateSide(ASAPI.PlateFeatWeldPreparation* p) => K.Get<int>(p, "PlateSide");
    internal static void PlateFeatWeldPreparation_setPlateSide(ASAPI.PlateFeatWeldPreparation* p, int a) => K.Set(p, "PlateSide", a);
    internal static bool PlateFeatWeldPreparation_getUseEqualisationOnRight(ASAPI.PlateFeatWeldPreparation* p) => K.Get<bool>(p, "UseEqualisationOnRight");
    internal static bool PlateFeatWeldPreparation_getUseEqualisationOnLeft(ASAPI.PlateFeatWeldPreparation* p) => K.Get<bool>(p, "UseEqualisationOnLeft");
    internal static ASAPI.ProjectData* ProjectDataManager_GetProjectData() => K.ProjectData == null ? null : (ASAPI.ProjectData*)K.ProjectData.Ptr;
    internal static ASAPI.ProjectData* ProjectDataManager_GetProjectData(ASAPI.OpenDatabase* p)
        => K.Of(p) != K.Database || K.ProjectData == null ? null : (ASAPI.ProjectData*)K.ProjectData.Ptr;
    internal static double SpecialPart_get_Weight(ASAPI.SpecialPart* p) => K.Get<double>(p, "Weight");
    internal static void SpecialPart_put_Weight(ASAPI.SpecialPart* p, double a) => K.Set(p, "Weight", a);
    internal static double SpecialPart_get_Scale(ASAPI.SpecialPart* p) => K.Get<double>(p, "Scale");
    internal static void SpecialPart_put_Scale(ASAPI.SpecialPart* p, double a) => K.Set(p, "Scale", a);
    internal static double SpecialPart_get_PaintArea(ASAPI.SpecialPart* p) => K.Get<double>(p, "PaintArea");
    internal static void SpecialPart_put_PaintArea(ASAPI.SpecialPart* p, double a) => K.Set(p, "PaintArea", a);
    internal static double SpecialPart_get_Length(ASAPI.SpecialPart* p) => K.Get<double>(p, "Length");
    internal static double SpecialPart_get_Width(ASAPI.SpecialPart* p) => K.Get<double>(p, "Width");
    internal static double SpecialPart_get_Depth(ASAPI.SpecialPart* p) => K.Get<double>(p, "Depth");
    internal static int StraightBeam_hasValidSawCut(ASAPI.StraightBeam* p) => K.Get<int>(p, "HasValidSawCut");
    internal static ASAPI.FilerObject* StudShear_Connect(ASAPI.StudShear* p, ASAPI.FilerObject* a, void* b)
    {
        var w = K.Create(T.kWeldStraight, true);
        w.Values["Stud"] = K.Of(p);
        w.Values["Connected"] = K.Of(a);
        w.Values["Transform"] = K.Geo((AstGeomMatrix3d*)b);
        K.RaiseObjectEvent(0, w);
        return (ASAPI.FilerObject*)K.Open(w);
    }
    internal static double WeldPattern_getThickness(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => K.Get<double>(p, "Thickness" + (int)a);
    internal static void WeldPattern_setThickness(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, double b) => K.Set(p, "Thickness" + (int)a, b);
    internal static int WeldPattern_getFaceShape(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => K.Get<int>(p, "FaceShape" + (int)a);
    internal static void WeldPattern_setFaceShape(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, ASAPI.WeldPattern.eWeldSurface b)
        => K.Set(p, "FaceShape" + (int)a, b);
    internal static int WeldPattern_getExecuting(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a) => K.Get<int>(p, "Executing" + (int)a);
    internal static void WeldPattern_setExecuting(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eSeamPosition a, ASAPI.WeldPattern.eExecType b)
        => K.Set(p, "Executing" + (int)a, b);
    internal static int WeldPattern_IsCombiWelding(ASAPI.WeldPattern* p) => K.Get<int>(p, "CombiWelding");
    internal static int WeldPattern_getWeldType(ASAPI.WeldPattern* p) => K.Get<int>(p, "WeldType");
    internal static void WeldPattern_setWeldType(ASAPI.WeldPattern* p, ASAPI.WeldPattern.eWeldType a) => K.Set(p, "WeldType", a);
    internal static bool WeldPattern_IsClosed(ASAPI.WeldPattern* p) => K.Get<bool>(p, "Closed");
    internal static void WeldPattern_setAsClosed(ASAPI.WeldPattern* p, bool a) => K.Set(p, "Closed", a);
    internal static double WeldPattern_getThickness(ASAPI.WeldPattern* p) => K.Get<double>(p, "Thickness");
    internal static void WeldPattern_setThickness(ASAPI.WeldPattern* p, double a) => K.Set(p, "Thickness", a);
    internal static double WeldPattern_getLength(ASAPI.WeldPattern* p) => K.Get<double>(p, "Length");
    internal static int WeldPattern_getAssemblyLocation(ASAPI.WeldPattern* p) => K.Get<int>(p, "AssemblyLocation");
    internal static void WeldPattern_setAssemblyLocation(ASAPI.WeldPattern* p, int a) => K.Set(p, "AssemblyLocation", a);
    internal static double WeldPattern_getSeamDistance(ASAPI.WeldPattern* p) => K.Get<double>(p, "SeamDistance");
    internal static void WeldPattern_setSeamDistance(ASAPI.WeldPattern* p, double a) => K.Set(p, "SeamDistance", a);
    internal static double WeldPattern_getSingleSeamLength(ASAPI.WeldPattern* p) => K.Get<double>(p, "SingleSeamLength");
    internal static void WeldPattern_setSingleSeamLength(ASAPI.WeldPattern* p, double a) => K.Set(p, "SingleSeamLength", a);
}

internal static unsafe class SimpleNativeAPIs
{
    internal static int GetGratingGratingType(ASAPI.Grating* p) => K.Get<int>(p, "GratingGratingType");
    internal static void SetGratingGratingType(ASAPI.Grating* p, ASAPI.Grating.eGratingType a) => K.Set(p, "GratingGratingType", a);
    internal static bool GetGratingGratingUseStandardHatch(ASAPI.Grating* p) => K.Get<bool>(p, "GratingGratingUseStandardHatch");
    internal static void SetGratingGratingUseStandardHatch(ASAPI.Grating* p, bool a) => K.Set(p, "GratingGratingUseStandardHatch", a);
    internal static int GetGratingConnectorType(ASAPI.Grating* p) => K.Get<int>(p, "GratingConnectorType");
    internal static void SetGratingConnectorType(ASAPI.Grating* p, ASAPI.Grating.eConnectorType a) => K.Set(p, "GratingConnectorType", a);
    internal static int GetGratingConnectorQuantity(ASAPI.Grating* p) => K.Get<int>(p, "GratingConnectorQuantity");
    internal static void SetGratingConnectorQuantity(ASAPI.Grating* p, int a) => K.Set(p, "GratingConnectorQuantity", a);
    internal static bool GetGratingIsTopOnUpperPlane(ASAPI.Grating* p) => K.Get<bool>(p, "GratingIsTopOnUpperPlane");
    internal static void SetGratingIsTopOnUpperPlane(ASAPI.Grating* p, bool a) => K.Set(p, "GratingIsTopOnUpperPlane", a);
    internal static void SetGratingDirection(ASAPI.Grating* p, AstGeomVector3d* a) => K.Set(p, "GratingDirection", K.Geo(a));
    internal static void SetGratingRotateDirectionBy(ASAPI.Grating* p, double a) => K.Set(p, "GratingRotateDirectionBy", a);
    internal static bool GetGratingMatCoatDBDefined(ASAPI.Grating* p) => K.Get<bool>(p, "GratingMatCoatDBDefined");
    internal static void SetGratingMatCoatDBDefined(ASAPI.Grating* p, bool a) => K.Set(p, "GratingMatCoatDBDefined", a);
    internal static double GetGratingWidthExtensionLeft(ASAPI.Grating* p) => K.Get<double>(p, "GratingWidthExtensionLeft");
    internal static void SetGratingWidthExtensionLeft(ASAPI.Grating* p, double a) => K.Set(p, "GratingWidthExtensionLeft", a);
    internal static double GetGratingWidthExtensionRight(ASAPI.Grating* p) => K.Get<double>(p, "GratingWidthExtensionRight");
    internal static void SetGratingWidthExtensionRight(ASAPI.Grating* p, double a) => K.Set(p, "GratingWidthExtensionRight", a);
    internal static bool GetGratingUseStandardED(ASAPI.Grating* p) => K.Get<bool>(p, "GratingUseStandardED");
    internal static void SetGratingUseStandardED(ASAPI.Grating* p, bool a) => K.Set(p, "GratingUseStandardED", a);
    internal static double GetGratingEDValue(ASAPI.Grating* p) => K.Get<double>(p, "GratingEDValue");
    internal static void SetGratingEDValue(ASAPI.Grating* p, double a) => K.Set(p, "GratingEDValue", a);
    internal static double GetGratingOEDValue(ASAPI.Grating* p) => K.Get<double>(p, "GratingOEDValue");
    internal static int GetGratingConnectorKey(ASAPI.Grating* p) => K.Get<int>(p, "GratingConnectorKey");
    internal static void SetGratingConnectorKey(ASAPI.Grating* p, int a) => K.Set(p, "GratingConnectorKey", a);
    internal static void SetGratingLengthCalculated(ASAPI.Grating* p, double a) => K.Set(p, "GratingLengthCalculated", a);
    internal static void SetGratingWidthCalculated(ASAPI.Grating* p, double a) => K.Set(p, "GratingWidthCalculated", a);
    internal static double CalculateGratingPaintArea(ASAPI.Grating* p) => K.Get<double>(p, "CalculateGratingPaintArea");
    internal static int NumberOfBearingBars(ASAPI.Grating* p) => K.Get<int>(p, "NumberOfBearingBars");
    internal static int NumberOfCrossBars(ASAPI.Grating* p) => K.Get<int>(p, "NumberOfCrossBars");
    internal static double BearingBarSpacingDistance(ASAPI.Grating* p) => K.Get<double>(p, "BearingBarSpacingDistance");
    internal static double CrossBarSpacingDistance(ASAPI.Grating* p) => K.Get<double>(p, "CrossBarSpacingDistance");
    internal static int BearingBarSpacingKey(ASAPI.Grating* p) => K.Get<int>(p, "BearingBarSpacingKey");
    internal static int CrossBarSpacingKey(ASAPI.Grating* p) => K.Get<int>(p, "CrossBarSpacingKey");
    internal static double ThicknessOfABearingBar(ASAPI.Grating* p) => K.Get<double>(p, "ThicknessOfABearingBar");
    internal static double ThicknessOfACrossBar(ASAPI.Grating* p) => K.Get<double>(p, "ThicknessOfACrossBar");
}

internal static unsafe class RenreDexAPImanaged
{
    internal static ASAPI.Arranger* getArranger(ASAPI.Connector* p) => (ASAPI.Arranger*)K.Copy(p, "Arranger");
    internal static void setArranger(ASAPI.Connector* p, ASAPI.Arranger* a) => K.Set(p, "Arranger", K.Clone(K.Of(a)));
    internal static int getArrangerType(ASAPI.Connector* p) => K.Get<int>(p, "ArrangerType");
    internal static void setArrangerType(ASAPI.Connector* p, ASAPI.Arranger.eArrangerType a) => K.Set(p, "ArrangerType", a);
    internal static double getBoltDiameter(ASAPI.Connector* p) => K.Get<double>(p, "BoltDiameter");
    internal static void setBoltDiameter(ASAPI.Connector* p, double a) => K.Set(p, "BoltDiameter", a);
    internal static double getBoltLength(ASAPI.Connector* p) => K.Get<double>(p, "BoltLength");
    internal static void setBoltLength(ASAPI.Connector* p, double a) => K.Set(p, "BoltLength", a);
    internal static double getRadius(ASAPI.Connector* p) => K.Get<double>(p, "Radius");
    internal static void setRadius(ASAPI.Connector* p, double a) => K.Set(p, "Radius", a);
    internal static double getDx(ASAPI.Connector* p) => K.Get<double>(p, "Dx");
    internal static void setDx(ASAPI.Connector* p, double a) => K.Set(p, "Dx", a);
    internal static double getDy(ASAPI.Connector* p) => K.Get<double>(p, "Dy");
    internal static void setDy(ASAPI.Connector* p, double a) => K.Set(p, "Dy", a);
    internal static int getNx(ASAPI.Connector* p) => K.Get<int>(p, "Nx");
    internal static void setNx(ASAPI.Connector* p, int a) => K.Set(p, "Nx", a);
    internal static int getNy(ASAPI.Connector* p) => K.Get<int>(p, "Ny");
    internal static void setNy(ASAPI.Connector* p, int a) => K.Set(p, "Ny", a);
    internal static double getLength(ASAPI.Connector* p) => K.Get<double>(p, "Length");
    internal static void setLength(ASAPI.Connector* p, double a) => K.Set(p, "Length", a);
    internal static double getWidth(ASAPI.Connector* p) => K.Get<double>(p, "Width");
    internal static void setWidth(ASAPI.Connector* p, double a) => K.Set(p, "Width", a);
    internal static double getWx(ASAPI.Connector* p) => K.Get<double>(p, "Wx");
    internal static void setWx(ASAPI.Connector* p, double a) => K.Set(p, "Wx", a);
    internal static double getWy(ASAPI.Connector* p) => K.Get<double>(p, "Wy");
    internal static void setWy(ASAPI.Connector* p, double a) => K.Set(p, "Wy", a);
    internal static int getNumberOfElements(ASAPI.Connector* p) => K.Get<int>(p, "NumberOfElements");
    internal static void setNumberOfElements(ASAPI.Connector* p, int a) => K.Set(p, "NumberOfElements", a);
    internal static double getBoltHeadDiameter(ASAPI.Connector* p) => K.Get<double>(p, "BoltHeadDiameter");
    internal static double getBoltHeadHeight(ASAPI.Connector* p) => K.Get<double>(p, "BoltHeadHeight");
}

internal static unsafe class ABuildingStructureFunctionalities
{
    internal static void updateObjectsVisibility(bool p, int a)
    {
        if (K.BuildingManager == null) return;
        K.BuildingManager.Values["ObjectsVisible"] = p;
        K.BuildingManager.Values["VisibilityMode"] = a;
    }
}

internal static unsafe class AscdDatabaseManager
{
    internal static ASAPI.OpenDatabase* getCurrentDatabase() => K.Database == null ? null : (ASAPI.OpenDatabase*)K.Database.Ptr;
}

namespace ASAPI
{
    internal static unsafe partial class Module1
    {
        internal static ASAPI.Arranger* ConnectionHoleFeature_getArranger(ASAPI.ConnectionHoleFeature* p) => (ASAPI.Arranger*)K.Copy(p, "Arranger");
        internal static void ConnectionHoleFeature_setArranger(ASAPI.ConnectionHoleFeature* p, ASAPI.Arranger* a) => K.Set(p, "Arranger", K.Clone(K.Of(a)));
        internal static ASAPI.Hole* ConnectionHoleFeature_getHole(ASAPI.ConnectionHoleFeature* p) => (ASAPI.Hole*)K.Copy(p, "Hole");
        internal static void ConnectionHoleFeature_setHole(ASAPI.ConnectionHoleFeature* p, ASAPI.Hole* a) => K.Set(p, "Hole", K.Clone(K.Of(a)));
        internal static double ConnectionHoleFeature_getDepth(ASAPI.ConnectionHoleFeature* p) => K.Get<double>(p, "Depth");
        internal static void ConnectionHoleFeature_setDepth(ASAPI.ConnectionHoleFeature* p, double a) => K.Set(p, "Depth", a);
        internal static void ConnectionHoleFeature_setDepth(ASAPI.ConnectionHoleFeature* p, AstGeomPoint3d* a) => K.Set(p, "DepthPoint", K.Pt(a));
        internal static double ConnectionHoleFeature_getAngle(ASAPI.ConnectionHoleFeature* p) => K.Get<double>(p, "Angle");
        internal static void ConnectionHoleFeature_setAngle(ASAPI.ConnectionHoleFeature* p, double a) => K.Set(p, "Angle", a);
        internal static void ConnectionHoleFeature_translate(ASAPI.ConnectionHoleFeature* p, AstGeomVector3d* a) => K.Set(p, "Offset", K.Geo(a));
        internal static bool ConnectionHoleFeature_isHoleControlledByBolt(ASAPI.ConnectionHoleFeature* p) => K.Get<bool>(p, "HoleControlledByBolt");
        internal static ASAPI.FilerObject* ConnectionHoleFeature_getBoltController(ASAPI.ConnectionHoleFeature* p) => (ASAPI.FilerObject*)K.Ref(p, "BoltController");
        internal static bool ConnectionHoleFeature_isHoleControlledByAnchor(ASAPI.ConnectionHoleFeature* p) => K.Get<bool>(p, "HoleControlledByAnchor");
        internal static bool ConnectionHoleFeature_isSameAs(ASAPI.ConnectionHoleFeature* p, ASAPI.ConnectionHoleFeature* a)
            => K.SameParts(p, a, "Hole") && K.SameParts(p, a, "Arranger");
        internal static int AtomicElement_delAllFeatures(ASAPI.AtomicElement* p) { foreach (var f in K.Owned(p, "Owner")) f.Erased = true; K.Touch(K.Of(p)); return 0; }
        internal static short AtomicElement_numFeatures(ASAPI.AtomicElement* p) => (short)new List<NativeObject>(K.Owned(p, "Owner")).Count;
        internal static bool AtomicElement_getUnwind(ASAPI.AtomicElement* p) => K.Get<bool>(p, "Unwind");
        internal static void AtomicElement_setUnwind(ASAPI.AtomicElement* p, bool a) => K.Set(p, "Unwind", a);
        internal static double AtomicElement_getUnwindStartFactor(ASAPI.AtomicElement* p) => K.Get<double>(p, "UnwindStartFactor");
        internal static void AtomicElement_setUnwindStartFactor(ASAPI.AtomicElement* p, double a) => K.Set(p, "UnwindStartFactor", a);
        internal static double AtomicElement_getSpecificGravity(ASAPI.AtomicElement* p) => K.Get<double>(p, "SpecificGravity");
        internal static int AtomicElement_getNumberOfHoles(ASAPI.AtomicElement* p) => K.Get<int>(p, "NumberOfHoles");
        internal static int AtomicElement_getExplicitQuantity(ASAPI.AtomicElement* p) => K.Get<int>(p, "ExplicitQuantity");
        internal static bool AtomicElement_getIsMainPart(ASAPI.AtomicElement* p) => K.Get<bool>(p, "IsMainPart");
        internal static void AtomicElement_setIsMainPart(ASAPI.AtomicElement* p, bool a) => K.Set(p, "IsMainPart", a);
        internal static bool AtomicElement_getIsAttachedPart(ASAPI.AtomicElement* p) => K.Get<bool>(p, "IsAttachedPart");
        internal static int AtomicElement_getSinglePartUsedForNumbering(ASAPI.AtomicElement* p) => K.Get<int>(p, "SinglePartUsedForNumbering");
        internal static void AtomicElement_setSinglePartUsedForNumbering(ASAPI.AtomicElement* p, int a) => K.Set(p, "SinglePartUsedForNumbering", a);
        internal static int AtomicElement_getMainPartUsedForNumbering(ASAPI.AtomicElement* p) => K.Get<int>(p, "MainPartUsedForNumbering");
        internal static void AtomicElement_setMainPartUsedForNumbering(ASAPI.AtomicElement* p, int a) => K.Set(p, "MainPartUsedForNumbering", a);
        internal static int AtomicElement_getSinglePartUsedForBOM(ASAPI.AtomicElement* p) => K.Get<int>(p, "SinglePartUsedForBOM");
        internal static void AtomicElement_setSinglePartUsedForBOM(ASAPI.AtomicElement* p, int a) => K.Set(p, "SinglePartUsedForBOM", a);
        internal static int AtomicElement_getMainPartUsedForBOM(ASAPI.AtomicElement* p) => K.Get<int>(p, "MainPartUsedForBOM");
        internal static void AtomicElement_setMainPartUsedForBOM(ASAPI.AtomicElement* p, int a) => K.Set(p, "MainPartUsedForBOM", a);
        internal static int AtomicElement_getSinglePartUsedForCollisionCheck(ASAPI.AtomicElement* p) => K.Get<int>(p, "SinglePartUsedForCollisionCheck");
        internal static void AtomicElement_setSinglePartUsedForCollisionCheck(ASAPI.AtomicElement* p, int a) => K.Set(p, "SinglePartUsedForCollisionCheck", a);
        internal static int AtomicElement_getMainPartUsedForCollisionCheck(ASAPI.AtomicElement* p) => K.Get<int>(p, "MainPartUsedForCollisionCheck");
        internal static void AtomicElement_setMainPartUsedForCollisionCheck(ASAPI.AtomicElement* p, int a) => K.Set(p, "MainPartUsedForCollisionCheck", a);
        internal static double MainAlias_getStandardWeight(ASAPI.MainAlias* p, int a, int b) => K.Get<double>(p, "StandardWeight");
        internal static double ExtendedHole_getAlpha_e(ASAPI.ExtendedHole* p) => K.Get<double>(p, "E");
        internal static void ExtendedHole_setAlpha_e(ASAPI.ExtendedHole* p, double a) => K.Set(p, "E", a);
        internal static double ExtendedHole_getSunkDepth(ASAPI.ExtendedHole* p) => K.Get<double>(p, "SunkDepth");
        internal static void ExtendedHole_setSunkDepth(ASAPI.ExtendedHole* p, double a) => K.Set(p, "SunkDepth", a);
        internal static double ExtendedHole_getHeadDiameter(ASAPI.ExtendedHole* p) => K.Get<double>(p, "HeadDiameter");
        internal static void ExtendedHole_setHeadDiameter(ASAPI.ExtendedHole* p, double a) => K.Set(p, "HeadDiameter", a);
        internal static bool ExtendedHole_isTappingRight(ASAPI.ExtendedHole* p) => K.Get<bool>(p, "TappingRight");
        internal static void ExtendedHole_setIsTappingRight(ASAPI.ExtendedHole* p, bool a) => K.Set(p, "TappingRight", a);
        internal static double Beam_getWeight(ASAPI.Beam* p, int a) => K.Get<double>(p, "WeightPerMeter") * Beam_getSysLength(p) / 1000;
        internal static double Beam_getWeightPerMeter(ASAPI.Beam* p) => K.Get<double>(p, "WeightPerMeter");
        internal static int Beam_setXRotation(ASAPI.Beam* p, double a) { K.Set(p, "XRotation", a); return 0; }
        internal static void Beam_setUpDownTag(ASAPI.Beam* p, AstGeomPoint3d* a, ASAPI.Beam.eTag b) { K.Set(p, "UpDownTagPoint", K.Pt(a)); K.Set(p, "UpDownTag", b); }
        internal static double Beam_getSysLength(ASAPI.Beam* p)
            => K.Get<double[]>(p, "SysStart") == null || K.Get<double[]>(p, "SysEnd") == null
            ? K.Get<double>(p, "SysLength") : K.Distance(K.Get<double[]>(p, "SysStart"), K.Get<double[]>(p, "SysEnd"));
        internal static int Beam_getRefAxis(ASAPI.Beam* p) => K.Get<int>(p, "RefAxis");
        internal static void Beam_setRefAxis(ASAPI.Beam* p, ASAPI.Beam.eRefAxis a) => K.Set(p, "RefAxis", a);
        internal static double Beam_getAngle(ASAPI.Beam* p) => K.Get<double>(p, "Angle");
        internal static void Beam_setAngle(ASAPI.Beam* p, double a) => K.Set(p, "Angle", a);
        internal static double Beam_getShrinkValue(ASAPI.Beam* p) => K.Get<double>(p, "ShrinkValue");
        internal static void Beam_setLengthOffset(ASAPI.Beam* p, double a, double b) { K.Set(p, "StartOffset", a); K.Set(p, "EndOffset", b); }
        internal static bool Beam_getCrossSectionMirrored(ASAPI.Beam* p) => K.Get<bool>(p, "CrossSectionMirrored");
        internal static void Beam_setCrossSectionMirrored(ASAPI.Beam* p, bool a) => K.Set(p, "CrossSectionMirrored", a);
        internal static bool Beam_setSysStartOrEnd(ASAPI.Beam* p, AstGeomPoint3d* a)
        {
            double[] q = K.Pt(a), s = K.Get<double[]>(p, "SysStart"), e = K.Get<double[]>(p, "SysEnd");
            if (s == null || e == null) return false;
            K.Set(p, K.Distance(q, s) <= K.Distance(q, e) ? "SysStart" : "SysEnd", q);
            return true;
        }
        internal static double Beam_getSegmentDeviation(ASAPI.Beam* p) => K.Get<double>(p, "SegmentDeviation");
        internal static void Beam_setSegmentDeviation(ASAPI.Beam* p, double a) => K.Set(p, "SegmentDeviation", a);
        internal static double BeamFeatEdge_getStartOffset(ASAPI.BeamFeatEdge* p) => K.Get<double>(p, "StartOffset");
        internal static void BeamFeatEdge_setStartOffset(ASAPI.BeamFeatEdge* p, double a) => K.Set(p, "StartOffset", a);
        internal static double BeamFeatEdge_getEndOffset(ASAPI.BeamFeatEdge* p) => K.Get<double>(p, "EndOffset");
        internal static void BeamFeatEdge_setEndOffset(ASAPI.BeamFeatEdge* p, double a) => K.Set(p, "EndOffset", a);
        internal static double BeamFeatEdge_getSecondaryEdgeLength(ASAPI.BeamFeatEdge* p) => K.Get<double>(p, "SecondaryEdgeLength");
        internal static void BeamFeatEdge_setSecondaryEdgeLength(ASAPI.BeamFeatEdge* p, double a) => K.Set(p, "SecondaryEdgeLength", a);
        internal static double BeamFeatEdge_getRadius(ASAPI.BeamFeatEdge* p) => K.Get<double>(p, "Radius");
        internal static void BeamFeatEdge_setRadius(ASAPI.BeamFeatEdge* p, double a) => K.Set(p, "Radius", a);
        internal static void BeamFeatEdge_setFilletType(ASAPI.BeamFeatEdge* p, ASAPI.FilerObject.eFilletTypes a) => K.Set(p, "FilletType", a);
        internal static double BeamFeatEdge_getIncrement(ASAPI.BeamFeatEdge* p) => K.Get<double>(p, "Increment");
        internal static void BeamFeatEdge_setIncrement(ASAPI.BeamFeatEdge* p, double a) => K.Set(p, "Increment", a);
        internal static int BeamFeatEdge_eStatus(ASAPI.BeamFeatEdge* p) => K.Get<int>(p, "EStatus");
        internal static void BeamFeatEdge_setPosition(ASAPI.BeamFeatEdge* p, AstGeomPoint3d* a) => K.Set(p, "Position", K.Pt(a));
        internal static double BentBeamBase_getCurveOffset(ASAPI.BentBeamBase* p) => K.Get<double>(p, "CurveOffset");
        internal static double BentBeamBase_getOffsetCurveRadius(ASAPI.BentBeamBase* p) => K.Get<double>(p, "OffsetCurveRadius");
        internal static double BentBeamBase_getSystemlineRadius(ASAPI.BentBeamBase* p) => K.Get<double>(p, "SystemlineRadius");
        internal static void BentBeamBase_setSystemline(ASAPI.BentBeamBase* p, AstGeomPoint3d* a, AstGeomPoint3d* b, AstGeomPoint3d* c)
        {
            K.Set(p, "SysStart", K.Pt(a));
            K.Set(p, "SysPointOnArc", K.Pt(b));
            K.Set(p, "SysEnd", K.Pt(c));
        }
        internal static int BoltPattern_getNumberOfScrews(ASAPI.BoltPattern* p)
            => K.Get<int>(p, "NumberOfScrews") != 0 ? K.Get<int>(p, "NumberOfScrews")
            : K.Get<int>(p, "CountX") * K.Get<int>(p, "CountY") + K.Get<int>(p, "NumberOnX") * K.Get<int>(p, "NumberOnY");
        internal static bool BoltPattern_getBoltIsInverted(ASAPI.BoltPattern* p) => K.Get<bool>(p, "BoltIsInverted");
        internal static void BoltPattern_setBoltIsInverted(ASAPI.BoltPattern* p, bool a) => K.Set(p, "BoltIsInverted", a);
        internal static ASAPI.FilerObject* ConnectionHolePlate_getPlate(ASAPI.ConnectionHolePlate* p) => (ASAPI.FilerObject*)K.Ref(p, "Owner");
        internal static double UnfoldedStraightBeam_getThickness(ASAPI.UnfoldedStraightBeam* p) => K.Get<double>(p, "Thickness");
        internal static void UnfoldedStraightBeam_setThickness(ASAPI.UnfoldedStraightBeam* p, double a) => K.Set(p, "Thickness", a);
        internal static double UnfoldedStraightBeam_getPortioning(ASAPI.UnfoldedStraightBeam* p) => K.Get<double>(p, "Portioning");
        internal static void UnfoldedStraightBeam_setPortioning(ASAPI.UnfoldedStraightBeam* p, double a) => K.Set(p, "Portioning", a);
        internal static int UnfoldedStraightBeam_getSectionType(ASAPI.UnfoldedStraightBeam* p, AstGeomPolyline3d* a) => K.Get<int>(p, "SectionType");
        internal static void UnfoldedStraightBeam_setCrossSection(ASAPI.UnfoldedStraightBeam* p, AstGeomPolyline3d* a) => K.Set(p, "CrossSection", K.Geo(a));
        internal static int UnfoldedStraightBeam_getNumOfVertices(ASAPI.UnfoldedStraightBeam* p) => K.Get<int>(p, "NumOfVertices");
        internal static void UnfoldedStraightBeam_setVertexAt(ASAPI.UnfoldedStraightBeam* p, int a, AstGeomPoint3d* b) => K.Set(p, "VertexAt" + a, K.Pt(b));
        internal static double UnfoldedStraightBeam_getRadiusAt(ASAPI.UnfoldedStraightBeam* p, int a) => K.Get<double>(p, "RadiusAt" + a);
        internal static void UnfoldedStraightBeam_setRadiusAt(ASAPI.UnfoldedStraightBeam* p, int a, double b) => K.Set(p, "RadiusAt" + a, b);
        internal static bool UnfoldedStraightBeam_isClosed(ASAPI.UnfoldedStraightBeam* p) => K.Get<bool>(p, "Closed");
    }

    public unsafe partial struct AnchorPattern
    {
        public int GetNumberOnX() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<int>(P, "NumberOnX"); } }
        public void SetNumberOnX(int a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "NumberOnX", a); } }
        public int GetNumberOnY() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<int>(P, "NumberOnY"); } }
        public void SetNumberOnY(int a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "NumberOnY", a); } }
        public double GetLength() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Length"); } }
        public void SetArrangerLength(double a, int b) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Length", a); } }
        public void SetArrangerLength(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Length", a); } }
        public double GetHeight() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Height"); } }
        public void SetArrangerHeight(double a, int b) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Height", a); } }
        public void SetArrangerHeight(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Height", a); } }
        public double GetDx() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Dx"); } }
        public void SetDx(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Dx", a); } }
        public double GetDy() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Dy"); } }
        public void SetDy(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Dy", a); } }
        public void SetNumberOfScrews(int a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "NumberOfScrews", a); } }
        public double GetRadius() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Radius"); } }
        public void SetRadius(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Radius", a); } }
        public void SetAnchorLength(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "AnchorLength", a); } }
        public double GetThreadLength() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "ThreadLength"); } }
        public double GetAnchorUnfoldedLength() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "AnchorUnfoldedLength"); } }
        public int GetOrientationType() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<int>(P, "OrientationType"); } }
        public void SetOrientationType(ASAPI.AnchorPattern.eOrientationType a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "OrientationType", a); } }
        public double GetWx() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Wx"); } }
        public void SetWx(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Wx", a); } }
        public double GetWy() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "Wy"); } }
        public void SetWy(double a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "Wy", a); } }
        public int GetBoundedSide() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<int>(P, "BoundedSide"); } }
        public void SetBoundedSide(ASAPI.AnchorPattern.eBoundedSide a) { fixed (ASAPI.AnchorPattern* P = &this) { K.Set(P, "BoundedSide", a); } }
        public int GetAnchorType() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<int>(P, "AnchorType"); } }
        public double GetMaxTopDiameter() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "MaxTopDiameter"); } }
        public double GetMaxBottomDiameter() { fixed (ASAPI.AnchorPattern* P = &this) { return K.Get<double>(P, "MaxBottomDiameter"); } }
    }

    internal unsafe partial struct ScrewBoltPattern
    {
        public double GetScrewLength() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "ScrewLength"); } }
        public void SetScrewLength(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "ScrewLength", a); } }
        public double GetScrewDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "ScrewDiameter"); } }
        public void SetScrewDiameter(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "ScrewDiameter", a); } }
        public bool GetIgnoreMaxGap() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<bool>(P, "IgnoreMaxGap"); } }
        public void SetIgnoreMaxGap(bool a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "IgnoreMaxGap", a); } }
        public double GetBindingLength() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "BindingLength"); } }
        public void SetBindingLength(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "BindingLength", a); } }
        public double GetBindingLengthAd() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "BindingLengthAd"); } }
        public void SetBindingLengthAd(double a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "BindingLengthAd", a); } }
        public double GetHoleTolerance() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "HoleTolerance"); } }
        public void SetHoleTolerance(double a, bool b) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "HoleTolerance", a); } }
        public int GetAssemblyLocation() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<int>(P, "AssemblyLocation"); } }
        public void SetAssemblyLocation(int a) { fixed (ASAPI.ScrewBoltPattern* P = &this) { K.Set(P, "AssemblyLocation", a); } }
        public int GetScrewBoltType() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<int>(P, "ScrewBoltType"); } }
        public double GetHeadHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "HeadHeight"); } }
        public double GetHeadDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "HeadDiameter"); } }
        public int GetHeadNumEdges() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<int>(P, "HeadNumEdges"); } }
        public double GetBottomToolHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "BottomToolHeight"); } }
        public double GetBottomToolDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "BottomToolDiameter"); } }
        public double GetTopToolHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "TopToolHeight"); } }
        public double GetTopToolDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "TopToolDiameter"); } }
        public double GetSumTopHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "SumTopHeight"); } }
        public double GetSumToSetHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "SumToSetHeight"); } }
        public double GetSumBottomSetHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "SumBottomSetHeight"); } }
        public double GetSumBottomHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "SumBottomHeight"); } }
        public double GetMaxTopDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "MaxTopDiameter"); } }
        public double GetMaxBottomDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "MaxBottomDiameter"); } }
        public double GetNutHeight() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "NutHeight"); } }
        public double GetNutDiameter() { fixed (ASAPI.ScrewBoltPattern* P = &this) { return K.Get<double>(P, "NutDiameter"); } }
    }

    internal unsafe partial struct PolyBeam
    {
        public void SetPolyline(AstGeomPolyline3d* a) { fixed (ASAPI.PolyBeam* P = &this) { K.Set(P, "Polyline", K.Geo(a)); } }
        public int GetOrientation() { fixed (ASAPI.PolyBeam* P = &this) { return K.Get<int>(P, "Orientation"); } }
        public void SetOrientation(ASAPI.PolyBeam.eOrientation a) { fixed (ASAPI.PolyBeam* P = &this) { K.Set(P, "Orientation", a); } }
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
        internal static void acceptAllFirst(ASAPI.ClassTypeFilter* p) => K.Set(p, "Accept", true);
        internal static void rejectAllFirst(ASAPI.ClassTypeFilter* p) => K.Set(p, "Accept", false);
        internal static void AppendAcceptedClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => K.Add(p, "AcceptedClasses", a);
        internal static void AppendRejectedClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => K.Add(p, "RejectedClasses", a);
        internal static void AppendAcceptedBaseClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => K.Add(p, "AcceptedBaseClasses", a);
        internal static void AppendRejectedBaseClass(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => K.Add(p, "RejectedBaseClasses", a);
        internal static void Reset(ASAPI.ClassTypeFilter* p) { K.Of(p).Values.Clear(); K.Set(p, "Accept", true); }
        internal static int Filter(ASAPI.ClassTypeFilter* p, ASAPI.FilerObject.eObjectType a) => K.Accepts(K.Of(p), (T)a) ? (int)a : 0;
    }

    public unsafe partial class DatabaseIterator
    {
        internal static ASAPI.FilerObject* next(ASAPI.DatabaseIterator* p)
        {
            var list = K.Get<List<NativeObject>>(p, "Objects");
            int i = K.Get<int>(p, "Position");
            K.Set(p, "Position", i + 1);
            return i < list.Count ? (ASAPI.FilerObject*)K.Open(list[i]) : null;
        }
        internal static int getNumberOfObjects(ASAPI.DatabaseIterator* p) => K.Get<int>(p, "NumberOfObjects");
    }
}

namespace Autodesk.RenreDex.DocumentManagement
{
    public unsafe partial class OpenDatabase
    {
        internal static void newRelease(ASAPI.OpenDatabase* p) { }
        internal static int isDbConnectedToMultiuser(ASAPI.OpenDatabase* p) => K.Get<int>(p, "DbConnectedToMultiuser");
    }
}

namespace Autodesk.RenreDex.Modelling
{
    public unsafe partial class Plate
    {
        internal static void SetLengthAndWidth(ASAPI.Plate* p, double a, double b, int c) { K.Set(p, "Length", a); K.Set(p, "Width", b); }
        internal static bool shrinkBy(ASAPI.Plate* p, double a)
        {
            double l = K.Get<double>(p, "Length") - 2 * a, w = K.Get<double>(p, "Width") - 2 * a;
            if (l <= 0 || w <= 0) return false;
            K.Set(p, "Length", l);
            K.Set(p, "Width", w);
            return true;
        }
        internal static bool SetBaseContourVertex(ASAPI.Plate* p, int a, AstGeomPoint3d* b) { K.Set(p, "Vertex" + a, K.Pt(b)); return true; }
        internal static bool MoveBaseContourEdgeTo(ASAPI.Plate* p, int a, AstGeomPoint3d* b) { K.Set(p, "Edge" + a, K.Pt(b)); return true; }
    }

    public unsafe partial class PlateBase
    {
        internal static double getPortioning(ASAPI.PlateBase* p) => K.Get<double>(p, "Portioning");
        internal static void setPortioning(ASAPI.PlateBase* p, double a) => K.Set(p, "Portioning", a);
        internal static double getThickness(ASAPI.PlateBase* p) => K.Get<double>(p, "Thickness");
        internal static void setThickness(ASAPI.PlateBase* p, double a) => K.Set(p, "Thickness", a);
        internal static int getTopIsZPos(ASAPI.PlateBase* p) => K.Get<int>(p, "TopIsZPos");
        internal static void setTopIsZPos(ASAPI.PlateBase* p, short a) => K.Set(p, "TopIsZPos", a);
        internal static void setDefinitionPlane(ASAPI.PlateBase* p, AstGeomPlane* a) => K.Set(p, "DefinitionPlane", K.Geo(a));
        internal static double getLowerZPos(ASAPI.PlateBase* p) => -K.Get<double>(p, "Thickness") * K.Get<double>(p, "Portioning");
        internal static double getUpperZPos(ASAPI.PlateBase* p) => K.Get<double>(p, "Thickness") * (1 - K.Get<double>(p, "Portioning"));
        internal static double getLength(ASAPI.PlateBase* p) => K.Get<double>(p, "Length");
        internal static void SetLength(ASAPI.PlateBase* p, double a, int b) => K.Set(p, "Length", a);
        internal static double getWidth(ASAPI.PlateBase* p) => K.Get<double>(p, "Width");
        internal static void SetWidth(ASAPI.PlateBase* p, double a, int b) => K.Set(p, "Width", a);
        internal static double getLengthIncrement(ASAPI.PlateBase* p) => K.Get<double>(p, "LengthIncrement");
        internal static void setLengthIncrement(ASAPI.PlateBase* p, double a) => K.Set(p, "LengthIncrement", a);
        internal static double getRadius(ASAPI.PlateBase* p) => K.Get<double>(p, "Radius");
        internal static void SetRadius(ASAPI.PlateBase* p, double a, int b) => K.Set(p, "Radius", a);
        internal static double getRadIncrement(ASAPI.PlateBase* p) => K.Get<double>(p, "RadIncrement");
        internal static void setRadIncrement(ASAPI.PlateBase* p, double a) => K.Set(p, "RadIncrement", a);
        internal static void setOffset(ASAPI.PlateBase* p, AstGeomVector2d* a) => K.Set(p, "Offset", K.Geo(a));
        internal static double getArea(ASAPI.PlateBase* p, int a) => K.Get<double>(p, "Length") * K.Get<double>(p, "Width");
        internal static double getWeight(ASAPI.PlateBase* p, int a) => getArea(p, a) * K.Get<double>(p, "Thickness") * K.Get<double>(p, "SpecificGravity");
        internal static double getCircumference(ASAPI.PlateBase* p) => 2 * (K.Get<double>(p, "Length") + K.Get<double>(p, "Width"));
        internal static bool isRectangular(ASAPI.PlateBase* p) => K.Get<bool>(p, "Rectangular");
        internal static int isPntInSys(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            double[] q = K.Pt(a);
            return q[0] >= 0 && q[1] >= 0 && q[0] <= getLength(p) && q[1] <= getWidth(p) && q[2] >= getLowerZPos(p) && q[2] <= getUpperZPos(p) ? 1 : 0;
        }
        internal static int isVertexManipulationPossible(ASAPI.PlateBase* p) => K.Get<int>(p, "VertexManipulationPossible");
        internal static bool removeVertexNear(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            if (isVertexManipulationPossible(p) == 0) return false;
            K.Set(p, "RemovedVertex", K.Pt(a));
            return true;
        }
        internal static bool splitEdgeNear(ASAPI.PlateBase* p, AstGeomPoint3d* a)
        {
            if (isVertexManipulationPossible(p) == 0) return false;
            K.Set(p, "SplitPoint", K.Pt(a));
            return true;
        }
    }
}

namespace Autodesk.RenreDex.Services
{
    public unsafe partial class KernelServices
    {
        internal static int ASTIsNumberingUpToDate() => K.NumberingUpToDate ? 1 : 0;
        internal static int ASIModelWasSaved() => K.Saved ? 1 : 0;
    }
}
