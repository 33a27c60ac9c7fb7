/*
 * Loads the template mapping rows (run name, kernel, value text) from the add-in's mapping table
 * on first use and caches them in a static array. It then answers two queries: whether a run name
 * is a mapping field, and which value a kernel maps to at a given level. This class does not
 * reload the cache, so later table changes are not seen after the first access.
 */
using System;
using System.Data;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Holds one mapping row unchanged. The loader passes an empty string for any database null.
    /// </summary>
    public class TemplateMappingItem
    {
        private string m_RunName;
        private string m_Kernel;
        private string m_Values;

        public TemplateMappingItem(
            string _RunName,
            string _Kernel,
            string _Values)
        {
            this.m_RunName = _RunName;
            this.m_Kernel = _Kernel;
            this.m_Values = _Values;
        }

        public string RunName
        {
            get
            {
                return this.m_RunName;
            }
        }

        public string Kernel
        {
            get
            {
                return this.m_Kernel;
            }
        }

        public string Values
        {
            get
            {
                return this.m_Values;
            }
        }
                
    }

    public static class TemplateMapping
    {
        private static TemplateMappingItem[] m_MappingItems; 

        public static TemplateMappingItem[] MappingItems
        {
            get
            {
                // The table is read only on the first access. The array is sized to the row count,
                // so each row fills exactly one slot.
                if (m_MappingItems == null)
                {
                    DataTable dataTable = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorCurrentAddIn.Instance.getTemplateMappingTable();

                    m_MappingItems = new TemplateMappingItem[dataTable.Rows.Count];

                    int index = 0;

                    foreach (DataRow row in dataTable.Rows)
                    {
                        string runName = "";

                        if (!row.IsNull("RunName"))
                        {
                            runName = (System.String)row["RunName"];
                        }

                        string kernel = "";

                        if (!row.IsNull("Kernel"))
                        {
                            kernel = (System.String)row["Kernel"];
                        }

                        string values = "";

                        if (!row.IsNull("Values"))
                        {
                            values = (System.String)row["Values"];
                        }

                        m_MappingItems[index] = new TemplateMappingItem(runName, kernel, values);
                        index++;
                    }
                }
                
                return m_MappingItems;
            }
        }

        /// <summary>
        /// Uses the first item whose Kernel matches ignoring case; with no match the text is empty
        /// and the result is empty. Example: values
        /// "&lt;Mapping&gt;&lt;Key&gt;A&lt;/Key&gt;&lt;Key&gt;B&lt;/Key&gt;&lt;/Mapping&gt;" split
        /// on "&lt;Key&gt;" into "&lt;Mapping&gt;", "A&lt;/Key&gt;" and
        /// "B&lt;/Key&gt;&lt;/Mapping&gt;". After tag removal these become "", "A" and "B". Level 0
        /// gives "A", level 1 gives "B", and level 2 gives "".
        /// </summary>
        public static string FindMappingValue(string _strKernel, int level)
        {
            string strMapping = "";
            string ret = "";

            foreach (TemplateMappingItem item in MappingItems)
            {
                if (String.Compare(item.Kernel, _strKernel, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    strMapping = item.Values;
                    break;
                }
            }

            string[] splitString = strMapping.Split(new string[] { "<Key>" }, System.StringSplitOptions.None);

            //remove Mapping tags
            for (int i = 0; i < splitString.Length; i++)
            {
                splitString[i] = splitString[i].Replace("<Mapping>", "");
                splitString[i] = splitString[i].Replace("</Mapping>", "");
                splitString[i] = splitString[i].Replace("<Key>", "");
                splitString[i] = splitString[i].Replace("</Key>", "");
                // Line breaks and the bell character are stripped so that values stored across
                // lines compare as single-line text.
                splitString[i] = splitString[i].Replace("\n", "");
                splitString[i] = splitString[i].Replace("\r", "");
                splitString[i] = splitString[i].Replace("\a", "");
            }

            // The +1 skips the text before the first <Key>. A level past the last key returns an
            // empty string.
            if (level + 1 < splitString.Length)
            {
                ret = splitString[level + 1];
            }

            return ret;
        }

        public static bool isMappingField(string mappRunName)
        {
            foreach (TemplateMappingItem item in MappingItems)
            {
                // Unlike the kernel lookup, this comparison is exact and case-sensitive.
                if (mappRunName == item.RunName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
