// Stand-in for the host's COM type library DSCROOTSCOMLib, token strings part: StringArray (the
// token names a pattern may use), StringWrap (a pattern text) and GenericString, which expands the
// %Token patterns of summary names, template mappings, DSTV tags and bolt expressions from the
// values it was given.
using System.Collections.Generic;
using System.Text;

namespace DSCROOTSCOMLib
{
    public enum eEntry
    {
        kIStr = 0,
        kNewEntry = 1,
    }

    public interface IStringArray
    {
        void setLength(int length);
        void sAppend(ref string text);
    }

    public class StringArray : IStringArray
    {
        internal readonly List<string> items = new List<string>();

        public void setLength(int length)
        {
            while (items.Count > length) items.RemoveAt(items.Count - 1);
            while (items.Count < length) items.Add("");
        }

        public void sAppend(ref string text)
        {
            items.Add(text);
        }
    }

    public class StringArrayClass : StringArray
    {
    }

    public class StringWrap
    {
        public string text { get; set; }
    }

    public class StringWrapClass : StringWrap
    {
    }

    public interface IGenericString
    {
        void setStringsArray(StringArray names);
        void sAddSEntry(ref string name, ref string value, eEntry entry);
        void create(StringWrap pattern);
    }

    /// <summary>
    /// Token names come from the strings array and from the entries; "%Name" is replaced by the
    /// value of the longest name that follows the '%' (empty for a name without value). Text
    /// that names no token is kept as it is.
    /// </summary>
    public class GenericString : IGenericString
    {
        private StringArray m_names = new StringArray();
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public void setStringsArray(StringArray names)
        {
            m_names = names ?? new StringArray();
        }

        public void sAddSEntry(ref string name, ref string value, eEntry entry)
        {
            m_values[name] = value ?? "";
        }

        public void create(StringWrap pattern)
        {
            string text = pattern.text ?? "";
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                string token = text[i] == '%' ? findToken(text, i + 1) : null;
                if (token == null)
                {
                    result.Append(text[i++]);
                    continue;
                }
                string value;
                m_values.TryGetValue(token, out value);
                result.Append(value);
                i += token.Length + 1;
            }
            pattern.text = result.ToString();
        }

        private string findToken(string text, int start)
        {
            string best = null;
            foreach (string name in allNames())
            {
                if (!string.IsNullOrEmpty(name) && (best == null || name.Length > best.Length)
                    && string.CompareOrdinal(text, start, name, 0, name.Length) == 0 && start + name.Length <= text.Length)
                    best = name;
            }
            return best;
        }

        private IEnumerable<string> allNames()
        {
            foreach (string name in m_names.items) yield return name;
            foreach (string name in m_values.Keys) yield return name;
        }
    }

    public class GenericStringClass : GenericString
    {
    }
}
