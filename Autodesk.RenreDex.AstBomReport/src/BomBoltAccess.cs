/*
 * Reads a tables XML node into three keyed lookups: profile data from profileSection elements, and
 * bolt-set and anchor-set data from boltSet and anchorSet elements. Each set records its
 * components (class, weight, denotation, material, standard), per-class weight totals, an
 * explodable flag and name mappings with up to four external names. BomTable is built once from
 * the node and then queried by key; the object getters return null and the weight getters 0 for an
 * unknown key. Bolt and anchor sets are parsed the same way, except that "Bolt" or "Anchor" items
 * feed the main weight total.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Globalization;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Denotation and class start as empty strings, weight stays 0 unless a weight node parses, and
    /// the material and standard fields stay null unless their attributes are present.
    /// </summary>
    internal class BoltSetComponent
    {
        public string m_denotation;
        public double   m_weight;
        public string m_class;
        public string m_materialKey;
        public string m_materialName;
        public string m_standardKey;
        public string m_standardName;

        public BoltSetComponent()
        {
            m_denotation = "";
            m_class = "";
        }
    }
    /// <summary>
    /// name defaults to an empty string. externalName has four slots filled from externalName
    /// elements with index 1 to 4 (index 1 goes to slot 0); slots that are never set stay null.
    /// </summary>
    public class MappingItem
    {
        public string name;
        public string[] externalName;

        public MappingItem()
        {
            name                = "";
            externalName        = new string[4];
        }
    }
    /// <summary>
    /// m_dfBoltWeight sums "Bolt" items for bolt sets and "Anchor" items for anchor sets, while
    /// washers and nuts have their own totals. m_components and m_Mappings keep BoltSetComponent
    /// and MappingItem objects in document order. m_components also holds items of other classes,
    /// which count toward no total.
    /// </summary>
    internal class BoltTableInfo
    {
        private bool bExplodable;
        public double   m_dfBoltWeight;
        public double   m_dfWasherWeight;
        public double   m_dfNutWeight;
        public System.Collections.ArrayList m_components;
        public System.Collections.ArrayList m_Mappings;
    
        public BoltTableInfo()
        {
            m_components    = new System.Collections.ArrayList();
            m_Mappings        = new System.Collections.ArrayList();

        }

        public bool explodable
        {
            get
            { 
                return bExplodable;
            }
            set
            {
                bExplodable = value;
            }

        }
    }

    /// <summary>
    /// profileTypeClass stays empty when the profileSection has no sectionClass attribute.
    /// </summary>
    internal class BeamTableInfo
    {
        public double m_dfWeightPerMeter;
        public double m_dfPaintAreaPerMeter;
        public String profileTypeClass = string.Empty;
    }

    internal class BomTable
    {
        private Dictionary< string, BoltTableInfo> m_BoltInfo;
        private Dictionary< string, BoltTableInfo> m_AnchorInfo;
        private Dictionary<string, BeamTableInfo> m_BeamInfo;

        /// <summary>
        /// A null node leaves all three dictionaries empty, so every getter returns null and every
        /// weight getter returns 0.
        /// </summary>
        public BomTable(System.Xml.XmlNode tables)
        {
            m_BoltInfo      = new Dictionary<string,BoltTableInfo>();
            m_AnchorInfo    = new Dictionary<string, BoltTableInfo>();
            m_BeamInfo      = new Dictionary<string,BeamTableInfo>();

            if (tables == null)
            {
                return;
            }


            // profiles
            XmlNodeList sectionList = tables.SelectNodes("profileSection");
            foreach (XmlNode currentSectionNode in sectionList)
            {
                // A profileSection without a key attribute is skipped.
                XmlAttribute attribute = BomUtils.FindAttributeByName(currentSectionNode.Attributes, "key");
                if (attribute != null)
                {
                    string key = attribute.InnerXml;
                    string profileTypeClass = string.Empty;
                    attribute = BomUtils.FindAttributeByName(currentSectionNode.Attributes, "sectionClass");
                    if (attribute != null)
                        profileTypeClass = attribute.InnerXml;

                    BeamTableInfo beamInfo = new BeamTableInfo();
                    beamInfo.profileTypeClass = profileTypeClass;
                    XmlNode node = currentSectionNode.SelectSingleNode("weightPerMeter");
                    XmlNode node2 = currentSectionNode.SelectSingleNode("paintAreaPerMeter");
                    // A profile is stored only when both child nodes exist. Values are parsed with
                    // the invariant culture, and text that does not parse leaves 0.
                    if (node != null && node2 != null)
                    {
                        double.TryParse(node.InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out beamInfo.m_dfWeightPerMeter);
                        double.TryParse(node2.InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out beamInfo.m_dfPaintAreaPerMeter);
                        // Dictionary.Add throws ArgumentException on a duplicate key, so two
                        // profileSection elements with the same key stop construction.
                        m_BeamInfo.Add(key, beamInfo);
                    }
                }
            }

            // bolts
            sectionList =    tables.SelectNodes("boltSet");
            foreach (XmlNode currentSectionNode in sectionList)
            {
                XmlAttribute attribute = BomUtils.FindAttributeByName(currentSectionNode.Attributes, "key");
                if (attribute != null)
                {
                    string key = attribute.InnerXml;

                    XmlNode explodeNode = currentSectionNode.SelectSingleNode("explodeAble");
                    // Only the exact text "1" marks a set explodable. A missing node, "true" or "
                    // 1" all give false.
                    bool bExplodable = explodeNode!=null && "1"==explodeNode.InnerXml;


                    XmlNodeList items = currentSectionNode.SelectNodes("item");
                    BoltTableInfo tableinfo = new BoltTableInfo();
                    tableinfo.explodable = bExplodable; 
                    foreach (XmlNode item in items)
                    {

                        // Items without a class attribute are dropped entirely and add neither a
                        // component nor weight.
                        XmlAttribute classAttr = BomUtils.FindAttributeByName(item.Attributes, "class");
                        if (classAttr != null)
                        {
                            BoltSetComponent comp = new BoltSetComponent();
                            comp.m_class = classAttr.Value;

                            XmlNode weightNode = item.SelectSingleNode("weight");
                            if (weightNode != null)
                            {
                                // With AllowThousands and the invariant culture, the comma is a
                                // group separator: "1,234.5" parses to 1234.5 and "12,5" to 125.
                                // Text that does not parse leaves the weight at 0.
                                double.TryParse(weightNode.InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out comp.m_weight);
                            }

                            XmlNode denotationNode = item.SelectSingleNode("denotation");
                            if (denotationNode != null)
                            {
                                // InnerText concatenates the text of any child markup inside the
                                // denotation element.
                                comp.m_denotation = denotationNode.InnerText;
                            }

                            XmlNode materialNode = item.SelectSingleNode("material");
                            if (materialNode != null)
                            {
                                XmlAttribute materialAttribute = BomUtils.FindAttributeByName(materialNode.Attributes, "key");
                                if (materialAttribute != null)
                                {
                                    comp.m_materialKey = materialAttribute.Value;
                                }

                                materialAttribute = BomUtils.FindAttributeByName(materialNode.Attributes, "name");
                                if (materialAttribute != null)
                                {
                                    comp.m_materialName = materialAttribute.Value;
                                }
                            }

                            XmlNode standardNode = item.SelectSingleNode("standard");
                            if (standardNode != null)
                            {
                                XmlAttribute standardAttribute = BomUtils.FindAttributeByName(standardNode.Attributes, "key");
                                if (standardAttribute != null)
                                {
                                    // The standard name is first set to the key, so it falls back
                                    // to the key unless a name attribute follows and overrides it.
                                    comp.m_standardKey = standardAttribute.Value;
                                    comp.m_standardName = standardAttribute.Value;
                                }
                                standardAttribute = BomUtils.FindAttributeByName(standardNode.Attributes, "name");
                                if (standardAttribute != null)
                                {
                                    comp.m_standardName = standardAttribute.Value;
                                }
                            }

                            // The class comparison is case-sensitive: a "bolt" item is still
                            // stored as a component but counts toward no total.
                            if (classAttr.Value == "Bolt")
                            {
                                tableinfo.m_dfBoltWeight += comp.m_weight;
                            }
                            else if (classAttr.Value == "Washer")
                            {
                                tableinfo.m_dfWasherWeight += comp.m_weight;
                            }
                            else if (classAttr.Value == "Nut")
                            {
                                tableinfo.m_dfNutWeight += comp.m_weight;
                            }

                            tableinfo.m_components.Add(comp);
                        }
                    }
                    XmlNodeList MappingItems = currentSectionNode.SelectNodes("MappingItem");
                    foreach (XmlNode item in MappingItems)
                    {
                        MappingItem mapping = new MappingItem();

                        XmlAttribute mapAttr = BomUtils.FindAttributeByName(item.Attributes, "name");
                        if (mapAttr != null)
                        {
                            mapping.name = mapAttr.InnerXml;
                        }

                        XmlNodeList externalNames = item.SelectNodes("externalName");

                        foreach (XmlNode exterNode in externalNames)
                        {
                            string MappingName = "";
                            int MappingIndex = -1;

                            mapAttr = BomUtils.FindAttributeByName(exterNode.Attributes, "index");
                            if (mapAttr != null)
                            {
                                // An index that fails to parse becomes 0 through TryParse, and a
                                // missing index stays -1; both then fail the range check below.
                                int.TryParse(mapAttr.InnerXml, out MappingIndex);
                            }

                            mapAttr = BomUtils.FindAttributeByName(exterNode.Attributes, "name");
                            if (mapAttr != null)
                            {
                                MappingName = mapAttr.InnerXml;
                            }

                            // Only indexes 1 to 4 are stored, and a later externalName with the
                            // same index overwrites an earlier one. A missing name attribute
                            // stores an empty string.
                            if (MappingIndex > 0 && MappingIndex < 5)
                            {
                                mapping.externalName[MappingIndex - 1] = MappingName;
                            }
                        }
                        tableinfo.m_Mappings.Add(mapping);
                    }

                    // A duplicate boltSet key throws here, just as a duplicate profile key does.
                    m_BoltInfo.Add(key, tableinfo);
                }
            }


            // anchors
            sectionList = tables.SelectNodes("anchorSet");
            // Anchor sets go through the same parsing as bolt sets, into m_AnchorInfo.
            foreach (XmlNode currentSectionNode in sectionList)
            {
                XmlAttribute attribute = BomUtils.FindAttributeByName(currentSectionNode.Attributes, "key");
                if (attribute != null)
                {
                    string key = attribute.InnerXml;

                    XmlNode explodeNode = currentSectionNode.SelectSingleNode("explodeAble");
                    bool bExplodable = explodeNode != null && "1" == explodeNode.InnerXml;


                    XmlNodeList items = currentSectionNode.SelectNodes("item");
                    BoltTableInfo tableinfo = new BoltTableInfo();
                    tableinfo.explodable = bExplodable;
                    foreach (XmlNode item in items)
                    {

                        XmlAttribute classAttr = BomUtils.FindAttributeByName(item.Attributes, "class");
                        if (classAttr != null)
                        {
                            BoltSetComponent comp = new BoltSetComponent();
                            comp.m_class = classAttr.Value;

                            XmlNode weightNode = item.SelectSingleNode("weight");
                            if (weightNode != null)
                            {
                                double.TryParse(weightNode.InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out comp.m_weight);
                            }

                            XmlNode denotationNode = item.SelectSingleNode("denotation");
                            if (denotationNode != null)
                            {
                                comp.m_denotation = denotationNode.InnerText;
                            }

                            XmlNode materialNode = item.SelectSingleNode("material");
                            if (materialNode != null)
                            {
                                XmlAttribute materialAttribute = BomUtils.FindAttributeByName(materialNode.Attributes, "key");
                                if (materialAttribute != null)
                                {
                                    comp.m_materialKey = materialAttribute.Value;
                                }

                                materialAttribute = BomUtils.FindAttributeByName(materialNode.Attributes, "name");
                                if (materialAttribute != null)
                                {
                                    comp.m_materialName = materialAttribute.Value;
                                }
                            }

                            XmlNode standardNode = item.SelectSingleNode("standard");
                            if (standardNode != null)
                            {
                                XmlAttribute standardAttribute = BomUtils.FindAttributeByName(standardNode.Attributes, "key");
                                if (standardAttribute != null)
                                {
                                    comp.m_standardKey = standardAttribute.Value;
                                    comp.m_standardName = standardAttribute.Value;
                                }
                                standardAttribute = BomUtils.FindAttributeByName(standardNode.Attributes, "name");
                                if (standardAttribute != null)
                                {
                                    comp.m_standardName = standardAttribute.Value;
                                }
                            }

                            // "Anchor" items go into m_dfBoltWeight, so getAnchorSetWeight can use
                            // the same sum as bolt sets.
                            if (classAttr.Value == "Anchor")
                            {
                                tableinfo.m_dfBoltWeight += comp.m_weight;
                            }
                            else if (classAttr.Value == "Washer")
                            {
                                tableinfo.m_dfWasherWeight += comp.m_weight;
                            }
                            else if (classAttr.Value == "Nut")
                            {
                                tableinfo.m_dfNutWeight += comp.m_weight;
                            }

                            tableinfo.m_components.Add(comp);
                        }
                    }

                    XmlNodeList MappingItems = currentSectionNode.SelectNodes("MappingItem");
                    foreach (XmlNode item in MappingItems)
                    {
                        MappingItem mapping = new MappingItem();

                        XmlAttribute mapAttr = BomUtils.FindAttributeByName(item.Attributes, "name");
                        if (mapAttr != null)
                        {
                            mapping.name = mapAttr.InnerXml;
                        }

                        XmlNodeList externalNames = item.SelectNodes("externalName");

                        foreach (XmlNode exterNode in externalNames)
                        {
                            string MappingName = "";
                            int MappingIndex = -1;

                            mapAttr = BomUtils.FindAttributeByName(exterNode.Attributes, "index");
                            if (mapAttr != null)
                            {
                                int.TryParse(mapAttr.InnerXml, out MappingIndex);
                            }

                            mapAttr = BomUtils.FindAttributeByName(exterNode.Attributes, "name");
                            if (mapAttr != null)
                            {
                                MappingName = mapAttr.InnerXml;
                            }

                            if (MappingIndex > 0 && MappingIndex < 5)
                            {
                                mapping.externalName[MappingIndex - 1] = MappingName;
                            }
                        }
                        tableinfo.m_Mappings.Add(mapping);
                    }
                    m_AnchorInfo.Add(key, tableinfo);
                }
            }

        }


        /// <summary>
        /// Returns null when no profile has this key, so callers must check the result before use.
        /// </summary>
        public BeamTableInfo getBeamTableInfo(String strKey)
        {
            BeamTableInfo profileInfo = null;
            m_BeamInfo.TryGetValue(strKey, out profileInfo);
            return profileInfo;
        }

        public BoltTableInfo getBoltTableInfo(string strKey)
        {
            BoltTableInfo _BoltTableInfo = null;
            m_BoltInfo.TryGetValue(strKey, out _BoltTableInfo);
            return _BoltTableInfo;
        }

        public BoltTableInfo getAnchorTableInfo(string strKey)
        {
            BoltTableInfo _BoltTableInfo =null;
            m_AnchorInfo.TryGetValue(strKey, out _BoltTableInfo);
            return _BoltTableInfo;
        }

        /// <summary>
        /// Example: a bolt of 0.12, two washers of 0.01 and a nut of 0.03 give 0.12 + 0.03 + 0.02 =
        /// 0.17. An unknown key gives 0.
        /// </summary>
        public double getBoltSetWeight(string strKey)
        {
            double dfTableWeight = 0.0;

            BoltTableInfo tableInfo;
            if (m_BoltInfo.TryGetValue(strKey, out tableInfo))
            {
                dfTableWeight = tableInfo.m_dfBoltWeight + tableInfo.m_dfNutWeight + tableInfo.m_dfWasherWeight;
            }
            return dfTableWeight;

        }

        public double getAnchorSetWeight(string strKey)
        {
            double dfTableWeight = 0.0;

            BoltTableInfo tableInfo;
            if (m_AnchorInfo.TryGetValue(strKey, out tableInfo))
            {
                // assuming there is only one item in that set
                // therefore don't worry about possible weight multipliers 
                dfTableWeight = tableInfo.m_dfBoltWeight + tableInfo.m_dfNutWeight + tableInfo.m_dfWasherWeight;
            }
            return dfTableWeight;

        }

    }
}
