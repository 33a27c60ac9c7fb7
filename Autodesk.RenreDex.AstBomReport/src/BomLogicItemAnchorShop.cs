/*
 * Shop anchor item type that adds nothing to BomLogicItemAnchor and inherits all of its behaviour.
 */
using DSCROOTSCOMLib;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemAnchorShop : BomLogicItemAnchor
   {
      public BomLogicItemAnchorShop(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
      {
      }
   }
}
