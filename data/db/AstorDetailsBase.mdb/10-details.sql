-- View sources, beam types and necessary-view rules of the details (011 reads them with SELECT *).
CREATE TABLE [DetViewSystemSources] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [DetViewSystemSources] VALUES (1, 'Model');
CREATE TABLE [BeamType] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [BeamType] VALUES (1, 'Beam'), (2, 'Column');
CREATE TABLE [NecessaryViewsRules] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [NecessaryViewsRules] VALUES (1, 'Front view');
