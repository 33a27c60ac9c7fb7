-- Tables the bolt, anchor and stud editors export to an .mdb file and import from one.
-- Grades of the bolts, nuts, washers and anchors; the sources that the Source columns name.
CREATE TABLE [StrengthClass] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [StrengthClass] VALUES ('8.8', '8.8', 'AS'), ('8', '8', 'AS'), ('200HV', '200HV', 'AS');
CREATE TABLE [Sources] ([Short] VARCHAR(64) PRIMARY KEY, [Long] VARCHAR(64));
INSERT INTO [Sources] VALUES ('ISO', 'International Organization for Standardization');

-- Bolt diameters, their hole distances, and the screw-length rules of a bolt set: NumberOfItems rules (up to 7) of
-- a grip range (min, max) and the screw length for it (base, step), then the hole of the set (ScrewHoleLocation, ScrewHoleType).
CREATE TABLE [BoltsDiameters] ([Key] DOUBLE PRIMARY KEY, [RunName] VARCHAR(64), [Description] VARCHAR(64));
INSERT INTO [BoltsDiameters] VALUES (16, 'M16', 'ISO metric thread'), (20, 'M20', 'ISO metric thread');
CREATE TABLE [BoltsDistances] ([Diameter] DOUBLE, [HoleTolerance] DOUBLE, [along] DOUBLE, [across] DOUBLE, [Description] VARCHAR(64),
 PRIMARY KEY ([Diameter], [HoleTolerance]));
INSERT INTO [BoltsDistances] VALUES (16, 2, 40, 30, 'Normal hole'), (20, 2, 50, 35, 'Normal hole');
CREATE TABLE [ScrewNew] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE, [Set] VARCHAR(64),
 [NumberOfItems] INTEGER,
 [GripLengthMin1] DOUBLE, [GripLengthMax1] DOUBLE, [ScrewLengthBase1] DOUBLE, [ScrewLengthDelta1] DOUBLE,
 [GripLengthMin2] DOUBLE, [GripLengthMax2] DOUBLE, [ScrewLengthBase2] DOUBLE, [ScrewLengthDelta2] DOUBLE,
 [GripLengthMin3] DOUBLE, [GripLengthMax3] DOUBLE, [ScrewLengthBase3] DOUBLE, [ScrewLengthDelta3] DOUBLE,
 [GripLengthMin4] DOUBLE, [GripLengthMax4] DOUBLE, [ScrewLengthBase4] DOUBLE, [ScrewLengthDelta4] DOUBLE,
 [GripLengthMin5] DOUBLE, [GripLengthMax5] DOUBLE, [ScrewLengthBase5] DOUBLE, [ScrewLengthDelta5] DOUBLE,
 [GripLengthMin6] DOUBLE, [GripLengthMax6] DOUBLE, [ScrewLengthBase6] DOUBLE, [ScrewLengthDelta6] DOUBLE,
 [GripLengthMin7] DOUBLE, [GripLengthMax7] DOUBLE, [ScrewLengthBase7] DOUBLE, [ScrewLengthDelta7] DOUBLE,
 [Location] INTEGER, [HoleType] INTEGER, [HoleTolerance] DOUBLE, [Depth] DOUBLE, [Angle] DOUBLE, [HeadDiameter] DOUBLE,
 PRIMARY KEY ([Standard], [Material], [Diameter], [Set]));
INSERT INTO [ScrewNew] VALUES ('ISO 4014', '8.8', 16, 'Mid', 2, 10, 30, 50, 5, 30, 60, 80, 10,
 NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
 1, 1, 2, 0, 0, 0);

