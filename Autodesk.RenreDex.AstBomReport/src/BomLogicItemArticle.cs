/*
 * Article logic item that overrides only the DSTV writer: it builds an attribute set from the
 * parent attributes, fills it and evaluates its tokens, but appends no text to the output and
 * records no tokens.
 */
using DSCROOTSCOMLib;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemArticle : BomLogicItem
   {
      public BomLogicItemArticle(LogicItemType nType, BomItem bomItem)
         : base(nType, bomItem)
      {
      }

      public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
      {
         BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);

         fillAttributes(ref attrSet, ref bomUnits);

         GenericString tokens;
         attrSet.FillTokens(out tokens);
      }
   }
}
