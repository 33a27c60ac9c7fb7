-- Units of the units jobs (UnitsSet, UnitsDialog). Internal units: mm, g, degrees, mm2.
-- FactorToBasis = internal units per basis unit; a unit's display factor = FactorToBasis of its BasisUnit x its Units value.
CREATE TABLE [Units] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [FactorToBasis] DOUBLE);
INSERT INTO [Units] VALUES (5, 'Meter', 1000), (20, 'Inch', 25.4), (1009, 'Gram', 1), (1010, 'Ounce', 28.34952),
 (2000, 'Circle', 360), (3005, 'Square meter', 1000000), (3020, 'Square inch', 645.16),
 (4000, 'Gram per meter', 0.001), (4100, 'Square millimeter per meter', 0.001);

CREATE TABLE [UnitsOfDistance] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfDistance] VALUES (1, 'Feet', 20, 12, 'ft'), (3, 'Millimeters', 5, 0.001, 'mm'),
 (4, 'Centimeters', 5, 0.01, 'cm'), (5, 'Meters', 5, 1, 'm'), (20, 'Inches', 20, 1, 'in');
CREATE TABLE [UnitsOfWeight] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfWeight] VALUES (1002, 'Kilograms', 1009, 1000, 'kg'), (1003, 'Metric tons', 1009, 1000000, 't'),
 (1005, 'Pounds', 1010, 16, 'lb'), (1009, 'Grams', 1009, 1, 'g');
-- Angles are listed by representation.
CREATE TABLE [UnitsOfAngle] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfAngle] VALUES (2005, 'Radians', 2000, 0.0174532925199433, 'rad'), (2006, 'Decimal degrees', 2000, 1, '°'),
 (2007, 'Gon', 2000, 1.11111111111111, 'gon'), (2008, 'Degrees minutes seconds', 2000, 1, '°');
CREATE TABLE [UnitsOfArea] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfArea] VALUES (3001, 'Square feet', 3020, 144, 'ft²'), (3003, 'Square millimeters', 3005, 0.000001, 'mm²'),
 (3005, 'Square meters', 3005, 1, 'm²'), (3020, 'Square inches', 3020, 1, 'in²');
CREATE TABLE [UnitsOfWeightPerDistance] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfWeightPerDistance] VALUES (4001, 'Kilograms per meter', 4000, 1000, 'kg/m');
CREATE TABLE [UnitsOfAreaPerDistance] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfAreaPerDistance] VALUES (4100, 'Square millimeters per meter', 4100, 1, 'mm²/m');

-- Representations (formats); Key = Unit.eSystemRepresentation.
CREATE TABLE [UnitsType] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnitKey] INTEGER);
INSERT INTO [UnitsType] VALUES (1, 'Architectural', 20), (2, 'Engineering', 20), (3, 'Decimal', 5), (4, 'Fractional', 5),
 (5, 'Decimal inch', 20), (1009, 'Decimal', 1009), (1010, 'Pounds and ounces', 1010),
 (2005, 'Radians', 2000), (2006, 'Decimal degrees', 2000), (2007, 'Gon', 2000), (2008, 'Degrees minutes seconds', 2000),
 (3003, 'Decimal', 3005), (3005, 'Decimal inch', 3020);
-- Precisions of each representation (UnitsTypeKey); Divisor: 10^digits, fraction denominator, or 60/3600 for angles.
CREATE TABLE [UnitsPrecision] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [UnitsTypeKey] INTEGER, [Divisor] INTEGER);
INSERT INTO [UnitsPrecision] VALUES (1, '0', 3, 1), (2, '0.0', 3, 10), (3, '0.00', 3, 100), (4, '0.000', 3, 1000),
 (10, '1/2', 1, 2), (11, '1/4', 1, 4), (12, '1/8', 1, 8), (13, '1/16', 1, 16),
 (20, '0', 2, 1), (21, '0.0', 2, 10), (22, '0.00', 2, 100),
 (80, '0', 2006, 1), (81, '0.0', 2006, 10), (82, '0.00', 2006, 100),
 (90, '0°', 2008, 0), (91, '0°00''', 2008, 60), (92, '0°00''00"', 2008, 3600),
 (110, '0', 1009, 1), (111, '0.0', 1009, 10), (112, '0.00', 1009, 100), (113, '0.000', 1009, 1000),
 (120, '0', 1010, 1), (121, '0.0', 1010, 10),
 (201, '0', 3003, 1), (202, '0.0', 3003, 10), (203, '0.00', 3003, 100), (204, '0.000', 3003, 1000);
