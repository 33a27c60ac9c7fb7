/*
 * Adds an unfolded length to the inherited bolt output: the XML writer appends it after the base
 * elements, while the attribute filler adds it ahead of them, formatted in the BOM distance unit.
 */
using DSCROOTSCOMLib;
using System.Xml;
using Microsoft.Win32;


namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemAnchor : BomLogicItemBolt
   {
      public BomLogicItemAnchor(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
      {
      }

      public override void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
      {
         base.writeXml(ref writer, ref ParentInfo);

         // The wrapped item must be a BomAnchorItem, or this cast throws InvalidCastException.
         BomAnchorItem myBolt = (BomAnchorItem)m_myItem;
         // XmlConvert gives culture-invariant text, unlike the unit-formatted display string in
         // fillAttributes.
         writer.WriteElementString("IUnfoldedLength", XmlConvert.ToString(myBolt.UnfoldedLength));
      }

      public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
      {
         BomAnchorItem myBolt = (BomAnchorItem)m_myItem;
         // Added before the base attributes, so the anchor value sits first in the set.
         attrSet.AddAttr("IUnfoldedLength", bomUnits.astUnitOfDistance.GetDisplayString(myBolt.UnfoldedLength, bomUnits.TrimLastZeros));

         base.fillAttributes(ref attrSet, ref bomUnits);
      }
   }
}
