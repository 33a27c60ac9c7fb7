using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Xml;
namespace Autodesk.RenreDex.AstBomReport
{
	public class BomLogicGroup
	{
		protected ArrayList childGroups;

		public ArrayList childItems;

		protected BomLogicGroup parent;

		protected LogicGroupType m_nType;

		protected string m_strNameForXml;

		protected string m_strClassName;

		public double m_dfUnitWeight;

		public double m_dfUnitExactWeight;

		public double m_dfUnitPaint;

		public double m_dfTotalWeight;

		public double m_dfTotalExactWeight;

		public double m_dfTotalPaint;

		public double m_dfUnitPrice;

		public double m_dfTotalPrice;

		public long m_nUnitAmount;

		public long m_nTotalAmount;

		public double m_SLength;

		public double m_SArea;

		public double m_SSawLength;

		public long m_mainAmount;

		public long m_nAmountBolts;

		public long m_nAmountOfGratingConnectors;

		public BomLogicGroup(LogicGroupType nType)
		{
			childGroups = new ArrayList();
			childItems = new ArrayList();
			m_nType = nType;
			// Types not listed here leave both names null.
			switch (m_nType)
			{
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
		/// Sets the back-reference so the child knows its parent.
		/// </summary>
		public void AddSubGroup(BomLogicGroup childGroup)
		{
			childGroups.Add(childGroup);
			childGroup.parent = this;
		}

		public void AddItem(BomLogicItem item)
		{
			item.m_ParentGroup = this;
			childItems.Add(item);
		}

		/// <summary>
		/// Unlike AddItem, this overload does not set the items' parent group.
		/// </summary>
		public void AddItems(List<BomLogicItem> items)
		{
			childItems.AddRange(items);
		}

		/// <summary>
		/// Unlike AddItem, this overload does not set the items' parent group.
		/// </summary>
		public void AddItems(BomLogicItem[] items)
		{
			for (int i = 0; i < items.Length; i++)
			{
				childItems.Add(items[i]);
			}
		}

		public ArrayList getGroups()
		{
			return childGroups;
		}

		public ArrayList getItems()
		{
			return childItems;
		}

		public void setNameForXml(string name)
		{
			m_strNameForXml = name;
		}

		public void setNameForClass(string name)
		{
			m_strClassName = name;
		}

		/// <summary>
		/// Every item's ascending sort key is built before the quicksort that relies on it.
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
			if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsStructuredList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsSectionsList || BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsObjectsList)
			{
				bool bAscending = true;
				if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kDerivedDocumentsStructuredList)
				{
					bAscending = false;
				}
				for (int i = 0; i < childGroups.Count; i++)
				{
					// If any child is not a detail-drawing group with a drawing attached, the
					// method returns without sorting anything.
					if (childGroups[i] is BomLogicGroupDetailDrawing && ((BomLogicGroupDetailDrawing)childGroups[i]).DetailDrawing != null)
					{
						// In the sections list each group holds its own copy of the drawing.
						// Setting the detail index here makes the sort key describe that group's
						// object.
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

		public void setGroupingMembersForItems()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem item = (BomLogicItem)childItems[i];
				setGroupingMembersForItem(ref item);
			}
		}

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
				// Dummy main parts still add weight, price and amounts, but they never count
				// toward m_mainAmount.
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
		/// The default equality key is the item's NumP. Subclasses may choose another number.
		/// </summary>
		public virtual string getPositionNumberToTestIfEqual(BomLogicItem item)
		{
			return item.m_myItem.NumP;
		}

		/// <summary>
		/// By default there is no extra number, so a matching main number alone makes two items
		/// equal.
		/// </summary>
		public virtual bool getAdditionalPositionNumberToTestIfEqual(BomLogicItem item, out string posNum)
		{
			posNum = "";
			return false;
		}

		public bool itemsAreEqual(BomLogicItem item1, BomLogicItem item2)
		{
			bool result = false;
			if (item1.m_myItem.IsBolt && item2.m_myItem.IsBolt)
			{
				BomBoltItem bolt1 = (BomBoltItem)item1.m_myItem;
				BomBoltItem bolt2 = (BomBoltItem)item2.m_myItem;
				result = bolt1.Name == bolt2.Name && bolt1.SetName == bolt2.SetName && bolt1.Standard == bolt2.Standard && bolt1.Diameter == bolt2.Diameter && bolt1.BoltLength == bolt2.BoltLength && bolt1.MaterialName == bolt2.MaterialName && bolt1.CoatingName == bolt2.CoatingName && bolt1.ConnectedMainparts == bolt2.ConnectedMainparts;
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
				if (positionNumber1 != null && positionNumber2 != null && positionNumber1.Length > 0 && positionNumber2.Length > 0 && BomModelExtractRepr.m_BomTemplateType != eTemplateType.kNormal)
				{
					if (string.Compare(positionNumber1, positionNumber2) == 0)
					{
						// Only item1's flag decides whether the extra position number is compared.
						// If item1 has one but either value is null or empty, the result stays
						// false.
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
						// Stepping i back after RemoveAt keeps the shifted element from being
						// skipped.
						childItems.RemoveAt(i);
						i--;
					}
				}
			}
		}

		public virtual void createSubGroups()
		{
		}

		public virtual bool itemShouldBeRemoved(ref BomLogicItem item)
		{
			return false;
		}

		public virtual void setGroupingMembersForItem(ref BomLogicItem item)
		{
		}

		public virtual void calculateQuantitiesForItems()
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				BomLogicItem childItem = (BomLogicItem)childItems[i];
				childItem.calculateQuantities();
			}
		}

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

