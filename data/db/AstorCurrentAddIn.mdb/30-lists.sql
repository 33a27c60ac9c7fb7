-- Preferred sizes: categories hold types; a type lists the keys of one table (PreferredSizesTables names it, its
-- database, key column and type, run-name column); a profile (per country) holds the chosen keys in PreferredSizesItems,
-- each under the key of its master table (MasterKeyValue '-' = none). Here: steel grades grouped by material group.
CREATE TABLE [PreferredSizesCategories] ([ID] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [PreferredSizesCategories] VALUES (1, 'Sections'), (2, 'Materials');
CREATE TABLE [PreferredSizesTypes] ([ID] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [PreferredSizesTypes] VALUES (21, 'Section groups'), (22, 'Steel grades');
CREATE TABLE [PreferredSizesCategoriesAssignment] ([CategoryID] INTEGER, [TypeID] INTEGER, PRIMARY KEY ([CategoryID], [TypeID]));
INSERT INTO [PreferredSizesCategoriesAssignment] VALUES (1, 21), (2, 22);
CREATE TABLE [PreferredSizesTypeSubCategories] ([TypeID] INTEGER PRIMARY KEY, [SubCategoryName] VARCHAR(64));
INSERT INTO [PreferredSizesTypeSubCategories] VALUES (22, 'Structural steel');
CREATE TABLE [PreferredSizesTables] ([ID] INTEGER PRIMARY KEY, [TableName] VARCHAR(64), [DatabaseName] VARCHAR(64),
 [KeyColumnName] VARCHAR(64), [KeyColumnType] VARCHAR(16), [RunNameColumnName] VARCHAR(64));
INSERT INTO [PreferredSizesTables] VALUES (1, 'MaterialGroups', 'AstorBase', 'Key', 'int', 'RunName'),
 (2, 'Material', 'AstorAddIn', 'Key', 'string', 'RunName');
CREATE TABLE [PreferredSizesTypesRelations] ([TypeID] INTEGER, [TableID] INTEGER, PRIMARY KEY ([TypeID], [TableID]));
INSERT INTO [PreferredSizesTypesRelations] VALUES (22, 2);
CREATE TABLE [PreferredSizesTablesRelations] ([MasterTableID] INTEGER, [SubTableID] INTEGER, PRIMARY KEY ([MasterTableID], [SubTableID]));
INSERT INTO [PreferredSizesTablesRelations] VALUES (1, 2);
CREATE TABLE [PreferredSizesGroupBy] ([TableID] INTEGER PRIMARY KEY, [GroupByTableID] INTEGER);
INSERT INTO [PreferredSizesGroupBy] VALUES (2, 1);
CREATE TABLE [PreferredSizesProfiles] ([ID] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Country] INTEGER, [Selected] BIT);
INSERT INTO [PreferredSizesProfiles] VALUES (1, 'Standard', 1, 1);
CREATE TABLE [PreferredSizesItems] ([TypeID] INTEGER, [CategoryID] INTEGER, [ProfileID] INTEGER, [TableID] INTEGER,
 [KeyValue] VARCHAR(64), [MasterTableID] INTEGER, [MasterKeyValue] VARCHAR(64),
 PRIMARY KEY ([TypeID], [CategoryID], [ProfileID], [TableID], [KeyValue]));
INSERT INTO [PreferredSizesItems] VALUES (22, 2, 1, 2, 'S235', 1, '1'), (22, 2, 1, 2, 'S355', 1, '1');

-- The materials of the add-in; its other user lists are AstorBase.mdb's (31-user-lists.sql).
CREATE TABLE [Material] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [Fy] DOUBLE, [Fu] DOUBLE, [E] DOUBLE,
 [Group] INTEGER, [weight] DOUBLE, [HatchPattern] VARCHAR(64), [OwnerText] VARCHAR(64), [Drawing] VARCHAR(64));
INSERT INTO [Material] VALUES ('S235', 'S235', 235, 360, 210000, 1, 7850, 'STEEL', 'AS', 'S235JR'),
 ('S355', 'S355', 355, 490, 210000, 1, 7850, 'STEEL', 'AS', 'S355J2');
