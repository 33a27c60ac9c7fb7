using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DataDynamics.ActiveReports;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Entry of the BOM viewer: makes a report from a template and a model extract and hands it to
    /// the report engine (WMF pages, external BOM file, Excel, HTML or text).
    /// </summary>
    public partial class AsAccess
    {
        // report format (as the viewer passes it)
        const int DRAW_TO_WMF = 1;
        const int CREATE_EXTERNAL_BOM = 2;
        const int EXPORT_TO_EXCEL = 3;
        const int EXPORT_TO_HTML = 4;
        const int EXPORT_TO_TXT = 6;

        private int m_templateKey = -1;
        private eReportLocation m_templateLocation;

        /// <summary>
        /// The file the last report was saved to; empty when none was saved.
        /// </summary>
        public string SavedFilePath { get; private set; }

        /// <summary>
        /// The run name of the last loaded template.
        /// </summary>
        public string TemplateRunName { get; private set; }

        public AsAccess(bool automaticTests, bool silent)
        {
            BomUtils.AutomaticTests = automaticTests;
            BomUtils.RunSilent = silent;
            SavedFilePath = "";
            TemplateRunName = "";
        }

        /// <summary>
        /// Makes the report of the extract with the template and writes it in the given format: to
        /// the detail path when one is given, else to the file the user picks, or (silent, automatic
        /// tests) beside the model extract. WMF pages go to BomUtils.GetGrWmfTempFullPath(page).
        /// The project database is the model file's .mdb in the model folder; the last two arguments
        /// (the viewer passes 0, 0) are not used.
        /// </summary>
        public void CreateBomAs(int extractKey, int templateKey, eReportLocation templateLocation, string modelFolder, string modelFile,
                                ref int outputFormat, string detailFullPathName, int reserved1, int reserved2)
        {
            SavedFilePath = "";
            m_templateKey = templateKey;
            m_templateLocation = templateLocation;

            BomDbAccess.Init(Path.GetFullPath(Path.ChangeExtension(Path.Combine(modelFolder, modelFile), ".mdb")));

            string runName, templateXml, examplePicture, helpText;
            int reportTypeKey, category, availableInQDM;
            BomDbAccess.loadTemplate(templateLocation, templateKey, out runName, out reportTypeKey, out templateXml, out category,
                                     out availableInQDM, out examplePicture, out helpText);
            TemplateRunName = runName ?? "";

            // no template, or no extract: no report
            string extractFile = BomDbAccess.getModelExtractFileName(extractKey);
            if (string.IsNullOrEmpty(templateXml) || string.IsNullOrEmpty(extractFile))
            {
                return;
            }
            extractFile = Path.GetFullPath(Path.Combine(modelFolder, extractFile));
            if (!File.Exists(extractFile))
            {
                return;
            }

            XmlDocument template = new XmlDocument();
            template.LoadXml(templateXml);
            XmlDocument extract = new XmlDocument();
            extract.Load(extractFile);

            string dstv = buildReportData(template.DocumentElement, extract, Path.GetFileNameWithoutExtension(extractFile));

            string targetFile = detailFullPathName;
            bool toFile = outputFormat == CREATE_EXTERNAL_BOM || outputFormat == EXPORT_TO_EXCEL || outputFormat == EXPORT_TO_HTML || outputFormat == EXPORT_TO_TXT;
            if (toFile && string.IsNullOrEmpty(targetFile))
            {
                targetFile = chooseFile(outputFormat, extractFile);
                if (string.IsNullOrEmpty(targetFile))
                {
                    return;
                }
            }

            if (dstv != null)
            {
                // a DSTV template gives the DSTV text itself
                if (toFile)
                {
                    File.WriteAllText(targetFile, dstv);
                    SavedFilePath = targetFile;
                }
                return;
            }

            XmlNode layout = template.DocumentElement.SelectSingleNode("Layout");
            if (layout == null)
            {
                return;
            }
            ActiveReport report = new ActiveReport(layout);
            report.Run(BomUtils.GetProcessXMLFullPath());
            collectUsedObjects(report);

            int format = outputFormat;
            if (format == CREATE_EXTERNAL_BOM)
            {
                // the external BOM file takes the format its extension names
                string ext = Path.GetExtension(targetFile).ToLowerInvariant();
                format = ext.StartsWith(".htm") ? EXPORT_TO_HTML : ext == ".txt" ? EXPORT_TO_TXT : EXPORT_TO_EXCEL;
            }
            switch (format)
            {
                case DRAW_TO_WMF:
                    for (int page = 0; page < report.Pages.Count; page++)
                    {
                        report.ExportWmf(page, BomUtils.GetGrWmfTempFullPath(page + 1));
                    }
                    return;
                case EXPORT_TO_EXCEL:
                    report.ExportExcel(targetFile);
                    break;
                case EXPORT_TO_HTML:
                    report.ExportHtml(targetFile);
                    break;
                case EXPORT_TO_TXT:
                    report.ExportText(targetFile);
                    break;
                case SHOW_THE_BOM:
                    showReport(report, modelFolder);
                    return;
                default:
                    return;
            }
            SavedFilePath = targetFile;
        }

        /// <summary>
        /// Removes the temporary XML data source of this process.
        /// </summary>
        public void DeleteDataSourceFile()
        {
            string dataSource = BomUtils.GetProcessXMLFullPath();
            if (File.Exists(dataSource))
            {
                File.Delete(dataSource);
            }
        }

        /// <summary>
        /// The update request of the last report: the objects it used with their tokens, and the
        /// selection of the extract.
        /// </summary>
        public DSCROOTSCOMLib.UpdReqDerivedObject UpdDerivedObject()
        {
            DSCROOTSCOMLib.UpdReqDerivedObject derivedObject = new DSCROOTSCOMLib.UpdReqDerivedObject();
            derivedObject.TemplateKey = m_templateKey;
            derivedObject.TemplateLocation = (int)m_templateLocation;
            foreach (UpdReqUsedObjData data in BomUpdReqUsedObjDataTracker.m_ObjsInfo.Values)
            {
                derivedObject.AddUsedObj(data.id, (string[])data.tokens.ToArray(typeof(string)), data.m_bHasGeometryTokens ? 1 : 0);
            }
            if (BomModelExtractRepr.m_SelectionObjs != null)
            {
                foreach (string handle in BomModelExtractRepr.m_SelectionObjs)
                {
                    derivedObject.AddSelectionObj(handle);
                }
            }
            return derivedObject;
        }

        /// <summary>
        /// Reads units, sortings and options of the template, fills the extract representation and
        /// writes the XML data source; for a DSTV template returns the DSTV text instead (else null).
        /// </summary>
        private string buildReportData(XmlElement template, XmlDocument extract, string extractName)
        {
            BomUnits bomUnits = new BomUnits();
            bomUnits.ReadUnits(template);
            BomItem.SPSorting = new BomSorting(template, false);
            BomItem.DSorting = new BomSorting(template, false);
            BomMainPart.MPSorting = new BomSorting(template, true);

            XmlElement options = (XmlElement)template.SelectSingleNode("Options") ?? template.OwnerDocument.CreateElement("Options");
            eTemplateType templateType = (eTemplateType)optionInt(options, "TemplateType");
            Dictionary<string, object> mappingList = new Dictionary<string, object>();
            foreach (XmlElement field in template.SelectNodes("Mapping/Field"))
            {
                mappingList.Add(mappingList.Count.ToString(), field.GetAttribute("name"));
            }

            BomDstvGlobalItemTracker.resetAll();
            BomUpdReqUsedObjDataTracker.resetAll();
            BomModelExtractRepr.SetTemplateName(TemplateRunName);
            BomModelExtractRepr.FillModelExtractRepr(extractName, extract, optionInt(options, "VisibleItems"), templateType,
                                                     optionInt(options, "AssemblyLevel") == 1, optionInt(options, "NumPFromMP") == 1,
                                                     optionText(options, "BeamSumName"), optionText(options, "PlateSumName"),
                                                     optionText(options, "GratingSumName"), ref mappingList, options.GetAttribute("Tag"));
            if (templateType == eTemplateType.kNormal || templateType == eTemplateType.kSummaryList || templateType == eTemplateType.kSummaryTypesList)
            {
                BomModelExtractRepr.FillSummaryNameForGlobalObjects(ref bomUnits);
            }

            if (BomModelExtractRepr.IsDstvTemplate())
            {
                BomDstvTemplate dstvTemplate = new BomDstvTemplate(template);
                string dstv;
                BomModelExtractRepr.writeDstv(ref bomUnits, ref dstvTemplate, out dstv);
                return dstv;
            }
            BomModelExtractRepr.WriteXml(ref bomUnits);
            return null;
        }

        private static int optionInt(XmlElement options, string name)
        {
            int value;
            int.TryParse(options.GetAttribute(name), out value);
            return value;
        }

        private static string optionText(XmlElement options, string name)
        {
            return options.HasAttribute(name) ? options.GetAttribute(name) : null;
        }

        /// <summary>
        /// Registers the report's objects with the data fields its layout binds to them (the header
        /// fields apart), for the update request.
        /// </summary>
        private static void collectUsedObjects(ActiveReport report)
        {
            ArrayList itemTokens = new ArrayList();
            ArrayList headerTokens = new ArrayList();
            foreach (Section section in report.Sections)
            {
                foreach (ARControl control in section.Controls)
                {
                    fieldContentStruct field = new fieldContentStruct(control);
                    if (field.m_bIsTextBox && field.IsUserTextField && field.m_DataField.Length > 0)
                    {
                        ArrayList tokens = field.m_DataField.StartsWith("//header/") ? headerTokens : itemTokens;
                        string token = field.m_DataField.Substring(field.m_DataField.LastIndexOf('/') + 1);
                        if (!tokens.Contains(token))
                        {
                            tokens.Add(token);
                        }
                    }
                }
            }
            BomUpdReqUsedObjDataTracker.m_UsedHeaderTokens = headerTokens;
            foreach (BomItem item in BomModelExtractRepr.getAllObjects())
            {
                if (!item.bHideFromOutput && !string.IsNullOrEmpty(item.UpdReqUsedIds))
                {
                    BomUpdReqUsedObjDataTracker.addTokensFromItem(item, itemTokens);
                }
            }
        }

        /// <summary>
        /// The file to write: beside the model extract when silent (or in automatic tests), else the
        /// one the user picks ("" when cancelled).
        /// </summary>
        private static string chooseFile(int outputFormat, string extractFile)
        {
            string ext = outputFormat == EXPORT_TO_HTML ? ".html" : outputFormat == EXPORT_TO_TXT ? ".txt" : ".xlsx";
            if (BomUtils.RunSilent || BomUtils.AutomaticTests)
            {
                return Path.ChangeExtension(extractFile, ext);
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = ext;
                dialog.Filter = "*" + ext + "|*" + ext;
                dialog.FileName = Path.GetFileNameWithoutExtension(extractFile) + ext;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}
