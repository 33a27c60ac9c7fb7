-- Catalogue rows of the AstorBase look-ups: materials, bolt sets, bolts, nuts and washers, help ids.
CREATE TABLE [Material] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [Fy] DOUBLE, [Fu] DOUBLE, [E] DOUBLE,
 [Group] INTEGER, [weight] DOUBLE, [HatchPattern] VARCHAR(64), [OwnerText] VARCHAR(64), [Drawing] VARCHAR(64));
INSERT INTO [Material] VALUES ('S235', 'S235', 235, 360, 210000, 1, 7850, 'STEEL', 'AS', 'S235JR'),
 ('S355', 'S355', 355, 490, 210000, 1, 7850, 'STEEL', 'AS', 'S355J2');

CREATE TABLE [HelpButtons] ([Key] VARCHAR(64) PRIMARY KEY, [HelpTag] INTEGER, [HelpFile] VARCHAR(64));
INSERT INTO [HelpButtons] VALUES ('UnitsDialog', 4711, 'RenreDex.chm');

CREATE TABLE [Sets] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [Sets] VALUES ('Mid', 'Mid', 'AS');

-- Bolt standards.
CREATE TABLE [Standard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [AutoLengthCalc] BIT);
INSERT INTO [Standard] VALUES ('ISO 4014', 'ISO 4014', 'AS', 1);

-- A bolt set: up to 6 parts (standard, diameter, material, position; position 0 = unused); Length = number of parts.
CREATE TABLE [SetOfBolts] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE, [Set] VARCHAR(64),
 [Source] VARCHAR(64), [Explodeable] BIT, [Length] INTEGER,
 [DIN1] VARCHAR(64), [Diameter1 (mm)] DOUBLE, [Material1] VARCHAR(64), [Position1] INTEGER,
 [DIN2] VARCHAR(64), [Diameter2 (mm)] DOUBLE, [Material2] VARCHAR(64), [Position2] INTEGER,
 [DIN3] VARCHAR(64), [Diameter3 (mm)] DOUBLE, [Material3] VARCHAR(64), [Position3] INTEGER,
 [DIN4] VARCHAR(64), [Diameter4 (mm)] DOUBLE, [Material4] VARCHAR(64), [Position4] INTEGER,
 [DIN5] VARCHAR(64), [Diameter5 (mm)] DOUBLE, [Material5] VARCHAR(64), [Position5] INTEGER,
 [DIN6] VARCHAR(64), [Diameter6 (mm)] DOUBLE, [Material6] VARCHAR(64), [Position6] INTEGER, [OwnerText] VARCHAR(64),
 PRIMARY KEY ([Standard], [Material], [Diameter], [Set]));
INSERT INTO [SetOfBolts] VALUES
 ('ISO 4014', '8.8', 16, 'Mid', 'ISO', 0, 2, 'ISO 7089', 17, '200HV', 2, 'ISO 4032', 16, '8', 1, '', 0, '', 0, '', 0, '', 0,
  '', 0, '', 0, '', 0, '', 0, 'AS'),
 ('ISO 4014', '8.8', 20, 'Mid', 'ISO', 0, 2, 'ISO 7089', 21, '200HV', 2, 'ISO 4032', 20, '8', 1, '', 0, '', 0, '', 0, '', 0,
  '', 0, '', 0, '', 0, '', 0, 'AS');

-- Bolts (Type 1), and studs (Type 2; their standards are in ConnectorStandard). Weight in kg; HoleTolernace (sic) as the code names it.
CREATE TABLE [SetBolts] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE,
 [ScrewHeadOuterDiameter] DOUBLE, [HeadHeight] DOUBLE, [Source] VARCHAR(64), [Length] DOUBLE, [NumberOfCorners] INTEGER,
 [Name] VARCHAR(64), [OwnerText] VARCHAR(64), [Type] INTEGER, [ItemNumber] VARCHAR(64), [MountingType] INTEGER,
 [AdditionalText] VARCHAR(64), [ClipLength] DOUBLE, [HoleTolernace] DOUBLE, [Weight] DOUBLE,
 PRIMARY KEY ([Standard], [Material], [Diameter]));
INSERT INTO [SetBolts] VALUES ('ISO 4014', '8.8', 16, 24, 10, 'ISO', 60, 6, 'M16x60', 'AS', 1, '-', 0, '-', 0, 2, 0.113),
 ('ISO 4014', '8.8', 20, 30, 12.5, 'ISO', 70, 6, 'M20x70', 'AS', 1, '-', 0, '-', 0, 2, 0.214),
 ('ISO 13918', '4.8', 16, 32, 8, 'ISO', 100, 0, 'SD1 16x100', 'AS', 2, '-', 0, '-', 0, 0, 0.17);

-- Nuts (Type 1) and washers (Type 2).
CREATE TABLE [SetNutsBolts] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE, [Height] DOUBLE,
 [OutsideDiameter] DOUBLE, [Type] INTEGER, [Source] VARCHAR(64), [NumberOfCorners] INTEGER, [Name] VARCHAR(64),
 [Weight] DOUBLE, [OwnerText] VARCHAR(64), [ItemNumber] VARCHAR(64), PRIMARY KEY ([Standard], [Material], [Diameter]));
INSERT INTO [SetNutsBolts] VALUES ('ISO 4032', '8', 16, 14.8, 26.75, 1, 'ISO', 6, 'Nut M16', 0.0335, 'AS', '-'),
 ('ISO 4032', '8', 20, 18, 32.95, 1, 'ISO', 6, 'Nut M20', 0.064, 'AS', '-'),
 ('ISO 7089', '200HV', 17, 3, 30, 2, 'ISO', 0, 'Washer 16', 0.0113, 'AS', '-'),
 ('ISO 7089', '200HV', 21, 3, 37, 2, 'ISO', 0, 'Washer 20', 0.0172, 'AS', '-');
