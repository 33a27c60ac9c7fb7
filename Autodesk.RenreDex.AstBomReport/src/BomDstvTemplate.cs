using System;
using System.Collections.Generic;
using System.Xml;
using static Autodesk.RenreDex.AstBomReport.BomItem;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Settings of a DSTV template (element Dstv of the template text: Separator, ZPart,
    /// SpaceForEmpty, From, To) and its tags: every tag set takes the DSTV tags of its line kind
    /// (TemplateDStVTag); a "Tags" child with Part="kDstvTagA_Beam" and Keys="1,2" narrows a set.
    /// </summary>
    public class BomDstvTemplate
    {
        public string Separator = ";";
        public string ZPart;
        public bool PutSpaceForEmptyValues;
        private string m_from = "";
        private string m_to = "";
        private readonly Dictionary<eDstvTemplatePart, List<int>> m_keys = new Dictionary<eDstvTemplatePart, List<int>>();

        public BomDstvTemplate(XmlNode templateNode)
        {
            ZPart = BomDbAccess.getDstvPartName(eDstvPart.kZ);
            XmlNode dstv = templateNode == null ? null : templateNode.SelectSingleNode("//Dstv");
            if (dstv == null)
                return;
            Separator = attr(dstv, "Separator", Separator);
            ZPart = attr(dstv, "ZPart", ZPart);
            PutSpaceForEmptyValues = attr(dstv, "SpaceForEmpty", "0") == "1";
            m_from = attr(dstv, "From", "");
            m_to = attr(dstv, "To", "");
            foreach (XmlNode tags in dstv.SelectNodes("Tags"))
            {
                eDstvTemplatePart part;
                if (!Enum.TryParse(attr(tags, "Part", ""), out part))
                    continue;
                List<int> keys = new List<int>();
                foreach (string key in attr(tags, "Keys", "").Split(','))
                {
                    int k;
                    if (int.TryParse(key.Trim(), out k))
                        keys.Add(k);
                }
                m_keys[part] = keys;
            }
        }

        /// <summary>
        /// A part number is in range when it lies between From and To (natural order); an empty
        /// bound is open.
        /// </summary>
        public bool IsInRange(string num)
        {
            if (m_from.Length > 0 && BomUtils.isLower(num, m_from, true) > 0)
                return false;
            if (m_to.Length > 0 && BomUtils.isLower(m_to, num, true) > 0)
                return false;
            return true;
        }

        public DstvTag[] getDstvTagAt(eDstvTemplatePart part)
        {
            DstvTag[] tags = BomDbAccess.getDstvTagsAt(getDstvPart(part));
            List<int> keys;
            if (!m_keys.TryGetValue(part, out keys))
                return tags;
            List<DstvTag> selected = new List<DstvTag>();
            foreach (int key in keys)
            {
                DstvTag tag = Array.Find(tags, t => t.Key == key);
                if (tag != null)
                    selected.Add(tag);
            }
            return selected.ToArray();
        }

        private static eDstvPart getDstvPart(eDstvTemplatePart part)
        {
            string name = part.ToString();
            if (part == eDstvTemplatePart.kDstvTag_Header) return eDstvPart.kHeader;
            switch (name[8])
            {
                case 'Z': return eDstvPart.kZ;
                case 'H': return eDstvPart.kH;
                case 'W': return eDstvPart.kW;
                case 'N': return eDstvPart.kN;
                case 'A': return eDstvPart.kA;
                default: return eDstvPart.kS;
            }
        }
    }
}
