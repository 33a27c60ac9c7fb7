/*
 * Plate item that differs from BomPlateItem only by setting its type to kWall in the default and
 * XML constructors; copying is left to the base.
 */
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    internal class BomWallItem : BomPlateItem
    {
        public BomWallItem()
        {
            m_nType = eSteelObjects.kWall;
        }
        public BomWallItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kWall;
        }
        public BomWallItem(BomWallItem src) : base(src)
        {
        }
    }
}
