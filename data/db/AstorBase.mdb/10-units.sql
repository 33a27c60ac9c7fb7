-- Units of the units jobs (UnitsSet, UnitsDialog). Internal units: mm, g, degrees, mm2; force N (moment N*mm, stress N/mm2).
-- FactorToBasis = internal units per basis unit; a unit's display factor = FactorToBasis of its BasisUnit x its Units value.
CREATE TABLE [Units] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [FactorToBasis] DOUBLE);
INSERT INTO [Units] VALUES (5, 'Meter', 1000), (20, 'Inch', 25.4), (1009, 'Gram', 1), (1010, 'Ounce', 28.34952),
 (2000, 'Circle', 360), (3005, 'Square meter', 1000000), (3020, 'Square inch', 645.16),
 (4000, 'Gram per meter', 0.001), (4100, 'Square millimeter per meter', 0.001),
 (3101, 'Kilonewton', 1000), (3201, 'Kilonewton meter', 1000000), (3202, 'Kip', 4448.2216152605),
 (3300, 'Newton per square millimeter', 1), (5003, 'Cubic meter', 1000000000), (5004, 'Cubic inch', 16387.064),
 (5103, 'Meter to the fourth', 1000000000000), (5104, 'Inch to the fourth', 416231.4256),
 (7001, 'Kilogram per cubic meter', 0.000001);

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
-- Bases 3101 and 3202 each stand for two units (kKiloNewton/kKSI, kKip/kKipFoot): the Units value scales the second.
CREATE TABLE [UnitsOfVolume] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfVolume] VALUES (5002, 'Cubic centimeters', 5003, 0.000001, 'cm³'), (5004, 'Cubic inches', 5004, 1, 'in³');
CREATE TABLE [UnitsOfForce] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfForce] VALUES (3101, 'Kilonewtons', 3101, 1, 'kN'), (3102, 'Kips', 3202, 1, 'kip');
CREATE TABLE [UnitsOfMoment] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfMoment] VALUES (3201, 'Kilonewton meters', 3201, 1, 'kNm'), (3202, 'Kip feet', 3202, 304.8, 'kip-ft');
CREATE TABLE [UnitsOfStress] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfStress] VALUES (3300, 'Newtons per square millimeter', 3300, 1, 'N/mm²'),
 (3301, 'Kips per square inch', 3101, 0.006894757293168, 'ksi');
CREATE TABLE [UnitsOfSectionModulus] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfSectionModulus] VALUES (5002, 'Cubic centimeters', 5003, 0.000001, 'cm³'), (5004, 'Cubic inches', 5004, 1, 'in³');
CREATE TABLE [UnitsOfMomentOfInertia] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfMomentOfInertia] VALUES (5102, 'Centimeters to the fourth', 5103, 0.00000001, 'cm⁴'),
 (5104, 'Inches to the fourth', 5104, 1, 'in⁴');
CREATE TABLE [UnitsOfDensity] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnit] INTEGER, [Units] DOUBLE, [Symbol] VARCHAR(16));
INSERT INTO [UnitsOfDensity] VALUES (7001, 'Kilograms per cubic meter', 7001, 1, 'kg/m³'),
 (7003, 'Pounds per cubic inch', 7001, 27679.9047102031, 'lb/in³');

-- Representations (formats); Key = Unit.eSystemRepresentation.
CREATE TABLE [UnitsType] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BasisUnitKey] INTEGER);
INSERT INTO [UnitsType] VALUES (1, 'Architectural', 20), (2, 'Engineering', 20), (3, 'Decimal', 5), (4, 'Fractional', 5),
 (5, 'Decimal inch', 20), (1009, 'Decimal', 1009), (1010, 'Pounds and ounces', 1010),
 (2005, 'Radians', 2000), (2006, 'Decimal degrees', 2000), (2007, 'Gon', 2000), (2008, 'Degrees minutes seconds', 2000),
 (3003, 'Decimal', 3005), (3005, 'Decimal inch', 3020),
 (3101, 'Decimal', 3101), (3201, 'Decimal', 3201), (3202, 'Decimal', 3202), (3300, 'Decimal', 3300),
 (4003, 'Decimal', 5003), (4005, 'Decimal inch', 5004), (5003, 'Decimal', 5103), (5005, 'Decimal inch', 5104),
 (7001, 'Decimal', 7001);
-- Precisions of each representation (UnitsTypeKey); Divisor: 10^digits, fraction denominator, or 60/3600 for angles.
CREATE TABLE [UnitsPrecision] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [UnitsTypeKey] INTEGER, [Divisor] INTEGER);
INSERT INTO [UnitsPrecision] VALUES (1, '0', 3, 1), (2, '0.0', 3, 10), (3, '0.00', 3, 100), (4, '0.000', 3, 1000),
 (10, '1/2', 1, 2), (11, '1/4', 1, 4), (12, '1/8', 1, 8), (13, '1/16', 1, 16),
 (20, '0', 2, 1), (21, '0.0', 2, 10), (22, '0.00', 2, 100),
 (80, '0', 2006, 1), (81, '0.0', 2006, 10), (82, '0.00', 2006, 100),
 (90, '0°', 2008, 0), (91, '0°00''', 2008, 60), (92, '0°00''00"', 2008, 3600),
 (110, '0', 1009, 1), (111, '0.0', 1009, 10), (112, '0.00', 1009, 100), (113, '0.000', 1009, 1000),
 (120, '0', 1010, 1), (121, '0.0', 1010, 10),
 (201, '0', 3003, 1), (202, '0.0', 3003, 10), (203, '0.00', 3003, 100), (204, '0.000', 3003, 1000),
 (301, '0', 3101, 1), (302, '0.00', 3101, 100), (311, '0.00', 3202, 100), (321, '0.00', 3201, 100), (331, '0.0', 3300, 10),
 (401, '0', 4003, 1), (402, '0.0', 4003, 10), (411, '0.00', 4005, 100), (501, '0', 5003, 1), (511, '0.00', 5005, 100),
 (701, '0', 7001, 1);
