-- The AutoConnection configuration tables, as 011's Settings _SQL_CREATE_AUTOCONNECTION* statements create them.
.read data/db/autoconnection-tables.sql
-- One shipped configuration: profile, category, configuration with its input set, conditions and object order.
INSERT INTO [AutoConnectionProfiles] VALUES (1, 'Standard', 'DEV');
INSERT INTO [AutoConnectionCategories] VALUES (1, 'Beam to column', 0, 1);
INSERT INTO [AutoConnectionInputObjects] VALUES (1, 'Column', 1, NULL);
INSERT INTO [AutoConnectionInputObjects] VALUES (2, 'Beam', 1, NULL);
INSERT INTO [AutoConnectionInputSet] VALUES (1, 'Column - beam', 'DEV', 2, 1, 2, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [AutoConnectionGeomConditions] VALUES (1, 'Perpendicular', 1, 0, 1, 85, 95, 'DEV');
INSERT INTO [AutoConnectionInputObjectCondSet] VALUES (1, 'Beam perpendicular', 'DEV', 1);
INSERT INTO [AutoConnectionInputObjectCondItems] VALUES (1, 1, 1, 2, 1);
INSERT INTO [AutoConnectionObjectsOrderForJoints] VALUES (1, 'Column first', 2, 1, 2, NULL);
INSERT INTO [AutoConnectionConfig] VALUES (1, 'Column - beam end plate', 1, 1, 1, 'EndPlate', 1, 'DEV');
INSERT INTO [AutoConnectionRuleSettingsConfigurations] VALUES (1, 1, 1, 1, 'EndPlate', 1, 'DEV');
-- The rules (default database = rules database) and the parameter set of the rule setting.
CREATE TABLE [AutoConnectionRules] ([RuleInternalName] VARCHAR(64), [TableName] VARCHAR(64));
CREATE TABLE [HRLDefinition] ([InternalName] VARCHAR(64), [RuleRunName] VARCHAR(64));
CREATE TABLE [Rules2nd] ([JointID] VARCHAR(64), [JointName] VARCHAR(64));
CREATE TABLE [EndPlateComments] ([Key] INTEGER PRIMARY KEY, [Comment] VARCHAR(255));
INSERT INTO [AutoConnectionRules] VALUES ('EndPlate', 'EndPlateComments');
INSERT INTO [HRLDefinition] VALUES ('EndPlate', 'End plate');
INSERT INTO [EndPlateComments] VALUES (1, 'End plate 10 mm');
CREATE TABLE AutoConnectionParamSetItems_EndPlate([Key] INT NOT NULL,[ConfigKey] INT,[FilerVersion] INT,[NameOnFiler] VARCHAR(64),[ParamType] INT,[Value] VARCHAR(64),[Override] INT,PRIMARY KEY([Key]));
INSERT INTO [AutoConnectionParamSetItems_EndPlate] VALUES (1, 1, 1, 'Thickness', 1, '10', 0);
