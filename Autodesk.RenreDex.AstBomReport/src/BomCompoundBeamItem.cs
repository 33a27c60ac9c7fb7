/*
 * Extends a beam item with the "behavior" attribute of its first "part" child and writes that
 * value after the beam's own XML. It also decides whether the compound beam shows in lists, based
 * on which other item types the model extract contains.
 */
using System.Xml;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomCompoundBeamItem : BomBeamItem
    {
        public string behavior;
        public BomCompoundBeamItem()
        {
            m_nType = eSteelObjects.kCompoundBeam;
        }
        public BomCompoundBeamItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            :
            base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kCompoundBeam;
            // Only the first "part" child is read; with no such child, or no attribute on it,
            // behavior stays null.
            XmlNodeList nlist = XmlSrc.SelectNodes("part");
            if (nlist.Count > 0)
            {
                XmlAttribute attr = BomUtils.FindAttributeByName(nlist.Item(0).Attributes, "behavior");
                if (attr != null)
                    behavior = attr.Value;
            }
        }
        public BomCompoundBeamItem(BomCompoundBeamItem src)
            :
            base(src)
        {
            behavior = src.behavior;
        }
        /// <summary>
        /// Example: the extract holds no kCompoundBeam items but does hold beams or plates, and
        /// this item has behavior "Separated"; then it returns false even if bHideFromOutput is
        /// false. In every other case visibility is just the negation of bHideFromOutput.
        /// </summary>
        public override bool usedForList()
        {
            bool bRet = !bHideFromOutput;
            // hide compoundBeam if it has separated Beams or Plates which represents it
            if (!BomModelExtractRepr.IsItemPresent(eSteelObjects.kCompoundBeam))
            {
                if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeam) ||
                    BomModelExtractRepr.IsItemPresent(eSteelObjects.kPlate))
                {
                    if (behavior == "Separated")
                        bRet = false;
                }
            }

            return bRet;
        }

        public override void WriteXml(ref XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            LogicSummaryInfo linfo = new LogicSummaryInfo();
            base.WriteXml(ref writer, isStructured, ref linfo);
            writer.WriteElementString("behavior", behavior);
            ParentInfo.AddValuesFrom(linfo);
        }
    }
}
