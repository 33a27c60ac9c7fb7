/*
 * Adds beam geometry to a BOM logic item: saw and system lengths, end angles, radius, per-metre
 * weight and paint, and the Ef to Cw values. Each method runs the base version first and then
 * appends the beam values, so base and beam data end up together in one element or attribute set.
 * writeDstv decides which template records to emit: an H record for a main part that is not from
 * an immaterial main part, otherwise W and A records, with an N record after H or W whenever the
 * item names an NC file.
 */
using System;
using DSCROOTSCOMLib;
using System.Xml;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicItemBeam : BomLogicItem
   {
      /// <summary>
      /// The wrapped item must be a BomBeamItem, or the cast throws InvalidCastException;
      /// m_sawLength is set once here from its saw length.
      /// </summary>
      public BomLogicItemBeam(LogicItemType nType, BomItem bomItem)
         : base(nType, bomItem)
      {
         BomBeamItem beam = (BomBeamItem)m_myItem;
         m_sawLength = beam.SawLength;
      }

      /// <summary>
      /// Beam elements are written after whatever the base writes; this method opens and closes no
      /// element itself. Numbers go out raw through XmlConvert, unlike fillAttributes, which turns
      /// them into display strings in the chosen units.
      /// </summary>
      public override void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
      {
         base.writeXml(ref writer, ref ParentInfo);

         BomBeamItem beam = (BomBeamItem)m_myItem;

         // The bitmap file names and the bevel note are written to XML here but are not added by
         // the fillAttributes override below.
         writer.WriteElementString("IWebSawCutBitmapFilename", beam.webSawCutBitmapFilename);
         writer.WriteElementString("IFlangeSawCutBitmapFilename", beam.flageSawCutBitmapFilename);

         writer.WriteElementString("ISysLength", XmlConvert.ToString(beam.SysLength));
         writer.WriteElementString("ISawLength", XmlConvert.ToString(beam.SawLength));
         writer.WriteElementString("IAngleX1", XmlConvert.ToString(beam.AngleX1));
         writer.WriteElementString("IAngleY1", XmlConvert.ToString(beam.AngleY1));
         writer.WriteElementString("IAngleX2", XmlConvert.ToString(beam.AngleX2));
         writer.WriteElementString("IAngleY2", XmlConvert.ToString(beam.AngleY2));
         writer.WriteElementString("IRadius", XmlConvert.ToString(beam.Radius));
         writer.WriteElementString("IWeightMetre", XmlConvert.ToString(beam.MetreWeight));
         writer.WriteElementString("IPaintMetre", XmlConvert.ToString(beam.MetrePaint));
         writer.WriteElementString("IBevelledNote", beam.BevelledNote);
         writer.WriteElementString("IEf", XmlConvert.ToString(beam.Ef));
         writer.WriteElementString("IEw", XmlConvert.ToString(beam.Ew));
         writer.WriteElementString("IDf", XmlConvert.ToString(beam.Df));
         writer.WriteElementString("IDw", XmlConvert.ToString(beam.Dw));
         writer.WriteElementString("IBf", XmlConvert.ToString(beam.Bf));
         writer.WriteElementString("IBw", XmlConvert.ToString(beam.Bw));
         writer.WriteElementString("ICf", XmlConvert.ToString(beam.Cf));
         writer.WriteElementString("ICw", XmlConvert.ToString(beam.Cw));
      }

      /// <summary>
      /// Fills an attribute set created from parentAttrs with base and beam values, then evaluates
      /// template tags into the output; each record starts with a newline and its letter, and each
      /// tag value is preceded by the template separator.
      /// </summary>
      public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
      {
         BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);

         fillAttributes(ref attrSet, ref bomUnits);

         GenericString tokens;
         attrSet.FillTokens(out tokens);

         // Main parts not from an immaterial main part get an H record; every other beam,
         // including any part that is not a main part, gets W and A records instead.
         if (m_myItem.IsMainPart && !isFromImmaterialMainpart())
         {
            DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagH_Beam);
            writer += "\nH";
            for (int i = 0; i < tag.Length; ++i)
            {
               string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[i], _dstvTemplate.PutSpaceForEmptyValues);
               writer += _dstvTemplate.Separator + tagValue;
            }

            // The N record uses the same tag list in both branches and is written only when NCFile
            // is neither null nor empty.
            if (!String.IsNullOrEmpty(m_myItem.NCFile))
            {
               DstvTag[] tagN = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagN_Beam);
               writer += "\nN";
               for (int i = 0; i < tagN.Length; ++i)
               {
                  string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagN[i], _dstvTemplate.PutSpaceForEmptyValues);
                  writer += _dstvTemplate.Separator + tagValue;
               }
            }
         }
         else
         {
            //first print "W" line - part
            writer += "\nW";
            DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagW_Beam);

            for (int i = 0; i < tag.Length; ++i)
            {
               string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[i], _dstvTemplate.PutSpaceForEmptyValues);
               writer += _dstvTemplate.Separator + tagValue;
            }

            //write NC content if needed
            if (!String.IsNullOrEmpty(m_myItem.NCFile))
            {
               DstvTag[] tagN = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagN_Beam);
               writer += "\nN";
               for (int i = 0; i < tagN.Length; ++i)
               {
                  string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagN[i], _dstvTemplate.PutSpaceForEmptyValues);
                  writer += _dstvTemplate.Separator + tagValue;
               }
            }

            //Second - line "A"
            writer += "\nA";
            DstvTag[] tagA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_Beam);
            for (int i = 0; i < tagA.Length; ++i)
            {
               string tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tagA[i], _dstvTemplate.PutSpaceForEmptyValues);
               writer += _dstvTemplate.Separator + tagValue;
            }
         }

         // Runs after all records are written, so the recorded tokens include those from the H, W,
         // N and A tags alike.
         BomUpdReqUsedObjDataTracker.addTokensFromItem(m_myItem, attrSet.EvaluatedDstvTokens);
      }

      /// <summary>
      /// Beam values become unit display strings: lengths and offsets in the distance unit, angles
      /// in the angle unit, per-metre weight in the weight unit and per-metre paint in the area
      /// unit.
      /// </summary>
      public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
      {
         // Base attributes go in first, and the beam attributes are added after them in the same
         // set.
         base.fillAttributes(ref attrSet, ref bomUnits);

         BomBeamItem beam = (BomBeamItem)m_myItem;
         attrSet.AddAttr("ISysLength", bomUnits.astUnitOfDistance.GetDisplayString(beam.SysLength, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ISawLength", bomUnits.astUnitOfDistance.GetDisplayString(beam.SawLength, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IAngleX1", bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleX1, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IAngleY1", bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleY1, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IAngleX2", bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleX2, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IAngleY2", bomUnits.astUnitOfAngle.GetDisplayString(beam.AngleY2, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IRadius", bomUnits.astUnitOfDistance.GetDisplayString(beam.Radius, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IWeightMetre", bomUnits.astUnitOfWeight.GetDisplayString(beam.MetreWeight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IPaintMetre", bomUnits.astUnitOfArea.GetDisplayString(beam.MetrePaint, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IEf", bomUnits.astUnitOfDistance.GetDisplayString(beam.Ef, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IEw", bomUnits.astUnitOfDistance.GetDisplayString(beam.Ew, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IDf", bomUnits.astUnitOfDistance.GetDisplayString(beam.Df, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IDw", bomUnits.astUnitOfDistance.GetDisplayString(beam.Dw, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IBf", bomUnits.astUnitOfDistance.GetDisplayString(beam.Bf, bomUnits.TrimLastZeros));
         attrSet.AddAttr("IBw", bomUnits.astUnitOfDistance.GetDisplayString(beam.Bw, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ICf", bomUnits.astUnitOfDistance.GetDisplayString(beam.Cf, bomUnits.TrimLastZeros));
         attrSet.AddAttr("ICw", bomUnits.astUnitOfDistance.GetDisplayString(beam.Cw, bomUnits.TrimLastZeros));

         // Runs last with false as the flag, once the beam attributes are present; the header
         // passes true.
         BomDbAccess.FillEmptyTokens(ref attrSet, false);
      }
   }
}
