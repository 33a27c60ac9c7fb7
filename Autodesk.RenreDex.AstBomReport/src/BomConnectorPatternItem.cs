/*
 * Reads a connector pattern from its XML node into a bill-of-materials item and writes it back as
 * flat I-prefixed elements. The XML constructor pulls identity, standard, diameter, material,
 * display restriction, bolt length, counts, weight, ten user attribute slots and up to four
 * external names. It then derives the radius and all weight totals from quantity times unit
 * weight. WriteXml scales Quantity by the main part count when output is not structured and
 * reports quantity, weight and paint totals to the parent summary.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    class BomConnectorPatternItem : BomItem
    {
        public string StandardKey = "";
        public double Diameter;
        public double Radius;
        public double BoltLength;

        public BomConnectorPatternItem()
        {
            m_nType = eSteelObjects.kConnectorPattern;
        }
        /// <summary>
        /// This constructor does not pass the node to a base constructor, so every field the item
        /// needs is read here.
        /// </summary>
        public BomConnectorPatternItem(XmlNode XmlSrc, long mainPartQuantity)
        {
            m_nType = eSteelObjects.kConnectorPattern;
            m_mainPartQuantity = mainPartQuantity;
            XmlAttribute attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "id");
            if (attr != null)
            {
                Id = attr.Value;
                // The id is also kept in UpdReqUsedIds, which WriteXml emits as its own element.
                UpdReqUsedIds = attr.Value;
            }

            attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "name");
            if (attr != null)
                Name = attr.Value;

            attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "class");
            if (attr != null)
                ItemClass = attr.Value;

            attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "num");
            if (attr != null)
                Num = attr.Value;

            attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "dstvName");
            if (attr != null)
                DStV = attr.Value;
            XmlNodeList nlist = XmlSrc.SelectNodes("standard");
            if (nlist.Count > 0)
            {
                attr = BomUtils.FindAttributeByName(nlist.Item(0).Attributes, "key");
                if (attr != null)
                    StandardKey = attr.Value;
            }
            nlist = XmlSrc.SelectNodes("diameter");
            if (nlist.Count > 0)
                Double.TryParse(nlist.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Diameter);
            // Computed even when no diameter element exists, which gives a radius of 0; for
            // example, Diameter 20 gives Radius 10.
            Radius = Diameter / 2;
            nlist = XmlSrc.SelectNodes("material");
            if (nlist.Count > 0)
            {
                attr = BomUtils.FindAttributeByName(nlist.Item(0).Attributes, "key");
                if (attr != null)
                    MaterialKey = attr.Value;

                attr = BomUtils.FindAttributeByName(nlist.Item(0).Attributes, "name");
                if (attr != null)
                    MaterialName = attr.Value;
            }
            // Only the exact value "1" hides the item; a missing attribute or any other value
            // keeps it visible.
            bHideFromOutput = false;
            attr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "displayRestriction");
            if (attr != null)
                // numeric = 1 => hiddenItem
                bHideFromOutput = (attr.Value == "1" ? true : false);

            nlist = XmlSrc.SelectNodes("boltLength");
            if (nlist.Count > 0)
                Double.TryParse(nlist.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out BoltLength);

            nlist = XmlSrc.SelectNodes("numBolts");
            if (nlist.Count > 0)
                long.TryParse(nlist.Item(0).InnerXml, out Quantity);
            nlist = XmlSrc.SelectNodes("explicitQuantity");
            if (nlist.Count > 0)
                long.TryParse(nlist.Item(0).InnerXml, out ExplicitQuantity);
            else
                ExplicitQuantity = Quantity;

            nlist = XmlSrc.SelectNodes("weight");
            if (nlist.Count > 0)
                Double.TryParse(nlist.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out UnitWeight);

            // Ten entries are appended, one each for UserAttribute1 to UserAttribute10, with null
            // where the element is absent, so slot i-1 lines up with attribute i.
            for (int i = 1; i <= 10; i++)
            {
                string[] attributeValue = null;
                string attributeName = "UserAttribute";
                attributeName += i.ToString();
                nlist = XmlSrc.SelectNodes(attributeName);
                if (0 < nlist.Count)
                {
                    attributeValue = new String[nlist.Count];
                    for (int att = 0; att < nlist.Count; att++)
                        attributeValue[att] = nlist.Item(att).InnerText;
                }
                m_userAttr.Add(attributeValue);
            }

            nlist = XmlSrc.SelectNodes("externalName");
            if (0 < nlist.Count)
            {
                // Copies at most four externalName nodes; a node without a "name" attribute leaves
                // an empty string in its slot.
                int max = 4;
                if (nlist.Count < max)
                    max = nlist.Count;
                for (int i = 0; i < max; i++)
                {
                    XmlAttribute att = BomUtils.FindAttributeByName(nlist.Item(i).Attributes, "name");
                    string ext = "";
                    if (att != null)
                        ext = att.Value;
                    External[i] = ext;
                }
            }
            else   // if no external atribute, then use dstv to avoid empty external fileld in template
                if (BomModelExtractRepr.IsDstvTemplate())
                if (!String.IsNullOrEmpty(DStV))
                    External[0] = DStV;
                else
                    External[0] = Name;
            // set group wight as a total wight set in constructor
            TotalWeight = Quantity * UnitWeight;
            GlobalWeight = TotalWeight; // "Total weight = weight of all items in group + item quantity * item weight" - Total weight is equal to Global weight in case of T&P connections group
            // set exact weight as a overall weight set in constructor
            UnitExactWeight = UnitWeight;
            // Exact weights equal the plain ones here; for example, 8 bolts at unit weight 0.25
            // give 2.0 for total, global and both exact totals.
            TotalExactWeight = TotalWeight;
            GlobalExactWeight = GlobalWeight;
        }
        /// <summary>
        /// Copies only the four pattern-specific fields; everything else comes through the base
        /// copy constructor.
        /// </summary>
        public BomConnectorPatternItem(BomConnectorPatternItem src)
            :
            base(src)
        {
            StandardKey = src.StandardKey;
            Diameter = src.Diameter;
			Radius = src.Radius;
			BoltLength = src.BoltLength;
        }

        /// <summary>
        /// Writes a fixed sequence of elements; IWeight and IUnitWeight both carry UnitWeight.
        /// </summary>
        public override void WriteXml(ref XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
			LogicSummaryInfo pinfo = new LogicSummaryInfo();

			writer.WriteElementString("id", Id);
            writer.WriteElementString("IName", Name);
            writer.WriteElementString("IClass", ItemClass);
            writer.WriteElementString("IDStV", DStV);
            writer.WriteElementString("IStandard", StandardKey);
            writer.WriteElementString("IDiameter", XmlConvert.ToString(Diameter));
            writer.WriteElementString("ILength", XmlConvert.ToString(BoltLength));
            writer.WriteElementString("IRadius", XmlConvert.ToString(Radius));
                // numbolts * nitem ... could be several mainparts but then only one quantity evaluated ...
            if (!isStructured)
                Quantity *= GetMainpartQuantity();
                
            // Records whether the stored Quantity now includes the main part multiplier; for
            // example, 4 bolts with main part quantity 3 are written as IQuantity 12 in
            // unstructured output.
            m_bQuantityIsUsedAsSPQuantInModel = !isStructured;
            writer.WriteElementString("IQuantity", Quantity.ToString());
            writer.WriteElementString("IWeight", XmlConvert.ToString(UnitWeight));
            writer.WriteElementString("ITotalWeight", XmlConvert.ToString(TotalWeight));
            writer.WriteElementString("ITotalExactWeight", XmlConvert.ToString(TotalExactWeight));
            writer.WriteElementString("IUnitWeight", XmlConvert.ToString(UnitWeight));
            writer.WriteElementString("IUnitExactWeight", XmlConvert.ToString(UnitExactWeight));
            writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(GlobalWeight));
            writer.WriteElementString("IGlobalExactWeight", XmlConvert.ToString(GlobalExactWeight));
            writer.WriteElementString("IGlobalPaint", XmlConvert.ToString(GlobalPaint));
            writer.WriteElementString("IGlobalQuantity", GlobalQuantity.ToString());
            writer.WriteElementString("IMaterial", MaterialName);
            writer.WriteElementString("UpdReqUsedIds", UpdReqUsedIds);

			// The parent summary receives the quantity as written, together with the weight totals
			// from the constructor and GlobalPaint.
			pinfo.AddChildValue("IQuantity", Quantity);
			pinfo.AddChildValue("ITotalWeight", TotalWeight);
			pinfo.AddChildValue("IGlobalWeight", GlobalWeight);
			pinfo.AddChildValue("IGlobalPaint", GlobalPaint);
			ParentInfo.AddValuesFrom(pinfo);
		}
    }
}
