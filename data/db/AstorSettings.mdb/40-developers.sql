-- Owner keys (ODBC_OwnerKey) of developers and the key range of their rows in the default database.
CREATE TABLE [DevelopersIDs] ([CompanyText] VARCHAR(15), [RangeStart] INTEGER, [RangeEnd] INTEGER);
INSERT INTO [DevelopersIDs] VALUES ('DEV', 1, 999999);
