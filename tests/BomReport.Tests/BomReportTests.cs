/*
 * Runs the report pipeline against a shared extract file and checks what it produces. fill loads a
 * template by key from the report database. It reads the units, sortings and field mapping from
 * that template and fills the static extract representation. The tests then write the
 * representation as report XML or DSTV text, or build summary names and token values, and compare
 * them with expected values. The sortings, trackers and representation are static and are reset or
 * replaced on every fill, so each test fills first, and the assembly attribute turns off parallel
 * runs so tests cannot overwrite each other's state. The last test checks the DC report writer
 * alone.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using AstDcReport;
using Autodesk.RenreDex.AstBomReport;
using Autodesk.RenreDex.DotNetRoots;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BomReport.Tests
{
    /// <summary>
    /// The report jobs of 007 on TestExtract.xml with the templates of the shipped report database
    /// (run after data/make.sh with data/env.sh sourced).
    /// </summary>
    public class BomReportTests
    {
        /// <summary>
        /// Loads the shipped template, reads its units, sortings and options and fills the extract
        /// representation, as a report run does; returns the template.
        /// </summary>
        private static XmlElement fill(int templateKey, out BomUnits units, int extraItems = 0)
        {
            // Opens the model database under the data directory again on every fill, before the
            // template is loaded from it.
            BomDbAccess.Init(Path.Combine(AstRegistry.RenreDexDataPath, "Kernel", "Data", "model.mdb"));
            string runName, xml, picture, help;
            int type, category, qdm;
            // Only the run name and the template XML are used below; the other out values are
            // required by the call.
            BomDbAccess.loadTemplate(eReportLocation.kAdvance, templateKey, out runName, out type, out xml, out category, out qdm, out picture, out help);
            XmlDocument template = new XmlDocument();
            template.LoadXml(xml);
            XmlElement root = template.DocumentElement;
            units = new BomUnits();
            // Units have to be read from the template root here because both writing paths later
            // take them by ref.
            units.ReadUnits(root);
            // Both sortings are static fields, so the last fill decides the order for every later
            // write; the flag picks item sorting (false) or main-part sorting (true).
            BomItem.SPSorting = new BomSorting(root, false);
            BomMainPart.MPSorting = new BomSorting(root, true);
            XmlElement options = (XmlElement)root.SelectSingleNode("Options");
            Dictionary<string, object> mapping = new Dictionary<string, object>();
            // Keys are each field's position as a string ("0", "1", ...), and values are its name
            // attribute; the dictionary goes to the fill by ref.
            foreach (XmlElement field in root.SelectNodes("Mapping/Field"))
                mapping.Add(mapping.Count.ToString(), field.GetAttribute("name"));
            XmlDocument extract = new XmlDocument();
            extract.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TestExtract.xml"));
            // Resetting the trackers keeps counts from an earlier test from leaking into this
            // fill.
            BomDstvGlobalItemTracker.resetAll();
            BomUpdReqUsedObjDataTracker.resetAll();
            BomModelExtractRepr.SetTemplateName(runName);
            // The template's VisibleItems mask is OR-ed with extraItems, so a test can add object
            // kinds without editing the template. AssemblyLevel counts as true only for the exact
            // text "1", and a missing BeamSumName or PlateSumName is passed as null.
            BomModelExtractRepr.FillModelExtractRepr("TestExtract", extract, int.Parse(options.GetAttribute("VisibleItems")) | extraItems,
                (eTemplateType)int.Parse(options.GetAttribute("TemplateType")), options.GetAttribute("AssemblyLevel") == "1", false,
                options.HasAttribute("BeamSumName") ? options.GetAttribute("BeamSumName") : null,
                options.HasAttribute("PlateSumName") ? options.GetAttribute("PlateSumName") : null, null, ref mapping, "");
            return root;
        }

        /// <summary>
        /// Fills from the template, writes the process XML to the file that BomUtils names, and
        /// reads that file back from disk.
        /// </summary>
        private static XmlDocument writeReportData(int templateKey)
        {
            BomUnits units;
            fill(templateKey, out units);
            BomModelExtractRepr.WriteXml(ref units);
            XmlDocument data = new XmlDocument();
            data.Load(BomUtils.GetProcessXMLFullPath());
            return data;
        }

        [Fact]
        public void PartsListDataHasHeaderCategoriesQuantitiesWeightsAndMapping()
        {
            XmlDocument data = writeReportData(1);

            Assert.Equal("Sample hall", data.SelectSingleNode("/report/header/Name").InnerText);
            Assert.Equal("Parts list", data.SelectSingleNode("/report/header/TemplateName").InnerText);
            XmlNodeList beams = data.SelectNodes("/report/Beams/item");
            Assert.Equal(new[] { "B1", "C1" }, new[] { beams[0]["IPNum"].InnerText, beams[1]["IPNum"].InnerText });
            Assert.Equal("2", beams[0]["IGlobalQuantity"].InnerText);
            // 507.6 is the 2 pieces of B1 at 253.8 each, compared to 6 decimal places.
            Assert.Equal(507.6, XmlConvert.ToDouble(beams[0]["IGlobalWeight"].InnerText), 6);
            Assert.Equal("HEA200 / S235", beams[0]["NameMaterial"].InnerText);
            XmlNode plate = data.SelectSingleNode("/report/Plates/item");
            Assert.Equal("4", plate["IGlobalQuantity"].InnerText);
            Assert.Equal("10", plate["IThick"].InnerText);
            XmlNodeList bolts = data.SelectNodes("/report/Bolts/item");
            Assert.Equal(new[] { "8", "2" }, new[] { bolts[0]["IGlobalQuantity"].InnerText, bolts[1]["IGlobalQuantity"].InnerText });
            // Beams, plates, C1 and bolts sum to 2×253.8 + 4×4.71 + 126.9 + 10×0.33 = 507.6 +
            // 18.84 + 126.9 + 3.3 = 656.64, where 10 is the 8 + 2 bolts above.
            Assert.Equal(2 * 253.8 + 4 * 4.71 + 126.9 + 10 * 0.33, XmlConvert.ToDouble(data.SelectSingleNode("/report/header/Weight").InnerText), 6);

            // The extract's numbers are read alike where the decimal mark is a comma.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is changed only around the write and is restored in finally, so a throw
            // cannot leave the German culture set for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                data = writeReportData(1);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // XmlConvert parses the invariant format, so the same total must still be written with
            // a dot as the decimal mark.
            Assert.Equal(2 * 253.8 + 4 * 4.71 + 126.9 + 10 * 0.33, XmlConvert.ToDouble(data.SelectSingleNode("/report/header/Weight").InnerText), 6);
        }

        [Fact]
        public void StructuredListDataSplitsTheMainPartTheSiteBoltJoins()
        {
            XmlDocument data = writeReportData(2);

            // B1 (2 pieces) is split: the piece the site bolts join (1001) keeps them, the other does not
            XmlNodeList b1 = data.SelectNodes("/report/Assembly[MAssembly='A1']/MainPart[MNum='B1']");
            Assert.Equal(2, b1.Count);
            // The two entries of quantity 1 make up B1's 2 pieces, and the joined piece comes
            // first.
            Assert.Equal(new[] { "1001", "1", "1" }, new[] { b1[0]["MId"].InnerText, b1[0]["MQuantity"].InnerText, b1[1]["MQuantity"].InnerText });
            // After B1 and P1, the two bolt sub-items carry empty part numbers.
            Assert.Equal(new[] { "B1", "P1", "", "" }, texts(b1[0].SelectNodes("SItem/IPNum")));
            Assert.Equal("2", b1[0].SelectSingleNode("SItem[ISet='HV' and ICoating='']/IQuantity").InnerText);
            Assert.Equal(3, b1[1].SelectNodes("SItem").Count);
            // C1 belongs to no assembly, so it is listed under the Assembly entry whose MAssembly
            // is empty.
            Assert.Equal("C1", data.SelectSingleNode("/report/Assembly[MAssembly='']/MainPart/MNum").InnerText);
        }

        /// <summary>
        /// Collects inner texts in list order; an empty list gives an empty array.
        /// </summary>
        private static string[] texts(XmlNodeList nodes)
        {
            string[] result = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
                result[i] = nodes[i].InnerText;
            return result;
        }

        [Fact]
        public void DstvTextHasHeaderLinesAndOneBlockPerMainPart()
        {
            BomUnits units;
            // The returned template root is needed to build the DSTV template.
            XmlElement template = fill(3, out units);
            // Collision coordinates are in metres, whatever the report's length unit.
            Assert.Equal("m", units.astUnitOfDistanceM.Symbol);
            BomDstvTemplate dstvTemplate = new BomDstvTemplate(template);
            string dstv;
            BomModelExtractRepr.writeDstv(ref units, ref dstvTemplate, out dstv);

            // Splitting on '\n' alone leaves any '\r' at the line ends, which would break the
            // exact matches below.
            string[] lines = dstv.Split('\n');
            // Header lines are checked by position, but block lines only by presence, because
            // Contains does not fix their order.
            Assert.Equal("0;P-001", lines[0]);
            Assert.Equal("1;Sample hall", lines[1]);
            Assert.StartsWith("9;17;3;", lines[6]);
            Assert.Contains("H;B1;2;HEA200;S235;6000.0", lines);
            Assert.Contains("W;P1;PL 10;S235;300.0", lines);
            Assert.Contains("H;C1;1;HEA200;S235;3000.0", lines);
            Assert.Contains("S;500001;HV;20;60", lines);
            Assert.Contains("Z;Loose parts", lines);
            Assert.Contains("S;600001;HV;20;60", lines);
        }

        [Fact]
        public void SummaryNamesAndTemplateMappingExpandTokens()
        {
            BomUnits units;
            fill(4, out units);
            // Runs after fill because it sets Summary on the static beam and plate lists that the
            // fill built.
            Assert.True(BomModelExtractRepr.FillSummaryNameForGlobalObjects(ref units));

            Assert.Equal("PL 10", BomModelExtractRepr.BomPlates[0].Summary);
            Assert.Equal("HEA200 S235", BomModelExtractRepr.BomBeams[0].Summary);
            BomLogicItem beam = BomLogicItem.createLogicItem(BomModelExtractRepr.BomBeams[0]);
            // Only the listed tokens are evaluated, and their results land in
            // m_EvaluatedMappingAttrs.
            beam.evaluateTokens(new[] { "NameMaterial" }, ref units);
            Assert.Equal("HEA200 / S235", beam.m_EvaluatedMappingAttrs.getDictionary()["NameMaterial"]);

            // A shop anchor set is an anchor pattern, and its unfolded length is shown in the report's length unit.
            XmlDocument anchorNode = new XmlDocument();
            anchorNode.LoadXml("<anchorPattern id=\"3001\" name=\"M20\" setkey=\"M20-8.8\"><unfoldedLength>1234.5678</unfoldedLength></anchorPattern>");
            BomAnchorItem anchor = new BomAnchorItem(anchorNode.DocumentElement, 1);
            BomLogicAttributeSet attrs = new BomLogicAttributeSet();
            BomLogicItem.createLogicItem(anchor).fillAttributes(ref attrs, ref units);
            // The expected value is formatted with the template's own distance unit and trimming,
            // so the check holds whatever length unit template 4 uses.
            Assert.Equal((eSteelObjects.kAnchorPattern, (object)units.astUnitOfDistance.GetDisplayString(1234.5678, units.TrimLastZeros)),
                (anchor.m_nType, attrs.getDictionary()["IUnfoldedLength"]));
        }

        [Fact]
        public void ExplodedBoltsInTheMaskExplodeBoltSets()
        {
            BomUnits units;
            // Adds the exploded-bolt bit to the mask that template 1 gives.
            fill(1, out units, 1 << (int)eSteelObjects.kExplodedBolt);

            // the set of B1 is exploded into its components; B1 is split in two pieces (site bolts), each keeps them
            List<BomBoltItem> bolts = BomModelExtractRepr.BomBolts;
            // Six entries are three components for each of B1's two pieces.
            Assert.Equal(6, bolts.Count);
            Assert.Equal(new[] { "M20x60", "Nut M20", "Washer 20" }, bolts.GetRange(0, 3).ConvertAll(b => b.Name).ToArray());
            // Weights are rounded to 6 places so floating-point noise does not fail the exact
            // array match.
            Assert.Equal(new[] { 1.0, 0.24, 0.08 }, bolts.GetRange(0, 3).ConvertAll(b => System.Math.Round(b.TotalWeight, 6)).ToArray());
            // Refilling with no extra bits resets the lists and brings back the two unexploded M20
            // sets, so no exploded bolts carry over from the run before.
            fill(1, out units, 0);
            Assert.Equal(new[] { "M20", "M20" }, BomModelExtractRepr.BomBolts.ConvertAll(b => b.Name).ToArray());
        }

        [Fact]
        public void DcReportWriterWritesSectionsAsUtf16Xml()
        {
            AstDcReportWriter writer = new AstDcReportWriter();
            writer.StartReport("check");
            // addLine returns -1 until a section exists; after that it returns the line's position
            // counted from 1.
            Assert.Equal(-1, writer.addLine("before any section"));
            writer.addSection("Bolts");
            Assert.Equal(1, writer.addLine("M20"));
            Assert.Equal(2, writer.addLine("M16"));

            string xml = writer.writeXml();
            Assert.StartsWith("<?xml", xml);
            Assert.EndsWith("<DcReport><Section><name>Bolts</name><item>M20</item><item>M16</item></Section></DcReport>", xml);
            string file = Path.GetTempFileName();
            // Writing to a file returns the number of characters, which matches the string's
            // length.
            Assert.Equal(xml.Length, writer.writeXml(file));
            // The file is UTF-16 little-endian with a byte order mark, and GetString keeps that
            // mark as U+FEFF, hence the prefix.
            Assert.Equal("\uFEFF" + xml, Encoding.Unicode.GetString(File.ReadAllBytes(file)));
            File.Delete(file);
        }
    }
}
