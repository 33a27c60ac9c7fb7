/*
 * Builds the in-memory bill of materials for one report run from a model-extract XmlDocument and
 * keeps it in static lists and flags that the rest of the report reads. FillModelExtractRepr is
 * the entry point and has to run first. It stores the template settings, reads the header, tables,
 * selection, main parts and assemblies, and appends single parts, orphan and plain bolt and anchor
 * patterns, and loose parts. It then expands site connections, adds totals and drawing counts to
 * the header, and sorts every list. FillSummaryNameForGlobalObjects, WriteXml, writeDstv and the
 * lookup helpers work on that shared state afterwards. Site bolts or anchors found on only some
 * instances of a main part split it into two entries; the copy gets an id ending in "#Split" plus
 * a counter, and every item of the original is cloned onto it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Every member is static, so the class holds the model of one extract at a time. Each
    /// FillModelExtractRepr call replaces the lists and overwrites the settings. Code still holding
    /// items from an earlier run keeps references to lists that are no longer the current ones.
    /// </summary>
    internal static class BomModelExtractRepr
    {
        /// <summary>
        /// Built from the tables section of the extract. getNumberOfNeccessaryBoltComponents and
        /// getNumberOfNeccessaryAnchorComponents look up bolt and anchor table info in it by the
        /// item's table key.
        /// </summary>
        public static BomTable m_Table;
        /// <summary>
        /// Created from the header node and then increased in place. FillModelExtractRepr adds the
        /// per-main-part totals and the drawing counts, and WriteXml and writeDstv stamp the
        /// template type on it before output.
        /// </summary>
        public static BomHeader Header;
        /// <summary>
        /// Element 0 is the unnamed assembly added before any parsing. FillXslProcessedModelExtract
        /// flags it and uses its name for stand-alone single parts, which relies on it still being
        /// first at that point, before SortGlobalItems reorders the list.
        /// </summary>
        public static List<BomAssembly> Assemblies;
        /// <summary>
        /// Besides parts read from the XML, it receives synthetic entries: one per assembly or
        /// stand-alone block of single parts, an "OrphanNodes" separator for each orphan bolt or
        /// anchor section, and the "#Split" copies made by the regroup methods. The header totals
        /// are summed over all of them.
        /// </summary>
        public static List<BomMainPart > MainParts;
        /// <summary>
        /// Replaced by a list sized to the DetailFile nodes when the extract has any. Otherwise the
        /// empty list created at the start of FillModelExtractRepr stays.
        /// </summary>
        public static List<BomDetailDrawing> DetailDrawings;

        /// <summary>
        /// One list per item kind, recreated empty on each FillModelExtractRepr call and filled by
        /// AppendUnNumberedObjects, FillXslSingleParts and AppendOrphanObjects.
        /// splitItemsFromMainPart appends clones to them, and getAllObjects concatenates them in a
        /// fixed order.
        /// </summary>
        public static List<BomBeamItem> BomBeams;
        public static List<BomCompoundBeamItem> BomCompoundBeams;
        public static List<BomBentBeamItem> BomBentBeams;
        public static List<BomPlateItem> BomPlates;
        public static List<BomBoltItem> BomBolts;
        /// <summary>
        /// Orphan boltPatternOnSite items. They either stay on the artificial "OrphanNodes" main
        /// part or are reassigned to a real main part by regroupAndAssignTempOrphanBolts.
        /// ComputeAllConnectedMPsForSiteBolts may append one copy per equal part.
        /// </summary>
        public static List<BomBoltItem> BomBoltsSite;
        public static List<BomAnchorItem> BomAnchors;
        /// <summary>
        /// Filled from anchorPatternOnSite nodes in the same way as BomBoltsSite, with
        /// regroupAndAssignTempOrphanAnchors and ComputeAllConnectedMPsForSiteAnchors in the
        /// matching roles.
        /// </summary>
        public static List<BomAnchorItem> BomAnchorsSite;
        public static List<BomConnectorPatternItem> BomConnectors;
        public static List<BomArticleItem> BomArticles;
        public static List<BomGratingItem> BomGratings;
        public static List<BomConcreteBeamItem> BomConcreteBeams;
        public static List<BomConcreteBeamBentItem> BomConcreteBeamsBent;
        public static List<BomTimberBeamItem> BomTimberBeams;
        public static List<BomWallItem> BomWalls;
        public static List<BomSlabItem> BomSlabs;
        public static List<BomFootingIsolatedItem> BomFootingsIsolated;

        /// <summary>
        /// Stays kNormal until FillModelExtractRepr copies in the caller's template type. The main
        /// part level, summary names, DSTV handling, bolt explosion and the number-origin rule all
        /// branch on it.
        /// </summary>
        public static eTemplateType m_BomTemplateType = eTemplateType.kNormal;

        /// <summary>
        /// All three are set from FillModelExtractRepr arguments. The assembly flag is cleared
        /// again when nothing beyond the placeholder assembly was found, and the main part flag is
        /// recomputed from the size of MainParts.
        /// </summary>
        static bool m_bAssemblyLevelPresent = false;
        static bool m_bMainPartLevelPresent = false;
        static bool m_bIsNumPFromMP = false;
        /// <summary>
        /// Exact, case-sensitive comparison with the template tag stored by FillModelExtractRepr.
        /// When true, ProcessConnectionElements expands the equal parts of site bolts and anchors
        /// into separate items.
        /// </summary>
        public static bool IsSiteBoltLocationTemplate { get { return m_strTemplateTag == "UseAllConnObjIds"; } }
        /// <summary>
        /// When true, ExplodedBoltsPresent returns false even if exploded bolts are requested in
        /// the mask.
        /// </summary>
        public static bool IsPointToPointBoltListTemplate { get { return m_BomTemplateType == eTemplateType.kPointToPointBoltList;} }

        /// <summary>
        /// Bit mask of the requested item kinds. It is tested only through IsItemPresent with an
        /// eSteelObjects value.
        /// </summary>
        public static int m_VisibleItemsMask;
        public static string m_strTemplateName;
        /// <summary>
        /// Kernel strings that the summary routines resolve into names. A null argument to
        /// FillModelExtractRepr gives "%IName" for beams and gratings, while the default plate
        /// kernel is derived from BomDbAccess.C300_TypeExtern.
        /// </summary>
        public static string m_strBeamSumName;
        public static string m_strPlateSumName;
        public static string m_strGratingSumName;
        public static string m_XslHeapMainpartName = "StandAloneSingleParts";
        public static string m_strTemplateTag = "";
        /// <summary>
        /// Positional copy of the caller's mapping dictionary, or null when that dictionary is
        /// empty. WriteXml passes it to evaluateTokens.
        /// </summary>
        public static string[] m_MappingList;
        /// <summary>
        /// Text of the id attribute of each selection object, in document order. Objects without an
        /// id attribute are left out.
        /// </summary>
        public static List<string> m_SelectionObjs;

        public static bool isAssemblyLevelPresent() { return m_bAssemblyLevelPresent; }
        /// <summary>
        /// DSTV templates always report a main part level, whatever FillModelExtractRepr found.
        /// </summary>
        public static bool isMainPartLevelPresent() 
        {
            if (IsDstvTemplate())
                return true;
            return m_bMainPartLevelPresent;
        }
        /// <summary>
        /// The normal, structured list and main parts list templates always answer true. Other
        /// template types use the flag passed to FillModelExtractRepr.
        /// </summary>
        public static bool isNumPFromMPNum()
        {
            if (m_BomTemplateType == eTemplateType.kNormal || m_BomTemplateType == eTemplateType.kStructuredList || m_BomTemplateType == eTemplateType.kMainPartsList)
                return true;
            return m_bIsNumPFromMP;
        }

        /// <summary>
        /// Has to be called before any other public member that reads the lists, and the steps
        /// depend on each other. Item lists and Assemblies[0] must exist before parsing. MainParts
        /// must be complete before orphan bolts are regrouped against it. Connection expansion
        /// works on the finished site lists. Header totals include every synthetic and split main
        /// part, and sorting comes last so that it covers everything appended. The mapping
        /// dictionary is only read, even though it is passed by ref.
        /// </summary>
        public static void FillModelExtractRepr(string modelExtractName, XmlDocument modelExtractDoc, int VisibleItemsMask, eTemplateType templateType,
                                                bool bAssemblyLevelPresent, bool bIsNumPFromMP,
                                                string strBeamSumName, string strPlateSumName, string strGratingSumName,
                                                ref Dictionary<string, object> _mappingList, string strTemplateTag)
        {
            m_strTemplateTag = strTemplateTag;

            // The dictionary is read by the string keys "0" to Count-1, not by enumeration. For
            // {"0":"A","2":"B"} the array becomes ["A", null], because key "1" is absent and
            // TryGetValue yields null. A value that is not a string throws InvalidCastException at
            // the cast.
            if (_mappingList.Count > 0)
            {
                m_MappingList = new string[_mappingList.Count];
                for (int i=0; i < _mappingList.Count; i++)
                {
                    object item;
                    _mappingList.TryGetValue(i.ToString(), out item);
                    m_MappingList[i] = (string)item;
                }
            }
            else
                m_MappingList = null;

            m_VisibleItemsMask = VisibleItemsMask;
            m_BomTemplateType = templateType;
            m_bAssemblyLevelPresent = bAssemblyLevelPresent;
            m_bIsNumPFromMP = bIsNumPFromMP;

            // Only null selects the default kernel; an empty string is kept as given.
            if (strBeamSumName == null)
            {
                m_strBeamSumName = "%IName";
            }
            else
            {
                m_strBeamSumName = strBeamSumName;
            }

            // Without a plate kernel, the text of BomDbAccess.C300_TypeExtern up to its first '%'
            // is kept and "%IThick" is appended, so "PL%IThick x %IWidth" becomes "PL%IThick". If
            // that value is null or has no '%', m_strPlateSumName keeps whatever value it had
            // before this call.
            if (strPlateSumName == null)
            {
                string tmp = BomDbAccess.C300_TypeExtern;
                if (tmp != null && tmp.IndexOf('%') > -1)
                {
                    tmp = tmp.Substring(0, tmp.IndexOf('%'));
                    m_strPlateSumName = tmp + "%IThick";
                }
            }
            else
            {
                m_strPlateSumName = strPlateSumName;
            }

            if (strGratingSumName == null)
            {
                m_strGratingSumName = "%IName";
            }
            else
            {
                m_strGratingSumName = strGratingSumName;
            }

            // Every list is replaced, dropping the previous extract. This has to come before the
            // parsing below, because all later steps only append.
            BomBentBeams = new List<BomBentBeamItem>();
            BomBeams = new List<BomBeamItem>();
            BomCompoundBeams = new List<BomCompoundBeamItem>();
            BomPlates = new List<BomPlateItem>();
            BomBolts = new List<BomBoltItem>();
            BomBoltsSite = new List<BomBoltItem>();
            BomAnchors = new List<BomAnchorItem>();
            BomAnchorsSite = new List<BomAnchorItem>();
            BomArticles = new List<BomArticleItem>();
            BomConnectors = new List<BomConnectorPatternItem>();
            BomGratings = new List<BomGratingItem>();
            BomConcreteBeams = new List<BomConcreteBeamItem>();
            BomConcreteBeamsBent = new List<BomConcreteBeamBentItem>();
            BomTimberBeams = new List<BomTimberBeamItem>();
            BomWalls = new List<BomWallItem>();
            BomSlabs = new List<BomSlabItem>();
            BomFootingsIsolated = new List<BomFootingIsolatedItem>();
            Assemblies = new List<BomAssembly>();
            MainParts = new List<BomMainPart>();
            DetailDrawings = new List<BomDetailDrawing>();

            XmlNode headerNode = modelExtractDoc.SelectSingleNode("//modelExtract/header");
            Header = new BomHeader(headerNode,modelExtractName);

            // The unnamed placeholder assembly is added first, so Assemblies.Count is at least 1.
            // A count of 1 later means no real assembly was found.
            Assemblies.Add(new BomAssembly(""));
            XmlNode tablesNode = modelExtractDoc.SelectSingleNode("//modelExtract/tables");
            m_Table = new BomTable(tablesNode);
            // Every selection object is visited, but only those carrying an id attribute add an
            // entry, so the list can end up shorter than its initial capacity.
            XmlNodeList selectionObjects = modelExtractDoc.SelectNodes("//modelExtract/selection/Objects/Object");
            m_SelectionObjs = new List<string>(selectionObjects.Count);
            foreach (XmlNode objIdNode in selectionObjects)
            {
                XmlAttribute id = BomUtils.FindAttributeByName(objIdNode.Attributes, "id");
                if (id != null)
                {
                    string strVal = id.InnerXml;
                    m_SelectionObjs.Add(strVal);
                }
            }

            // Top-level main parts. Penalized ones are dropped entirely; every other one is added
            // to MainParts in document order.
            XmlNodeList mainPartNodes = modelExtractDoc.SelectNodes("//modelExtract/parts/mainpart");
            foreach (XmlNode mpNode in mainPartNodes)
            {
                BomMainPart part = new BomMainPart(mpNode);
                if (part.displayRestriction != (int)eDisplayRestriction.kPenalized)
                {
                    // An immaterial part with a non-empty denotation also adds an assembly of that
                    // name, but only when assembly levels are shown. The part itself is added
                    // either way.
                    if (part.IsImmaterial && isAssemblyLevelPresent() && !String.IsNullOrEmpty(part.denotation))
                    {
                        BomAssembly assembly = new BomAssembly(part.denotation);
                        Assemblies.Add(assembly);
                    }
                    MainParts.Add(part);
                }
            }

            // Main parts nested in assemblies. The assembly object is created for every node, but
            // it is added to Assemblies only when assembly levels are shown. Its name is still
            // stamped on the nested parts.
            XmlNodeList assemblyNodes = modelExtractDoc.SelectNodes("//modelExtract/parts/assembly");
            foreach (XmlNode assemblyNode in assemblyNodes)
            {
                BomAssembly assembly = new BomAssembly(assemblyNode);
                if (isAssemblyLevelPresent())
                    Assemblies.Add(assembly);
                XmlNodeList mainPartList = assemblyNode.SelectNodes("mainpart");

                foreach (XmlNode mpNode in mainPartList)
                {
                    BomMainPart currMainPart = new BomMainPart(mpNode);
                    bool bAddPart = false;

                    // Going by the code, bAddPart set to true means the nested part is skipped. It
                    // is set only for penalized parts.
                    if (currMainPart.displayRestriction == (int)eDisplayRestriction.kPenalized)
                        bAddPart = true;

                    if (!bAddPart)
                    {
                        // Without assembly levels, a nested main part whose Num equals one already
                        // in MainParts, top-level or from an earlier assembly, is merged. Its
                        // quantities go to the first match through IncreaseQuantities instead of
                        // creating a new entry. Example: Num "12" with quantity 2 in one assembly
                        // and 3 in another gives one entry that received IncreaseQuantities(3,
                        // ...). With assembly levels, every nested part is kept and tagged with
                        // its assembly name.
                        int nPartIndex = -1;
                        if (!isAssemblyLevelPresent())
                        {
                            for (int i = 0; i < MainParts.Count; i++)
                            {
                                BomMainPart prevMainPart = MainParts[i];
                                if (prevMainPart.Num == currMainPart.Num)
                                {
                                    nPartIndex = i;
                                    break;
                                }
                            }
                        }
                        else
                            currMainPart.AssemblyName = assembly.Name;

                        if (nPartIndex == -1)
                            MainParts.Add(currMainPart);
                        else
                            MainParts[nPartIndex].IncreaseQuantities(currMainPart.Quantity, currMainPart.XQuantity);
                    }
                }
            }
            // Taken from the list rather than from the caller. FillXslProcessedModelExtract and
            // the orphan methods add more entries after this point, and the flag is not recomputed
            // after them.
            if (MainParts.Count > 0)
                m_bMainPartLevelPresent=true;
            else
                m_bMainPartLevelPresent=false;

            // Only the placeholder present means no assembly level, regardless of the caller's
            // flag.
            if (Assemblies.Count <= 1)
                m_bAssemblyLevelPresent = false;

            // Single parts come first. The orphan patterns follow; they regroup against MainParts
            // and may split main parts and clone their items. Loose parts come next, and the
            // expansion of site connections for the site-location template runs last.
            FillXslProcessedModelExtract(modelExtractDoc);
            AppendOrphanObjects(modelExtractDoc);
            AppendUnNumberedObjects(modelExtractDoc);
            ProcessConnectionElements();

            // Totals are summed over every entry now in MainParts. This includes the synthetic
            // single-part and "OrphanNodes" entries and both halves of split main parts, whose
            // totals were scaled when they were split.
            foreach (BomMainPart mp in MainParts)
            {
                Header.MainAmount++;
                Header.Amount += mp.TotalAmount;
                Header.AmountBolts += mp.AmountBolts;
                Header.Weight += mp.TotalWeight;
                Header.ExactWeight += mp.TotalExactWeight;
                Header.Paint += mp.TotalPaint;
                Header.Price += mp.TotalPrice;
            }

            // Each DetailFile node becomes a BomDetailDrawing kept in DetailDrawings. A drawing
            // counts toward the header only if its issued state is requested and its type is a
            // main part, single part or overview drawing whose kind is requested. Example: an
            // issued main part drawing counts when the mask holds kIssuedDrawing and
            // kMainPartObject. It then adds its main part, single part, overview and detail object
            // numbers.
            XmlNodeList DrawingsList = modelExtractDoc.SelectNodes("//modelExtract/DerivedDocuments/Details/DetailFile");
            if (DrawingsList.Count > 0)
            {
                DetailDrawings = new List<BomDetailDrawing>(DrawingsList.Count);
                // Only the drawing counter is reset here. NumberOfMPs, NumberOfSPs,
                // NumberOfOverviews and NumberOfDetails are added to whatever the header already
                // holds.
                Header.NumberOfDrawings = 0;
                // The requested kinds are read once before the loop. Each is a test of the
                // visible-items mask through IsItemPresent.
                bool bShouldCountMP = IsItemPresent(eSteelObjects.kMainPartObject);
                bool bShouldCountSP = IsItemPresent(eSteelObjects.kSinglePartObject);
                bool bShouldCountOV = IsItemPresent(eSteelObjects.kOverviewObject);
                bool bShouldCountIss = IsItemPresent(eSteelObjects.kIssuedDrawing);
                bool bShouldCountNotIss = IsItemPresent(eSteelObjects.kNotIssuedDrawings);
                for (int i = 0; i < DrawingsList.Count; i++)
                {
                    BomDetailDrawing drawing = new BomDetailDrawing(DrawingsList[i]);
                    DetailDrawings.Add(drawing);
                    // DrawingType must be an integer string. Otherwise Int32.Parse throws
                    // FormatException, and the rest of the fill does not run.
                    eDrawingType dwgType = (eDrawingType)Int32.Parse(drawing.DrawingType);
                    if ((bShouldCountIss && drawing.IsIssuedDrawing()) || (bShouldCountNotIss && !drawing.IsIssuedDrawing()))
                    {
                        if (dwgType == eDrawingType.kMainPart && bShouldCountMP != false ||
                            dwgType == eDrawingType.kSinglepart && bShouldCountSP != false ||
                            dwgType == eDrawingType.kOverview && bShouldCountOV != false)
                        {
                            Header.NumberOfMPs += drawing.nrMainParts;
                            Header.NumberOfSPs += drawing.nrSingleParts;
                            Header.NumberOfOverviews += drawing.nrOverviews;
                            Header.NumberOfDetails += drawing.DetailObjects.Count;
                            Header.NumberOfDrawings++;
                        }
                    }
                }
            }

            // Replaces the value accumulated in the totals loop with the final list size.
            Header.MainAmount = MainParts.Count;

            // Sorting runs last so that split clones, orphan separators and expanded site
            // connections are ordered too.
            SortGlobalItems();
        }

        /// <summary>
        /// Only the site-location template expands the equal parts of site bolts and anchors into
        /// separate items. For other templates the site lists stay as AppendOrphanObjects left
        /// them.
        /// </summary>
        private static void ProcessConnectionElements()
        {
            if (IsSiteBoltLocationTemplate)
            {
                ComputeAllConnectedMPsForSiteBolts();
                ComputeAllConnectedMPsForSiteAnchors();
            }
        }

        /// <summary>
        /// Returns a new list on each call, in the order plain bolts, site bolts, plain anchors,
        /// site anchors. Anchors fit because BomAnchorItem is a BomBoltItem. The items themselves
        /// are the ones held in the static lists.
        /// </summary>
        public static List<BomBoltItem> getAllBolts()
        {
            List<BomBoltItem> allBolts = new List<BomBoltItem>();
            allBolts.AddRange(BomBolts);
            allBolts.AddRange(BomBoltsSite);
            allBolts.AddRange(BomAnchors);
            allBolts.AddRange(BomAnchorsSite);
            return allBolts;
        }

        /// <summary>
        /// Handles part nodes lying directly under parts, outside any main part or assembly. Each
        /// becomes an item of its class if its kind is requested and the item reports usedForList.
        /// No main part is assigned here.
        /// </summary>
        public static void AppendUnNumberedObjects(XmlDocument bomXml)
        {
            // Loose parts get x-quantity 0, passed to the constructor, and quantity 1, set on the
            // item afterwards.
            long lCurPartQuantity = 1;
            long lCurXPartQuantity = 0;

            // Works on a clone because AppendChild below moves each part node out of its parent.
            // The caller's document stays intact for the queries that follow in
            // FillModelExtractRepr.
            XmlDocument bomXmlClone = (XmlDocument)bomXml.Clone();
            XmlNodeList partNodeList = bomXmlClone.SelectNodes("//modelExtract/parts/part");
            // The matches are copied into a List before any node is moved, so the enumeration does
            // not depend on the tree as it is reshaped.
            List<XmlNode> partNodes = new List<XmlNode>(partNodeList.Count);
            foreach (XmlNode node in partNodeList)
                partNodes.Add(node);
            foreach (XmlNode partNode in partNodes)
            {
                XmlAttribute partAtt = BomUtils.FindAttributeByName(partNode.Attributes, "class");
                string strItemClass = "";
                if (partAtt != null)
                {
                    strItemClass = partAtt.Value;
                }

                // Wraps the part in a new "part" element. The item constructors then get a parent
                // whose child is the part node, the same shape as the singlepart nodes that
                // FillXslSingleParts passes.
                XmlNode givenNode = bomXmlClone.CreateNode("element", "part", "");
                givenNode.AppendChild(partNode);

                // A missing class attribute gives "". Like any class not listed, it matches no
                // case and nothing is added.
                switch (strItemClass)
                {
                    case "Beam":
                    case "PolyBeam":                    
                        // Beams are read if any beam kind is requested. With kBeam itself off, a
                        // beam is kept only when it has a valid saw cut and saw-cut beams are
                        // requested, or when it has holes and beams with holes are requested.
                        // Example: a mask with only kBeamWithHoles keeps beams with holes and
                        // drops plain ones.
                        if (IsItemPresent(eSteelObjects.kBeam) || IsItemPresent(eSteelObjects.kCompoundBeam) ||
                            IsItemPresent(eSteelObjects.kBeamWithSawCuts) || IsItemPresent(eSteelObjects.kBeamWithHoles))
                        {
                            BomBeamItem beamItem = new BomBeamItem(givenNode, lCurXPartQuantity, null);
                            bool addThisBeamToList = true;
                            if (!IsItemPresent(eSteelObjects.kBeam))
                                addThisBeamToList = (IsItemPresent(eSteelObjects.kBeamWithSawCuts) && beamItem.HasValidSawCut) || (IsItemPresent(eSteelObjects.kBeamWithHoles) && beamItem.hasHoles());

                            // Quantity is set after construction, replacing whatever the
                            // constructor derived from the node.
                            beamItem.Quantity = lCurPartQuantity;
                            if (beamItem.usedForList() && addThisBeamToList)
                                BomBeams.Add(beamItem);
                        }
                        break;

                    case "BentBeam":
                        if (IsItemPresent(eSteelObjects.kBentBeam))
                        {
                            BomBentBeamItem beamItem = new BomBentBeamItem(givenNode, lCurXPartQuantity, null);
                            beamItem.Quantity = lCurPartQuantity;
                            if (beamItem.usedForList())
                                BomBentBeams.Add(beamItem);
                        }
                        break;

                    // Both spellings of the class value are read as compound beams. They are read
                    // whenever beams, plates or compound beams are requested.
                    case "CoumpoundBeam":
                    case "CompoundBeam":
                        if (IsItemPresent(eSteelObjects.kBeam) || IsItemPresent(eSteelObjects.kPlate) || IsItemPresent(eSteelObjects.kCompoundBeam))
                        {
                            BomCompoundBeamItem compundBeamItem = new BomCompoundBeamItem(givenNode, lCurXPartQuantity, null);
                            compundBeamItem.Quantity = lCurPartQuantity;
                            if (compundBeamItem.usedForList())
                                BomCompoundBeams.Add(compundBeamItem);
                        }
                        break;

                    case "Plate":
                        if (IsItemPresent(eSteelObjects.kPlate))
                        {
                            BomPlateItem plateItem = new BomPlateItem(givenNode, lCurXPartQuantity, null);
                            plateItem.Quantity = lCurPartQuantity;
                            if (plateItem.usedForList())
                                BomPlates.Add(plateItem);
                        }
                        break;

                    case "Grating":
                        if (IsItemPresent(eSteelObjects.kGrating))
                        {
                            BomGratingItem gratingItem = new BomGratingItem(givenNode, lCurXPartQuantity, null);
                            gratingItem.Quantity = lCurPartQuantity;
                            if (gratingItem.usedForList())
                                BomGratings.Add(gratingItem);
                        }
                        break;

                    // SpecialPart nodes become article items, gated by kArticle.
                    case "SpecialPart":
                        if (IsItemPresent(eSteelObjects.kArticle))
                        {
                            BomArticleItem articleItem = new BomArticleItem(givenNode, lCurXPartQuantity, null);
                            articleItem.Quantity = lCurPartQuantity;
                            if (articleItem.usedForList())
                                BomArticles.Add(articleItem);
                        }
                        break;

                    // The concrete, bent concrete, timber, wall, slab and isolated footing cases
                    // follow the same pattern, each gated by its own kind and usedForList.
                    case "ConcreteBeam":
                        if (IsItemPresent(eSteelObjects.kConcreteBeam))
                        {
                            BomConcreteBeamItem itemBeam = new BomConcreteBeamItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomConcreteBeams.Add(itemBeam);
                        }
                        break;

                    case "ConcreteBeamBent":
                        if (IsItemPresent(eSteelObjects.kConcreteBeamBent))
                        {
                            BomConcreteBeamBentItem itemBeam = new BomConcreteBeamBentItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomConcreteBeamsBent.Add(itemBeam);
                        }
                        break;

                    case "TimberBeam":
                        if (IsItemPresent(eSteelObjects.kTimberBeam))
                        {
                            BomTimberBeamItem itemBeam = new BomTimberBeamItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomTimberBeams.Add(itemBeam);
                        }
                        break;

                    case "Wall":
                        if (IsItemPresent(eSteelObjects.kWall))
                        {
                            BomWallItem itemBeam = new BomWallItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomWalls.Add(itemBeam);
                        }
                        break;

                    case "Slab":
                        if (IsItemPresent(eSteelObjects.kSlab))
                        {
                            BomSlabItem itemBeam = new BomSlabItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomSlabs.Add(itemBeam);
                        }
                        break;

                    case "FootingIsolated":
                        if (IsItemPresent(eSteelObjects.kFootingIsolated))
                        {
                            BomFootingIsolatedItem itemBeam = new BomFootingIsolatedItem(givenNode, lCurXPartQuantity, null);
                            itemBeam.Quantity = lCurPartQuantity;
                            if (itemBeam.usedForList())
                                BomFootingsIsolated.Add(itemBeam);
                        }
                        break;                  
                }
            }
        }

        /// <summary>
        /// Works in two passes. Every item first builds its lexical sorting string, then each list
        /// is quicksorted over its full range; an empty list passes the range 0 to -1. Main parts
        /// are sorted only when present, because the scratch main part is copied from MainParts[0].
        /// Assemblies are sorted only when a real one exists beside the placeholder, which then
        /// takes part in the sort as well.
        /// </summary>
        private static void SortGlobalItems()
        {
            for (int i = 0; i < BomBeams.Count; i++)
                BomBeams[i].BuildLexSortingString(true);

            for (int i = 0; i < BomBentBeams.Count; i++)
                BomBentBeams[i].BuildLexSortingString(true);

            for (int i = 0; i < BomCompoundBeams.Count; i++)
                BomCompoundBeams[i].BuildLexSortingString(true);

            for (int i = 0; i < BomPlates.Count; i++)
                BomPlates[i].BuildLexSortingString(true);

            for (int i = 0; i < BomGratings.Count; i++)
                BomGratings[i].BuildLexSortingString(true);

            for (int i = 0; i < BomArticles.Count; i++)
                BomArticles[i].BuildLexSortingString(true);

            for (int i = 0; i < BomConcreteBeams.Count; i++)
                BomConcreteBeams[i].BuildLexSortingString(true);

            for (int i = 0; i < BomConcreteBeamsBent.Count; i++)
                BomConcreteBeamsBent[i].BuildLexSortingString(true);

            for (int i = 0; i < BomTimberBeams.Count; i++)
                BomTimberBeams[i].BuildLexSortingString(true);

            for (int i = 0; i < BomWalls.Count; i++)
                BomWalls[i].BuildLexSortingString(true);

            for (int i = 0; i < BomSlabs.Count; i++)
                BomSlabs[i].BuildLexSortingString(true);

            for (int i = 0; i < BomFootingsIsolated.Count; i++)
                BomFootingsIsolated[i].BuildLexSortingString(true);

            // ArrayList.Adapter wraps the List itself, so the quicksort reorders the static list
            // in place. tmp is a fresh item of the list's own type, passed by ref to the sort.
            BomItem tmp = new BomBeamItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomBeams), 0, BomBeams.Count - 1, ref tmp, false);

            tmp = new BomBentBeamItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomBentBeams), 0, BomBentBeams.Count - 1, ref tmp, false);

            tmp = new BomCompoundBeamItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomCompoundBeams), 0, BomCompoundBeams.Count - 1, ref tmp, false);

            tmp = new BomPlateItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomPlates), 0, BomPlates.Count - 1, ref tmp, false);

            tmp = new BomGratingItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomGratings), 0, BomGratings.Count - 1, ref tmp, false);

            tmp = new BomArticleItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomArticles), 0, BomArticles.Count - 1, ref tmp, false);

            tmp = new BomConcreteBeamItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomConcreteBeams), 0, BomConcreteBeams.Count - 1, ref tmp, false);

            tmp = new BomConcreteBeamBentItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomConcreteBeamsBent), 0, BomConcreteBeamsBent.Count - 1, ref tmp, false);

            tmp = new BomTimberBeamItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomTimberBeams), 0, BomTimberBeams.Count - 1, ref tmp, false);

            tmp = new BomWallItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomWalls), 0, BomWalls.Count - 1, ref tmp, false);

            tmp = new BomSlabItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomSlabs), 0, BomSlabs.Count - 1, ref tmp, false);

            tmp = new BomFootingIsolatedItem();
            BomUtils.QSortBomItems(ArrayList.Adapter(BomFootingsIsolated), 0, BomFootingsIsolated.Count - 1, ref tmp, false);

            // Every main part needs its sorting string before QSortMainParts compares them.
            if (MainParts.Count > 0)
            {
                for (int i = 0; i < MainParts.Count; i++)
                    MainParts[i].BuildMPLexSortingString();

                BomMainPart tmpMp = new BomMainPart(MainParts[0]);
                BomUtils.QSortMainParts(MainParts, 0, MainParts.Count - 1, ref tmpMp);
            }

            // The placeholder assembly with its empty name is sorted together with the real ones.
            if (Assemblies.Count > 1)
            {
                BomAssembly tmpAssembly = new BomAssembly("");
                BomUtils.QSortAssemblies(Assemblies, 0, Assemblies.Count - 1, ref tmpAssembly);
            }
        }
 
        /// <summary>
        /// Only normal, summary list and summary types list templates get summary names; for any
        /// other type the method returns false and changes nothing. Beam-like kinds use the beam
        /// kernel, bent kinds the bent-beam routine, plates, walls, slabs and footings the plate
        /// kernel, and gratings their own. Bolts, anchors and connectors get summaries built
        /// without a kernel.
        /// </summary>
        public static bool FillSummaryNameForGlobalObjects(ref BomUnits bomUnits)
        {
            if (m_BomTemplateType != eTemplateType.kNormal &&
                m_BomTemplateType != eTemplateType.kSummaryList &&
                m_BomTemplateType != eTemplateType.kSummaryTypesList)
                    return false;
            
            // Straight, compound, concrete and timber beams all pass through the same beam routine
            // and share the beam kernel.
            foreach (BomBeamItem beam in BomBeams)
            {
                FindSummaryNameBeam(ref m_strBeamSumName, beam, ref bomUnits);
            }

            foreach (BomBentBeamItem beam in BomBentBeams)
            {
                FindSummaryNameBentBeam(ref m_strBeamSumName, beam, ref bomUnits);
            }
            
            foreach (BomCompoundBeamItem compoundBeam in BomCompoundBeams)
            {
                FindSummaryNameBeam(ref m_strBeamSumName, compoundBeam, ref bomUnits);
            }
            
            foreach (BomPlateItem plate in BomPlates)
            {
                FindSummaryNamePlate(ref m_strPlateSumName, plate, ref bomUnits);
            }

            foreach (BomGratingItem grating in BomGratings)
            {
                FindSummaryNameGrating(ref m_strGratingSumName, grating, ref bomUnits);
            }

            foreach (BomConcreteBeamItem beam in BomConcreteBeams)
            {
                FindSummaryNameBeam(ref m_strBeamSumName, beam, ref bomUnits);
            }

            foreach (BomConcreteBeamBentItem beam in BomConcreteBeamsBent)
            {
                FindSummaryNameBentBeam(ref m_strBeamSumName, beam, ref bomUnits);
            }

            foreach (BomTimberBeamItem beam in BomTimberBeams)
            {
                FindSummaryNameBeam(ref m_strBeamSumName, beam, ref bomUnits);
            }

            // Walls, slabs and isolated footings go through the plate routine, so they must be
            // plate items.
            foreach (BomWallItem plate in BomWalls)
            {
                FindSummaryNamePlate(ref m_strPlateSumName, plate, ref bomUnits);
            }

            foreach (BomSlabItem plate in BomSlabs)
            {
                FindSummaryNamePlate(ref m_strPlateSumName, plate, ref bomUnits);
            }

            foreach (BomFootingIsolatedItem plate in BomFootingsIsolated)
            {
                FindSummaryNamePlate(ref m_strPlateSumName, plate, ref bomUnits);
            }

            // Bolt summaries join set name, standard, diameter, length, material and coating with
            // no separator. "S", "ISO", 16, 60, "8.8" and "" give "SISO16608.8". The numbers use
            // ToString under the current culture.
            foreach (BomBoltItem bolt in BomBolts)
            {
                bolt.Summary = bolt.SetName + bolt.Standard + bolt.Diameter.ToString()
                             + bolt.BoltLength.ToString() + bolt.MaterialName + bolt.CoatingName;

            }

            foreach (BomBoltItem bolt in BomBoltsSite)
            {
                bolt.Summary = bolt.SetName + bolt.Standard + bolt.Diameter.ToString()
                             + bolt.BoltLength.ToString() + bolt.MaterialName + bolt.CoatingName;
            }

            foreach (BomAnchorItem bolt in BomAnchors)
            {
                bolt.Summary = bolt.SetName + bolt.Standard + bolt.Diameter.ToString()
                             + bolt.BoltLength.ToString() + bolt.MaterialName + bolt.CoatingName;
            }

            foreach (BomAnchorItem bolt in BomAnchorsSite)
            {
                bolt.Summary = bolt.SetName + bolt.Standard + bolt.Diameter.ToString()
                             + bolt.BoltLength.ToString() + bolt.MaterialName + bolt.CoatingName;
            }

            foreach (BomConnectorPatternItem pattern in BomConnectors)
            {
                // Every connector pattern gets the same name, entry 6 of
                // BomDbAccess.SteelObjectNames.
                pattern.Summary = BomDbAccess.SteelObjectNames[6];
            }

            return true;
        }

        /// <summary>
        /// Builds items from singlepart nodes. Each assembly holding single parts gets a synthetic
        /// main part named after it with quantity 1, and its single parts become items attached to
        /// that main part. Stand-alone single parts go under the placeholder assembly in the same
        /// way. The method always returns true.
        /// </summary>
        private static bool FillXslProcessedModelExtract(XmlDocument bomSrcXml)
        {
            //  Selecting XmlNodeList is very expensive, so it is limited to a minimum here. The goal is to collect the data
            //  the conversion missed for the xsl report.
            XmlNodeList assemblyNodes = bomSrcXml.SelectNodes("//modelExtract/parts/assembly");
            foreach (XmlNode assemblyNode in assemblyNodes)
            {
                XmlNodeList singlePartsList = assemblyNode.SelectNodes("singlepart");
                if (singlePartsList.Count != 0)
                {
                    // Only the name of this temporary assembly is used, to find the matching
                    // entries in Assemblies and to name the synthetic main part. When assembly
                    // levels are off, no listed assembly carries that name and nothing is flagged.
                    BomAssembly curAssembly = new BomAssembly(assemblyNode);
                   
                    foreach (BomAssembly assembly in Assemblies)
                    {
                        if (assembly.Name == curAssembly.Name)
                           assembly.bXslContainsSingleparts = true;
                    }

                    // The synthetic main part uses the assembly name as id and base part. Items
                    // whose MainPartId is set to that name in FillXslSingleParts therefore belong
                    // to it. Its Num is 50 spaces.
                    BomMainPart curMainPart = new BomMainPart(curAssembly.Name); // mainpart = assemblyname
                    curMainPart.Num = "";
                    for (int i = 0; i < 50; ++i)
                    {
                        curMainPart.Num += " ";
                    }
                    curMainPart.BasePart = curAssembly.Name;
                    curMainPart.BasePartName = "-";
                    curMainPart.AssemblyName = curAssembly.Name;
                    curMainPart.Id = curAssembly.Name;
                    curMainPart.Quantity = 1;
                    curMainPart.XQuantity = 1;
                    MainParts.Add(curMainPart);

                    FillXslSingleParts(singlePartsList, curAssembly.Name);
                }
            }

            XmlNodeList singlePartsStandAlone = bomSrcXml.SelectNodes("//modelExtract/parts/singlepart");
            // The placeholder assembly is flagged even when there are no stand-alone single parts.
            Assemblies[0].bXslContainsSingleparts = true;
            if (singlePartsStandAlone.Count > 0)
            {
                // The placeholder's name is the empty string. This matches the "" that
                // FillXslSingleParts writes as MainPartId for these items.
                BomMainPart curMainPart = new BomMainPart(Assemblies[0].Name);
                curMainPart.Num = "";
                for (int i = 0; i < 50; ++i)
                {
                    curMainPart.Num += " ";
                }
                curMainPart.BasePart = Assemblies[0].Name;
                curMainPart.BasePartName = "-";
                curMainPart.AssemblyName = Assemblies[0].Name;
                curMainPart.Id = Assemblies[0].Name;
                curMainPart.Quantity = 1;
                curMainPart.XQuantity = 1;
                MainParts.Add(curMainPart);
                FillXslSingleParts(singlePartsStandAlone, "");
                
            }
            return true;
        }

        /// <summary>
        /// Each singlepart node needs at least one part child, because the item class is read from
        /// the first one. The whole singlepart node goes to the item constructor with quantity 1.
        /// Kind gating matches AppendUnNumberedObjects. In addition, MainPartId, MainPartNum and
        /// strXslAssemblyName are all set to the assembly name, which is "" for stand-alone parts.
        /// </summary>
        private static bool FillXslSingleParts(XmlNodeList singlePartsList, string assemblyName)
        {
            XmlNodeList spChilds;
            foreach (XmlNode singlePartNode in singlePartsList)
            {
                spChilds = singlePartNode.SelectNodes("part");

                string strItemClass = "";
                XmlAttribute partAtt = BomUtils.FindAttributeByName(spChilds[0].Attributes, "class");
                if (partAtt != null)
                {
                    strItemClass = partAtt.Value;
                }

                switch (strItemClass)
                {
                    case "Beam":
                    case "PolyBeam":
                        if (IsItemPresent(eSteelObjects.kBeam) || IsItemPresent(eSteelObjects.kCompoundBeam) ||
                            IsItemPresent(eSteelObjects.kBeamWithSawCuts) || IsItemPresent(eSteelObjects.kBeamWithHoles))
                        {
                            // The beam filter is the same as for loose beams: without kBeam, only
                            // beams with a valid saw cut or with holes are kept, depending on
                            // which of those kinds is requested.
                            BomBeamItem beamItem = new BomBeamItem(singlePartNode, 1, null);
                            beamItem.MainPartId = assemblyName;
                            beamItem.MainPartNum = assemblyName;
                            beamItem.strXslAssemblyName = assemblyName;
                            bool addThisBeamToList = true;
                            if (!IsItemPresent(eSteelObjects.kBeam))
                                addThisBeamToList = (IsItemPresent(eSteelObjects.kBeamWithSawCuts) && beamItem.HasValidSawCut) || (IsItemPresent(eSteelObjects.kBeamWithHoles) && beamItem.hasHoles());

                            if (beamItem.usedForList() && addThisBeamToList)
                                BomBeams.Add(beamItem);
                        }
                        break;

                    case "BentBeam":
                        if (IsItemPresent(eSteelObjects.kBentBeam))
                        {
                            BomBentBeamItem beamItem = new BomBentBeamItem(singlePartNode, 1, null);
                            beamItem.MainPartId = assemblyName;
                            beamItem.MainPartNum = assemblyName;
                            beamItem.strXslAssemblyName = assemblyName;
                            if (beamItem.usedForList())
                                BomBentBeams.Add(beamItem);
                        }
                        break;

                    case "CoumpoundBeam":
                    case "CompoundBeam":
                        if (IsItemPresent(eSteelObjects.kBeam) || IsItemPresent(eSteelObjects.kPlate) || IsItemPresent(eSteelObjects.kCompoundBeam))
                        {
                            BomCompoundBeamItem compundBeamItem = new BomCompoundBeamItem(singlePartNode, 1, null);
                            compundBeamItem.MainPartId = assemblyName;
                            compundBeamItem.MainPartNum = assemblyName;
                            compundBeamItem.strXslAssemblyName = assemblyName;
                            if (compundBeamItem.usedForList())
                                BomCompoundBeams.Add(compundBeamItem);
                        }
                        break;

                    case "Plate":
                        if (IsItemPresent(eSteelObjects.kPlate))
                        {
                            BomPlateItem plateItem = new BomPlateItem(singlePartNode, 1, null);
                            plateItem.MainPartId = assemblyName;
                            plateItem.MainPartNum = assemblyName;
                            plateItem.strXslAssemblyName = assemblyName;
                            if (plateItem.usedForList())
                                BomPlates.Add(plateItem);
                        }
                        break;

                    case "Grating":
                        if (IsItemPresent(eSteelObjects.kGrating))
                        {
                            BomGratingItem gratingItem = new BomGratingItem(singlePartNode, 1, null);
                            gratingItem.MainPartId = assemblyName;
                            gratingItem.MainPartNum = assemblyName;
                            gratingItem.strXslAssemblyName = assemblyName;
                            if (gratingItem.usedForList())
                                BomGratings.Add(gratingItem);
                        }
                        break;

                    case "SpecialPart":
                        if (IsItemPresent(eSteelObjects.kArticle))
                        {
                            BomArticleItem articleItem = new BomArticleItem(singlePartNode, 1, null);
                            articleItem.MainPartId = assemblyName;
                            articleItem.MainPartNum = assemblyName;
                            articleItem.strXslAssemblyName = assemblyName;
                            if (articleItem.usedForList())
                                BomArticles.Add(articleItem);
                        }
                        break;

                    case "ConcreteBeam":
                        if (IsItemPresent(eSteelObjects.kConcreteBeam))
                        {
                            BomConcreteBeamItem itemBeam = new BomConcreteBeamItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomConcreteBeams.Add(itemBeam);
                        }
                        break;

                    case "ConcreteBeamBent":
                        if (IsItemPresent(eSteelObjects.kConcreteBeamBent))
                        {
                            BomConcreteBeamBentItem itemBeam = new BomConcreteBeamBentItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomConcreteBeamsBent.Add(itemBeam);
                        }
                        break;

                    case "TimberBeam":
                        if (IsItemPresent(eSteelObjects.kTimberBeam))
                        {
                            BomTimberBeamItem itemBeam = new BomTimberBeamItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomTimberBeams.Add(itemBeam);
                        }
                        break;

                    case "Wall":
                        if (IsItemPresent(eSteelObjects.kWall))
                        {
                            BomWallItem itemBeam = new BomWallItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomWalls.Add(itemBeam);
                        }
                        break;

                    case "Slab":
                        if (IsItemPresent(eSteelObjects.kSlab))
                        {
                            BomSlabItem itemBeam = new BomSlabItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomSlabs.Add(itemBeam);
                        }
                        break;

                    case "FootingIsolated":
                        if (IsItemPresent(eSteelObjects.kFootingIsolated))
                        {
                            BomFootingIsolatedItem itemBeam = new BomFootingIsolatedItem(singlePartNode, 1, null);
                            itemBeam.MainPartId = assemblyName;
                            itemBeam.MainPartNum = assemblyName;
                            itemBeam.strXslAssemblyName = assemblyName;
                            if (itemBeam.usedForList())
                                BomFootingsIsolated.Add(itemBeam);
                        }
                        break;                   
                }
            }

            return true;
        }

        /// <summary>
        /// Same three template types as isNumPFromMPNum, without the caller's flag.
        /// </summary>
        public static bool isTemplateStructured()
        {
            if (m_BomTemplateType == eTemplateType.kNormal || m_BomTemplateType == eTemplateType.kStructuredList || m_BomTemplateType == eTemplateType.kMainPartsList)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the report XML in UTF-16 to the path from BomUtils.GetProcessXMLFullPath and
        /// returns the group tree. The tree steps run in a fixed order: build the structure for the
        /// template type, attach the header, compute item values, group identical children, compute
        /// group values, resolve tokens with the mapping list, evaluate expressions, then write.
        /// Header.Template takes the name given to SetTemplateName.
        /// </summary>
        public static BomLogicGroupTop WriteXml(ref BomUnits bomUnits)
        {
            LogicSummaryInfo sumInfo = new LogicSummaryInfo();

            Header.Template = m_strTemplateName;
            Header.TemplateType = (int)m_BomTemplateType;

            // XmlTextWriter creates the file or truncates an existing one at that path.
            XmlTextWriter Xmlout = new XmlTextWriter(BomUtils.GetProcessXMLFullPath(), System.Text.Encoding.Unicode);
            Xmlout.WriteStartDocument();
            Xmlout.WriteComment("Xml by Autodesk");

            BomLogicGroupTop topGrous = BomLogicGroup.createAllStructure(m_BomTemplateType);
            topGrous.setHeader(Header);

            topGrous.calculateValuesForItems();
            topGrous.groupIdenticalChildren();
            topGrous.calculateValues();
            topGrous.evaluateTokens(m_MappingList, ref bomUnits);
            topGrous.evaluateExpressions(ref bomUnits);
            topGrous.writeXml(ref Xmlout, ref sumInfo);

            Xmlout.Flush();
            Xmlout.Close();
            return topGrous;
        }

        /// <summary>
        /// Reads bolt and anchor patterns that are not nested in main parts. Site patterns go
        /// through an artificial "OrphanNodes" main part. When they name a connected main part
        /// outside DSTV, they are regrouped onto real main parts. Plain patterns go straight into
        /// BomBolts and BomAnchors without a main part.
        /// </summary>
        private static void AppendOrphanObjects(XmlDocument xmlDoc)
        {
            // This return comes before the plain boltPattern and anchorPattern sections too. Those
            // lists stay empty unless a site kind is also requested.
            if       (!IsItemPresent(eSteelObjects.kBoltPatternOnSite) 
                   && !IsItemPresent(eSteelObjects.kAnchorPatternOnSite) 
                  )
                return;

            /** Bolts **/
            if (IsItemPresent(eSteelObjects.kBoltPatternOnSite))
            { 
                // Site bolt patterns are taken from two places: directly under parts, and under
                // assemblies.
                XmlNodeList boltPatternFromMainPart      = xmlDoc.SelectNodes("//modelExtract/parts/boltPatternOnSite");
                XmlNodeList boltPatternFromAssembly      = xmlDoc.SelectNodes("//modelExtract/parts/assembly/boltPatternOnSite");

                int nOrphanObjects = boltPatternFromMainPart.Count + boltPatternFromAssembly.Count;
                if (nOrphanObjects > 0)
                {
                    // Bolts that name a connected main part wait here until
                    // regroupAndAssignTempOrphanBolts has matched them against MainParts.
                    List<BomBoltItem> tmpBolts = new List<BomBoltItem>(nOrphanObjects);

                    // Create artificial mainpart as separator (see XML lists starting with baseelement and the stuff from before that are from nodes on unknown mainparts)
                    BomMainPart curMainPart = new BomMainPart("-");    
                    curMainPart.Num = "     ";  //  5 chars are sufficient in most cases because the first main part has been found already (also: avoid index exception in GetModelExtractsortString)
                    curMainPart.BasePart = "OrphanNodes";
                    curMainPart.Quantity = 1;
                    curMainPart.XQuantity = 1;
                    // The separator is a real MainParts entry, so it also adds to the header
                    // totals and is sorted with the others.
                    MainParts.Add(curMainPart);

                    for (int i = 0; i < 2; ++i)
                    {
                        XmlNodeList processedNodes;
                        if (i == 0)                 
                            processedNodes = boltPatternFromMainPart;  // once for the bolts on the MainParts
                        else
                            processedNodes = boltPatternFromAssembly;    // ... once for the bolts on the Assemblies

                        foreach (XmlNode boltPatternNode in processedNodes)
                        {
                            // Each pattern node becomes one bolt item with quantity 1. Items
                            // failing usedForList are dropped before any routing.
                            BomBoltItem bolt = new BomBoltItem(boltPatternNode, 1);

                            if (bolt.usedForList())
                            {
                                // Tie bolts from these nodes are kept only when site anchors are
                                // requested too.
                                if (   !IsItemPresent(eSteelObjects.kAnchorPatternOnSite) && bolt.isTieBolt) continue;
                                if (!IsItemPresent(eSteelObjects.kBoltPatternOnSite) && !bolt.isTieBolt) continue;

                                // Allocate bolt to the artificial mainpart for right order
                                bolt.MainPartId = curMainPart.BasePart; 
                                bolt.MainPartNum = curMainPart.Num;

                                // Explosion applies when exploded bolts are requested, or in DSTV
                                // with mapping bolts. An explodable bolt is replaced by its set
                                // components, of which only the first nMax are kept. Example: a
                                // set of 3 components with a DSTV bolt table entry of 2 mappings
                                // keeps the first 2.
                                if (ExplodedBoltsPresent() || (IsDstvTemplate() && MappingBoltsPresent()))
                                {
                                    if (bolt.isExplodable())
                                    {
                                        BomItem[] exploded = bolt.getAllFromBoltSet();
                                        int nMax = getNumberOfNeccessaryBoltComponents(bolt, exploded.Length);
                                        
                                        // Set connected Mp to Bolt & Hole in DSt/V
                                        if (!String.IsNullOrEmpty(bolt.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                        {
                                            // Components follow the bolt's routing. With a
                                            // connected main part id outside DSTV they wait in
                                            // tmpBolts; otherwise they go to the site list, still
                                            // on the separator.
                                            for (int j = 0; j < nMax; j++)
                                                tmpBolts.Add(exploded[j] as BomBoltItem);            // tmpBolts are added to the artificial mainpart and are reassigned later when the real main part is found
                                        }
                                        else
                                        {
                                            for (int j = 0; j < nMax; j++)
                                                BomBoltsSite.Add(exploded[j] as BomBoltItem);
                                        }                                        
                                    }
                                    else
                                    {
                                        // Set connected Mp to Bolt & Hole in DSt/V
                                        if (!String.IsNullOrEmpty(bolt.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                            tmpBolts.Add(bolt);
                                        else
                                            BomBoltsSite.Add(bolt);
                                    }
                                    
                                }
                                else // no explode desired
                                {
                                    // Set connected Mp to Bolt & Hole in DSt/V
                                    if (!String.IsNullOrEmpty(bolt.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                        tmpBolts.Add(bolt);
                                    else
                                        BomBoltsSite.Add(bolt);
                                }
                            }
                        }
                    }

                    // Called once after both passes, with every bolt that is waiting for a main
                    // part.
                    regroupAndAssignTempOrphanBolts(tmpBolts);
                }
            } //  kBoltPatternOnSite
          
            /** Anchors **/
            if (IsItemPresent(eSteelObjects.kAnchorPatternOnSite))
            {
                // Anchors repeat the bolt handling with their own separator main part. There is no
                // tie-bolt filter, and explosion depends only on ExplodedAnchorsPresent, not on
                // the DSTV mapping condition.
                XmlNodeList anchorPatternFromMainPart = xmlDoc.SelectNodes("//modelExtract/parts/anchorPatternOnSite");
                XmlNodeList anchorPatternFromAssembly = xmlDoc.SelectNodes("//modelExtract/parts/assembly/anchorPatternOnSite");

                if (anchorPatternFromMainPart.Count > 0 || anchorPatternFromAssembly.Count > 0)
                {
                    if (IsItemPresent(eSteelObjects.kAnchorPatternOnSite))
                    {
                        List<BomAnchorItem> tmpAnchor = new List<BomAnchorItem>();

                        // Create artificial mainpart as separator (see XML lists starting with baseelement and the stuff from before that are from nodes on unknown mainparts)
                        BomMainPart curMainPart = new BomMainPart("-");    
                        curMainPart.Num = "     ";  //  5 chars are sufficient in most cases because the first main part has been found already (also: avoid index exception in GetModelExtractsortString)
                        curMainPart.BasePart = "OrphanNodes";
                        curMainPart.Quantity = 1;
                        curMainPart.XQuantity = 1;
                        MainParts.Add(curMainPart);

                        for (int i = 0; i < 2; ++i)
                        {
                            XmlNodeList processedNodes;
                            if (i == 0)                 // once for the "" Assembly sections
                                processedNodes = anchorPatternFromMainPart;
                            else
                                processedNodes = anchorPatternFromAssembly;    // ... once for the anchors on the Assemblies

                            foreach (XmlNode anchorPatternNode in processedNodes)
                            {
                                BomAnchorItem anchor = new BomAnchorItem(anchorPatternNode, 1);

                                // Anchors failing usedForList are dropped. The rest are tied to
                                // the separator before routing.
                                if (anchor.usedForList())
                                {
                                    // Allocate anchor to the artificial mainpart for right order
                                    anchor.MainPartId = curMainPart.BasePart;
                                    anchor.MainPartNum = curMainPart.Num;


                                    // An explodable anchor is replaced by its set components. In
                                    // DSTV with mapping bolts, the count is limited by the anchor
                                    // table mappings, as for bolts.
                                    if (ExplodedAnchorsPresent())
                                    {
                                        if (anchor.isExplodable())
                                        {
                                            BomItem[] exploded = anchor.getAllFromAnchorSet();

                                            int nMax = getNumberOfNeccessaryAnchorComponents(anchor, exploded.Length);

                                            // Set connected Mp to Bolt & Hole in DSt/V
                                            if (!String.IsNullOrEmpty(anchor.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                            {
                                                for (int j = 0; j < nMax; j++)
                                                    tmpAnchor.Add(exploded[j] as BomAnchorItem);            // tmp anchors are added to the artificial mainpart and are reassigned later when the real main part is found
                                            }
                                            else
                                            {
                                                for (int j = 0; j < nMax; j++)
                                                    BomAnchorsSite.Add(exploded[j] as BomAnchorItem);
                                            }  
                                        }
                                        else
                                        {
                                            // Set connected Mp to Bolt & Hole in DSt/V
                                            if (!String.IsNullOrEmpty(anchor.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                                tmpAnchor.Add(anchor);
                                            else
                                                BomAnchorsSite.Add(anchor);  
                                        }

                                    }
                                    else // no explode desired
                                    {
                                        // Set connected Mp to Bolt & Hole in DSt/V
                                        if (!String.IsNullOrEmpty(anchor.connectedElements.getFirstMainpartId()) && !IsDstvTemplate())
                                            tmpAnchor.Add(anchor);
                                        else
                                            BomAnchorsSite.Add(anchor); 
                                    }
                                }
                            }
                        }

                        regroupAndAssignTempOrphanAnchors(ref tmpAnchor);
                    }
                }
            } //  kAnchorPatternOnSite

            // All exploded bolts will be added to the main list automatically even not assigned to an mainpart
            if (IsItemPresent(eSteelObjects.kBoltPattern))
            {
                // Plain bolt patterns are added to BomBolts without a main part. They are exploded
                // under the same condition as site bolts and are never regrouped.
                XmlNodeList boltPattern = xmlDoc.SelectNodes("//modelExtract/parts/boltPattern");
                foreach (XmlNode boltPatternNode in boltPattern)
                {
                    BomBoltItem bolt = new BomBoltItem(boltPatternNode, 1);

                    if (bolt.usedForList())
                    {
                        if (ExplodedBoltsPresent() || (IsDstvTemplate() && MappingBoltsPresent()))
                        {
                            if (bolt.isExplodable())
                            {
                                BomItem[] exploded = bolt.getAllFromBoltSet();
                                int nMax = getNumberOfNeccessaryBoltComponents(bolt, exploded.Length);

                                for (int j = 0; j < nMax; j++)
                                    BomBolts.Add(exploded[j] as BomBoltItem);
                            }
                            else
                                BomBolts.Add(bolt);
                        }
                        else // no explode desired
                        {
                                BomBolts.Add(bolt);
                        }
                    }
                }
            } //  kBoltPattern

            if (IsItemPresent(eSteelObjects.kAnchorPattern))
            {
                // Plain anchor patterns are added to BomAnchors the same way, exploded only when
                // exploded anchors are requested.
                XmlNodeList anchorPattern = xmlDoc.SelectNodes("//modelExtract/parts/anchorPattern");
                foreach (XmlNode anchorPatternNode in anchorPattern)
                {
                    BomAnchorItem anchor = new BomAnchorItem(anchorPatternNode, 1);

                    if (anchor.usedForList())
                    {
                        if (ExplodedAnchorsPresent())
                        {
                            if (anchor.isExplodable())
                            {
                                BomItem[] exploded = anchor.getAllFromAnchorSet();
                                int nMax = getNumberOfNeccessaryAnchorComponents(anchor, exploded.Length);

                                for (int j = 0; j < nMax; j++)
                                    BomAnchors.Add(exploded[j] as BomAnchorItem);
                            }
                            else
                                BomAnchors.Add(anchor);
                        }
                        else // no explode desired
                        {
                                BomAnchors.Add(anchor);
                        }
                    }
                }
            } //  kAnchorPattern
        }

        /// <summary>
        /// Assigns waiting site bolts to main parts whose equal-part ids contain the bolt's first
        /// connected main part id. A main part is split when the bolts cover only some of its
        /// instances. The loop bound is re-read on every pass, so split copies appended to
        /// MainParts are visited in turn and can take bolts for the ids moved to them. Bolts
        /// matched by no main part are added to the site list at the end, still on the
        /// "OrphanNodes" separator.
        /// </summary>
        private static void regroupAndAssignTempOrphanBolts(List<BomBoltItem>  tmpBolts)
        {
            // With nothing waiting there is nothing to match, and no main part is split.
            if (tmpBolts.Count == 0)
                return;

            ArrayList allocatedTmpBolts = new ArrayList();
            for (int i=0; i<MainParts.Count; i++)
            {
                BomMainPart mp_i = MainParts[i];       
                List<BomBoltItem> tmpGr = new List<BomBoltItem>();

                // A bolt can match several main parts. It is collected for each of them, and its
                // index is recorded each time.
                foreach (BomBoltItem tmpBolt in tmpBolts)
                    if (mp_i.m_strEqualPartIDs.Contains(tmpBolt.connectedElements.getFirstMainpartId()))
                    {
                        tmpGr.Add(tmpBolt);
                        allocatedTmpBolts.Add(tmpBolts.IndexOf(tmpBolt));
                    }

                if (tmpGr.Count==0)
                    continue;

                // The first matching bolt defines the reference group. It and every other bolt
                // with the same first connected id are assigned to this main part and added to the
                // site list.
                tmpGr[0].MainPartId = mp_i.BasePart;
                tmpGr[0].MainPartNum = mp_i.Num;
                BomBoltsSite.Add(tmpGr[0]);

                int rate = 1;
                List<BomBoltItem> firstMatchingGroup = new List<BomBoltItem>();
                ArrayList tmpArrIDs = new ArrayList();
                tmpArrIDs.Add(tmpGr[0].connectedElements.getFirstMainpartId());
                // Counts the bolts sharing the first bolt's connected id. firstMatchingGroup
                // receives them, including the first bolt itself.
                int nPrevBolts = getNumberOfBoltsFromTheSameElement(tmpGr[0].connectedElements.getFirstMainpartId(), tmpGr, ref firstMatchingGroup);
                rate *= nPrevBolts;
                // Bolts on a different connected id are not assigned here. If their group has the
                // same size and the same bolts and quantities as the reference group, their id
                // joins tmpArrIDs. Those instances of the main part then count as carrying the
                // same bolting.
                for (int j=1; j<tmpGr.Count; j++)
                {
                    if (tmpGr[0].connectedElements.getFirstMainpartId() == tmpGr[j].connectedElements.getFirstMainpartId())
                    {
                        tmpGr[j].MainPartId = mp_i.BasePart;
                        tmpGr[j].MainPartNum = mp_i.Num;
                        BomBoltsSite.Add(tmpGr[j]);
                    }
                    else
                    {
                        List<BomBoltItem> boltGr = new List<BomBoltItem>();
                        int nCrtBolts = getNumberOfBoltsFromTheSameElement(tmpGr[j].connectedElements.getFirstMainpartId(), tmpGr, ref boltGr);
                        if (nPrevBolts == nCrtBolts && compareBoltGroups(firstMatchingGroup, boltGr))
                        {
                            rate++;
                            if (!tmpArrIDs.Contains(tmpGr[j].connectedElements.getFirstMainpartId()))
                                tmpArrIDs.Add(tmpGr[j].connectedElements.getFirstMainpartId());
                        }
                    }
                }

               // Sums the equal-part quantities recorded on the main part for the ids in
               // tmpArrIDs, that is, the instances carrying these bolts. Each quantity is parsed
               // from its text with Int32.Parse.
               long alreadyAssignedQ = 0;
                for (int j = 0; j < tmpArrIDs.Count; j++)
                {
                    int eqPartsIndex = mp_i.m_strEqualPartIDs.IndexOf(tmpArrIDs[j]);
                    if (eqPartsIndex > -1)
                        alreadyAssignedQ += Int32.Parse(mp_i.m_strEqualPartQuantities[eqPartsIndex].ToString());

                }

                long mainpartRate = rate / nPrevBolts;
                mainpartRate = alreadyAssignedQ;
                // If these instances are fewer than the main part's quantity, the main part is
                // split. Example: quantity 5 with equal ids A (2), B (1) and C (2), and bolts only
                // on A. 2 instances are covered, so the copy gets 5 - 2 = 3 and the original keeps
                // 2.
                if (mainpartRate < mp_i.Quantity)
                {
                    mainpartRate = mp_i.Quantity - mainpartRate;
                    // The copy starts as a clone of the main part, including its equal-part lists.
                    // mp_i loses all its ids and gets back below only those in tmpArrIDs, taken
                    // out of the copy.
                    BomMainPart newMp = new BomMainPart(mp_i);
                    MainParts.Add(newMp);
                    mp_i.m_strEqualPartIDs.Clear();
                    mp_i.m_strEqualPartQuantities.Clear();

                    // Totals are scaled before the quantities change, using the old quantity as
                    // the divisor. With TotalWeight 100 in the example, the original keeps 100 × 2
                    // / 5 = 40 and the copy gets 100 × 3 / 5 = 60.
                    mp_i.TotalPaint *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalPrice *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalWeight *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalExactWeight *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalAmount = mp_i.TotalAmount * (mp_i.Quantity - mainpartRate) / mp_i.Quantity;   // multiply before dividing (integer arithmetic)

                    newMp.TotalPaint *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalPrice *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalWeight *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalExactWeight *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalAmount = newMp.TotalAmount * mainpartRate / mp_i.Quantity;  // multiply before dividing (integer arithmetic)


                    // Quantity and x-quantity both drop by the same amount, and the copy's
                    // x-quantity is set equal to its quantity.
                    mp_i.Quantity -= mainpartRate;
                    mp_i.XQuantity -= mainpartRate;
                    newMp.Quantity = mainpartRate;
                    newMp.XQuantity = mainpartRate;
                    // Id and base part of the copy get the next "#Split" suffix, so its items can
                    // be told apart by MainPartId while keeping the same Num.
                    newMp.Id = getNewNameForSplitting(newMp.Id);
                    newMp.BasePart = getNewNameForSplitting(newMp.BasePart);
                    // Clones every item of the original onto the copy. With splittingBolts true,
                    // the site bolts, including those just assigned, are not cloned; they stay
                    // only on the original with its reduced main part quantity.
                    splitItemsFromMainPart(mp_i.Quantity, mainpartRate, mp_i.BasePart, mp_i.Num, newMp.BasePart, true, newMp);

                    // Ids of the bolted instances move from the copy back to the original. In the
                    // example the original ends up holding A, and the copy B and C.
                    for (int j = 0; j < tmpArrIDs.Count; j++)
                    {
                        int eqPartsIndex = newMp.m_strEqualPartIDs.IndexOf(tmpArrIDs[j]);
                        if (eqPartsIndex > -1)
                        {
                            mp_i.m_strEqualPartIDs.Add(tmpArrIDs[j]);
                            mp_i.m_strEqualPartQuantities.Add(newMp.m_strEqualPartQuantities[eqPartsIndex]);
                            newMp.m_strEqualPartIDs.RemoveAt(eqPartsIndex);
                            newMp.m_strEqualPartQuantities.RemoveAt(eqPartsIndex);
                        }
                    }
                }
                else
                {
                    // When the bolted instances cover the whole quantity, no split happens. The
                    // reference group instead records that count as its main part quantity.
                    foreach (BomBoltItem bolt in firstMatchingGroup)
                        bolt.m_mainPartQuantity = mainpartRate;
                }
            }
            // Indices never collected for any main part are added unchanged, still on the
            // separator main part.
            for (int i = 0; i < tmpBolts.Count; i++)
            {
                if (!allocatedTmpBolts.Contains(i))
                    BomBoltsSite.Add(tmpBolts[i]);
            }
        }

        /// <summary>
        /// Anchor counterpart of regroupAndAssignTempOrphanBolts, with the same matching, splitting
        /// and scaling. Here the split passes splittingBolts false, so splitItemsFromMainPart
        /// clones the main part's site bolts but not its site anchors.
        /// </summary>
        private static void regroupAndAssignTempOrphanAnchors(ref List<BomAnchorItem> tmpAnchors)
        {
            if (tmpAnchors.Count == 0)
                return;

            ArrayList allocatedTmpAnchors = new ArrayList();
            for (int i = 0; i < MainParts.Count; i++)
            {
                BomMainPart mp_i = MainParts[i];
                List<BomAnchorItem> tmpGr = new List<BomAnchorItem>();

                foreach (BomAnchorItem tmpAnchor in tmpAnchors)
                    if (mp_i.m_strEqualPartIDs.Contains(tmpAnchor.connectedElements.getFirstMainpartId()))
                    {
                        tmpGr.Add(tmpAnchor);
                        allocatedTmpAnchors.Add(tmpAnchors.IndexOf(tmpAnchor));
                    }

                if (tmpGr.Count == 0)
                    continue;

                tmpGr[0].MainPartId = mp_i.BasePart;
                tmpGr[0].MainPartNum = mp_i.Num;
                BomAnchorsSite.Add(tmpGr[0]);

                int rate = 1;
                List<BomAnchorItem> firstMatchingGroup = new List<BomAnchorItem>();
                ArrayList tmpArrIDs = new ArrayList();
                tmpArrIDs.Add(tmpGr[0].connectedElements.getFirstMainpartId());
                int nPrevAnchors = getNumberOfAnchorsFromTheSameElement(tmpGr[0].connectedElements.getFirstMainpartId(), tmpGr, ref firstMatchingGroup);
                rate *= nPrevAnchors;
                for (int j = 1; j < tmpGr.Count; j++)
                {
                    if (tmpGr[0].connectedElements.getFirstMainpartId() == tmpGr[j].connectedElements.getFirstMainpartId())
                    {
                        tmpGr[j].MainPartId = mp_i.BasePart;
                        tmpGr[j].MainPartNum = mp_i.Num;
                        BomAnchorsSite.Add(tmpGr[j]);
                    }
                    else
                    {
                        List<BomAnchorItem> anchorGr = new List<BomAnchorItem>();
                        int nCrtAnchors = getNumberOfAnchorsFromTheSameElement(tmpGr[j].connectedElements.getFirstMainpartId(), tmpGr, ref anchorGr);
                        if (nPrevAnchors == nCrtAnchors && compareAnchorGroups(firstMatchingGroup, anchorGr))
                        {
                            rate++;
                            if (!tmpArrIDs.Contains(tmpGr[j].connectedElements.getFirstMainpartId()))
                                tmpArrIDs.Add(tmpGr[j].connectedElements.getFirstMainpartId());
                        }
                    }
                }

                long alreadyAssignedQ = 0;
                for (int j = 0; j < tmpArrIDs.Count; j++)
                {
                    int eqPartsIndex = mp_i.m_strEqualPartIDs.IndexOf(tmpArrIDs[j]);
                    if (eqPartsIndex > -1)
                        alreadyAssignedQ += Int32.Parse(mp_i.m_strEqualPartQuantities[eqPartsIndex].ToString());

                }

                long mainpartRate = rate / nPrevAnchors;
                mainpartRate = alreadyAssignedQ;
                if (mainpartRate < mp_i.Quantity)
                {
                    mainpartRate = mp_i.Quantity - mainpartRate;
                    BomMainPart newMp = new BomMainPart(mp_i);
                    MainParts.Add(newMp);
                    mp_i.m_strEqualPartIDs.Clear();
                    mp_i.m_strEqualPartQuantities.Clear();

                    mp_i.TotalPaint *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalPrice *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalWeight *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalExactWeight *= (double)(mp_i.Quantity - mainpartRate) / mp_i.Quantity;
                    mp_i.TotalAmount = mp_i.TotalAmount * (mp_i.Quantity - mainpartRate) / mp_i.Quantity;   // multiply before dividing (integer arithmetic)

                    newMp.TotalPaint *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalPrice *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalWeight *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalExactWeight *= (double)(mainpartRate) / mp_i.Quantity;
                    newMp.TotalAmount = newMp.TotalAmount * mainpartRate / mp_i.Quantity;  // multiply before dividing (integer arithmetic)


                    mp_i.Quantity -= mainpartRate;
                    mp_i.XQuantity -= mainpartRate;
                    newMp.Quantity = mainpartRate;
                    newMp.XQuantity = mainpartRate;
                    newMp.Id = getNewNameForSplitting(newMp.Id);
                    newMp.BasePart = getNewNameForSplitting(newMp.BasePart);
                    splitItemsFromMainPart(mp_i.Quantity, mainpartRate, mp_i.BasePart, mp_i.Num, newMp.BasePart, false, newMp);


                    for (int j = 0; j < tmpArrIDs.Count; j++)
                    {
                        int eqPartsIndex = newMp.m_strEqualPartIDs.IndexOf(tmpArrIDs[j]);
                        if (eqPartsIndex > -1)
                        {
                            mp_i.m_strEqualPartIDs.Add(tmpArrIDs[j]);
                            mp_i.m_strEqualPartQuantities.Add(newMp.m_strEqualPartQuantities[eqPartsIndex]);
                            newMp.m_strEqualPartIDs.RemoveAt(eqPartsIndex);
                            newMp.m_strEqualPartQuantities.RemoveAt(eqPartsIndex);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < firstMatchingGroup.Count; j++)
                        firstMatchingGroup[j].m_mainPartQuantity = mainpartRate;
                }
            }
            for (int i = 0; i < tmpAnchors.Count; i++)
            {
                if (!allocatedTmpAnchors.Contains(i))
                    BomAnchorsSite.Add(tmpAnchors[i]);
            }
        }

        /// <summary>
        /// Appends to the caller's list and returns that list's count, so the count equals the
        /// matches only when an empty list is passed. The searched list includes the reference bolt
        /// itself.
        /// </summary>
        static private int getNumberOfBoltsFromTheSameElement(string firstConnMainpartId, List<BomBoltItem> bolts, ref List<BomBoltItem> boltsFromSameElement)
        {

            foreach (BomBoltItem bolt in bolts)
            {
                if (firstConnMainpartId == bolt.connectedElements.getFirstMainpartId())
                    boltsFromSameElement.Add(bolt);
            }
            return boltsFromSameElement.Count;
        }

        /// <summary>
        /// Anchor version of getNumberOfBoltsFromTheSameElement, with the same contract on the list
        /// passed by ref.
        /// </summary>
        static private int getNumberOfAnchorsFromTheSameElement(string firstConnMainpartId, List<BomAnchorItem> anchors, ref List<BomAnchorItem> anchorsFromSameElement)
        {

            foreach (BomAnchorItem anchor in anchors)
            {
                if (firstConnMainpartId == anchor.connectedElements.getFirstMainpartId())
                    anchorsFromSameElement.Add(anchor);
            }
            return anchorsFromSameElement.Count;
        }


        /// <summary>
        /// Returns true when every bolt of boltGr1 finds its own partner in boltGr2 that isEqualTo
        /// it and has the same Quantity. Each partner is used once, because matched entries of
        /// boltGr2 are overwritten with null, which alters the caller's list. Only the inclusion of
        /// group 1 in group 2 is checked; the caller compares the sizes first. Example: [M16 ×2,
        /// M16 ×2] against [M16 ×2, M20 ×2] fails on the second bolt, since the only M16 is already
        /// taken.
        /// </summary>
        static private bool compareBoltGroups (List <BomBoltItem> boltGr1, List <BomBoltItem> boltGr2)
        {
            bool retVal = true;

            foreach (BomBoltItem bolt_i in boltGr1)
            {
                bool boltGr2HasItem = false;
                for (int i = 0; i < boltGr2.Count; i++)
                    if (boltGr2[i] != null  && bolt_i.isEqualTo(boltGr2[i]) && bolt_i.Quantity == boltGr2[i].Quantity)  
                    {
                        boltGr2[i] = null;
                        boltGr2HasItem = true;
                        break;
                    }

                if (!boltGr2HasItem)
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same one-to-one matching as compareBoltGroups, applied to anchor groups. anchorGr2 is
        /// altered the same way.
        /// </summary>
        static private bool compareAnchorGroups(List<BomAnchorItem> anchorGr1, List<BomAnchorItem> anchorGr2)
        {
            bool retVal = true;

            foreach (BomBoltItem bolt_i in anchorGr1)
            {
                bool boltGr2HasItem = false;
                for (int i = 0; i < anchorGr2.Count; i++)
                    if (anchorGr2[i] != null && bolt_i.isEqualTo(anchorGr2[i]) && bolt_i.Quantity == anchorGr2[i].Quantity)
                    {
                        anchorGr2[i] = null;
                        boltGr2HasItem = true;
                        break;
                    }

                if (!boltGr2HasItem)
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gives the next split name: "MP5" becomes "MP5#Split1", and "MP5#Split1" becomes
        /// "MP5#Split2". "#Split" at position 0, or absent, counts as unsplit and gets "#Split1"
        /// appended. A non-numeric tail parses to 0, so "MP5#Splitx" becomes "MP5#Split1".
        /// </summary>
        static private string getNewNameForSplitting(string strInit)
        {
            string retVal = "";
            string strToFind = "#Split";
            int ind = strInit.IndexOf(strToFind);
            if (ind < 1)
                retVal = strInit + "#Split1";
            else 
            {
                int tmp=1;
                Int32.TryParse( strInit.Substring(ind+strToFind.Length), out tmp);
                tmp++;
                retVal = strInit.Substring(0, ind) + strToFind + tmp.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Works through every item list. Each item on the main part given by BasePart and Num
        /// keeps remainingQuantity as its main part quantity. A clone with newQuantity is attached
        /// to newMp under newBasePartName, with the same Num. Clones are collected separately and
        /// appended after each loop, because adding to a List during its foreach would throw. Site
        /// bolts and site anchors depend on splittingBolts.
        /// </summary>
        static void splitItemsFromMainPart(long remainingQuantity, long newQuantity,
            string BasePart, string Num, string newBasePartName, bool splittingBolts, BomMainPart newMp)
        {
            List<BomBeamItem> newBeams = new List<BomBeamItem>();
            foreach (BomBeamItem beam in BomBeams)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomBeamItem newBeam = new BomBeamItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newBeams.Add(newBeam);
                }
            }
            BomBeams.AddRange(newBeams);

            List<BomBentBeamItem> newBentBeams = new List<BomBentBeamItem>();
            foreach (BomBentBeamItem beam in BomBentBeams)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomBentBeamItem newBeam = new BomBentBeamItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newBentBeams.Add(newBeam);
                }
            }
            BomBentBeams.AddRange(newBentBeams);

            List<BomCompoundBeamItem> newCompoundBeams = new List<BomCompoundBeamItem>();
            foreach (BomCompoundBeamItem beam in BomCompoundBeams)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomCompoundBeamItem newBeam = new BomCompoundBeamItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newCompoundBeams.Add(newBeam);
                }
            }
            BomCompoundBeams.AddRange(newCompoundBeams);

            List<BomPlateItem> newPlates = new List<BomPlateItem>();
            foreach (BomPlateItem plate  in BomPlates)
            {
                if (plate.MainPartId == BasePart && plate.MainPartNum == Num)
                {
                    BomPlateItem newPlate = new BomPlateItem(plate);
                    plate.m_mainPartQuantity = remainingQuantity;
                    newPlate.m_mainPartQuantity = newQuantity;
                    newPlate.MainPartId = newBasePartName;
                    newPlate.MainPartNum = Num;
                    newPlate.MainPart = newMp;
                    newPlates.Add(newPlate);
                }
            }
            BomPlates.AddRange(newPlates);

            List<BomGratingItem> newGratings = new List<BomGratingItem>();
            foreach (BomGratingItem grating in BomGratings)
            {
                if (grating.MainPartId == BasePart && grating.MainPartNum == Num)
                {
                    BomGratingItem newGrating = new BomGratingItem(grating);
                    grating.m_mainPartQuantity = remainingQuantity;
                    newGrating.m_mainPartQuantity = newQuantity;
                    newGrating.MainPartId = newBasePartName;
                    newGrating.MainPartNum = Num;
                    newGrating.MainPart = newMp;
                    newGratings.Add(newGrating);
                }
            }
            BomGratings.AddRange(newGratings);

            List<BomArticleItem> newArticles = new List<BomArticleItem>();
            foreach (BomArticleItem article  in BomArticles)
            {
                if (article.MainPartId == BasePart && article.MainPartNum == Num)
                {
                    BomArticleItem newArticle = new BomArticleItem(article);
                    article.m_mainPartQuantity = remainingQuantity;
                    newArticle.m_mainPartQuantity = newQuantity;
                    newArticle.MainPartId = newBasePartName;
                    newArticle.MainPartNum = Num;
                    newArticle.MainPart = newMp;
                    newArticles.Add(newArticle);
                }
            }
            BomArticles.AddRange(newArticles);

            List<BomConcreteBeamItem> newConcreteBeams = new List<BomConcreteBeamItem>();
            foreach (BomConcreteBeamItem beam in BomConcreteBeams)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomConcreteBeamItem newBeam = new BomConcreteBeamItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newConcreteBeams.Add(newBeam);
                }
            }
            BomConcreteBeams.AddRange(newConcreteBeams);

            List<BomConcreteBeamBentItem> newConcreteBeamsBent = new List<BomConcreteBeamBentItem>();
            foreach (BomConcreteBeamBentItem beam in BomConcreteBeamsBent)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomConcreteBeamBentItem newBeam = new BomConcreteBeamBentItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newConcreteBeamsBent.Add(newBeam);
                }
            }
            BomConcreteBeamsBent.AddRange(newConcreteBeamsBent);

            List<BomTimberBeamItem> newTimberBeams = new List<BomTimberBeamItem>();
            foreach (BomTimberBeamItem beam in BomTimberBeams)
            {
                if (beam.MainPartId == BasePart && beam.MainPartNum == Num)
                {
                    BomTimberBeamItem newBeam = new BomTimberBeamItem(beam);
                    beam.m_mainPartQuantity = remainingQuantity;
                    newBeam.m_mainPartQuantity = newQuantity;
                    newBeam.MainPartId = newBasePartName;
                    newBeam.MainPartNum = Num;
                    newBeam.MainPart = newMp;
                    newTimberBeams.Add(newBeam);
                }
            }
            BomTimberBeams.AddRange(newTimberBeams);

            List<BomWallItem> newWalls = new List<BomWallItem>();
            foreach (BomWallItem wall in BomWalls)
            {
                if (wall.MainPartId == BasePart && wall.MainPartNum == Num)
                {
                    BomWallItem newWall = new BomWallItem(wall);
                    wall.m_mainPartQuantity = remainingQuantity;
                    newWall.m_mainPartQuantity = newQuantity;
                    newWall.MainPartId = newBasePartName;
                    newWall.MainPartNum = Num;
                    newWall.MainPart = newMp;
                    newWalls.Add(newWall);
                }
            }
            BomWalls.AddRange(newWalls);

            List<BomSlabItem> newSlabs = new List<BomSlabItem>();
            foreach (BomSlabItem slab in BomSlabs)
            {
                if (slab.MainPartId == BasePart && slab.MainPartNum == Num)
                {
                    BomSlabItem newSlab = new BomSlabItem(slab);
                    slab.m_mainPartQuantity = remainingQuantity;
                    newSlab.m_mainPartQuantity = newQuantity;
                    newSlab.MainPartId = newBasePartName;
                    newSlab.MainPartNum = Num;
                    newSlab.MainPart = newMp;
                    newSlabs.Add(newSlab);
                }
            }
            BomSlabs.AddRange(newSlabs);

            List<BomFootingIsolatedItem> newFootings = new List<BomFootingIsolatedItem>();
            foreach (BomFootingIsolatedItem footing in BomFootingsIsolated)
            {
                if (footing.MainPartId == BasePart && footing.MainPartNum == Num)
                {
                    BomFootingIsolatedItem newFooting = new BomFootingIsolatedItem(footing);
                    footing.m_mainPartQuantity = remainingQuantity;
                    newFooting.m_mainPartQuantity = newQuantity;
                    newFooting.MainPartId = newBasePartName;
                    newFooting.MainPartNum = Num;
                    newFooting.MainPart = newMp;
                    newFootings.Add(newFooting);
                }
            }
            BomFootingsIsolated.AddRange(newFootings);

            List<BomConnectorPatternItem> newConnPatterns = new List<BomConnectorPatternItem>();
            foreach (BomConnectorPatternItem pattern in BomConnectors)
            {
                if (pattern.MainPartId == BasePart && pattern.MainPartNum == Num)
                {
                    BomConnectorPatternItem newPattern = new BomConnectorPatternItem(pattern);
                    pattern.m_mainPartQuantity = remainingQuantity;
                    newPattern.m_mainPartQuantity = newQuantity;
                    newPattern.MainPartId = newBasePartName;
                    newPattern.MainPartNum = Num;
                    newPattern.MainPart = newMp;
                    newConnPatterns.Add(newPattern);
                }
            }
            BomConnectors.AddRange(newConnPatterns);

            List<BomBoltItem> newBolts = new List<BomBoltItem>();
            foreach (BomBoltItem bolt in BomBolts)
            {
                if (bolt.MainPartId == BasePart && bolt.MainPartNum == Num)
                {
                    BomBoltItem newBolt = new BomBoltItem(bolt);
                    bolt.m_mainPartQuantity = remainingQuantity;
                    newBolt.m_mainPartQuantity = newQuantity;
                    newBolt.MainPartId = newBasePartName;
                    newBolt.MainPartNum = Num;
                    newBolt.MainPart = newMp;
                    newBolts.Add(newBolt);
                }
            }
            BomBolts.AddRange(newBolts);

            // Site bolts of the main part always get the remaining quantity. They are cloned onto
            // the copy only when splittingBolts is false, which is the case for the anchor
            // regroup.
            List<BomBoltItem> newBoltsSite = new List<BomBoltItem>();
            foreach (BomBoltItem bolt in BomBoltsSite)
            {
                if (bolt.MainPartId == BasePart && bolt.MainPartNum == Num)
                {
                    bolt.m_mainPartQuantity = remainingQuantity;
                    if (!splittingBolts)
                    {
                        BomBoltItem newBolt = new BomBoltItem(bolt);
                        bolt.m_mainPartQuantity = remainingQuantity;
                        newBolt.m_mainPartQuantity = newQuantity;
                        newBolt.MainPartId = newBasePartName;
                        newBolt.MainPartNum = Num;
                        newBolt.MainPart = newMp;
                        newBoltsSite.Add(newBolt);
                    }
                }
            }
            BomBoltsSite.AddRange(newBoltsSite);

            List<BomAnchorItem> newAnchors = new List<BomAnchorItem>();
            foreach (BomAnchorItem bolt_i in BomAnchors)
            {
                if (bolt_i.MainPartId == BasePart && bolt_i.MainPartNum == Num)
                {
                    BomAnchorItem newBolt = new BomAnchorItem(bolt_i);
                    bolt_i.m_mainPartQuantity = remainingQuantity;
                    newBolt.m_mainPartQuantity = newQuantity;
                    newBolt.MainPartId = newBasePartName;
                    newBolt.MainPartNum = Num;
                    newBolt.MainPart = newMp;
                    newAnchors.Add(newBolt);
                }
            }
            BomAnchors.AddRange(newAnchors);

            // Site anchors work the other way round: they are cloned only when splittingBolts is
            // true, which is the case for the bolt regroup.
            List<BomAnchorItem> newBoltsSiteAnch = new List<BomAnchorItem>();
            foreach (BomAnchorItem bolt_i in BomAnchorsSite)
            {
                if (bolt_i.MainPartId == BasePart && bolt_i.MainPartNum == Num)
                {
                    bolt_i.m_mainPartQuantity = remainingQuantity;
                    if (splittingBolts)
                    {
                        BomAnchorItem newBolt = new BomAnchorItem(bolt_i);
                        bolt_i.m_mainPartQuantity = remainingQuantity;
                        newBolt.m_mainPartQuantity = newQuantity;
                        newBolt.MainPartId = newBasePartName;
                        newBolt.MainPartNum = Num;
                        newBolt.MainPart = newMp;
                        newBoltsSiteAnch.Add(newBolt);
                    }
                }
            }
            BomAnchorsSite.AddRange(newBoltsSiteAnch);
       }

        /// <summary>
        /// Clears the array and fills it with a fixed list of token names. Each summary routine
        /// calls it on a fresh array before handing that array to its GenericString. Values are
        /// supplied separately with sAddSEntry, some of them under names that are not in this list.
        /// </summary>
        static void FillStringArray(ref DSCROOTSCOMLib.StringArray astStringArray)
        {
            astStringArray.setLength(0);
            string tmp = "IName";
            astStringArray.sAppend(ref tmp);
            tmp = "IDStV";
            astStringArray.sAppend(ref tmp);
            tmp = "ISawLength";
            astStringArray.sAppend(ref tmp);
            tmp = "ISysLength";
            astStringArray.sAppend(ref tmp);
            tmp = "IAngleX1";
            astStringArray.sAppend(ref tmp);
            tmp = "IAngleX2";
            astStringArray.sAppend(ref tmp);
            tmp = "IAngleY1";
            astStringArray.sAppend(ref tmp);
            tmp = "IAngleY2";
            astStringArray.sAppend(ref tmp);
            tmp = "IThick";
            astStringArray.sAppend(ref tmp);
            tmp = "IB";
            astStringArray.sAppend(ref tmp);
            tmp = "IC";
            astStringArray.sAppend(ref tmp);
            tmp = "ID";
            astStringArray.sAppend(ref tmp);
            tmp = "IE";
            astStringArray.sAppend(ref tmp);
            tmp = "ILength";
            astStringArray.sAppend(ref tmp);
            tmp = "IQuantity";
            astStringArray.sAppend(ref tmp);
            tmp = "IGlobalQuantity";
            astStringArray.sAppend(ref tmp);
            tmp = "INum";
            astStringArray.sAppend(ref tmp);
            tmp = "IPreliminaryNum";
            astStringArray.sAppend(ref tmp);
            tmp = "IPNum";  // n.a. in BomTable
            astStringArray.sAppend(ref tmp);
            tmp = "IClass";
            astStringArray.sAppend(ref tmp);  
            tmp = "IMaterial";
            astStringArray.sAppend(ref tmp);   
            tmp = "ICoating";
            astStringArray.sAppend(ref tmp);
            tmp = "IWeight";
            astStringArray.sAppend(ref tmp);   
            tmp = "IPaint";
            astStringArray.sAppend(ref tmp);
            tmp = "IGlobalWeight";
            astStringArray.sAppend(ref tmp);  
            tmp = "IGlobalPaint";
            astStringArray.sAppend(ref tmp);
            tmp = "IWeightMetre";
            astStringArray.sAppend(ref tmp);  
            tmp = "IPaintMetre";
            astStringArray.sAppend(ref tmp);
            tmp = "IHoles";
            astStringArray.sAppend(ref tmp); 
            tmp = "IRadius";// BentBeams
            astStringArray.sAppend(ref tmp); 
            tmp = "INc";
            astStringArray.sAppend(ref tmp);
            tmp = "ICommodity";
            astStringArray.sAppend(ref tmp);
            tmp = "IDenotation";
            astStringArray.sAppend(ref tmp);
            tmp = "IAnnotation";
            astStringArray.sAppend(ref tmp);
            tmp = "IRole";
            astStringArray.sAppend(ref tmp);
            tmp = "IPrice";
            astStringArray.sAppend(ref tmp);
            tmp = "ITotalPrice";
            astStringArray.sAppend(ref tmp);
            tmp = "IGlobalPrice";
            astStringArray.sAppend(ref tmp);
            tmp = "ISupplier";
            astStringArray.sAppend(ref tmp);
            tmp = "MNum";  //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MName";
            astStringArray.sAppend(ref tmp);
            tmp = "SSummary";
            astStringArray.sAppend(ref tmp);
            tmp = "MQuantity";
            astStringArray.sAppend(ref tmp);
            tmp = "MUnitWeight";
            astStringArray.sAppend(ref tmp);
            tmp = "MUnitPaint";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MTotalWeight";
            astStringArray.sAppend(ref tmp);
            tmp = "MTotalPaint";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MX";    //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MY";    //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MZ";    //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MUnitAmount";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MTotalAmount";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MUnitPrice";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MTotalPrice";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "SLength";
            astStringArray.sAppend(ref tmp);
            tmp = "SSawLength";     //n.a.
            astStringArray.sAppend(ref tmp);
            tmp = "MAssembly";
            astStringArray.sAppend(ref tmp);
            tmp = "MAWeight";
            astStringArray.sAppend(ref tmp);
            tmp = "MAPaint";
            astStringArray.sAppend(ref tmp);
            tmp = "MAAmount";
            astStringArray.sAppend(ref tmp);
            tmp = "MAMainAmount";
            astStringArray.sAppend(ref tmp);
            tmp = "MAPrice";
            astStringArray.sAppend(ref tmp);
        }

        /// <summary>
        /// Fills a GenericString with the beam's values under their token names, formatted with the
        /// report units, and resolves the kernel into beam.Summary. Distance formatting runs with
        /// UseCosmeticDefaults off, and it is switched back on before the method returns. Straight,
        /// compound, concrete and timber beams use this routine, and IRadius is always "0" here.
        /// </summary>
        private static void FindSummaryNameBeam(ref string strKernel, BomBeamItem beam, ref BomUnits bomUnits)
        {
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = false;
            
            // Delivery of the technique keys for items.
            string tmp, tmp1;
            DSCROOTSCOMLib.GenericString astGenString = new DSCROOTSCOMLib.GenericString();
            DSCROOTSCOMLib.StringArray tempStrArray = new DSCROOTSCOMLib.StringArray();
            FillStringArray(ref tempStrArray);
            astGenString.setStringsArray(tempStrArray);

            // DSt/V data
            tmp = "IName";
            tempStrArray.sAppend( ref tmp );
            astGenString.sAddSEntry(ref tmp, ref beam.Name, eEntry.kIStr);
            tmp = "IDStV";
            astGenString.sAddSEntry(ref tmp, ref beam.DStV, eEntry.kIStr);
            tmp = "ISawLength";
            // bomUnits.TrimLastZeros is passed to every unit formatter in these routines.
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SawLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ISysLength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SysLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IAngleX1";
            tmp1 = bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleX1, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IAngleX2";
            tmp1 = bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleX2, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IAngleY1";
            tmp1 = bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleY1, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IAngleY2";
            tmp1 = bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleY2, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IEf"; 
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Ef, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IEw";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Ew, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IDf";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Df, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IDw";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Dw, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ILength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Length, bomUnits.TrimLastZeros); 
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IQuantity";
            // IQuantity and IGlobalQuantity both take the item quantity here. Plates and gratings
            // use GlobalQuantity instead.
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalQuantity";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INum";
            astGenString.sAddSEntry(ref tmp, ref beam.Num, eEntry.kIStr);
            tmp = "IPNum";
            astGenString.sAddSEntry(ref tmp, ref beam.NumP, eEntry.kIStr);
            tmp = "IClass";
            astGenString.sAddSEntry(ref tmp, ref beam.ItemClass, eEntry.kIStr);
            tmp = "IMaterial";
            astGenString.sAddSEntry(ref tmp, ref beam.MaterialName, eEntry.kIStr);
            tmp = "ICoating";
            astGenString.sAddSEntry(ref tmp, ref beam.CoatingName, eEntry.kIStr);
            tmp = "IWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalWeight"; 
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.GlobalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.GlobalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IWeightMetre";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.MetreWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaintMetre";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.MetrePaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IHoles";
            tmp1 = beam.NumHoles.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IRadius";
            tmp1 = "0";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INc";
            astGenString.sAddSEntry(ref tmp, ref beam.NCFile, eEntry.kIStr);
            tmp = "ICommodity";
            astGenString.sAddSEntry(ref tmp, ref beam.Commodity, eEntry.kIStr);
            tmp = "IDenotation";
            astGenString.sAddSEntry(ref tmp, ref beam.Denotation, eEntry.kIStr);
            tmp = "IAnnotation";
            astGenString.sAddSEntry(ref tmp, ref beam.Annotation, eEntry.kIStr);
            tmp = "IRole";
            astGenString.sAddSEntry(ref tmp, ref beam.RoleName, eEntry.kIStr);
            tmp = "IPrice";
            tmp1 = beam.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ITotalPrice";
            tmp1 = beam.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPrice";
            tmp1 = beam.GlobalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ISupplier";
            astGenString.sAddSEntry(ref tmp, ref beam.Supplier, eEntry.kIStr);
            // IExternal1 to IExternal4 come from External[0] to External[3], so External must hold
            // at least four entries.
            for (int i = 1; i <= 4; i++)
            {
                tmp = "IExternal" + i.ToString();
                astGenString.sAddSEntry(ref tmp, ref beam.External[i - 1], eEntry.kIStr);
            }

            // SummaryMainPart data

            tmp = "MNum"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MName";
            // The kernel itself is supplied as the value of MName and SSummary.
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "SSummary";
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "MQuantity";
            // MQuantity is fixed at "1", and MUnitAmount and MTotalAmount both repeat the item
            // quantity.
            tmp1 = "1";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitWeight";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPaint";     //n.a.
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.TotalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.TotalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MX"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MY"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MZ"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitAmount";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalAmount";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPrice";
            tmp1 = beam.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPrice";
            tmp1 = beam.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "SLength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SysLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "SSawLength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SawLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            // The assembly tokens all carry empty strings.
            tmp1 = "";
            tmp = "MAssembly";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAWeight";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPaint";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAMainAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPrice";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);

            // The kernel goes in through the wrapper and create is called on it. Whatever text the
            // wrapper holds afterwards becomes the summary.
            DSCROOTSCOMLib.StringWrap tmpStrWrap = new DSCROOTSCOMLib.StringWrap();
            tmpStrWrap.text = strKernel;
            astGenString.create(tmpStrWrap);
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = true;
            beam.Summary = tmpStrWrap.text;
        }
        
        /// <summary>
        /// Same procedure as FindSummaryNameBeam, for bent beams. IRadius comes from BentRadius,
        /// and there are no ISawLength, angle, IEf, IEw, IDf or IDw entries. Afterwards the item's
        /// MainPartId is replaced by its summary.
        /// </summary>
        private static void FindSummaryNameBentBeam(ref string strKernel, BomBentBeamItem beam, ref BomUnits bomUnits)
        {
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = false;

            // Delivery of the technique keys for items.
            string tmp, tmp1;
            DSCROOTSCOMLib.GenericString astGenString = new DSCROOTSCOMLib.GenericString();
            DSCROOTSCOMLib.StringArray tempStrArray = new DSCROOTSCOMLib.StringArray();
            FillStringArray(ref tempStrArray);
            astGenString.setStringsArray(tempStrArray);

            // DSt/V data
            tmp = "IName";
            tempStrArray.sAppend(ref tmp);
            astGenString.sAddSEntry(ref tmp, ref beam.Name, eEntry.kIStr);
            tmp = "IDStV";
            astGenString.sAddSEntry(ref tmp, ref beam.DStV, eEntry.kIStr);
            tmp = "ISysLength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SysLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ILength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.Length, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IQuantity";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalQuantity";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INum";
            astGenString.sAddSEntry(ref tmp, ref beam.Num, eEntry.kIStr);
            tmp = "IPNum";
            astGenString.sAddSEntry(ref tmp, ref beam.NumP, eEntry.kIStr);
            tmp = "IClass";
            astGenString.sAddSEntry(ref tmp, ref beam.ItemClass, eEntry.kIStr);
            tmp = "IMaterial";
            astGenString.sAddSEntry(ref tmp, ref beam.MaterialName, eEntry.kIStr);
            tmp = "ICoating";
            astGenString.sAddSEntry(ref tmp, ref beam.CoatingName, eEntry.kIStr);
            tmp = "IWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.GlobalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.GlobalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IWeightMetre";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.MetreWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaintMetre";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.MetrePaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IHoles";
            tmp1 = beam.NumHoles.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IRadius";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.BentRadius, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INc";
            astGenString.sAddSEntry(ref tmp, ref beam.NCFile, eEntry.kIStr);
            tmp = "ICommodity";
            astGenString.sAddSEntry(ref tmp, ref beam.Commodity, eEntry.kIStr);
            tmp = "IDenotation";
            astGenString.sAddSEntry(ref tmp, ref beam.Denotation, eEntry.kIStr);
            tmp = "IAnnotation";
            astGenString.sAddSEntry(ref tmp, ref beam.Annotation, eEntry.kIStr);
            tmp = "IRole";
            astGenString.sAddSEntry(ref tmp, ref beam.RoleName, eEntry.kIStr);
            tmp = "IPrice";
            tmp1 = beam.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ITotalPrice";
            tmp1 = beam.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPrice";
            tmp1 = beam.GlobalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ISupplier";
            astGenString.sAddSEntry(ref tmp, ref beam.Supplier, eEntry.kIStr);
            for (int i = 1; i <= 4; i++)
            {
                tmp = "IExternal" + i.ToString();
                astGenString.sAddSEntry(ref tmp, ref beam.External[i - 1], eEntry.kIStr);
            }

            // SummaryMainPart data

            tmp = "MNum"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MName";
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "SSummary";
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "MQuantity";
            tmp1 = "1";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitWeight";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPaint";     //n.a.
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(beam.TotalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(beam.TotalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MX"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MY"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MZ"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitAmount";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalAmount";
            tmp1 = beam.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPrice";
            tmp1 = beam.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPrice";
            tmp1 = beam.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "SLength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(beam.SysLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp1 = "";
            tmp = "MAssembly";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAWeight";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPaint";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAMainAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPrice";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);

            DSCROOTSCOMLib.StringWrap tmpStrWrap = new DSCROOTSCOMLib.StringWrap();
            tmpStrWrap.text = strKernel;
            astGenString.create(tmpStrWrap);
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = true;
            beam.Summary = tmpStrWrap.text;
            // From here on the item's MainPartId holds its summary text, so code that matches
            // items by MainPartId afterwards sees the summary.
            beam.MainPartId = beam.Summary;
        }

        /// <summary>
        /// Summary name for plate items; walls, slabs and isolated footings use it too. Compared
        /// with beams, it supplies IWidth, IThick, the two area values and IContour, and it takes
        /// IGlobalQuantity from GlobalQuantity. Unit weight and paint are formatted in weight and
        /// area units. The item's MainPartId is replaced by the summary at the end.
        /// </summary>
        private static void FindSummaryNamePlate(ref string strKernel, BomPlateItem plate, ref BomUnits bomUnits)
        {
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = false;
            
            // Delivery of the technique keys for the items.
            string tmp, tmp1;
            DSCROOTSCOMLib.GenericString astGenString = new DSCROOTSCOMLib.GenericString();
            DSCROOTSCOMLib.StringArray tempStrArray = new DSCROOTSCOMLib.StringArray();
            FillStringArray(ref tempStrArray);
            astGenString.setStringsArray(tempStrArray);

            // DSt/V data
            tmp = "IName";
            astGenString.sAddSEntry(ref tmp, ref plate.Name, eEntry.kIStr);
            tmp = "IDStV";
            astGenString.sAddSEntry(ref tmp, ref plate.DStV, eEntry.kIStr);
            tmp = "ILength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(plate.Length, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IWidth";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(plate.Width, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IThick";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(plate.Thickness, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IQuantity";
            tmp1 = plate.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalQuantity";
            // Unlike the beam routines, IGlobalQuantity comes from GlobalQuantity here.
            tmp1 = plate.GlobalQuantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INum";
            astGenString.sAddSEntry(ref tmp, ref plate.Num, eEntry.kIStr);
            tmp = "IPNum";
            astGenString.sAddSEntry(ref tmp, ref plate.NumP, eEntry.kIStr);
            tmp = "IClass";
            astGenString.sAddSEntry(ref tmp, ref plate.ItemClass, eEntry.kIStr);
            tmp = "IMaterial";
            astGenString.sAddSEntry(ref tmp, ref plate.MaterialName, eEntry.kIStr);
            tmp = "ICoating";
            astGenString.sAddSEntry(ref tmp, ref plate.CoatingName, eEntry.kIStr);
            tmp = "IWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(plate.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(plate.GlobalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.GlobalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IArea1";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.Area1, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IArea2";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.Area2, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IContour";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(plate.ContourLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
           tmp =  "IHoles";
            tmp1 = plate.NumHoles.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INc";
            astGenString.sAddSEntry(ref tmp, ref plate.NCFile, eEntry.kIStr);
            tmp = "ICommodity";
            astGenString.sAddSEntry(ref tmp, ref plate.Commodity, eEntry.kIStr);
            tmp = "IDenotation";
            astGenString.sAddSEntry(ref tmp, ref plate.Denotation, eEntry.kIStr);
            tmp = "IAnnotation";
            astGenString.sAddSEntry(ref tmp, ref plate.Annotation, eEntry.kIStr);
            tmp = "IRole";
            astGenString.sAddSEntry(ref tmp, ref plate.RoleName, eEntry.kIStr);
            tmp = "IPrice";
            tmp1 = plate.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ITotalPrice";
            tmp1 = plate.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPrice";
            tmp1 = plate.GlobalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ISupplier";
            astGenString.sAddSEntry(ref tmp, ref plate.Supplier, eEntry.kIStr);
            for (int i = 1; i <= 4; i++)
            {
                tmp = "IExternal" + i.ToString();
                astGenString.sAddSEntry(ref tmp, ref plate.External[i - 1], eEntry.kIStr);
            }

            // SummaryMainPart data

            tmp = "MNum"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MName";
            tmp1 = m_strPlateSumName;
            tmp = "MName";
            astGenString.sAddSEntry(ref tmp, ref m_strPlateSumName, eEntry.kIStr);
            tmp = "SSummary";
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "MQuantity";
            tmp1 = "1";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(plate.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPaint";  //n.a.
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(plate.TotalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(plate.TotalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MX"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MY"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MZ"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitAmount";
            tmp1 = plate.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalAmount";
            tmp1 = plate.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPrice";
            tmp1 = plate.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPrice";
            tmp1 = plate.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp1 = "";
            tmp = "MAAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAMainAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAssembly";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAWeight";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPaint";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPrice";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);

            DSCROOTSCOMLib.StringWrap tmpStrWrap = new DSCROOTSCOMLib.StringWrap();
            tmpStrWrap.text = strKernel;
            astGenString.create(tmpStrWrap);
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = true;
            plate.Summary = tmpStrWrap.text;
            plate.MainPartId = plate.Summary;
        }

        /// <summary>
        /// Grating counterpart of FindSummaryNamePlate, with the grating kernel supplied as MName.
        /// It has the same tokens and the same MainPartId replacement at the end.
        /// </summary>
        private static void FindSummaryNameGrating(ref string strKernel, BomGratingItem grating, ref BomUnits bomUnits)
        {
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = false;
            
            // Delivery of the technique keys for the items.
            string tmp, tmp1;
            DSCROOTSCOMLib.GenericString astGenString = new DSCROOTSCOMLib.GenericString();
            DSCROOTSCOMLib.StringArray tempStrArray = new DSCROOTSCOMLib.StringArray();
            FillStringArray(ref tempStrArray);
            astGenString.setStringsArray(tempStrArray);

            // DSt/V data
            tmp = "IName";
            astGenString.sAddSEntry(ref tmp, ref grating.Name, eEntry.kIStr);
            tmp = "IDStV";
            astGenString.sAddSEntry(ref tmp, ref grating.DStV, eEntry.kIStr);
            tmp = "ILength";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(grating.Length, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IWidth";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(grating.Width, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IThick";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(grating.Thickness, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IQuantity";
            tmp1 = grating.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalQuantity";
            tmp1 = grating.GlobalQuantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INum";
            astGenString.sAddSEntry(ref tmp, ref grating.Num, eEntry.kIStr);
            tmp = "IPNum";
            astGenString.sAddSEntry(ref tmp, ref grating.NumP, eEntry.kIStr);
            tmp = "IClass";
            astGenString.sAddSEntry(ref tmp, ref grating.ItemClass, eEntry.kIStr);
            tmp = "IMaterial";
            astGenString.sAddSEntry(ref tmp, ref grating.MaterialName, eEntry.kIStr);
            tmp = "ICoating";
            astGenString.sAddSEntry(ref tmp, ref grating.CoatingName, eEntry.kIStr);
            tmp = "IWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(grating.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(grating.GlobalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.GlobalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IArea1";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.Area1, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IArea2";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.Area2, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IContour";
            tmp1 = bomUnits.astUnitOfDistance.GetDisplayString(grating.ContourLength, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IHoles";
            tmp1 = grating.NumHoles.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "INc";
            astGenString.sAddSEntry(ref tmp, ref grating.NCFile, eEntry.kIStr);
            tmp = "ICommodity";
            astGenString.sAddSEntry(ref tmp, ref grating.Commodity, eEntry.kIStr);
            tmp = "IDenotation";
            astGenString.sAddSEntry(ref tmp, ref grating.Denotation, eEntry.kIStr);
            tmp = "IAnnotation";
            astGenString.sAddSEntry(ref tmp, ref grating.Annotation, eEntry.kIStr);
            tmp = "IRole";
            astGenString.sAddSEntry(ref tmp, ref grating.RoleName, eEntry.kIStr);
            tmp = "IPrice";
            tmp1 = grating.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ITotalPrice";
            tmp1 = grating.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "IGlobalPrice";
            tmp1 = grating.GlobalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "ISupplier";
            astGenString.sAddSEntry(ref tmp, ref grating.Supplier, eEntry.kIStr);
            for (int i = 1; i <= 4; i++)
            {
                tmp = "IExternal" + i.ToString();
                astGenString.sAddSEntry(ref tmp, ref grating.External[i - 1], eEntry.kIStr);
            }

            // SummaryMainPart data

            tmp = "MNum"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MName";
            tmp1 = m_strGratingSumName;
            tmp = "MName";
            astGenString.sAddSEntry(ref tmp, ref m_strGratingSumName, eEntry.kIStr);
            tmp = "SSummary";
            astGenString.sAddSEntry(ref tmp, ref m_strBeamSumName, eEntry.kIStr);
            tmp = "MQuantity";
            tmp1 = "1";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(grating.UnitWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPaint";  //n.a.
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.UnitPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalWeight";
            tmp1 = bomUnits.astUnitOfWeight.GetDisplayString(grating.TotalWeight, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPaint";
            tmp1 = bomUnits.astUnitOfArea.GetDisplayString(grating.TotalPaint, bomUnits.TrimLastZeros);
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MX"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MY"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MZ"; //n.a.
            tmp1 = "";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitAmount";
            tmp1 = grating.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalAmount";
            tmp1 = grating.Quantity.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MUnitPrice";
            tmp1 = grating.Price.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MTotalPrice";
            tmp1 = grating.TotalPrice.ToString();
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp1 = "";
            tmp = "MAAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAMainAmount";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAssembly";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAWeight";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPaint";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);
            tmp = "MAPrice";
            astGenString.sAddSEntry(ref tmp, ref tmp1, eEntry.kIStr);

            DSCROOTSCOMLib.StringWrap tmpStrWrap = new DSCROOTSCOMLib.StringWrap();
            tmpStrWrap.text = strKernel;
            astGenString.create(tmpStrWrap);
            bomUnits.astUnitOfDistance.UseCosmeticDefaults = true;
            grating.Summary = tmpStrWrap.text;
            grating.MainPartId = grating.Summary;
        }

        /// <summary>
        /// Stored until WriteXml copies it into the header.
        /// </summary>
        public static void SetTemplateName(string strTemplateName)
        {
            m_strTemplateName = strTemplateName;
        }

        /// <summary>
        /// The bit test itself lives in BomUtils.IsItemPresent, which receives the current mask and
        /// the kind as an integer.
        /// </summary>
        public static bool IsItemPresent(eSteelObjects obj)
        {
            return BomUtils.IsItemPresent(m_VisibleItemsMask, (int)obj);
        }

        /// <summary>
        /// Mapping bolts and the point-to-point bolt list template turn off explosion even when
        /// kExplodedBolt is in the mask.
        /// </summary>
        public static bool ExplodedBoltsPresent()
        {
            if(IsItemPresent(eSteelObjects.kMappingBolt) || IsPointToPointBoltListTemplate)
                return false;
            return IsItemPresent(eSteelObjects.kExplodedBolt);
        }

        /// <summary>
        /// Anchors depend only on kExplodedAnchor, with no mapping or template exception.
        /// </summary>
        public static bool ExplodedAnchorsPresent()
        {
            return IsItemPresent(eSteelObjects.kExplodedAnchor);
        }

        public static bool MappingBoltsPresent()
        {
            return IsItemPresent(eSteelObjects.kMappingBolt);
        }

        /// <summary>
        /// DSTV output. It runs the same structure, header, item value, grouping and group value
        /// steps as WriteXml, but no token or expression evaluation and no template name. The text
        /// is returned through resultDstv instead of being written to a file.
        /// </summary>
        public static BomLogicGroupTop writeDstv(ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate, out string resultDstv)
        {
            Header.TemplateType = (int)m_BomTemplateType;
            BomLogicGroupTop topGrous = BomLogicGroup.createAllStructure(m_BomTemplateType);
            topGrous.setHeader(Header);

            topGrous.calculateValuesForItems();
            topGrous.groupIdenticalChildren();
            topGrous.calculateValues();

            resultDstv = "";
            topGrous.writeDstv(ref resultDstv, null, ref bomUnits, ref _dstvTemplate);
            return topGrous;
        }

        public static bool IsDstvTemplate()
        {
            return (m_BomTemplateType == eTemplateType.kDstv);
        }

        /// <summary>
        /// Limits how many exploded bolt components are kept. Only DSTV with mapping bolts applies
        /// a limit: the number of mappings in the bolt table entry, at least 1 and at most
        /// nMaxComponents. Example: 4 components and 2 mappings give 2, 0 mappings give 1, and no
        /// table entry gives 4.
        /// </summary>
        public static int getNumberOfNeccessaryBoltComponents(BomBoltItem bolt, int nMaxComponents)
        {
            int retVal = nMaxComponents;

            // Components of one bolt are mapped; in the end a number of mat. combinations for a component.
            if (IsDstvTemplate() && MappingBoltsPresent())
            {
                BoltTableInfo info = m_Table.getBoltTableInfo(bolt.BoltTableKey);
                if (null != info)
                {
                    int nReqMat = info.m_Mappings.Count;
                    if (nReqMat < 1)
                        nReqMat = 1;
                    if (nReqMat < retVal)
                        retVal = nReqMat;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Anchor version: it uses the anchor table entry, but the same DSTV and mapping-bolt
        /// condition.
        /// </summary>
        public static int getNumberOfNeccessaryAnchorComponents(BomAnchorItem anchor, int nMaxComponents)
        {
            int retVal = nMaxComponents;

            // Components of one anchor are mapped; in the end a number of mat. combinations for a component.
            if (IsDstvTemplate() && MappingBoltsPresent())
            {
                BoltTableInfo info = m_Table.getAnchorTableInfo(anchor.BoltTableKey);
                if (null != info)
                {
                    int nReqMat = info.m_Mappings.Count;
                    if (nReqMat < 1)
                        nReqMat = 1;
                    if (nReqMat < retVal)
                        retVal = nReqMat;
                }
            }

            return retVal;
        }

        /// <summary>
        ///  Filling the data structures with the correct values
        /// </summary>

        // this can be called by the dstv
        static private void ComputeAllConnectedMPsForSiteBolts()
        {
            // Expands each site bolt that has equal parts into one item per equal part, plus the
            // bolt itself. The count is taken before the loop, so the appended copies are not
            // expanded again. The main part quantity is shared evenly: 6 with two equal parts
            // gives 2 on the original and 2 on each copy. Afterwards every site bolt resolves its
            // connected main parts.
            int nBoltsNo = BomBoltsSite.Count;
            for (int i = 0; i < nBoltsNo; i++)
            {
                BomBoltItem currentBolt = BomBoltsSite[i];
                foreach (BomEqualPartBoltItem newBolt in currentBolt.equalParts)
                {
                    BomBoltItem bolt = new BomBoltItem(currentBolt);
                    bolt.Id = newBolt.Id;
                    bolt.connectedElements = newBolt.connectedElements;
                    // Each copy's share is computed from the undivided value, before the
                    // original's own quantity is reduced after the loop.
                    bolt.m_mainPartQuantity = currentBolt.m_mainPartQuantity / (currentBolt.equalParts.Count + 1); 
                    BomBoltsSite.Add(bolt);
                }
                currentBolt.m_mainPartQuantity = currentBolt.m_mainPartQuantity / (currentBolt.equalParts.Count + 1);
                currentBolt.equalParts.Clear();
            }

            foreach (BomBoltItem bolt in BomBoltsSite)
            {
                bolt.setConnectedMainparts(true);
            }
        }

        // this can be called by the dstv
        static private void ComputeAllConnectedMPsForSiteAnchors()
        {
            // Anchor version of the site bolt expansion, with the same counting and sharing of the
            // main part quantity.
            int nBoltsNo = BomAnchorsSite.Count;
            for (int i = 0; i < nBoltsNo; i++)
            {
                BomAnchorItem currentBolt = BomAnchorsSite[i];
                foreach (BomEqualPartBoltItem newBolt in currentBolt.equalParts)
                {
                    BomAnchorItem bolt = new BomAnchorItem(currentBolt);
                    bolt.Id = newBolt.Id;
                    bolt.connectedElements = newBolt.connectedElements;
                    bolt.m_mainPartQuantity = currentBolt.m_mainPartQuantity / (currentBolt.equalParts.Count + 1); 
                    BomAnchorsSite.Add(bolt);
                }
                currentBolt.m_mainPartQuantity = currentBolt.m_mainPartQuantity / (currentBolt.equalParts.Count + 1);
                currentBolt.equalParts.Clear();
            }

            foreach (BomAnchorItem bolt in BomAnchorsSite)
            {
                bolt.setConnectedMainparts(true);
            }
        }

        /// <summary>
        /// Sorts beams and plates only. Items with isUnwindable set go to FoldedElements, and all
        /// others to the list of their kind. Other item kinds appear in none of the three lists.
        /// </summary>
        public static void getUnfoldedElements(out List<BomItem> BeamsUnfolded, out List<BomItem> PlatesUnfolded, out List<BomItem> FoldedElements)
        {
            BeamsUnfolded = new List<BomItem>();
            PlatesUnfolded = new List<BomItem>();
            FoldedElements = new List<BomItem>();

            foreach (BomBeamItem beam in BomBeams)
            {
                if (beam.isUnwindable)
                {
                    FoldedElements.Add(beam);
                    continue;
                }
                BeamsUnfolded.Add(beam);
            }

            foreach (BomPlateItem plate in BomPlates)
            {
                if (plate.isUnwindable)
                {
                    FoldedElements.Add(plate);
                    continue;
                }
                PlatesUnfolded.Add(plate);
            }
        }

        /// <summary>
        /// Finds the first main part whose id, with any "#Split" suffix removed, equals id, or
        /// whose equal-part ids contain it. "MP7#Split2" is compared as "MP7", so the original and
        /// all its split copies match, and list order decides which is returned. A null or empty id
        /// returns null.
        /// </summary>
        static internal BomMainPart getMainPartWithId(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            BomMainPart foundMainPart = null;
            foreach (BomMainPart mainPart in MainParts)
            {
                string currentId = mainPart.Id;
                if (currentId != null && currentId.IndexOf("#Split") > 0) currentId = currentId.Substring(0, currentId.IndexOf("#Split"));
                if (id == currentId || mainPart.m_strEqualPartIDs.Contains(id))
                {
                    foundMainPart = mainPart;
                    break;
                }
            }

            return foundMainPart;
        }

        /// <summary>
        /// Looks for a non-bolt item with the given single part id and a main part. A main part
        /// whose stripped id or equal-part ids match MpId ends the search at once. Otherwise the
        /// item is remembered only when MpId names some main part at all, and the search goes on.
        /// The result is then a later direct match or else the last such item, and null if nothing
        /// qualifies.
        /// </summary>
        static internal BomItem findItemByIds(string SpId, string MpId)
        {
            BomItem foundItem = null;
            foreach (BomItem item in getAllObjects())
            {
                if (!item.IsBolt && item.SinglepartId == SpId && item.MainPart != null)
                {
                    string currentId = item.MainPart.Id;
                    if (currentId != null && currentId.IndexOf("#Split") > 0) currentId = currentId.Substring(0, currentId.IndexOf("#Split"));
                    if (MpId == currentId || item.MainPart.m_strEqualPartIDs.Contains(MpId))
                    {
                        foundItem = item;
                        break;
                    }
                    else
                    {
                        if (null != getMainPartWithId(MpId))
                        {
                            foundItem = item;
                        }
                    }
                }
            }
            return foundItem;
        }

        /// <summary>
        /// Returns a new list on each call, with all part kinds first, then bolts, site bolts,
        /// anchors, site anchors, articles and connectors. The items are the same objects as in the
        /// static lists.
        /// </summary>
        public static List<BomItem> getAllObjects()
        {
            List<BomItem> allObjects = new List<BomItem>();
            allObjects.AddRange(BomBeams);
            allObjects.AddRange(BomBentBeams);
            allObjects.AddRange(BomCompoundBeams);
            allObjects.AddRange(BomPlates);
            allObjects.AddRange(BomGratings);
            allObjects.AddRange(BomConcreteBeams);
            allObjects.AddRange(BomConcreteBeamsBent);
            allObjects.AddRange(BomTimberBeams);
            allObjects.AddRange(BomWalls);
            allObjects.AddRange(BomSlabs);
            allObjects.AddRange(BomFootingsIsolated);
            allObjects.AddRange(BomBolts);
            allObjects.AddRange(BomBoltsSite);
            allObjects.AddRange(BomAnchors);
            allObjects.AddRange(BomAnchorsSite);
            allObjects.AddRange(BomArticles);
            allObjects.AddRange(BomConnectors);
            return allObjects;
        }
    }
}
