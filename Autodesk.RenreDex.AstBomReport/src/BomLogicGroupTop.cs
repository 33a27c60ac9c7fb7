/*
 * Top-level logic group that differs from BomLogicGroup only by its header. calculateValues pushes
 * the computed totals into the header, and the header, not the group, writes the XML and DStV
 * group attributes. setHeader must run before calculateValues or either write call, since each of
 * them uses m_MyHeader.
 */
using DSCROOTSCOMLib;
using System.Xml;

using Autodesk.RenreDex.DotNetRoots.Units;

namespace Autodesk.RenreDex.AstBomReport
{
	public class BomLogicGroupTop:BomLogicGroup
	{
		BomLogicHeader m_MyHeader;
		public BomLogicGroupTop(LogicGroupType nType):base(nType)
		{
			// only thing in addition is header
		}
		public void setHeader(BomHeader header)
		{
			m_MyHeader = new BomLogicHeader(header);
		}
		public override void calculateValues()
		{	
			base.calculateValues();
            m_MyHeader.setValues(m_dfTotalWeight, m_dfTotalExactWeight, m_nTotalAmount, m_dfTotalPaint, m_mainAmount, m_nAmountBolts);
	    }
		
		public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
		{
			m_MyHeader.writeXml(ref writer, ref ParentInfo);
		}
		public override void writeGroupAttributesDstv(ref string writer, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
		{
			m_MyHeader.writeDstv(ref writer, ref bomUnits, ref _dstvTemplate);
		}
	}
}
