CREATE TABLE [Defaults] ([Key] VARCHAR(64) PRIMARY KEY, [Value] VARCHAR(255));
INSERT INTO [Defaults] VALUES ('ODBC_NewKeyValueStart', '1000000');
INSERT INTO [Defaults] VALUES ('ODBC_OwnerKey', 'USER');
