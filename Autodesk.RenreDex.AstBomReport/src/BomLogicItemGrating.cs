/*
 * Extends the plate logic item with grating data: the bar series, bar names, connector,
 * extensions, spacings, quantities and paint area. In XML these follow the plate elements as raw
 * invariant values. In the attribute set, distances and areas become unit display strings.
 * writeDstv builds the attribute set and its tokens but appends no row.
 */
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemGrating : BomLogicItemPlate
    {
        public BomLogicItemGrating(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }

        /// <summary>
        /// The base plate elements come first; the grating elements follow them in the same parent
        /// element.
        /// </summary>
        public override void writeXml(ref System.Xml.XmlTextWriter writer,
                                                ref LogicSummaryInfo ParentInfo)
        {
            base.writeXml(ref writer, ref ParentInfo);
            BomGratingItem gratingItem = (BomGratingItem)m_myItem;

            writer.WriteElementString("IBarGratingSeries", gratingItem.BarGratingSeries);
            writer.WriteElementString("IBearingBarThicknessName", gratingItem.BearingBarThicknessName);
            writer.WriteElementString("IBearingBarWidthName", gratingItem.BearingBarWidthName);
            writer.WriteElementString("ICrossBarName", gratingItem.CrossBarName);
            writer.WriteElementString("IProductName", gratingItem.ProductName);

            writer.WriteElementString("IGratingConnectorName", gratingItem.ConnectorName);
            // Written with ToString rather than XmlConvert.
            writer.WriteElementString("IGratingConnectorQuantity", gratingItem.totalNumberOfGratingConnectors.ToString());
            writer.WriteElementString("IEDValue", System.Xml.XmlConvert.ToString(gratingItem.EDValue));
            writer.WriteElementString("IWidthExtensionLeft", System.Xml.XmlConvert.ToString(gratingItem.WidthExtensionLeft));
            writer.WriteElementString("IWidthExtensionRight", System.Xml.XmlConvert.ToString(gratingItem.WidthExtensionRight));

            writer.WriteElementString("IBarSpacing", System.Xml.XmlConvert.ToString(gratingItem.BarSpacing));
            writer.WriteElementString("ICrossBarSpacing", System.Xml.XmlConvert.ToString(gratingItem.CrossBarSpacing));
            // Quantities go through XmlConvert like the measures, so they are culture-invariant.
            writer.WriteElementString("IBarQuantity", System.Xml.XmlConvert.ToString(gratingItem.BarQuantity));
            writer.WriteElementString("ICrossBarQuantity", System.Xml.XmlConvert.ToString(gratingItem.CrossBarQuantity));
            writer.WriteElementString("IExactPaintArea", System.Xml.XmlConvert.ToString(gratingItem.ExactPaintArea));
        }

        /// <summary>
        /// Builds the attributes and fills the tokens, but adds nothing to writer, so the DStV text
        /// passes through unchanged for gratings.
        /// </summary>
        public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
        {
            BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);
            this.fillAttributes(ref attrSet, ref bomUnits);

            GenericString repCollection;
            attrSet.FillTokens(out repCollection);
        }

        /// <summary>
        /// Starts from the plate attributes, so IThickness, IArea1 and the others are present
        /// before the grating values.
        /// </summary>
        public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            base.fillAttributes(ref attrSet, ref bomUnits);
            BomGratingItem gratingItem = (BomGratingItem)m_myItem;


            attrSet.AddAttr("IBarGratingSeries", (object)(gratingItem.BarGratingSeries));
            attrSet.AddAttr("IBearingBarThicknessName", (object)(gratingItem.BearingBarThicknessName));
            attrSet.AddAttr("IBearingBarWidthName", (object)(gratingItem.BearingBarWidthName));
            attrSet.AddAttr("ICrossBarName", (object)(gratingItem.CrossBarName));
            attrSet.AddAttr("IProductName", (object)(gratingItem.ProductName));


            
            attrSet.AddAttr("IBarGratingSeries", (object)(gratingItem.BarGratingSeries));
            attrSet.AddAttr("IBearingBarThicknessName", (object)(gratingItem.BearingBarThicknessName));
            attrSet.AddAttr("IBearingBarWidthName", (object)(gratingItem.BearingBarWidthName));
            attrSet.AddAttr("ICrossBarName", (object)(gratingItem.CrossBarName));
            attrSet.AddAttr("IProductName", (object)(gratingItem.ProductName));

            attrSet.AddAttr("IGratingConnectorName", (object)(gratingItem.ConnectorName));
            attrSet.AddAttr("IGratingConnectorQuantity", gratingItem.totalNumberOfGratingConnectors.ToString());
            // Lengths are converted to display strings in the report's distance unit; counts below
            // stay unitless.
            attrSet.AddAttr("IEDValue", bomUnits.astUnitOfDistance.GetDisplayString(gratingItem.EDValue, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IWidthExtensionLeft", bomUnits.astUnitOfDistance.GetDisplayString(gratingItem.WidthExtensionLeft, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IWidthExtensionRight", bomUnits.astUnitOfDistance.GetDisplayString(gratingItem.WidthExtensionRight, bomUnits.TrimLastZeros));

            attrSet.AddAttr("IBarSpacing", bomUnits.astUnitOfDistance.GetDisplayString(gratingItem.BarSpacing, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ICrossBarSpacing", bomUnits.astUnitOfDistance.GetDisplayString(gratingItem.CrossBarSpacing, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IBarQuantity", System.Xml.XmlConvert.ToString(gratingItem.BarQuantity));
            attrSet.AddAttr("ICrossBarQuantity", System.Xml.XmlConvert.ToString(gratingItem.CrossBarQuantity));
            // The paint area uses the area unit, not the distance unit.
            attrSet.AddAttr("IExactPaintArea", bomUnits.astUnitOfArea.GetDisplayString(gratingItem.ExactPaintArea, bomUnits.TrimLastZeros));

            // Runs after every grating attribute is added, so it sees the complete set.
            BomDbAccess.FillEmptyTokens(ref attrSet, false);


        }
    }
}
