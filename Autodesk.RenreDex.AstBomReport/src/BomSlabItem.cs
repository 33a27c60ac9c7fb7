/*
 * Specializes the plate BOM item as a slab, tagging it kSlab when created empty or from an XML
 * node with its main part.
 */
using System.Xml;
namespace Autodesk.RenreDex.AstBomReport
{
    class BomSlabItem : BomPlateItem
    {
        public BomSlabItem()
        {
            m_nType = eSteelObjects.kSlab;
        }

        public BomSlabItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart) : base(XmlSrc, mainPartQuantity, _MainPart)
        {
            m_nType = eSteelObjects.kSlab;
        }
        public BomSlabItem(BomSlabItem src): base(src)
        {
            
        }
        
    }
}
