/*
 * Defines an article bill-of-materials item that reuses BomItem for parsing and copying; the
 * default and XML constructors also set the type tag to kArticle.
 */
using System.Xml;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
	class BomArticleItem : BomItem
	{
		public BomArticleItem()
		{
			m_nType = eSteelObjects.kArticle;
		}

		public BomArticleItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
            :
            base(XmlSrc, mainPartQuantity, _MainPart)
		{
			m_nType = eSteelObjects.kArticle;
		}
		public BomArticleItem(BomArticleItem src)
            :
            base(src)
        {
        }
	}
}
