-- Qualifier sets of the detail objects.
CREATE TABLE [DetObjQualifierSet] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [DetObjQualifierSet] VALUES (1, 'Beams'), (2, 'Columns');
