/*
 * Records, per object id, the tokens used while a report is generated. The records live in static
 * collections shared by all callers until resetAll clears them. addTokensFromItem splits an item's
 * comma-separated id list and adds one entry per id, which carries the item's main part id and
 * quantity flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    ///    Helper class collecting updatable requisition information data
    ///    during report generation.
    /// </summary>
    public class UpdReqUsedObjData
    {
        public string       id;
        public string       MainPartId;
        public ArrayList    tokens;
        public bool         m_bQuantityIsUsedAsSPQuantInModel;
        public bool         m_bHasGeometryTokens;

        public UpdReqUsedObjData()
        {
            id 	            = "";
            MainPartId 	    = "";
            tokens 		    = new ArrayList();  
        }
    }

    public static class BomUpdReqUsedObjDataTracker
    {
        static public   Dictionary<string, UpdReqUsedObjData> m_ObjsInfo            = new Dictionary<string, UpdReqUsedObjData>();
        static public   ArrayList                             m_UsedHeaderTokens    = new ArrayList();

        /// <summary>
        /// The first entry for an id wins, and later items with the same id are ignored. All
        /// entries from one call share the same _tokens list, so a later change to that list shows
        /// in each of them. Ids are not trimmed: "a, b" yields "a" and " b".
        /// </summary>
        static public void addTokensFromItem(BomItem _item, ArrayList _tokens)
        {
            string[] ids = _item.UpdReqUsedIds.Split(',');
            
            foreach( string id in ids)
            {
                UpdReqUsedObjData _data              = new UpdReqUsedObjData();
                        
                _data.id                             = id;
                _data.MainPartId                     = _item.MainPartId;
                _data.m_bQuantityIsUsedAsSPQuantInModel 
                                                     = _item.m_bQuantityIsUsedAsSPQuantInModel;
                _data.tokens                         = _tokens;

                if (!m_ObjsInfo.ContainsKey(id))
                {
                    m_ObjsInfo.Add(id, _data);
                }
            }
        }

        /// <summary>
        /// Run this between reports; otherwise ids kept from an earlier report would block new data
        /// for the same ids.
        /// </summary>
        static public void resetAll()
        {
            m_ObjsInfo.Clear();
            m_UsedHeaderTokens.Clear();
        }
    }
}
