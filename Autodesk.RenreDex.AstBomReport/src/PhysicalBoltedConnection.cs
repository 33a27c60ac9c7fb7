/*
 * Groups the bolts that join one set of pieces and compares such groups. The constructor takes the
 * first bolt's connected elements and resolves them. isSimilarWith decides whether two groups
 * count as the same connection, and CompareConnections orders groups by owner main part number.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// The bolts that join the same connected pieces; similar connections are counted once with a
    /// quantity.
    /// </summary>
    public class PhysicalBoltedConnection
    {
        public List<BomBoltItem> Bolts = new List<BomBoltItem>();
        public BomBoltConnectedElements ConnectedPieces;
        public long Quantity = 1;

        public PhysicalBoltedConnection(BomBoltItem bolt)
        {
            // The bolt's connectedElements object is used directly and is resolved once here,
            // before the bolt is added.
            ConnectedPieces = bolt.connectedElements;
            ConnectedPieces.findConnectedElements();
            AppendBolt(bolt);
        }

        public void AppendBolt(BomBoltItem bolt)
        {
            Bolts.Add(bolt);
        }

        public void IncrementQuantity()
        {
            Quantity++;
        }

        /// <summary>
        /// Same bolts (pairwise equal) joining pieces with the same numbers.
        /// </summary>
        public bool isSimilarWith(PhysicalBoltedConnection other)
        {
            // Pieces must match one by one in the same order, while bolts may appear in any order.
            if (Bolts.Count != other.Bolts.Count || ConnectedPieces.Elements.Count != other.ConnectedPieces.Elements.Count)
                return false;
            for (int i = 0; i < ConnectedPieces.Elements.Count; i++)
            {
                if (!ConnectedPieces.Elements[i].Equals(other.ConnectedPieces.Elements[i]))
                    return false;
            }
            List<BomBoltItem> others = new List<BomBoltItem>(other.Bolts);
            foreach (BomBoltItem bolt in Bolts)
            {
                // Each matched bolt is removed, so every bolt of the other group is used only
                // once; {A, A} against {A, B} fails on the second A.
                int index = others.FindIndex(b => bolt.isEqualTo(b) && bolt.Quantity == b.Quantity);
                if (index < 0)
                    return false;
                others.RemoveAt(index);
            }
            return true;
        }

        public BomMainPart GetOwnerMainpart()
        {
            BomMainPart mainPart = BomModelExtractRepr.getMainPartWithId(ConnectedPieces.getFirstMainpartId());
            // Falls back to the first bolt's main part, and the constructor always adds one bolt.
            return mainPart ?? Bolts[0].MainPart;
        }

        /// <summary>
        /// Orders connections by the number of their owner main part, then by the connected ids.
        /// </summary>
        public static Comparison<PhysicalBoltedConnection> CompareConnections = (a, b) =>
        {
            BomMainPart mpA = a.GetOwnerMainpart();
            BomMainPart mpB = b.GetOwnerMainpart();
            // A missing main part sorts as an empty number. Ties fall back to an ordinal
            // comparison of the connected ids.
            int res = -BomUtils.isLower(mpA == null ? "" : mpA.Num, mpB == null ? "" : mpB.Num, true);
            return res != 0 ? Math.Sign(res) : string.CompareOrdinal(a.ConnectedPieces.ConnectedElementsIds, b.ConnectedPieces.ConnectedElementsIds);
        };
    }
}
