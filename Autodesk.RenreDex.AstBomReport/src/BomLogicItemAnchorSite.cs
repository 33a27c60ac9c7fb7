/*
 * Site anchor item type that adds nothing to BomLogicItemAnchor and inherits all of its behaviour.
 */
using DSCROOTSCOMLib;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemAnchorSite : BomLogicItemAnchor
   {
      public BomLogicItemAnchorSite(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
      {
      }
   }
}
