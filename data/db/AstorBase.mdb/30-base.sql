-- Look-ups of the base editors: the authors (owner keys) of rows, countries, nut and washer types, anchor classes.
CREATE TABLE [Authors] ([CompanyText] VARCHAR(15) PRIMARY KEY, [CompanyName] VARCHAR(64));
INSERT INTO [Authors] VALUES ('AS', 'Standard catalogue'), ('USER', 'User');
CREATE TABLE [Country] ([Key] INTEGER PRIMARY KEY, [Country] VARCHAR(64));
INSERT INTO [Country] VALUES (1, 'Germany'), (2, 'France');
-- Types of the SetNutsBolts rows: 1 nut, 2 washer.
CREATE TABLE [ScrewTypes] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ScrewTypes] VALUES (1, 'Nut'), (2, 'Washer');
-- AnchorsName ClassID: 0 standard, 1 round base, 2 balls, 3 hooks and hammerhead, 4 sole plates.
CREATE TABLE [AnchorsClass] ([ID] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [AnchorsClass] VALUES (0, 'Standard'), (1, 'Round base');
