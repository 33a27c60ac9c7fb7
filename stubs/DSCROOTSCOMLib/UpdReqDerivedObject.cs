// Stand-in for the host's COM type library DSCROOTSCOMLib, update-request part: the objects and
// tokens a derived document (report) used, handed back to the host.
using System.Collections.Generic;

namespace DSCROOTSCOMLib
{
    public class UpdReqUsedObj
    {
        private readonly List<string> m_tokens = new List<string>();

        public UpdReqUsedObj(string objectId, IEnumerable<string> tokens, int hasGeometryTokens)
        {
            ObjectId = objectId;
            if (tokens != null)
                m_tokens.AddRange(tokens);
            HasGeometryTokens = hasGeometryTokens;
        }

        public string ObjectId { get; private set; }
        public int TokensLength { get { return m_tokens.Count; } }
        public int HasGeometryTokens { get; private set; }

        public string get_token(int index)
        {
            return m_tokens[index];
        }
    }

    public class UpdReqDerivedObject : AstSTEELAUTOMATIONLib.IUpdReqDerivedObject
    {
        private readonly List<UpdReqUsedObj> m_usedObjs = new List<UpdReqUsedObj>();
        private readonly List<string> m_selection = new List<string>();

        public string FullModelName { get; set; }
        public string RelativeDocName { get; set; }
        public string TemplateRunName { get; set; }
        public int TemplateKey { get; set; }
        public int TemplateLocation { get; set; }
        public int UsedObjLength { get { return m_usedObjs.Count; } }
        public int SelectionLength { get { return m_selection.Count; } }

        public void AddUsedObj(string objectId, string[] tokens, int hasGeometryTokens)
        {
            m_usedObjs.Add(new UpdReqUsedObj(objectId, tokens, hasGeometryTokens));
        }

        public void AddSelectionObj(string objectId)
        {
            m_selection.Add(objectId);
        }

        public UpdReqUsedObj get_UsedObj(int index)
        {
            return m_usedObjs[index];
        }

        public string get_SelectionObj(int index)
        {
            return m_selection[index];
        }
    }
}
