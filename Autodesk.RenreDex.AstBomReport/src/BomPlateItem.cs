/*
 * Defines the plate-shaped report items. The plate class reads thickness, width, face areas and
 * contour length from a part node and writes them to XML. The grating adds bar, series and
 * connector data on top, and the isolated footing reuses the plate reading unchanged apart from
 * its type tag. Each XML constructor lets the base constructor run first and then sets its own
 * type tag, so the most derived tag is the one kept.
 */
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Plate item: thickness, width, the two face areas and the contour length of the plate.
    /// </summary>
    public class BomPlateItem : BomItem
    {
        public double Thickness;
        public double Width;
        public double Area1;
        public double Area2;
        public double ContourLength;
        public bool Unwindable;

        /// <summary>
        /// Read-only view of Unwindable.
        /// </summary>
        public bool isUnwindable { get { return Unwindable; } }

        public BomPlateItem()
        {
            m_nType = eSteelObjects.kPlate;
        }

        public BomPlateItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kPlate;
            // BomMainPart passes either a mainpart or a singlepart node, and both hold the values
            // in a "part" child. A node without that child is read directly.
            XmlNode part = XmlSrc.SelectSingleNode("part") ?? XmlSrc;
            Thickness = number(part, "thickness");
            Width = number(part, "width");
            Area1 = number(part, "area1");
            Area2 = number(part, "area2");
            ContourLength = number(part, "contourLength");
            // This is true only when the text is present and not "0": "1" gives true, while "" and
            // "0" give false.
            Unwindable = text(part, "isUnwidable").Length > 0 && text(part, "isUnwidable") != "0";
        }

        public BomPlateItem(BomPlateItem src)
            : base(src)
        {
            Thickness = src.Thickness;
            Width = src.Width;
            Area1 = src.Area1;
            Area2 = src.Area2;
            ContourLength = src.ContourLength;
            Unwindable = src.Unwindable;
        }

        public override string getSortValue(string key)
        {
            if (key == "IThick" || key == "IThickness")
                return Thickness.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return base.getSortValue(key);
        }

        public override void WriteXml(ref XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            // The base elements are written first and the plate elements are appended after them.
            // Unwindable is not written.
            base.WriteXml(ref writer, isStructured, ref ParentInfo);
            writer.WriteElementString("IThick", XmlConvert.ToString(Thickness));
            writer.WriteElementString("IWidth", XmlConvert.ToString(Width));
            writer.WriteElementString("IArea1", XmlConvert.ToString(Area1));
            writer.WriteElementString("IArea2", XmlConvert.ToString(Area2));
            writer.WriteElementString("IContourLength", XmlConvert.ToString(ContourLength));
        }
    }

    /// <summary>
    /// Grating: a plate with bearing bars, cross bars and grating connectors.
    /// </summary>
    public class BomGratingItem : BomPlateItem
    {
        public string BarGratingSeries = "";
        public string BearingBarThicknessName = "";
        public string BearingBarWidthName = "";
        public string CrossBarName = "";
        public string ProductName = "";
        public string ConnectorName = "";
        public long BarQuantity;
        public long CrossBarQuantity;
        public double BarSpacing;
        public double CrossBarSpacing;
        public double EDValue;
        public double ExactPaintArea;
        public double WidthExtensionLeft;
        public double WidthExtensionRight;

        public BomGratingItem()
        {
            m_nType = eSteelObjects.kGrating;
        }

        public BomGratingItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            // Overrides the kPlate tag that the plate constructor has just set.
            m_nType = eSteelObjects.kGrating;
            XmlNode part = XmlSrc.SelectSingleNode("part") ?? XmlSrc;
            BarGratingSeries = text(part, "barGratingSeries");
            BearingBarThicknessName = text(part, "bearingBarThicknessName");
            BearingBarWidthName = text(part, "bearingBarWidthName");
            CrossBarName = text(part, "crossBarName");
            ProductName = text(part, "productName");
            ConnectorName = text(part, "connectorName");
            // The cast drops the fraction, so a count read as 7.9 becomes 7.
            BarQuantity = (long)number(part, "barQuantity");
            CrossBarQuantity = (long)number(part, "crossBarQuantity");
            BarSpacing = number(part, "barSpacing");
            CrossBarSpacing = number(part, "crossBarSpacing");
            EDValue = number(part, "edValue");
            ExactPaintArea = number(part, "exactPaintArea");
            WidthExtensionLeft = number(part, "widthExtensionLeft");
            WidthExtensionRight = number(part, "widthExtensionRight");
            // The connector count goes into a field inherited from the base item.
            totalNumberOfGratingConnectors = (long)number(part, "numConnectors");
        }

        public BomGratingItem(BomGratingItem src)
            : base(src)
        {
            BarGratingSeries = src.BarGratingSeries;
            BearingBarThicknessName = src.BearingBarThicknessName;
            BearingBarWidthName = src.BearingBarWidthName;
            CrossBarName = src.CrossBarName;
            ProductName = src.ProductName;
            ConnectorName = src.ConnectorName;
            BarQuantity = src.BarQuantity;
            CrossBarQuantity = src.CrossBarQuantity;
            BarSpacing = src.BarSpacing;
            CrossBarSpacing = src.CrossBarSpacing;
            EDValue = src.EDValue;
            ExactPaintArea = src.ExactPaintArea;
            WidthExtensionLeft = src.WidthExtensionLeft;
            WidthExtensionRight = src.WidthExtensionRight;
        }
    }

    /// <summary>
    /// An isolated footing is handled as a plate item, with only the type tag changed.
    /// </summary>
    internal class BomFootingIsolatedItem : BomPlateItem
    {
        public BomFootingIsolatedItem()
        {
            m_nType = eSteelObjects.kFootingIsolated;
        }

        public BomFootingIsolatedItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            // The plate constructor has already read thickness, width, areas and contour length;
            // only the type tag differs.
            m_nType = eSteelObjects.kFootingIsolated;
        }

        public BomFootingIsolatedItem(BomFootingIsolatedItem src) : base(src)
        {
        }
    }
}
