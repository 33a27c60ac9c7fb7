/*
 * Turns elements of an XML model export into bill-of-materials items for steel reports: anchor
 * sets, beams (plain, bent and concrete) and the ids of elements joined by bolts. Each item reads
 * its fields from child nodes in its constructor and writes them back out as "I"-prefixed elements
 * in WriteXml. Beam and anchor items look up weights, components and profile classes in the shared
 * BomModelExtractRepr.m_Table, so that table has to be loaded before items are built. Anchor sets
 * can be split into one item per component for exploded listings. A static tracker keeps DSTV
 * numbering counters and lists of bolt, bolt-site and connector records that persist across items
 * until resetAll is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Ast = Autodesk.RenreDex;
using AstDb = Autodesk.RenreDex.DotNetRoots.DatabaseAccess;


namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// An anchor set on a bill of materials. It extends the bolt item with an unfolded length and
    /// takes its weights and component list from the anchor table entry keyed by BoltTableKey.
    /// </summary>
    public class BomAnchorItem : BomBoltItem
    {
        public double UnfoldedLength;      // unfolded length of the element

        /// <summary>
        /// The parameterless form defaults to the on-site type, whereas the XML form defaults to
        /// the shop type.
        /// </summary>
        public BomAnchorItem()
        {
            this.m_nType = eSteelObjects.kAnchorPatternOnSite;
        }

        /// <summary>
        /// The base constructor reads the shared bolt data first, so BoltTableKey and Quantity are
        /// already set when the weight lookup below runs.
        /// </summary>
        public BomAnchorItem(System.Xml.XmlNode XmlSrc, long mainPartQuantity)
            : base(XmlSrc,mainPartQuantity)
        {
            this.m_nType = eSteelObjects.kAnchorPattern;
            this.ShopBolt = true;
            
            // The element name alone decides shop versus site. "anchorPatternOnSite" gives a site
            // item with ShopBolt false; any other name keeps the shop defaults set just above.
            if (XmlSrc.Name == "anchorPatternOnSite")
            {
                this.m_nType = eSteelObjects.kAnchorPatternOnSite;
                this.ShopBolt = false;
            }

            System.Xml.XmlNodeList nodes = XmlSrc.SelectNodes("unfoldedLength");
            // Parsed with the invariant culture, so "1,250.5" reads as 1250.5. Unparsable text
            // makes TryParse set UnfoldedLength to 0, and a missing node leaves it at its default
            // 0.
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.UnfoldedLength);
            
            // calculate weight - no exact weight supplied by AS
            this.UnitWeight = BomModelExtractRepr.m_Table.getAnchorSetWeight(this.BoltTableKey);
            // Table weight per set times quantity, e.g. 4 sets at 2.5 give 10. The global and
            // exact weights are copied from these nominal values because no separate exact value
            // is read here.
            this.TotalWeight = this.Quantity * this.UnitWeight;
            this.GlobalWeight = this.TotalWeight;
            this.UnitExactWeight = this.UnitWeight;
            this.TotalExactWeight = this.TotalWeight;
            this.GlobalExactWeight = this.GlobalWeight;
        }

        /// <summary>
        /// The base copies the bolt fields; this constructor adds only UnfoldedLength.
        /// </summary>
        public BomAnchorItem(BomAnchorItem src)
            : base((BomBoltItem)src)
        {
            this.UnfoldedLength = src.UnfoldedLength;
        }

        /// <summary>
        /// Explodability belongs to the anchor table entry, not to this item, so all items sharing
        /// a BoltTableKey give the same answer.
        /// </summary>
        public override bool isExplodable()
        {
            BoltTableInfo table_info = BomModelExtractRepr.m_Table.getAnchorTableInfo(this.BoltTableKey);
            return (table_info.explodable);
        }
        /// <summary>
        /// Gets all the bolts and/or nuts and/or washers from an anchor set.
        /// The bolts will be exploded and will counted separately
        /// </summary>
        /// <returns>an array of bolts</returns>
        public BomAnchorItem[] getAllFromAnchorSet()
        {
            // One output item is produced per component in the table entry, in table order. An
            // entry with no components yields an empty array.
            BoltTableInfo table_info = BomModelExtractRepr.m_Table.getAnchorTableInfo(this.BoltTableKey);
            int nCount = table_info.m_components.Count;

            BomAnchorItem[] bolt = new BomAnchorItem[nCount];

            for (int i = 0; i < nCount; ++i)
            {
                BoltSetComponent bltC = (BoltSetComponent)table_info.m_components[i];

                // MemberwiseClone is a shallow copy, so each clone starts with this set's
                // quantity, keys and references, and the fields below are then overwritten per
                // component.
                bolt[i] = (BomAnchorItem)this.MemberwiseClone();

                bolt[i].Name = bltC.m_denotation;
                bolt[i].Denotation = bltC.m_denotation;
                bolt[i].UnitWeight = bltC.m_weight;
                bolt[i].TotalWeight = bolt[i].Quantity * bolt[i].UnitWeight;
                bolt[i].GlobalWeight = bolt[i].TotalWeight;
                // A fresh array is needed because the clone still points at this set's External
                // array. Writing into the shared one would change the parent and every other
                // component.
                bolt[i].External = new string[4];
                bolt[i].External[0] = this.External[0];
                bolt[i].External[1] = this.External[1];
                bolt[i].External[2] = this.External[2];
                bolt[i].External[3] = this.External[3];

                // Only "Anchor" components keep the set's length and standard. Nuts and washers
                // get BoltLength -1 and no standard. A class matching none of the three keeps
                // everything cloned from the set, including m_nType.
                if (bltC.m_class == "Anchor")
                {
                    bolt[i].m_nType = eSteelObjects.kAnchor;
                    bolt[i].BoltLength = this.BoltLength;
                    bolt[i].StandardKey = this.StandardKey;
                    bolt[i].Standard = this.Standard;
                    
                }
                else if (bltC.m_class == "Nut")
                {
                    bolt[i].m_nType = eSteelObjects.kNut;
                    bolt[i].BoltLength = -1;
                    bolt[i].StandardKey = null;
                    bolt[i].Standard = null;
                }
                else if (bltC.m_class == "Washer")
                {
                    bolt[i].m_nType = eSteelObjects.kWasher;
                    bolt[i].BoltLength = -1;
                    bolt[i].StandardKey = null;
                    bolt[i].Standard = null;
                }
                // A non-empty material or standard key on the component overrides whatever the
                // class branch set, so a nut can still carry its own standard.
                if (String.IsNullOrEmpty(bltC.m_materialKey) == false)
                {
                    bolt[i].MaterialKey = bltC.m_materialKey; // m_materialId
                    bolt[i].MaterialName = bltC.m_materialName;
                }
                if (String.IsNullOrEmpty(bltC.m_standardKey) == false)
                {
                    bolt[i].StandardKey = bltC.m_standardKey;
                    bolt[i].Standard = bltC.m_standardName;
                }
                // by default set the 0th external to be the same externals as "static" bolts
                if (!BomModelExtractRepr.IsDstvTemplate())
                {
                    bolt[i].External[0] = bltC.m_denotation;
                }
                // if it is DSTV template and bolt can be exploded and we need exploded
                if (BomModelExtractRepr.IsDstvTemplate() && bolt[i].isExplodable() &&
                     BomModelExtractRepr.ExplodedBoltsPresent())
                {
					// DSTV does not count exploded bolts any more
                    bolt[i].External[0] = bltC.m_denotation;
                    bolt[i].External[1] = "";                       // but don't write the external 1 count
                    bolt[i].External[2] = "";
                    bolt[i].External[3] = "";
                }
            }
         
            return bolt;

        }


        /// <summary>
        /// Writes everything the bolt base writes, then appends the unfolded length. XmlConvert
        /// formats the value independently of the current culture.
        /// </summary>
        public override void WriteXml(ref System.Xml.XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            base.WriteXml(ref writer, isStructured, ref ParentInfo);
            writer.WriteElementString("IUnfoldedLength", System.Xml.XmlConvert.ToString(this.UnfoldedLength));
        }

        /// <summary>
        /// Equal when the base comparison holds and the unfolded lengths differ by less than 0.01,
        /// e.g. 120.004 and 120.0 match but 120.02 and 120.0 do not.
        /// </summary>
        public bool isEqualTo(BomAnchorItem anchor)
        {
            bool res;
            res = base.isEqualTo(anchor);
            res = res && Math.Abs(anchor.UnfoldedLength - this.UnfoldedLength) < 0.01;
            return res;
        }


   }

    /// <summary>
    /// One element joined by a bolt, identified by a pair of ids parsed from text. The referenced
    /// item is looked up later and, once found, decides equality.
    /// </summary>
    public class BomBoltConnectedElement
    {
        public string SpId { get; private set; }
        public string MpId { get; private set; }

        public BomItem ConnectedElement { get; private set; }
        public int Quantity { get; private set; }

        
        /// <summary>
        /// Stays false until findConnectedElement runs and the lookup returns an item.
        /// </summary>
        public bool ConnectedElementWasFound { get { return ConnectedElement != null; } }
        /// <summary>
        /// Validity depends only on a non-empty first id; the second id may be empty.
        /// </summary>
        public bool IsValid { get { return !String.IsNullOrEmpty(SpId); } }
        
        public BomBoltConnectedElement()
        { 
            this.MpId = string.Empty;
            this.SpId = string.Empty;
            this.Quantity = 1;
        }

        /// <summary>
        /// Parses "spId,mpId". Empty fields are dropped before indexing, so ",7" yields SpId "7"
        /// with an empty MpId, and "12" yields SpId "12" with an empty MpId. Quantity starts at 1
        /// and is raised only by incrementQuantity.
        /// </summary>
        public BomBoltConnectedElement(string strInfo)
        {
            string[] splitInfo = strInfo.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            
            SpId = string.Empty;
            MpId = string.Empty;
            this.Quantity = 1;
            
            if (splitInfo.Length > 0)
            {
                SpId = splitInfo[0];                
                if (splitInfo.Length > 1)
                    MpId = splitInfo[1];
            }


        }

        /// <summary>
        /// Quantity is ignored, so repeats with different counts still match. This lets the
        /// collection constructor find repeats with IndexOf.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj.GetType() != this.GetType())
                return false;

            BomBoltConnectedElement bomConElem2 = (BomBoltConnectedElement)obj;

            // Two invalid elements also reach the id comparison below, because ConnectedElement is
            // only ever set for valid ones. Both then have an empty SpId and match when their
            // MpIds match.
            if (this.IsValid == bomConElem2.IsValid)
            {
                // both structure elements (or parents) were valid
                if (ConnectedElementWasFound && bomConElem2.ConnectedElementWasFound)
                {
                    return (this.ConnectedElement.MainPartNum == bomConElem2.ConnectedElement.MainPartNum) && (this.ConnectedElement.Num == bomConElem2.ConnectedElement.Num);
                }
                // at least one structure element (or parent) was not found, but both have the valid attribute content -> compare these data
                else
                {
                    return (this.MpId == bomConElem2.MpId && this.SpId == bomConElem2.SpId);
                }
            }
            // at least one structure element invalid
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Built only from the two ids, so elements with the same id pair hash alike whatever their
        /// Quantity.
        /// </summary>
        public override int GetHashCode()
        {
            return SpId.GetHashCode() * MpId.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("({0}, {1}, {2})", SpId, MpId, Quantity);
        }

        /// <summary>
        /// Shallow copy: the clone shares the ConnectedElement reference and keeps the same
        /// Quantity.
        /// </summary>
        public BomBoltConnectedElement Copy()
        {
            BomBoltConnectedElement newCon = (BomBoltConnectedElement)this.MemberwiseClone();
            return newCon;
        }

        /// <summary>
        /// Invalid elements are skipped, so no lookup is made with an empty id. A failed lookup
        /// leaves ConnectedElement null.
        /// </summary>
        internal void findConnectedElement()
        {
            if (!IsValid)
                return;

            ConnectedElement = BomModelExtractRepr.findItemByIds(SpId, MpId);
        }

        /// <summary>
        /// Called by the collection constructor when the same id pair appears again.
        /// </summary>
        internal void incrementQuantity()
        {
            this.Quantity++;
        }
    }

    /// <summary>
    /// Parses a ';'-separated list of connected-element entries into distinct elements with repeat
    /// counts, and keeps the raw text for equality.
    /// </summary>
    public class BomBoltConnectedElements
    {
        System.Collections.Generic.List<BomBoltConnectedElement> connectedElements;

        public System.Collections.Generic.List<BomBoltConnectedElement> Elements { get { return connectedElements; } }
        public string ConnectedElementsIds { get; private set; }

        public BomBoltConnectedElements(string connectedElementsIds)
        {
            ConnectedElementsIds = connectedElementsIds;
            connectedElements = new System.Collections.Generic.List<BomBoltConnectedElement>();
            
            // Example: "12,7;12,7;13" gives two elements, (12, 7, 2) and (13, , 1). Empty segments
            // and entries without a first id are dropped.
            string[] splitConEl = connectedElementsIds.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string info in splitConEl)
            {
                BomBoltConnectedElement conEl = new BomBoltConnectedElement(info);
                if (conEl.IsValid)
                {
                    // IndexOf relies on BomBoltConnectedElement.Equals. No lookup has run yet, so
                    // matching here is by the id pair.
                    int idx = connectedElements.IndexOf(conEl);
                    if(idx != -1)
                    {
                        connectedElements[idx].incrementQuantity();
                    }
                    else
                    {
                        connectedElements.Add(conEl);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the MpId of the first distinct element, which may itself be empty, or an empty
        /// string when there are no elements.
        /// </summary>
        public string getFirstMainpartId()
        {
            if(connectedElements.Count > 0)
            {
                return connectedElements[0].MpId;
            }
            return string.Empty;
        }

        /// <summary>
        /// One entry per distinct element in parse order, so repeated ids collapse and empty MpIds
        /// are included.
        /// </summary>
        public System.Collections.Generic.List<string> getAllMainpartIds()
        {
            System.Collections.Generic.List<string> mainParts = new System.Collections.Generic.List<string>();
            foreach (BomBoltConnectedElement elem in connectedElements)
            {
                mainParts.Add(elem.MpId);
            }

            return mainParts;
        }

        /// <summary>
        /// Must run before element equality can use item numbers. It does not merge elements that
        /// turn out to point at the same item.
        /// </summary>
        internal void findConnectedElements()
        {
            foreach (BomBoltConnectedElement elem in connectedElements)
            {
                elem.findConnectedElement();
            }
        }

        /// <summary>
        /// Compares only the raw id text, so the same elements listed in a different order are
        /// unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj.GetType() != this.GetType())
                return false;

            BomBoltConnectedElements bomConElem2 = (BomBoltConnectedElements)obj;
            return (this.ConnectedElementsIds == bomConElem2.ConnectedElementsIds);

        }

        /// <summary>
        /// Product of the element hashes starting from 1, so reordering the elements does not
        /// change it.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            foreach (BomBoltConnectedElement elem in Elements)
            {
                hash = hash * elem.GetHashCode();
            }
            return hash;
        }
    }

    /// <summary>
    /// A linear profile on the bill of materials. It reads lengths, end angles, saw-cut lengths and
    /// weight per metre, derives the web and flange cut lengths, and picks cut bitmaps from the
    /// angles and the profile class.
    /// </summary>
    public class BomBeamItem : BomItem
    {
        string SectionKey, SectionName;     // shape code
        public double SysLength;
        public double SawLength;
        public double AngleX1;
        public double AngleY1;
        public double AngleX2;
        public double AngleY2;
        public double Radius;
        public double MetreWeight;
        /// <summary>
        /// Divides by SawLength scaled by 0.001, e.g. UnitPaint 2.5 and SawLength 5000 give 0.5.
        /// Lengths at or below 0.00001 return 0.
        /// </summary>
        public double MetrePaint
        {
            get
            {
                // to avoid division by 0
                if (SawLength > 0.00001)
                {
                    return UnitPaint / (SawLength * 0.001);
                }
                return 0;
            }
        }

        public double Df;
        public double Dw;
        public double Ef;
        public double Ew;
        public double Bf;
        public double Bw;
        public double Cf;
        public double Cw;
        public string webSawCutBitmapFilename;
        public string flageSawCutBitmapFilename;


        public eBeamSawCut SawCutInfo;

        public bool HasValidSawCut
        {
            get
            {
                return SawCutInfo == eBeamSawCut.kValid;
            }
        }

        /// <summary>
        /// The text comes from the GUI resource table and is only given for a valid saw cut;
        /// otherwise it is empty.
        /// </summary>
        public string BevelledNote
        {
            get
            {
                if (HasValidSawCut)
                    return AstDb.AstCrtlDb.Instance.readGUI_PRP(27187);
                return "";
            }
        }

        /// <summary>
        /// Any source text other than "0" sets this, including empty text.
        /// </summary>
        public bool Unwindable;
        public bool isUnwindable
        {
            get
            {
                return Unwindable;
            }
        }

        /// <summary>
        /// The parameterless form leaves all dimensions at 0 and the saw cut marked invalid.
        /// </summary>
        public BomBeamItem()
        {
            m_nType = eSteelObjects.kBeam;
            this.SawCutInfo = eBeamSawCut.kInvalid;            
        }

        /// <summary>
        /// Each value is read from a child of "part" under the source node. A missing node leaves
        /// the field at its default, and unparsable text sets it to 0.
        /// </summary>
        public BomBeamItem(System.Xml.XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity,_MainPart)
        {
            m_nType = eSteelObjects.kBeam;
            this.SawCutInfo = eBeamSawCut.kInvalid;

            SectionKey = "";
            SectionName = "";

            // The section is read first because getProfileTypeClass, used below for the bitmaps,
            // looks the profile up by SectionKey.
            System.Xml.XmlNodeList nodes = XmlSrc.SelectNodes("part/section");
            if (nodes.Count > 0)
            {
                System.Xml.XmlAttribute keyAttr = BomUtils.FindAttributeByName(nodes.Item(0).Attributes, "key");
                if (keyAttr != null)
                    SectionKey = keyAttr.Value;
                System.Xml.XmlAttribute nameAttr = BomUtils.FindAttributeByName(nodes.Item(0).Attributes, "name");
                if (nameAttr != null)
                    SectionName = nameAttr.Value;
            }
            nodes = XmlSrc.SelectNodes("part/sysLength");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out SysLength);

            nodes = XmlSrc.SelectNodes("part/sawLength");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out SawLength);

            nodes = XmlSrc.SelectNodes("part/angleX1");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out AngleX1);

            nodes = XmlSrc.SelectNodes("part/angleY1");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out AngleY1);

            nodes = XmlSrc.SelectNodes("part/angleX2");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out AngleX2);

            nodes = XmlSrc.SelectNodes("part/angleY2");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out AngleY2);
            
            nodes = XmlSrc.SelectNodes("part/SawCutInfo");
            int infoAux = 0;
            // SawCutInfo stays kInvalid when the node is missing or its text is not an integer.
            if(nodes.Count > 0 && int.TryParse(nodes.Item(0).InnerText, out infoAux))
                SawCutInfo = (eBeamSawCut)infoAux;
            
            // try to read sawcut
            if (SawCutInfo == eBeamSawCut.kValid)
            {
                // The four cut lengths are only read for a valid saw cut. Otherwise Ef, Ew, Df and
                // Dw stay 0, and every derived cut length equals SawLength.
                nodes = XmlSrc.SelectNodes("part/SawLengthFlangeAtStart");
                if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Ef);

                nodes = XmlSrc.SelectNodes("part/SawLengthWebAtStart");
                if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Ew);

                nodes = XmlSrc.SelectNodes("part/SawLengthFlangeAtEnd");
                if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Df);

                nodes = XmlSrc.SelectNodes("part/SawLengthWebAtEnd");
                if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Dw);
            }
            
            // calculate actual cut lenghts
            this.CalculateSawCutDimensions();

            // Must follow the angle and section reads, since both bitmap names depend on them. The
            // flange bitmap uses the X angles and the web bitmap the Y angles.
            string profileTypeClass = getProfileTypeClass();
            // deduce saw cut bitmaps
            this.flageSawCutBitmapFilename = BomDbAccess.getBeamSawBitmapFileName(false, AngleX1, AngleX2, profileTypeClass);
            this.webSawCutBitmapFilename = BomDbAccess.getBeamSawBitmapFileName(true, AngleY1, AngleY2, profileTypeClass);
            
                        
            nodes = XmlSrc.SelectNodes("part/weightPerMeter");
            if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out MetreWeight);

            nodes = XmlSrc.SelectNodes("part/isUnwidable");
            if (nodes.Count > 0) this.Unwindable = nodes.Item(0).InnerText == "0" ? false : true;

        }

        /// <summary>
        /// Copies every field, including the derived cut lengths and bitmap names, so nothing is
        /// recomputed.
        /// </summary>
        public BomBeamItem(BomBeamItem src)
            : base((BomItem)src)
        {
            SectionKey = src.SectionKey;
            SectionName = src.SectionName;
            SysLength = src.SysLength;
            SawLength = src.SawLength;
            AngleX1 = src.AngleX1;
            AngleY1 = src.AngleY1;
            AngleX2 = src.AngleX2;
            AngleY2 = src.AngleY2;
            Radius = src.Radius;
            MetreWeight = src.MetreWeight;
            SawCutInfo = src.SawCutInfo;
            Unwindable = src.Unwindable;
            Df = src.Df;
            Ef = src.Ef;
            Dw = src.Dw;
            Ew = src.Ew;
            Bf = src.Bf;
            Bw = src.Bw;
            Cf = src.Cf;
            Cw = src.Cw;

            webSawCutBitmapFilename = src.webSawCutBitmapFilename;
            flageSawCutBitmapFilename = src.flageSawCutBitmapFilename;
        }

        /// <summary>
        /// The base writes into a local summary that is handed to ParentInfo.AddValuesFrom only
        /// after all beam elements are written.
        /// </summary>
        public override void WriteXml(ref System.Xml.XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            LogicSummaryInfo BeamInfo = new LogicSummaryInfo();

            base.WriteXml(ref writer, isStructured, ref BeamInfo);
            writer.WriteElementString("IWebSawCutBitmapFilename", this.webSawCutBitmapFilename);
            writer.WriteElementString("IFlangeSawCutBitmapFilename", this.flageSawCutBitmapFilename);
            writer.WriteElementString("ISysLength", System.Xml.XmlConvert.ToString(this.SysLength));
            writer.WriteElementString("ISawLength", System.Xml.XmlConvert.ToString(this.SawLength));
            writer.WriteElementString("IAngleX1", System.Xml.XmlConvert.ToString(this.AngleX1));
            writer.WriteElementString("IAngleY1", System.Xml.XmlConvert.ToString(this.AngleY1));
            writer.WriteElementString("IAngleX2", System.Xml.XmlConvert.ToString(this.AngleX2));
            writer.WriteElementString("IAngleY2", System.Xml.XmlConvert.ToString(this.AngleY2));
            writer.WriteElementString("IRadius", System.Xml.XmlConvert.ToString(this.Radius));

            writer.WriteElementString("IWeightMetre", System.Xml.XmlConvert.ToString(this.MetreWeight));
            writer.WriteElementString("IPaintMetre", System.Xml.XmlConvert.ToString(this.MetrePaint));
            // An empty element is written when there is no valid saw cut.
            writer.WriteElementString("IBevelledNote", this.BevelledNote);

            writer.WriteElementString("IEf", System.Xml.XmlConvert.ToString(this.Ef));
            writer.WriteElementString("IDf", System.Xml.XmlConvert.ToString(this.Df));
            writer.WriteElementString("IEw", System.Xml.XmlConvert.ToString(this.Ew));
            writer.WriteElementString("IDw", System.Xml.XmlConvert.ToString(this.Dw));
            writer.WriteElementString("IBf", System.Xml.XmlConvert.ToString(this.Bf));
            writer.WriteElementString("ICf", System.Xml.XmlConvert.ToString(this.Cf));
            writer.WriteElementString("IBw", System.Xml.XmlConvert.ToString(this.Bw));
            writer.WriteElementString("ICw", System.Xml.XmlConvert.ToString(this.Cw));

            ParentInfo.AddValuesFrom(BeamInfo);
        }

        public bool hasHoles()
        {
            return this.NumHoles > 0;
        }

        /// <summary>
        /// Starts both web lengths Bw and Cw from SawLength and subtracts each end's cut from one
        /// of them, chosen by the sign of that end's angle; the flange lengths Bf and Cf follow the
        /// same rule with the X angles. Example: SawLength 1000, AngleY1 30 with Ew 50, and AngleY2
        /// 0 with Dw 40 give Bw = 1000 - 50 - 40 = 910 and Cw = 1000.
        /// </summary>
        private void CalculateSawCutDimensions()
        {
            // default value
            this.Bw = this.SawLength;
            this.Cw = this.SawLength;

            // check if the angle is positive
            if (this.AngleY1 > 0.0001)
                this.Bw = this.Bw - Ew;
            else
                this.Cw = this.Cw - Ew;

            if (this.AngleY2 > 0.0001)
                this.Cw = this.Cw - Dw;
            else
                this.Bw = this.Bw - Dw;

            // flange
            // default value
            this.Bf = this.SawLength;
            this.Cf = this.SawLength;

            // check if the angle is positive
            // positive angle shortens Bf (under x catetus)
            if (this.AngleX1 > 0.0001)
                this.Bf = this.Bf - Ef;
            else
                this.Cf = this.Cf - Ef;

            // positive angle shortens Cf (under y catetus)
            if (this.AngleX2 > 0.0001)
                this.Cf = this.Cf - Df;
            else
                this.Bf = this.Bf - Df;
        }


        /// <summary>
        /// Overrides the base to report the system length read from "part/sysLength".
        /// </summary>
        public override double getSysLength()
        {
            return this.SysLength;
        }

        /// <summary>
        /// Returns the profile type class - used to distinguish between IPE and HE (which have same section, but slightly different web and flange sizes)
        /// </summary>
        public string getProfileTypeClass()
        {
            // Empty when SectionKey has no beam table entry, which also happens when no section
            // node was read.
            string profileTypeClass = string.Empty;
            BeamTableInfo beamInfo = BomModelExtractRepr.m_Table.getBeamTableInfo(SectionKey);
            if (beamInfo != null)
            {
                profileTypeClass = beamInfo.profileTypeClass;
            }
            return profileTypeClass;
        }

    }


    /// <summary>
    /// A beam with a bend radius read from "part/bentRadius"; otherwise it is built like the beam
    /// and typed kBentBeam.
    /// </summary>
    internal class BomBentBeamItem : BomBeamItem
        {
           public double BentRadius;
            public BomBentBeamItem()
            {
                m_nType = eSteelObjects.kBentBeam;
            }

            public BomBentBeamItem(System.Xml.XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
                : base(XmlSrc,mainPartQuantity,_MainPart)
            {
                m_nType = eSteelObjects.kBentBeam;
 
                System.Xml.XmlNodeList nodes = XmlSrc.SelectNodes("part/bentRadius");
                if (nodes.Count > 0) System.Double.TryParse(nodes.Item(0).InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out BentRadius);

            
            }

            public BomBentBeamItem(BomBentBeamItem src)
                : base((BomBeamItem)src)
            {
                BentRadius = src.BentRadius;
            }

            /// <summary>
            /// Follows the same local-summary pattern as the beam. All beam elements are written
            /// first, then the bend radius under "IRadius".
            /// </summary>
            public override void WriteXml(ref System.Xml.XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
            {
                LogicSummaryInfo BentBeamInfo = new LogicSummaryInfo();
                
                base.WriteXml(ref writer, isStructured, ref BentBeamInfo);
                writer.WriteElementString("IRadius", System.Xml.XmlConvert.ToString(this.BentRadius));
 
                ParentInfo.AddValuesFrom(BentBeamInfo);
            }


        }

    /// <summary>
    /// Differs from the bent beam only by its type tag, which is set after the base constructors
    /// have set their own.
    /// </summary>
    internal class BomConcreteBeamBentItem : BomBentBeamItem
    {
        public BomConcreteBeamBentItem()
        {
            m_nType = eSteelObjects.kConcreteBeamBent;
        }
        public BomConcreteBeamBentItem(System.Xml.XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kConcreteBeamBent;
        }
        public BomConcreteBeamBentItem(BomConcreteBeamBentItem src)
            : base((BomBentBeamItem)src)
        {
        }
    }

    /// <summary>
    /// Differs from the beam only by its type tag kConcreteBeam.
    /// </summary>
    internal class BomConcreteBeamItem : BomBeamItem
    {
        public BomConcreteBeamItem()
        {
            m_nType = eSteelObjects.kConcreteBeam;
        }
        public BomConcreteBeamItem(System.Xml.XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kConcreteBeam;
        }
        public BomConcreteBeamItem(BomConcreteBeamItem src)
            : base((BomBeamItem)src)
        {
        }
    }



    #region DSTV
    // structure used for the DSTV global bolt/dstConnector tracker. A real esotheric structure but probably quicker
    public class BomDstvGlobalItemTracker
    {
        /// <summary>
        /// Key of a DSTV bolt record. Every field except nNumber takes part in matching, and the
        /// comparison is exact, including for the doubles.
        /// </summary>
        public struct BoltData
        {
            public long nNumber;
            public string sStandard;
            public string sSetName;
            public double dBoltLength;
            public double dDiameter;
            public string sExternal1;
            public string sExternal3;
        }

        /// <summary>
        /// Key of a DSTV connector record, matched on standard, diameter and length; nNumber is the
        /// number returned on a match.
        /// </summary>
        public struct ConnectorData
        {
            public long nNumber;
            public string sStandard;
            public double dDiameter;
            public double dLength;
        }

        /// <summary>
        /// All state and members are static, so the type is used only through its static members.
        /// </summary>
        private BomDstvGlobalItemTracker()
        {
        }

        /// <summary>
        /// Compares all fields except nNumber, so a length of 20.0 against 20.0000001 counts as
        /// different.
        /// </summary>
        private static bool IsEqual_BoltData(BomDstvGlobalItemTracker.BoltData bd1, BomDstvGlobalItemTracker.BoltData bd2)
        {
            bool is_equal = false;
            if (bd1.sStandard == bd2.sStandard && bd1.sSetName == bd2.sSetName && 
                bd1.dBoltLength == bd2.dBoltLength && bd1.dDiameter == bd2.dDiameter &&
                bd1.sExternal1 == bd2.sExternal1 && bd1.sExternal3 == bd2.sExternal3)
            {
                is_equal = true;
            }
            return is_equal;
        }

        private static bool IsEqual_ConnectorData(BomDstvGlobalItemTracker.ConnectorData cd1, BomDstvGlobalItemTracker.ConnectorData cd2)
        {
            bool is_equal = false;
            if (cd1.sStandard == cd2.sStandard && cd1.dDiameter == cd2.dDiameter && cd1.dLength == cd2.dLength)
            {
                is_equal = true;
            }
            return is_equal;
        }

        /// <summary>
        /// Resets the global item order - for DSTV reports
        /// </summary>
        public static void resetOrder() { m_nOrder = 1; }
        /// <summary>
        /// Gets the next globale item order -for DSTV reports
        /// </summary>
        /// <returns></returns>
        public static int getNextOrder() { return m_nOrder++; }
        // methods for the dstv bolt/connector tracker
        /// <summary>
        /// Checks if a connector is already used (should be its type already recorded and will not be appended in the summary
        /// </summary>
        /// <param name="cd">structure with connector attributes</param>
        /// <returns>true/false whether the DSTV bolt/connector is was/was not used</returns>
        public static long IsConnectorUsed(BomDstvGlobalItemTracker.ConnectorData cd)
        {
            // Returns the nNumber of the first matching record in insertion order, or -1 when none
            // matches. The result is a number, not a bool.
            long nRes = -1;     // not found ones
            foreach (BomDstvGlobalItemTracker.ConnectorData _cd in m_ConnectorTraker)
            {
                if (IsEqual_ConnectorData(_cd, cd))
                {
                    nRes = _cd.nNumber;
                    break;
                }
            }
            return nRes;
        }

        /// <summary>
        /// Add a new connector to the DSTV connector list - in order to not dublicated this also in summary
        /// </summary>
        /// <param name="cd">the structure with connector atributes</param>
        public static void AddUsedConnector(BomDstvGlobalItemTracker.ConnectorData cd)
        {
            // Appends unconditionally, so records stay distinct only if callers check
            // IsConnectorUsed first.
            m_ConnectorTraker.Add(cd);
        }

        /// <summary>
        /// Check if a bolt is already used (should be its type already recorded and will not be appended in the summary
        /// </summary>
        /// <param name="cd">structure with bolt attributes</param>
        /// <returns>true/false whether the DSTV bolt/connector is was/was not used</returns>
        public static long IsBoltUsed(BomDstvGlobalItemTracker.BoltData bd)
        {
            // Same lookup as for connectors, but over the bolt list. Bolt and bolt-site records
            // are kept in separate lists, so the same key can appear in both.
            long nRes = -1;     // not found ones
            foreach (BomDstvGlobalItemTracker.BoltData _bd in m_BoltTraker)
            {
                if (IsEqual_BoltData(_bd, bd))
                {
                    nRes = _bd.nNumber;
                    break;
                }
            }
            return nRes;
        }

        /// <summary>
        /// Add a new bolt to the DSTV bolt list - in order to not dublicated this also in summary
        /// </summary>
        /// <param name="cd">the structure with bolt atributes</param>
        public static void AddUsedBolt(BomDstvGlobalItemTracker.BoltData bd)
        {
            m_BoltTraker.Add(bd);
        }

        /// <summary>
        /// Check if a bolt site is already used (should be its type already recorded and will not be appended in the summary
        /// </summary>
        /// <param name="cd">structure with bolt attributes</param>
        /// <returns>true/false whether the DSTV bolt/connector is was/was not used</returns>
        public static long IsBoltSiteUsed(BomDstvGlobalItemTracker.BoltData bd)
        {
            long nRes = -1;     // not found ones
            foreach (BomDstvGlobalItemTracker.BoltData _bd in m_BoltSiteTraker)
            {
                if (IsEqual_BoltData(_bd, bd))
                {
                    nRes = _bd.nNumber;
                    break;
                }
            }
            return nRes;
        }

        /// <summary>
        /// Add a new bolt site to the DSTV bolt site list- in order to not dublicated this also in summary
        /// </summary>
        /// <param name="cd">the structure with bolt atributes</param>
        public static void AddUsedBoltSite(BomDstvGlobalItemTracker.BoltData bd)
        {
            m_BoltSiteTraker.Add(bd);
        }

        /// <summary>
        /// These counters are plain settable values that nothing here advances, so the caller reads
        /// one, uses it and stores the next number.
        /// </summary>
        public static long BoltNumber { get { return m_nBoltNumber; } set { m_nBoltNumber = value; } }
        public static long BoltSiteNumber { get { return m_nBoltSiteNumber; } set { m_nBoltSiteNumber = value; } }
        public static long ConnectorNumber { get { return m_nConnectorNumber; } set { m_nConnectorNumber = value; } }
        /// <summary>
        /// getNextOrder post-increments this, so after a reset it returns 1, then 2, and so on.
        /// </summary>
        public static int Order { get { return m_nOrder; } set { m_nOrder = value; } }

        /// <summary>
        /// resets all the static variables
        /// </summary>
        public static void resetAll()
        {
            // numbering
            m_nOrder = 1; // DSTV numbering order
            // Restores the same start values as the field initializers and replaces the three
            // lists, so a new report sees no records or numbers from the previous one.
            m_nBoltNumber = 500000;    // DSTV bolt number
            m_nBoltSiteNumber = 600000;    // DSTV bolt site number
            m_nConnectorNumber = 550000; // DSTV connector (shear stud) number
            // bolt and connector
            m_BoltTraker = new System.Collections.ArrayList();
            m_BoltSiteTraker = new System.Collections.ArrayList();
            m_ConnectorTraker = new System.Collections.ArrayList();
        }


        // numbering
        private static int m_nOrder = 1; // DSTV numbering order
        /// <summary>
        /// The three counters start apart, at 500000, 550000 and 600000.
        /// </summary>
        private static long m_nBoltNumber = 500000;    // DSTV bolt number
        private static long m_nBoltSiteNumber = 600000;    // DSTV bolt site number
        private static long m_nConnectorNumber = 550000; // DSTV connector (shear stud) number
        // bolt and connector
        private static System.Collections.ArrayList m_BoltTraker = new System.Collections.ArrayList();// tracks bolt-connector being added by the order in which they appear in xml 
        /// <summary>
        /// The ArrayLists hold the structs boxed, so foreach reads copies. Changing a stored record
        /// means replacing it.
        /// </summary>
        private static System.Collections.ArrayList m_BoltSiteTraker = new System.Collections.ArrayList();// tracks bolt-connector being added by the order in which they appear in xml 
        private static System.Collections.ArrayList m_ConnectorTraker = new System.Collections.ArrayList();// tracks stud-connector being added by the order in which they appear in xml


    }

#endregion
}
