/*
 * Builds one drawing item of the extract from its DetailFile node and one BomDetailObject per
 * DetailObject child, counting the children by drawing type as it goes. Each child takes the
 * drawing's name and status, so the constructor reads those before the loop. The copy constructor
 * shares the detail list with its source. The drawing sorts either by itself or by one chosen
 * detail.
 */
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// A drawing of the extract (DerivedDocuments/Details/DetailFile) with its detail objects
    /// ("DetailObject" children).
    /// </summary>
    public class BomDetailDrawing : BomItem
    {
        public List<BomDetailObject> DetailObjects = new List<BomDetailObject>();
        public string DrawingType = "0";
        public string Status = "";
        public int nrMainParts, nrSingleParts, nrOverviews;
        /// <summary>
        /// -1 means no detail is chosen, and BuildLexSortingString then sorts by the drawing
        /// itself.
        /// </summary>
        public int CurrentDetailIndex = -1;

        public BomDetailDrawing(XmlNode DetailFile)
        {
            m_nType = eSteelObjects.kDetail;
            Id = attr(DetailFile, "id");
            // A non-empty id lets collectUsedObjects register the drawing for the update request.
            UpdReqUsedIds = Id;
            Name = attr(DetailFile, "name");
            DrawingType = attr(DetailFile, "drawingType", "0");
            Status = attr(DetailFile, "status");
            foreach (XmlNode node in DetailFile.SelectNodes("DetailObject"))
            {
                BomDetailObject obj = new BomDetailObject();
                obj.Id = attr(node, "id");
                obj.UpdReqUsedIds = obj.Id;
                obj.ParentDrawingName = Name;
                obj.ObjectMPNum = attr(node, "mpNum");
                // With no spNum attribute the value stays null, so Num below falls back to mpNum.
                obj.ObjectSPNum = node.Attributes["spNum"] == null ? null : attr(node, "spNum");
                obj.DetailScale = attr(node, "scale");
                obj.Title = attr(node, "title");
                obj.Status = Status;
                obj.ChangedOn = attr(node, "changedOn");
                obj.DetailName = attr(node, "name");
                int type;
                // A non-numeric type gives kUnknown. A number is cast as it is, so 5 becomes an
                // unnamed value that none of the counters below counts.
                obj.DrawingType = int.TryParse(attr(node, "type"), out type) ? (eDrawingType)type : eDrawingType.kUnknown;
                obj.DrawingTypeName = attr(node, "typeName");
                obj.DrawingStyle = attr(node, "style");
                obj.ProcessName = attr(node, "process");
                obj.Num = obj.ObjectSPNum ?? obj.ObjectMPNum;
                obj.Name = obj.DetailName;
                DetailObjects.Add(obj);
                if (obj.DrawingType == eDrawingType.kMainPart) nrMainParts++;
                else if (obj.DrawingType == eDrawingType.kSinglepart) nrSingleParts++;
                else if (obj.DrawingType == eDrawingType.kOverview) nrOverviews++;
            }
        }

        public BomDetailDrawing(BomDetailDrawing src) : base(src)
        {
            // The list is shared, not copied: details added through either drawing show in both.
            DetailObjects = src.DetailObjects;
            DrawingType = src.DrawingType;
            Status = src.Status;
            nrMainParts = src.nrMainParts;
            nrSingleParts = src.nrSingleParts;
            nrOverviews = src.nrOverviews;
            CurrentDetailIndex = src.CurrentDetailIndex;
        }

        /// <summary>
        /// A drawing counts as issued when its status says so ("Issued" or "1").
        /// </summary>
        public bool IsIssuedDrawing()
        {
            // The status test ignores case: "ISSUED" and "1" give true, "" and "0" give false.
            return Status == "1" || string.Compare(Status, "Issued", System.StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Drawings are sorted with the drawing sorting; the sections list sorts by the current detail.
        /// </summary>
        public override void BuildLexSortingString(bool bAscending)
        {
            BomSorting sorting = DSorting;
            strLexSort = new string[sorting.Sort.Count];
            // An index in range picks that detail: 2 with three details sorts by DetailObjects[2],
            // while -1 or 3 sorts by the drawing.
            BomItem current = CurrentDetailIndex >= 0 && CurrentDetailIndex < DetailObjects.Count ? (BomItem)DetailObjects[CurrentDetailIndex] : this;
            for (int i = 0; i < strLexSort.Length; i++)
                strLexSort[i] = current.getSortValue(sorting.Sort[i]);
        }
    }
}
