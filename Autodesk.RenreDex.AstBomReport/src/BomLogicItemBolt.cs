/*
 * Gives bolts their own quantity arithmetic, XML elements and DSTV records in place of the generic
 * item ones: neither writeXml nor fillAttributes calls the base version. During DSTV output,
 * fillAttributes also numbers bolts through the static BomDstvGlobalItemTracker, which keeps
 * separate lists and counters for shop bolts and site bolts. writeDstv resets m_bExists and calls
 * fillAttributes, which sets the flag when the bolt was already listed. It then writes an S record
 * only for a newly listed bolt and an A record every time, choosing the tag lists by explodability
 * and item type.
 */
using System;
using System.Collections.Generic;
using DSCROOTSCOMLib;
using System.Xml;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemBolt : BomLogicItem
   {
      /// <summary>
      /// True when fillAttributes found this bolt's data already in the tracker; meaningful only
      /// after writeDstv has reset it and called fillAttributes.
      /// </summary>
      bool m_bExists;
      public BomLogicItemBolt(LogicItemType nType, BomItem bomItem)
         : base(nType, bomItem)
      {
      }

      /// <summary>
      /// Folds the multiplier into the explicit quantity: 0 means none was set, so the plain
      /// quantity is used, otherwise the two are multiplied. m_nQuantity is then overwritten with
      /// the result, so a second call multiplies again; call it once per item.
      /// </summary>
      public override void calculateQuantities()
      {
         if (m_nExplicitQuantity == 0)
         {
            m_nExplicitQuantity = m_nQuantity;
         }
         else
         {
            // Example: explicit 4 and quantity 3 give 12, and both fields become 12.
            m_nExplicitQuantity = m_nExplicitQuantity * m_nQuantity;
         }

         m_nQuantity = m_nExplicitQuantity;

         // The group quantity scales by the main part count: quantity 12 with 2 main parts gives
         // 24.
         m_nGroupQuantity = m_nQuantity * m_nMainPartQuantity;
      }


      /// <summary>
      /// Writes the bolt elements directly into whatever element the caller has open, without the
      /// base writer; weights and dimensions go through XmlConvert, quantities through ToString.
      /// </summary>
      public override void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
      {
         BomBoltItem bolt = (BomBoltItem)m_myItem;

         writer.WriteElementString("IName", bolt.Name);
         writer.WriteElementString("IClass", bolt.ItemClass);
         writer.WriteElementString("INum", bolt.Num);
         // INum and IPNum both come from bolt.Num here, whereas in DSTV output fillAttributes sets
         // both to the tracker number.
         writer.WriteElementString("IPNum", bolt.Num);
         writer.WriteElementString("ISet", bolt.SetName);
         writer.WriteElementString("IStandard", bolt.Standard);
         writer.WriteElementString("IScrewName", bolt.NameBolt);
         writer.WriteElementString("IDiameter", XmlConvert.ToString(bolt.Diameter));
         // A BoltLength of -1 leaves the ILength element out entirely.
         if (bolt.BoltLength != -1)
         {
            writer.WriteElementString("ILength", XmlConvert.ToString(bolt.BoltLength));
         }
         writer.WriteElementString("IRadius", XmlConvert.ToString(bolt.Radius));
         writer.WriteElementString("IMaterial", bolt.MaterialName);
         writer.WriteElementString("ICoating", bolt.CoatingName);
         writer.WriteElementString("IAnnotation", bolt.Annotation);
         writer.WriteElementString("IQuantity", m_nQuantity.ToString());
         writer.WriteElementString("IWeight", XmlConvert.ToString(m_dfWeight));
         writer.WriteElementString("ITotalWeight", XmlConvert.ToString(m_dfTotalWeight));
         writer.WriteElementString("ITotalExactWeight", XmlConvert.ToString(m_dfTotalExactWeight));
         writer.WriteElementString("IUnitWeight", XmlConvert.ToString(m_dfWeight));
         writer.WriteElementString("IUnitExactWeight", XmlConvert.ToString(m_dfExactWeight));
         writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(m_dfGroupWeight));
         writer.WriteElementString("IGlobalExactWeight", XmlConvert.ToString(m_dfGroupExactWeight));
         writer.WriteElementString("IGlobalQuantity", m_nGroupQuantity.ToString());
         writer.WriteElementString("IExternal1", m_myItem.External[0]);
         writer.WriteElementString("IExternal2", m_myItem.External[1]);
         writer.WriteElementString("IExternal3", m_myItem.External[2]);
         writer.WriteElementString("IExternal4", m_myItem.External[3]);
         writer.WriteElementString("UpdReqUsedIds", m_myItem.UpdReqUsedIds);
         writer.WriteElementString("IJointName", m_myItem.JointName);
         // Both elements carry the same ConnectedMainparts text.
         writer.WriteElementString("IMNumConnOnSite", bolt.ConnectedMainparts);
         writer.WriteElementString("IConnectedAssembly", bolt.ConnectedMainparts);
         // User attributes are numbered 1 to 10, and each becomes its own IUserAttrN element.
         for (int i = 1; i <= 10; ++i)
         {
            string nodeName = "IUserAttr" + i.ToString();
            writer.WriteElementString(nodeName, getUserAttrList(i));
         }

         foreach (KeyValuePair<string, object> pair in m_EvaluatedMappingAttrs.getDictionary())
         {
            // '#' is not allowed in an XML element name, so each one in a mapping key is replaced
            // by XXX.
            string nodeName = pair.Key.Replace("#", "XXX");
            writer.WriteElementString(nodeName, pair.Value.ToString());
         }
      }

      /// <summary>
      /// Appends this bolt's DSTV records to writer, then records the tokens the template used.
      /// </summary>
      public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
      {
         // Must be reset before fillAttributes, which may set it; otherwise a flag left over from
         // an earlier call would drop the S record of a newly listed bolt.
         m_bExists = false;
         BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);

         fillAttributes(ref attrSet, ref bomUnits);

         GenericString tokens;
         attrSet.FillTokens(out tokens);

         BomBoltItem bolt = (BomBoltItem)m_myItem;
         bool explodable = bolt.isExplodable();
         // Explodable bolts use the BoltE tag lists; otherwise site-type items use BoltS and the
         // rest use Bolt. This choice goes by item type, while the numbering in fillAttributes
         // goes by the ShopBolt flag.
         if ( explodable)
         {
            //first print "S" line - bolt
            if (!m_bExists)
            {
               // The S record is written only when fillAttributes has just listed the bolt; a bolt
               // already listed gets only the A record.
               writer += "\nS";
               DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagS_BoltE);

               for (int i = 0; i < tag.Length; ++i)
               {
                  string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[i], _dstvTemplate.PutSpaceForEmptyValues);
                  writer += _dstvTemplate.Separator + tagValue;
               }
            }

            writer += "\nA";
            DstvTag[] tagA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_BoltE);
            for (int i = 0; i < tagA.Length; ++i)
            {
               string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagA[i], _dstvTemplate.PutSpaceForEmptyValues);
               writer += _dstvTemplate.Separator + tagValue;
            }
         }
         else
         {
            if (getType() == LogicItemType.kBoltSite)
            {
               //first print "S" line - bolt
               if (!m_bExists)
               {
                  writer += "\nS";
                  DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagS_BoltS);

                  for (int i = 0; i < tag.Length; ++i)
                  {
                     string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[i], _dstvTemplate.PutSpaceForEmptyValues);
                     writer += _dstvTemplate.Separator + tagValue;
                  }
               }

               //Second - line "A" - bolt
               writer += "\nA";
               DstvTag[] tagA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_BoltS);
               for (int i = 0; i < tagA.Length; ++i)
               {
                  string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagA[i], _dstvTemplate.PutSpaceForEmptyValues);
                  writer += _dstvTemplate.Separator + tagValue;
               }
            }
            else
            {
               if (!m_bExists)
               {
                  //first print "S" line - bolt
                  writer += "\nS";
                  DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagS_Bolt);

                  for (int i = 0; i < tag.Length; ++i)
                  {
                     string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[i], _dstvTemplate.PutSpaceForEmptyValues);
                     writer += _dstvTemplate.Separator + tagValue;
                  }
               }

               //Second - line "A" - bolt
               writer += "\nA";
               DstvTag[] tagA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_Bolt);
               for (int i = 0; i < tagA.Length; ++i)
               {
                  string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagA[i], _dstvTemplate.PutSpaceForEmptyValues);
                  writer += _dstvTemplate.Separator + tagValue;
               }
            }
         }

         // Runs after all records, so the token of every evaluated tag is recorded for this item.
         BomUpdReqUsedObjDataTracker.addTokensFromItem(m_myItem, attrSet.EvaluatedDstvTokens);
      }


      /// <summary>
      /// Builds the bolt attributes without the base ones; dimensions and weights become unit
      /// display strings, and the length is converted even when it is -1, which the XML drops.
      /// </summary>
      public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
      {
         BomBoltItem bolt = (BomBoltItem)m_myItem;

         attrSet.AddAttr("IName", bolt.Name);
         attrSet.AddAttr("IClass", bolt.ItemClass);
         attrSet.AddAttr("ISet", bolt.SetName);
         attrSet.AddAttr("IStandard", bolt.Standard);
         attrSet.AddAttr("IScrewName", bolt.NameBolt);
         attrSet.AddAttr("IDiameter", bomUnits.astUnitOfDistance.GetDisplayString(bolt.Diameter, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ILength", bomUnits.astUnitOfDistance.GetDisplayString(bolt.BoltLength, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IRadius", bomUnits.astUnitOfDistance.GetDisplayString(bolt.Radius, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IQuantity", m_nQuantity);
         attrSet.AddAttr("IWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ITotalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ITotalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalExactWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IUnitWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IUnitExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfExactWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IGlobalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IGlobalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupExactWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IGlobalQuantity", m_nGroupQuantity);

         // The order, number and external attributes are added only when a DSTV template is in
         // use, and only then can m_bExists be set.
         if (BomModelExtractRepr.IsDstvTemplate())
         {
            // These fields are what the tracker receives for its lookup; nNumber starts at 0 and
            // is set only when a new entry is added.
            BomDstvGlobalItemTracker.BoltData boltData;
            boltData.dBoltLength = bolt.BoltLength;
            boltData.sStandard = bolt.Standard;
            boltData.sSetName = bolt.SetName;
            boltData.dDiameter = bolt.Diameter;
            boltData.sExternal1 = bolt.External[0];
            boltData.sExternal3 = bolt.External[2];
            boltData.nNumber = 0; //will be changed if the bolt is not used yet

            // Site bolts (ShopBolt false) and shop bolts use separate lookups, counters and lists,
            // so a site bolt and a shop bolt can carry the same number.
            if (!bolt.ShopBolt)
            {
               // -1 means not listed yet; any other value is reused as this bolt's number.
               long index = BomDstvGlobalItemTracker.IsBoltSiteUsed(boltData);
               if (-1 == index)
               {
                  // The counter is incremented before use: if it is 3, the new bolt gets 4 and is
                  // stored with that number for later lookups.
                  BomDstvGlobalItemTracker.BoltSiteNumber++;

                  index = BomDstvGlobalItemTracker.BoltSiteNumber;
                  boltData.nNumber = index;
                  BomDstvGlobalItemTracker.AddUsedBoltSite(boltData);
               }
               else
               {
                  // Already listed, so writeDstv will skip the S record for this bolt.
                  m_bExists = true;
               }

               // Both branches add the same three attributes; they differ only in where index came
               // from.
               attrSet.AddAttr("IOrder", m_nDstvItemOrder.ToString());
               attrSet.AddAttr("INum", index.ToString());
               attrSet.AddAttr("IPNum", index.ToString());
            }
            else
            {
               long index = BomDstvGlobalItemTracker.IsBoltUsed(boltData);
               if (-1 == index)
               {
                  BomDstvGlobalItemTracker.BoltNumber++;

                  index = BomDstvGlobalItemTracker.BoltNumber;
                  boltData.nNumber = index;
                  BomDstvGlobalItemTracker.AddUsedBolt(boltData);
               }
               else
               {
                  m_bExists = true;
               }

               attrSet.AddAttr("IOrder", m_nDstvItemOrder.ToString());
               attrSet.AddAttr("INum", index.ToString());
               attrSet.AddAttr("IPNum", index.ToString());
            }

            // All four external values are added, although only the first and third are passed to
            // the tracker.
            attrSet.AddAttr("IExternal1", bolt.External[0]);
            attrSet.AddAttr("IExternal2", bolt.External[1]);
            attrSet.AddAttr("IExternal3", bolt.External[2]);
            attrSet.AddAttr("IExternal4", bolt.External[3]);
         }
      }
   }
}
