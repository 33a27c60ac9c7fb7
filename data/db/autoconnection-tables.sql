-- The AutoConnection configuration tables, as 011's Settings _SQL_CREATE_AUTOCONNECTION* statements create them;
-- read by the 40-autoconnection.sql script of each configuration database.
CREATE TABLE [AutoConnectionCategories] ([Key] INT NOT NULL, [RunName] VARCHAR(64), [Items] INT,[Profile] INT,PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionCategoriesItems] ([Key] INT NOT NULL, [SubKey] INT NOT NULL,[RunName] VARCHAR(64), [Description] INT,PRIMARY KEY([Key],[SubKey]));
CREATE TABLE [AutoConnectionCategoriesItemsDesc] ([Key] INT NOT NULL,[SubKey] INT NOT NULL,[RunName] VARCHAR(64),[ConnectionZone] INT,[ModelRolesSet] INT,PRIMARY KEY([Key],[SubKey]));
CREATE TABLE [AutoConnectionConfig] ([Key] INT NOT NULL,[RunName] VARCHAR(64), [Category] INT, [InputSet] INT, [InputSetConds] INT, [RuleInternalName] VARCHAR(64), [ObjectsOrderForJoints] INT, [OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionGeomConditions] ([Key] INT NOT NULL, [RunName] VARCHAR(64), [CondType] INT, [RelativePosition] INT, [MainMemberConnection] INT, [StartAngle] INT, [EndAngle] INT, [OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionInputObjectCondItems] ([Key] INT NOT NULL,[SubKey] INT NOT NULL,[ObjectSubKey1] INT,[ObjectSubKey2] INT,[Condition] INT,PRIMARY KEY([Key],[SubKey]));
CREATE TABLE [AutoConnectionInputObjectCondSet] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[OwnerText] VARCHAR(15),[Items] INT,PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionInputObjects] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[ObjectType] INT,[ObjectSpecific] VARCHAR(64),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionInputSet] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[OwnerText] VARCHAR(15),[Items] INT,[Item1] INT,[Item2] INT,[Item3] INT,[Item4] INT,[Item5] INT,[Item6] INT,[Item7] INT,PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionModelRoles] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[Items] INT,PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionModelRolesItems] ([Key] INT NOT NULL,[SubKey] INT NOT NULL,[ModelRole] VARCHAR(64),PRIMARY KEY([Key],[SubKey]));
CREATE TABLE [AutoConnectionObjectsOrderForJoints] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[ObjNr] INT,[Obj1] INT,[Obj2] INT,[Obj3] INT,PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionProfiles] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[Owner] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionRuleSettingsGeneral] ([Key] INT NOT NULL,[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionRuleSettingsProfiles] ([Key] INT NOT NULL,[Profile] INT,[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionRuleSettingsCategories] ([Key] INT NOT NULL,[Category] INT,[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
CREATE TABLE [AutoConnectionRuleSettingsConfigurations] ([Key] INT NOT NULL,[Category] INT,[InputSet] INT,[InputSetConds] INT,[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]));
