-- Joint design look-ups (AISC and EC3). Lengths in mm, stresses in MPa (EC3_DesignBearingStrength in Pa).
-- Eccentrically loaded bolts: the master row names the coefficient table of its bolt group.
CREATE TABLE [AISC_CoeffEccLoadedBoltsMasterTable] ([Columns] INTEGER, [ColumnSpacing] DOUBLE, [LoadAngle] DOUBLE,
 [CoefficientsTableName] VARCHAR(64), PRIMARY KEY ([Columns], [ColumnSpacing], [LoadAngle]));
INSERT INTO [AISC_CoeffEccLoadedBoltsMasterTable] VALUES (2, 76.2, 0, 'AISC_CoeffEccLoadedBolts_2Col_0Deg');
CREATE TABLE [AISC_CoeffEccLoadedBolts_2Col_0Deg] ([Rows] INTEGER, [RowSpacing] DOUBLE, [Eccentricity] DOUBLE,
 [Coefficient] DOUBLE, PRIMARY KEY ([Rows], [RowSpacing], [Eccentricity]));
INSERT INTO [AISC_CoeffEccLoadedBolts_2Col_0Deg] VALUES (3, 76.2, 152.4, 2.64), (4, 76.2, 152.4, 3.95);

-- Presize values by nominal beam depth.
CREATE TABLE [AISC_SettingsForStructuralMembers] ([NominalDepth] DOUBLE PRIMARY KEY, [BoltDiameter] DOUBLE,
 [NumberOfRows] INTEGER, [TopOfSteelToFirstHole] DOUBLE);
INSERT INTO [AISC_SettingsForStructuralMembers] VALUES (300, 20, 3, 76.2);
CREATE TABLE [AISC_SettingsForShearPlate] ([NominalDepth] DOUBLE PRIMARY KEY, [BoltDiameter] DOUBLE, [Thickness] DOUBLE,
 [NumberOfRows] INTEGER, [TopOfSteelToFirstHole] DOUBLE);
INSERT INTO [AISC_SettingsForShearPlate] VALUES (300, 20, 10, 3, 76.2);

CREATE TABLE [AISC_Configuration] ([Key] INTEGER PRIMARY KEY, [FEXX_ElectrodeStrength] VARCHAR(64), [Index_VR_Cat] INTEGER,
 [Index_LRFD_ASD] INTEGER, [UFL_Options] INTEGER, [Moment_Type] INTEGER, [BoltCheck_Method] INTEGER);
INSERT INTO [AISC_Configuration] VALUES (1, 'FEXX70', 1, 0, 0, 0, 1);
CREATE TABLE [AISC_WeldElectrodeStress] ([Key] VARCHAR(64) PRIMARY KEY, [NominalStress] DOUBLE);
INSERT INTO [AISC_WeldElectrodeStress] VALUES ('FEXX60', 413.685), ('FEXX70', 482.633);
CREATE TABLE [AISC_MapProfileNameToNominalDepth] ([ProfileInternalName] VARCHAR(64) PRIMARY KEY,
 [NominalDepth_Imperial] DOUBLE, [NominalDepth_Metric] DOUBLE);
INSERT INTO [AISC_MapProfileNameToNominalDepth] VALUES ('HEA200', 8, 200);

-- Bolt stresses (Standard, grade as in AstorBase.mdb); ThreadCondition N = threads included, X = excluded.
CREATE TABLE [AISC_BoltTensileStress] ([Standard] VARCHAR(64), [BoltClassStrength] VARCHAR(64), [NominalTensileStress] DOUBLE,
 PRIMARY KEY ([Standard], [BoltClassStrength]));
INSERT INTO [AISC_BoltTensileStress] VALUES ('ISO 4014', '8.8', 600);
CREATE TABLE [AISC_BoltsShearStress] ([Standard] VARCHAR(64), [ThreadCondition] VARCHAR(8), [NominalShearStress] INTEGER,
 PRIMARY KEY ([Standard], [ThreadCondition]));
INSERT INTO [AISC_BoltsShearStress] VALUES ('ISO 4014', 'N', 360), ('ISO 4014', 'X', 450);

-- Clip angle and end plate gauges; the position defaults give the gauge type (Key) per NSA id.
CREATE TABLE [AISC_GaugeSettingsForClipAngle] ([Key] INTEGER PRIMARY KEY, [AngleClass] VARCHAR(64), [AngleSize] VARCHAR(64),
 [LongLegSide] SMALLINT, [WeldedAt] SMALLINT, [UseColumnGaugeLines] SMALLINT, [GaugeDistanceAtMain] DOUBLE,
 [GaugeDistanceAtSec] DOUBLE, [BoltColumnsPerCleatAtMain] SMALLINT, [BoltColumnsPerCleatAtSec] SMALLINT,
 [IntermDistOnMain] DOUBLE, [IntermDistOnSec] DOUBLE);
INSERT INTO [AISC_GaugeSettingsForClipAngle] VALUES (1, 'AISC Angle equal', 'L4X4X3/8', 1, 0, 1, 63.5, 63.5, 1, 1, 76.2, 76.2);
CREATE TABLE [AISC_SettingsForClipAngle_PositionDefaults] ([Key] INTEGER PRIMARY KEY, [ColumnBeamPositionStartsWith] INTEGER,
 [BeamBeamPositionStartsWith] INTEGER);
