/*
 * Beam item that differs from BomBeamItem only by setting its type to kTimberBeam in the default
 * and XML constructors; the copy constructor leaves the type to the base copy.
 */
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    internal class BomTimberBeamItem : BomBeamItem
    {
        public BomTimberBeamItem()
        {
            m_nType = eSteelObjects.kTimberBeam;
        }
        public BomTimberBeamItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            :
                base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kTimberBeam;
        }
        public BomTimberBeamItem(BomTimberBeamItem src) 
            :
                base(src)
        {
        }
    }
}
