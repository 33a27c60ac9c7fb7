/*
 * Holds a key/name pair and a DSTV tag definition read from a database row. A DstvTag copies each
 * column of the row into private fields once at construction. Afterwards only Value can change;
 * the other properties are read-only.
 */
using System.Data;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomDbKeyNamePair
    {
        public int id;
        public string Name;
        public BomDbKeyNamePair(int idC, string NameC)
        {
            id = idC;
            Name = NameC;
        }
    };

    public class DstvTag
    {
        private int m_nKey;
        private string m_strRunName;
        private string m_strType;
        private int m_nEditable;
        private int m_nLength;
        private int m_nDecimal;
        private string m_strValue;

        /// <summary>
        /// The row needs Key, RunName, Type, Editable, Length, Decimal and Value columns. Key,
        /// Length and Decimal are parsed from text, so null or non-numeric cells give 0. RunName,
        /// Type and Value default to an empty string.
        /// </summary>
        public DstvTag(DataRow row)
        {

            int.TryParse(row["Key"].ToString(), out m_nKey);

            m_strRunName = "";
            if (!row.IsNull("RunName"))
            {
                m_strRunName = (string)row["RunName"];
            }
            m_strType = "";
            if (!row.IsNull("Type"))
            {
                m_strType = (string)row["Type"];
            }
            if (!row.IsNull("Editable"))
            {
                // Direct cast, so a non-null Editable cell must hold a boxed int. A null cell
                // leaves 0, meaning not editable.
                m_nEditable = (int)row["Editable"];
            }
            if (!row.IsNull("Length"))
            {
                int.TryParse(row["Length"].ToString(), out m_nLength);
            }
            if (!row.IsNull("Decimal"))
            {
                int.TryParse(row["Decimal"].ToString(), out m_nDecimal);
            }
            m_strValue = "";
            if (!row.IsNull("Value"))
            {
                m_strValue = (string)row["Value"];
            }

        }
        /// <summary>
        /// Copies every field from source, so changing Value on the copy leaves the source
        /// unchanged.
        /// </summary>
        public DstvTag(DstvTag source)
        {
            m_nKey = source.Key;
            m_strRunName = source.RunName;
            m_strType = source.Type;
            m_nEditable = source.Editable;
            m_nLength = source.Length;
            m_nDecimal = source.Decimal;
            m_strValue = source.Value;
        }

        public int Key
        {
            get
            {
                return m_nKey;
            }
        }
        public string RunName
        {
            get
            {
                return m_strRunName;
            }
        }
        public string Type
        {
            get
            {
                return m_strType;
            }
        }
        public int Editable
        {
            get
            {
                return m_nEditable;
            }
        }
        /// <summary>
        /// Any nonzero Editable counts as editable, so 2 gives true and 0 gives false.
        /// </summary>
        public bool isEditable
        {
            get
            {
                return !(m_nEditable == 0);
            }
        }
        public int Length
        {
            get
            {
                return m_nLength;
            }
        }
        public int Decimal
        {
            get
            {
                return m_nDecimal;
            }
        }
        public string Value
        {
            get
            {
                return m_strValue;
            }
            set
            {
                m_strValue = value;
            }
        }


    };
}
