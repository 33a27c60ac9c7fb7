/*
 * Holds drawing detail metadata as a kDetail item: parent drawing, main and single part numbers,
 * scale, title, status, style and process. All fields are public and are not populated here; most
 * strings default to empty, and the drawing type defaults to kUnknown.
 */
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomDetailObject : BomItem
    {
        public string ParentDrawingName;
        public string ObjectMPNum;
        public string ObjectSPNum;
        public string DetailScale = string.Empty;
        public string Title = string.Empty;
        public string Status = string.Empty;
        public string ChangedOn = string.Empty;
        public string DetailName = string.Empty;
        public eDrawingType DrawingType = eDrawingType.kUnknown;
        public string DrawingTypeName = string.Empty;
        public string DrawingStyle = string.Empty;
        public string ProcessName = string.Empty;

        public BomDetailObject()
        {
            m_nType = eSteelObjects.kDetail;
        }
    }
}
