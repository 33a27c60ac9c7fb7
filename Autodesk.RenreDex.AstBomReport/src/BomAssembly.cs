/*
 * Groups main parts by assembly name for XML output. An assembly gets its name either directly or
 * from the "name" attribute of an XML node. WriteXml emits an Assembly element that holds one of
 * two things: a single synthesized heap main part when the XSL carries single parts, or every main
 * part in BomModelExtractRepr.MainParts whose AssemblyName matches. Totals gathered from the
 * written parts are then added into the caller's summary.
 */
using System.Xml;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
	class BomAssembly
	{
        public string Name = string.Empty;
        public bool bXslContainsSingleparts = false;
		
		public BomAssembly(string _assName)
		{
			Name = _assName;
		}
        public BomAssembly(XmlNode node)
		{
			// If the node has no "name" attribute, Name stays empty, and WriteXml skips such an
			// assembly whenever more than one assembly is defined.
			XmlAttribute attr = BomUtils.FindAttributeByName(node.Attributes, "name");
			if (attr != null)
				Name = attr.InnerXml;
		}

        public void WriteXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            if (string.IsNullOrEmpty(Name) && BomModelExtractRepr.Assemblies.Count > 1)
                return; // suppress assemblies which have no name if real assemblies (>1) are defined

			LogicSummaryInfo pinfo = new LogicSummaryInfo();
            writer.WriteStartElement("Assembly");
            writer.WriteElementString("MGroup", Name);
			writer.WriteElementString("MAssembly", Name);
            if (bXslContainsSingleparts)
            {
                BomMainPart MainPart = new BomMainPart(Name);
                writer.WriteStartElement("item");
                MainPart.WriteXml(ref writer, BomModelExtractRepr.m_XslHeapMainpartName, ref pinfo);
                writer.WriteEndElement();
            }
            else
            {
                foreach (BomMainPart part in BomModelExtractRepr.MainParts)  
			    {
				    if (this.Name == part.AssemblyName)
				    {
					    writer.WriteStartElement("item");
					    part.WriteXml(ref writer, "MainPart", ref pinfo);
					    
					    writer.WriteEndElement();
				    }
			    }
            }
			writer.WriteEndElement();
			ParentInfo.AddValuesFrom(pinfo);
        }
	}
}
