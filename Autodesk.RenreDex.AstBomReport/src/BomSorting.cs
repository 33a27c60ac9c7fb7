/*
 * Builds the ordered sort keys for a BOM report from its XML configuration. Sort and SortType are
 * parallel lists, so index i pairs a key with how it is compared. Keys come from a built-in
 * default, from //Sorting/Sort nodes, or from //MPSorting/Sort nodes when sorting by main part.
 * SortId is then appended as a tie-breaker, plus IPNum and IName when automatic tests are on.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomSorting
    {
        /// <summary>
        /// This initial value survives only when regular sorting finds no Sort nodes, giving INum
        /// then SortId.
        /// </summary>
        public List<string> Sort = new List<string> { "INum" };
        public List<eSortType> SortType = new List<eSortType> { eSortType.kAlphaNumeric };
        public eSortingDirection direction;

        public BomSorting(XmlNode ReportTypeNode, bool bIsMPSorting)
        {
            // Default sorting
            if (ReportTypeNode == null)
            {
                direction = eSortingDirection.kUp;
                Sort = new List<string> {"IPNum", "IName"};
                SortType = new List<eSortType> { eSortType.kAlphaNumeric, eSortType.kLexicographic };
            }
            else
            {
                string strXmlPath = "//Sorting/Sort";
                if (bIsMPSorting)
                {
                    //Sorting sould be configured as first sorting by MP..
                    strXmlPath = "//MPSorting/Sort";
                    // Cleared so that, with no MPSorting nodes, only SortId remains rather than
                    // the INum default.
                    Sort = new List<string>();
                    SortType = new List<eSortType>();
                }

                //Reading sorting from XML file..
                XmlNodeList SortingList = ReportTypeNode.SelectNodes(strXmlPath);
                if (SortingList.Count > 0)
                {
                    // Only the first Sort node's dir attribute sets the direction. Any value other
                    // than Up, ignoring case, means kDown, and a missing attribute leaves the
                    // field at its default.
                    XmlAttribute Direction = BomUtils.FindAttributeByName(SortingList[0].Attributes, "dir");
                    if (Direction != null)
                    {
                        if (string.Compare(Direction.Value, "Up", StringComparison.InvariantCultureIgnoreCase) == 0)
                            direction = eSortingDirection.kUp;
                        else
                            direction = eSortingDirection.kDown;
                    }
                    Sort = new List<string>(SortingList.Count);
                    SortType = new List<eSortType>(SortingList.Count);
                    for (int i = 0; i < SortingList.Count; i++)
                    {
                        // A node without a key attribute still adds an empty key, which keeps both
                        // lists aligned. For example, keys Name and Length give Name, Length,
                        // SortId.
                        XmlAttribute att = BomUtils.FindAttributeByName(SortingList[i].Attributes, "key");
                        string strSortName = "";
                        if (att != null)
                            strSortName = att.Value;
                        Sort.Add(strSortName);
                        SortType.Add(eSortType.kLexicographic);
                    }
                }
            }

            //We need sorting by ID connected to each position to get the same AST and BomLib sorting
            Sort.Add("SortId");
            SortType.Add(eSortType.kAlphaNumeric);

            if(BomUtils.AutomaticTests)
            {
                Sort.Add("IPNum");
                SortType.Add(eSortType.kAlphaNumeric);
                Sort.Add("IName");
                SortType.Add(eSortType.kLexicographic);
            }
        }
    }
}