INSERT INTO [AISC_SettingsForClipAngle_PositionDefaults] VALUES (1, 1, 1);
CREATE TABLE [AISC_GaugeSettingsForEndPlate] ([Key] INTEGER PRIMARY KEY, [EndPlateThickness] DOUBLE, [UseColumnGaugeLines] SMALLINT,
 [GaugeDistanceAtMain] DOUBLE, [BoltColumnsPerSidetAtMain] SMALLINT, [SpacingOnMain] DOUBLE);
INSERT INTO [AISC_GaugeSettingsForEndPlate] VALUES (1, 10, 1, 140, 1, 76.2);
CREATE TABLE [AISC_SettingsForEndPlate_PositionDefaults] ([Key] INTEGER PRIMARY KEY, [ColumnBeamPositionStartsWith] INTEGER,
 [BeamBeamPositionStartsWith] INTEGER);
INSERT INTO [AISC_SettingsForEndPlate_PositionDefaults] VALUES (1, 1, 1);

-- EN 1993-1-8 values.
CREATE TABLE [EC3_BoltsUltimateStrength] ([Standard] VARCHAR(64), [BoltClassStrength] VARCHAR(64),
 [NominalUltimateTensileStrength] DOUBLE, PRIMARY KEY ([Standard], [BoltClassStrength]));
INSERT INTO [EC3_BoltsUltimateStrength] VALUES ('ISO 4014', '8.8', 800);
CREATE TABLE [EC3_BoltsYieldStrength] ([Standard] VARCHAR(64), [BoltClassStrength] VARCHAR(64), [NominalYieldStrength] DOUBLE,
 PRIMARY KEY ([Standard], [BoltClassStrength]));
INSERT INTO [EC3_BoltsYieldStrength] VALUES ('ISO 4014', '8.8', 640);
CREATE TABLE [EC3_BoltsTensileStressArea] ([Standard] VARCHAR(64), [BoltDiameter] DOUBLE, [BoltTensileStressArea] DOUBLE,
 PRIMARY KEY ([Standard], [BoltDiameter]));
INSERT INTO [EC3_BoltsTensileStressArea] VALUES ('ISO 4014', 16, 157), ('ISO 4014', 20, 245);
CREATE TABLE [EC3_OversizedHoles] ([BoltDiameter] DOUBLE PRIMARY KEY, [OversizedHoleDiameter] DOUBLE);
INSERT INTO [EC3_OversizedHoles] VALUES (16, 20), (20, 24);
CREATE TABLE [EC3_DesignBearingStrength] ([ConcreteClass] VARCHAR(64) PRIMARY KEY, [fck] DOUBLE, [Ec] DOUBLE);
INSERT INTO [EC3_DesignBearingStrength] VALUES ('C25/30', 25000000, 31000000000);
CREATE TABLE [EC3_PartialSafetyFactors] ([SafteyFactor] VARCHAR(64) PRIMARY KEY, [Value] DOUBLE);
INSERT INTO [EC3_PartialSafetyFactors] VALUES ('GammaM0', 1.0), ('GammaM2', 1.25);
CREATE TABLE [EC3_ImperfectionFactorsBucklingCurves] ([BucklingCurve] VARCHAR(8) PRIMARY KEY, [ImperfectionFactorAlpha] DOUBLE);
INSERT INTO [EC3_ImperfectionFactorsBucklingCurves] VALUES ('b', 0.34), ('c', 0.49);
CREATE TABLE [EC3_FilletWeldCorrelationFactorBeta] ([Material] VARCHAR(64) PRIMARY KEY, [Beta] DOUBLE);
INSERT INTO [EC3_FilletWeldCorrelationFactorBeta] VALUES ('S235', 0.8), ('S355', 0.9);
-- Alpha of the effective length chart: lambda1 = K + A*lambda2 / (1 + (B*lambda2)^C)^(1/C).
CREATE TABLE [EC3_AlphaCoeffParamForEffLength] ([Alpha] DOUBLE PRIMARY KEY, [K] DOUBLE, [A] DOUBLE, [B] DOUBLE, [C] DOUBLE);
INSERT INTO [EC3_AlphaCoeffParamForEffLength] VALUES (8.0, 0.24, 0.5, 2.0, 4.0), (4.45, 0.74, 0.3, 2.0, 4.0);

-- Texts of the joint design (resource key -> text), parameter descriptions of the joint modules, weld and bolt names.
CREATE TABLE [JointDesignResources] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(255));
INSERT INTO [JointDesignResources] VALUES ('BoltShear', 'Bolt shear');
CREATE TABLE [JointDesignResources_EC3] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(255));
INSERT INTO [JointDesignResources_EC3] VALUES ('BoltShear', 'Shear resistance of the bolts');
CREATE TABLE [NSAModule] ([Key] INTEGER PRIMARY KEY, [NSAModuleInternalName] VARCHAR(64));
INSERT INTO [NSAModule] VALUES (1, 'ClipAngle');
CREATE TABLE [NSAModuleDescription] ([NSAModuleInternalName] INTEGER, [ParameterName] VARCHAR(64),
 [ParameterDescription] VARCHAR(255), [UnitType] INTEGER, PRIMARY KEY ([NSAModuleInternalName], [ParameterName]));
INSERT INTO [NSAModuleDescription] VALUES (1, 'BoltDiameter', 'Bolt diameter', 0), (1, 'Angle', 'Angle of the clip', 1);
CREATE TABLE [WeldThickness] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [WeldThickness] VALUES (4, 'a = 4 mm');
CREATE TABLE [BoltConnectionStrings] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [BoltConnectionStrings] VALUES (1, 'Bolted connection');
