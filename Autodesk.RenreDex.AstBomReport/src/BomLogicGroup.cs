/*
 * Builds and processes the tree of report groups behind a bill-of-materials report. `createGroup`
 * maps each `LogicGroupType` to a group subclass. `createAllStructure` lays out the tree for the
 * chosen template type from the static model collections in `BomModelExtractRepr`. Later passes
 * walk the tree recursively: `groupIdenticalChildren` prunes, merges and sorts items;
 * `calculateValuesForItems` and `calculateValues` add quantities upward; `evaluateTokens` and
 * `evaluateExpressions` pass mappings down; `writeXml` and `writeDstv` emit output. The static
 * `BomModelExtractRepr.m_BomTemplateType` is read during item equality and group sorting, so it
 * must be set before those passes run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Xml;
namespace Autodesk.RenreDex.AstBomReport
{
	/// <summary>
	/// Base node of the report tree, holding sub-groups and items plus the running sums those
	/// passes fill. Subclasses change behaviour through the virtual hooks, which are empty or
	/// minimal here.
	/// </summary>
	public class BomLogicGroup
	{
		/// <summary>
		/// Sub-groups in insertion order; every element is cast to `BomLogicGroup` when read.
		/// `AddSubGroup` is the only method here that adds to it.
		/// </summary>
		protected ArrayList childGroups;

		/// <summary>
		/// `BomLogicItem` entries in insertion order. `cummulateIdenticalItems` and
		/// `removeUnnecessaryItems` remove entries in place, so indexes shift during those passes.
		/// </summary>
		public ArrayList childItems;

		/// <summary>
		/// Set only by `AddSubGroup`; stays null for the top group and for any group never
		/// attached.
		/// </summary>
		protected BomLogicGroup parent;

		/// <summary>
		/// Fixed at construction. It decides the two names, whether an empty group is still written
		/// (only `kTopGroup`), whether paint is written, and whether a child counts toward
		/// `m_mainAmount`.
		/// </summary>
		protected LogicGroupType m_nType;

		/// <summary>
		/// Element name that `writeXml` opens for this group. It stays null for any type the
		/// constructor's switch has no case for, unless `setNameForXml` sets it.
		/// </summary>
		protected string m_strNameForXml;

		/// <summary>
		/// Written by `writeGroupAttributes` into four elements: `MName`, `MGroup`, `MClass` and
		/// `MTOC`.
		/// </summary>
		protected string m_strClassName;

		/// <summary>
		/// `addChildrenValues` adds each item's `m_dfTotalWeight` here, and `addGroupsValues` adds
		/// each child group's own unit weight. The unit exact weight, unit paint and unit price
		/// fields below follow the same pattern.
		/// </summary>
		public double m_dfUnitWeight;

		public double m_dfUnitExactWeight;

		public double m_dfUnitPaint;

		/// <summary>
		/// `addChildrenValues` adds each item's `m_dfGroupWeight` here, plus child group totals.
		/// The total exact weight, total paint and total price fields follow the same pattern.
		/// </summary>
		public double m_dfTotalWeight;

		public double m_dfTotalExactWeight;

		public double m_dfTotalPaint;

		public double m_dfUnitPrice;

		public double m_dfTotalPrice;

		/// <summary>
		/// Sum of the items' `m_nQuantity` plus the child groups' unit amounts; `m_nTotalAmount`
		/// sums `m_nGroupQuantity` the same way.
		/// </summary>
		public long m_nUnitAmount;

		public long m_nTotalAmount;

		/// <summary>
		/// Length, area and saw length sum the items' group length, group area and group saw
		/// length, plus the same fields of the child groups.
		/// </summary>
		public double m_SLength;

		public double m_SArea;

		public double m_SSawLength;

		/// <summary>
		/// In this class it grows only from child groups, and a main-part child whose `MainPart` is
		/// a dummy adds nothing.
		/// </summary>
		public long m_mainAmount;

		/// <summary>
		/// Each item adds `totalNumberOfBolts` times its `m_nGroupQuantity`, so 4 bolts in an item
		/// with group quantity 3 add 12.
		/// </summary>
		public long m_nAmountBolts;

		/// <summary>
		/// Built like `m_nAmountBolts`, from `totalNumberOfGratingConnectors` times the item's
		/// `m_nGroupQuantity`.
		/// </summary>
		public long m_nAmountOfGratingConnectors;

		/// <summary>
		/// Starts with empty lists and picks the XML element name and the class name from the type.
		/// Several types share one pair; for example all three beam variants give "Beams" plus
		/// `BomDbAccess.SteelObjectNames[0]`.
		/// </summary>
		public BomLogicGroup(LogicGroupType nType)
		{
			childGroups = new ArrayList();
			childItems = new ArrayList();
			m_nType = nType;
			switch (m_nType)
			{
			// The top group and the global category use one literal for both names.
			case LogicGroupType.kTopGroup:
				m_strNameForXml = (m_strClassName = "report");
				break;
			case LogicGroupType.kCategAll:
				m_strNameForXml = (m_strClassName = "Global");
				break;
			case LogicGroupType.kCategAllBeams:
			case LogicGroupType.kCategAllWithSummaryBeams:
			case LogicGroupType.kCategAllWithSummaryDstvBeam:
				m_strNameForXml = "Beams";
				m_strClassName = BomDbAccess.SteelObjectNames[0];
				break;
			case LogicGroupType.kCategAllBentBeams:
			case LogicGroupType.kCategAllWithSummaryBentBeams:
				m_strNameForXml = "BentBeams";
				m_strClassName = BomDbAccess.SteelObjectNames[1];
				break;
			case LogicGroupType.kCategAllCompoundBeams:
			case LogicGroupType.kCategAllWithSummaryCompoundBeams:
			case LogicGroupType.kCategCompoundBeam:
				m_strNameForXml = "CompoundBeams";
				m_strClassName = BomDbAccess.SteelObjectNames[15];
				break;
			case LogicGroupType.kCategAllPlates:
			case LogicGroupType.kCategAllWithSummaryPlates:
			case LogicGroupType.kCategAllWithSummaryDstvPlate:
				m_strNameForXml = "Plates";
				m_strClassName = BomDbAccess.SteelObjectNames[2];
				break;
			case LogicGroupType.kCategAllGratings:
			case LogicGroupType.kCategAllWithSummaryGratings:
			case LogicGroupType.kCategAllWithSummaryDstvGrating:
				m_strNameForXml = "Gratings";
				m_strClassName = BomDbAccess.SteelObjectNames[21];
				break;
			case LogicGroupType.kCategAllConcreteBeams:
			case LogicGroupType.kCategAllWithSummaryConcreteBeams:
				m_strNameForXml = "ConcreteBeams";
				m_strClassName = BomDbAccess.SteelObjectNames[14];
				break;
			case LogicGroupType.kCategAllConcreteBeamsBent:
			case LogicGroupType.kCategAllWithSummaryConcreteBeamsBent:
				m_strNameForXml = "ConcreteBeamsBent";
				m_strClassName = BomDbAccess.SteelObjectNames[25];
				break;
			case LogicGroupType.kCategAllTimberBeams:
			case LogicGroupType.kCategAllWithSummaryTimberBeams:
				m_strNameForXml = "TimberBeams";
				m_strClassName = BomDbAccess.SteelObjectNames[26];
				break;
			case LogicGroupType.kCategAllWalls:
			case LogicGroupType.kCategAllWithSummaryWalls:
				m_strNameForXml = "Walls";
				m_strClassName = BomDbAccess.SteelObjectNames[10];
				break;
			case LogicGroupType.kCategAllSlabs:
			case LogicGroupType.kCategAllWithSummarySlabs:
				m_strNameForXml = "Slabs";
				m_strClassName = BomDbAccess.SteelObjectNames[11];
				break;
			case LogicGroupType.kCategAllFootingsIsolated:
			case LogicGroupType.kCategAllWithSummaryFootingsIsolated:
				m_strNameForXml = "FootingsIsolated";
				m_strClassName = BomDbAccess.SteelObjectNames[12];
				break;
			case LogicGroupType.kCategAllBolts:
				m_strNameForXml = "Bolts";
				m_strClassName = BomDbAccess.SteelObjectNames[3];
				break;
			case LogicGroupType.kCategAllAnchors:
				m_strNameForXml = "Anchors";
				m_strClassName = BomDbAccess.SteelObjectNames[9];
				break;
			case LogicGroupType.kCategAllArticles:
				m_strNameForXml = "Articles";
				m_strClassName = BomDbAccess.SteelObjectNames[7];
				break;
			case LogicGroupType.kCategAllConnectorPatterns:
				m_strNameForXml = "ConnectorPatterns";
				m_strClassName = BomDbAccess.SteelObjectNames[6];
				break;
			// Assembly and main-part groups get literal names in both fields; their subclasses
			// from `createGroup` carry the assembly and part data.
			case LogicGroupType.kAssembly:
				m_strNameForXml = (m_strClassName = "Assembly");
				break;
			case LogicGroupType.kMainPart:
				m_strNameForXml = (m_strClassName = "MainPart");
				break;
			case LogicGroupType.kCategAllFoldedElements:
				m_strNameForXml = "FoldedElements";
				m_strClassName = BomDbAccess.SteelObjectNames[27];
				break;
			// The summary bolt and anchor groups reuse the class names of the plain bolt and
			// anchor groups but use their own element names.
			case LogicGroupType.kCategAllWithSummaryBolts:
				m_strNameForXml = "BoltPaterns";
				m_strClassName = BomDbAccess.SteelObjectNames[3];
				break;
			case LogicGroupType.kCategAllWithSummaryAnchors:
				m_strNameForXml = "AnchorPaterns";
				m_strClassName = BomDbAccess.SteelObjectNames[9];
				break;
			case LogicGroupType.kCategAllWithSummaryArticles:
				m_strNameForXml = "Articles";
				m_strClassName = BomDbAccess.SteelObjectNames[7];
				break;
			case LogicGroupType.kCategAllWithSummaryConnectors:
				m_strNameForXml = "Connectors";
				m_strClassName = BomDbAccess.SteelObjectNames[6];
				break;
			case LogicGroupType.kCategAllWithSummaryDstv:
				m_strNameForXml = (m_strClassName = "Dstv");
				break;
			// All detail-drawing types share "Drawing". The sections list later renames its three
			// category groups with `setNameForXml`.
			case LogicGroupType.kCategDetailDrawing:
			case LogicGroupType.kCategDetailDrawingsForObject:
			case LogicGroupType.kCategDetailDrawingWithMGroup:
			case LogicGroupType.kCategDetailDrawingWithSections:
			case LogicGroupType.kCategAllDetails:
				m_strNameForXml = (m_strClassName = "Drawing");
				break;
			case LogicGroupType.kCategAllObjectsCustom:
				m_strNameForXml = (m_strClassName = "AllObjectsCustom");
				break;
			case LogicGroupType.kConnectedElements:
				m_strNameForXml = (m_strClassName = "BoltConnectedElements");
				break;
			}
		}

		/// <summary>
		/// Appends without a duplicate check and points the child's parent here. Adding one group
		/// to two parents leaves `parent` at the last caller.
		/// </summary>
		public void AddSubGroup(BomLogicGroup childGroup)
		{
			childGroups.Add(childGroup);
			childGroup.parent = this;
		}

		/// <summary>
		/// Sets the item's back reference to this group before listing it.
		/// </summary>
		public void AddItem(BomLogicItem item)
		{
			item.m_ParentGroup = this;
			childItems.Add(item);
		}

		/// <summary>
		/// Keeps the list order and leaves each item's `m_ParentGroup` as it was, unlike `AddItem`.
		/// `createAllStructure` fills the category groups through this overload.
		/// </summary>
		public void AddItems(List<BomLogicItem> items)
		{
			childItems.AddRange(items);
		}

		/// <summary>
		/// Same as the list overload: items are appended in array order and their `m_ParentGroup`
		/// is not touched.
		/// </summary>
		public void AddItems(BomLogicItem[] items)
		{
			for (int i = 0; i < items.Length; i++)
			{
				childItems.Add(items[i]);
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it change this group.
		/// </summary>
		public ArrayList getGroups()
		{
			return childGroups;
		}

		public ArrayList getItems()
		{
			return childItems;
		}

		/// <summary>
		/// Replaces the element name the constructor chose; the derived-document sections list uses
		/// this for its category groups.
		/// </summary>
		public void setNameForXml(string name)
		{
			m_strNameForXml = name;
		}

		/// <summary>
		/// Replaces the class name; the compound-beams list uses this to name each group after its
		/// compound beam.
		/// </summary>
		public void setNameForClass(string name)
		{
			m_strClassName = name;
		}

		/// <summary>
		/// Each item first builds its ascending sort key, then `QSortBomLogicItems` sorts the whole
		/// range 0..Count-1. The keys must exist before the sort reads them. With no items the
		/// range is 0..-1.
		/// </summary>
		public void sortItems()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				((BomLogicItem)childItems[i]).BuildLexSortingString(bAscending: true);
			}
			BomUtils.QSortBomLogicItems(childItems, 0, childItems.Count - 1);
		}

		public void sortGroups()
		{
			// Only the four derived-document templates reorder groups; for every other template
			// the groups keep their insertion order.
			if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsStructuredList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsSectionsList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsObjectsList)
			{
				bool bAscending = true;
				if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsStructuredList)
				{
					// The structured derived-document list builds its keys with `bAscending`
					// false; the other three use true.
					bAscending = false;
				}
				for (int i = 0; i < childGroups.Count; i++)
				{
					// Every child must be a detail-drawing group with a non-null `DetailDrawing`.
					// The first child failing this returns from the method before the quicksort,
					// leaving the order unchanged, though keys built for earlier children remain.
					if (childGroups[i] is BomLogicGroupDetailDrawing && ((BomLogicGroupDetailDrawing)childGroups[i]).DetailDrawing != null)
					{
						// For the sections list, the group's `CurrentDetailObjIndex` is copied
						// onto its drawing before the key is built, so the key reflects the detail
						// object this group stands for. The cast expects each child to be a
						// sections group.
						if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsSectionsList)
						{
							((BomLogicGroupDetailDrawing)childGroups[i]).DetailDrawing.CurrentDetailIndex = ((BomLogicGroupDetailDrawingWithSections)childGroups[i]).CurrentDetailObjIndex;
						}
						((BomLogicGroupDetailDrawing)childGroups[i]).DetailDrawing.BuildLexSortingString(bAscending);
						continue;
					}
					return;
				}
				BomUtils.QSortBomLogicGroupDetailDrawings(childGroups, 0, childGroups.Count - 1, bAscending);
			}
		}

		/// <summary>
		/// Compares every pair once. Each later item equal to item i is folded into i with
		/// `cumulate` and removed, and `j--` rechecks the item that slid into slot j. For [A, B,
		/// A2, A3] with A equal to both, A2 then A3 merge into A, leaving [A, B].
		/// </summary>
		public void cummulateIdenticalItems()
		{
			for (int i = 0; i < childItems.Count - 1; i++)
			{
				for (int j = i + 1; j < childItems.Count; j++)
				{
					BomLogicItem item = (BomLogicItem)childItems[i];
					BomLogicItem laterItem = (BomLogicItem)childItems[j];
					if (itemsAreEqual(item, laterItem))
					{
						item.cumulate(laterItem);
						childItems.RemoveAt(j);
						j--;
					}
				}
			}
		}

		/// <summary>
		/// Runs the virtual per-item hook over all items; in this class the hook does nothing.
		/// </summary>
		public void setGroupingMembersForItems()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem item = (BomLogicItem)childItems[i];
				setGroupingMembersForItem(ref item);
			}
		}

		/// <summary>
		/// Calls `calculateValues` on each child before reading its sums, so one call on the top
		/// group fills the whole tree bottom-up. The fields are only added to, never reset, so a
		/// second call on the same tree adds the sums again.
		/// </summary>
		public void addGroupsValues()
		{
			for (int i = 0; i < childGroups.Count; i++)
			{
				BomLogicGroup childGroup = (BomLogicGroup)childGroups[i];
				childGroup.calculateValues();
				m_dfUnitWeight += childGroup.m_dfUnitWeight;
				m_dfUnitExactWeight += childGroup.m_dfUnitExactWeight;
				m_dfUnitPaint += childGroup.m_dfUnitPaint;
				m_dfTotalWeight += childGroup.m_dfTotalWeight;
				m_dfTotalExactWeight += childGroup.m_dfTotalExactWeight;
				m_dfTotalPaint += childGroup.m_dfTotalPaint;
				m_dfUnitPrice += childGroup.m_dfUnitPrice;
				m_dfTotalPrice += childGroup.m_dfTotalPrice;
				m_nUnitAmount += childGroup.m_nUnitAmount;
				m_nTotalAmount += childGroup.m_nTotalAmount;
				m_SLength += childGroup.m_SLength;
				m_SArea += childGroup.m_SArea;
				m_SSawLength += childGroup.m_SSawLength;
				bool bCountsTowardMainAmount = true;
				// A main-part child backed by a dummy part still contributes every other sum, just
				// not `m_mainAmount`. The cast relies on `createGroup` building `kMainPart` groups
				// as `BomLogicGroupMp`.
				if (childGroup.m_nType == LogicGroupType.kMainPart)
				{
					bCountsTowardMainAmount = !((BomLogicGroupMp)childGroup).MainPart.IsDummy;
				}
				if (bCountsTowardMainAmount)
				{
					m_mainAmount += childGroup.m_mainAmount;
				}
				m_nAmountBolts += childGroup.m_nAmountBolts;
				m_nAmountOfGratingConnectors += childGroup.m_nAmountOfGratingConnectors;
			}
		}

		/// <summary>
		/// Works depth-first: sub-groups first, then quantities for all of this group's items, then
		/// values for each item. Every item's quantities exist before any item's values are
		/// calculated.
		/// </summary>
		public void calculateValuesForItems()
		{
			for (int i = 0; i < childGroups.Count; i++)
			{
				BomLogicGroup childGroup = (BomLogicGroup)childGroups[i];
				childGroup.calculateValuesForItems();
			}
			calculateQuantitiesForItems();
			for (int j = 0; j < childItems.Count; j++)
			{
				BomLogicItem childItem = (BomLogicItem)childItems[j];
				childItem.calculateValues();
			}
		}

		/// <summary>
		/// The base rule compares items by `NumP`; subclasses can supply another number.
		/// </summary>
		public virtual string getPositionNumberToTestIfEqual(BomLogicItem item)
		{
			return item.m_myItem.NumP;
		}

		/// <summary>
		/// The base reports no additional number, so `itemsAreEqual` decides on the primary
		/// position number alone.
		/// </summary>
		public virtual bool getAdditionalPositionNumberToTestIfEqual(BomLogicItem item, out string posNum)
		{
			posNum = "";
			return false;
		}

		/// <summary>
		/// Picks the rule by item kind: both bolts, both connector patterns, or otherwise the
		/// position number or sort-key path. A bolt paired with a non-bolt falls through to that
		/// last path. Reads the static template type.
		/// </summary>
		public bool itemsAreEqual(BomLogicItem item1, BomLogicItem item2)
		{
			bool result = false;
			if (item1.m_myItem.IsBolt && item2.m_myItem.IsBolt)
			{
				BomBoltItem bolt1 = (BomBoltItem)item1.m_myItem;
				BomBoltItem bolt2 = (BomBoltItem)item2.m_myItem;
				// Bolts match only when all eight listed properties are equal, including the
				// connected main parts.
				result = bolt1.Name == bolt2.Name && bolt1.SetName == bolt2.SetName && bolt1.Standard == bolt2.Standard && bolt1.Diameter == bolt2.Diameter && bolt1.BoltLength == bolt2.BoltLength && bolt1.MaterialName == bolt2.MaterialName && bolt1.CoatingName == bolt2.CoatingName && bolt1.ConnectedMainparts == bolt2.ConnectedMainparts;
				// In the parts list, bolts and connector patterns must also share `Num`.
				if (result && BomModelExtractRepr.m_BomTemplateType == eTemplateType.kPartsList)
				{
					result = bolt1.Num == bolt2.Num;
				}
			}
			else if (item1.m_myItem.IsConnectorPattern && item2.m_myItem.IsConnectorPattern)
			{
				BomConnectorPatternItem pattern1 = (BomConnectorPatternItem)item1.m_myItem;
				BomConnectorPatternItem pattern2 = (BomConnectorPatternItem)item2.m_myItem;
				result = pattern1.Name == pattern2.Name && pattern1.StandardKey == pattern2.StandardKey && pattern1.Diameter == pattern2.Diameter && pattern1.Radius == pattern2.Radius && pattern1.BoltLength == pattern2.BoltLength && pattern1.MaterialName == pattern2.MaterialName;
				if (result && BomModelExtractRepr.m_BomTemplateType == eTemplateType.kPartsList)
				{
					result = pattern1.Num == pattern2.Num;
				}
			}
			else
			{
				string positionNumber1 = getPositionNumberToTestIfEqual(item1);
				string positionNumber2 = getPositionNumberToTestIfEqual(item2);
				// Position numbers decide only when both are non-empty and the template is not
				// `kNormal`. When they decide and differ, the result is false, with no fallback to
				// sort keys. For example, "12" against "13" gives false, while "12" against ""
				// goes to the sort-key path.
				if (positionNumber1 != null && positionNumber2 != null && positionNumber1.Length > 0 && positionNumber2.Length > 0 && BomModelExtractRepr.m_BomTemplateType != eTemplateType.kNormal)
				{
					// `string.Compare` without options compares case-sensitively under the current
					// culture; zero means equal.
					if (string.Compare(positionNumber1, positionNumber2) == 0)
					{
						// Only item1's flag is tested. If item1 has no additional number, the pair
						// is equal whatever item2 returns. If it has one, both additional numbers
						// must be non-empty and equal, or the result stays false.
						bool bHasAdditionalPositionNumber = getAdditionalPositionNumberToTestIfEqual(item1, out var additionalPosNum1);
						getAdditionalPositionNumberToTestIfEqual(item2, out var additionalPosNum2);
						if (!bHasAdditionalPositionNumber)
						{
							result = true;
						}
						else if (additionalPosNum1 != null && additionalPosNum2 != null && additionalPosNum1.Length > 0 && additionalPosNum2.Length > 0)
						{
							result = string.Compare(additionalPosNum1, additionalPosNum2) == 0;
						}
					}
				}
				else
				{
					// Key slots where either side is null are skipped. If every slot is skipped,
					// or either array is null, the result stays false. A single differing slot
					// makes the result false and ends the loop. The loop indexes lexSort2 by
					// the length of lexSort1.
					string[] lexSort1 = item1.m_myItem.strLexSort;
					string[] lexSort2 = item2.m_myItem.strLexSort;
					if (lexSort1 != null && lexSort2 != null)
					{
						for (int i = 0; i < lexSort1.Length; i++)
						{
							if (lexSort1[i] != null && lexSort2[i] != null)
							{
								if (lexSort1[i] == lexSort2[i])
								{
									result = true;
									continue;
								}
								result = false;
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Works post-order: sub-groups finish before this group. Removal runs before merging, so
		/// dropped items never fold into survivors; merging runs before sorting, so the sort sees
		/// final items. `createSubGroups` runs last, and groups it adds are not passed through this
		/// pass, because the recursion has already run.
		/// </summary>
		public void groupIdenticalChildren()
		{
			for (int i = 0; i < childGroups.Count; i++)
			{
				((BomLogicGroup)childGroups[i]).groupIdenticalChildren();
			}
			removeUnnecessaryItems();
			setGroupingMembersForItems();
			cummulateIdenticalItems();
			sortItems();
			sortGroups();
			createSubGroups();
		}

		/// <summary>
		/// Maps each compound-beam `Id` to its `behavior`; for a repeated `Id` the first entry is
		/// kept, since the null check guards `Hashtable.Add`, which throws on a duplicate key. It
		/// then drops beam and plate items whose compound's behavior is "OneBeam". Items of other
		/// types, and items without a `CompoundId`, stay.
		/// </summary>
		public virtual void removeUnnecessaryItems()
		{
			Hashtable compoundBehaviors = new Hashtable();
			foreach (BomCompoundBeamItem bomCompoundBeam in BomModelExtractRepr.BomCompoundBeams)
			{
				if (compoundBehaviors[bomCompoundBeam.Id] == null)
				{
					compoundBehaviors.Add(bomCompoundBeam.Id, bomCompoundBeam.behavior);
				}
			}
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem bomLogicItem = (BomLogicItem)childItems[i];
				if (bomLogicItem.getType() != LogicItemType.kBeam && bomLogicItem.getType() != LogicItemType.kPlate)
				{
					continue;
				}
				if (!string.IsNullOrEmpty(bomLogicItem.m_myItem.CompoundId))
				{
					string compoundBehavior = (string)compoundBehaviors[bomLogicItem.m_myItem.CompoundId];
					if (compoundBehavior != null && compoundBehavior == "OneBeam")
					{
						// Steps back so the item that moved into slot i is checked too.
						childItems.RemoveAt(i);
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Hook called at the end of `groupIdenticalChildren`; the base adds no sub-groups.
		/// </summary>
		public virtual void createSubGroups()
		{
		}

		public virtual bool itemShouldBeRemoved(ref BomLogicItem item)
		{
			return false;
		}

		/// <summary>
		/// Hook called by `setGroupingMembersForItems` for each item; the base does nothing.
		/// </summary>
		public virtual void setGroupingMembersForItem(ref BomLogicItem item)
		{
		}

		/// <summary>
		/// Asks each of this group's own items for its quantities and does not recurse;
		/// `calculateValuesForItems` handles the sub-groups.
		/// </summary>
		public virtual void calculateQuantitiesForItems()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem childItem = (BomLogicItem)childItems[i];
				childItem.calculateQuantities();
			}
		}

		/// <summary>
		/// An item's per-unit values feed this group's unit fields, and its group-wide values feed
		/// the totals. For example, an item with `m_dfTotalWeight` 12.5 and `m_dfGroupWeight` 50
		/// adds 12.5 to `m_dfUnitWeight` and 50 to `m_dfTotalWeight`.
		/// </summary>
		public virtual void addChildrenValues()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem childItem = (BomLogicItem)childItems[i];
				m_dfUnitWeight += childItem.m_dfTotalWeight;
				m_dfUnitExactWeight += childItem.m_dfTotalExactWeight;
				m_dfUnitPaint += childItem.m_dfTotalPaint;
				m_dfTotalWeight += childItem.m_dfGroupWeight;
				m_dfTotalExactWeight += childItem.m_dfGroupExactWeight;
				m_dfTotalPaint += childItem.m_dfGroupPaint;
				m_dfUnitPrice += childItem.m_dfTotalPrice;
				m_dfTotalPrice += childItem.m_dfGroupPrice;
				m_nUnitAmount += childItem.m_nQuantity;
				m_nTotalAmount += childItem.m_nGroupQuantity;
				m_SLength += childItem.m_GroupLength;
				m_SArea += childItem.m_GroupArea;
				m_SSawLength += childItem.m_GroupSawLength;
				m_nAmountBolts += childItem.m_myItem.totalNumberOfBolts * childItem.m_nGroupQuantity;
				m_nAmountOfGratingConnectors += childItem.m_myItem.totalNumberOfGratingConnectors * childItem.m_nGroupQuantity;
			}
		}

		/// <summary>
		/// Sub-group sums come first, then this group's own items. Both steps only add to the
		/// fields, so call this once per group after the item values exist.
		/// </summary>
		public virtual void calculateValues()
		{
			addGroupsValues();
			addChildrenValues();
		}

		/// <summary>
		/// `XmlConvert` writes the weights and paint in culture-independent form. `ParentInfo` is
		/// not used by this base version.
		/// </summary>
		public virtual void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
		{
			writer.WriteElementString("MName", m_strClassName);
			writer.WriteElementString("MGroup", m_strClassName);
			writer.WriteElementString("MClass", m_strClassName);
			writer.WriteElementString("MTOC", m_strClassName);
			writer.WriteElementString("MUnitWeight", XmlConvert.ToString(m_dfUnitWeight));
			writer.WriteElementString("MUnitExactWeight", XmlConvert.ToString(m_dfUnitExactWeight));
			writer.WriteElementString("MTotalWeight", XmlConvert.ToString(m_dfTotalWeight));
			writer.WriteElementString("MTotalExactWeight", XmlConvert.ToString(m_dfTotalExactWeight));
			// Paint is left out only for the plain bolt, anchor and connector-pattern categories;
			// their summary counterparts still write it.
			if (m_nType != LogicGroupType.kCategAllBolts && m_nType != LogicGroupType.kCategAllAnchors && m_nType != LogicGroupType.kCategAllConnectorPatterns)
			{
				writer.WriteElementString("MUnitPaint", XmlConvert.ToString(m_dfUnitPaint));
				writer.WriteElementString("MTotalPaint", XmlConvert.ToString(m_dfTotalPaint));
			}
			writer.WriteElementString("MUnitAmount", m_nUnitAmount.ToString());
			writer.WriteElementString("MTotalAmount", m_nTotalAmount.ToString());
			writer.WriteElementString("MUnitPrice", m_dfUnitPrice.ToString());
			writer.WriteElementString("MTotalPrice", m_dfTotalPrice.ToString());
			writer.WriteElementString("MTotalBoltsAmount", m_nAmountBolts.ToString());
			writer.WriteElementString("MGratingConnectorTotalAmount", m_nAmountOfGratingConnectors.ToString());
		}

		/// <summary>
		/// A non-top group with no items and no sub-groups writes nothing. Otherwise items come
		/// first, each wrapped in its own "item" element with hidden ones skipped, and then
		/// sub-groups. A group whose items are all hidden still writes its element and sums.
		/// </summary>
		public virtual void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
		{
			if (m_nType == LogicGroupType.kTopGroup || childGroups.Count != 0 || childItems.Count != 0)
			{
				writer.WriteStartElement(m_strNameForXml);
				writeGroupAttributes(ref writer, ref ParentInfo);
				for (int i = 0; i < childItems.Count; i++)
				{
					BomLogicItem childItem = (BomLogicItem)childItems[i];
					if (!childItem.m_myItem.bHideFromOutput)
					{
						writer.WriteStartElement("item");
						childItem.writeXml(ref writer, ref ParentInfo);
						writer.WriteEndElement();
					}
				}
				for (int j = 0; j < childGroups.Count; j++)
				{
					((BomLogicGroup)childGroups[j]).writeXml(ref writer, ref ParentInfo);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Hook for subclasses; the base writes nothing for the group.
		/// </summary>
		public virtual void writeGroupAttributesDstv(ref string writer, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
		{
		}

		/// <summary>
		/// Uses the same emptiness rule as `writeXml`, but writes no items at this level and only
		/// recurses into sub-groups. The text goes through one `ref` string shared by every level.
		/// </summary>
		public virtual void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
		{
			if (m_nType == LogicGroupType.kTopGroup || childGroups.Count != 0 || childItems.Count != 0)
			{
				writeGroupAttributesDstv(ref writer, ref bomUnits, ref _dstvTemplate);
				for (int i = 0; i < childGroups.Count; i++)
				{
					((BomLogicGroup)childGroups[i]).writeDstv(ref writer, parentAttrs, ref bomUnits, ref _dstvTemplate);
				}
			}
		}

		/// <summary>
		/// A null mapping list skips the whole subtree. Otherwise this group's items are handled
		/// first, then the sub-groups.
		/// </summary>
		public virtual void evaluateTokens(string[] mappingList, ref BomUnits bomUnits)
		{
			if (mappingList != null)
			{
				for (int i = 0; i < childItems.Count; i++)
				{
					((BomLogicItem)childItems[i]).evaluateTokens(mappingList, ref bomUnits);
				}
				for (int j = 0; j < childGroups.Count; j++)
				{
					((BomLogicGroup)childGroups[j]).evaluateTokens(mappingList, ref bomUnits);
				}
			}
		}

		/// <summary>
		/// Maps each type to its group subclass; a type with no case here returns null. Callers in
		/// this class cast the result directly to the expected subclass.
		/// </summary>
		public static BomLogicGroup createGroup(LogicGroupType nGroupType)
		{
			switch (nGroupType)
			{
			case LogicGroupType.kTopGroup:
				return new BomLogicGroupTop(nGroupType);
			case LogicGroupType.kCategAll:
				return new BomLogicGroupAllCategoryGlobal(nGroupType);
			case LogicGroupType.kCategAllBeams:
			case LogicGroupType.kCategAllBentBeams:
			case LogicGroupType.kCategAllCompoundBeams:
			case LogicGroupType.kCategAllPlates:
			case LogicGroupType.kCategAllFoldedElements:
			case LogicGroupType.kCategAllGratings:
			case LogicGroupType.kCategAllConcreteBeams:
			case LogicGroupType.kCategAllConcreteBeamsBent:
			case LogicGroupType.kCategAllTimberBeams:
			case LogicGroupType.kCategAllWalls:
			case LogicGroupType.kCategAllSlabs:
			case LogicGroupType.kCategAllFootingsIsolated:
			case LogicGroupType.kCategAllArticles:
			case LogicGroupType.kCategAllConnectorPatterns:
			case LogicGroupType.kCategAllObjectsCustom:
				return new BomLogicGroupAllCategory(nGroupType);
			case LogicGroupType.kCategAllBolts:
			case LogicGroupType.kCategAllAnchors:
				return new BomLogicGroupAllCategoryBolts(nGroupType);
			case LogicGroupType.kAssembly:
				return new BomLogicGroupAssembly(nGroupType);
			case LogicGroupType.kMainPart:
				return new BomLogicGroupMp(nGroupType);
			case LogicGroupType.kCategAllWithSummaryBeams:
			case LogicGroupType.kCategAllWithSummaryBentBeams:
			case LogicGroupType.kCategAllWithSummaryCompoundBeams:
			case LogicGroupType.kCategAllWithSummaryPlates:
			case LogicGroupType.kCategAllWithSummaryGratings:
			case LogicGroupType.kCategAllWithSummaryConcreteBeams:
			case LogicGroupType.kCategAllWithSummaryConcreteBeamsBent:
			case LogicGroupType.kCategAllWithSummaryTimberBeams:
			case LogicGroupType.kCategAllWithSummaryWalls:
			case LogicGroupType.kCategAllWithSummarySlabs:
			case LogicGroupType.kCategAllWithSummaryFootingsIsolated:
			case LogicGroupType.kCategAllWithSummaryBolts:
			case LogicGroupType.kCategAllWithSummaryAnchors:
			case LogicGroupType.kCategAllWithSummaryArticles:
			case LogicGroupType.kCategAllWithSummaryConnectors:
				return new BomLogicGroupAllCategoryWithSummary(nGroupType);
			case LogicGroupType.kCategAllWithSummaryDstv:
				return new BomLogicGroupAllCategoryWithSummaryDstv(nGroupType);
			case LogicGroupType.kCategAllWithSummaryDstvBeam:
				return new BomLogicGroupAllCategoryWithSummaryDstvBeam(nGroupType);
			case LogicGroupType.kCategAllWithSummaryDstvPlate:
				return new BomLogicGroupAllCategoryWithSummaryDstvPlate(nGroupType);
			case LogicGroupType.kCategAllWithSummaryDstvGrating:
				return new BomLogicGroupAllCategoryWithSummaryDstvGrating(nGroupType);
			case LogicGroupType.kCategCompoundBeam:
				return new BomLogicGroupCompoundBeam(nGroupType);
			case LogicGroupType.kCategDetailDrawing:
				return new BomLogicGroupDetailDrawing(nGroupType);
			case LogicGroupType.kCategDetailDrawingWithMGroup:
				return new BomLogicGroupDetailDrawingWithMGroup(nGroupType);
			case LogicGroupType.kCategDetailDrawingWithSections:
				return new BomLogicGroupDetailDrawingWithSections(nGroupType);
			case LogicGroupType.kCategAllDetails:
				return new BomLogicGroupAllDetails(nGroupType);
			case LogicGroupType.kCategDetailDrawingsForObject:
				return new BomLogicGroupDetailDrawingsForObject(nGroupType);
			case LogicGroupType.kConnectedElements:
				return new BomLogicGroupConnectedElements(nGroupType);
			default:
				return null;
			}
		}

		/// <summary>
		/// Always returns a top group; what hangs under it depends on the template. A template
		/// without a case returns a top group with no children.
		/// </summary>
		public static BomLogicGroupTop createAllStructure(eTemplateType nBomTemplateType)
		{
			BomLogicGroupTop bomLogicGroupTop = (BomLogicGroupTop)createGroup(LogicGroupType.kTopGroup);
			switch (nBomTemplateType)
			{
			// One custom-objects group holds items from every model collection, connectors
			// included, in the order listed.
			case eTemplateType.kNormal:
			{
				BomLogicGroup allObjectsGroup = createGroup(LogicGroupType.kCategAllObjectsCustom);
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				allObjectsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(allObjectsGroup);
				break;
			}
			// Gathers the raw model items into one list. Each main-part group below then takes the
			// items whose `MainPartId` equals its `BasePart`, scanning the whole list for every
			// main part.
			case eTemplateType.kDstv:
			{
				ArrayList allItems = new ArrayList();
				allItems.AddRange(BomModelExtractRepr.BomBeams);
				allItems.AddRange(BomModelExtractRepr.BomBentBeams);
				allItems.AddRange(BomModelExtractRepr.BomCompoundBeams);
				allItems.AddRange(BomModelExtractRepr.BomPlates);
				allItems.AddRange(BomModelExtractRepr.BomGratings);
				allItems.AddRange(BomModelExtractRepr.BomBolts);
				allItems.AddRange(BomModelExtractRepr.BomBoltsSite);
				allItems.AddRange(BomModelExtractRepr.BomAnchors);
				allItems.AddRange(BomModelExtractRepr.BomAnchorsSite);
				allItems.AddRange(BomModelExtractRepr.BomArticles);
				allItems.AddRange(BomModelExtractRepr.BomConnectors);
				// If the first assembly has no name, the first pass skips it. A second pass then
				// uses startIndex = 0 and count = 1 to handle only index 0, so the unnamed assembly comes
				// last. For example, "", "A", "B" yields A, B, then "". A named first assembly
				// gives a single pass.
				if (BomModelExtractRepr.Assemblies.Count > 0)
				{
					int startIndex = 0;
					int count = BomModelExtractRepr.Assemblies.Count;
					bool bLastPass = false;
					if (string.IsNullOrEmpty(BomModelExtractRepr.Assemblies[0].Name))
					{
						startIndex = 1;
					}
					else
					{
						bLastPass = true;
					}
					do
					{
						// This sets bLastPass on the second pass, so the do-while loop ends after
						// the unnamed assembly.
						if (startIndex == 0 && count == 1)
						{
							bLastPass = true;
						}
						for (int j = startIndex; j < count; j++)
						{
							BomAssembly bomAssembly = BomModelExtractRepr.Assemblies[j];
							BomLogicGroupAssembly assemblyGroup = (BomLogicGroupAssembly)createGroup(LogicGroupType.kAssembly);
							assemblyGroup.AssemblyName = bomAssembly.Name;
							assemblyGroup.bGetSetXslContainsSingleparts = bomAssembly.bXslContainsSingleparts;
							for (int k = 0; k < BomModelExtractRepr.MainParts.Count; k++)
							{
								BomMainPart bomMainPart = BomModelExtractRepr.MainParts[k];
								// Main parts are matched to the assembly by name, so every main
								// part carrying this assembly's name goes under it.
								if (bomMainPart.AssemblyName == bomAssembly.Name)
								{
									BomLogicGroupMp mainPartGroup = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
									mainPartGroup.BasePart = bomMainPart.BasePart;
									mainPartGroup.BasePartName = bomMainPart.BasePartName;
									mainPartGroup.Id = bomMainPart.Id;
									mainPartGroup.Num = bomMainPart.Num;
									mainPartGroup.NCFile = bomMainPart.NCFile;
									mainPartGroup.Assembly = bomAssembly.Name;
									mainPartGroup.Quantity = bomMainPart.XQuantity;
									// The "OrphanNodes" part gets number "60000" on both the group
									// and the model main part, plus a fixed name and a quantity of
									// 1. Later readers of that model part see the new number.
									if (bomMainPart.BasePart == "OrphanNodes")
									{
										bomMainPart.Num = "60000";
										mainPartGroup.BasePartName = "Unconnected parts";
										mainPartGroup.Num = "60000";
										mainPartGroup.Quantity = 1L;
									}
									mainPartGroup.MainPart = bomMainPart;
									foreach (BomItem item in allItems)
									{
										if (mainPartGroup.BasePart == item.MainPartId)
										{
											// Items that are main parts receive the group's
											// `NCFile` on the model item itself.
											if (item.IsMainPart)
											{
												item.NCFile = mainPartGroup.NCFile;
											}
											mainPartGroup.AddItem(BomLogicItem.createLogicItem(item));
										}
									}
									assemblyGroup.AddSubGroup(mainPartGroup);
								}
							}
							// With no main parts at all, each assembly gets a single
							// unconnected-parts group built on a new `BomMainPart` with an empty
							// id and holding every item. Several assemblies would each list all
							// items.
							if (BomModelExtractRepr.MainParts.Count == 0)
							{
								BomLogicGroupMp unconnectedPartsGroup = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
								BomMainPart unconnectedMainPart = new BomMainPart("")
								{
									Num = "60000"
								};
								unconnectedPartsGroup.MainPart = unconnectedMainPart;
								unconnectedPartsGroup.BasePartName = "Unconnected parts";
								unconnectedPartsGroup.Num = "60000";
								unconnectedPartsGroup.Quantity = 1L;
								foreach (BomItem item in allItems)
								{
									unconnectedPartsGroup.AddItem(BomLogicItem.createLogicItem(item));
								}
								assemblyGroup.AddSubGroup(unconnectedPartsGroup);
							}
							bomLogicGroupTop.AddSubGroup(assemblyGroup);
						}
						startIndex = 0;
						count = 1;
					}
					while (!bLastPass);
				}
				break;
			}
			// Builds one global group. Its grouping flags are set before any item is added.
			case eTemplateType.kGeneralList:
			case eTemplateType.kGeneralPartsList:
			{
				BomLogicGroup globalGroup = createGroup(LogicGroupType.kCategAll);
				bool bGroupBySinglePartNumber = false;
				// Grouping by single-part number turns on only when the first single-part sort key
				// is "INum"; an empty sort list leaves it off.
				if (BomItem.SPSorting.Sort.Count > 0 && BomItem.SPSorting.Sort[0] == "INum")
				{
					bGroupBySinglePartNumber = true;
				}
				((BomLogicGroupAllCategoryGlobal)globalGroup).GroupByMainPartNumber = eTemplateType.kGeneralPartsList == nBomTemplateType;
				((BomLogicGroupAllCategoryGlobal)globalGroup).GroupBySinglePartNumber = bGroupBySinglePartNumber;
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				globalGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(globalGroup);
				break;
			}
			case eTemplateType.kPartsList:
			case eTemplateType.kTypesList:
			{
				// `getUnfoldedElements` fills the beam, plate and sheet-metal lists used for the
				// first groups here. Compound beams join the beams group, site bolts join the
				// bolts group and site anchors join the anchors group.
				List<BomItem> foldedBeams = null;
				List<BomItem> foldedPlates = null;
				List<BomItem> foldedSheetMetals = null;
				BomModelExtractRepr.getUnfoldedElements(out foldedBeams, out foldedPlates, out foldedSheetMetals);
				BomLogicGroup beamsGroup = createGroup(LogicGroupType.kCategAllBeams);
				beamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedBeams)));
				beamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				bomLogicGroupTop.AddSubGroup(beamsGroup);
				BomLogicGroup bentBeamsGroup = createGroup(LogicGroupType.kCategAllBentBeams);
				bentBeamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroupTop.AddSubGroup(bentBeamsGroup);
				BomLogicGroup platesGroup = createGroup(LogicGroupType.kCategAllPlates);
				platesGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedPlates)));
				bomLogicGroupTop.AddSubGroup(platesGroup);
				BomLogicGroup foldedElementsGroup = createGroup(LogicGroupType.kCategAllFoldedElements);
				foldedElementsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedSheetMetals)));
				bomLogicGroupTop.AddSubGroup(foldedElementsGroup);
				BomLogicGroup gratingsGroup = createGroup(LogicGroupType.kCategAllGratings);
				gratingsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroupTop.AddSubGroup(gratingsGroup);
				BomLogicGroup concreteBeamsGroup = createGroup(LogicGroupType.kCategAllConcreteBeams);
				concreteBeamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroupTop.AddSubGroup(concreteBeamsGroup);
				BomLogicGroup concreteBeamsBentGroup = createGroup(LogicGroupType.kCategAllConcreteBeamsBent);
				concreteBeamsBentGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroupTop.AddSubGroup(concreteBeamsBentGroup);
				BomLogicGroup timberBeamsGroup = createGroup(LogicGroupType.kCategAllTimberBeams);
				timberBeamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroupTop.AddSubGroup(timberBeamsGroup);
				BomLogicGroup wallsGroup = createGroup(LogicGroupType.kCategAllWalls);
				wallsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroupTop.AddSubGroup(wallsGroup);
				BomLogicGroup slabsGroup = createGroup(LogicGroupType.kCategAllSlabs);
				slabsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroupTop.AddSubGroup(slabsGroup);
				BomLogicGroup footingsIsolatedGroup = createGroup(LogicGroupType.kCategAllFootingsIsolated);
				footingsIsolatedGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroupTop.AddSubGroup(footingsIsolatedGroup);
				BomLogicGroup boltsGroup = createGroup(LogicGroupType.kCategAllBolts);
				boltsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				boltsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroupTop.AddSubGroup(boltsGroup);
				BomLogicGroup anchorsGroup = createGroup(LogicGroupType.kCategAllAnchors);
				anchorsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				anchorsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroupTop.AddSubGroup(anchorsGroup);
				BomLogicGroup connectorPatternsGroup = createGroup(LogicGroupType.kCategAllConnectorPatterns);
				connectorPatternsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				bomLogicGroupTop.AddSubGroup(connectorPatternsGroup);
				BomLogicGroup articlesGroup = createGroup(LogicGroupType.kCategAllArticles);
				articlesGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(articlesGroup);
				break;
			}
			// Uses the same assembly ordering as the DSTV case, but creates no fallback group when
			// there are no main parts. `getAllObjects` is called again for each main part.
			case eTemplateType.kStructuredList:
			case eTemplateType.kMainPartsList:
				if (BomModelExtractRepr.Assemblies.Count > 0)
				{
					int startIndex = 0;
					int count = BomModelExtractRepr.Assemblies.Count;
					bool bLastPass = false;
					if (string.IsNullOrEmpty(BomModelExtractRepr.Assemblies[0].Name))
					{
						startIndex = 1;
					}
					else
					{
						bLastPass = true;
					}
					do
					{
						if (startIndex == 0 && count == 1)
						{
							bLastPass = true;
						}
						for (int m = startIndex; m < count; m++)
						{
							BomAssembly bomAssembly = BomModelExtractRepr.Assemblies[m];
							BomLogicGroupAssembly assemblyGroup = (BomLogicGroupAssembly)createGroup(LogicGroupType.kAssembly);
							assemblyGroup.AssemblyName = bomAssembly.Name;
							assemblyGroup.bGetSetXslContainsSingleparts = bomAssembly.bXslContainsSingleparts;
							for (int n = 0; n < BomModelExtractRepr.MainParts.Count; n++)
							{
								BomMainPart bomMainPart = BomModelExtractRepr.MainParts[n];
								if (bomMainPart.AssemblyName == bomAssembly.Name)
								{
									BomLogicGroupMp mainPartGroup = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
									mainPartGroup.BasePart = bomMainPart.BasePart;
									mainPartGroup.BasePartName = bomMainPart.BasePartName;
									mainPartGroup.Id = bomMainPart.Id;
									mainPartGroup.Num = bomMainPart.Num;
									mainPartGroup.NCFile = bomMainPart.NCFile;
									mainPartGroup.Assembly = bomAssembly.Name;
									mainPartGroup.Quantity = bomMainPart.XQuantity;
									mainPartGroup.MainPart = bomMainPart;
									List<BomItem> allObjects = BomModelExtractRepr.getAllObjects();
									foreach (BomItem item in allObjects)
									{
										if (!(mainPartGroup.BasePart == item.MainPartId))
										{
											continue;
										}
										// A bolt with a first connected main part, outside the
										// "OrphanNodes" group, is added only if that id is among
										// the main part's `m_strEqualPartIDs`. Every other item
										// joins by `MainPartId` alone. For example, a bolt whose
										// first connected part is absent from that list is skipped
										// here even though its `MainPartId` matches.
										if (item.IsBolt && !string.IsNullOrEmpty(((BomBoltItem)item).connectedElements.getFirstMainpartId()) && "OrphanNodes" != mainPartGroup.BasePart)
										{
											if (mainPartGroup.MainPart.m_strEqualPartIDs.Contains(((BomBoltItem)item).connectedElements.getFirstMainpartId()))
											{
												mainPartGroup.AddItem(BomLogicItem.createLogicItem(item));
											}
										}
										else
										{
											if (item.IsMainPart)
											{
												item.NCFile = mainPartGroup.NCFile;
											}
											mainPartGroup.AddItem(BomLogicItem.createLogicItem(item));
										}
									}
									assemblyGroup.AddSubGroup(mainPartGroup);
								}
							}
							bomLogicGroupTop.AddSubGroup(assemblyGroup);
						}
						startIndex = 0;
						count = 1;
					}
					while (!bLastPass);
				}
				break;
			// One connected-elements group per connection, in the order `GetBoltedConnections`
			// returns them. `setConnection` must come before `generateItems`.
			case eTemplateType.kPointToPointBoltList:
			{
				List<PhysicalBoltedConnection> boltedConnections = GetBoltedConnections();
				foreach (PhysicalBoltedConnection boltedConnection in boltedConnections)
				{
					BomLogicGroupConnectedElements bomLogicGroupConnectedElements = (BomLogicGroupConnectedElements)createGroup(LogicGroupType.kConnectedElements);
					bomLogicGroupConnectedElements.setConnection(boltedConnection);
					bomLogicGroupConnectedElements.generateItems();
					bomLogicGroupTop.AddSubGroup(bomLogicGroupConnectedElements);
				}
				break;
			}
			// Uses the summary group types; the beams group takes plain, compound and bent beams
			// together.
			case eTemplateType.kSummaryList:
			case eTemplateType.kSummaryTypesList:
			{
				BomLogicGroup beamsGroup = createGroup(LogicGroupType.kCategAllWithSummaryBeams);
				beamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				beamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				beamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroupTop.AddSubGroup(beamsGroup);
				BomLogicGroup platesGroup = createGroup(LogicGroupType.kCategAllWithSummaryPlates);
				platesGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				bomLogicGroupTop.AddSubGroup(platesGroup);
				BomLogicGroup gratingsGroup = createGroup(LogicGroupType.kCategAllWithSummaryGratings);
				gratingsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroupTop.AddSubGroup(gratingsGroup);
				BomLogicGroup articlesGroup = createGroup(LogicGroupType.kCategAllWithSummaryArticles);
				articlesGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(articlesGroup);
				BomLogicGroup concreteBeamsGroup = createGroup(LogicGroupType.kCategAllWithSummaryConcreteBeams);
				concreteBeamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroupTop.AddSubGroup(concreteBeamsGroup);
				BomLogicGroup concreteBeamsBentGroup = createGroup(LogicGroupType.kCategAllWithSummaryConcreteBeamsBent);
				concreteBeamsBentGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroupTop.AddSubGroup(concreteBeamsBentGroup);
				BomLogicGroup timberBeamsGroup = createGroup(LogicGroupType.kCategAllWithSummaryTimberBeams);
				timberBeamsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroupTop.AddSubGroup(timberBeamsGroup);
				BomLogicGroup wallsGroup = createGroup(LogicGroupType.kCategAllWithSummaryWalls);
				wallsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroupTop.AddSubGroup(wallsGroup);
				BomLogicGroup slabsGroup = createGroup(LogicGroupType.kCategAllWithSummarySlabs);
				slabsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroupTop.AddSubGroup(slabsGroup);
				BomLogicGroup footingsIsolatedGroup = createGroup(LogicGroupType.kCategAllWithSummaryFootingsIsolated);
				footingsIsolatedGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroupTop.AddSubGroup(footingsIsolatedGroup);
				BomLogicGroup boltsGroup = createGroup(LogicGroupType.kCategAllWithSummaryBolts);
				boltsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				boltsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroupTop.AddSubGroup(boltsGroup);
				BomLogicGroup anchorsGroup = createGroup(LogicGroupType.kCategAllWithSummaryAnchors);
				anchorsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				anchorsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroupTop.AddSubGroup(anchorsGroup);
				BomLogicGroup connectorsGroup = createGroup(LogicGroupType.kCategAllWithSummaryConnectors);
				connectorsGroup.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				bomLogicGroupTop.AddSubGroup(connectorsGroup);
				break;
			}
			// One group per compound beam whose behavior is not "Separated". Beams and plates with
			// a matching `CompoundId` are added and take the compound's hide flag, which is
			// written onto the model items themselves.
			case eTemplateType.kCompoundBeamsList:
				foreach (BomCompoundBeamItem bomCompoundBeam in BomModelExtractRepr.BomCompoundBeams)
				{
					if (!(bomCompoundBeam.behavior == "Separated"))
					{
						BomLogicGroupCompoundBeam bomLogicGroupCompoundBeam = (BomLogicGroupCompoundBeam)createGroup(LogicGroupType.kCategCompoundBeam);
						bomLogicGroupCompoundBeam.setNameForClass(bomCompoundBeam.Name);
						bomLogicGroupCompoundBeam.CompoundBeam = bomCompoundBeam;
						foreach (BomBeamItem bomBeam in BomModelExtractRepr.BomBeams)
						{
							if (!string.IsNullOrEmpty(bomBeam.CompoundId) && bomBeam.CompoundId == bomCompoundBeam.Id)
							{
								bomBeam.bHideFromOutput = bomCompoundBeam.bHideFromOutput;
								bomLogicGroupCompoundBeam.AddItem(BomLogicItem.createLogicItem(bomBeam));
							}
						}
						foreach (BomPlateItem bomPlate in BomModelExtractRepr.BomPlates)
						{
							if (!string.IsNullOrEmpty(bomPlate.CompoundId) && bomPlate.CompoundId == bomCompoundBeam.Id)
							{
								bomPlate.bHideFromOutput = bomCompoundBeam.bHideFromOutput;
								bomLogicGroupCompoundBeam.AddItem(BomLogicItem.createLogicItem(bomPlate));
							}
						}
						bomLogicGroupTop.AddSubGroup(bomLogicGroupCompoundBeam);
					}
				}
				break;
			// A drawing is kept when it is issued and issued drawings are shown, or not issued and
			// not-issued drawings are shown; the `continue` test is the negation of that.
			case eTemplateType.kDerivedDocumentsList:
			{
				bool bShowMainParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool bShowSingleParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool bShowOverviews = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool bShowIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool bShowNotIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((!bShowIssued || !detailDrawing.IsIssuedDrawing()) && (!bShowNotIssued || detailDrawing.IsIssuedDrawing()))
					{
						continue;
					}
					// `DrawingType` is a string parsed to an int and compared with the enum. Each
					// kept drawing becomes its own group, holding the drawing as its only item.
					bool bMainPartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kMainPart && bShowMainParts == true;
					bool bSinglePartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kSinglepart && bShowSingleParts == true;
					bool bOverviewDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kOverview && bShowOverviews == true;
					if (bMainPartDrawingShown || bSinglePartDrawingShown || bOverviewDrawingShown)
					{
						BomLogicGroupDetailDrawing bomLogicGroupDetailDrawing = (BomLogicGroupDetailDrawing)createGroup(LogicGroupType.kCategDetailDrawing);
						bomLogicGroupDetailDrawing.DetailDrawing = detailDrawing;
						bomLogicGroupDetailDrawing.AddItem(BomLogicItem.createLogicItem(detailDrawing));
						bomLogicGroupTop.AddSubGroup(bomLogicGroupDetailDrawing);
					}
				}
				break;
			}
			case eTemplateType.kDerivedDocumentsSectionsList:
			{
				bool bShowMainParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool bShowSingleParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool bShowOverviews = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool bShowIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool bShowNotIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				// Builds three category groups (Mainparts, Singleparts, Overviews). Each one scans
				// every drawing and adds one sub-group per detail object of its kind, with a new
				// `BomDetailDrawing` built from that drawing.
				BomLogicGroupAllDetails mainPartsGroup = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				mainPartsGroup.setNameForXml("Mainparts");
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((!bShowIssued || !detailDrawing.IsIssuedDrawing()) && (!bShowNotIssued || detailDrawing.IsIssuedDrawing()))
					{
						continue;
					}
					// The index counts every detail object, matching or not, so it is the object's
					// position in `DetailObjects`. For [overview, main part, main part] the two
					// main-part groups get 1 and 2; `sortGroups` later passes this index on to the
					// drawing.
					int detailObjIndex = 0;
					foreach (BomDetailObject detailObject in detailDrawing.DetailObjects)
					{
						if (detailObject.DrawingType == eDrawingType.kMainPart && bShowMainParts)
						{
							BomLogicGroupDetailDrawingWithSections sectionGroup = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							sectionGroup.DetailDrawing = new BomDetailDrawing(detailDrawing);
							sectionGroup.CurrentDetailObjIndex = detailObjIndex;
							sectionGroup.AddItem(BomLogicItem.createLogicItem(detailObject));
							mainPartsGroup.AddSubGroup(sectionGroup);
						}
						detailObjIndex++;
					}
				}
				bomLogicGroupTop.AddSubGroup(mainPartsGroup);
				BomLogicGroupAllDetails singlePartsGroup = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				singlePartsGroup.setNameForXml("Singleparts");
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((!bShowIssued || !detailDrawing.IsIssuedDrawing()) && (!bShowNotIssued || detailDrawing.IsIssuedDrawing()))
					{
						continue;
					}
					int detailObjIndex = 0;
					foreach (BomDetailObject detailObject in detailDrawing.DetailObjects)
					{
						if (detailObject.DrawingType == eDrawingType.kSinglepart && bShowSingleParts)
						{
							BomLogicGroupDetailDrawingWithSections sectionGroup = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							sectionGroup.DetailDrawing = new BomDetailDrawing(detailDrawing);
							sectionGroup.CurrentDetailObjIndex = detailObjIndex;
							sectionGroup.AddItem(BomLogicItem.createLogicItem(detailObject));
							singlePartsGroup.AddSubGroup(sectionGroup);
						}
						detailObjIndex++;
					}
				}
				bomLogicGroupTop.AddSubGroup(singlePartsGroup);
				BomLogicGroupAllDetails overviewsGroup = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				overviewsGroup.setNameForXml("Overviews");
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((!bShowIssued || !detailDrawing.IsIssuedDrawing()) && (!bShowNotIssued || detailDrawing.IsIssuedDrawing()))
					{
						continue;
					}
					int detailObjIndex = 0;
					foreach (BomDetailObject detailObject in detailDrawing.DetailObjects)
					{
						if (detailObject.DrawingType == eDrawingType.kOverview && bShowOverviews)
						{
							BomLogicGroupDetailDrawingWithSections sectionGroup = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							sectionGroup.DetailDrawing = new BomDetailDrawing(detailDrawing);
							sectionGroup.CurrentDetailObjIndex = detailObjIndex;
							sectionGroup.AddItem(BomLogicItem.createLogicItem(detailObject));
							overviewsGroup.AddSubGroup(sectionGroup);
						}
						detailObjIndex++;
					}
				}
				bomLogicGroupTop.AddSubGroup(overviewsGroup);
				break;
			}
			// One group per kept drawing whose own type is shown. Every detail object of that
			// drawing becomes an item, whatever the object's own type.
			case eTemplateType.kDerivedDocumentsStructuredList:
			{
				bool bShowMainParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool bShowSingleParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool bShowOverviews = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool bShowIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool bShowNotIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((!bShowIssued || !detailDrawing.IsIssuedDrawing()) && (!bShowNotIssued || detailDrawing.IsIssuedDrawing()))
					{
						continue;
					}
					bool bMainPartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kMainPart && bShowMainParts == true;
					bool bSinglePartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kSinglepart && bShowSingleParts == true;
					bool bOverviewDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kOverview && bShowOverviews == true;
					if (bMainPartDrawingShown || bSinglePartDrawingShown || bOverviewDrawingShown)
					{
						BomLogicGroupDetailDrawingWithMGroup bomLogicGroupDetailDrawingWithMGroup = (BomLogicGroupDetailDrawingWithMGroup)createGroup(LogicGroupType.kCategDetailDrawingWithMGroup);
						bomLogicGroupDetailDrawingWithMGroup.DetailDrawing = detailDrawing;
						foreach (BomDetailObject detailObject in detailDrawing.DetailObjects)
						{
							bomLogicGroupDetailDrawingWithMGroup.AddItem(BomLogicItem.createLogicItem(detailObject));
						}
						bomLogicGroupTop.AddSubGroup(bomLogicGroupDetailDrawingWithMGroup);
					}
				}
				break;
			}
			// All detail objects of all kept drawings go into one group. The issued test here is
			// written positively but keeps the same drawings as the other derived-document cases.
			case eTemplateType.kDerivedDocumentsObjectsList:
			{
				bool bShowMainParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool bShowSingleParts = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool bShowOverviews = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool bShowIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool bShowNotIssued = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				BomLogicGroupDetailDrawingsForObject bomLogicGroupDetailDrawingsForObject = (BomLogicGroupDetailDrawingsForObject)createGroup(LogicGroupType.kCategDetailDrawingsForObject);
				foreach (BomDetailDrawing detailDrawing in BomModelExtractRepr.DetailDrawings)
				{
					if ((bShowIssued && detailDrawing.IsIssuedDrawing()) || (bShowNotIssued && !detailDrawing.IsIssuedDrawing()))
					{
						bool bMainPartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kMainPart && bShowMainParts == true;
						bool bSinglePartDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kSinglepart && bShowSingleParts == true;
						bool bOverviewDrawingShown = int.Parse(detailDrawing.DrawingType) == (int)eDrawingType.kOverview && bShowOverviews == true;
						if (bMainPartDrawingShown || bSinglePartDrawingShown || bOverviewDrawingShown)
						{
							foreach (BomDetailObject detailObject in detailDrawing.DetailObjects)
							{
								bomLogicGroupDetailDrawingsForObject.AddItem(BomLogicItem.createLogicItem(detailObject));
							}
						}
					}
				}
				bomLogicGroupTop.AddSubGroup(bomLogicGroupDetailDrawingsForObject);
				break;
			}
			}
			return bomLogicGroupTop;
		}

		/// <summary>
		/// Works in three stages. Each equal bolt joins the first connection with the same
		/// connected-element ids, or starts a new one. Similar connections are then merged into the
		/// earlier one. Finally the list is sorted with `CompareConnections`.
		/// </summary>
		private static List<PhysicalBoltedConnection> GetBoltedConnections()
		{
			List<PhysicalBoltedConnection> connections = new List<PhysicalBoltedConnection>();
			List<BomBoltItem> allBolts = BomModelExtractRepr.getAllBolts();
			foreach (BomBoltItem bolt in allBolts)
			{
				List<BomBoltItem> allEqualBolts = bolt.GetAllEqualBolts();
				foreach (BomBoltItem equalBolt in allEqualBolts)
				{
					// Connected main parts are recomputed, excluding the bolt's own main part,
					// before the ids are compared, so the comparison uses those recomputed ids.
					equalBolt.setConnectedMainparts(includeMpOfWhichBelongs: false);
					bool bJoinedExisting = false;
					foreach (PhysicalBoltedConnection existingConnection in connections)
					{
						if (existingConnection.ConnectedPieces.ConnectedElementsIds == equalBolt.connectedElements.ConnectedElementsIds)
						{
							bJoinedExisting = true;
							existingConnection.AppendBolt(equalBolt);
							break;
						}
					}
					if (!bJoinedExisting)
					{
						connections.Add(new PhysicalBoltedConnection(equalBolt));
					}
				}
			}
			// A later connection similar to an earlier one is removed and the earlier one's
			// quantity rises by one. For [P, Q, P2] with P similar to P2, the result is [P, Q]
			// with P raised once; `j--` rechecks the connection that slid into slot j.
			for (int i = 0; i < connections.Count; i++)
			{
				PhysicalBoltedConnection connection = connections[i];
				for (int j = i + 1; j < connections.Count; j++)
				{
					PhysicalBoltedConnection otherConnection = connections[j];
					if (connection.isSimilarWith(otherConnection))
					{
						connections.RemoveAt(j);
						j--;
						connection.IncrementQuantity();
					}
				}
			}
			connections.Sort(PhysicalBoltedConnection.CompareConnections);
			return connections;
		}

		/// <summary>
		/// The base only recurses into sub-groups; it evaluates nothing on its own items.
		/// </summary>
		public virtual void evaluateExpressions(ref BomUnits bomUnits)
		{
			for (int i = 0; i < childGroups.Count; i++)
			{
				((BomLogicGroup)childGroups[i]).evaluateExpressions(ref bomUnits);
			}
		}

		/// <summary>
		/// Returns the first direct child for which `Equals` is true, or null if none matches.
		/// Grandchildren are not searched.
		/// </summary>
		public BomLogicGroup GroupExist(BomLogicGroup groupToFind)
		{
			BomLogicGroup result = null;
			for (int i = 0; i < childGroups.Count; i++)
			{
				BomLogicGroup bomLogicGroup = (BomLogicGroup)childGroups[i];
				if (bomLogicGroup.Equals(groupToFind))
				{
					result = bomLogicGroup;
					break;
				}
			}
			return result;
		}
	}
}
