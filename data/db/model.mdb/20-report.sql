-- Report tables (templates, their text in XmlData, report types and categories).
CREATE TABLE [ReportCategories] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
CREATE TABLE [ReportTypes] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Category] INTEGER);
CREATE TABLE [ReportTemplates] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64), [Type] INTEGER, [Data] INTEGER, [Xml] INTEGER, [ReportHeader] INTEGER, [PageFooter] INTEGER, [ReportFooter] INTEGER, [AvailableInQDM] INTEGER, [ExamplePicture] VARCHAR(255), [HelpText] VARCHAR(255));
CREATE TABLE [XmlData] ([Key] INTEGER PRIMARY KEY, [Xml] TEXT);
CREATE TABLE [ModelSelectionApplications] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(64));
CREATE TABLE [ModelExtracts] ([Key] INTEGER PRIMARY KEY, [FileName] VARCHAR(255), [SelectionApplication] INTEGER, [Date] DATETIME);
CREATE TABLE [Reports] ([Key] INTEGER PRIMARY KEY, [RunName] VARCHAR(255), [ReportTemplate] INTEGER, [ModelExtract] INTEGER, [FileName] VARCHAR(255), [Status] INTEGER, [Date] DATETIME);
INSERT INTO [ModelSelectionApplications] VALUES (0, 'Bill of materials');
-- the sample extract, relative to this database's folder (out/data/Kernel/Data)
INSERT INTO [ModelExtracts] VALUES (1, '../../../../data/samples/extract-sample.xml', 0, '2026-01-01 00:00:00');
