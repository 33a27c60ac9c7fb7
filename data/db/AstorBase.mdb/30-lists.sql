-- Look-ups of the user lists: the material groups that Material's Group names, the object groups of the model
-- roles (31-user-lists.sql), and the work plane link methods.
CREATE TABLE [MaterialGroups] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [MaterialGroups] VALUES (1, 'Structural steel'), (2, 'Stainless steel');
CREATE TABLE [ObjectGroupName] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
INSERT INTO [ObjectGroupName] VALUES (1, 'Beams'), (2, 'Columns');
CREATE TABLE [WorkingPlaneLinkMethod] ([RunName] VARCHAR(64));
INSERT INTO [WorkingPlaneLinkMethod] VALUES ('By object'), ('By coordinate system');
