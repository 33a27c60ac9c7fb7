-- Tables the bolt, anchor and stud editors export to an .mdb file and import from one.
-- Grades of the bolts, nuts, washers and anchors; the sources that the Source columns name.
CREATE TABLE [StrengthClass] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [StrengthClass] VALUES ('8.8', '8.8'), ('8', '8'), ('200HV', '200HV');
CREATE TABLE [Sources] ([Short] VARCHAR(64) PRIMARY KEY, [Long] VARCHAR(64));
INSERT INTO [Sources] VALUES ('ISO', 'International Organization for Standardization');

-- Bolt diameters, their hole distances, and the screw-length rules of a bolt (NumberOfItems 0: none).
CREATE TABLE [BoltsDiameters] ([Key] DOUBLE PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [BoltsDiameters] VALUES (16, 'M16'), (20, 'M20');
CREATE TABLE [BoltsDistances] ([Diameter] DOUBLE, [HoleTolerance] DOUBLE, [along] DOUBLE, [across] DOUBLE,
 PRIMARY KEY ([Diameter], [HoleTolerance]));
INSERT INTO [BoltsDistances] VALUES (16, 2, 40, 30), (20, 2, 50, 35);
CREATE TABLE [ScrewNew] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE, [Set] VARCHAR(64),
 [NumberOfItems] INTEGER, PRIMARY KEY ([Standard], [Material], [Diameter], [Set]));
INSERT INTO [ScrewNew] VALUES ('ISO 4014', '8.8', 16, 'Mid', 0);

-- An anchor: its standard, its name row (ID; up to 2 parts, as in SetOfBolts), one length and one hole.
CREATE TABLE [AnchorsStandard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [AnchorsStandard] VALUES ('DIN 529', 'DIN 529', 'AS');
CREATE TABLE [AnchorsName] ([ID] INTEGER PRIMARY KEY, [Standard] VARCHAR(64), [ClassID] INTEGER, [MaterialKey] VARCHAR(64),
 [Source] VARCHAR(64), [SetName] VARCHAR(64), [Diameter] DOUBLE, [Explodable] BIT, [NumItems] INTEGER,
 [DIN1] VARCHAR(64), [Diameter1] DOUBLE, [Material1] VARCHAR(64), [Position1] INTEGER,
 [DIN2] VARCHAR(64), [Diameter2] DOUBLE, [Material2] VARCHAR(64), [Position2] INTEGER);
INSERT INTO [AnchorsName] VALUES (1, 'DIN 529', 1, '8.8', 'ISO', 'Mid', 16, 0, 2, 'ISO 7089', 17, '200HV', 2, 'ISO 4032', 16, '8', 1);
CREATE TABLE [AnchorsDefinition] ([ID] INTEGER PRIMARY KEY, [AnchorID] INTEGER, [Length] DOUBLE);
INSERT INTO [AnchorsDefinition] VALUES (1, 1, 300);
CREATE TABLE [AnchorsHoleDefinition] ([ID] INTEGER PRIMARY KEY, [AnchorNameID] INTEGER);
INSERT INTO [AnchorsHoleDefinition] VALUES (1, 1);

-- A stud (its row is in SetBolts): standard, grade, diameter, distances and their relation.
CREATE TABLE [ConnectorStandard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [ConnectorStandard] VALUES ('ISO 13918', 'ISO 13918', 'AS');
CREATE TABLE [ConnectorMaterial] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ConnectorMaterial] VALUES ('4.8', '4.8');
CREATE TABLE [ConnectorDiameters] ([Key] DOUBLE PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ConnectorDiameters] VALUES (16, '16');
CREATE TABLE [ConnectorDistances] ([Key] DOUBLE, [HoleTolerance] DOUBLE, [along] DOUBLE, [across] DOUBLE,
 PRIMARY KEY ([Key], [HoleTolerance]));
INSERT INTO [ConnectorDistances] VALUES (16, 0, 80, 80);
CREATE TABLE [ConnectorRelations] ([Key] INTEGER PRIMARY KEY, [ConnectorStandard] VARCHAR(64), [ConnectorMaterial] VARCHAR(64),
 [ConnectorDiameter] DOUBLE);
INSERT INTO [ConnectorRelations] VALUES (1, 'ISO 13918', '4.8', 16);
