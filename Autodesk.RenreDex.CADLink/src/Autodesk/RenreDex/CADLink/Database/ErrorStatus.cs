namespace Autodesk.RenreDex.CADLink.Database
{
  /// <summary>
  /// Each member has an explicit int value, and callers compare or cast by number. Changing or
  /// reusing a value changes which member an integer maps to, so new codes need unused numbers. The
  /// numbering has gaps, for example 19, 78, 79, 108, 109, 121 and 121 to 149 in part. Casting an
  /// integer in a gap, such as (ErrorStatus)19, still gives a value, but Enum.IsDefined returns
  /// false and ToString prints the number.
  /// </summary>
  public enum ErrorStatus : int
  {
    /// <summary>
    /// Zero is the only plain success value here and is the default of an uninitialised
    /// ErrorStatus. Other members named as success or state reports, such as eDwgRecoveredOK,
    /// eFixedAllErrors or eVSTrue, are nonzero, so a check for "== eOk" treats them as failures.
    /// </summary>
    eOk = 0,
    eNotImplementedYet = 1,
    eNotApplicable = 2, //!<The method called is not applicable to this object
    eInvalidInput = 3,
    eAmbiguousInput = 4,
    eAmbiguousOutput = 5, //!<Ambiguous output occurred
    eOutOfMemory = 6,
    eBufferTooSmall = 7,
    eInvalidOpenState = 8, //!<Error opening the item
    eEntityInInactiveLayout = 9, //!<Entity in an inactive layout
    eHandleExists = 10,
    eNullHandle = 11, //!<The handle is null
    eBrokenHandle = 12, //!<The handle is bad
    eUnknownHandle = 13, //!<The handle is good, but does not exist in the drawing
    eHandleInUse = 14, //!<The handle is not free
    eNullObjectPointer = 15, //!<Null object pointer
    eNullObjectId = 16, //!<This ObjectId is null, and should not be
    eNullBlockName = 17, //!<The input block name was null
    eContainerNotEmpty = 18, //!<You tried to erase a container that still has members
    eNullEntityPointer = 20, //!<The entity is null
    eIllegalEntityType = 21, //!<Database objects are not supported by the system
    eKeyNotFound = 22, //!<The key was not found
    eDuplicateKey = 23, //!<There is already an record with this key
    eInvalidIndex = 24, //!<The index is invalid
    eDuplicateIndex = 25, //!<Duplicate index
    eAlreadyInDb = 26, //!<The object is already a database resident
    eOutOfDisk = 27, //!<There was not enough disk space for the operation
    eDeletedEntry = 28, //!<The operation was on a record that has been deleted
    eNegativeValueNotAllowed = 29,
    eInvalidExtents = 30, //!<The extents are invalid
    eInvalidAdsName = 31, //!<An ads_name that is invalid was detected
    eInvalidSymbolTableName = 32, //!<Name is bad
    eInvalidKey = 33, //!<Invalid key
    eWrongObjectType = 34, //!<You have passed an object of the wrong type, or NULL, to an API
    eWrongDatabase = 35, //!<The object does not belong to the database
    eObjectToBeDeleted = 36, //!<The system will delete this object upon completion of this operation
    eInvalidDwgVersion = 37, //!<The version of the DWG file is not supported by this API
    eAnonymousEntry = 38,
    eIllegalReplacement = 39, //!<The operation is not supported
    eEndOfObject = 40, //!<The end of the object has been reached
    eEndOfFile = 41, //!<The end of the file has been reached
    eIsReading = 42, //!<Currently reading
    eIsWriting = 43, //!<Currently writing
    eNotOpenForRead = 44, //!<You have tried to get or read properties of an object you have not opened for read
    eNotOpenForWrite = 45, //!<You have tried to set or write properties of an object you have not opened for write
    eNotThatKindOfClass = 46, //!<You have passed an object whose class does not match the parameter's requirements
    eInvalidBlockName = 47,
    eMissingDxfField = 48, //!<A required field is missing
    eDuplicateDxfField = 49, //!<The dxf field is duplicate
    eInvalidDxfCode = 50,
    eInvalidResBuf = 51,
    eBadDxfSequence = 52,
    eFilerError = 53, //!<An error occurred while filing
    eVertexAfterFace = 54,
    eInvalidFaceVertexIndex = 55,
    eInvalidMeshVertexIndex = 56,
    eOtherObjectsBusy = 57, //!<The operation failed because some other parts of the drawing are busy
    eMustFirstAddBlockToDb = 58,
    eCannotNestBlockDefs = 59,
    /// <summary>
    /// Nonzero even though it reports success. A caller that checks only for eOk sees this as a
    /// failure.
    /// </summary>
    eDwgRecoveredOK = 60, //!<The drawing was recovered successfully
    eDwgNotRecoverable = 61, //!<The drawing is not recoverable
    eDxfPartiallyRead = 62,
    eDxfReadAborted = 63,
    eDxbPartiallyRead = 64,
    eDwgCRCDoesNotMatch = 65, //!<There is a disagreement on header vs sentinel check sums
    eDwgSentinelDoesNotMatch = 66, //!<A bad section sentinel was encountered while reading the drawing
    eDwgObjectImproperlyRead = 67, //!<A problem encountered while reading the object
    eNoInputFiler = 68, //!<This could have been a filing error, or just that a version is missing
    eDwgNeedsAFullSave = 69,
    eDxbReadAborted = 70, //!<The DXB file could not be read successfully
    eFileLockedByACAD = 71, //!<The file is locked for access
    eFileAccessErr = 72, //!<The file access was denied, possibly due to insufficient privileges
    eFileSystemErr = 73,
    eFileInternalErr = 74, //!<An internal file system error occurred
    eFileTooManyOpen = 75,
    eFileNotFound = 76, //!<The requested file or resource was not found
    eDwkLockFileFound = 77,
    eWasErased = 80, //!<This object was erased
    ePermanentlyErased = 81, //!<This object was permanently erased
    eWasOpenForRead = 82, //!<The object is already open for read
    eWasOpenForWrite = 83, //!<The object is already open for write
    eWasOpenForUndo = 84, //!<The object is already open for undo
    eWasNotifying = 85, //!<The object is already notifying
    eWasOpenForNotify = 86, //!<The object is already open for notification
    eOnLockedLayer = 87, //!<You are trying to open a locked layer for write, and you do not have kSETATT rights
    eMustOpenThruOwner = 88,
    eSubentitiesStillOpen = 89,
    eAtMaxReaders = 90,
    eIsWriteProtected = 91,
    eIsXRefObject = 92,
    eNotAnEntity = 93,
    eHadMultipleReaders = 94,
    eDuplicateRecordName = 95, //!<An object with this name already exists in the database
    eXRefDependent = 96,
    eSelfReference = 97,
    eMissingSymbolTable = 98, //!<There is no symbol table for this object class
    eMissingSymbolTableRec = 99, //!<There is no symbol table record for this object
    eWasNotOpenForWrite = 100,
    eCloseWasNotifying = 101,
    eCloseModifyAborted = 102,
    eClosePartialFailure = 103, //!<Some objects failed to repair during close (ex:GUI failure)
    eCloseFailObjectDamaged = 104, //!<ARX method for close reported success but set the object's isDamaged flag to non-zero
    eCannotBeErasedByCaller = 105,
    eCannotBeResurrected = 106, //!<You are not allowed to do this
    eWasNotErased = 107, //!<An attempt to unerase an entity which has not been erased
    eInsertAfter = 110,
    eFixedAllErrors = 120,
    eLeftErrorsUnfixed = 122,
    eUnrecoverableErrors = 123,
    eNoDatabase = 124,
    eXdataSizeExceeded = 125,
    eRegappIdNotFound = 126,
    eRepeatEntity = 127, //!<Attempt made to add an entity to the database twice in the same cycle
    eRecordNotInTable = 128,   //!<Tried to create a record whose key is not in the correct table

    //!<Iterator messages
    eIteratorDone = 129,  //!<Iterator has already reached the end or beginning of the container
    eNullIterator = 130,  //!<Iterator is null
    eNotInBlock = 131,  //!<When adding objects to the database, a non-block must add to a block
    eOwnerNotInDatabase = 132,
    eOwnerNotOpenForRead = 133,
    eOwnerNotOpenForWrite = 134,
    eExplodeBeforeTransform = 135,
    eCannotScaleNonUniformly = 136,
    eNotInDatabase = 137,
    eNotCurrentDatabase = 138,
    eIsAnEntity = 139,
    eCannotChangeActiveViewport = 140,
    eNotInPaperspace = 141,
    eCommandWasInProgress = 142,

    //!<Geometry error messages
    eGeneralModelingFailure = 150,
    eOutOfRange = 151,
    eNonCoplanarGeometry = 152,
    eDegenerateGeometry = 153,
    eInvalidAxis = 154,
    ePointNotOnEntity = 155,
    eSingularPoint = 156,
    eInvalidOffset = 157,
    eNonPlanarEntity = 158,
    eCannotExplodeEntity = 159,

    eStringTooLong = 160, //!<The input string was too long

    //!<Symbol table messages
    eInvalidSymTableFlag = 161,
    eUndefinedLineType = 162, //!<The specified linetype could not be found in the database
    eInvalidTextStyle = 163,

    //!<Linetype messages
    eTooFewLineTypeElements = 164,
    eTooManyLineTypeElements = 165,
    eExcessiveItemCount = 166,
    eIgnoredLinetypeRedef = 167,

    //!<Miscellaneous messages
    eBadUCS = 168,
    eBadPaperspaceView = 169,
    eSomeInputDataLeftUnread = 170,

    eNoInternalSpace = 171, //!<Memory allocation failure
    eInvalidDimStyle = 172, //!<Bad dim style
    eInvalidLayer = 173, //!<The layer name is not valid
    eUserBreak = 180, //!<The user has interrupted the operation
    eUserUnloaded = 181,  //!<The user unloaded an XRefBlock

    /// <summary>
    /// Declared before 190 to 192 but valued after them. Source order here does not follow numeric
    /// order, so never infer a member's value from its position.
    /// </summary>
    eFSMError = 193,

    //!<Miscellaneous messages
    eDwgNeedsRecovery = 190,  //!<The drawing has errors that need to be set by calling AcDbDatabase::recover()
    eDeleteEntity = 191, //!<Object delete entity
    eInvalidFix = 192,

    eBadLayerName = 200,
    eLayerGroupCodeMissing = 201,

    eBadColorIndex = 202,  //!<Bad color index
    eBadLinetypeName = 203,  //!<Bad LineType name
    eBadLinetypeScale = 204, //!<Bad linetype scale
    eBadVisibilityValue = 205, //!<Bad visibility value
    eProperClassSeparatorExpected = 206,
    eBadLineWeightValue = 207, //!<Bad LineWeight value
    eBadColor = 208, //!<Bad color
    eBadMaterialName = 209,  //!<Bad material name

    //!<Pager class messages
    ePagerError = 210,
    eOutOfPagerMemory = 211,
    ePagerWriteError = 212,
    eWasNotForwarding = 213,

    //!<Idmap class messages
    eInvalidIdMap = 220,  //!<The IDMAP passed into the function is not valid

    //!<Ownership errors
    eOwnerNotSet = 222,  //!<Owner of the object is not set
    eInvalidOwnerObject = 221,  //!<Invalid owner object

    //!<AcDbPolygon errors
    eWrongSubentityType = 230,  //!<Attempted to open a subentity id with acdbOpenObject or vice-versa
    eTooManyVertices = 231,
    eTooFewVertices = 232,

    //!<AcTransactionManager Error messages
    eNoActiveTransactions = 250, //!<No current Transaction found
    eNotTopTransaction = 251,  //!<The calling function must operate on the currend Transaction if there is one
    eTransactionOpenWhileCommandEnded = 252,
    eInProcessOfCommitting = 253, //!<The Transaction is being committed
    eNotNewlyCreated = 254,

    //!<AcDbGroup errors
    eAlreadyInGroup = 260,  //!<The entity is already a member of the group
    eNotInGroup = 261,  //!<You are removing an entity from a group that does not include the entity

    //!<AcDbInterference error
    eAlreadyInferred = 262,

    /// <summary>
    /// 255 and 256 sit between the transaction codes 250 to 254 and the group codes 260 to 262,
    /// though they are declared after those groups.
    /// </summary>
    eNoWorkSet = 256,
    eLongTransReferenceError = 255,
    eInvalidREFIID = 290,  //!<REFIID that is not supported by an ActiveX OLE object
    eInvalidNormal = 291,
    eInvalidStyle = 292,

    eCannotRestoreFromAcisFile = 300,
    eMakeMeProxy = 301,  //!<This entity belongs to a product that is not present
    eNLSFileNotAvailable = 302, //!<A suitable NLS file couldn't be found
    eNotAllowedForThisProxy = 303,  //!<This entity is a proxy -- client app cannot perform this action on proxy
    eNotClonedPrimaryProxy = 304,

    /// <summary>
    /// 310 to 314 are declared out of numeric order, and 313 is unused.
    /// </summary>
    eNullExtents = 312,
    ePolyWidthLost = 311,

    eBadDwgHeader = 314,

    eNotSupportedInDwgApi = 310,  //!<not supported in DWG API

    eLockViolation = 320,  //!<The lock request has violated the per-thread protocol of 'at most one open for WRITE at a time'
    eLockConflict = 321,  //!<The lock request conflicts with other per-thread locks held by other threads
    eDatabaseObjectsOpen = 322,
    eLockChangeInProgress = 323,

    eVetoed = 325,
    eNoDocument = 330,
    eNotFromThisDocument = 331,
    eLISPActive = 332,
    eTargetDocNotQuiescent = 333,
    eDocumentSwitchDisabled = 334,
    eInvalidContext = 335,
    eCreateFailed = 337,
    eCreateInvalidName = 338,
    eSetFailed = 340,
    eDelDoesNotExist = 342,
    eDelIsModelSpace = 343,
    eDelLastLayout = 344,
    eDelUnableToSetCurrent = 345,
    eDelUnableToFind = 346,
    eRenameDoesNotExist = 348,
    eRenameIsModelSpace = 349,
    eRenameInvalidLayoutName = 350,
    eRenameLayoutAlreadyExists = 351,
    eRenameInvalidName = 352,
    eCopyDoesNotExist = 354,
    eCopyIsModelSpace = 355,
    eCopyFailed = 356,
    eCopyInvalidName = 357,
    eCopyNameExists = 358,

    eProfileDoesNotExist = 359,  //!<Attempted to load a profile that does not exist
    eInvalidFileExtension = 360, //!<Attempted to save a profile to a file with the wrong extension
    eInvalidProfileName = 361,  //!<Attempted to save a profile with a name that is not at least one non-white space character
    eFileExists = 362,  //!<Attempted to save a profile to a filename that already exists
    eProfileIsInUse = 363,  //!<Attempted to load a profile that is in use as the current profile
    eCantOpenFile = 364,  //!<Attempted to load or save a profile to a file that could not be opened
    eNoFileName = 365,  //!<No file name was provided or was found in the database

    eRegistryAccessError = 366,
    eRegistryCreateError = 367,
    eBadDxfFile = 368,
    eUnknownDxfFileFormat = 369,
    eMissingDxfSection = 370,
    eInvalidDxfSectionName = 371,
    eNotDxfHeaderGroupCode = 372,
    eUndefinedDxfGroupCode = 373, //!<In a 'set' method, no matching DXF group code was found; the property or subentity was not modified
    eNotInitializedYet = 374,
    eInvalidDxf2dPoint = 375,
    eInvalidDxf3dPoint = 376,
    eBadlyNestedAppData = 378,  //!<Attempted to close a set of application-defined data without having first created the corresponding set of data that would have opened it
    eIncompleteBlockDefinition = 379,
    eIncompleteComplexObject = 380, //!<A call to dwgInFields() ended with a recognized error while processing a complex object
    eBlockDefInEntitySection = 381,
    eNoBlockBegin = 382,
    eDuplicateLayerName = 383,  //!<Attempted to add a layer name to a layer table a second time
    eBadPlotStyleName = 384, //!<Attempted to assign a plot style name to a layer, when no plot style name table is loaded
    eDuplicateBlockName = 385,  //!<Attempted to add a block name to a block table a second time
    eBadPlotStyleType = 386,
    eBadPlotStyleNameHandle = 387,
    eUndefineShapeName = 388, //!<In an AcGiSubEntityTraits method, the specified shape font file was not found; the state of the AcGiSubEntityTraits object was not modified
    eDuplicateBlockDefinition = 389,
    eMissingBlockName = 390, //!<Attempted to add an unnamed block to a block table
    eBinaryDataSizeExceeded = 391,  //!<Attempted to add too many bytes to the binary data chunk in an AcGiContext object
    eObjectIsReferenced = 392, //!<An AcDbObjectId could not be erased because it is in use by other objects
    eNoThumbnailBitmap = 393, //!<Attempted to set a custom thumbnail bitmap before instantiating one with createThumbnail()
    eGuidNoAddress = 394,  //!<The Windows system was not able to create a GUID because no network address could be found to be used in the GUID
    /// <summary>
    /// Each eMustBe range code names an allowed range in its identifier, such as 0 to 2. The same
    /// number always reports the same range, so do not reuse one for another range.
    /// </summary>
    eMustBe0to2 = 395,
    eMustBe0to3 = 396,
    eMustBe0to4 = 397,
    eMustBe0to5 = 398,
    eMustBe0to8 = 399,
    eMustBe1to8 = 400,
    eMustBe1to15 = 401,
    eMustBePositive = 402,
    eMustBeNonNegative = 403,
    eMustBeNonZero = 404,
    eMustBe1to6 = 405,
    eNoPlotStyleTranslationTable = 406,   //!<No plot style name translation table has been loaded
    ePlotStyleInColorDependentMode = 407,  //!<Attempted to assign a plot style name directly to an AcGiSubEntityTraits object, while the traits are set to color-dependent mode
    eMaxLayouts = 408,  //!<Attempted to add one layout too many to a database
    eNoClassId = 409,
    eUndoOperationNotAvailable = 410,
    eUndoNoGroupBegin = 411,
    eHatchTooDense = 420,
    eOpenFileCancelled = 430,
    eNotHandled = 431,
    eMakeMeProxyAndResurrect = 432,
    eFileSharingViolation = 433, //!<A file locking error occurred when attempting to read a drawing
    eUnsupportedFileFormat = 434, //!<A file format that AutoCAD cannot read in a satisfactory fashion
    eObsoleteFileFormat = 435,  //!<A file format that AutoCAD can read from, but which does not support a lossless round trip
    eFileMissingSections = 436, //!<A file failed to open because one or more data sections are missing
    eRepeatedDwgRead = 437, //!<Reading directly from a file that has already been read once has been attempted
    eSilentOpenFileCancelled = 438,
    eWrongCellType = 440,
    eCannotChangeColumnType = 441,
    eRowsMustMatchColumns = 442,
    eNullNodeId = 450,
    eNoNodeActive = 451,
    eGraphContainsProxies = 452,
    eDwgShareDemandLoad = 500,
    eDwgShareReadAccess = 501,
    eDwgShareWriteAccess = 502,
    eLoadFailed = 503,
    eDeviceNotFound = 504,
    eNoCurrentConfig = 505,
    eNullPtr = 506,
    eNoLayout = 507,
    eIncompatiblePlotSettings = 508,
    eNonePlotDevice = 509,
    eNoMatchingMedia = 510,
    eInvalidView = 511,
    eInvalidWindowArea = 512,
    eInvalidPlotArea = 513,  //!<Invalid plot area
    eCustomSizeNotPossible = 514,  //!<The specified custom size is not possible on this plot device
    ePageCancelled = 515,
    ePlotCancelled = 516,
    eInvalidEngineState = 517,   //!<API sequence is incorrect
    ePlotAlreadyStarted = 518,   //!<A plot has already been started before calling plot
    eNoErrorHandler = 519,  //!<No error handler/listener was registered with the plot engine
    eInvalidPlotInfo = 520,  //!<Device, PMP File, Style-, Paper- or Plot type is empty or unknown
    eNumberOfCopiesNotSupported = 521,   //!<Plotting more than one copy is not supported on this plotter
    eLayoutNotCurrent = 522,  //!<For a layout-based plotting device, the layout has to be set to current
    eGraphicsNotGenerated = 523,  //!<Plot operation failed because of missing graphics information (internalized PC2 plot engine)
    eCannotPlotToFile = 524,  //!<Plotting to file is not possible on this device
    eMustPlotToFile = 525,   //!<Plotting to file is required on this device
    eNotMultiPageCapable = 526,  //!<Multi page request for plotting is not supported on this device
    eBackgroundPlotInProgress = 527,
    eNotShownInPropertyPalette = 528,
    //!<Subselection messages
    eSubSelectionSetEmpty = 550,  //!<The returned AcDbSubSelectionSet contains no objects
    eNoIntersections = 551,
    eEmbeddedIntersections = 552,
    eNoOverride = 570,
    eNoStoredOverrides = 571,
    eUnableToRetrieveOverrides = 572,
    eUnableToStoreOverrides = 573,
    eUnableToRemoveOverrides = 574,
    eNoStoredReconcileStatus = 580,
    eUnableToStoreReconcileStatus = 581,
    eInvalidObjectId = 600,
    eInvalidXrefObjectId = 601,
    eNoViewAssociation = 602,
    eNoLabelBlock = 603,
    eUnableToSetViewAssociation = 604,
    eUnableToGetViewAssociation = 605,
    eUnableToSetLabelBlock = 606,
    eUnableToGetLabelBlock = 607,
    eUnableToRemoveAssociation = 608,
    eUnableToSyncModelView = 609,
    eDataLinkAdapterNotFound = 650,
    eDataLinkInvalidAdapterId = 651,
    eDataLinkNotFound = 652,
    eDataLinkBadConnectionString = 653,
    eDataLinkNotUpdatedYet = 654,
    eDataLinkSourceNotFound = 655,
    eDataLinkConnectionFailed = 656,
    eDataLinkSourceUpdateNotAllowed = 657,
    eDataLinkSourceIsWriteProtected = 658,
    eDataLinkExcelNotFound = 659,
    eDataLinkOtherError = 660,
    eXrefReloaded = 700,
    eXrefReloadImpossibleAtThisTime = 701,
    /// <summary>
    /// Codes from 1001 upward come in blocks of one hundred: 1001 to 1003, 1101 to 1104 and 1201 to
    /// 1203.
    /// </summary>
    eSecInitializationFailure = 1001,
    eSecErrorReadingFile = 1002,
    eSecErrorWritingFile = 1003,
    eSecInvalidDigitalID = 1101,
    eSecErrorGeneratingTimestamp = 1102,
    eSecErrorComputingSignature = 1103,
    eSecErrorWritingSignature = 1104,
    eSecErrorEncryptingData = 1201,
    eSecErrorCipherNotSupported = 1202,
    eSecErrorDecryptingData = 1203,
    eNoAcDbHostApplication = 1300,
    eNoUnderlayHost = 1301, //!<A file load operation has been called on an attached file before the file could be made visible
    /// <summary>
    /// 1400 to 1417 form one contiguous block under the ePC prefix.
    /// </summary>
    ePCUnknown = 1400,
    ePCLargeData = 1401,
    ePCUnknownFileType = 1402,
    ePCFileNotFound = 1403,
    ePCFileNotCreated = 1404,
    ePCFileNotOpened = 1405,
    ePCFileNotClosed = 1406,
    ePCFileNotWritten = 1407,
    ePCFileWrongFormat = 1408,
    ePCFileDataSelectorInvalid = 1409,
    ePCCoordSysReprojectFail = 1410,  //!<Error reprojecting coordinate systems
    ePCDiskSpaceTooSmall = 1411,
    ePCThreadTerminated = 1412,
    ePCFileNotErased = 1413,  //!<Attempted erase of file failed
    ePCCoordSysAssignFail = 1414,
    ePCLastImporterUnfinished = 1415,
    ePCNoEngineInfo = 1416,
    ePCInProgress = 1417,     //!<PC2 plot engine action already in progress
    eInetBase = 20000,
    /// <summary>
    /// eInetBase and eInetOk share the value 20000, so a switch can name only one of them, and
    /// ToString or Enum.GetName on 20000 may return either name. Test against 20000 by value, not
    /// by name.
    /// </summary>
    eInetOk = 20000,
    eInetInCache = 20001,
    eInetFileNotFound = 20002,
    eInetBadPath = 20003,
    eInetTooManyOpenFiles = 20004,
    eInetFileAccessDenied = 20005,
    eInetInvalidFileHandle = 20006,
    eInetDirectoryFull = 20007,
    eInetHardwareError = 20008,
    eInetSharingViolation = 20009,
    eInetDiskFull = 20010,
    eInetFileGenericError = 20011,
    eInetValidURL = 20012,
    eInetNotAnURL = 20013,
    eInetNoWinInet = 20014,
    eInetOldWinInet = 20015,
    eInetNoAcadInet = 20016,
    eInetNotImplemented = 20017,
    eInetProtocolNotSupported = 20018,
    eInetCreateInternetSessionFailed = 20019,
    eInetInternetSessionConnectFailed = 20020,
    eInetInternetSessionOpenFailed = 20021,
    eInetInvalidAccessType = 20022,
    eInetFileOpenFailed = 20023,
    eInetHttpOpenRequestFailed = 20024,
    eInetUserCancelledTransfer = 20025,
    eInetHttpBadRequest = 20026,
    eInetHttpAccessDenied = 20027,
    eInetHttpPaymentRequired = 20028,
    eInetHttpRequestForbidden = 20029,
    eInetHttpObjectNotFound = 20030,
    eInetHttpBadMethod = 20031,
    eInetHttpNoAcceptableResponse = 20032,
    eInetHttpProxyAuthorizationRequired = 20033,
    eInetHttpTimedOut = 20034,
    eInetHttpConflict = 20035,
    eInetHttpResourceGone = 20036,
    eInetHttpLengthRequired = 20037,
    eInetHttpPreconditionFailure = 20038,
    eInetHttpRequestTooLarge = 20039,
    eInetHttpUriTooLong = 20040,
    eInetHttpUnsupportedMedia = 20041,
    eInetHttpServerError = 20042,
    eInetHttpNotSupported = 20043,
    eInetHttpBadGateway = 20044,
    eInetHttpServiceUnavailable = 20045,
    eInetHttpGatewayTimeout = 20046,
    eInetHttpVersionNotSupported = 20047,
    eInetInternetError = 20048,
    eInetGenericException = 20049,
    eInetUnknownError = 20050,
    /// <summary>
    /// From 20051 on, the 20000 range is no longer only internet codes. Geometry, visual style,
    /// constraint, associativity and preview codes carry on the same numbering without a new base.
    /// A range test such as "value &gt;= eInetBase" therefore catches far more than transfer
    /// failures.
    /// </summary>
    eAlreadyActive = 20051,
    eAlreadyInactive = 20052,
    eGraphEdgeNotFound = 20053,
    eGraphNodeNotFound = 20054,
    eGraphNodeAlreadyExists = 20055,
    eGraphEdgeAlreadyExists = 20056,
    eGraphCyclesFound = 20057,
    eAlreadyHasRepresentation = 20058,
    eNoRepresentation = 20059,
    eFailedToSetEdgeChamfers = 20060,
    eNoConnectedBlendSet = 20061,
    eFailedToBlend = 20062,
    eFailedToSetEdgeRounds = 20063,
    eFailedToSetVertexRounds = 20064,
    eVSNotFound = 20065,
    /// <summary>
    /// eVSTrue and eVSFalse both differ from eOk, so neither is a success in an "== eOk" check.
    /// Read them as answers, not as errors.
    /// </summary>
    eVSTrue = 20066,
    eVSFalse = 20067,
    eVSAlreadyExists = 20068,
    eVSOneOffCreated = 20069,
    eVSAPIOnlyValues = 20070,
    eVSIsInUse = 20071,
    eVSIsAcadDefault = 20072,
    eEmptyOperand = 20073,
    eNoEntitiesFromPersistentIds = 20074,
    eFailedCurveCheck = 20075,
    eMaxNodes = 20076,
    eFailedToEvaluate = 20077,
    eFailedToEvaluateDependents = 20078,
    eInvalidExpression = 20079,
    eCyclicDependency = 20080,
    eInconsistentConstraint = 20081,
    eOverDefinedConstraint = 20082,
    eAllInSameRigidSet = 20083,
    eInvalidParameterName = 20084,
    eReferencedInEquation = 20085,
    eEntityRestricedInDOF = 20086,
    eDataTooLarge = 20087,
    eNearSizeLimit = 20088,
    eStringNotAllowedInExpression = 20089,
    eTooManyActiveCommands = 20090,
    eUnableToTrimLastPiece = 20091,
    eUnableToTrimSurface = 20092,
    eModifyingAssociativeEntity = 20093,
    eModifyingDimensionWithExpression = 20094,
    eDependentOnObjectErased = 20095,
    eSelfIntersecting = 20096,
    eNotOnBoundary = 20097,
    eNotConnected = 20098,
    eNoInputPath = 20099,
    eNotAssociative = 20100,  //!<The entity is not associative
    eNotG1Continuous = 20101,
    eOwnerToBeTransformed = 20102,
    eMustBeInteger = 20103,
    eMustBePositiveInteger = 20104,
    eChangedAgainstAssociativity = 20105,
    eItemCountChanged = 20106,
    eGetAdIntImgServicesFailed = 20107, //!< Failed to get/query image services.
    eReadImageBufferFailed = 20108, //!< Failed to read image buffer.
    eWriteImageBufferFailed = 20109, //!< Failed to write image buffer.
    eGetImageBytesFailed = 20110, //!< Failed to get image data.
    eGetImageDIBFailed = 20111, //!< Failed to get image data.
    eConvertImageFormatFailed = 20112,
    eGetPreviewImageFailed = 20113,
    eInvalidPreviewImage = 20114, //!< Invalid preview image.
    /// <summary>
    /// eDelayMore, eAbortPreview and eEndPreview report the state of the preview. They are nonzero
    /// like the failure codes around them.
    /// </summary>
    eDelayMore = 20115, //!< Delay computing preview.
    ePreviewFailed = 20116,
    eAbortPreview = 20117, //!< Abort preview.
    eEndPreview = 20118, //!< End preview.
    eNoPreviewContext = 20119,
    eFileNotInCloud = 20120,
    eICADSpecificError = 21000,
    /// <summary>
    /// The highest value in the enum. Code that sizes tables or checks ranges by this member must
    /// change if a higher code is added.
    /// </summary>
    eLastGcDbError = 21001
  }
}
