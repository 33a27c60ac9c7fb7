/*
 * Turns a BOM header plus running totals into three report forms: an XML header element, a named
 * attribute set, and the DSTV header block of text. A caller builds the object around a BomHeader,
 * then calls setValues so the weight, paint and amount fields hold the totals, and only after that
 * calls the writers, which read those fields. writeDstv takes its text from fillAttributes, so any
 * value added there can be used by a template tag, while writeXml writes its own element list
 * straight from the header. The DSTV block ends without a newline, and the item writers start each
 * of their records with one.
 */
using System;
using DSCROOTSCOMLib;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace Autodesk.RenreDex.AstBomReport
{
   public class BomLogicHeader
   {
      /// <summary>
      /// Supplies the project text values for every writer; setValues also stores the bolt amount
      /// in it, which is where writeXml reads AmountBolts back from.
      /// </summary>
      private BomHeader    m_myHeader;

      /// <summary>
      /// Totals read by writeXml and fillAttributes; they stay 0 until setValues runs.
      /// </summary>
      public double   m_amount;
      public double   m_weight;
      public double   m_exactWeight;
      public double   m_paint;
      public double   m_mainAmount;
      
      public BomLogicHeader(BomHeader header)
      {
         m_myHeader   =  header;
      }

      /// <summary>
      /// Must run before writeXml, fillAttributes or writeDstv, or those emit zero totals. The long
      /// counts are stored as double fields.
      /// </summary>
      public void setValues(double weight, double exactWeight, long amount, double paint, long mainAmount, long amountBolts)
      {
         m_amount       =  amount;
         m_exactWeight  =  exactWeight;
         m_weight       =  weight;
         m_paint        =  paint;
         m_mainAmount   =  mainAmount;
         m_myHeader.AmountBolts = amountBolts;
      }

      /// <summary>
      /// Writes one header element whose children come straight from the wrapped header and the
      /// totals; numbers go through XmlConvert, so they are formatted the same whatever the current
      /// culture.
      /// </summary>
      public virtual void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
      {
         writer.WriteStartElement("header");

         writer.WriteElementString("MainAmount", XmlConvert.ToString(m_mainAmount));

         writer.WriteElementString("File", m_myHeader.ModelFilename);
         writer.WriteElementString("TemplateName", m_myHeader.Template);
         writer.WriteElementString("TemplateType", XmlConvert.ToString(m_myHeader.TemplateType));
         writer.WriteElementString("Update", m_myHeader.Update);
         writer.WriteElementString("AmountBolts", XmlConvert.ToString(m_myHeader.AmountBolts));
         // Under automatic tests the Extract and Date elements are left out, so the XML for a test
         // run does not contain them; Time is still written.
         if (!BomUtils.AutomaticTests)
         {
            writer.WriteElementString("Extract", m_myHeader.Extract);
         }
         writer.WriteElementString("ExtractID", m_myHeader.ExtractId);
         writer.WriteElementString("Name", m_myHeader.Name);
         writer.WriteElementString("Number", m_myHeader.Number);
         writer.WriteElementString("Client", m_myHeader.Client);
         writer.WriteElementString("Building", m_myHeader.Building);
         writer.WriteElementString("BuildingLocation", m_myHeader.BuildingLocation);
         writer.WriteElementString("Contractor", m_myHeader.Contractor);

         writer.WriteElementString("UserProjAttr1", m_myHeader.UserProjAttr1);
         writer.WriteElementString("UserProjAttr2", m_myHeader.UserProjAttr2);
         writer.WriteElementString("UserProjAttr3", m_myHeader.UserProjAttr3);
         writer.WriteElementString("UserProjAttr4", m_myHeader.UserProjAttr4);
         writer.WriteElementString("UserProjAttr5", m_myHeader.UserProjAttr5);

         writer.WriteElementString("OrderDate", m_myHeader.DateOrder);
         writer.WriteElementString("Designer", m_myHeader.Designer);
         writer.WriteElementString("ConstructionDate", m_myHeader.DateConstruction);
         writer.WriteElementString("Detailer", m_myHeader.Detailer);

         if (!BomUtils.AutomaticTests)
         {
            writer.WriteElementString("Date", DateTime.Today.ToShortDateString());
         }

         writer.WriteElementString("Time", DateTime.Now.ToShortTimeString());

         // ShortDate is day, month and years since the base year, each padded to two digits by the
         // d02 format, so the result has six digits while the offset is below 100.
         int baseYear = 2000;
         int yearSince2000 = DateTime.Today.Year - baseYear;
         writer.WriteElementString("ShortDate", string.Format("{0:d02}{1:d02}{2:d02}"
            , DateTime.Today.Day
            , DateTime.Today.Month
            , yearSince2000));

         // The XML carries a fixed placeholder drawing number, while fillAttributes takes the
         // value from BomDbAccess.DSTVDrawingNo.
         writer.WriteElementString("DrawingNo", "??");
         writer.WriteElementString("Price", XmlConvert.ToString(m_myHeader.Price));
         writer.WriteElementString("NumberOfDrawings", XmlConvert.ToString(m_myHeader.NumberOfDrawings));
         writer.WriteElementString("NumberOfDetails", XmlConvert.ToString(m_myHeader.NumberOfDetails));
         writer.WriteElementString("NumberOfMPs", XmlConvert.ToString(m_myHeader.NumberOfMPs));
         writer.WriteElementString("NumberOfSPs", XmlConvert.ToString(m_myHeader.NumberOfSPs));
         writer.WriteElementString("NumberOfOverviews", XmlConvert.ToString(m_myHeader.NumberOfOverviews));
         writer.WriteElementString("Weight", XmlConvert.ToString(m_weight));
         writer.WriteElementString("ExactWeight", XmlConvert.ToString(m_exactWeight));
         writer.WriteElementString("Paint", XmlConvert.ToString(m_paint));
         writer.WriteElementString("Amount", XmlConvert.ToString(m_amount));

         writer.WriteEndElement();
      }

      /// <summary>
      /// Adds the header values under the token names that writeDstv's template tags refer to;
      /// weight and paint become display strings in the chosen units rather than raw numbers.
      /// </summary>
      public virtual void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
      {
         attrSet.AddAttr("File", m_myHeader.ModelFilename);
         attrSet.AddAttr("Extract", m_myHeader.Extract);
         // Update here uses UpdateIndexId, while the XML writes the Update property.
         attrSet.AddAttr("Update", m_myHeader.UpdateIndexId);
         attrSet.AddAttr("Name", m_myHeader.Name);
         attrSet.AddAttr("Number", m_myHeader.Number);
         attrSet.AddAttr("Client", m_myHeader.Client);
         attrSet.AddAttr("Building", m_myHeader.Building);
         attrSet.AddAttr("LocationBuilding", m_myHeader.BuildingLocation);
         attrSet.AddAttr("Contractor", m_myHeader.Contractor);

         attrSet.AddAttr("OrderDate", m_myHeader.DateOrder);
         attrSet.AddAttr("Designer", m_myHeader.Designer);
         attrSet.AddAttr("ConstructionDate", m_myHeader.DateConstruction);
         attrSet.AddAttr("Detailer", m_myHeader.Detailer);

         // Date uses a day, abbreviated month, four-digit year pattern, unlike the culture short
         // date in the XML, and is added even under automatic tests.
         attrSet.AddAttr("Date", DateTime.Today.ToString("dd-MMM-yyyy"));
         attrSet.AddAttr("Time", DateTime.Now.ToShortTimeString());

         int yearSince2000 = DateTime.Today.Year - 2000;
         attrSet.AddAttr("ShortDate", string.Format("{0:d02}{1:d02}{2:d02}"
           , DateTime.Today.Day
           , DateTime.Today.Month
           , yearSince2000));

         attrSet.AddAttr("DrawingNo", BomDbAccess.DSTVDrawingNo);
         attrSet.AddAttr("Weight", bomUnits.astUnitOfWeight.GetDisplayString(m_weight, bomUnits.TrimLastZeros));
         attrSet.AddAttr("Paint", bomUnits.astUnitOfArea.GetDisplayString(m_paint, bomUnits.TrimLastZeros));
         attrSet.AddAttr("Amount", m_amount.ToString());
         attrSet.AddAttr("MainAmount", m_mainAmount.ToString());

         attrSet.AddAttr("UserProjAttr1", m_myHeader.UserProjAttr1);
         attrSet.AddAttr("UserProjAttr2", m_myHeader.UserProjAttr2);
         attrSet.AddAttr("UserProjAttr3", m_myHeader.UserProjAttr3);
         attrSet.AddAttr("UserProjAttr4", m_myHeader.UserProjAttr4);
         attrSet.AddAttr("UserProjAttr5", m_myHeader.UserProjAttr5);

         // Runs after every header attribute is present, with true as the flag; the beam item
         // passes false.
         BomDbAccess.FillEmptyTokens(ref attrSet, true);
      }

      public virtual void writeDstv(ref string writer, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
      {
         BomLogicAttributeSet attrSet = new BomLogicAttributeSet();

         fillAttributes(ref attrSet, ref bomUnits);

         GenericString tokens;
         attrSet.FillTokens(out tokens);

         DstvTag[] tag = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTag_Header);

         int index = 0;
         string tagValue;

         //First line
         tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
         // The first line number comes from index, which is 0 here; the later line numbers are
         // literals, so index counts tags, not lines.
         writer += index.ToString() + _dstvTemplate.Separator + tagValue + "\n";
         ++index;

         //Second line
         tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
         writer += "1" + _dstvTemplate.Separator + tagValue + "\n";
         ++index;

         //Third line
         tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
         writer += "2" + _dstvTemplate.Separator + tagValue + "\n";

         writer += "3";
         for (int i = 0; i < 5; ++i)
         {
            ++index;
            tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
            writer += _dstvTemplate.Separator + tagValue;
         }
         writer += "\n";

         writer += "4";
         for (int i = 0; i < 2; ++i)
         {
            ++index;
            tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
            writer += _dstvTemplate.Separator + tagValue;
         }
         writer += "\n";

         ++index;
         tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
         writer += "5" + _dstvTemplate.Separator + tagValue + "\n";

         writer += "9";
         for (int i = 0; i < 11; ++i)
         {
            ++index;
            tagValue = attrSet.EvaluateDstvTagItem(ref tokens, ref tag[index], _dstvTemplate.PutSpaceForEmptyValues);
            writer += _dstvTemplate.Separator + tagValue;
         }

         // Keeps the tokens the template actually evaluated in a static field of the tracker,
         // replacing whatever an earlier header stored there.
         BomUpdReqUsedObjDataTracker.m_UsedHeaderTokens = attrSet.EvaluatedDstvTokens;
      }

   }
}
