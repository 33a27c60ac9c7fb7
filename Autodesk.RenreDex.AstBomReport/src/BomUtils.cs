using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using System.Xml;

using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AstBomReport
{
    internal static class BomUtils
    {
        public static System.Globalization.NumberFormatInfo m_OriginalNumberFormat;
        
        public static bool AutomaticTests { get; set; }
        public static bool RunSilent { get; set; }

        public static XmlAttribute FindAttributeByName(XmlAttributeCollection listNodes, string nodeName)
        {
            // Returns null when the collection has no attribute with this name.
            return listNodes[nodeName];
        }

        /// <summary>
        /// This will return 1 if d1 is lower than d2, 0 if they are equals and -1 otherwise
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns> see description</returns>
        public static int isLower(double d1, double d2, bool bSortUp)
        {
            // Despite the name, the result is 1 when d1 < d2, -1 when d1 > d2 and 0 when equal;
            // with bSortUp false the sign is flipped, giving the usual CompareTo sign.
            int res = 1;
            // object.Equals boxes both values. NaN equals NaN here, and a NaN compared with a
            // number falls through to 1, because d1 > d2 is false.
            if (object.Equals(d1, d2))
            {
                res = 0;
            }
            else if (d1 > d2)
            {
                res = -1;
            }
            if (!bSortUp)
            {
                res = -res;
            }
            return res;
        }

        /// <summary>
        /// This will return 1 if s1 is lower than s2, 0 if they are equals and -1 otherwise
        /// order for two first will be reversed if numberUp is true
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns> see description</returns>
        public static int isLower(string s1, string s2, bool bSortUp)
        {
            // Null or empty strings return -1 or 1 without regard to bSortUp, so in descending
            // order they keep the same side as in ascending order.
            if (string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s2))
            { return 0; }
            if (string.IsNullOrEmpty(s1))
            { return -1; }
            if (string.IsNullOrEmpty(s2))
            { return 1; }
            if (s1 == s2)
            { return 0; }
            // special case
            int s1Len = s1.Length;
            int s2Len = s2.Length;
            // A lone "-" is handled before the main loop and is ordered like an empty string.
            if ((s1Len == 1) && (s1[0] == '-'))
            { return -1; }
            if ((s2Len == 1) && (s2[0] == '-'))
            { return 1; }
            // main case 

            int i1 = 0;
            int i2 = 0;
            char c1;
            char c2;
            char[] tmp1;
            char[] tmp2;
            int N;
            // Each pass takes one run of digits or one run of non-digits from each string and
            // compares them. Digit runs are compared as numbers, so with bSortUp "A9" vs "A10"
            // returns 1, because 9 < 10.
            do
            {
                c1 = s1[i1];
                c2 = s2[i2];
                // The buffer has the full string length, so new string(tmp1) keeps trailing '\0'
                // padding. Text runs are therefore compared with that padding included.
                tmp1 = new char[s1Len];
                N = 0;
                do
                {
                    tmp1[N++] = c1;
                    if (++i1 >= s1Len)
                    {
                        break;
                    }
                    c1 = s1[i1];
                } while (char.IsDigit(c1) == char.IsDigit(tmp1[0]));
                tmp2 = new char[s2Len];
                N = 0;
                do
                {
                    tmp2[N++] = c2;
                    if (++i2 >= s2Len)
                    {
                        break;
                    }
                    c2 = s2[i2];
                } while (char.IsDigit(c2) == char.IsDigit(tmp2[0]));
                string s1_loc = new string(tmp1);
                string s2_loc = new string(tmp2);
                int localres;
                if (char.IsDigit(tmp1[0]) && char.IsDigit(tmp2[0]))
                {
                    long long1;
                    long long2;
                    // A digit run too long for a long fails TryParse and counts as 0. char.IsDigit
                    // also accepts non-ASCII digits.
                    long.TryParse(s1_loc, out long1);
                    long.TryParse(s2_loc, out long2);
                    localres = long1.CompareTo(long2);
                }
                else
                {
                    localres = s1_loc.CompareTo(s2_loc);
                }
                if (0 != localres)
                {
                    // With bSortUp the sign is the reverse of CompareTo, so 1 means s1 sorts
                    // before s2; the quicksorts rely on this 1 / -1 convention.
                    return (bSortUp) ? -localres : localres;
                }
            } while ((i1 < s1Len) && (i2 < s2Len));
            // When all compared runs are equal, length decides: with bSortUp the shorter string
            // gives a positive result and sorts first. The result here is only -1, 0 or 1.
            if (bSortUp)
            {
                return Math.Sign(s2Len - s1Len);
            }
            else
            {
                return Math.Sign(s1Len - s2Len);
            }
        }

        /// <summary>
        /// Must return less or equal than 0 if s1 is lower than s2.
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static int BomItemIsLower(string[] s1, string[] s2, BomSorting sorting)
        {
            // Result convention: 1 means s1 sorts before s2, -1 after, 0 equal. The quicksorts
            // test for exactly 1 and -1.
            int res = 1;
            if ((null == s1) && (null == s2))
            { res = 0; }
            else if (null == s1)
            { res = -1; }
            else if (null == s2)
            { res = 1; }
            else
            {
                int L1 = s1.Length;
                int L2 = s2.Length;
                int Lmin = L1;
                if (L2 < L1) Lmin = L2;
                res = 0;
                // Length only decides when every shared column compares equal; any non-zero column
                // result replaces this value.
                if (L1 != L2)
                {
                    res = (L1 < L2) ? 1 : -1;
                }
                for (int i = 0; i < Lmin; ++i)
                {
                    string str1 = s1[i];
                    string str2 = s2[i];
                    if (!(string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str2)))
                    {
                        // sorting.SortType is indexed by column, so it must hold at least as many
                        // entries as the shorter array.
                        if (sorting.SortType[i] == eSortType.kNormal)
                        {
                            // res between LessOrEqualThan 
                            res = isLower(str1, str2, eSortingDirection.kUp == sorting.direction);
                            // This is flipped once here and once more after the loop. For kDown,
                            // isLower already returns the inverted sign, so the column's final
                            // sign comes out of both flips.
                            if (eSortingDirection.kDown == sorting.direction)
                            { res = -res; }
                        }
                        else if (sorting.SortType[i] == eSortType.kNumericOnly)
                        {
                            double d1 = 0;
                            double d2 = 0;
                            // Values that fail to parse count as 0 and compare equal to a real 0.
                            double.TryParse(str1, out d1);
                            double.TryParse(str2, out d2);
                            // res between LessOrEqualThan 
                            res = isLower(d1, d2, eSortingDirection.kUp == sorting.direction);
                            if (eSortingDirection.kDown == sorting.direction)
                            { res = -res; }
                        }
                        else
                        {
                            // This column uses culture-sensitive string comparison, and the result
                            // is mapped to the 1 / -1 convention; 0 when equal.
                            int rescomp = str1.CompareTo(str2);
                            if (rescomp > 0)
                            {
                                res = -1;
                            }
                            else if (rescomp < 0)
                            {
                                res = 1;
                            }
                            else
                            {
                                res = 0;
                            }
                        }
                    }
                    else
                    {
                        // An empty column sorts after a filled one in ascending order: str1 empty
                        // gives -1.
                        if ((string.IsNullOrEmpty(str1)) && (string.IsNullOrEmpty(str2)))
                        { res = 0; }
                        else if (string.IsNullOrEmpty(str1))
                        { res = -1; }
                        else
                        { res = 1; }
                    }
                    if (0 != res)
                        break;
                }
            }
            // For kDown the whole result is inverted, including the null-array and length cases,
            // so descending order reverses those as well.
            if (eSortingDirection.kDown == sorting.direction)
            {
                res = -res;
            }
            return res;
        }

        /// <summary>
        /// Sort an ArrayList based on the BomLogicGroup lexical Sort string array
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortBomLogicGroupDetailDrawings(ArrayList srcArray, int startPos, int endPos, bool bUseSPSorting)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string[] tempcv;
                // The pivot keys are copied before partitioning, so the swaps below cannot change
                // which keys are compared against.
                tempcv = ((BomLogicGroupDetailDrawing)srcArray[(startPos + endPos) / 2]).DetailDrawing.strLexSort;
                BomSorting aSorting = BomItem.SPSorting;
                if (!bUseSPSorting)
                {
                    aSorting = BomItem.DSorting;
                }
                do
                {
                    // The scans advance only on strict 1 and -1 results, so items equal to the
                    // pivot stop both scans and are swapped. This keeps i and j inside the segment
                    // because the pivot itself stops them.
                    while (BomUtils.BomItemIsLower(((BomLogicGroupDetailDrawing)srcArray[i]).DetailDrawing.strLexSort, tempcv, aSorting) == 1)
                    { i++; }
                    while (BomUtils.BomItemIsLower(((BomLogicGroupDetailDrawing)srcArray[j]).DetailDrawing.strLexSort, tempcv, aSorting) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        BomLogicGroupDetailDrawing swapItem = (BomLogicGroupDetailDrawing)srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                // Recursion depth grows with partition imbalance; already ordered input still
                // splits around the middle pivot.
                if (startPos < j)
                { QSortBomLogicGroupDetailDrawings(srcArray, startPos, j, bUseSPSorting); }
                if (i < endPos)
                { QSortBomLogicGroupDetailDrawings(srcArray, i, endPos, bUseSPSorting); }
            }

        }
        /// <summary>
        /// Sort an ArrayList based on the BomLogicItem lexical Sort string array
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortBomLogicItems(ArrayList srcArray, int startPos, int endPos)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string[] tempcv;
                // Items are always ordered with BomItem.SPSorting here.
                tempcv = ((BomLogicItem)srcArray[(startPos + endPos) / 2]).m_myItem.strLexSort;
                do
                {
                    while (BomUtils.BomItemIsLower(((BomLogicItem)srcArray[i]).m_myItem.strLexSort, tempcv, BomItem.SPSorting) == 1)
                    { i++; }
                    while (BomUtils.BomItemIsLower(((BomLogicItem)srcArray[j]).m_myItem.strLexSort, tempcv, BomItem.SPSorting) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        BomLogicItem swapItem = (BomLogicItem)srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                if (startPos < j)
                { QSortBomLogicItems(srcArray, startPos, j); }
                if (i < endPos)
                { QSortBomLogicItems(srcArray, i, endPos); }
            }

        }
        /// <summary>
        /// Sort an ArrayList based on the BomItem lexical Sort string array
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortBomItems(ArrayList srcArray, int startPos, int endPos, ref BomItem swapItem, bool bUseDSorting)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string[] tempcv;
                tempcv = ((BomItem)srcArray[(startPos + endPos) / 2]).strLexSort;
                BomSorting aSorting = BomItem.SPSorting;
                if (bUseDSorting)
                {
                    aSorting = BomItem.DSorting;
                }
                do
                {
                    while (BomUtils.BomItemIsLower(((BomItem)srcArray[i]).strLexSort, tempcv, aSorting) == 1)
                    { i++; }
                    while (BomUtils.BomItemIsLower(((BomItem)srcArray[j]).strLexSort, tempcv, aSorting) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        // swapItem is passed by reference, so after the sort it holds the last
                        // item swapped. Callers must not expect its earlier value.
                        swapItem = (BomItem)srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                if (startPos < j)
                { QSortBomItems(srcArray, startPos, j, ref swapItem, bUseDSorting); }
                if (i < endPos)
                { QSortBomItems(srcArray, i, endPos, ref swapItem, bUseDSorting); }
            }

        }
        /// <summary>
        /// Sort an ArrayList based on the BomItem lexical Sort string array
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortBomItems(BomItem[] srcArray, int startPos, int endPos, ref BomItem swapItem, bool bUseDSorting)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string[] tempcv;
                // This overload is the same as the ArrayList one, applied to an array.
                tempcv = ((BomItem)srcArray[(startPos + endPos) / 2]).strLexSort;
                BomSorting aSorting = BomItem.SPSorting;
                if (bUseDSorting)
                {
                    aSorting = BomItem.DSorting;
                }
                do
                {
                    while (BomUtils.BomItemIsLower(((BomItem)srcArray[i]).strLexSort, tempcv, aSorting) == 1)
                    { i++; }
                    while (BomUtils.BomItemIsLower(((BomItem)srcArray[j]).strLexSort, tempcv, aSorting) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        swapItem = (BomItem)srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                if (startPos < j)
                { QSortBomItems(srcArray, startPos, j, ref swapItem, bUseDSorting); }
                if (i < endPos)
                { QSortBomItems(srcArray, i, endPos, ref swapItem, bUseDSorting); }
            }

        }
        /// <summary>
        /// Sort an ArrayList based on the BomAssembly name
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortAssemblies(List<BomAssembly> srcArray, int startPos, int endPos, ref BomAssembly swapItem)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string tempcv;
                // Assemblies are ordered by name with isLower in ascending mode, so 1 means
                // before. A null Name follows the empty-string rules of isLower.
                tempcv = srcArray[(startPos + endPos) / 2].Name;
                do
                {
                    while (BomUtils.isLower(srcArray[i].Name, tempcv, true) == 1)
                    { i++; }
                    while (BomUtils.isLower(srcArray[j].Name, tempcv, true) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        swapItem = srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                if (startPos < j)
                { QSortAssemblies(srcArray, startPos, j, ref swapItem); }
                if (i < endPos)
                { QSortAssemblies(srcArray, i, endPos, ref swapItem); }
            }

        }
        /// <summary>
        /// Sort an ArrayList based on the BomMainPart name
        /// </summary>
        /// <param name="srcArray"> arraylist to sort</param>
        /// <param name="startPos"> segment start</param>
        /// <param name="endPos"> segment end</param>
        public static void QSortMainParts(List<BomMainPart> srcArray, int startPos, int endPos, ref BomMainPart swapItem)
        {
            int i = startPos;
            int j = endPos;

            if (i < j)
            {
                string[] tempcv;

                // Main parts use their own key array and BomMainPart.MPSorting, not the item
                // sortings.
                tempcv = srcArray[(startPos + endPos) / 2].m_strMPLexSort;

                do
                {
                    while (BomUtils.BomItemIsLower(srcArray[i].m_strMPLexSort, tempcv, BomMainPart.MPSorting) == 1)
                    { i++; }
                    while (BomUtils.BomItemIsLower(srcArray[j].m_strMPLexSort, tempcv, BomMainPart.MPSorting) == -1)
                    { j--; }

                    if (i <= j)
                    {
                        swapItem = srcArray[i];
                        srcArray[i] = srcArray[j];
                        srcArray[j] = swapItem;
                        i++; j--;
                    }
                }
                while (i <= j);
                if (startPos < j)
                { QSortMainParts(srcArray, startPos, j, ref swapItem); }
                if (i < endPos)
                { QSortMainParts(srcArray, i, endPos, ref swapItem); }
            }
        }
        /// <summary>
        /// To get the file name to write into from the.
        /// </summary>
        /// <returns>the file name with path</returns>
        public static string GetProcessXMLFullPath()
        {
            // Path.GetTempPath ends with a separator, so plain concatenation is enough here.
            string fullPath = Path.GetTempPath() + Autodesk.RenreDex.AstBomReport.Properties.Settings.Default.XmlDataSource;
            // The last four characters are removed on the assumption that the setting ends with a
            // 4-character extension such as ".xml". A shorter value makes Remove throw.
            fullPath = fullPath.Remove(fullPath.Length - 4);
            // The process id keeps concurrent runs from sharing one temporary file.
            fullPath += System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + ".xml";
            return fullPath;
        }
        /// <summary>
        /// construct the full path filename for the wmf temp file
        /// </summary>
        /// <param name="nIndex">the index</param>
        /// <returns>return the full path filename</returns>
        public static string GetGrWmfTempFullPath(int nIndex)
        {
            // The name combines process id and index, so each index gets its own file for each
            // process.
            string tempFullFileNname = Path.GetTempPath() + "grWmfTemp_" + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() +
                                        "_" + nIndex.ToString() + ".wmf";
            return tempFullFileNname;
        }

        /// <summary>
        /// Gets the left part of the string.
        /// </summary>
        /// <param name="text">the input string</param>
        /// <param name="length">the expected length</param>
        /// <returns>the shortten string</returns>
        public static string Left(string text, int length)
        {
            // Check if the value is valid
            if (length < 0)
            {
                // Throw an exception if value is invalid
                throw new ArgumentOutOfRangeException("length", length, "length must be > 0");
            }
            else if (length == 0 || text.Length == 0)
            {
                // Optimization.. no need to go through everything
                // if length is 0 or else return empty
                return "";
            }
            else if (text.Length <= length)
            {
                // No need for complex processing if the legth of
                // the string is shorter than the length we want to get
                return text;
            }
            else
            {
                // return the result of the operation
                return text.Substring(0, length);
            }
        }

        /// <summary>
        /// Checks if the string contains only digits, comma and point.
        /// </summary>
        /// <param name="str">the string</param>
        /// <returns>the result of the check</returns>
        public static bool IsNumeric(string str)
        {
            bool bIsNumeric = true;

            // Only ASCII digits, '.' and ',' are accepted. The sign, spaces and order are not
            // checked, so "1,.2" passes. An empty string returns true and null throws.
            string authorisedChars = "0123456789.,";
            
            // pour chaque caractere 
            for (int nNum = 0; nNum < str.Length; nNum++)
            {
                // on vérifie si le caractere est chiffre ou pas 
                if (!(authorisedChars.Contains(str.Substring(nNum, 1))))
                {
                    // not a numeric
                    bIsNumeric = false;
                    break;
                }
            }
            return bIsNumeric;
        }


        /// <summary>
        /// Checks if the object type bit is one in the visibilyt mask.
        /// </summary>
        /// <param name="nVisibleItemsMask">the vilibility mask</param>
        /// <param name="nObj">the object type bit</param>
        /// <returns>the check result</returns>
        public static bool IsItemPresent(int nVisibleItemsMask, int nObj)
        { return ((nVisibleItemsMask & (1 << nObj)) != 0); }
    }

    /// <summary>
    /// Information about field content in template
    /// </summary>
    public class fieldContentStruct
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public fieldContentStruct(DataDynamics.ActiveReports.ARControl ctrl)
        {
            // The test uses the exact type name, so a subclass of TextBox is not treated as a
            // textbox.
            m_bIsTextBox = (ctrl.GetType().ToString() == "DataDynamics.ActiveReports.TextBox");

            // Empty values are not copied, so the field keeps its "" initializer, never null.
            if (!string.IsNullOrEmpty(ctrl.DataField))
            {
                m_DataField = ctrl.DataField;
            }
            if (m_bIsTextBox)
            {
                m_TextBoxRole = eTextBoxRole.kUserText;
                DataDynamics.ActiveReports.TextBox tb = (DataDynamics.ActiveReports.TextBox)ctrl;
                if (!string.IsNullOrEmpty(tb.Text))
                {
                    m_Text = tb.Text;
                }

                // For page-count summaries, SummaryRunning.All marks the current page number
                // field; any other running mode marks the total number of pages.
                if (tb.SummaryType == DataDynamics.ActiveReports.SummaryType.PageCount)
                {
                    if (tb.SummaryRunning == DataDynamics.ActiveReports.SummaryRunning.All)
                    {
                        m_TextBoxRole = eTextBoxRole.kCurrentPageNumber;
                    }
                    else
                    {
                        m_TextBoxRole = eTextBoxRole.kNumberOfPages;
                    }
                }
            }
        }

        /// <summary>
        /// indicate that the control is a kind of textbox
        /// </summary>
        public bool m_bIsTextBox;
        /// <summary>
        /// the text content of the control
        /// </summary>
        public string m_Text = "";
        /// <summary>
        /// the text content of the user text textbox of the control
        /// </summary>
        public string m_strUserText = "";
        /// <summary>
        /// the datafield of the control
        /// </summary>
        public string m_DataField = "";

        /// <summary>
        /// Left at its default value for non-textbox controls. Textboxes start as kUserText, and
        /// page summaries replace that.
        /// </summary>
        public eTextBoxRole m_TextBoxRole;

        /// <summary>
        /// indicate if the control is a textbox with page number role
        /// </summary>
        public bool IsPageNoField
        {
            get { return (m_TextBoxRole == eTextBoxRole.kCurrentPageNumber); }
        }
        /// <summary>
        /// indicate if the control is a textbox with page count role
        /// </summary>
        public bool IsNoOfPagesField
        {
            get { return (m_TextBoxRole == eTextBoxRole.kNumberOfPages); }
        }
        /// <summary>
        /// indicate if the control is a textbox with user text role
        /// </summary>
        public bool IsUserTextField
        {
            get { return (m_TextBoxRole == eTextBoxRole.kUserText); }
        }
    }
}