		public virtual void calculateValues()
		{
			addGroupsValues();
			addChildrenValues();
		}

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
			// Bolt, anchor and connector-pattern categories write no paint values.
			if (m_nType != LogicGroupType.kCategAllBolts && m_nType != LogicGroupType.kCategAllAnchors && m_nType != LogicGroupType.kCategAllConnectorPatterns)
			{
				writer.WriteElementString("MUnitPaint", XmlConvert.ToString(m_dfUnitPaint));
				writer.WriteElementString("MTotalPaint", XmlConvert.ToString(m_dfTotalPaint));
			}
			// Amounts and prices use ToString with the current culture, while weights and paint
			// use XmlConvert.
			writer.WriteElementString("MUnitAmount", m_nUnitAmount.ToString());
			writer.WriteElementString("MTotalAmount", m_nTotalAmount.ToString());
			writer.WriteElementString("MUnitPrice", m_dfUnitPrice.ToString());
			writer.WriteElementString("MTotalPrice", m_dfTotalPrice.ToString());
			writer.WriteElementString("MTotalBoltsAmount", m_nAmountBolts.ToString());
			writer.WriteElementString("MGratingConnectorTotalAmount", m_nAmountOfGratingConnectors.ToString());
		}

		public virtual void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
		{
			// Empty groups are left out of the XML, except the top group, which always writes its
			// element so the document has a root. Items marked hidden are skipped, but they still
			// count in the sums.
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

		public virtual void writeGroupAttributesDstv(ref string writer, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
		{
		}

		public virtual void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
		{
			// Only groups recurse here, and items are not written by this base method. Subclasses
			// write content through writeGroupAttributesDstv.
			if (m_nType == LogicGroupType.kTopGroup || childGroups.Count != 0 || childItems.Count != 0)
			{
				writeGroupAttributesDstv(ref writer, ref bomUnits, ref _dstvTemplate);
				for (int i = 0; i < childGroups.Count; i++)
				{
					((BomLogicGroup)childGroups[i]).writeDstv(ref writer, parentAttrs, ref bomUnits, ref _dstvTemplate);
				}
			}
		}

		public virtual void evaluateTokens(string[] mappingList, ref BomUnits bomUnits)
		{
			// With no mapping list, nothing in the subtree is evaluated.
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
		/// Returns null for any type not listed, so callers that cast the result need a listed
		/// type.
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

		public static BomLogicGroupTop createAllStructure(eTemplateType nBomTemplateType)
		{
			BomLogicGroupTop bomLogicGroupTop = (BomLogicGroupTop)createGroup(LogicGroupType.kTopGroup);
			switch (nBomTemplateType)
			{
			case eTemplateType.kNormal:
			{
				BomLogicGroup bomLogicGroup2 = createGroup(LogicGroupType.kCategAllObjectsCustom);
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				bomLogicGroup2.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup2);
				break;
			}
			case eTemplateType.kDstv:
			{
				ArrayList arrayList = new ArrayList();
				arrayList.AddRange(BomModelExtractRepr.BomBeams);
				arrayList.AddRange(BomModelExtractRepr.BomBentBeams);
				arrayList.AddRange(BomModelExtractRepr.BomCompoundBeams);
				arrayList.AddRange(BomModelExtractRepr.BomPlates);
				arrayList.AddRange(BomModelExtractRepr.BomGratings);
				arrayList.AddRange(BomModelExtractRepr.BomBolts);
				arrayList.AddRange(BomModelExtractRepr.BomBoltsSite);
				arrayList.AddRange(BomModelExtractRepr.BomAnchors);
				arrayList.AddRange(BomModelExtractRepr.BomAnchorsSite);
				arrayList.AddRange(BomModelExtractRepr.BomArticles);
				arrayList.AddRange(BomModelExtractRepr.BomConnectors);
				// If the first assembly has no name, the first pass skips it. A second pass then
				// uses num = 0 and count = 1 to handle only index 0, so the unnamed assembly comes
				// last. For example, "", "A", "B" yields A, B, then "". A named first assembly
				// gives a single pass.
				if (BomModelExtractRepr.Assemblies.Count > 0)
				{
					int num = 0;
					int count = BomModelExtractRepr.Assemblies.Count;
					bool flag = false;
					if (string.IsNullOrEmpty(BomModelExtractRepr.Assemblies[0].Name))
					{
						num = 1;
					}
					else
					{
						flag = true;
					}
					do
					{
						// This sets the flag on the second pass, so the do-while loop ends after
						// the unnamed assembly.
						if (num == 0 && count == 1)
						{
							flag = true;
						}
						for (int j = num; j < count; j++)
						{
							BomAssembly bomAssembly2 = BomModelExtractRepr.Assemblies[j];
							BomLogicGroupAssembly bomLogicGroupAssembly2 = (BomLogicGroupAssembly)createGroup(LogicGroupType.kAssembly);
							bomLogicGroupAssembly2.AssemblyName = bomAssembly2.Name;
							bomLogicGroupAssembly2.bGetSetXslContainsSingleparts = bomAssembly2.bXslContainsSingleparts;
							for (int k = 0; k < BomModelExtractRepr.MainParts.Count; k++)
							{
								BomMainPart bomMainPart3 = BomModelExtractRepr.MainParts[k];
								if (bomMainPart3.AssemblyName == bomAssembly2.Name)
								{
									BomLogicGroupMp bomLogicGroupMp2 = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
									bomLogicGroupMp2.BasePart = bomMainPart3.BasePart;
									bomLogicGroupMp2.BasePartName = bomMainPart3.BasePartName;
									bomLogicGroupMp2.Id = bomMainPart3.Id;
									bomLogicGroupMp2.Num = bomMainPart3.Num;
									bomLogicGroupMp2.NCFile = bomMainPart3.NCFile;
									bomLogicGroupMp2.Assembly = bomAssembly2.Name;
									bomLogicGroupMp2.Quantity = bomMainPart3.XQuantity;
									// The orphan main part gets number 60000 and quantity 1. The
									// shared BomMainPart's Num is changed too, not only the
									// group's copy.
									if (bomMainPart3.BasePart == "OrphanNodes")
									{
										bomMainPart3.Num = "60000";
										bomLogicGroupMp2.BasePartName = "Unconnected parts";
										bomLogicGroupMp2.Num = "60000";
										bomLogicGroupMp2.Quantity = 1L;
									}
									bomLogicGroupMp2.MainPart = bomMainPart3;
									// Items are matched to a main part by MainPartId equal to its
									// BasePart. The main-part item takes the group's NC file name.
									foreach (BomItem item in arrayList)
									{
										if (bomLogicGroupMp2.BasePart == item.MainPartId)
										{
											if (item.IsMainPart)
											{
												item.NCFile = bomLogicGroupMp2.NCFile;
											}
											bomLogicGroupMp2.AddItem(BomLogicItem.createLogicItem(item));
										}
									}
									bomLogicGroupAssembly2.AddSubGroup(bomLogicGroupMp2);
								}
							}
							// When there are no main parts, every assembly gets its own
							// "Unconnected parts" group holding every item.
							if (BomModelExtractRepr.MainParts.Count == 0)
							{
								BomLogicGroupMp bomLogicGroupMp4 = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
								BomMainPart bomMainPart6 = new BomMainPart("")
								{
									Num = "60000"
								};
								bomLogicGroupMp4.MainPart = bomMainPart6;
								bomLogicGroupMp4.BasePartName = "Unconnected parts";
								bomLogicGroupMp4.Num = "60000";
								bomLogicGroupMp4.Quantity = 1L;
								foreach (BomItem item2 in arrayList)
								{
									bomLogicGroupMp4.AddItem(BomLogicItem.createLogicItem(item2));
								}
								bomLogicGroupAssembly2.AddSubGroup(bomLogicGroupMp4);
							}
							bomLogicGroupTop.AddSubGroup(bomLogicGroupAssembly2);
						}
						num = 0;
						count = 1;
					}
					while (!flag);
				}
				break;
			}
			case eTemplateType.kGeneralList:
			case eTemplateType.kGeneralPartsList:
			{
				BomLogicGroup bomLogicGroup3 = createGroup(LogicGroupType.kCategAll);
				bool bGroupBySinglePartNumber = false;
				// Grouping by single part number is turned on only when "INum" is the first sort
				// key.
				if (BomItem.SPSorting.Sort.Count > 0 && BomItem.SPSorting.Sort[0] == "INum")
				{
					bGroupBySinglePartNumber = true;
				}
				((BomLogicGroupAllCategoryGlobal)bomLogicGroup3).GroupByMainPartNumber = eTemplateType.kGeneralPartsList == nBomTemplateType;
				((BomLogicGroupAllCategoryGlobal)bomLogicGroup3).GroupBySinglePartNumber = bGroupBySinglePartNumber;
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroup3.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup3);
				break;
			}
			case eTemplateType.kPartsList:
			case eTemplateType.kTypesList:
			{
				List<BomItem> foldedBeams = null;
				List<BomItem> foldedPlates = null;
				List<BomItem> foldedSheetMetals = null;
				// The unfolded-element split feeds the beam, plate and folded-element categories.
				// Compound beams share the beam category.
				BomModelExtractRepr.getUnfoldedElements(out foldedBeams, out foldedPlates, out foldedSheetMetals);
				BomLogicGroup bomLogicGroup6 = createGroup(LogicGroupType.kCategAllBeams);
				bomLogicGroup6.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedBeams)));
				bomLogicGroup6.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup6);
				BomLogicGroup bomLogicGroup7 = createGroup(LogicGroupType.kCategAllBentBeams);
				bomLogicGroup7.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup7);
				BomLogicGroup bomLogicGroup8 = createGroup(LogicGroupType.kCategAllPlates);
				bomLogicGroup8.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedPlates)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup8);
				BomLogicGroup bomLogicGroup9 = createGroup(LogicGroupType.kCategAllFoldedElements);
				bomLogicGroup9.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(foldedSheetMetals)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup9);
				BomLogicGroup bomLogicGroup10 = createGroup(LogicGroupType.kCategAllGratings);
				bomLogicGroup10.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup10);
				BomLogicGroup bomLogicGroup11 = createGroup(LogicGroupType.kCategAllConcreteBeams);
				bomLogicGroup11.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup11);
				BomLogicGroup bomLogicGroup12 = createGroup(LogicGroupType.kCategAllConcreteBeamsBent);
				bomLogicGroup12.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup12);
				BomLogicGroup bomLogicGroup13 = createGroup(LogicGroupType.kCategAllTimberBeams);
				bomLogicGroup13.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup13);
				BomLogicGroup bomLogicGroup14 = createGroup(LogicGroupType.kCategAllWalls);
				bomLogicGroup14.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup14);
				BomLogicGroup bomLogicGroup15 = createGroup(LogicGroupType.kCategAllSlabs);
				bomLogicGroup15.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup15);
				BomLogicGroup bomLogicGroup16 = createGroup(LogicGroupType.kCategAllFootingsIsolated);
				bomLogicGroup16.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup16);
				BomLogicGroup bomLogicGroup17 = createGroup(LogicGroupType.kCategAllBolts);
				bomLogicGroup17.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				bomLogicGroup17.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup17);
				BomLogicGroup bomLogicGroup18 = createGroup(LogicGroupType.kCategAllAnchors);
				bomLogicGroup18.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				bomLogicGroup18.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup18);
				BomLogicGroup bomLogicGroup19 = createGroup(LogicGroupType.kCategAllConnectorPatterns);
				bomLogicGroup19.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup19);
				BomLogicGroup bomLogicGroup20 = createGroup(LogicGroupType.kCategAllArticles);
				bomLogicGroup20.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup20);
				break;
			}
			case eTemplateType.kStructuredList:
			case eTemplateType.kMainPartsList:
				if (BomModelExtractRepr.Assemblies.Count > 0)
				{
					int num4 = 0;
					int count2 = BomModelExtractRepr.Assemblies.Count;
					bool flag3 = false;
					if (string.IsNullOrEmpty(BomModelExtractRepr.Assemblies[0].Name))
					{
						num4 = 1;
					}
					else
					{
						flag3 = true;
					}
					do
					{
						if (num4 == 0 && count2 == 1)
						{
							flag3 = true;
						}
						for (int m = num4; m < count2; m++)
						{
							BomAssembly bomAssembly4 = BomModelExtractRepr.Assemblies[m];
							BomLogicGroupAssembly bomLogicGroupAssembly4 = (BomLogicGroupAssembly)createGroup(LogicGroupType.kAssembly);
							bomLogicGroupAssembly4.AssemblyName = bomAssembly4.Name;
							bomLogicGroupAssembly4.bGetSetXslContainsSingleparts = bomAssembly4.bXslContainsSingleparts;
							for (int n = 0; n < BomModelExtractRepr.MainParts.Count; n++)
							{
								BomMainPart bomMainPart8 = BomModelExtractRepr.MainParts[n];
								if (bomMainPart8.AssemblyName == bomAssembly4.Name)
								{
									BomLogicGroupMp bomLogicGroupMp4 = (BomLogicGroupMp)createGroup(LogicGroupType.kMainPart);
									bomLogicGroupMp4.BasePart = bomMainPart8.BasePart;
									bomLogicGroupMp4.BasePartName = bomMainPart8.BasePartName;
									bomLogicGroupMp4.Id = bomMainPart8.Id;
									bomLogicGroupMp4.Num = bomMainPart8.Num;
									bomLogicGroupMp4.NCFile = bomMainPart8.NCFile;
									bomLogicGroupMp4.Assembly = bomAssembly4.Name;
									bomLogicGroupMp4.Quantity = bomMainPart8.XQuantity;
									bomLogicGroupMp4.MainPart = bomMainPart8;
									// The full object list is fetched again for every matching
									// main part.
									List<BomItem> allObjects = BomModelExtractRepr.getAllObjects();
									foreach (BomItem item3 in allObjects)
									{
										if (!(bomLogicGroupMp4.BasePart == item3.MainPartId))
										{
											continue;
										}
										// A bolt with a connected main part is listed only under a
										// main part whose equal-part ids contain that first id.
										// The orphan group takes its bolts by MainPartId alone.
										if (item3.IsBolt && !string.IsNullOrEmpty(((BomBoltItem)item3).connectedElements.getFirstMainpartId()) && "OrphanNodes" != bomLogicGroupMp4.BasePart)
										{
											if (bomLogicGroupMp4.MainPart.m_strEqualPartIDs.Contains(((BomBoltItem)item3).connectedElements.getFirstMainpartId()))
											{
												bomLogicGroupMp4.AddItem(BomLogicItem.createLogicItem(item3));
											}
										}
										else
										{
											if (item3.IsMainPart)
											{
												item3.NCFile = bomLogicGroupMp4.NCFile;
											}
											bomLogicGroupMp4.AddItem(BomLogicItem.createLogicItem(item3));
										}
									}
									bomLogicGroupAssembly4.AddSubGroup(bomLogicGroupMp4);
								}
							}
							bomLogicGroupTop.AddSubGroup(bomLogicGroupAssembly4);
						}
						num4 = 0;
						count2 = 1;
					}
					while (!flag3);
				}
				break;
			case eTemplateType.kPointToPointBoltList:
			{
				List<PhysicalBoltedConnection> boltedConnections = GetBoltedConnections();
				foreach (PhysicalBoltedConnection item4 in boltedConnections)
				{
					BomLogicGroupConnectedElements bomLogicGroupConnectedElements = (BomLogicGroupConnectedElements)createGroup(LogicGroupType.kConnectedElements);
					bomLogicGroupConnectedElements.setConnection(item4);
					bomLogicGroupConnectedElements.generateItems();
					bomLogicGroupTop.AddSubGroup(bomLogicGroupConnectedElements);
				}
				break;
			}
			case eTemplateType.kSummaryList:
			case eTemplateType.kSummaryTypesList:
			{
				BomLogicGroup bomLogicGroup4 = createGroup(LogicGroupType.kCategAllWithSummaryBeams);
				bomLogicGroup4.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBeams)));
				bomLogicGroup4.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomCompoundBeams)));
				bomLogicGroup4.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBentBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup4);
				BomLogicGroup bomLogicGroup5 = createGroup(LogicGroupType.kCategAllWithSummaryPlates);
				bomLogicGroup5.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomPlates)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup5);
				BomLogicGroup item = createGroup(LogicGroupType.kCategAllWithSummaryGratings);
				item.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomGratings)));
				bomLogicGroupTop.AddSubGroup(item);
				BomLogicGroup bomLogicGroup21 = createGroup(LogicGroupType.kCategAllWithSummaryArticles);
				bomLogicGroup21.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomArticles)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup21);
				BomLogicGroup bomLogicGroup22 = createGroup(LogicGroupType.kCategAllWithSummaryConcreteBeams);
				bomLogicGroup22.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup22);
				BomLogicGroup bomLogicGroup23 = createGroup(LogicGroupType.kCategAllWithSummaryConcreteBeamsBent);
				bomLogicGroup23.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConcreteBeamsBent)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup23);
				BomLogicGroup bomLogicGroup24 = createGroup(LogicGroupType.kCategAllWithSummaryTimberBeams);
				// Items and child groups are merged only within one group: children are processed
				// first, so each subgroup is finished before its parent handles its own items. The
				// order of the steps matters. Compound-beam members are removed before anything
				// else. Grouping members are then set, because the equality test compares them.
				// Items are merged before sorting, so each merged entry is sorted once. Subgroups
				// are created last, from the sorted, merged list.
				bomLogicGroup24.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomTimberBeams)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup24);
				BomLogicGroup bomLogicGroup25 = createGroup(LogicGroupType.kCategAllWithSummaryWalls);
				bomLogicGroup25.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomWalls)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup25);
				BomLogicGroup bomLogicGroup26 = createGroup(LogicGroupType.kCategAllWithSummarySlabs);
				bomLogicGroup26.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomSlabs)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup26);
				BomLogicGroup bomLogicGroup27 = createGroup(LogicGroupType.kCategAllWithSummaryFootingsIsolated);
				bomLogicGroup27.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomFootingsIsolated)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup27);
				BomLogicGroup bomLogicGroup28 = createGroup(LogicGroupType.kCategAllWithSummaryBolts);
				bomLogicGroup28.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBolts)));
				bomLogicGroup28.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomBoltsSite)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup28);
				BomLogicGroup bomLogicGroup29 = createGroup(LogicGroupType.kCategAllWithSummaryAnchors);
				bomLogicGroup29.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchors)));
				bomLogicGroup29.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomAnchorsSite)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup29);
				BomLogicGroup bomLogicGroup30 = createGroup(LogicGroupType.kCategAllWithSummaryConnectors);
				bomLogicGroup30.AddItems(BomLogicItem.createLogicItems(ArrayList.Adapter(BomModelExtractRepr.BomConnectors)));
				bomLogicGroupTop.AddSubGroup(bomLogicGroup30);
				break;
			}
			case eTemplateType.kCompoundBeamsList:
				foreach (BomCompoundBeamItem bomCompoundBeam in BomModelExtractRepr.BomCompoundBeams)
				{
					// Compound beams with behavior "Separated" get no group. The others collect
					// member beams and plates, which inherit the compound beam's hide flag.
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
			case eTemplateType.kDerivedDocumentsList:
			{
				bool flag4 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool flag5 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool flag6 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool flag7 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool flag8 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				foreach (BomDetailDrawing detailDrawing4 in BomModelExtractRepr.DetailDrawings)
				{
					// A drawing is kept if it is issued and issued drawings are requested, or if
					// it is not issued and non-issued drawings are requested.
					if ((!flag7 || !detailDrawing4.IsIssuedDrawing()) && (!flag8 || detailDrawing4.IsIssuedDrawing()))
					{
						continue;
					}
					// DrawingType is parsed as an integer, and a non-numeric value throws. Type 2
					// is kept with main-part objects, 1 with single-part objects, and 0 with
					// overview objects.
					bool flag9 = int.Parse(detailDrawing4.DrawingType) == 2 && flag4 == true;
					bool flag10 = int.Parse(detailDrawing4.DrawingType) == 1 && flag5 == true;
					bool flag11 = int.Parse(detailDrawing4.DrawingType) == 0 && flag6 == true;
					if (flag9 || flag10 || flag11)
					{
						BomLogicGroupDetailDrawing bomLogicGroupDetailDrawing = (BomLogicGroupDetailDrawing)createGroup(LogicGroupType.kCategDetailDrawing);
						bomLogicGroupDetailDrawing.DetailDrawing = detailDrawing4;
						bomLogicGroupDetailDrawing.AddItem(BomLogicItem.createLogicItem(detailDrawing4));
						bomLogicGroupTop.AddSubGroup(bomLogicGroupDetailDrawing);
					}
				}
				break;
			}
			case eTemplateType.kDerivedDocumentsSectionsList:
			{
				bool flag12 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool flag13 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool flag14 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool flag15 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool flag16 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				BomLogicGroupAllDetails bomLogicGroupAllDetails = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				bomLogicGroupAllDetails.setNameForXml("Mainparts");
				foreach (BomDetailDrawing detailDrawing5 in BomModelExtractRepr.DetailDrawings)
				{
					if ((!flag15 || !detailDrawing5.IsIssuedDrawing()) && (!flag16 || detailDrawing5.IsIssuedDrawing()))
					{
						continue;
					}
					// The counter advances for every detail object, including skipped ones, so
					// CurrentDetailObjIndex is the object's position in the drawing's own list.
					int num5 = 0;
					foreach (BomDetailObject detailObject in detailDrawing5.DetailObjects)
					{
						if (detailObject.DrawingType == eDrawingType.kMainPart && flag12)
						{
							BomLogicGroupDetailDrawingWithSections bomLogicGroupDetailDrawingWithSections = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							// Each section group gets its own copy of the drawing, so setting the
							// current detail index for one group does not affect the others.
							bomLogicGroupDetailDrawingWithSections.DetailDrawing = new BomDetailDrawing(detailDrawing5);
							bomLogicGroupDetailDrawingWithSections.CurrentDetailObjIndex = num5;
							bomLogicGroupDetailDrawingWithSections.AddItem(BomLogicItem.createLogicItem(detailObject));
							bomLogicGroupAllDetails.AddSubGroup(bomLogicGroupDetailDrawingWithSections);
						}
						num5++;
					}
				}
				bomLogicGroupTop.AddSubGroup(bomLogicGroupAllDetails);
				BomLogicGroupAllDetails bomLogicGroupAllDetails2 = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				bomLogicGroupAllDetails2.setNameForXml("Singleparts");
				foreach (BomDetailDrawing detailDrawing6 in BomModelExtractRepr.DetailDrawings)
				{
					if ((!flag15 || !detailDrawing6.IsIssuedDrawing()) && (!flag16 || detailDrawing6.IsIssuedDrawing()))
					{
						continue;
					}
					int num6 = 0;
					foreach (BomDetailObject detailObject2 in detailDrawing6.DetailObjects)
					{
						if (detailObject2.DrawingType == eDrawingType.kSinglepart && flag13)
						{
							BomLogicGroupDetailDrawingWithSections bomLogicGroupDetailDrawingWithSections2 = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							bomLogicGroupDetailDrawingWithSections2.DetailDrawing = new BomDetailDrawing(detailDrawing6);
							bomLogicGroupDetailDrawingWithSections2.CurrentDetailObjIndex = num6;
							bomLogicGroupDetailDrawingWithSections2.AddItem(BomLogicItem.createLogicItem(detailObject2));
							bomLogicGroupAllDetails2.AddSubGroup(bomLogicGroupDetailDrawingWithSections2);
						}
						num6++;
					}
				}
				bomLogicGroupTop.AddSubGroup(bomLogicGroupAllDetails2);
				BomLogicGroupAllDetails bomLogicGroupAllDetails3 = (BomLogicGroupAllDetails)createGroup(LogicGroupType.kCategAllDetails);
				bomLogicGroupAllDetails3.setNameForXml("Overviews");
				foreach (BomDetailDrawing detailDrawing7 in BomModelExtractRepr.DetailDrawings)
				{
					if ((!flag15 || !detailDrawing7.IsIssuedDrawing()) && (!flag16 || detailDrawing7.IsIssuedDrawing()))
					{
						continue;
					}
					int num7 = 0;
					foreach (BomDetailObject detailObject3 in detailDrawing7.DetailObjects)
					{
						if (detailObject3.DrawingType == eDrawingType.kOverview && flag14)
						{
							BomLogicGroupDetailDrawingWithSections bomLogicGroupDetailDrawingWithSections3 = (BomLogicGroupDetailDrawingWithSections)createGroup(LogicGroupType.kCategDetailDrawingWithSections);
							bomLogicGroupDetailDrawingWithSections3.DetailDrawing = new BomDetailDrawing(detailDrawing7);
							bomLogicGroupDetailDrawingWithSections3.CurrentDetailObjIndex = num7;
							bomLogicGroupDetailDrawingWithSections3.AddItem(BomLogicItem.createLogicItem(detailObject3));
							bomLogicGroupAllDetails3.AddSubGroup(bomLogicGroupDetailDrawingWithSections3);
						}
						num7++;
					}
				}
				bomLogicGroupTop.AddSubGroup(bomLogicGroupAllDetails3);
				break;
			}
			case eTemplateType.kDerivedDocumentsStructuredList:
			{
				bool flag17 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool flag18 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool flag19 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool flag20 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool flag21 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				foreach (BomDetailDrawing detailDrawing8 in BomModelExtractRepr.DetailDrawings)
				{
					if ((!flag20 || !detailDrawing8.IsIssuedDrawing()) && (!flag21 || detailDrawing8.IsIssuedDrawing()))
					{
						continue;
					}
					bool flag22 = int.Parse(detailDrawing8.DrawingType) == 2 && flag17 == true;
					bool flag23 = int.Parse(detailDrawing8.DrawingType) == 1 && flag18 == true;
					bool flag24 = int.Parse(detailDrawing8.DrawingType) == 0 && flag19 == true;
					if (flag22 || flag23 || flag24)
					{
						BomLogicGroupDetailDrawingWithMGroup bomLogicGroupDetailDrawingWithMGroup = (BomLogicGroupDetailDrawingWithMGroup)createGroup(LogicGroupType.kCategDetailDrawingWithMGroup);
						bomLogicGroupDetailDrawingWithMGroup.DetailDrawing = detailDrawing8;
						foreach (BomDetailObject detailObject4 in detailDrawing8.DetailObjects)
						{
							bomLogicGroupDetailDrawingWithMGroup.AddItem(BomLogicItem.createLogicItem(detailObject4));
						}
						bomLogicGroupTop.AddSubGroup(bomLogicGroupDetailDrawingWithMGroup);
					}
				}
				break;
			}
			case eTemplateType.kDerivedDocumentsObjectsList:
			{
				bool flag25 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kMainPartObject);
				bool flag26 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kSinglePartObject);
				bool flag27 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kOverviewObject);
				bool flag28 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kIssuedDrawing);
				bool flag29 = BomModelExtractRepr.IsItemPresent(eSteelObjects.kNotIssuedDrawings);
				BomLogicGroupDetailDrawingsForObject bomLogicGroupDetailDrawingsForObject = (BomLogicGroupDetailDrawingsForObject)createGroup(LogicGroupType.kCategDetailDrawingsForObject);
				foreach (BomDetailDrawing detailDrawing9 in BomModelExtractRepr.DetailDrawings)
				{
					if ((flag28 && detailDrawing9.IsIssuedDrawing()) || (flag29 && !detailDrawing9.IsIssuedDrawing()))
					{
						bool flag30 = int.Parse(detailDrawing9.DrawingType) == 2 && flag25 == true;
						bool flag31 = int.Parse(detailDrawing9.DrawingType) == 1 && flag26 == true;
						bool flag32 = int.Parse(detailDrawing9.DrawingType) == 0 && flag27 == true;
						if (flag30 || flag31 || flag32)
						{
							foreach (BomDetailObject detailObject5 in detailDrawing9.DetailObjects)
							{
								bomLogicGroupDetailDrawingsForObject.AddItem(BomLogicItem.createLogicItem(detailObject5));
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

		private static List<PhysicalBoltedConnection> GetBoltedConnections()
		{
			List<PhysicalBoltedConnection> list = new List<PhysicalBoltedConnection>();
			List<BomBoltItem> allBolts = BomModelExtractRepr.getAllBolts();
			foreach (BomBoltItem item in allBolts)
			{
				List<BomBoltItem> allEqualBolts = item.GetAllEqualBolts();
				foreach (BomBoltItem item2 in allEqualBolts)
				{
					// The bolt's connected-mainparts setting is turned off before its connected
					// elements are compared.
					item2.setConnectedMainparts(includeMpOfWhichBelongs: false);
					bool flag = false;
					foreach (PhysicalBoltedConnection item3 in list)
					{
						if (item3.ConnectedPieces.ConnectedElementsIds == item2.connectedElements.ConnectedElementsIds)
						{
							flag = true;
							item3.AppendBolt(item2);
							break;
						}
					}
					if (!flag)
					{
						list.Add(new PhysicalBoltedConnection(item2));
					}
				}
			}
			// Similar connections are then folded into the first one, which increments its
			// quantity. j is stepped back after each removal.
			for (int i = 0; i < list.Count; i++)
			{
				PhysicalBoltedConnection physicalBoltedConnection = list[i];
				for (int j = i + 1; j < list.Count; j++)
				{
					PhysicalBoltedConnection physicalBoltedConnection2 = list[j];
					if (physicalBoltedConnection.isSimilarWith(physicalBoltedConnection2))
					{
						list.RemoveAt(j);
						j--;
						physicalBoltedConnection.IncrementQuantity();
					}
				}
			}
			list.Sort(PhysicalBoltedConnection.CompareConnections);
			return list;
		}

		/// <summary>
		/// The base method only forwards to subgroups, and nothing at this level is evaluated.
		/// </summary>
		public virtual void evaluateExpressions(ref BomUnits bomUnits)
		{
			for (int i = 0; i < childGroups.Count; i++)
			{
				((BomLogicGroup)childGroups[i]).evaluateExpressions(ref bomUnits);
			}
		}

		public BomLogicGroup GroupExist(BomLogicGroup groupToFind)
		{
			BomLogicGroup result = null;
			for (int i = 0; i < childGroups.Count; i++)
			{
				BomLogicGroup bomLogicGroup = (BomLogicGroup)childGroups[i];
				// Equals is the only test used here, so without an override a match must be the
				// same instance.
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
