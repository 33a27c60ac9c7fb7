-- Bar gratings: series, the bar gratings of a series (spacings in mm, thickness and width by StandardName), and their parts.
CREATE TABLE [BarGratingSeries] ([StandardName] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [BarGratingSeries] VALUES ('Pressure locked', 'Pressure locked grating');
CREATE TABLE [BarGrating] ([SeriesName] VARCHAR(64), [BearingBarSpacing] INTEGER, [CrossBarSpacing] INTEGER,
 [BearingBarThicknessName] VARCHAR(64), [BearingBarWidthName] VARCHAR(64), [CrossBarName] VARCHAR(64));
INSERT INTO [BarGrating] VALUES ('Pressure locked', 30, 30, '30x2', '1000', '10x2');
CREATE TABLE [BearingBarSpacing] ([StandardName] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Distance] DOUBLE, [OwnerText] VARCHAR(64));
INSERT INTO [BearingBarSpacing] VALUES (30, '30 mm', 30, 'AS');
CREATE TABLE [CrossBarSpacing] ([StandardName] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Distance] DOUBLE, [OwnerText] VARCHAR(64));
INSERT INTO [CrossBarSpacing] VALUES (30, '30 mm', 30, 'AS');
CREATE TABLE [BearingBarThickness] ([StandardName] VARCHAR(64) PRIMARY KEY, [GratingThickness] DOUBLE, [BarThickness] DOUBLE,
 [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [BearingBarThickness] VALUES ('30x2', 30, 2, '30 x 2', 'AS');
CREATE TABLE [BearingBarWidth] ([StandardName] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [BarQuantity] INTEGER, [OwnerText] VARCHAR(64));
INSERT INTO [BearingBarWidth] VALUES (1000, '1000 mm', 34, 'AS');
CREATE TABLE [CrossBar] ([StandardName] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [BarThickness] DOUBLE, [OwnerText] VARCHAR(64));
INSERT INTO [CrossBar] VALUES ('10x2', '10 x 2', 2, 'AS');

-- Preferred sizes: a class table names the list table (Name, RunName) of each grating class.
CREATE TABLE [GratingClasses] ([ClassName] VARCHAR(64) PRIMARY KEY, [TableName] VARCHAR(64));
INSERT INTO [GratingClasses] VALUES ('Pressure locked', 'Gratings_PressureLocked');
CREATE TABLE [Gratings_PressureLocked] ([Name] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [Gratings_PressureLocked] VALUES ('30-30-30x2', 'Grating 30/30, 30 x 2');
