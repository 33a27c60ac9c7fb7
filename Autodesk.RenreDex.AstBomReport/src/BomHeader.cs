/*
 * Holds the project fields of a model extract header, each read from the text of the header's
 * child element of the same name. A null header leaves every field at its default except Extract.
 * Template, TemplateType and the numeric totals are not set here and start at "" or 0.
 */
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Project data of the model extract header (child elements named like the fields) plus the
    /// totals the report adds up.
    /// </summary>
    public class BomHeader
    {
        public string Name = "", Number = "", Client = "", Building = "", BuildingLocation = "", Contractor = "";
        public string DateConstruction = "", DateOrder = "", Designer = "", Detailer = "", ModelFilename = "";
        public string UserProjAttr1 = "", UserProjAttr2 = "", UserProjAttr3 = "", UserProjAttr4 = "", UserProjAttr5 = "";
        public string Extract = "", ExtractId = "", Update = "", UpdateIndexId = "", Template = "";
        public int TemplateType;
        public long Amount, AmountBolts, MainAmount;
        public double Weight, ExactWeight, Paint, Price;
        public int NumberOfDrawings, NumberOfDetails, NumberOfMPs, NumberOfSPs, NumberOfOverviews;

        public BomHeader(XmlNode header, string modelExtractName)
        {
            // Extract is set before the null check, so even an extract without a header keeps its
            // name; null becomes "".
            Extract = modelExtractName ?? "";
            if (header == null)
                return;
            Name = text(header, "Name", Name);
            Number = text(header, "Number", Number);
            Client = text(header, "Client", Client);
            Building = text(header, "Building", Building);
            BuildingLocation = text(header, "BuildingLocation", BuildingLocation);
            Contractor = text(header, "Contractor", Contractor);
            DateConstruction = text(header, "DateConstruction", DateConstruction);
            DateOrder = text(header, "DateOrder", DateOrder);
            Designer = text(header, "Designer", Designer);
            Detailer = text(header, "Detailer", Detailer);
            ModelFilename = text(header, "ModelFilename", ModelFilename);
            UserProjAttr1 = text(header, "UserProjAttr1", UserProjAttr1);
            UserProjAttr2 = text(header, "UserProjAttr2", UserProjAttr2);
            UserProjAttr3 = text(header, "UserProjAttr3", UserProjAttr3);
            UserProjAttr4 = text(header, "UserProjAttr4", UserProjAttr4);
            UserProjAttr5 = text(header, "UserProjAttr5", UserProjAttr5);
            ExtractId = text(header, "ExtractId", ExtractId);
            Update = text(header, "Update", Update);
            UpdateIndexId = text(header, "UpdateIndexId", UpdateIndexId);
        }

        private static string text(XmlNode header, string name, string defaultValue)
        {
            // Only a direct child element matches. A missing one keeps the default, so no <Client>
            // leaves Client "", and <Client/> also gives "".
            XmlNode node = header.SelectSingleNode(name);
            // InnerText joins all descendant text, so nested markup is flattened into one string.
            return node == null ? defaultValue : node.InnerText;
        }
    }
}
