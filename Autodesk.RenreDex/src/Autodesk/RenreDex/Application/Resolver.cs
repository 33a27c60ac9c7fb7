/*
 * Turns a class name and an entity handle string into a managed filer object from the document
 * that is current at call time, but only when the class name appears in a fixed list of supported
 * names. getEntity first checks the name through ClassSuported. It then goes from the current
 * document to its database and locks the document around the handle lookup. Finally it wraps the
 * found id as a filer object and disposes the wrappers it opened along the way. Each failed check
 * leaves the result null.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.DocumentManagement;

namespace Autodesk.RenreDex.Application
{
    public class Resolver
    {
        /// <summary>
        /// Lookup table for ClassSuported; matching is exact and case-sensitive, so an entry only
        /// works if it is spelled exactly as callers pass it.
        /// </summary>
        private static string[] m_strSupportedClasses = new string[]
        {
            "AstModelViewObjectRepr",
            "AstWorkingPlaneRepr",
            "AstBeamRepr",
            "AstPlateRepr",
            "AstPlateRepr",
            "AstWallRepr",
            "AstSlabRepr",
            "AstFootingIsolatedRepr",
            "AstPlateFeatVertChamferRepr",
            "AstPlateFeatVertFilletRepr",
            "AstPlateFeatContourRepr",
            "AstPlateContourNotchRepr",
            "AstPlateFeatShorteningRepr",
            "AstPlateFeatWeldBevelRepr",
            "AstPlateFeatWeldFilletRepr",
            "AstDetViewBoxRepr",
            "AstTempCSRepr",
            "AstTempBodyRepr",
            "AstTempEntitiesRepr",
            "AstBeamShorteningRepr",
            "AstBeamContourNotchRepr",
            "AstBeamNotchRepr",
            "AstBentBeamRepr",
            "AstDetRepr",
            "AstBeamMultiContourNotchRepr",
            "AstConcreteBeamRepr",
            "AstConcreteBentBeamRepr",
            "AstTimberBeamRepr",
            "AstAxesSingleRepr",
            "AstAxesSystRepr",
            "AstAxesParRepr",
            "AstScrewBoltPatternRepr",
            "AstCircleScrewBoltPatternRepr",
            "AstCountAbleScrewBoltPatternRepr",
            "AstFinitRectScrewBoltPatternRepr",
            "AstInfinitRectScrewBoltPatternRepr",
            "AstInfinitMidScrewBoltPatternRepr",
            "AstAnchorPatternRepr",
            "AstHeightKoteRepr",
            "AstStructuralRepr",
            "AstStructuralSingleSimpleFrameRepr",
            "AstStructuralSingleSlopeFrameRepr",
            "AstStructuralSingle3GFrameSymmRepr",
            "AstStructuralMultipleRepr",
            "AstStructuralBoxRepr",
            "AstPassConObjRepr",
            "AstDialogConObjRepr",
            "AstUserDialogConObjRepr",
            "AstRuleConObjRepr",
            "AstWeldPatternRepr",
            "AstMainPartRepr",
            "AstAnlagenteilRepr",
            "AstMarkFinderRepr",
            "AstBeamClipCrossSectionRepr",
            "AstConnHoleFeatRepr",
            "AstConnHolePlateRepr",
            "AstConnHoleBeamRepr",
            "AstPickableCutRepr",
            "AstGridRepr",
            "AstCameraRepr",
            "AstDimensionRepr",
            "AstDimLineRepr",
            "AstDimArcRepr",
            "AstDimDiaRepr",
            "AstDimSlopeRepr",
            "AstDimensionArcChainRepr",
            "AstDetailAnnotationRepr",
            "AstDetailTextRepr",
            "AstBomDetailTextRepr",
            "AstBomTemplateTextRepr",
            "AstDetailTableRepr",
            "AstDetailWeldSymbolRepr",
            "AstDetailHeightSymbolRepr",
            "AstDetailBlockRepr",
            "AstDetailCameraSymbolRepr",
            "AstConnectorRepr",
            "AstSpecialPartWithBlockRepr",
            "AstDetailBomWithBlockRepr",
            "AstDetailRevisionTableRepr",
            "AstDetailFastDataRepr",
            "AstPlateFoldRelationRepr",
            "AstAtomicDetViewRepr",
            "AstUserDefinedCSRepr",
            "AstUserDefinedVectorRepr",
            "AstUserDefinedPointRepr",
            "AstModelViewBoxRepr",
            "AstNodeRepr",
            "AstDetailRunningDimRepr",
            "AstContourConObjRepr",
            "AstExternalStructuralRepr",
            "AstDetBoltRepr",
            "AstDetHoleRepr",
            "AstDetWeldRepr",
            "AstCompassRepr",
            "AstDetailCompassRepr",
            "AstDetSlabRepr",
            "AstGratingRepr",
            "AstDetCameraRepr",
            "AstDetAnchorRepr",
            "AstUserDefinedTemplateConnectionRepr",
            "AstUserDefinedTemplateConnectionInstanceRepr"
        };

        /// <summary>
        /// Returns the filer object for strhandle, or null when strName is not in the list, there
        /// is no current document or database, or the handle does not resolve to an id. strName
        /// only gates the lookup: the object returned is built from the handle alone, so its kind
        /// is whatever GetFilerObject produces for that id.
        /// </summary>
        public virtual object getEntity(string strName, string strhandle)
        {
            object ret = null;
            // The cheap name check runs first, so unsupported classes never touch the document or
            // take its lock.
            if (ClassSuported(strName))
            {
                // The document is fetched on each call, so the result depends on whichever
                // document is current at that moment.
                Document dwgrd = DocumentManager.getCurrentDocument();
                if (dwgrd != null)
                {
                    OpenDatabase db = dwgrd.CurrentDatabase;
                    if (db != null)
                    {
                        // The lock is taken only after both document and database are known to be
                        // non-null, and it is released below once the lookup is done, so the
                        // handle is resolved while the document is locked.
                        DocumentManager.lockCurrentDocument();
                        Autodesk.RenreDex.CADLink.Database.ObjectId objIdRc = db.getFilerObjectIdFromHandle(strhandle);
                        if (objIdRc != null)
                        {
                            // The id is wrapped before it is disposed; reversing the two steps
                            // would hand a disposed id to GetFilerObject.
                            ret = FilerObject.GetFilerObject(objIdRc);
                            objIdRc.Dispose();
                        }
                        DocumentManager.unlockCurrentDocument();
                    }
                    // The document wrapper is disposed even when its database was null, while the
                    // database wrapper is disposed only when one was obtained.
                    dwgrd.Dispose();
                    if (db != null)
                    {
                        db.Dispose();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Linear scan over m_strSupportedClasses using string ==, an ordinal, case-sensitive
        /// comparison that stops at the first hit; for example "AstBeamRepr" matches while
        /// "astbeamrepr" does not, and a null name matches nothing.
        /// </summary>
        private bool ClassSuported(string strClsName)
        {
            bool bRes = false;
            for (int i = 0; i < m_strSupportedClasses.Length; i++)
            {
                if (m_strSupportedClasses[i] == strClsName)
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }
    }
}
