-- Where a bolt set's hole is made, and its kind (the bolt editor offers types 1, 5 and 6); ScrewNew's Location and HoleType.
CREATE TABLE [ScrewHoleLocation] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ScrewHoleLocation] VALUES (1, 'Shop'), (2, 'Site');
CREATE TABLE [ScrewHoleType] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ScrewHoleType] VALUES (1, 'Round hole'), (5, 'Blind hole');
