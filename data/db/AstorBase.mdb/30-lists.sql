-- The user lists of the editors: coatings, bolt coatings, model roles (and their object groups), notes, texts,
-- the material groups that Material's Group names, and the work plane link methods.
CREATE TABLE [MaterialGroups] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [MaterialGroups] VALUES (1, 'Structural steel'), (2, 'Stainless steel');
CREATE TABLE [Coating] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [Drawing] VARCHAR(64));
INSERT INTO [Coating] VALUES ('HDG', 'Hot-dip galvanized', 'AS', 'galv.'), ('Primer', 'Zinc-rich primer', 'AS', 'primed');
CREATE TABLE [BoltsCoating] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [BoltsCoating] VALUES ('HDG', 'Hot-dip galvanized', 'AS'), ('Zn', 'Zinc plated', 'AS');
CREATE TABLE [ObjectGroupName] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ObjectGroupName] VALUES (1, 'Beams'), (2, 'Columns');
CREATE TABLE [ModelRole] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [ObjectGroup] INTEGER);
INSERT INTO [ModelRole] VALUES ('Beam', 'Beam', 'AS', 1), ('Column', 'Column', 'AS', 2);
CREATE TABLE [Notes] ([Key] VARCHAR(64) PRIMARY KEY, [Description] VARCHAR(255));
INSERT INTO [Notes] VALUES ('Galvanize', 'Hot-dip galvanize after fabrication');
CREATE TABLE [Texts] ([Short] VARCHAR(64) PRIMARY KEY, [Long] VARCHAR(255));
INSERT INTO [Texts] VALUES ('TYP', 'Typical'), ('U.N.O.', 'Unless noted otherwise');
CREATE TABLE [WorkingPlaneLinkMethod] ([RunName] VARCHAR(64));
INSERT INTO [WorkingPlaneLinkMethod] VALUES ('By object'), ('By coordinate system');