-- An anchor: its standard, its name row (ID; up to 6 parts as in SetOfBolts, position 0 = unused), one length and one hole.
CREATE TABLE [AnchorsStandard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [AnchorsStandard] VALUES ('DIN 529', 'DIN 529', 'AS');
CREATE TABLE [AnchorsName] ([ID] INTEGER PRIMARY KEY, [Standard] VARCHAR(64), [ClassID] INTEGER, [MaterialKey] VARCHAR(64),
 [Source] VARCHAR(64), [SetName] VARCHAR(64), [Diameter] DOUBLE, [Explodable] BIT, [NumItems] INTEGER,
 [DIN1] VARCHAR(64), [Diameter1] DOUBLE, [Material1] VARCHAR(64), [Position1] INTEGER,
 [DIN2] VARCHAR(64), [Diameter2] DOUBLE, [Material2] VARCHAR(64), [Position2] INTEGER,
 [DIN3] VARCHAR(64), [Diameter3] DOUBLE, [Material3] VARCHAR(64), [Position3] INTEGER,
 [DIN4] VARCHAR(64), [Diameter4] DOUBLE, [Material4] VARCHAR(64), [Position4] INTEGER,
 [DIN5] VARCHAR(64), [Diameter5] DOUBLE, [Material5] VARCHAR(64), [Position5] INTEGER,
 [DIN6] VARCHAR(64), [Diameter6] DOUBLE, [Material6] VARCHAR(64), [Position6] INTEGER, [OwnerText] VARCHAR(64));
INSERT INTO [AnchorsName] VALUES (1, 'DIN 529', 1, '8.8', 'ISO', 'Mid', 16, 0, 2, 'ISO 7089', 17, '200HV', 2, 'ISO 4032', 16, '8', 1,
 '', 0, '', 0, '', 0, '', 0, '', 0, '', 0, '', 0, '', 0, 'AS');
-- Its lengths (Key: the anchor standard); classes 0-2 use the head columns, 2 BottomDistance, 3-4 the distances and HookRadius.
CREATE TABLE [AnchorsDefinition] ([ID] INTEGER PRIMARY KEY, [AnchorID] INTEGER, [Key] VARCHAR(64), [Length] DOUBLE,
 [ThreadLength] DOUBLE, [TopDistance] DOUBLE, [DistanceF] DOUBLE, [DistanceE] DOUBLE, [DistanceA] DOUBLE, [DistanceO] DOUBLE,
 [DistanceC] DOUBLE, [BottomDistance] DOUBLE, [HeadHeight] DOUBLE, [HeadDiameter] DOUBLE, [NumberOfHeadEdges] INTEGER,
 [HookRadius] DOUBLE, [Weight] DOUBLE, [PartName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [AnchorsDefinition] VALUES (1, 1, 'DIN 529', 300, 80, 100, NULL, NULL, NULL, NULL, NULL, NULL, 10, 24, 6, NULL, 0.5,
 'Anchor M16x300', 'AS');
CREATE TABLE [AnchorsHoleDefinition] ([ID] INTEGER PRIMARY KEY, [AnchorNameID] INTEGER, [Location] INTEGER, [HoleType] INTEGER,
 [HoleTolerance] DOUBLE, [Depth] DOUBLE, [Angle] DOUBLE, [HeadDiameter] DOUBLE);
INSERT INTO [AnchorsHoleDefinition] VALUES (1, 1, 1, 1, 2, 0, 0, 0);

-- A stud (its row is in SetBolts): standard, grade, diameter, distances and their relation.
CREATE TABLE [ConnectorStandard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [ConnectorStandard] VALUES ('ISO 13918', 'ISO 13918', 'AS');
CREATE TABLE [ConnectorMaterial] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [weight] DOUBLE, [OwnerText] VARCHAR(64));
INSERT INTO [ConnectorMaterial] VALUES ('4.8', '4.8', 7.85, 'AS');
CREATE TABLE [ConnectorDiameters] ([Key] DOUBLE PRIMARY KEY, [RunName] VARCHAR(64), [Description] VARCHAR(64));
INSERT INTO [ConnectorDiameters] VALUES (16, '16', 'Shear stud 16');
CREATE TABLE [ConnectorDistances] ([Key] DOUBLE, [HoleTolerance] DOUBLE, [along] DOUBLE, [across] DOUBLE, [Description] VARCHAR(64),
 PRIMARY KEY ([Key], [HoleTolerance]));
INSERT INTO [ConnectorDistances] VALUES (16, 0, 80, 80, 'Shear stud 16');
CREATE TABLE [ConnectorRelations] ([Key] INTEGER PRIMARY KEY, [ConnectorStandard] VARCHAR(64), [ConnectorMaterial] VARCHAR(64),
 [ConnectorDiameter] DOUBLE);
INSERT INTO [ConnectorRelations] VALUES (1, 'ISO 13918', '4.8', 16);
