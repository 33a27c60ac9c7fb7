-- Report tables (templates, their text in XmlData, report types and categories).
CREATE TABLE [ReportCategories] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
CREATE TABLE [ReportTypes] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Category] INTEGER);
CREATE TABLE [ReportTemplates] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Type] INTEGER, [Data] INTEGER, [Xml] INTEGER, [ReportHeader] INTEGER, [PageFooter] INTEGER, [ReportFooter] INTEGER, [AvailableInQDM] INTEGER, [ExamplePicture] VARCHAR(255), [HelpText] VARCHAR(255));
CREATE TABLE [XmlData] ([Key] INTEGER PRIMARY KEY, [Xml] TEXT);
CREATE TABLE [TemplateMapping] ([RunName] VARCHAR(64), [Kernel] VARCHAR(64), [Values] TEXT);
INSERT INTO [TemplateMapping] VALUES ('Name and material', 'NameMaterial', '<Mapping><Key>%IName / %IMaterial</Key></Mapping>');
