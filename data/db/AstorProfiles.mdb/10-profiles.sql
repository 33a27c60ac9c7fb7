-- Profile catalogue: section classes (ProfileMasterTable) and one section table per class.
-- INFO holds the language-dependent table and column lists (none here).
CREATE TABLE [INFO] ([Short] VARCHAR(64), [Status] VARCHAR(64), [Long] VARCHAR(255));
CREATE TABLE [ProfileMasterTable] ([TypeNameText] VARCHAR(64) PRIMARY KEY, [TableName] VARCHAR(64), [RunName] VARCHAR(64), [SubTypeName] VARCHAR(64));
INSERT INTO [ProfileMasterTable] VALUES ('HEA', 'Sections_HEA', 'HEA', 'I');
CREATE TABLE [ProfileSubtypes] ([SubtypeName] VARCHAR(64) PRIMARY KEY, [Description] VARCHAR(64));
INSERT INTO [ProfileSubtypes] VALUES ('I', 'I sections');
CREATE TABLE [ProfileTypeClassDefinition] ([TypeName] VARCHAR(64) PRIMARY KEY, [ClassName] VARCHAR(64));
INSERT INTO [ProfileTypeClassDefinition] VALUES ('HEA', 'I');
CREATE TABLE [Sections_HEA] ([SectionName] VARCHAR(64) PRIMARY KEY, [StandardName] VARCHAR(64), [A = Sectional Area] DOUBLE,
 [Iy = y - Moment of inertia] DOUBLE, [Wy-pl = y - plastic section modulus] DOUBLE, [Wz-pl = z - plastic section modulus] DOUBLE);
INSERT INTO [Sections_HEA] VALUES ('HEA200', 'HEA 200', 5383, 36920000, 429500, 203800),
 ('HEA300', 'HEA 300', 11250, 182600000, 1383000, 641200);
