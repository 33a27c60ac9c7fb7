using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Sums of numeric values written for the children of a report element.
    /// </summary>
    public class LogicSummaryInfo
    {
        private readonly Dictionary<string, double> m_values = new Dictionary<string, double>();

        public IDictionary<string, double> Values { get { return m_values; } }

        public void AddChildValue(string name, double value)
        {
            double sum;
            m_values.TryGetValue(name, out sum);
            m_values[name] = sum + value;
        }

        public void AddChildValue(string name, long value)
        {
            AddChildValue(name, (double)value);
        }

        public void AddValuesFrom(LogicSummaryInfo other)
        {
            foreach (KeyValuePair<string, double> pair in other.m_values)
                AddChildValue(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// The token values (attribute name without '%' -> value) of a report object, used to expand
    /// template mappings and DSTV tags. A set made from a parent starts with the parent's values.
    /// </summary>
    public class BomLogicAttributeSet
    {
        private readonly Dictionary<string, object> m_attrs = new Dictionary<string, object>();

        /// <summary>
        /// The token names the evaluated DSTV tags used.
        /// </summary>
        public ArrayList EvaluatedDstvTokens = new ArrayList();

        public BomLogicAttributeSet()
        {
        }

        public BomLogicAttributeSet(BomLogicAttributeSet parent)
        {
            if (parent != null)
            {
                foreach (KeyValuePair<string, object> pair in parent.m_attrs)
                    m_attrs[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Adds a token; a token that has a value already keeps it unless the new value is not empty.
        /// </summary>
        public void AddAttr(string name, object value)
        {
            object old;
            if (m_attrs.TryGetValue(name, out old) && old != null && old.ToString().Length > 0 && (value == null || value.ToString().Length == 0))
                return;
            m_attrs[name] = value;
        }

        public void SetAttr(string name, object value)
        {
            m_attrs[name] = value;
        }

        public Dictionary<string, object> getDictionary()
        {
            return m_attrs;
        }

        /// <summary>
        /// Builds the token evaluator holding every attribute of the set.
        /// </summary>
        public void FillTokens(out GenericString tokens)
        {
            tokens = new GenericStringClass();
            StringArray names = new StringArrayClass();
            names.setLength(0);
            foreach (KeyValuePair<string, object> pair in m_attrs)
            {
                string name = pair.Key;
                string value = pair.Value == null ? "" : Convert.ToString(pair.Value, CultureInfo.CurrentCulture);
                names.sAppend(ref name);
                tokens.sAddSEntry(ref name, ref value, eEntry.kNewEntry);
            }
            tokens.setStringsArray(names);
        }

        /// <summary>
        /// Expands the tag's value and formats it: numeric tags (Type "N") get Decimal decimals,
        /// a Length greater than 0 cuts the text; an empty result becomes a space when asked.
        /// </summary>
        public string EvaluateDstvTagItem(ref GenericString tokens, ref DstvTag tag, bool spaceForEmpty)
        {
            foreach (string name in m_attrs.Keys)
            {
                if (tag.Value.IndexOf("%" + name, StringComparison.Ordinal) >= 0 && !EvaluatedDstvTokens.Contains(name))
                    EvaluatedDstvTokens.Add(name);
            }
            StringWrap wrap = new StringWrapClass();
            wrap.text = tag.Value;
            tokens.create(wrap);
            string value = wrap.text.Trim();
            double number;
            if (string.Compare(tag.Type, "N", StringComparison.OrdinalIgnoreCase) == 0 && value.Length > 0
                && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                value = number.ToString("F" + Math.Max(0, tag.Decimal).ToString(), CultureInfo.InvariantCulture);
            if (tag.Length > 0 && value.Length > tag.Length)
                value = value.Substring(0, tag.Length);
            if (value.Length == 0 && spaceForEmpty)
                value = " ";
            return value;
        }
    }
}
