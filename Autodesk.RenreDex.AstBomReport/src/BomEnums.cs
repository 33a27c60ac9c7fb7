/*
 * Declares the enums the report code shares: object kinds, template kinds, grouping and item
 * kinds, report locations, DSTV tag sets, DSTV line kinds and small flags. Several are stored or
 * exchanged as numbers or names, so their values and names must stay stable. Template types are
 * read from template text and report locations are sent as ints. DSTV tag sets are parsed by name
 * and mapped to a line kind by a letter in the name.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Object kinds of the model extract. The value is the bit position in a template's visible
    /// items mask (1 &lt;&lt; value) and matches SteelObjectNames[value] for the named kinds.
    /// </summary>
    public enum eSteelObjects
    {
        /// <summary>
        /// For example, kPlate = 2 sets bit 1 &lt;&lt; 2 = 4 in the mask, and kDetail = 31 uses the
        /// top bit of a 32-bit mask.
        /// </summary>
        kBeam = 0, kBentBeam = 1, kPlate = 2, kBoltPattern = 3, kBoltPatternOnSite = 4, kBolt = 5,
        kConnectorPattern = 6, kArticle = 7, kExplodedBolt = 8, kAnchorPattern = 9, kWall = 10, kSlab = 11,
        kFootingIsolated = 12, kAnchorPatternOnSite = 13, kConcreteBeam = 14, kCompoundBeam = 15, kNut = 16,
        kWasher = 17, kAnchor = 18, kExplodedAnchor = 19, kMappingBolt = 20, kGrating = 21, kBeamWithSawCuts = 22,
        kBeamWithHoles = 23, kMainPartObject = 24, kConcreteBeamBent = 25, kTimberBeam = 26, kSinglePartObject = 27,
        kOverviewObject = 28, kIssuedDrawing = 29, kNotIssuedDrawings = 30, kDetail = 31
    }

    /// <summary>
    /// Report template kinds; the value is stored in the template's Options/@TemplateType.
    /// </summary>
    public enum eTemplateType
    {
        /// <summary>
        /// The value is read with int.TryParse, so a missing or unreadable TemplateType gives 0,
        /// which is kNormal. kNormal, kSummaryList and kSummaryTypesList also fill summary names
        /// for global objects.
        /// </summary>
        kNormal = 0, kDstv = 1, kGeneralList = 2, kGeneralPartsList = 3, kPartsList = 4, kTypesList = 5,
        kStructuredList = 6, kMainPartsList = 7, kPointToPointBoltList = 8, kSummaryList = 9, kSummaryTypesList = 10,
        kCompoundBeamsList = 11, kDerivedDocumentsList = 12, kDerivedDocumentsSectionsList = 13,
        kDerivedDocumentsStructuredList = 14, kDerivedDocumentsObjectsList = 15
    }

    /// <summary>
    /// Values are implicit from 0 in declaration order, so inserting a member shifts every later
    /// value.
    /// </summary>
    public enum LogicGroupType
    {
        kTopGroup, kCategAll, kCategAllObjectsCustom, kCategAllBeams, kCategAllBentBeams, kCategAllCompoundBeams,
        kCategAllPlates, kCategAllFoldedElements, kCategAllGratings, kCategAllConcreteBeams, kCategAllConcreteBeamsBent,
        kCategAllTimberBeams, kCategAllWalls, kCategAllSlabs, kCategAllFootingsIsolated, kCategAllBolts, kCategAllAnchors,
        kCategAllArticles, kCategAllConnectorPatterns, kAssembly, kMainPart, kCategAllWithSummaryBeams,
        kCategAllWithSummaryBentBeams, kCategAllWithSummaryCompoundBeams, kCategAllWithSummaryPlates,
        kCategAllWithSummaryGratings, kCategAllWithSummaryConcreteBeams, kCategAllWithSummaryConcreteBeamsBent,
        kCategAllWithSummaryTimberBeams, kCategAllWithSummaryWalls, kCategAllWithSummarySlabs,
        kCategAllWithSummaryFootingsIsolated, kCategAllWithSummaryBolts, kCategAllWithSummaryAnchors,
        kCategAllWithSummaryArticles, kCategAllWithSummaryConnectors, kCategAllWithSummaryDstv,
        kCategAllWithSummaryDstvBeam, kCategAllWithSummaryDstvPlate, kCategAllWithSummaryDstvGrating,
        kCategCompoundBeam, kCategDetailDrawing, kCategDetailDrawingWithMGroup, kCategDetailDrawingWithSections,
        kCategAllDetails, kCategDetailDrawingsForObject, kConnectedElements
    }

    public enum LogicItemType
    {
        kBeam, kBentBeam, kCompoundBeam, kPlate, kGrating, kConcreteBeam, kConcreteBeamBent, kTimberBeam, kWall,
        kSlab, kFootingIsolated, kBoltShop, kBoltSite, kAnchorShop, kAnchorSite, kConnectorPattern, kArticle,
        kDetail, kDetailDrawing
    }

    /// <summary>
    /// UpdDerivedObject sends the location as its int, so kProject goes out as 2.
    /// </summary>
    public enum eReportLocation { kAdvance = 0, kUser = 1, kProject = 2 }

    /// <summary>
    /// Tag sets of a DSTV template; each reads the tags of one eDstvPart.
    /// </summary>
    public enum eDstvTemplatePart
    {
        /// <summary>
        /// getDstvPart reads the letter after "kDstvTag" at index 8: kDstvTagA_Beam maps to kA, and
        /// any letter other than Z, H, W, N or A maps to kS. kDstvTag_Header is mapped before that
        /// test. Template Tags elements name these members in Part, so renaming one breaks both the
        /// parsing and the mapping.
        /// </summary>
        kDstvTag_Header, kDstvTagZ_Header, kDstvTagH_Beam, kDstvTagH_Plate, kDstvTagW_Beam, kDstvTagW_Plate,
        kDstvTagN_Beam, kDstvTagA_Beam, kDstvTagA_Plate, kDstvTagA_Bolt, kDstvTagA_BoltE, kDstvTagA_BoltS,
        kDstvTagA_Other, kDstvTagS_Bolt, kDstvTagS_BoltE, kDstvTagS_BoltS, kDstvTagS_Other
    }

    /// <summary>
    /// DSTV line kinds; the value is the row position in TemplateDStVPart and Part - 1 in TemplateDStVTag.
    /// </summary>
    public enum eDstvPart { kHeader = 0, kZ = 1, kH = 2, kW = 3, kN = 4, kA = 5, kS = 6 }

    public enum eTokenType { kTxtDetail, kTxtHeader, kPicture }

    /// <summary>
    /// BomDetailDrawing falls back to kUnknown for a non-numeric type attribute and counts only the
    /// other three kinds.
    /// </summary>
    public enum eDrawingType { kOverview = 0, kSinglepart = 1, kMainPart = 2, kUnknown = 3 }

    public enum eDisplayRestriction { kNone = 0, kHidden = 1, kPenalized = 2 }

    public enum eSortType { kNormal, kNumericOnly, kAlphaNumeric, kLexicographic }

    public enum eSortingDirection { kUp, kDown }

    public enum eTextBoxRole { kUserText, kCurrentPageNumber, kNumberOfPages }

    public enum eBeamSawCut { kInvalid = 0, kValid = 1 }
}
