/*
 * Specialises BomLogicGroup for the different list kinds. The overrides do one of three things:
 * writeGroupAttributes writes group-level elements, getPositionNumberToTestIfEqual and
 * getAdditionalPositionNumberToTestIfEqual choose the keys that decide which rows count as equal,
 * and createSubGroups splits a category's rows into one subgroup per summary name. Several classes
 * only pass their type to the base and differ from it by class alone.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// A category of objects (beams, plates, ...) of a parts or types list.
    /// </summary>
    class BomLogicGroupAllCategory : BomLogicGroup
    {
        public BomLogicGroupAllCategory(LogicGroupType nType) : base(nType) { }
    }

    /// <summary>
    /// Passes the type to the base unchanged.
    /// </summary>
    class BomLogicGroupAllCategoryBolts : BomLogicGroup
    {
        public BomLogicGroupAllCategoryBolts(LogicGroupType nType) : base(nType) { }
    }

    /// <summary>
    /// All objects of a general list; equal rows are those with the same part number (and the same
    /// main part number when grouped by main part).
    /// </summary>
    class BomLogicGroupAllCategoryGlobal : BomLogicGroup
    {
        /// <summary>
        /// When true, getAdditionalPositionNumberToTestIfEqual asks for the main part number to be
        /// compared as well.
        /// </summary>
        public bool GroupByMainPartNumber;
        /// <summary>
        /// When true, rows are compared by the item's own part number instead of the base key.
        /// </summary>
        public bool GroupBySinglePartNumber;

        public BomLogicGroupAllCategoryGlobal(LogicGroupType nType) : base(nType) { }

        public override string getPositionNumberToTestIfEqual(BomLogicItem item)
        {
            return GroupBySinglePartNumber ? item.m_myItem.Num : base.getPositionNumberToTestIfEqual(item);
        }

        /// <summary>
        /// posNum is always filled; the return value says whether it is used. Rows with Num "P1"
        /// under main parts "A1" and "A2" stay separate only when GroupByMainPartNumber is true.
        /// </summary>
        public override bool getAdditionalPositionNumberToTestIfEqual(BomLogicItem item, out string posNum)
        {
            posNum = item.m_myItem.MainPartNum;
            return GroupByMainPartNumber;
        }
    }

    class BomLogicGroupAssembly : BomLogicGroup
    {
        public string AssemblyName = "";
        public bool bGetSetXslContainsSingleparts;

        public BomLogicGroupAssembly(LogicGroupType nType) : base(nType) { }

        /// <summary>
        /// Writes the same assembly name twice, as MAssembly and as MAssemblyName, after the base
        /// group elements.
        /// </summary>
        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeGroupAttributes(ref writer, ref ParentInfo);
            writer.WriteElementString("MAssembly", AssemblyName);
            writer.WriteElementString("MAssemblyName", AssemblyName);
        }
    }

    /// <summary>
    /// A category of a summary list: after merging, the rows are put in one subgroup per summary
    /// name.
    /// </summary>
    class BomLogicGroupAllCategoryWithSummary : BomLogicGroup
    {
        public BomLogicGroupAllCategoryWithSummary(LogicGroupType nType) : base(nType) { }

        /// <summary>
        /// One BomLogicGroupAllCategory subgroup per distinct Summary, created in the order the
        /// summaries first appear; a null Summary joins the "" group. Example: summaries "A", "B",
        /// "A" give two subgroups, with two rows in "A".
        /// </summary>
        public override void createSubGroups()
        {
            Dictionary<string, BomLogicGroup> groups = new Dictionary<string, BomLogicGroup>();
            foreach (BomLogicItem item in childItems)
            {
                string summary = item.m_myItem.Summary ?? "";
                BomLogicGroup group;
                if (!groups.TryGetValue(summary, out group))
                {
                    group = new BomLogicGroupAllCategory(LogicGroupType.kCategAllObjectsCustom);
                    // Each subgroup is written under the XML name "Summary" and named by its
                    // summary text.
                    group.setNameForXml("Summary");
                    group.setNameForClass(summary);
                    groups.Add(summary, group);
                    AddSubGroup(group);
                }
                group.AddItem(item);
            }
            // The rows now live only in the subgroups; without clearing, each row would be listed
            // both here and in its subgroup.
            childItems.Clear();
        }
    }

    /// <summary>
    /// The DSTV variants keep the summary splitting unchanged and differ only by class.
    /// </summary>
    class BomLogicGroupAllCategoryWithSummaryDstv : BomLogicGroupAllCategoryWithSummary
    {
        public BomLogicGroupAllCategoryWithSummaryDstv(LogicGroupType nType) : base(nType) { }
    }

    class BomLogicGroupAllCategoryWithSummaryDstvBeam : BomLogicGroupAllCategoryWithSummary
    {
        public BomLogicGroupAllCategoryWithSummaryDstvBeam(LogicGroupType nType) : base(nType) { }
    }

    class BomLogicGroupAllCategoryWithSummaryDstvPlate : BomLogicGroupAllCategoryWithSummary
    {
        public BomLogicGroupAllCategoryWithSummaryDstvPlate(LogicGroupType nType) : base(nType) { }
    }

    class BomLogicGroupAllCategoryWithSummaryDstvGrating : BomLogicGroupAllCategoryWithSummary
    {
        public BomLogicGroupAllCategoryWithSummaryDstvGrating(LogicGroupType nType) : base(nType) { }
    }

    /// <summary>
    /// The members (beams, plates) of one compound beam.
    /// </summary>
    class BomLogicGroupCompoundBeam : BomLogicGroup
    {
        /// <summary>
        /// Must be set before writeGroupAttributes runs, which reads it without a null check.
        /// </summary>
        public BomCompoundBeamItem CompoundBeam;

        public BomLogicGroupCompoundBeam(LogicGroupType nType) : base(nType) { }

        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeGroupAttributes(ref writer, ref ParentInfo);
            writer.WriteElementString("MNum", CompoundBeam.Num);
            writer.WriteElementString("MQuantity", CompoundBeam.Quantity.ToString());
            writer.WriteElementString("behavior", CompoundBeam.behavior);
        }
    }

    /// <summary>
    /// One drawing of a derived documents list.
    /// </summary>
    class BomLogicGroupDetailDrawing : BomLogicGroup
    {
        public BomDetailDrawing DetailDrawing;

        public BomLogicGroupDetailDrawing(LogicGroupType nType) : base(nType) { }

        /// <summary>
        /// Does not call the base method, so only these drawing elements are written for the group.
        /// </summary>
        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            writer.WriteElementString("DName", DetailDrawing.Name);
            writer.WriteElementString("DType", DetailDrawing.DrawingType);
            writer.WriteElementString("DStatus", DetailDrawing.Status);
            // The number of detail objects on the drawing.
            writer.WriteElementString("DNumberOfDetails", DetailDrawing.DetailObjects.Count.ToString());
        }
    }

    class BomLogicGroupDetailDrawingWithMGroup : BomLogicGroupDetailDrawing
    {
        public BomLogicGroupDetailDrawingWithMGroup(LogicGroupType nType) : base(nType) { }

        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeGroupAttributes(ref writer, ref ParentInfo);
            // MGroup repeats the drawing name.
            writer.WriteElementString("MGroup", DetailDrawing.Name);
        }
    }

    class BomLogicGroupDetailDrawingWithSections : BomLogicGroupDetailDrawing
    {
        public int CurrentDetailObjIndex;

        public BomLogicGroupDetailDrawingWithSections(LogicGroupType nType) : base(nType) { }
    }

    class BomLogicGroupAllDetails : BomLogicGroup
    {
        public BomLogicGroupAllDetails(LogicGroupType nType) : base(nType) { }
    }

    /// <summary>
    /// Detail objects of all drawings; the same object on several drawings is one row listing them.
    /// </summary>
    class BomLogicGroupDetailDrawingsForObject : BomLogicGroup
    {
        public BomLogicGroupDetailDrawingsForObject(LogicGroupType nType) : base(nType) { }

        /// <summary>
        /// Rows are equal when they detail the same object; the cast requires every row of this
        /// group to be a BomLogicItemDetail.
        /// </summary>
        public override string getPositionNumberToTestIfEqual(BomLogicItem item)
        {
            return ((BomLogicItemDetail)item).m_detailedObject;
        }
    }
}
