/*
 * Wraps native building-structure objects: a static helper forwards a visibility refresh to
 * ABuildingStructureFunctionalities, and BuildingStructureItem, with LevelObject and ObjectsGroup
 * deriving from it, wraps native filer objects passed to the base constructors. Each wrapper
 * reports its own kind code from Type, and IsKindOf returns true for that code before deferring to
 * its base, so a query walks up the class chain until some level matches. Each Dispose runs an
 * empty managed cleanup and then calls base.Dispose(true) in a finally block.
 */
using Autodesk.RenreDex.CADLink;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using System;

namespace Autodesk.RenreDex.BuildingStructure
{
    public class BuildingStructureFunctionalities
    {
        public static void updateObjectsVisibility(bool updateClips, int changeViewDir)
        {
            // Converting updateClips to 1 or 0 and back through Convert.ToBoolean yields the same
            // value, so the flag and changeViewDir reach the native call unchanged.
            ABuildingStructureFunctionalities.updateObjectsVisibility(
                Convert.ToBoolean(updateClips ? 1 : 0),
                changeViewDir);
        }
    }

    public class BuildingStructureItem : ConstructionElement
    {
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kBuildingStructureItem;
        }
        /// <summary>
        /// Example: for kBuildingStructureItem this returns true here; for any other code the
        /// answer comes from ConstructionElement's IsKindOf.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kBuildingStructureItem)
                return true;
            return base.IsKindOf(objType);
        }
        unsafe public BuildingStructureItem(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public BuildingStructureItem() { }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
                DisposeManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }

        private void DisposeManaged()
        {
        }
    }

    public class LevelObject : BuildingStructureItem
    {
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kLevelObject;
        }

        /// <summary>
        /// Example: IsKindOf(kBuildingStructureItem) misses the kLevelObject test, falls to
        /// BuildingStructureItem.IsKindOf, and returns true there.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kLevelObject)
                return true;
            return base.IsKindOf(objType);
        }
        unsafe public LevelObject(ASAPI.FilerObject* pTrueObj) : base(pTrueObj) { }
        public LevelObject() { }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
                DisposeManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        
        private void DisposeManaged()
        {
        }
    }

    public class ObjectsGroup : BuildingStructureItem
    {
        public override FilerObject.eObjectType Type()
        {
            return FilerObject.eObjectType.kObjectsGroup;
        }

        /// <summary>
        /// Same chain as LevelObject: its own code matches here, and every other code goes up
        /// through BuildingStructureItem.
        /// </summary>
        public override bool IsKindOf(FilerObject.eObjectType objType)
        {
            if (objType == FilerObject.eObjectType.kObjectsGroup)
                return true;
            return base.IsKindOf(objType);
        }
		unsafe public ObjectsGroup(ASAPI.FilerObject* pFilerObj) : base(pFilerObj) { }
        public ObjectsGroup() { }
		
			[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				DisposeManaged();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		
		private void DisposeManaged()
		{
		}
    }
}
