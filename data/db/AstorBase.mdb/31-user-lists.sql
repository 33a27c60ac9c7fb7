-- The user lists that AstorBase and AstorCurrentAddIn both read (AstorCurrentAddIn.mdb links this file).
CREATE TABLE [Coating] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [Drawing] VARCHAR(64));
INSERT INTO [Coating] VALUES ('HDG', 'Hot-dip galvanized', 'AS', 'galv.'), ('Primer', 'Zinc-rich primer', 'AS', 'primed');
CREATE TABLE [BoltsCoating] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64));
INSERT INTO [BoltsCoating] VALUES ('HDG', 'Hot-dip galvanized', 'AS'), ('Zn', 'Zinc plated', 'AS');
CREATE TABLE [ModelRole] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [ObjectGroup] INTEGER);
INSERT INTO [ModelRole] VALUES ('Beam', 'Beam', 'AS', 1), ('Column', 'Column', 'AS', 2);
CREATE TABLE [Notes] ([Key] VARCHAR(64) PRIMARY KEY, [Description] VARCHAR(255));
INSERT INTO [Notes] VALUES ('Galvanize', 'Hot-dip galvanize after fabrication');
CREATE TABLE [Texts] ([Short] VARCHAR(64) PRIMARY KEY, [Long] VARCHAR(255));
INSERT INTO [Texts] VALUES ('TYP', 'Typical'), ('U.N.O.', 'Unless noted otherwise');
